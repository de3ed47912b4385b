/*
 * Stores CareerLevel objects in a growable array that starts with ten slots. m_count marks how
 * many leading slots are in use, and m_size is the array length. Add and Insert call Expand when
 * the array is full, RemoveAt and Insert rebuild the array by copying around the affected index,
 * and TrimToSize shrinks it to the count. Count changes raise CountChanged, and the typed indexer
 * setter raises ItemChanged. The nested enumerator records the count when it is created and fails
 * if an add, insert, removal or clear happens after that.
 */
using System;
using System.Collections;

using RalroNo.DBPF;
using RalroNo.Support;
using RalroNo.Types.TS2;

namespace RalroNo.Plugins.TS2.Charred
{
    /// <summary>
    /// A list of simm-related data-types that is not serializable.
    /// </summary>
    public class CareerLevelCollection : IList, ICloneable
    {
        /// <summary>
        /// Number of live items; slots from here up to m_size are outside the collection, and every
        /// bounds check compares against this rather than the array length.
        /// </summary>
        private int m_count = 0;
        /// <summary>
        /// Length of m_list, kept in step by the constructor, Expand, Collapse and Clone; Clear
        /// keeps it unchanged.
        /// </summary>
        private int m_size  = 0;

        private CareerLevel[] m_list;

        #region Initialization and Deinitialzation
        public CareerLevelCollection()
        {
            m_list = new CareerLevel[10];
            m_size = 10;
            m_count = 0;
        }
        #endregion

        #region IList properties
        public bool IsFixedSize   { get { return false; } }
        public bool IsSynchronized{ get { return false; } }
        public int Count          { get { return m_count; } }
        public int Capacity       { get { return m_size; } set { } }
        public bool IsReadOnly { get { return false; } }

        public object SyncRoot { get { return this; } }
        object IList.this[int index]
        {
            get
            {
                if (index < 0 || index >= m_count)
                    throw new ArgumentOutOfRangeException("index", index, "The requested index is out of bounds of the collection.");
                else
                    return m_list[index];
            }
            // The cast throws InvalidCastException when value is not a CareerLevel, and unlike the
            // typed setter below this path raises no ItemChanged.
            set
            {
                if (index < 0 || index >= m_count)
                    throw new ArgumentOutOfRangeException("index", index, "The requested index is out of bounds of the collection.");
                else
                    m_list[index] = (CareerLevel)value;
            }
        }
        public CareerLevel this[int index]
        {
            get
            {
                if (index < 0 || index >= m_count)
                    throw new ArgumentOutOfRangeException("index", index, "The requested index is out of bounds of the collection.");
                else
                    return m_list[index];
            }
            set
            {
                if (index < 0 || index >= m_count)
                    throw new ArgumentOutOfRangeException("index", index, "The requested index is out of bounds of the collection.");
                else
                    m_list[index] = value;

                // Reached only after a successful store, since an out-of-range index throws first.
                OnItemChanged();
            }
        }
        #endregion

        #region IList required overrides
        public IEnumerator GetEnumerator()
        {
            return new EntryEnumerator(this);
        }

        int IList.Add(object item)             { return -1; }
        bool IList.Contains(object item)       { return false; }
        int IList.IndexOf(object item)         { return -1; }
        void IList.Remove(object item) { }
        void IList.Insert(int index, object item) { }
        #endregion

        #region IList support overrides
        /// <summary>
        /// Appends after the last live item and returns the new count, one more than the new item's
        /// index; adding to a list of 3 stores at index 3 and returns 4.
        /// </summary>
        public int Add(CareerLevel item)
        {
            if (m_count == m_size)
                Expand();

            m_list[m_count] = item;
            m_count++;
            OnCountChanged();
            return m_count;
        }
        /// <summary>
        /// Calls item.Equals, so item must not be null; CareerLevel does not override Equals, so
        /// this is reference equality.
        /// </summary>
        public bool Contains(CareerLevel item)
        {
            for (int i = 0; i < m_count; i++)
                if (item.Equals(m_list[i]))
                    return true;
            return false;
        }
        public int IndexOf(CareerLevel item)
        {
            // Searches only the first m_count slots and returns -1 when the item is absent.
            return Array.IndexOf((System.Array)m_list, item, 0, m_count);
        }
        public void Remove(CareerLevel item)
        {
            // An item not in the list gives index -1, which RemoveAt rejects with
            // ArgumentOutOfRangeException.
            RemoveAt(IndexOf(item));
        }
        public void RemoveAt(int index)
        {
            if (index < 0 || index >= m_count)
                throw new ArgumentOutOfRangeException("index", index, "The requested index is out of bounds of the collection.");
            // Copies the items before and after the index into a new array of the same length,
            // closing the gap; for count 4 and index 1 it copies slot 0, then old slots 2 and 3
            // into 1 and 2.
            CareerLevel[] tempList = new CareerLevel[m_size];
            Array.Copy(m_list, 0, tempList, 0, index);
            Array.Copy(m_list, index + 1, tempList, index, m_count - index - 1);
            m_list = tempList;
            m_count--;
            // After the decrement m_count is the first free slot, and it is filled with a fresh
            // blank level instead of being left null.
            m_list[m_count] = CareerLevel.Blank;
            OnCountChanged();
        }
        public void Insert(int index, CareerLevel item)
        {
            // The index may be from 0 to Count; an index equal to Count appends.
            if (index < 0 || index > m_count)
                throw new ArgumentOutOfRangeException("index", index, "The requested index is out of bounds of the collection.");
            // Growing first guarantees the rebuilt array has room for m_count + 1 items.
            if (m_count == m_size)
                Expand();
            // Copies the items before index, places item, then shifts the rest up one; for count 3
            // and index 1, slot 0 is copied, item goes to 1, and old slots 1 and 2 move to 2 and
            // 3. With index equal to count the second copy has length zero.
            CareerLevel[] tempList = new CareerLevel[m_size];
            Array.Copy(m_list, 0, tempList, 0, index);
            tempList[index] = item;
            Array.Copy(m_list, index, tempList, index + 1, m_count - index);
            m_list = tempList;
            m_count++;
            OnCountChanged();
        }
        #endregion

