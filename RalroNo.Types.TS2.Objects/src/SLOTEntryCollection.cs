/*
 * A typed list of SLOTEntry objects built on CollectionBase that tells internal listeners when it
 * changes. Add, Insert and Remove raise CountChanged, and the indexer setter raises ItemChanged.
 * Both events are raised with null event arguments.
 */
namespace RalroNo.Types.TS2 {
    using System;
    using System.Collections;

    public class SLOTEntryCollection : CollectionBase, ICloneable {
        /// <summary>
        /// Raised only by this class's own Add, Insert and Remove wrappers. RemoveAt and Clear,
        /// inherited from CollectionBase, do not raise it.
        /// </summary>
        internal event EventHandler CountChanged;
        internal event EventHandler ItemChanged;

        #region Constructors
        public SLOTEntryCollection() { }
        #endregion

        public SLOTEntry this[int index] {
            get { return this.List[index] as SLOTEntry; }
            set { this.List[index] = value; OnItemChanged(); }
        }

        public int Add(SLOTEntry item) {
            int i = this.List.Add(item);
            OnCountChanged();
            return i;
        }

        public bool Contains(SLOTEntry item) { return this.List.Contains(item); }
        public int IndexOf(SLOTEntry item) { return this.List.IndexOf(item); }
        public void Insert(int index, SLOTEntry item) { this.List.Insert(index, item); OnCountChanged(); }
        public void Remove(SLOTEntry item) { this.List.Remove(item); OnCountChanged(); }

        /// <summary>
        /// Only shrinks the spare capacity of the backing list. Count is unchanged, so no event
        /// fires.
        /// </summary>
        public void TrimToSize() { this.InnerList.Capacity = this.InnerList.Count; }

        private void OnCountChanged() { if (CountChanged != null) CountChanged(this, null); }
        private void OnItemChanged() { if (ItemChanged != null) ItemChanged(this, null); }

        public object Clone() {
            SLOTEntryCollection ret = new SLOTEntryCollection();

            // Entries are added by reference, so the clone shares the same SLOTEntry objects with
            // the original.
            for (int i = 0; i < this.List.Count; i++) ret.Add(this[i]);

            return ret;
        }
    }
}
