/*
 * Reads and writes fixed-layout binary records through BinaryReader and BinaryWriter, using the
 * little-endian byte order those classes define. Each record class keeps its fields private,
 * exposes them through plain get/set properties, and has an internal Load and Save pair that read
 * and write the fields in one fixed order. Save writes exactly what Load reads, so a record
 * round-trips, except that MOBJTEntry receives its GUID from the caller on Load. The typed
 * collections wrap CollectionBase and raise an internal CountChanged event when items are added,
 * inserted or removed through their own methods. OBMIEntry is the one record that owns a nested
 * list, stored as a count followed by that many items.
 */
using System;
using System.Collections;
using System.IO;
using RalroNo.DBPF;
using RalroNo.Support;

namespace RalroNo.Types.TS2
{
    /// <summary>
    /// Three-value header of 12 bytes, stored in the order TypeHandler, ClassHandler, Subclass; a
    /// new instance holds zeros until Load fills it.
    /// </summary>
    public class MOBJTHeader
    {
        private uint m_TypeHandler;
        private uint m_ClassHandler;
        private uint m_Subclass;

        public MOBJTHeader()
        {
            m_TypeHandler = 0;
            m_ClassHandler = 0;
            m_Subclass = 0;
        }

        #region Property accessors
        public uint TypeHandler
        {
            get
            {
                return m_TypeHandler;
            }
            set
            {
                m_TypeHandler = value;
            }
        }
        public uint ClassHandler
        {
            get
            {
                return m_ClassHandler;
            }
            set
            {
                m_ClassHandler = value;
            }
        }
        public uint Subclass
        {
            get
            {
                return m_Subclass;
            }
            set
            {
                m_Subclass = value;
            }
        }
        #endregion

        #region Internals
        /// <summary>
        /// Reads three 4-byte unsigned values in field order and advances the stream by 12 bytes; a
        /// stream with fewer bytes left makes the reader throw at the first value it cannot
        /// complete.
        /// </summary>
        internal void Load(BinaryReader br)
        {
            m_TypeHandler = br.ReadUInt32();
            m_ClassHandler = br.ReadUInt32();
            m_Subclass = br.ReadUInt32();
        }
        /// <summary>
        /// Writes the same three values in the same order Load reads them, so bytes written here
        /// load back into identical fields.
        /// </summary>
        internal void Save(BinaryWriter bw)
        {
            bw.Write(m_TypeHandler);
            bw.Write(m_ClassHandler);
            bw.Write(m_Subclass);
        }
        #endregion
    }

    /// <summary>
    /// Record whose GUID comes from the caller on Load but is written by Save itself, followed by
    /// four ushorts, three ints, two ushorts, a length-prefixed name and two uints.
    /// </summary>
    public class MOBJTEntry
    {
        private uint m_GUID;
        private ushort m_WUnk1;
        private ushort m_WUnk2;
        private ushort m_WUnk3;
        private ushort m_WUnk4;
        private int m_IUnk1;
        private int m_IUnk2;
        private int m_IUnk3;
        private ushort m_EntryNum;
        private ushort m_ObjType;
        private string m_Name;
        private uint m_Reserved;
        private uint m_Proxy;

        public MOBJTEntry()
        {
            m_GUID = 0;
            m_WUnk1 = 0;
            m_WUnk2 = 0;
            m_WUnk3 = 0;
            m_WUnk4 = 0;
            m_IUnk1 = 0;
            m_IUnk2 = 0;
            m_IUnk3 = 0;
            m_EntryNum = 0;
            m_ObjType = 0;
            // The name starts as an empty string so a fresh entry can be saved; passing a null
            // string to BinaryWriter.Write throws, so a null assigned through Name fails at Save.
            m_Name = "";
            m_Reserved = 0;
            m_Proxy = 0;
        }

