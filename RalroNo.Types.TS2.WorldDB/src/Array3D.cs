/*
 * Reads and writes a three-dimensional grid block whose cells all share one layout, chosen by the
 * instance ID of the TGI passed in through the block's FileTGI setter. Array3DBlock.Load reads the
 * base header and then X, Y and Z, checks that the grid could fit in the remaining bytes, and
 * fills every cell with a new Array3DEntry in X, then Y, then Z nesting order. Save recomputes the
 * dimensions from the array and writes cells in the same order. Array3DEntry switches on the
 * instance ID to read or write its fields, and Array3DItemCollection holds the 32-bit items used
 * by one of those layouts. FileTGI must be set before Load or Save, since both read its
 * InstanceID.
 */
using System;
using System.IO;
using System.Collections.Generic;
using RalroNo.DBPF.IO;

namespace RalroNo.Types.TS2.WorldDB
{
    /// <summary>
    /// Load and Save read the instance ID from m_a3dTGI, which only this class's FileTGI setter
    /// assigns; the value held by the base class's FileTGI is not consulted.
    /// </summary>
    public class Array3DBlock : WDBBlock, IWDBBlock, ITGIPassback
    {
        #region Attributes

        private int m_a3dX;
        private int m_a3dY;
        private int m_a3dZ;
        private Array3DEntry[, ,] m_a3dEntries;
        /// <summary>
        /// Assigned only through this class's FileTGI setter and null until then.
        /// </summary>
        private TGIEntry m_a3dTGI;

        #endregion

        #region Constructor and Init code

        /// <summary>
        /// Starts as a 0×0×0 array, so Save on a new block writes three zero dimensions and no
        /// cells.
        /// </summary>
        public Array3DBlock() : base(0x2A51171B) 
        {
            m_a3dX = 0;
            m_a3dY = 0;
            m_a3dZ = 0;
            m_a3dEntries = new Array3DEntry[0, 0, 0];
        }

        #endregion

        #region Accessor methods

        /// <summary>
        /// X, Y and Z are overwritten by Load and Save. Save takes the dimensions from Entries, so
        /// setting these properties alone does not change the output.
        /// </summary>
        public int X
        {
            get { return m_a3dX; }
            set { m_a3dX = value; }
        }

        public int Y
        {
            get { return m_a3dY; }
            set { m_a3dY = value; }
        }

        public int Z
        {
            get { return m_a3dZ; }
            set { m_a3dZ = value; }
        }

        public Array3DEntry[, ,] Entries
        {
            get { return m_a3dEntries; }
            set { m_a3dEntries = value; }
        }

        #endregion

        #region IWDBBlock Members

