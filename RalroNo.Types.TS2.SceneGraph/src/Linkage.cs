/*
 * Reads and writes one linkage record of a mesh: an index list, two plain 32-bit values, and three
 * more lists named B, C and D. Every list is a 32-bit count followed by its entries. Entries take
 * 2 bytes each for version 4 and 4 bytes for any other version, as fixed by the constructor. Load
 * checks each count against the remaining stream before allocating. Save writes the stored counts
 * and arrays back in the same order.
 */
using System;
using System.IO;

namespace RalroNo.Types.TS2.SceneGraph
{
    public class Linkage
    {
        private uint m_gmdcVer;
        private uint m_indexCount;
        private uint[] m_index;
        private uint m_refArraySz;
        private uint m_activeCount;
        private uint m_blockBCount;
        private uint m_blockCCount;
        private uint m_blockDCount;
        private uint[] m_blockB;
        private uint[] m_blockC;
        private uint[] m_blockD;

        public Linkage(uint Version) { m_gmdcVer = Version; }

        /// <summary>
        /// Throws InvalidDataException when count entries of itemSize bytes would run past the end
        /// of a seekable stream; for version 4, a count of 10 needs 20 bytes left. The product is
        /// formed as a ulong so large counts cannot wrap.
        /// </summary>
        private static void CheckCount(BinaryReader br, uint count, uint itemSize)
        {
            Stream s = br.BaseStream;
            if (s.CanSeek && (ulong)count * itemSize > (ulong)(s.Length - s.Position))
                throw new InvalidDataException("Element count exceeds the remaining data.");
        }

        public uint IndexCount { get { return m_indexCount; } }
        public uint[] Index { get { return m_index; } }
        public uint ReferencedArraySize { get { return m_refArraySz; } }
        public uint ActiveCount { get { return m_activeCount; } }
        public uint BlockBCount { get { return m_blockBCount; } }
        public uint BlockCCount { get { return m_blockCCount; } }
        public uint BlockDCount { get { return m_blockDCount; } }
        public uint[] BlockB { get { return m_blockB; } }
        public uint[] BlockC { get { return m_blockC; } }
        public uint[] BlockD { get { return m_blockD; } }

        public void Load(BinaryReader br)
        {
            m_indexCount = br.ReadUInt32();
            CheckCount(br, m_indexCount, m_gmdcVer == 4 ? 2u : 4u);
            m_index = new uint[m_indexCount];
            for (int i = 0; i < m_indexCount; i++)
                if (m_gmdcVer == 4) m_index[i] = br.ReadUInt16();
                else m_index[i] = br.ReadUInt32();

            // These two values have no list attached and are copied through unchanged.
            m_refArraySz = br.ReadUInt32();
            m_activeCount = br.ReadUInt32();
            m_blockBCount = br.ReadUInt32();
            CheckCount(br, m_blockBCount, m_gmdcVer == 4 ? 2u : 4u);
            m_blockB = new uint[m_blockBCount];
            for (int i = 0; i < m_blockBCount; i++)
                if (m_gmdcVer == 4) m_blockB[i] = br.ReadUInt16();
                else m_blockB[i] = br.ReadUInt32();

            m_blockCCount = br.ReadUInt32();
            CheckCount(br, m_blockCCount, m_gmdcVer == 4 ? 2u : 4u);
            m_blockC = new uint[m_blockCCount];
            for (int i = 0; i < m_blockCCount; i++)
                if (m_gmdcVer == 4) m_blockC[i] = br.ReadUInt16();
                else m_blockC[i] = br.ReadUInt32();

            m_blockDCount = br.ReadUInt32();
            CheckCount(br, m_blockDCount, m_gmdcVer == 4 ? 2u : 4u);
            m_blockD = new uint[m_blockDCount];
            for (int i = 0; i < m_blockDCount; i++)
                if (m_gmdcVer == 4) m_blockD[i] = br.ReadUInt16();
                else m_blockD[i] = br.ReadUInt32();
        }

        public void Save(BinaryWriter bw)
        {
            // Save writes the stored count fields, not the array lengths. Each count must match
            // its array, or the loop throws (count too large) or leaves entries out (count too
            // small).
            bw.Write(m_indexCount);
            // For version 4 only the low 16 bits are kept, so values above 65535 come back
            // different after a round trip.
            for (int i = 0; i < m_indexCount; i++)
                if (m_gmdcVer == 4) bw.Write((ushort)(m_index[i] & 0xFFFF));
                else bw.Write(m_index[i]);

            bw.Write(m_refArraySz);
            bw.Write(m_activeCount);
            bw.Write(m_blockBCount);
            for (int i = 0; i < m_blockBCount; i++)
                if (m_gmdcVer == 4) bw.Write((ushort)(m_blockB[i] & 0xFFFF));
                else bw.Write(m_blockB[i]);

            bw.Write(m_blockCCount);
            for (int i = 0; i < m_blockCCount; i++)
                if (m_gmdcVer == 4) bw.Write((ushort)(m_blockC[i] & 0xFFFF));
                else bw.Write(m_blockC[i]);

            bw.Write(m_blockDCount);
            for (int i = 0; i < m_blockDCount; i++)
                if (m_gmdcVer == 4) bw.Write((ushort)(m_blockD[i] & 0xFFFF));
                else bw.Write(m_blockD[i]);
        }
    }
}