        #region Property accessors
        public uint GUID
        {
            get
            {
                return m_GUID;
            }
            set
            {
                m_GUID = value;
            }
        }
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
        public ushort WUnk3
        {
            get
            {
                return m_WUnk3;
            }
            set
            {
                m_WUnk3 = value;
            }
        }
        public ushort WUnk4
        {
            get
            {
                return m_WUnk4;
            }
            set
            {
                m_WUnk4 = value;
            }
        }
        public int IUnk1
        {
            get
            {
                return m_IUnk1;
            }
            set
            {
                m_IUnk1 = value;
            }
        }
        public int IUnk2
        {
            get
            {
                return m_IUnk2;
            }
            set
            {
                m_IUnk2 = value;
            }
        }
        public int IUnk3
        {
            get
            {
                return m_IUnk3;
            }
            set
            {
                m_IUnk3 = value;
            }
        }
        public ushort EntryNum
        {
            get
            {
                return m_EntryNum;
            }
            set
            {
                m_EntryNum = value;
            }
        }
        public ushort ObjType
        {
            get
            {
                return m_ObjType;
            }
            set
            {
                m_ObjType = value;
            }
        }
        public string Name
        {
            get
            {
                return m_Name;
            }
            set
            {
                m_Name = value;
            }
        }
        public uint Reserved
        {
            get
            {
                return m_Reserved;
            }
            set
            {
                m_Reserved = value;
            }
        }
        public uint Proxy
        {
            get
            {
                return m_Proxy;
            }
            set
            {
                m_Proxy = value;
            }
        }
        #endregion

        #region Internals
        /// <summary>
        /// The GUID is not read from the stream here; the caller must already have read the leading
        /// 4-byte value and pass it in, so that the reader sits on the first ushort when this runs.
        /// </summary>
        internal void Load(BinaryReader br, uint guid)
        {
            m_GUID = guid;

            m_WUnk1 = br.ReadUInt16();
            m_WUnk2 = br.ReadUInt16();
            m_WUnk3 = br.ReadUInt16();
            m_WUnk4 = br.ReadUInt16();
            m_IUnk1 = br.ReadInt32();
            m_IUnk2 = br.ReadInt32();
            m_IUnk3 = br.ReadInt32();
            m_EntryNum = br.ReadUInt16();
            m_ObjType = br.ReadUInt16();
            // BinaryReader.ReadString reads a 7-bit-encoded length prefix and then that many bytes
            // in the reader's encoding, so the name has no fixed size and every field after it
            // shifts with its length.
            m_Name = br.ReadString();
            m_Reserved = br.ReadUInt32();
            m_Proxy = br.ReadUInt32();
        }
        /// <summary>
        /// Writes the GUID first, then every other field in Load's order. The fixed fields take 4 +
        /// 8 + 12 + 4 + 8 = 36 bytes. An empty name adds a single zero length byte, giving 37 bytes
        /// in all.
        /// </summary>
        internal void Save(BinaryWriter bw)
        {
            bw.Write(m_GUID);
            bw.Write(m_WUnk1);
            bw.Write(m_WUnk2);
            bw.Write(m_WUnk3);
            bw.Write(m_WUnk4);
            bw.Write(m_IUnk1);
            bw.Write(m_IUnk2);
            bw.Write(m_IUnk3);
            bw.Write(m_EntryNum);
            bw.Write(m_ObjType);
            // BinaryWriter.Write(string) emits the same length prefix that ReadString expects,
            // which keeps the name readable by Load.
            bw.Write(m_Name);
            bw.Write(m_Reserved);
            bw.Write(m_Proxy);
        }
        #endregion
    }

    #region Collection classes
    /// <summary>
    /// Typed list of OBJMEntry built on CollectionBase; only Add, Insert and Remove raise
    /// CountChanged, while the inherited Clear and RemoveAt and the indexer setter change the list
    /// without any event.
    /// </summary>
    public class OBJMEntryCollection : CollectionBase, ICloneable
    {
        #region Attributes
        /// <summary>
        /// Internal events, so only code in the same assembly can subscribe; both are raised with a
        /// null EventArgs.
        /// </summary>
        internal event EventHandler CountChanged;
        internal event EventHandler ItemChanged;
        #endregion

        #region Construction
        public OBJMEntryCollection()
        {
        }
        #endregion

        #region Accessors
        /// <summary>
        /// The getter casts with as, so an element of another type that reached the list through
        /// the untyped IList interface comes back as null rather than throwing.
        /// </summary>
        public OBJMEntry this[int index]
        {
            get
            {
                return List[index] as OBJMEntry;
            }
            set
            {
                List[index] = value;
            }
        }
        #endregion

