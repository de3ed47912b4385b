using System.IO;

namespace RalroNo.Types.TS2.SceneGraph
{
	/// <summary>
	/// Summary description for ExtensionBlock.
	/// </summary>
	public class ExtensionBlock : RCOLBlock, IRCOLBlock
	{
		/// <summary>
		/// Only the shared header. Blocks that embed it load it inline before their own fields.
		/// </summary>
		public ExtensionBlock() : base (0)
		{
		}

		public override void Load(BinaryReader br)
		{
			base.Load(br);
			// Do nothing else
		}

		public override void Save(BinaryWriter bw)
		{
			base.Save(bw);
			// Do nothing else
		}
	}
}
