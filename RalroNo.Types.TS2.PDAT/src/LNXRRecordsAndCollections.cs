using System;
using System.Collections;
using System.IO;

namespace RalroNo.Types.TS2
{
    /// <summary>
    /// A collection of LNXRKey elements
    /// </summary>
    public class LNXRKeyCollection : System.Collections.CollectionBase , ICloneable
    {
        /// <summary>
        /// Triggers when the number of objects in the collection changes
        /// </summary>
        internal event System.EventHandler CountChanged;
        /// <summary>
        /// Triggers when an object within the collection changes
        /// </summary>
        internal event System.EventHandler ItemChanged;
        /// <summary>
        /// Initializes a new collection
        /// </summary>
        public LNXRKeyCollection() 
        {
        }
        /// <summary>
        /// Allows access to the LNXRKey elements in the collection
        /// </summary>
        public LNXRKey this[int index] 
        {
            get
            {
                // An index outside 0 to Count-1 throws ArgumentOutOfRangeException.
                return List[index] as LNXRKey;
            }
            set
            {
                // Replacing an element keeps the count, so no CountChanged is raised here.
                // CollectionBase rejects null with ArgumentNullException.
                List[index] = value;
            }
        }
        /// <summary>
        /// Adds a LNXRKey element to the collection
        /// </summary>
        public int Add(LNXRKey item)
        {
            // The event fires only after the element is stored, so handlers see the new Count. A
            // null item throws before any event.
            int i = List.Add(item);
            OnCountChanged();
            return i;
        }
        /// <summary>
        /// Checks if a specific LNXRKey item is contained within the collection
        /// </summary>
        public bool Contains(LNXRKey item)
        {
            // Comparison uses Equals, which LNXRKey does not override, so only the same instance
            // matches, not a key with equal values.
            return List.Contains(item);
        }
        /// <summary>
        /// Gets the index of the specific LNXRKey item
        /// </summary>
        public int IndexOf(LNXRKey item)
        {
            // Returns -1 when absent, with the same reference matching as Contains.
            return List.IndexOf(item);
        }
        /// <summary>
        /// Inserts a LNXRKey element into the collection at the given position
        /// </summary>
        public void Insert(int index, LNXRKey item)
        {
            // The index may equal Count to append. A larger index throws
            // ArgumentOutOfRangeException and raises no event.
            List.Insert(index, item);
            OnCountChanged();
        }
        /// <summary>
        /// Removes a specific LNXRKey element from the collection
        /// </summary>
        public void Remove(LNXRKey item)
        {
            // CollectionBase throws ArgumentException if the item is not present, so CountChanged
            // follows only an actual removal.
            List.Remove(item);
            OnCountChanged();
        }

        protected override void OnClearComplete()
        {
            OnCountChanged();
        }

        protected override void OnRemoveComplete(int index, object value)
        {
            OnCountChanged();
        }
        /// <summary>
        /// Minimizes the memory requirements of the collection
        /// </summary>
        public void TrimToSize()
        {
            // Raises no event, since Count stays the same.
            InnerList.Capacity = InnerList.Count;
        }

        /// <summary>
        /// Add, Insert and Remove call this, and so do Clear and RemoveAt, inherited from
        /// CollectionBase. Handlers receive null event args.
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
        /// <summary>
        /// Returns a new collection holding the same items.
        /// </summary>
        public object Clone()
        {
            // This is a shallow copy: the new collection shares the same LNXRKey instances, so
            // editing one through the copy changes it here too. Event subscribers are not copied.
            LNXRKeyCollection collection = new LNXRKeyCollection();
            for (int i=0; i<List.Count; i++)
                collection.Add(this[i]);
            return collection;
        }
    }

    /// <summary>
    /// A collection of LNXRMstr elements
    /// </summary>
    public class LNXRMstrCollection : System.Collections.CollectionBase , ICloneable
    {
        /// <summary>
        /// Triggers when the number of objects in the collection changes
        /// </summary>
        internal event System.EventHandler CountChanged;
        /// <summary>
        /// Triggers when an object within the collection changes
        /// </summary>
        internal event System.EventHandler ItemChanged;
        /// <summary>
        /// Initializes a new collection
        /// </summary>
        public LNXRMstrCollection() 
        {
        }
        /// <summary>
        /// Allows access to the LNXRMstr elements in the collection
        /// </summary>
        public LNXRMstr this[int index] 
        {
            get
            {
                // The access rules match LNXRKeyCollection: an out-of-range index throws, and null
                // is rejected on set.
                return List[index] as LNXRMstr;
            }
            set
            {
                List[index] = value;
            }
        }
        /// <summary>
        /// Adds a LNXRMstr element to the collection
        /// </summary>
        public int Add(LNXRMstr item)
        {
            // Raises CountChanged after the element is stored.
            int i = List.Add(item);
            OnCountChanged();
            return i;
        }
        /// <summary>
        /// Checks if a specific LNXRMstr item is contained within the collection
        /// </summary>
        public bool Contains(LNXRMstr item)
        {
            // Matches by reference only, since LNXRMstr does not override Equals. Two vectors with
            // equal coordinates count as different items.
            return List.Contains(item);
        }
        /// <summary>
        /// Gets the index of the specific LNXRMstr item
        /// </summary>
        public int IndexOf(LNXRMstr item)
        {
            return List.IndexOf(item);
        }
        /// <summary>
        /// Inserts a LNXRMstr element into the collection at the given position
        /// </summary>
        public void Insert(int index, LNXRMstr item)
        {
            List.Insert(index, item);
            OnCountChanged();
        }
        /// <summary>
        /// Removes a specific LNXRMstr element from the collection
        /// </summary>
        public void Remove(LNXRMstr item)
        {
            // Throws ArgumentException for an absent item, before any event.
            List.Remove(item);
            OnCountChanged();
        }