        #region List methods
        /// <summary>
        /// Returns the position the item was stored at, which is the count before the call, then
        /// raises CountChanged after the list already holds the item.
        /// </summary>
        public int Add(OBJMEntry item)
        {
            int index = List.Add(item);
            OnCountChanged();
            return index;
        }
        public bool Contains(OBJMEntry item)
        {
            return List.Contains(item);
        }
        public int IndexOf(OBJMEntry item)
        {
            return List.IndexOf(item);
        }
        public void Insert(int index, OBJMEntry item)
        {
            List.Insert(index, item);
            OnCountChanged();
        }
        /// <summary>
        /// IList.Remove does nothing when the item is absent, yet CountChanged is still raised, so
        /// a handler can run even when the count did not change.
        /// </summary>
        public void Remove(OBJMEntry item)
        {
            List.Remove(item);
            OnCountChanged();
        }
        /// <summary>
        /// Shrinks the backing ArrayList's capacity to its count to release unused slots; the items
        /// and their order stay the same, and an empty list ends with capacity zero.
        /// </summary>
        public void TrimToSize()
        {
            InnerList.Capacity = InnerList.Count;
        }
        #endregion

        #region Triggers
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

        #region Overrides
        /// <summary>
        /// Shallow copy: the new collection holds the same OBJMEntry references, so changing an
        /// item's fields shows in both, and it starts with no event subscribers.
        /// </summary>
        public object Clone()
        {
            OBJMEntryCollection col = new OBJMEntryCollection();

            for (int i = 0; i < List.Count; i++)
            {
                col.Add(this[i]);
            }

            return col;
        }
        #endregion
    }
    /// <summary>
    /// Same pattern as OBJMEntryCollection for OBJMItem: typed access, CountChanged on Add, Insert
    /// and Remove, and a Clone that shares the item references.
    /// </summary>
    public class OBJMItemCollection : CollectionBase, ICloneable
    {
        #region Attributes
        internal event EventHandler CountChanged;
        internal event EventHandler ItemChanged;
        #endregion

        #region Construction
        public OBJMItemCollection()
        {
        }
        #endregion

        #region Accessors
        public OBJMItem this[int index]
        {
            get
            {
                return List[index] as OBJMItem;
            }
            set
            {
                List[index] = value;
            }
        }
        #endregion

        #region List methods
        public int Add(OBJMItem item)
        {
            int index = List.Add(item);
            OnCountChanged();
            return index;
        }
        public bool Contains(OBJMItem item)
        {
            return List.Contains(item);
        }
        public int IndexOf(OBJMItem item)
        {
            return List.IndexOf(item);
        }
        public void Insert(int index, OBJMItem item)
        {
            List.Insert(index, item);
            OnCountChanged();
        }
        public void Remove(OBJMItem item)
        {
            List.Remove(item);
            OnCountChanged();
        }
        public void TrimToSize()
        {
            InnerList.Capacity = InnerList.Count;
        }
        #endregion

        #region Triggers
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

        #region Overrides
        /// <summary>
        /// The copy is filled through Add, so any handler on the new collection would fire once per
        /// item, but a fresh collection has none.
        /// </summary>
        public object Clone()
        {
            OBJMItemCollection col = new OBJMItemCollection();

            for (int i = 0; i < List.Count; i++)
            {
                col.Add(this[i]);
            }

            return col;
        }
        #endregion
    }

    /// <summary>
    /// Holds the same three values as MOBJTHeader but stores them in the reverse order Subclass,
    /// ClassHandler, TypeHandler, so the two header classes cannot read each other's bytes.
    /// </summary>
    public class OBJMHeader
    {
        private uint m_Subclass;
        private uint m_ClassHandler;
        private uint m_TypeHandler;

        public OBJMHeader()
        {
            m_Subclass = 0;
            m_ClassHandler = 0;
            m_TypeHandler = 0;
        }

        #region Property accessors
        public uint Subclass
        {
            get
            {
                return m_Subclass;
            }
            set
            {
                m_Subclass = value;
            }
        }
        public uint ClassHandler
        {
            get
            {
                return m_ClassHandler;
            }
            set
            {
                m_ClassHandler = value;
            }
        }
        public uint TypeHandler
        {
            get
            {
                return m_TypeHandler;
            }
            set
            {
                m_TypeHandler = value;
            }
        }
        #endregion

