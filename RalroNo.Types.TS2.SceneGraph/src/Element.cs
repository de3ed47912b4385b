/*
 * Reads and writes one element record of a mesh: five 32-bit header fields, a data block, and a
 * list of extension values. The version passed to the constructor is fixed for the instance and
 * decides whether extensions take 2 bytes (version 4) or 4 bytes. Load fills every field and Save
 * writes them back in the same order, so the two methods must stay mirrored. The properties are
 * read-only, so an instance only gets its data through Load. For the identity values listed in
 * both switches, the block is decoded into a table of records; for any other identity it is kept
 * as raw bytes.
 */
using System;
using System.IO;

namespace RalroNo.Types.TS2.SceneGraph
{
    public class Element
    {
        private uint m_gmdcVer;
        private uint m_refArraySize;
        private uint m_recCount;
        private uint m_identity;
        private uint m_repCount;
        private uint m_blockFormat;
        private uint m_setFormat;
        private uint m_blockSize;
        private object[,] m_blockList;
        private byte[] m_rawBlock;
        private uint m_extCount;
        private uint[] m_extensions;

        public Element(uint Version) { m_gmdcVer = Version; }

        /// <summary>
        /// Throws InvalidDataException when count items of itemSize bytes cannot fit in the bytes
        /// left in the stream, so on a seekable stream a bad count fails before the array is
        /// allocated. The product is formed as a ulong so that, for example, 0xFFFFFFFF items of 4
        /// bytes do not wrap around. Streams that cannot seek are not checked.
        /// </summary>
        private static void CheckCount(BinaryReader br, uint count, uint itemSize)
        {
            Stream s = br.BaseStream;
            if (s.CanSeek && (ulong)count * itemSize > (ulong)(s.Length - s.Position))
                throw new InvalidDataException("Element count exceeds the remaining data.");
        }

        public uint RefArraySize { get { return m_refArraySize; } }
        public uint RecordCount { get { return m_recCount; } }
        public uint Identity { get { return m_identity; } }
        public uint RepetitionCount { get { return m_repCount; } }
        public uint BlockFormat { get { return m_blockFormat; } }
        public uint SetFormat { get { return m_setFormat; } }
        public uint BlockSize { get { return m_blockSize; } }
        public object[,] BlockList { get { return m_blockList; } }
        public byte[] RawBlock { get { return m_rawBlock; } }
        public uint ExtensionCount { get { return m_extCount; } }
        public uint[] Extensions { get { return m_extensions; } }