        protected override void OnClearComplete()
        {
            OnCountChanged();
        }

        protected override void OnRemoveComplete(int index, object value)
        {
            OnCountChanged();
        }
        /// <summary>
        /// Minimizes the memory requirements of the collection
        /// </summary>
        public void TrimToSize()
        {
            InnerList.Capacity = InnerList.Count;
        }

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
        /// <summary>
        /// Returns a new collection holding the same items.
        /// </summary>
        public object Clone()
        {
            // This is a shallow copy that shares the same LNXRMstr instances. Subscribers are not
            // copied.
            LNXRMstrCollection collection = new LNXRMstrCollection();
            for (int i=0; i<List.Count; i++)
                collection.Add(this[i]);
            return collection;
        }
    }

    /// <summary>
    /// A collection of LNXRData elements
    /// </summary>
    public class LNXRDataCollection : System.Collections.CollectionBase , ICloneable
    {
        /// <summary>
        /// Triggers when the number of objects in the collection changes
        /// </summary>
        internal event System.EventHandler CountChanged;
        /// <summary>
        /// Triggers when an object within the collection changes
        /// </summary>
        internal event System.EventHandler ItemChanged;
        /// <summary>
        /// Initializes a new collection
        /// </summary>
        public LNXRDataCollection() 
        {
        }
        /// <summary>
        /// Allows access to the LNXRData elements in the collection
        /// </summary>
        public LNXRData this[int index] 
        {
            get
            {
                return List[index] as LNXRData;
            }
            set
            {
                List[index] = value;
            }
        }
        /// <summary>
        /// Adds a LNXRData element to the collection
        /// </summary>
        public int Add(LNXRData item)
        {
            int i = List.Add(item);
            OnCountChanged();
            return i;
        }
        /// <summary>
        /// Checks if a specific LNXRData item is contained within the collection
        /// </summary>
        public bool Contains(LNXRData item)
        {
            return List.Contains(item);
        }
        /// <summary>
        /// Gets the index of the specific LNXRData item
        /// </summary>
        public int IndexOf(LNXRData item)
        {
            // Matches by reference only, and returns -1 for an item not held, even one with
            // identical contents.
            return List.IndexOf(item);
        }
        /// <summary>
        /// Inserts a LNXRData element into the collection at the given position
        /// </summary>
        public void Insert(int index, LNXRData item)
        {
            List.Insert(index, item);
            OnCountChanged();
        }
        /// <summary>
        /// Removes a specific LNXRData element from the collection
        /// </summary>
        public void Remove(LNXRData item)
        {
            // Throws ArgumentException for an absent item, before any event.
            List.Remove(item);
            OnCountChanged();
        }

        protected override void OnClearComplete()
        {
            OnCountChanged();
        }

        protected override void OnRemoveComplete(int index, object value)
        {
            OnCountChanged();
        }
        /// <summary>
        /// Minimizes the memory requirements of the collection
        /// </summary>
        public void TrimToSize()
        {
            InnerList.Capacity = InnerList.Count;
        }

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
        /// <summary>
        /// Returns a new collection holding the same items.
        /// </summary>
        public object Clone()
        {
            // This is a shallow copy, so both collections share the LNXRData instances and their
            // Items arrays.
            LNXRDataCollection collection = new LNXRDataCollection();
            for (int i=0; i<List.Count; i++)
                collection.Add(this[i]);
            return collection;
        }
    }

    /// <summary>
    /// Subtype for LNXR
    /// </summary>
    public class LNXRKey
    {
        /// <summary>
        /// One record is 4 bytes: WUnk1 then WUnk2, each a little-endian 16-bit value, as
        /// BinaryReader and BinaryWriter use.
        /// </summary>
        private ushort m_WUnk1;
        private ushort m_WUnk2;