        #region Internals
        /// <summary>
        /// Reads 12 bytes in Subclass, ClassHandler, TypeHandler order; Save below writes the same
        /// order back.
        /// </summary>
        internal void Load(BinaryReader br)
        {
            m_Subclass = br.ReadUInt32();
            m_ClassHandler = br.ReadUInt32();
            m_TypeHandler = br.ReadUInt32();
        }
        internal void Save(BinaryWriter bw)
        {
            bw.Write(m_Subclass);
            bw.Write(m_ClassHandler);
            bw.Write(m_TypeHandler);
        }
        #endregion
    }
    /// <summary>
    /// Pair of unsigned 32-bit values taking 8 bytes; Load and Save use the same order.
    /// </summary>
    public class OBJMEntry
    {
        private uint m_IUnk1;
        private uint m_IUnk2;

        public OBJMEntry()
        {
            m_IUnk1 = 0;
            m_IUnk2 = 0;
        }

        #region Property accessors
        public uint IUnk1
        {
            get
            {
                return m_IUnk1;
            }
            set
            {
                m_IUnk1 = value;
            }
        }
        public uint IUnk2
        {
            get
            {
                return m_IUnk2;
            }
            set
            {
                m_IUnk2 = value;
            }
        }
        #endregion

        #region Internals
        internal void Load(BinaryReader br)
        {
            m_IUnk1 = br.ReadUInt32();
            m_IUnk2 = br.ReadUInt32();
        }
        internal void Save(BinaryWriter bw)
        {
            bw.Write(m_IUnk1);
            bw.Write(m_IUnk2);
        }
        #endregion
    }
    /// <summary>
    /// Pair of unsigned 16-bit values taking 4 bytes, read and written in the same order.
    /// </summary>
    public class OBJMItem
    {
        private ushort m_WUnk1;
        private ushort m_WUnk2;

        public OBJMItem()
        {
            m_WUnk1 = 0;
            m_WUnk2 = 0;
        }

        #region Property accessors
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
        #endregion

