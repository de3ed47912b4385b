using System.IO;

namespace RalroNo.Types.TS2
{
    /// <summary>
    /// Eight bytes: a 4-byte ID, then a 4-byte value, in the same order as Save.
    /// </summary>
    public class FAMHCheat
    {
        private uint m_ID;
        private uint m_Value;

        public FAMHCheat()
        {
            m_ID = 0;
            m_Value = 0;
        }

        internal void Load(BinaryReader br)
        {
            m_ID = br.ReadUInt32();
            m_Value = br.ReadUInt32();
        }

        internal void Save(BinaryWriter bw)
        {
            bw.Write(m_ID);
            bw.Write(m_Value);
        }
    }
}