        /// <summary>
        /// Initializes a new instance of LNXRKey
        /// </summary>
        public LNXRKey() 
        {
            m_WUnk1 = 0x0000;
            m_WUnk2 = 0x0000;
        }
        /// <summary>
        /// ??? 16-bit unsigned integer
        /// </summary>
        public ushort WUnk1
        {
            get 
            {
                return m_WUnk1;
            }
            set 
            {
                m_WUnk1 = value;
            }
        }
        /// <summary>
        /// ??? 16-bit unsigned integer
        /// </summary>
        public ushort WUnk2
        {
            get 
            {
                return m_WUnk2;
            }
            set 
            {
                m_WUnk2 = value;
            }
        }
        
        #region Internal method
        internal void Load(BinaryReader br) 
        {
            // Load and Save must keep the same field order, or a round-tripped file swaps the two
            // values.
            m_WUnk1 = br.ReadUInt16();
            m_WUnk2 = br.ReadUInt16();
        }
        internal void Save(BinaryWriter bw) 
        {
            bw.Write(m_WUnk1);
            bw.Write(m_WUnk2);
        }

        #endregion
    }

    /// <summary>
    /// Subtype for LNXR
    /// </summary>
    public class LNXRMstr
    {
        /// <summary>
        /// One record is 12 bytes: three 32-bit IEEE floats in X, Y, Z order.
        /// </summary>
        private float m_XPos;
        private float m_YPos;
        private float m_ZPos;

        /// <summary>
        /// Initializes a new instance of LNXRMstr
        /// </summary>
        public LNXRMstr() 
        {
            m_XPos = 0.00F;
            m_YPos = 0.00F;
            m_ZPos = 0.00F;
        }
        /// <summary>
        /// X axis of a vector in world coordinates
        /// </summary>
        public float XPos
        {
            get 
            {
                return m_XPos;
            }
            set 
            {
                m_XPos = value;
            }
        }
        /// <summary>
        /// Y axis of a vector in world coordinates
        /// </summary>
        public float YPos
        {
            get 
            {
                return m_YPos;
            }
            set 
            {
                m_YPos = value;
            }
        }
        /// <summary>
        /// Z axis of a vector in world coordinates
        /// </summary>
        public float ZPos
        {
            get 
            {
                return m_ZPos;
            }
            set 
            {
                m_ZPos = value;
            }
        }
        
        #region Internal method
        internal void Load(BinaryReader br) 
        {
            // The read order here must mirror Save. A stream ending mid-record throws
            // EndOfStreamException, leaving the fields read before it already overwritten.
            m_XPos = br.ReadSingle();
            m_YPos = br.ReadSingle();
            m_ZPos = br.ReadSingle();
        }
        internal void Save(BinaryWriter bw) 
        {
            bw.Write(m_XPos);
            bw.Write(m_YPos);
            bw.Write(m_ZPos);
        }

        #endregion
    }

    /// <summary>
    /// Subtype for LNXR
    /// </summary>
    public class LNXRData
    {
        /// <summary>
        /// On disk this is a 16-bit count followed by that many 16-bit items, so 3 items take 2 + 3
        /// × 2 = 8 bytes.
        /// </summary>
        private int m_Cnt;
        private ushort[] m_Items;

        /// <summary>
        /// Initializes a new instance of LNXRData
        /// </summary>
        public LNXRData() 
        {
            // The defaults save as a bare zero count of 2 bytes.
            m_Cnt = 0;
            m_Items = new ushort[0];
        }
        /// <summary>
        /// Number of unsigned 16-bit integers in the array
        /// </summary>
        public int Cnt
        {
            get 
            {
                return m_Cnt;
            }
            set 
            {
                // Save recomputes this from Items.Length, so a value set here does not reach the
                // file.
                m_Cnt = value;
            }
        }
        /// <summary>
        /// Array of unsigned 16-bit integers
        /// </summary>
        public ushort[] Items
        {
            get 
            {
                return m_Items;
            }
            set 
            {
                m_Items = value;
            }
        }
        
        #region Internal method
        internal void Load(BinaryReader br) 
        {
            // The count is unsigned 16-bit, so at most 65535 items are read.
            m_Cnt = br.ReadUInt16();
            // A zero count gives an empty array, not null.
            m_Items = new ushort[m_Cnt];
            for (int i = 0; i < m_Cnt; i++)
            {
                m_Items[i] = br.ReadUInt16();
            }
        }
        internal void Save(BinaryWriter bw) 
        {
            // Items, not Cnt, decides what is written. After Save, Cnt equals the written count.
            m_Cnt = (ushort)m_Items.Length;
            bw.Write((ushort)m_Cnt);
            for (int i = 0; i < m_Cnt; i++)
            {
                bw.Write(m_Items[i]);
            }
        }

        #endregion
    }
}