        //******************************************************************

        #region Collectionized functions for ease of use

        // not supported since this collection is not re-ordered
        public void CopyTo(Array array, int index)
        {
            throw new NotSupportedException("This feature is not supported on CareerLevelCollection instances.");
        }
        public void Clear()
        {
            // Keeps the current capacity but drops every stored reference by allocating a fresh
            // array.
            m_list = new CareerLevel[m_size];
            m_count = 0;
            OnCountChanged();
        }
        public void TrimToSize()
        {
            // Afterwards Capacity equals Count, so the next Add or Insert has to grow the array.
            Collapse();
        }
        #endregion

        //******************************************************************

        #region Event Handling
        #region Delegate declaration (for firing events)
        internal event EventHandler CountChanged;
        internal event EventHandler ItemChanged;
        #endregion

        /// <summary>
        /// Handlers receive null as EventArgs, so they must not rely on the second argument.
        /// </summary>
        private void OnCountChanged()
        {
            if (CountChanged != null)
                CountChanged(this, null);
        }
        private void OnItemChanged()
        {
            if (ItemChanged != null)
                ItemChanged(this, null);
        }
        #endregion

        //******************************************************************

        #region Utility functons
        private void Expand()
        {
            // Doubles capacity; Math.Max covers the zero capacity that TrimToSize leaves on an
            // empty list, giving 1, then 2, 4 and so on.
            m_size = Math.Max(m_size * 2, 1);
            CareerLevel[] tempList = new CareerLevel[m_size];
            Array.Copy(m_list, 0, tempList, 0, m_count);
            m_list = tempList;
        }
        private void Collapse()
        {
            m_size = m_count;
            CareerLevel[] tempList = new CareerLevel[m_size];
            Array.Copy(m_list, 0, tempList, 0, m_count);
            m_list = tempList;
        }
        #endregion

        //******************************************************************

        private class EntryEnumerator : IEnumerator
        {
            private CareerLevelCollection currentEntry;
            private int index;
            private int count;

            internal EntryEnumerator(CareerLevelCollection currentEntry)
            {
                this.currentEntry = currentEntry;
                // MoveNext and Reset compare against this stored count, so any add, insert,
                // removal or clear is detected, but replacing an item through the indexer is not.
                this.count = currentEntry.m_count;
                index = -1;
            }
            public bool MoveNext()
            {
                if (count != currentEntry.m_count)
                    throw new InvalidOperationException("collection count has changed");

                // Index starts at -1, so the first call moves to item 0; once index reaches the
                // count it returns false.
                index++;

                if (index < currentEntry.m_count)
                    return true;
                else
                    return false;
            }
            public void Reset()
            {
                if (count != currentEntry.m_count)
                    throw new InvalidOperationException("collection count has changed");

                index = -1;
            }
            public object Current
            {
                get
                {
                    if( index == -1 )
                        throw new InvalidOperationException("invalid index");

                    // Goes through the bounds-checked indexer, so reading Current after MoveNext
                    // has returned false throws ArgumentOutOfRangeException.
                    return currentEntry[index];
                }
            }

        }

        //******************************************************************

        public object Clone()
        {
            // Shallow copy: the new array holds the same CareerLevel references, with the same
            // count and capacity, and no event handlers are carried over.
            CareerLevelCollection tempCollection = new CareerLevelCollection();
            tempCollection.m_count = m_count;
            tempCollection.m_size  = m_size;
            tempCollection.m_list = new CareerLevel[m_size];
            Array.Copy(m_list, 0, tempCollection.m_list, 0, m_count);
            return tempCollection;
        }
    }
}