        public void Load(BinaryReader br)
        {
            m_refArraySize = br.ReadUInt32();
            m_identity = br.ReadUInt32();
            m_repCount = br.ReadUInt32();
            m_blockFormat = br.ReadUInt32();
            m_setFormat = br.ReadUInt32();

            // Values per record: formats 0 and 4 hold one, format 1 holds two, and format 2 holds
            // three. Any other format leaves 0, which makes the record count 0.
            uint elemSize = 0;
            switch (m_blockFormat)
            {
                case 0x00:
                case 0x04: elemSize = 1; break;
                case 0x01: elemSize = 2; break;
                case 0x02: elemSize = 3; break;
                default: break;
            }
            m_blockSize = br.ReadUInt32();
            // BlockSize is a byte count, so it is checked at one byte per unit.
            CheckCount(br, m_blockSize, 1);
            // Each value takes 4 bytes, so the record count is BlockSize divided by 4 times the
            // values per record. For format 2 and a BlockSize of 120 that is 120 / 3 / 4 = 10
            // records; integer division drops any remainder, so only whole records are read.
            uint recCount = m_recCount = elemSize == 0 ? 0 : m_blockSize / elemSize / 4;
            switch (m_identity)
            {
                case 0x1C4AFC56:
                case 0x3B83078B:
                case 0x3BD70105:
                case 0x5B830781:
                case 0x5C4AFC5C:
                case 0x5CF2CFE1:
                case 0x69D92B93:
                case 0x7C4DEE82:
                case 0x89D92BA0:
                case 0x9BB38AFB:
                case 0xBB8307AB:
                case 0xCB6F3A6A:
                case 0xCB7206A1:
                case 0xDB830795:
                case 0xDCF2CFDC:
                case 0xEB720693:
                case 0xFBD70111:
                    // A listed identity needs a known format, since a table with zero columns
                    // cannot be decoded.
                    if (elemSize == 0)
                        throw new InvalidDataException("Unknown block format.");
                    m_blockList = new object[recCount, elemSize];
                    // Formats 0 to 2 store each value as a float and format 4 as a uint. The table
                    // holds them boxed, and Save relies on those exact types when it unboxes them.
                    for (int i = 0; i < recCount; i++)
                        if (m_blockFormat < 4)
                            for (int j = 0; j < elemSize; j++)
                                m_blockList[i, j] = br.ReadSingle();
                        else
                            for (int j = 0; j < elemSize; j++)
                                m_blockList[i, j] = br.ReadUInt32();
                    break;
                // Any other identity keeps the block as uninterpreted bytes, which Save writes
                // back as they are.
                default: m_rawBlock = br.ReadBytes((int)m_blockSize); break;
            }

            m_extCount = br.ReadUInt32();
            // Version 4 stores each extension in 2 bytes; other versions use 4.
            CheckCount(br, m_extCount, m_gmdcVer == 4 ? 2u : 4u);
            m_extensions = new uint[m_extCount];
            for (int i = 0; i < m_extCount; i++)
                if (m_gmdcVer == 4) m_extensions[i] = br.ReadUInt16();
                else m_extensions[i] = br.ReadUInt32();
        }

        public void Save(BinaryWriter bw)
        {
            bw.Write(m_refArraySize);
            bw.Write(m_identity);
            bw.Write(m_repCount);
            bw.Write(m_blockFormat);
            bw.Write(m_setFormat);

            // Save repeats the format-to-width mapping and the record count from Load, so both
            // switches must change together.
            uint elemSize = 0;
            switch (m_blockFormat)
            {
                case 0x00:
                case 0x04: elemSize = 1; break;
                case 0x01: elemSize = 2; break;
                case 0x02: elemSize = 3; break;
                default: break;
            }
            bw.Write(m_blockSize);
            uint recCount = m_recCount = elemSize == 0 ? 0 : m_blockSize / elemSize / 4;
            switch (m_identity)
            {
                case 0x1C4AFC56:
                case 0x3B83078B:
                case 0x3BD70105:
                case 0x5B830781:
                case 0x5C4AFC5C:
                case 0x5CF2CFE1:
                case 0x69D92B93:
                case 0x7C4DEE82:
                case 0x89D92BA0:
                case 0x9BB38AFB:
                case 0xBB8307AB:
                case 0xCB6F3A6A:
                case 0xCB7206A1:
                case 0xDB830795:
                case 0xDCF2CFDC:
                case 0xEB720693:
                case 0xFBD70111:
                    // Unboxing needs the exact type Load stored: a float for formats below 4 and a
                    // uint for format 4. Any other boxed type throws InvalidCastException.
                    for (int i = 0; i < recCount; i++)
                        if (m_blockFormat < 4)
                            for (int j = 0; j < elemSize; j++)
                                bw.Write((float)m_blockList[i, j]);
                        else
                            for (int j = 0; j < elemSize; j++)
                                bw.Write((uint)m_blockList[i, j]);
                    break;
                default: bw.Write(m_rawBlock); break;
            }

            bw.Write(m_extCount);
            // For version 4, only the low 16 bits of each extension are written, matching the
            // 2-byte read in Load.
            for (int i = 0; i < m_extCount; i++)
                if (m_gmdcVer == 4) bw.Write((ushort)(m_extensions[i] & 0xFFFF));
                else bw.Write(m_extensions[i]);
        }
    }
}