        #region Internals
        internal void Load(BinaryReader br)
        {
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
    /// Typed list of OBMIEntry following the same CollectionBase pattern: events on Add, Insert and
    /// Remove, and a shallow Clone.
    /// </summary>
    public class OBMIEntryCollection : CollectionBase, ICloneable
    {
        #region Attributes
        internal event EventHandler CountChanged;
        internal event EventHandler ItemChanged;
        #endregion

        #region Construction
        public OBMIEntryCollection()
        {
        }
        #endregion

        #region Accessors
        public OBMIEntry this[int index]
        {
            get
            {
                return List[index] as OBMIEntry;
            }
            set
            {
                List[index] = value;
            }
        }
        #endregion

        #region List methods
        public int Add(OBMIEntry item)
        {
            int index = List.Add(item);
            OnCountChanged();
            return index;
        }
        public bool Contains(OBMIEntry item)
        {
            return List.Contains(item);
        }
        public int IndexOf(OBMIEntry item)
        {
            return List.IndexOf(item);
        }
        public void Insert(int index, OBMIEntry item)
        {
            List.Insert(index, item);
            OnCountChanged();
        }
        public void Remove(OBMIEntry item)
        {
            List.Remove(item);
            OnCountChanged();
        }
        public void TrimToSize()
        {
            InnerList.Capacity = InnerList.Count;
        }
        #endregion

        #region Triggers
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

        #region Overrides
        public object Clone()
        {
            OBMIEntryCollection col = new OBMIEntryCollection();

            for (int i = 0; i < List.Count; i++)
            {
                col.Add(this[i]);
            }

            return col;
        }
        #endregion
    }
    /// <summary>
    /// Typed list of OBMIItem; OBMIEntry owns one of these as its item list, and Save trims it
    /// before writing.
    /// </summary>
    public class OBMIItemCollection : CollectionBase, ICloneable
    {
        #region Attributes
        internal event EventHandler CountChanged;
        internal event EventHandler ItemChanged;
        #endregion

        #region Construction
        public OBMIItemCollection()
        {
        }
        #endregion

        #region Accessors
        public OBMIItem this[int index]
        {
            get
            {
                return List[index] as OBMIItem;
            }
            set
            {
                List[index] = value;
            }
        }
        #endregion

        #region List methods
        public int Add(OBMIItem item)
        {
            int index = List.Add(item);
            OnCountChanged();
            return index;
        }
        public bool Contains(OBMIItem item)
        {
            return List.Contains(item);
        }
        public int IndexOf(OBMIItem item)
        {
            return List.IndexOf(item);
        }
        public void Insert(int index, OBMIItem item)
        {
            List.Insert(index, item);
            OnCountChanged();
        }
        public void Remove(OBMIItem item)
        {
            List.Remove(item);
            OnCountChanged();
        }
        public void TrimToSize()
        {
            InnerList.Capacity = InnerList.Count;
        }
        #endregion

        #region Triggers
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

        #region Overrides
        /// <summary>
        /// The clone holds the same OBMIItem references, so editing an item's WUnk through either
        /// collection changes it for both.
        /// </summary>
        public object Clone()
        {
            OBMIItemCollection col = new OBMIItemCollection();

            for (int i = 0; i < List.Count; i++)
            {
                col.Add(this[i]);
            }

            return col;
        }
        #endregion
    }

    /// <summary>
    /// Record made of a uint, an int item count and that many 2-byte OBMIItem values; the count on
    /// disk drives Load, while the live list size drives Save.
    /// </summary>
    public class OBMIEntry
    {
        private uint m_IUnk1;
        /// <summary>
        /// Holds the count last read or written; between calls it can differ from Items.Count,
        /// because adding or removing items does not update it.
        /// </summary>
        private int m_NumItems;
        private OBMIItemCollection m_Items;

        public OBMIEntry()
        {
            m_IUnk1 = 0;
            m_NumItems = 0;
            // The item list is created once here, and Items has no setter, so callers edit this
            // same instance rather than replacing it.
            m_Items = new OBMIItemCollection();
        }

        #region Property accessors
        public uint IUnk1
        {
            get
            {
                return m_IUnk1;
            }
            set
            {
                m_IUnk1 = value;
            }
        }
        public int NumItems
        {
            get
            {
                return m_NumItems;
            }
            set
            {
                m_NumItems = value;
            }
        }
        public OBMIItemCollection Items
        {
            get
            {
                return m_Items;
            }
        }
        #endregion

        #region Internals
        /// <summary>
        /// Items read here are appended to whatever the list already holds, so loading into an
        /// entry that already has items leaves the earlier ones in front of the new ones.
        /// </summary>
        internal void Load(BinaryReader br)
        {
            m_IUnk1 = br.ReadUInt32();

            int numItems;
            // The signed count is kept as read. A negative value makes the loop skip, so no items
            // are read, but NumItems still reports the negative number.
            m_NumItems = numItems = br.ReadInt32();
            for (int i = 0; i < numItems; i++)
            {
                OBMIItem item = new OBMIItem();
                item.Load(br);
                m_Items.Add(item);
            }
        }
        /// <summary>
        /// Writes IUnk1, then the current list size, then each item. For example, three items give
        /// 4 + 4 + 3 × 2 = 14 bytes.
        /// </summary>
        internal void Save(BinaryWriter bw)
        {
            bw.Write(m_IUnk1);

            // The count is taken from the list, not from NumItems, so a value assigned through
            // NumItems is overwritten here and the written count always matches the items that
            // follow it.
            m_NumItems = m_Items.Count;

            bw.Write(m_NumItems);

            // Trimming only changes the backing array's capacity, not the bytes written, and it
            // runs before the write loop so the loop sees the final list.
            m_Items.TrimToSize();
            for (int i = 0; i < m_Items.Count; i++)
            {
                m_Items[i].Save(bw);
            }
        }
        #endregion
    }
    /// <summary>
    /// Single unsigned 16-bit value, 2 bytes on disk; OBMIEntry reads and writes a run of these
    /// after its count.
    /// </summary>
    public class OBMIItem
    {
        private ushort m_WUnk;

        public OBMIItem()
        {
            m_WUnk = 0;
        }

        #region Property accessors
        public ushort WUnk
        {
            get
            {
                return m_WUnk;
            }
            set
            {
                m_WUnk = value;
            }
        }
        #endregion

        #region Internals
        internal void Load(BinaryReader br)
        {
            m_WUnk = br.ReadUInt16();
        }
        internal void Save(BinaryWriter bw)
        {
            bw.Write(m_WUnk);
        }
        #endregion
    }
    #endregion
}
