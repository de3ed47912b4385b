/*
 * A block made of the base block data followed by one nested geometry builder block, loaded and
 * saved in that same order.
 */
using System.IO;

namespace RalroNo.Types.TS2.SceneGraph
{
	/// <summary>
	/// Summary description for CompactorBuilderBlock.
	/// </summary>
	public class CompactorBuilderBlock : RCOLBlock, IRCOLBlock
	{
		GeometryBuilderBlock m_cGB;

		public CompactorBuilderBlock() : base (0xDCDDA078)
		{
			// Created up front so Load and Save can use it without a null check.
			m_cGB = new GeometryBuilderBlock();
		}

		public GeometryBuilderBlock cGeometryBuilder 
		{ 
			get { return m_cGB; }
		}

		public override void Load(BinaryReader br)
		{
			base.Load(br);
			m_cGB.Load(br);
		}

		public override void Save(BinaryWriter bw)
		{
			base.Save(bw);
			m_cGB.Save(bw);
		}
	}
}
