/*
 * Reads and writes one record: a type value, a 32-bit count, then that many cheat records in
 * sequence.
 */
using System.IO;

namespace RalroNo.Types.TS2
{
    /// <summary>
    /// One FAMH record: a type, then a count and that many FAMHCheat records.
    /// </summary>
    public class FAMHEntry
    {
        #region Fields
        private uint m_Type;
        private FAMHCheatCollection m_Cheats;
        #endregion Fields

        #region Constructors

        public FAMHEntry(FAMH parent)
        {
            m_Type = 0;
            m_Cheats = new FAMHCheatCollection();
        }

        #endregion

        #region Methods

        internal void Load(BinaryReader br)
        {
            m_Type = br.ReadUInt32();
            // The count is read as a signed value, so zero or a negative count reads no cheats.
            int c = br.ReadInt32();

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
            // Count is an int, so four bytes are written, matching the ReadInt32 in Load.
            bw.Write(m_Cheats.Count);
            m_Cheats.TrimToSize();

            for (int i = 0; i < m_Cheats.Count; i++)
                m_Cheats[i].Save(bw);
        }

        #endregion Methods
    }
}
