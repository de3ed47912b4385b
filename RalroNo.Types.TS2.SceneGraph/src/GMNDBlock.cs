/*
 * Reads and writes a block that wraps an object graph node, a scene graph resource, a few
 * version-dependent settings, and a list of child blocks of varying types. Load and Save call the
 * base class first and then handle each part in the same fixed order, each side mirroring the
 * other. Each child is created through RCOLClassFactory from the type ID that comes before it in
 * the data.
 */
using System;
using System.IO;

namespace RalroNo.Types.TS2.SceneGraph
{
    public class GMNDBlock : RCOLBlock, IRCOLBlock
    {
        private ObjectGraphNodeBlock m_ognBlock;
        private SGResourceBlock m_sgRes;
        private ushort m_forcedReloc;
        private ushort m_assistedGeom;
        private byte m_unk3;
        private RCOLBlockCollection m_blocks;

        public ObjectGraphNodeBlock OGNode
        {
            get { return m_ognBlock; }
            set { m_ognBlock = value; }
        }

        public SGResourceBlock SGRes
        {
            get { return m_sgRes; }
            set { m_sgRes = value; }
        }

        public ushort ForcedRelocation
        {
            get { return m_forcedReloc; }
            set { m_forcedReloc = value; }
        }

        public ushort AssistedGeometry
        {
            get { return m_assistedGeom; }
            set { m_assistedGeom = value; }
        }

        public Byte Unk3
        {
            get { return m_unk3; }
            set { m_unk3 = value; }
        }

        public RCOLBlockCollection Blocks 
        { 
            get { return m_blocks; } 
            set { m_blocks = value; } 
        }

        /// <summary>
        /// These defaults remain in place whenever Load reads a version that lacks the matching
        /// fields.
        /// </summary>
        public GMNDBlock() : base(0x7BA3838C)
        {
            m_ognBlock = new ObjectGraphNodeBlock();
            m_sgRes = new SGResourceBlock();
            m_forcedReloc = 2;
            m_assistedGeom = 1;
            m_unk3 = 1;
            m_blocks = new RCOLBlockCollection();
        }

        public override void Load(BinaryReader br)
        {
            base.Load(br);
            m_ognBlock.Load(br);
            m_sgRes.Load(br);
            // m_version is inherited. Forced relocation exists only in version 11, while the next
            // two fields exist in version 11 and above.
            if (m_version == 11) m_forcedReloc = br.ReadUInt16();
            if (m_version >= 11)
            {
                m_assistedGeom = br.ReadUInt16();
                m_unk3 = br.ReadByte();
            }

            // A count of zero or below reads no children. Load adds to the existing child list
            // without clearing it.
            int count = br.ReadInt32();
            for (int i = 0; i < count; i++)
            {
                uint typeID = br.ReadUInt32();
                IRCOLBlock block = RCOLClassFactory.Instance.CreateBlock(typeID);
                block.Load(br);
                m_blocks.Add((RCOLBlock)block);
            }
        }

        public override void Save(BinaryWriter bw)
        {
            base.Save(bw);
            m_ognBlock.Save(bw);
            m_sgRes.Save(bw);
            if (m_version == 11) bw.Write(m_forcedReloc);
            if (m_version >= 11)
            {
                bw.Write(m_assistedGeom);
                bw.Write(m_unk3);
            }

            // Each child is preceded by its type ID, as Load reads it.
            bw.Write(m_blocks.Count);
            foreach (RCOLBlock block in m_blocks) { bw.Write(block.BlockID); block.Save(bw); }
        }
    }
}
