/*
 * A block whose serialized form is only the base block data: the constructor passes 0 to the base,
 * and Load and Save defer entirely to it.
 */
using System.IO;

namespace RalroNo.Types.TS2.SceneGraph
{
	/// <summary>
	/// Summary description for CompositionTreeNodeBlock.
	/// </summary>
	public class CompositionTreeNodeBlock : RCOLBlock, IRCOLBlock
	{
		public CompositionTreeNodeBlock() : base (0)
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
