/*
 * Reads and writes the model part of a mesh: a list of transforms, a list of name pairs, and an
 * optional list of vertices and faces. Each transform holds four quaternion values and three
 * transform values. The constructor's version decides whether face indices take 2 bytes (version
 * 4) or 4 bytes. When the vertex count is zero the record ends there, with no face count, and both
 * Load and Save stop early so they stay in step.
 */
using System;
using System.IO;

namespace RalroNo.Types.TS2.SceneGraph
{
    public class Model
    {
        private uint m_gmdcVer;
        private uint m_transCount;
        private float[,] m_quaternion;
        private float[,] m_transform;
        private uint m_namePairsCount;
        private string[] m_firstNames;
        private string[] m_lastNames;
        private uint m_vertexCount;
        private uint m_faceCount;
        private float[,] m_vertecies;
        private uint[] m_faces;

        public Model(uint Version) { m_gmdcVer = Version; }

        /// <summary>
        /// Throws when count items of itemSize bytes cannot fit in what is left of a seekable
        /// stream. The product is computed in ulong to avoid wraparound.
        /// </summary>
        private static void CheckCount(BinaryReader br, uint count, uint itemSize)
        {
            Stream s = br.BaseStream;
            if (s.CanSeek && (ulong)count * itemSize > (ulong)(s.Length - s.Position))
                throw new InvalidDataException("Element count exceeds the remaining data.");
        }

        public uint TransformCount { get { return m_transCount; } }
        public float[,] Quaternions { get { return m_quaternion; } set { m_quaternion = value; } }
        public float[,] Transformations { get { return m_transform; } set { m_transform = value; } }
        public uint NamePairsCount { get { return m_namePairsCount; } }
        public string[] FirstNames { get { return m_firstNames; } }
        public string[] LastNames { get { return m_lastNames; } }
        public uint VertexCount { get { return m_vertexCount; } }
        public uint FaceCount { get { return m_faceCount; } }
        public float[,] Vertices { get { return m_vertecies; } }
        public uint[] Faces { get { return m_faces; } }

        public void Load(BinaryReader br)
        {
            m_transCount = br.ReadUInt32();
            // Each transform is seven 4-byte floats, or 28 bytes: four go into the quaternion row
            // and three into the transform row of the same index.
            CheckCount(br, m_transCount, 28);
            m_quaternion = new float[m_transCount, 4];
            m_transform = new float[m_transCount, 3];
            for (int i = 0; i < m_transCount; i++)
            {
                m_quaternion[i, 0] = br.ReadSingle();
                m_quaternion[i, 1] = br.ReadSingle();
                m_quaternion[i, 2] = br.ReadSingle();
                m_quaternion[i, 3] = br.ReadSingle();
                m_transform[i, 0] = br.ReadSingle();
                m_transform[i, 1] = br.ReadSingle();
                m_transform[i, 2] = br.ReadSingle();
            }

            m_namePairsCount = br.ReadUInt32();
            // Two bytes per pair is the least the data can hold, since each length-prefixed string
            // needs at least one length byte even when empty.
            CheckCount(br, m_namePairsCount, 2);
            m_firstNames = new string[m_namePairsCount];
            m_lastNames = new string[m_namePairsCount];
            for (int i = 0; i < m_namePairsCount; i++)
            {
                m_firstNames[i] = br.ReadString();
                m_lastNames[i] = br.ReadString();
            }

            m_vertexCount = br.ReadUInt32();
            // A zero vertex count ends the record. The face count is not read, and Vertices and
            // Faces keep whatever they held before, which is null on a new instance.
            if (m_vertexCount == 0) return;
            m_faceCount = br.ReadUInt32();
            // Vertices take 12 bytes each (three floats); faces take 2 or 4 bytes by version. Both
            // counts are checked against the same remaining length before either list is read.
            CheckCount(br, m_vertexCount, 12);
            CheckCount(br, m_faceCount, m_gmdcVer == 4 ? 2u : 4u);
            m_vertecies = new float[m_vertexCount, 3];
            m_faces = new uint[m_faceCount];
            for (int i = 0; i < m_vertexCount; i++)
            {
                m_vertecies[i, 0] = br.ReadSingle();
                m_vertecies[i, 1] = br.ReadSingle();
                m_vertecies[i, 2] = br.ReadSingle();
            }
            for (int i = 0; i < m_faceCount; i++)
                if (m_gmdcVer == 4) m_faces[i] = br.ReadUInt16();
                else m_faces[i] = br.ReadUInt32();
        }

        public void Save(BinaryWriter bw)
        {
            bw.Write(m_transCount);
            for (int i = 0; i < m_transCount; i++)
            {
                bw.Write(m_quaternion[i, 0]);
                bw.Write(m_quaternion[i, 1]);
                bw.Write(m_quaternion[i, 2]);
                bw.Write(m_quaternion[i, 3]);
                bw.Write(m_transform[i, 0]);
                bw.Write(m_transform[i, 1]);
                bw.Write(m_transform[i, 2]);
            }

            bw.Write(m_namePairsCount);
            for (int i = 0; i < m_namePairsCount; i++)
            {
                bw.Write(m_firstNames[i]);
                bw.Write(m_lastNames[i]);
            }
            
            bw.Write(m_vertexCount);
            // Save stops here on zero vertices, matching Load, so no face count is written.
            if (m_vertexCount == 0) return;
            bw.Write(m_faceCount);
            for (int i = 0; i < m_vertexCount; i++)
            {
                bw.Write(m_vertecies[i, 0]);
                bw.Write(m_vertecies[i, 1]);
                bw.Write(m_vertecies[i, 2]);
            }
            // Version 4 keeps only the low 16 bits of each face index.
            for (int i = 0; i < m_faceCount; i++)
                if (m_gmdcVer == 4) bw.Write((ushort)(m_faces[i] & 0xFFFF));
                else bw.Write(m_faces[i]);
        }
    }
}
