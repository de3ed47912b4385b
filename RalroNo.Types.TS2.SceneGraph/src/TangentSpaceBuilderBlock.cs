/*
 * Wraps an embedded geometry builder after the base header. It is followed by one uint that Load
 * discards and Save always writes as zero.
 */
namespace RalroNo.Types.TS2.SceneGraph
{
	using System.IO;

	/// <summary>
	/// TangentSpaceBuilder - 0x5D054225
	/// </summary>
	public class TangentSpaceBuilderBlock : RCOLBlock, IRCOLBlock
	{
		// Fields
		private GeometryBuilderBlock m_cGB;

		// Constructor
		public TangentSpaceBuilderBlock() : base(0x5D054225)
		{
			m_cGB = new GeometryBuilderBlock();
		}

		// Properties
		public GeometryBuilderBlock cGeometryBuilder { get { return m_cGB; } }

		public override void Load(BinaryReader br)
		{			
			base.Load(br);

			m_cGB.Load(br);

			br.ReadUInt32();
		}

		public override void Save(BinaryWriter bw)
		{
			base.Save(bw);

			m_cGB.Save(bw);

			bw.Write(0x00000000);
		}
	}
}
