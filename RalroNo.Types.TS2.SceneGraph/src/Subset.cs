/*
 * Reads and writes one subset of a mesh: a vertex count and, when it is not zero, a face count,
 * the vertices as three floats each, and the face indices. Face indices take 2 bytes for version 4
 * and 4 bytes otherwise, as set by the constructor.
 */
using System;
using System.IO;

namespace RalroNo.Types.TS2.SceneGraph
{
    public class Subset
    {
        private uint m_gmdcVer;
        private uint m_vertCount;
        private uint m_faceCount;
        private float[,] m_vertecies;
        private uint[] m_faces;

        public Subset(uint Version) { m_gmdcVer = Version; }

        /// <summary>
        /// Throws when count items of itemSize bytes cannot fit in the rest of a seekable stream,
        /// using a ulong product so it cannot wrap.
        /// </summary>
        private static void CheckCount(BinaryReader br, uint count, uint itemSize)
        {
            Stream s = br.BaseStream;
            if (s.CanSeek && (ulong)count * itemSize > (ulong)(s.Length - s.Position))
                throw new InvalidDataException("Element count exceeds the remaining data.");
        }

        public uint VertexCount { get { return m_vertCount; } }
        public uint FaceCount { get { return m_faceCount; } }
        public float[,] Vertices { get { return m_vertecies; } }
        public uint[] Faces { get { return m_faces; } }

        public void Load(BinaryReader br)
        {
            m_vertCount = br.ReadUInt32();
            // A zero vertex count ends the record, so no face count follows and Vertices and Faces
            // stay as they were.
            if (m_vertCount == 0) return;
            m_faceCount = br.ReadUInt32();
            CheckCount(br, m_vertCount, 12);
            m_vertecies = new float[m_vertCount, 3];
            for (int i = 0; i < m_vertCount; i++)
            {
                m_vertecies[i, 0] = br.ReadSingle();
                m_vertecies[i, 1] = br.ReadSingle();
                m_vertecies[i, 2] = br.ReadSingle();
            }
            // The face count is checked only after the vertices are read, so it is measured
            // against the bytes that actually remain.
            CheckCount(br, m_faceCount, m_gmdcVer == 4 ? 2u : 4u);
            m_faces = new uint[m_faceCount];
            for (int i = 0; i < m_faceCount; i++)
                if (m_gmdcVer == 4) m_faces[i] = br.ReadUInt16();
                else m_faces[i] = br.ReadUInt32();
        }

        public void Save(BinaryWriter bw)
        {
            // Save mirrors Load, including the early stop at zero vertices. The stored counts, not
            // the array lengths, drive the loops.
            bw.Write(m_vertCount);
            if (m_vertCount == 0) return;
            bw.Write(m_faceCount);
            for (int i = 0; i < m_vertCount; i++)
            {
                bw.Write(m_vertecies[i, 0]);
                bw.Write(m_vertecies[i, 1]);
                bw.Write(m_vertecies[i, 2]);
            }
            for (int i = 0; i < m_faceCount; i++)
                if (m_gmdcVer == 4) bw.Write((ushort)(m_faces[i] & 0xFFFF));
                else bw.Write(m_faces[i]);
        }
    }
}
