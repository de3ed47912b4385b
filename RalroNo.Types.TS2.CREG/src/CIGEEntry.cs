/*
 * Holds one fixed-layout binary record as a flat set of get/set properties over private fields,
 * and moves it to and from a stream through Load and Save. Load reads the fields in declaration
 * order with BinaryReader, and Save writes them back in the same order and widths. A record loaded
 * and then saved with the same UseRID flag therefore reproduces its bytes. The flag adds two
 * optional 32-bit values, making a record 96 bytes without them and 104 with them.
 */
using System.IO;

namespace RalroNo.Types.TS2
{
    /// <summary>
    /// No validation is done here: each property accepts any value in its type's range, and nothing
    /// checks the width, the height or the values named as CRCs against anything.
    /// </summary>
    public class CIGEEntry
    {
        /// <summary>
        /// The field types fix the on-disk widths: each ushort takes 2 bytes and each uint takes 4,
        /// because Save relies on the BinaryWriter.Write overload picked by the field's type.
        /// </summary>
        private ushort m_WUnk1;
        private ushort m_WUnk2;
        private uint m_PsetTID;
        private uint m_PsetGID;
        private uint m_PsetIID;
        private uint m_PsetRID;
        private uint m_ImgTID;
        private uint m_ImgGID;
        private uint m_ImgIID;
        private uint m_ImgRID;
        private ushort m_ImgWidth;
        private ushort m_ImgHeight;
        private ushort m_WUnk3;
        private ushort m_WUnk4;
        private uint m_DUnk5;
        private uint m_DUnk6;
        private uint m_CRC1;
        private uint m_CRC2;
        private uint m_CRC3;
        private uint m_CRC4;
        private uint m_DUnk7;
        private uint m_DUnk8;
        private uint m_DUnk9;
        private uint m_DUnk10;
        private uint m_DUnk11;
        private uint m_DUnk12;
        private uint m_DUnk13;
        private uint m_DUnk14;
        private uint m_DUnk15;

        /// <summary>
        /// Every field starts at zero, so saving a new entry writes 96 or 104 zero bytes, depending
        /// on UseRID.
        /// </summary>
        public CIGEEntry()
        {
            m_WUnk1 = 0;
            m_WUnk2 = 0;
            m_PsetTID = 0;
            m_PsetGID = 0;
            m_PsetIID = 0;
            m_PsetRID = 0;
            m_ImgTID = 0;
            m_ImgGID = 0;
            m_ImgIID = 0;
            m_ImgRID = 0;
            m_ImgWidth = 0;
            m_ImgHeight = 0;
            m_WUnk3 = 0;
            m_WUnk4 = 0;
            m_DUnk5 = 0;
            m_DUnk6 = 0;
            m_CRC1 = 0;
            m_CRC2 = 0;
            m_CRC3 = 0;
            m_CRC4 = 0;
            m_DUnk7 = 0;
            m_DUnk8 = 0;
            m_DUnk9 = 0;
            m_DUnk10 = 0;
            m_DUnk11 = 0;
            m_DUnk12 = 0;
            m_DUnk13 = 0;
            m_DUnk14 = 0;
            m_DUnk15 = 0;
        }

        public ushort WUnk1
        {
            get { return m_WUnk1; }
            set { m_WUnk1 = value; }
        }

        public ushort WUnk2
        {
            get { return m_WUnk2; }
            set { m_WUnk2 = value; }
        }

        public uint PsetTID
        {
            get { return m_PsetTID; }
            set { m_PsetTID = value; }
        }

        public uint PsetGID
        {
            get { return m_PsetGID; }
            set { m_PsetGID = value; }
        }

        public uint PsetIID
        {
            get { return m_PsetIID; }
            set { m_PsetIID = value; }
        }

        public uint PsetRID
        {
            get { return m_PsetRID; }
            set { m_PsetRID = value; }
        }

        public uint ImgTID
        {
            get { return m_ImgTID; }
            set { m_ImgTID = value; }
        }

        public uint ImgGID
        {
            get { return m_ImgGID; }
            set { m_ImgGID = value; }
        }

        public uint ImgIID
        {
            get { return m_ImgIID; }
            set { m_ImgIID = value; }
        }

        public uint ImgRID
        {
            get { return m_ImgRID; }
            set { m_ImgRID = value; }
        }

        public ushort ImgWidth
        {
            get { return m_ImgWidth; }
            set { m_ImgWidth = value; }
        }

        public ushort ImgHeight
        {
            get { return m_ImgHeight; }
            set { m_ImgHeight = value; }
        }

        public ushort WUnk3
        {
            get { return m_WUnk3; }
            set { m_WUnk3 = value; }
        }

        public ushort WUnk4
        {
            get { return m_WUnk4; }
            set { m_WUnk4 = value; }
        }

        public uint DUnk5
        {
            get { return m_DUnk5; }
            set { m_DUnk5 = value; }
        }

        public uint DUnk6
        {
            get { return m_DUnk6; }
            set { m_DUnk6 = value; }
        }

        public uint CRC1
        {
            get { return m_CRC1; }
            set { m_CRC1 = value; }
        }

        public uint CRC2
        {
            get { return m_CRC2; }
            set { m_CRC2 = value; }
        }

        public uint CRC3
        {
            get { return m_CRC3; }
            set { m_CRC3 = value; }
        }

