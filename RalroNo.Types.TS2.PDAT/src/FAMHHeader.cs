/*
 * Fixed 17-byte header of three unsigned 32-bit values, one byte and a signed 32-bit count, read
 * and written in that order.
 */
using System.IO;

namespace RalroNo.Types.TS2
{
    public class FAMHHeader
    {
        #region Fields
        private uint m_TypeHandler;
        private uint m_ClassHandler;
        private uint m_Subclass;
        private byte m_Unk;
        /// <summary>
        /// Number of entries that follow the header; FAMH reads it to know how many to load and
        /// updates it when its entry collection changes count.
        /// </summary>
        private int m_Cnt;
        #endregion Fields

        #region  Constructors

        public FAMHHeader()
        {
            m_TypeHandler = 0x0;
            m_ClassHandler = 0x0;
            m_Subclass = 0x0;
            m_Unk = 0x0;
            m_Cnt = 0x0;
        }

        #endregion

        #region Properties

        public uint TypeHandler
        {
            get { return m_TypeHandler; }
            set { m_TypeHandler = value; }
        }
        public uint ClassHandler
        {
            get { return m_ClassHandler; }
            set { m_ClassHandler = value; }
        }
        public uint Subclass
        {
            get { return m_Subclass; }
            set { m_Subclass = value; }
        }
        public byte Unk
        {
            get { return m_Unk; }
            set { m_Unk = value; }
        }
        public int Cnt
        {
            get { return m_Cnt; }
            set { m_Cnt = value; }
        }

        #endregion Properties

        #region Methods
        /// <summary>
        /// Reads exactly 17 bytes, little-endian; a shorter stream makes BinaryReader throw
        /// EndOfStreamException.
        /// </summary>
        internal void Load(BinaryReader br)
        {
            this.m_TypeHandler = br.ReadUInt32();
            this.m_ClassHandler = br.ReadUInt32();
            this.m_Subclass = br.ReadUInt32();
            this.m_Unk = br.ReadByte();
            this.m_Cnt = br.ReadInt32();
        }

        /// <summary>
        /// Writes the same 17 bytes in the same order, so a Save then Load round trip reproduces
        /// every field; FAMH.Clone relies on this to copy a header.
        /// </summary>
        internal void Save(BinaryWriter bw)
        {
            bw.Write(this.m_TypeHandler);
            bw.Write(this.m_ClassHandler);
            bw.Write(this.m_Subclass);
            bw.Write(this.m_Unk);
            bw.Write(this.m_Cnt);
        }

        #endregion Methods
    }
}
