/*
 * Reads and writes one group of a mesh: a primitive type, a link index, a name, a list of face
 * indices, an opacity value and, for versions above 1, a list of subset indices. The version from
 * the constructor decides whether the subset list exists and whether indices take 2 bytes (version
 * 4) or 4 bytes (other versions). Load and Save handle the fields in the same order. Save writes
 * the stored counts rather than the array lengths, so each count must agree with its array.
 */
using System;
using System.IO;

namespace RalroNo.Types.TS2.SceneGraph
{
    public class Group
    {
        private uint m_gmdcVer;
        private uint m_primType;
        private uint m_linkIndex;
        private string m_objName;
        private uint m_faceCount;
        private uint[] m_faces;
        private int m_opacity;
        private uint m_subCount;
        private uint[] m_subIndex;

        public Group(uint Version) { m_gmdcVer = Version; }

        /// <summary>
        /// Throws when count items of itemSize bytes cannot fit in the rest of a seekable stream.
        /// The product is computed in ulong so it cannot wrap.
        /// </summary>
        private static void CheckCount(BinaryReader br, uint count, uint itemSize)
        {
            Stream s = br.BaseStream;
            if (s.CanSeek && (ulong)count * itemSize > (ulong)(s.Length - s.Position))
                throw new InvalidDataException("Element count exceeds the remaining data.");
        }

        public uint PrimitiveType { get { return m_primType; } }
        public uint LinkIndex { get { return m_linkIndex; } }
        public string ObjectName { get { return m_objName; } }
        public uint FaceCount { get { return m_faceCount; } }
        public uint[] Faces { get { return m_faces; } }
        public int Opacity { get { return m_opacity; } }
        public uint SubCount { get { return m_subCount; } }
        public uint[] SubIndex { get { return m_subIndex; } }

        public void Load(BinaryReader br)
        {
            m_primType = br.ReadUInt32();
            m_linkIndex = br.ReadUInt32();
            // The name is a length-prefixed string in the BinaryReader format, and Save writes it
            // the same way.
            m_objName = br.ReadString();
            m_faceCount = br.ReadUInt32();
            CheckCount(br, m_faceCount, m_gmdcVer == 4 ? 2u : 4u);
            m_faces = new uint[m_faceCount];
            for (int i = 0; i < m_faceCount; i++)
                if (m_gmdcVer == 4) m_faces[i] = br.ReadUInt16();
                else m_faces[i] = br.ReadUInt32();

            m_opacity = br.ReadInt32();

            // For version 1 or lower no subset list is read, so SubIndex stays null and Save
            // writes nothing for it.
            if (m_gmdcVer > 1)
            {
                m_subCount = br.ReadUInt32();
                CheckCount(br, m_subCount, m_gmdcVer == 4 ? 2u : 4u);
                m_subIndex = new uint[m_subCount];
                for (int i = 0; i < m_subCount; i++)
                    if (m_gmdcVer == 4)
                        m_subIndex[i] = br.ReadUInt16();
                    else
                        m_subIndex[i] = br.ReadUInt32();
            }
        }

        public void Save(BinaryWriter bw)
        {
            bw.Write(m_primType);
            bw.Write(m_linkIndex);
            bw.Write(m_objName);
            bw.Write(m_faceCount);
            // In version 4 each index is cut to its low 16 bits; 70000 would be written as 4464.
            for (int i = 0; i < m_faceCount; i++)
                if (m_gmdcVer == 4) bw.Write((ushort)(m_faces[i] & 0xFFFF));
                else bw.Write(m_faces[i]);

            bw.Write(m_opacity);
            
            if (m_gmdcVer > 1)
            {
                bw.Write(m_subCount);
                for (int i = 0; i < m_subCount; i++)
                    if (m_gmdcVer == 4)
                        bw.Write((ushort)(m_subIndex[i] & 0xFFFF));
                    else
                        bw.Write(m_subIndex[i]);
            }
        }
    }
}