        public uint CRC4
        {
            get { return m_CRC4; }
            set { m_CRC4 = value; }
        }

        public uint DUnk7
        {
            get { return m_DUnk7; }
            set { m_DUnk7 = value; }
        }

        public uint DUnk8
        {
            get { return m_DUnk8; }
            set { m_DUnk8 = value; }
        }

        public uint DUnk9
        {
            get { return m_DUnk9; }
            set { m_DUnk9 = value; }
        }

        public uint DUnk10
        {
            get { return m_DUnk10; }
            set { m_DUnk10 = value; }
        }

        public uint DUnk11
        {
            get { return m_DUnk11; }
            set { m_DUnk11 = value; }
        }

        public uint DUnk12
        {
            get { return m_DUnk12; }
            set { m_DUnk12 = value; }
        }

        public uint DUnk13
        {
            get { return m_DUnk13; }
            set { m_DUnk13 = value; }
        }

        public uint DUnk14
        {
            get { return m_DUnk14; }
            set { m_DUnk14 = value; }
        }

        public uint DUnk15
        {
            get { return m_DUnk15; }
            set { m_DUnk15 = value; }
        }

        /// <summary>
        /// Consumes 96 bytes when UseRID is false (4 + 12 + 12 + 8 + 60) or 104 when it is true,
        /// leaving the reader just past the record. If the stream ends early, BinaryReader throws
        /// EndOfStreamException, and the fields read before that point are already overwritten.
        /// </summary>
        internal void Load(BinaryReader br, bool UseRID)
        {
            m_WUnk1 = br.ReadUInt16();
            m_WUnk2 = br.ReadUInt16();
            m_PsetTID = br.ReadUInt32();
            m_PsetGID = br.ReadUInt32();
            m_PsetIID = br.ReadUInt32();
            // When UseRID is false, nothing is read here and m_PsetRID keeps its previous value (0
            // on a new entry), so the next four bytes go to m_ImgTID.
            if (UseRID) m_PsetRID = br.ReadUInt32();
            m_ImgTID = br.ReadUInt32();
            m_ImgGID = br.ReadUInt32();
            m_ImgIID = br.ReadUInt32();
            // This follows the same rule as the Pset group: without UseRID, m_ImgRID is left as it
            // was and the next four bytes become width and height.
            if (UseRID) m_ImgRID = br.ReadUInt32();
            // Width and height are raw 16-bit values, so anything from 0 to 65535 loads without a
            // check.
            m_ImgWidth = br.ReadUInt16();
            m_ImgHeight = br.ReadUInt16();
            m_WUnk3 = br.ReadUInt16();
            m_WUnk4 = br.ReadUInt16();
            m_DUnk5 = br.ReadUInt32();
            m_DUnk6 = br.ReadUInt32();
            // The four CRC values are stored exactly as read; nothing here computes or compares
            // them.
            m_CRC1 = br.ReadUInt32();
            m_CRC2 = br.ReadUInt32();
            m_CRC3 = br.ReadUInt32();
            m_CRC4 = br.ReadUInt32();
            m_DUnk7 = br.ReadUInt32();
            m_DUnk8 = br.ReadUInt32();
            m_DUnk9 = br.ReadUInt32();
            m_DUnk10 = br.ReadUInt32();
            m_DUnk11 = br.ReadUInt32();
            m_DUnk12 = br.ReadUInt32();
            m_DUnk13 = br.ReadUInt32();
            m_DUnk14 = br.ReadUInt32();
            m_DUnk15 = br.ReadUInt32();
        }

        /// <summary>
        /// Writes the fields in the order and widths that Load reads them, so changing either
        /// method alone shifts every later field. With UseRID false, the two RID fields are skipped
        /// even if they were set, so their values do not reach the output.
        /// </summary>
        internal void Save(BinaryWriter bw, bool UseRID)
        {
            bw.Write(m_WUnk1);
            bw.Write(m_WUnk2);
            bw.Write(m_PsetTID);
            bw.Write(m_PsetGID);
            bw.Write(m_PsetIID);
            // Skipping this write must match Load skipping the read, or the Img values would be
            // read from the wrong offset.
            if (UseRID) bw.Write(m_PsetRID);
            bw.Write(m_ImgTID);
            bw.Write(m_ImgGID);
            bw.Write(m_ImgIID);
            if (UseRID) bw.Write(m_ImgRID);
            // Each of these ushort writes emits exactly 2 bytes, which keeps the 8-byte block that
            // Load expects before the 60-byte tail of uints.
            bw.Write(m_ImgWidth);
            bw.Write(m_ImgHeight);
            bw.Write(m_WUnk3);
            bw.Write(m_WUnk4);
            bw.Write(m_DUnk5);
            bw.Write(m_DUnk6);
            bw.Write(m_CRC1);
            bw.Write(m_CRC2);
            bw.Write(m_CRC3);
            bw.Write(m_CRC4);
            bw.Write(m_DUnk7);
            bw.Write(m_DUnk8);
            bw.Write(m_DUnk9);
            bw.Write(m_DUnk10);
            bw.Write(m_DUnk11);
            bw.Write(m_DUnk12);
            bw.Write(m_DUnk13);
            bw.Write(m_DUnk14);
            bw.Write(m_DUnk15);
        }
    }
}
