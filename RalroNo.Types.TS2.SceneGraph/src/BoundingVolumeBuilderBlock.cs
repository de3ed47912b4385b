/*
 * Wraps a nested geometry builder block and, for version 2 only, five trailing raw bytes. Both are
 * loaded and saved in that order after the base block data.
 */
using System.IO;

namespace RalroNo.Types.TS2.SceneGraph
{
	/// <summary>
	/// Summary description for BoundingVolumeBuilderBlock.
	/// </summary>
	public class BoundingVolumeBuilderBlock : RCOLBlock, IRCOLBlock
	{
		GeometryBuilderBlock m_cGB;
		private byte[] m_unk1;

		public BoundingVolumeBuilderBlock() : base (0x1CFECEB8)
		{
			m_cGB = new GeometryBuilderBlock();
		}

		public byte[] Unk1
		{
			get { return m_unk1; }
			set { m_unk1 = value; }
		}

		public GeometryBuilderBlock cGeometryBuilder 
		{ 
			get { return m_cGB; }
		}

		public override void Load(BinaryReader br)
		{
			base.Load(br);
			m_cGB.Load(br);
			// Only version 2 reads the 5 extra bytes. Other versions leave Unk1 as it was, and
			// Save then writes nothing for it.
			if(m_version == 0x02)
				m_unk1 = br.ReadBytes(5);
		}

		public override void Save(BinaryWriter bw)
		{
			base.Save(bw);
			m_cGB.Save(bw);
			if(m_version == 0x02)
				bw.Write(m_unk1);
		}
	}
}
