using System;
using System.Collections;

namespace RalroNo.Types.TS2
{
    /// <summary>
    /// This is a typed list of HITIndex that reports count changes to its owner, HIT, through
    /// internal events.
    /// </summary>
    public class HITIndexCollection : CollectionBase, ICloneable
    {
        #region Attributes

        event EventHandler CountChangedEvent;
        event EventHandler ItemChangedEvent;

        #endregion

        #region Construction

        public HITIndexCollection()
        {
        }

        #endregion

        #region Events

        /// <summary>
        /// These events are internal, so only types in this assembly can subscribe.
        /// </summary>
        internal event EventHandler CountChanged
        {
            add { CountChangedEvent += value; }
            remove { CountChangedEvent -= value; }
        }

        internal event EventHandler ItemChanged
        {
            add { ItemChangedEvent += value; }
            remove { ItemChangedEvent -= value; }
        }

        #endregion

        #region List Management

        /// <summary>
        /// Gets or sets the item at the specified <see cref="int"/> index.
        /// </summary>
        public HITIndex this[int index]
        {
            get { return List[index] as HITIndex; }
            // Replacing an item here raises neither event, so HIT is not marked dirty by it.
            // Changing a field on a HITIndex, as HIT.Encode does with Offset, raises nothing
            // either.
            set { List[index] = value; }
        }

        /// <summary>
        /// Adds a new <see cref="HITIndex"/> item into the list.
        /// </summary>
        public int Add(HITIndex item)
        {
            int index = List.Add(item);
            OnCountChanged();
            return index;
        }

        /// <summary>
        /// Checks if an item is contained in the list.
        /// </summary>
        /// <param name="item">Item to match.</param>
        /// <returns><b>True</b> if found, <b>false</b> otherwise.</returns>
        public bool Contains(HITIndex item)
        {
            return List.Contains(item);
        }

        /// <summary>
        /// Gets the index of an item contained in the list, if any.
        /// </summary>
        /// <param name="item">Item to match.</param>
        /// <returns>The index if found, -1 otherwise.</returns>
        public int IndexOf(HITIndex item)
        {
            return List.IndexOf(item);
        }

        /// <summary>
        /// Inserts a new item into the list at the given position.
        /// </summary>
        /// <param name="index">Position.</param>
        /// <param name="item">Item to insert.</param>
        public void Insert(int index, HITIndex item)
        {
            List.Insert(index, item);
            OnCountChanged();
        }

        /// <summary>
        /// CollectionBase throws ArgumentException when the item is not in the list, and
        /// CountChanged is then not raised.
        /// </summary>
        public void Remove(HITIndex item)
        {
            List.Remove(item);
            OnCountChanged();
        }

        /// <summary>
        /// Trims the list, releasing any extra allocated memory.
        /// </summary>
        public void TrimToSize()
        {
            InnerList.Capacity = InnerList.Count;
        }

        #endregion

        #region Event Handling

        void OnCountChanged()
        {
            // Handlers receive null rather than EventArgs.Empty.
            if (CountChangedEvent != null) CountChangedEvent(this, null);
        }

        void OnItemChanged()
        {
            if (ItemChangedEvent != null) ItemChangedEvent(this, null);
        }

        #endregion

        #region ICloneable Members

        /// <summary>
        /// This is shallow, so the copy holds the same HITIndex objects. Because of this,
        /// HIT.Encode setting Offset on a clone's index also changes the index seen by the
        /// original. The copy starts with no subscribers.
        /// </summary>
        public object Clone()
        {
            HITIndexCollection collection = new HITIndexCollection();
            for (int i = 0; i < List.Count; i++)
                collection.Add(this[i]);

            return collection;
        }

        #endregion
    }
}