        /// <summary>
        /// Replaces the entries with a new array on each call. Every cell is a fresh Array3DEntry,
        /// so items never accumulate across loads.
        /// </summary>
        public override void Load(BinaryReader br)
        {
            base.Load(br);
            m_a3dX = br.ReadInt32();
            m_a3dY = br.ReadInt32();
            m_a3dZ = br.ReadInt32();
            // Rejects dimensions whose cell count X*Y*Z exceeds the bytes left, treating each cell
            // as at least one byte; dividing by Z instead of multiplying keeps the product in
            // range. For example, X=2, Y=3, Z=4 with 20 bytes left gives 6 > 5 and throws, since
            // 24 cells cannot fit in 20 bytes. A negative dimension skips this check and makes the
            // allocation below throw OverflowException.
            long remaining = br.BaseStream.Length - br.BaseStream.Position;
            if (m_a3dX > 0 && m_a3dY > 0 && m_a3dZ > 0 && (long)m_a3dX * m_a3dY > remaining / m_a3dZ)
                throw new EndOfStreamException();
            // If any dimension is zero the array is empty and no cells are read.
            m_a3dEntries = new Array3DEntry[m_a3dX, m_a3dY, m_a3dZ];
            if (m_a3dX > 0 && m_a3dY > 0 && m_a3dZ > 0)
            {
                for (int i = 0; i < m_a3dX; i++)
                {
                    for (int j = 0; j < m_a3dY; j++)
                    {
                        for (int k = 0; k < m_a3dZ; k++)
                        {
                            m_a3dEntries[i, j, k] = new Array3DEntry();
                            // Every cell is read with the same instance ID; an ID the entry does
                            // not recognise throws on the first cell.
                            m_a3dEntries[i, j, k].Load(br, m_a3dTGI.InstanceID);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Dimensions come from the array itself, so the written sizes always match the cells that
        /// follow. Every cell must hold an entry.
        /// </summary>
        public override void Save(BinaryWriter bw)
        {
            base.Save(bw);
            m_a3dX = m_a3dEntries.GetLength(0);
            m_a3dY = m_a3dEntries.GetLength(1);
            m_a3dZ = m_a3dEntries.GetLength(2);
            bw.Write(m_a3dX);
            bw.Write(m_a3dY);
            bw.Write(m_a3dZ);
            for (int i = 0; i < m_a3dX; i++)
            {
                for (int j = 0; j < m_a3dY; j++)
                {
                    // Cells are written in the same X, Y, Z nesting order and with the same
                    // instance ID as Load, so the bytes round-trip.
                    for (int k = 0; k < m_a3dZ; k++)
                        m_a3dEntries[i, j, k].Save(bw, m_a3dTGI.InstanceID);
                }
            }
        }

        #endregion

        #region ITGIPassback Members

        /// <summary>
        /// Set-only. The value is kept in m_a3dTGI for Load and Save.
        /// </summary>
        public TGIEntry FileTGI
        {
            set { m_a3dTGI = value; }
        }

        #endregion
    }

    #region Array3DItemCollection class

    /// <summary>
    /// List of Array3DItem values used by the instance-ID 12 layout of Array3DEntry. CountChanged
    /// is raised after Add, Insert and Remove through these typed methods; replacing an item
    /// through the indexer does not raise it.
    /// </summary>
    public class Array3DItemCollection : System.Collections.CollectionBase, ICloneable
    {
        /// <summary>
        /// Occurs when a new item is inserted into the collection, and when an existing item is removed.
        /// </summary>
        internal event EventHandler CountChanged;
        /// <summary>
        /// Occurs when an existing item's value is changed.
        /// </summary>
        internal event EventHandler ItemChanged;

        /// <summary>
        /// Initializes a new instance of the Array3DItemCollection class.
        /// </summary>
        public Array3DItemCollection() : base() { }

        /// <summary>
        /// Gets or sets the Array3DItem at the specified index.
        /// </summary>
        /// <param name="index">Zero-based index of the collection element to get or set.</param>
        /// <returns>The Array3DItem at the specified index.</returns>
        public Array3DItem this[int index]
        {
            get
            { return List[index] as Array3DItem; }
            set
            { List[index] = value; }
        }

        /// <summary>
        /// Adds a specified Array3DItem to the end of the collection.
        /// </summary>
        /// <param name="item">The Array3DItem to be added to the end of this collection.</param>
        /// <returns>An Int32 that is the index of the added Array3DItem.</returns>
        public int Add(Array3DItem item)
        {
            int result = List.Add(item);
            OnCountChanged();
            return result;
        }
        /// <summary>
        /// Determines whether this collection contains a specified Array3DItem.
        /// </summary>
        /// <param name="item">The Array3DItem to be checked.</param>
        /// <returns><b>True</b> if the specified Array3DItem exists in the collection; otherwise, <b>False</b>.</returns>
        public bool Contains(Array3DItem item)
        {
            return List.Contains(item);
        }
        /// <summary>
        /// Gets the index of the specified Array3DItem, if it exists in the collection.
        /// </summary>
        /// <param name="item">The Array3DItem whose index is to be retrieved.</param>
        /// <returns>The zero-based index of the specified Array3DItem if it exists in the collection; otherwise, -1.</returns>
        public int IndexOf(Array3DItem item)
        {
            return List.IndexOf(item);
        }
        /// <summary>
        /// Inserts a specified Array3DItem into the collection at the specified index.
        /// </summary>
        /// <param name="index">The zero-based index where the specified Array3DItem should be inserted.</param>
        /// <param name="item">The Array3DItem to insert.</param>
        public void Insert(int index, Array3DItem item)
        {
            List.Insert(index, item);
            OnCountChanged();
        }
        /// <summary>
        /// Removes the first occurrence of a specified Array3DItem from the collection.
        /// </summary>
        /// <param name="item">The Array3DItem to remove from this collection.</param>
        public void Remove(Array3DItem item)
        {
            List.Remove(item);
            OnCountChanged();
        }
        /// <summary>
        /// Trims the collection down to only the amount of space that is needed.
        /// </summary>
        public void TrimToSize()
        {
            // Shrinks the underlying list's capacity to its count without changing the items.
            InnerList.Capacity = InnerList.Count;
        }
        private void OnCountChanged()
        {
            if (CountChanged != null) CountChanged(this, null);
        }
        private void OnItemChanged()
        {
            if (ItemChanged != null) ItemChanged(this, null);
        }

        #region ICloneable Members
        /// <summary>
        /// Shallow copy: the new collection holds the same Array3DItem objects, so changing an
        /// item's Unk through the clone also changes it in the original. Each Add raises the
        /// clone's CountChanged, which has no handlers at that point.
        /// </summary>
        public object Clone()
        {
            Array3DItemCollection result = new Array3DItemCollection();
            for (int i = 0; i < List.Count; i++) result.Add((Array3DItem)List[i]);
            return result;
        }
        #endregion
    }

    #endregion

    /// <summary>
    /// One grid cell. Only the fields of the layout chosen by the instance ID are read and written;
    /// the rest keep their constructor zeros and are ignored on save.
    /// </summary>
    public class Array3DEntry
    {
        #region Attributes

        private UInt16 m_WUnk1;
        private UInt16 m_WUnk2;
        private UInt16 m_WUnk3;
        private UInt16 m_WUnk4;
        private Single m_FUnk;
        private Byte m_BUnk1;
        private Byte m_BUnk2;
        private Byte m_BUnk3;
        private Byte m_BUnk4;
        private Byte m_BUnk5;
        private Byte m_BUnk6;
        private Byte m_BUnk7;
        private Byte m_BUnk8;
        private Byte m_BUnk9;
        private Byte m_BUnk10;
        private Byte m_BUnk11;
        private Byte m_BUnk12;
        private Byte m_BUnk13;
        private Byte m_BUnk14;
        private Byte m_BUnk15;
        private Byte m_BUnk16;
        /// <summary>
        /// Count read for layout 12; Save overwrites it with Items.Count before writing.
        /// </summary>
        private Int32 m_NumItems;
        private Array3DItemCollection m_Items;

        #endregion

        #region Constructor and Init code

        public Array3DEntry()
        {
            m_WUnk1 = 0;
            m_WUnk2 = 0;
            m_WUnk3 = 0;
            m_WUnk4 = 0;
            m_FUnk = 0;
            m_BUnk1 = 0;
            m_BUnk2 = 0;
            m_BUnk3 = 0;
            m_BUnk4 = 0;
            m_BUnk5 = 0;
            m_BUnk6 = 0;
            m_BUnk7 = 0;
            m_BUnk8 = 0;
            m_BUnk9 = 0;
            m_BUnk10 = 0;
            m_BUnk11 = 0;
            m_BUnk12 = 0;
            m_BUnk13 = 0;
            m_BUnk14 = 0;
            m_BUnk15 = 0;
            m_BUnk16 = 0;
            m_NumItems = 0;
            m_Items = new Array3DItemCollection();
        }

        #endregion

        #region Accessor methods

        public UInt16 WUnk1
        {
            get { return m_WUnk1; }
            set { m_WUnk1 = value; }
        }

        public UInt16 WUnk2
        {
            get { return m_WUnk2; }
            set { m_WUnk2 = value; }
        }

        public UInt16 WUnk3
        {
            get { return m_WUnk3; }
            set { m_WUnk3 = value; }
        }

        public UInt16 WUnk4
        {
            get { return m_WUnk4; }
            set { m_WUnk4 = value; }
        }

        public Single FUnk
        {
            get { return m_FUnk; }
            set { m_FUnk = value; }
        }

        public Byte BUnk1
        {
            get { return m_BUnk1; }
            set { m_BUnk1 = value; }
        }

        public Byte BUnk2
        {
            get { return m_BUnk2; }
            set { m_BUnk2 = value; }
        }

        public Byte BUnk3
        {
            get { return m_BUnk3; }
            set { m_BUnk3 = value; }
        }

        public Byte BUnk4
        {
            get { return m_BUnk4; }
            set { m_BUnk4 = value; }
        }

        public Byte BUnk5
        {
            get { return m_BUnk5; }
            set { m_BUnk5 = value; }
        }

        public Byte BUnk6
        {
            get { return m_BUnk6; }
            set { m_BUnk6 = value; }
        }

        public Byte BUnk7
        {
            get { return m_BUnk7; }
            set { m_BUnk7 = value; }
        }

        public Byte BUnk8
        {
            get { return m_BUnk8; }
            set { m_BUnk8 = value; }
        }

        public Byte BUnk9
        {
            get { return m_BUnk9; }
            set { m_BUnk9 = value; }
        }

        public Byte BUnk10
        {
            get { return m_BUnk10; }
            set { m_BUnk10 = value; }
        }

        public Byte BUnk11
        {
            get { return m_BUnk11; }
            set { m_BUnk11 = value; }
        }

        public Byte BUnk12
        {
            get { return m_BUnk12; }
            set { m_BUnk12 = value; }
        }

        public Byte BUnk13
        {
            get { return m_BUnk13; }
            set { m_BUnk13 = value; }
        }

        public Byte BUnk14
        {
            get { return m_BUnk14; }
            set { m_BUnk14 = value; }
        }

        public Byte BUnk15
        {
            get { return m_BUnk15; }
            set { m_BUnk15 = value; }
        }

        public Byte BUnk16
        {
            get { return m_BUnk16; }
            set { m_BUnk16 = value; }
        }

        public Int32 NumItems
        {
            get { return m_NumItems; }
            set { m_NumItems = value; }
        }

        public Array3DItemCollection Items
        {
            get { return m_Items; }
        }

        #endregion

        #region Internal methods

        /// <summary>
        /// Byte sizes per instance ID: 0, 9, 10 and 11 read four UInt16 values (8 bytes); 1 reads
        /// one Single (4 bytes); 3 reads one byte; 12 reads an Int32 count followed by that many
        /// UInt32 items (4 + 4n bytes); 20 reads 16 bytes; 21 reads 4 bytes. Any other ID throws
        /// before reading anything.
        /// </summary>
        internal void Load(BinaryReader br, UInt32 iid)
        {
            switch (iid)
            {
                case 0:
                case 9:
                case 10:
                case 11:
                    m_WUnk1 = br.ReadUInt16();
                    m_WUnk2 = br.ReadUInt16();
                    m_WUnk3 = br.ReadUInt16();
                    m_WUnk4 = br.ReadUInt16();
                    break;
                case 1:
                    m_FUnk = br.ReadSingle();
                    break;
                case 3:
                    // Layouts 3, 20 and 21 all start with BUnk1; layout 3 uses only that one byte.
                    m_BUnk1 = br.ReadByte();
                    break;
                case 12:
                    // Items are appended to m_Items without clearing it, so loading twice into one
                    // entry keeps the earlier items. A negative count reads no items but is still
                    // stored in m_NumItems.
                    m_NumItems = br.ReadInt32();
                    for (int i = 0; i < m_NumItems; i++)
                    {
                        Array3DItem item = new Array3DItem();
                        item.Load(br);
                        m_Items.Add(item);
                    }
                    break;
                case 20:
                    m_BUnk1 = br.ReadByte();
                    m_BUnk2 = br.ReadByte();
                    m_BUnk3 = br.ReadByte();
                    m_BUnk4 = br.ReadByte();
                    m_BUnk5 = br.ReadByte();
                    m_BUnk6 = br.ReadByte();
                    m_BUnk7 = br.ReadByte();
                    m_BUnk8 = br.ReadByte();
                    m_BUnk9 = br.ReadByte();
                    m_BUnk10 = br.ReadByte();
                    m_BUnk11 = br.ReadByte();
                    m_BUnk12 = br.ReadByte();
                    m_BUnk13 = br.ReadByte();
                    m_BUnk14 = br.ReadByte();
                    m_BUnk15 = br.ReadByte();
                    m_BUnk16 = br.ReadByte();
                    break;
                case 21:
                    m_BUnk1 = br.ReadByte();
                    m_BUnk2 = br.ReadByte();
                    m_BUnk3 = br.ReadByte();
                    m_BUnk4 = br.ReadByte();
                    break;
                // Stops loading at the first cell when the instance ID has no known layout.
                default:
                    throw new NullReferenceException("Unknown format detected.");
            }
        }

        /// <summary>
        /// Must receive the same instance ID as Load, since the switch decides both which fields
        /// are written and how many bytes each cell takes.
        /// </summary>
        internal void Save(BinaryWriter bw, UInt32 iid)
        {
            switch (iid)
            {
                case 0:
                case 9:
                case 10:
                case 11:
                    bw.Write(m_WUnk1);
                    bw.Write(m_WUnk2);
                    bw.Write(m_WUnk3);
                    bw.Write(m_WUnk4);
                    break;
                case 1:
                    bw.Write(m_FUnk);
                    break;
                case 3:
                    bw.Write(m_BUnk1);
                    break;
                case 12:
                    // The count is recomputed from the collection so the written prefix always
                    // matches the items that follow. For example, three items give a count of 3
                    // and 16 bytes in total.
                    m_Items.TrimToSize();
                    m_NumItems = m_Items.Count;
                    bw.Write(m_NumItems);
                    for (int i = 0; i < m_NumItems; i++) m_Items[i].Save(bw);
                    break;
                case 20:
                    bw.Write(m_BUnk1);
                    bw.Write(m_BUnk2);
                    bw.Write(m_BUnk3);
                    bw.Write(m_BUnk4);
                    bw.Write(m_BUnk5);
                    bw.Write(m_BUnk6);
                    bw.Write(m_BUnk7);
                    bw.Write(m_BUnk8);
                    bw.Write(m_BUnk9);
                    bw.Write(m_BUnk10);
                    bw.Write(m_BUnk11);
                    bw.Write(m_BUnk12);
                    bw.Write(m_BUnk13);
                    bw.Write(m_BUnk14);
                    bw.Write(m_BUnk15);
                    bw.Write(m_BUnk16);
                    break;
                case 21:
                    bw.Write(m_BUnk1);
                    bw.Write(m_BUnk2);
                    bw.Write(m_BUnk3);
                    bw.Write(m_BUnk4);
                    break;
                // Throws for the same unknown IDs as Load, after any earlier cells have already
                // been written to the stream.
                default:
                    throw new NullReferenceException("Unknown format detected.");
            }
        }

        #endregion
    }

    /// <summary>
    /// One 32-bit value in the instance-ID 12 layout; Load and Save read and write exactly 4 bytes.
    /// </summary>
    public class Array3DItem
    {
        #region Attributes

        private UInt32 m_Unk;

        #endregion

        #region Constructor and Init code

        public Array3DItem()
        {
            m_Unk = 0;
        }

        #endregion

        #region Accessor methods

        public UInt32 Unk
        {
            get { return m_Unk; }
            set { m_Unk = value; }
        }

        #endregion

        #region Internal methods

        internal void Load(BinaryReader br)
        {
            m_Unk = br.ReadUInt32();
        }

        internal void Save(BinaryWriter bw)
        {
            bw.Write(m_Unk);
        }

        #endregion
    }
}
