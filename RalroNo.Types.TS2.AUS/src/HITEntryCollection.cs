/*
 * Keeps an ordered, typed list of HITEntry objects on top of CollectionBase and tells subscribers
 * inside this assembly when entries are added, inserted or removed. The typed members pass through
 * to the base List, and each call that changes the count raises CountChanged after the list is
 * updated, with the collection as sender and null event arguments.
 */
namespace RalroNo.Types.TS2
{
    using System;
    using System.Collections;
    using RalroNo.Support;

    public class HITEntryCollection : CollectionBase,  ICloneable
    {
        private EventHandler countChanged;
        private EventHandler itemChanged;
        
        
        #region Class Constructor
        
        public HITEntryCollection()
        {
        }
        
        #endregion
        
        
        #region Class Properties
        
        /// <summary>
        /// Reading casts with as, so an element that is not an HITEntry comes back as null;
        /// assigning replaces an element without raising either event.
        /// </summary>
        public HITEntry this[int index] 
        {
            get { return this.List[index] as HITEntry; }
            set { this.List[index] = value; }
        }
        
        #endregion
        
        
        #region Class Events
        
        /// <summary>
        /// Internal, so only code in this assembly can subscribe; handlers run after Add, Insert or
        /// Remove has changed the list.
        /// </summary>
        internal event EventHandler CountChanged
        {
            add { countChanged += value; }
            remove { countChanged -= value; }
        }
        
        internal event EventHandler ItemChanged
        {
            add { itemChanged += value; }
            remove { itemChanged -= value; }
        }
        
        #endregion
        
        
        public int Add(HITEntry item) 
        {
            int result = this.List.Add(item);
            OnCountChanged();
            
            return result;
        }
        
        public bool Contains(HITEntry item) 
        {
            return this.List.Contains(item);
        }
        
        public int IndexOf(HITEntry item) 
        {
            return this.List.IndexOf(item);
        }
        
        public void Insert(int index, HITEntry item) 
        {
            this.List.Insert(index, item);
            OnCountChanged();
        }
        
        public void Remove(HITEntry item) 
        {
            this.List.Remove(item);
            OnCountChanged();
        }
        
        /// <summary>
        /// Drops spare storage: 10 entries held in a capacity of 16 leave a capacity of 10.
        /// </summary>
        public void TrimToSize() 
        {
            this.InnerList.Capacity = this.InnerList.Count;
        }
        
        
        #region Class Event Methods
        
        private void OnCountChanged() 
        {
            if (countChanged != null)
                countChanged(this, null);
        }
        
        private void OnItemChanged() 
        {
            if (itemChanged != null)
                itemChanged(this, null);
        }
        
        #endregion
        
        
        #region ICloneable 
        
        /// <summary>
        /// Shallow copy: the new collection holds the same HITEntry references in the same order
        /// and starts with no subscribers, so its Add calls notify nobody.
        /// </summary>
        public object Clone() 
        {
            HITEntryCollection clone = new HITEntryCollection();
            for (int i=0; i<this.List.Count; i++)
            	clone.Add(this[i]);
            
            return clone;
        }
        
        #endregion
        
    }
}
