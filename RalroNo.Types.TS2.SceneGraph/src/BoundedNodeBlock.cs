/*
 * A block that adds no fields of its own: the constructor passes 0 to the base, and Load and Save
 * only hand the stream to the base block handling.
 */
using System.IO;

namespace RalroNo.Types.TS2.SceneGraph
{
	/// <summary>
	/// Summary description for BoundedNodeBlock.
	/// </summary>
	public class BoundedNodeBlock : RCOLBlock, IRCOLBlock
	{
		public BoundedNodeBlock() : base (0)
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
