using System;
using System.IO;
using System.Collections.Generic;
using RalroNo.DBPF.IO;

namespace RalroNo.Types.TS2.WorldDB
{
    /// <summary>
    /// Grid of X by Y cells, stored with the first index outermost. The file's instance ID decides
    /// the cell layout: either one float, or a byte count followed by that many one-byte items.
    /// </summary>
    public class Array2DBlock : WDBBlock, IWDBBlock, ITGIPassback
    {
        #region Attributes

        private int m_a2dX;
        private int m_a2dY;
        private Array2DEntry[,] m_a2dEntries;
        private Boolean m_a2dIsFloat;
        private TGIEntry m_fileTGI;

        #endregion

        #region Constructor and Init code

        public Array2DBlock() : base(0x6B943B43)
        {
            m_a2dX = 0;
            m_a2dY = 0;
            m_a2dEntries = new Array2DEntry[0, 0];
            m_a2dIsFloat = false;
        }

        #endregion

        #region Accessor methods

        public int X
        {
            get { return m_a2dX; }
            set { m_a2dX = value; }
        }

        public int Y
        {
            get { return m_a2dY; }
            set { m_a2dY = value; }
        }

        public Array2DEntry[,] Entries
        {
            get { return m_a2dEntries; }
            set { m_a2dEntries = value; }
        }

        #endregion

        #region IWDBBlock Members

        public override void Load(BinaryReader br)
        {
            base.Load(br);
            // The instance comes from the base FileTGI only when no value was given through this
            // class's own setter.
            if (m_fileTGI == null) m_fileTGI = base.FileTGI;

            m_a2dX = br.ReadInt32();
            m_a2dY = br.ReadInt32();
            // Each cell takes at least one byte, so the cell count cannot exceed the bytes left;
            // for example, 3 × 4 needs at least 12 bytes. The long product keeps large dimensions
            // from overflowing int. Negative dimensions skip this test and are left to the array
            // allocation.
            long remaining = br.BaseStream.Length - br.BaseStream.Position;
            if (m_a2dX > 0 && m_a2dY > 0 && (long)m_a2dX * m_a2dY > remaining)
                throw new EndOfStreamException();
            m_a2dEntries = new Array2DEntry[m_a2dX, m_a2dY];

            // Instance 15222 switches every cell to a 4-byte float. The flag is only ever set to
            // true here, so a block that was never loaded from such a file saves byte cells.
            if (m_fileTGI.InstanceID == 15222) m_a2dIsFloat = true;
            for (int i = 0; i < m_a2dX; i++)
            {
                for (int j = 0; j < m_a2dY; j++)
                {
                    m_a2dEntries[i, j] = new Array2DEntry();
                    m_a2dEntries[i, j].Load(br, m_a2dIsFloat);
                }
            }
        }

        public override void Save(BinaryWriter bw)
        {
            base.Save(bw);
            // X and Y are recomputed from Entries, overriding values set through the properties.
            // Every cell must be non-null.
            m_a2dX = m_a2dEntries.GetLength(0);
            m_a2dY = m_a2dEntries.GetLength(1);
            bw.Write(m_a2dX);
            bw.Write(m_a2dY);

            for (int i = 0; i < m_a2dX; i++)
            {
                for (int j = 0; j < m_a2dY; j++)
                    m_a2dEntries[i, j].Save(bw, m_a2dIsFloat);
            }
        }

        #endregion

        #region ITGIPassback Members

        public TGIEntry FileTGI
        {
            set { m_fileTGI = value; }
        }

        #endregion
    }

    #region Array2DItemCollection class

    /// <summary>
    /// Typed list of Array2DItem. Only Add, Insert and Remove raise CountChanged; indexer sets and
    /// the base-class removal methods raise nothing.
    /// </summary>
    public class Array2DItemCollection : System.Collections.CollectionBase, ICloneable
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
        /// Initializes a new instance of the Array2DItemCollection class.
        /// </summary>
        public Array2DItemCollection() : base() { }

        /// <summary>
        /// Gets or sets the Array2DItem at the specified index.
        /// </summary>
        /// <param name="index">Zero-based index of the collection element to get or set.</param>
        /// <returns>The Array2DItem at the specified index.</returns>
        public Array2DItem this[int index]
        {
            get
            { return List[index] as Array2DItem; }
            set
            { List[index] = value; }
        }

