/*
 * Holds the type handler, class handler, subclass and count fields that head a SLOT record. It
 * reads and writes them as four 32-bit little-endian values. The order of the first three depends
 * on their contents: Load checks the first word read, and Save checks the class handler value.
 */
namespace RalroNo.Types.TS2 {
    using System;
    using System.IO;

    public class SLOTHeader {

        private UInt32 m_TypeHandler;
        private UInt32 m_ClassHandler;
        private UInt32 m_Subclass;
        private Int32 m_Cnt;

        #region Constructors

        public SLOTHeader() {
            m_TypeHandler = 0x00000000;
            m_ClassHandler = 0x00000000;
            m_Subclass = 0x00000000;
            m_Cnt = 0;
        }

        #endregion

        #region Data I/O
        public UInt32 TypeHandler {
            get { return m_TypeHandler; }
            set { m_TypeHandler = value; }
        }

        public UInt32 ClassHandler {
            get { return m_ClassHandler; }
            set { m_ClassHandler = value; }
        }

        public UInt32 Subclass {
            get { return m_Subclass; }
            set { m_Subclass = value; }
        }

        public Int32 Cnt {
            get { return m_Cnt; }
            set { m_Cnt = value; }
        }
        #endregion

        #region Methods

        internal void Load(BinaryReader br) {
            UInt32 temp = br.ReadUInt32();
            // A leading zero word is taken as the subclass, and the other two follow in reverse
            // order. For example, the words 0, 0x50, 7 give Subclass 0, ClassHandler 0x50 and
            // TypeHandler 7.
            if (temp == 0x00000000) {
                m_Subclass = temp;
                m_ClassHandler = br.ReadUInt32();
                m_TypeHandler = br.ReadUInt32();
            } else {
                m_TypeHandler = temp;
                m_ClassHandler = br.ReadUInt32();
                m_Subclass = br.ReadUInt32();
            }
            // The count is always the fourth value and is read as signed.
            m_Cnt = br.ReadInt32();
        }

        internal void Save(BinaryWriter bw) {
            // The write order depends on ClassHandler alone. A value of 0x41 or more writes
            // Subclass first, and 0x40 or less writes TypeHandler first.
            if (m_ClassHandler > 0x00000040) {
                bw.Write(m_Subclass);
                bw.Write(m_ClassHandler);
                bw.Write(m_TypeHandler);
            } else {
                bw.Write(m_TypeHandler);
                bw.Write(m_ClassHandler);
                bw.Write(m_Subclass);
            }
            bw.Write(m_Cnt);
        }
        #endregion
    }
}
