using System;
using System.IO;

namespace RalroNo.Types.TS2
{
    /// <summary>
    /// One FAMH record: a type, then a count and that many FAMHCheat records. Changing Cheats
    /// keeps NumCheats equal to its count and marks the parent dirty.
    /// </summary>
    public class FAMHEntry
    {
        #region Fields
        private uint m_Type;
        private int m_NumCheats;
        private FAMHCheatCollection m_Cheats;

        private FAMH m_parent;
        #endregion Fields

        #region Constructors

        public FAMHEntry(FAMH parent)
        {
            m_Type = 0;
            m_NumCheats = 0;
            m_Cheats = new FAMHCheatCollection();
            m_Cheats.CountChanged += new EventHandler(cheats_CountChanged);
            m_Cheats.ItemChanged += new EventHandler(cheats_ItemChanged);

            m_parent = parent;
        }

        #endregion

        #region Properties

        public uint Type
        {
            get { return m_Type; }
            set { m_Type = value; }
        }

        public int NumCheats
        {
            get { return m_NumCheats; }
        }

        public FAMHCheatCollection Cheats
        {
            get { return m_Cheats; }
        }

        #endregion Properties

        #region Methods

        internal void Load(BinaryReader br)
        {
            m_Type = br.ReadUInt32();
            int c = m_NumCheats = br.ReadInt32();

            for (int i = 0; i < c; i++)
            {
                FAMHCheat item = new FAMHCheat();
                item.Load(br);
                m_Cheats.Add(item);
            }
        }

        internal void Save(BinaryWriter bw)
        {
            bw.Write(m_Type);
            bw.Write(m_NumCheats);
            m_Cheats.TrimToSize();

            for (int i = 0; i < m_Cheats.Count; i++)
                m_Cheats[i].Save(bw);
        }

        private void cheats_CountChanged(object sender, EventArgs e)
        {
            m_NumCheats = m_Cheats.Count;
            m_parent.IsDirty = true;
        }

        private void cheats_ItemChanged(object sender, EventArgs e)
        {
            m_parent.IsDirty = true;
        }

        #endregion Methods
    }
}
