/*
 * A block with no fields of its own: Load and Save only call the base, and the constructor passes
 * zero to the base constructor.
 */
namespace RalroNo.Types.TS2.SceneGraph
{
    using System.IO;

	/// <summary>
	/// StandardLightBaseBlock - 0x
	/// </summary>
	public class StandardLightBaseBlock : RCOLBlock, IRCOLBlock
	{
		// Methods
		public StandardLightBaseBlock() : base(0x00000000)
		{
		}

		public override void Load(BinaryReader br) { base.Load(br); }
		public override void Save(BinaryWriter bw) { base.Save(bw); }
	}
}