        /// <summary>
        /// Adds a specified Array2DItem to the end of the collection.
        /// </summary>
        /// <param name="item">The Array2DItem to be added to the end of this collection.</param>
        /// <returns>An Int32 that is the index of the added Array2DItem.</returns>
        public int Add(Array2DItem item)
        {
            int result = List.Add(item);
            OnCountChanged();
            return result;
        }
        /// <summary>
        /// Determines whether this collection contains a specified Array2DItem.
        /// </summary>
        /// <param name="item">The Array2DItem to be checked.</param>
        /// <returns><b>True</b> if the specified Array2DItem exists in the collection; otherwise, <b>False</b>.</returns>
        public bool Contains(Array2DItem item)
        {
            return List.Contains(item);
        }
        /// <summary>
        /// Gets the index of the specified Array2DItem, if it exists in the collection.
        /// </summary>
        /// <param name="item">The Array2DItem whose index is to be retrieved.</param>
        /// <returns>The zero-based index of the specified Array2DItem if it exists in the collection; otherwise, -1.</returns>
        public int IndexOf(Array2DItem item)
        {
            return List.IndexOf(item);
        }
        /// <summary>
        /// Inserts a specified Array2DItem into the collection at the specified index.
        /// </summary>
        /// <param name="index">The zero-based index where the specified Array2DItem should be inserted.</param>
        /// <param name="item">The Array2DItem to insert.</param>
        public void Insert(int index, Array2DItem item)
        {
            List.Insert(index, item);
            OnCountChanged();
        }
        /// <summary>
        /// Removes the first occurrence of a specified Array2DItem from the collection.
        /// </summary>
        /// <param name="item">The Array2DItem to remove from this collection.</param>
        public void Remove(Array2DItem item)
        {
            List.Remove(item);
            OnCountChanged();
        }
        /// <summary>
        /// Trims the collection down to only the amount of space that is needed.
        /// </summary>
        public void TrimToSize()
        {
            // Only capacity changes; the count and contents stay the same.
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
        /// Shallow copy: the new collection holds the same item instances, so editing an item shows
        /// in both.
        /// </summary>
        public object Clone()
        {
            Array2DItemCollection result = new Array2DItemCollection();
            for (int i = 0; i < List.Count; i++) result.Add((Array2DItem)List[i]);
            return result;
        }
        #endregion
    }

    #endregion

    /// <summary>
    /// One grid cell. In float mode Value holds a boxed Single; otherwise it holds a boxed byte
    /// equal to the item count.
    /// </summary>
    public class Array2DEntry
    {
        #region Attributes

        private object m_Value;
        private Array2DItemCollection m_Items;

        #endregion

        #region Constructor and Init code

        public Array2DEntry()
        {
            m_Value = new object();
            m_Items = new Array2DItemCollection();
        }

        #endregion

        #region Accessor methods

        public object Value
        {
            get { return m_Value; }
            set { m_Value = value; }
        }

        public Array2DItemCollection Items
        {
            get { return m_Items; }
        }

        #endregion

        #region Internal methods

        internal void Load(BinaryReader br, Boolean isFloat)
        {
            if (isFloat) m_Value = br.ReadSingle();
            else
            {
                m_Value = br.ReadByte();
                // Items are added to whatever the list already holds.
                for(int i = 0; i < (byte)m_Value; i++)
                {
                    Array2DItem item = new Array2DItem();
                    item.Load(br);
                    m_Items.Add(item);
                }
            }
        }

        internal void Save(BinaryWriter bw, Boolean isFloat)
        {
            // This is an unboxing cast: Value must hold a Single, not another numeric type, or it
            // throws InvalidCastException.
            if (isFloat) bw.Write((Single)m_Value);
            else
            {
                m_Items.TrimToSize();
                // The stored count is the list length cast to a byte, and Value is refreshed from
                // it. The list must hold at most 255 items for the count to match the items
                // written.
                m_Value = (byte)m_Items.Count;
                bw.Write((byte)m_Value);
                for (int i = 0; i < m_Items.Count; i++)
                    m_Items[i].Save(bw);
            }
        }

        #endregion
    }

    public class Array2DItem
    {
        #region Attributes

        private byte m_Unk;

        #endregion

        #region Constructor and Init code

        public Array2DItem()
        {
            m_Unk = 0;
        }

        #endregion

        #region Accessor methods

        public Byte Unk
        {
            get { return m_Unk; }
            set { m_Unk = value; }
        }

        #endregion

        #region Internal methods

        internal void Load(BinaryReader br)
        {
            m_Unk = br.ReadByte();
        }

        internal void Save(BinaryWriter bw)
        {
            bw.Write(m_Unk);
        }

        #endregion
    }
}
