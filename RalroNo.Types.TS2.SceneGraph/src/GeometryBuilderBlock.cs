/*
 * A block with no fields of its own that reads and writes only the base block data. It is nested
 * inside the bounding-volume and compactor builder blocks in this namespace.
 */
using System.IO;

namespace RalroNo.Types.TS2.SceneGraph
{
	/// <summary>
	/// Summary description for GeometryBuilderBlock.
	/// </summary>
	public class GeometryBuilderBlock : RCOLBlock, IRCOLBlock
	{
		public GeometryBuilderBlock() : base (0)
		{
		}

		public override void Load(BinaryReader br)
		{
			base.Load(br);
		}

		public override void Save(BinaryWriter bw)
		{
			base.Save(bw);
		}
	}
}
