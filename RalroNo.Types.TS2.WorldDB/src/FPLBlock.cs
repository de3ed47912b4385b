/*
 * Reads and writes a block holding a 32-bit entry count followed by that many FPLEntry records,
 * after the shared WDBBlock header. Save recomputes the count from the collection, so the stored
 * count always matches the entries written.
 */
using System;
using System.IO;

namespace RalroNo.Types.TS2.WorldDB
{
    public class FPLBlock : WDBBlock, IWDBBlock
    {
        #region Attributes

        private Int32 m_fplNumEntries;
        private FPLEntryCollection m_fplEntries;

        #endregion

        #region Constructor and Init code

        public FPLBlock() : base(0xAB4BA572) 
        {
            m_fplNumEntries = 0;
            m_fplEntries = new FPLEntryCollection();
        }

        #endregion

        #region Accessor methods

        public FPLEntryCollection Entries
        {
            get { return m_fplEntries; }
        }

        #endregion

        #region IWDBBlock Members

        /// <summary>
        /// Entries are appended to the existing collection without clearing it, so loading twice
        /// into one block keeps the first entries. A zero or negative count reads no entries.
        /// </summary>
        public override void Load(BinaryReader br)
        {
            base.Load(br);
            m_fplNumEntries = br.ReadInt32();
            int num = m_fplNumEntries;
            for(int i = 0; i < num; i++)
            {
                FPLEntry entry = new FPLEntry();
                entry.Load(br);
                m_fplEntries.Add(entry);
            }
        }

        public override void Save(BinaryWriter bw)
        {
            base.Save(bw);
            m_fplEntries.TrimToSize();
            m_fplNumEntries = m_fplEntries.Count;
            bw.Write(m_fplNumEntries);
            for (int i = 0; i < m_fplEntries.Count; i++)
                m_fplEntries[i].Save(bw);
        }

        #endregion
    }
}
