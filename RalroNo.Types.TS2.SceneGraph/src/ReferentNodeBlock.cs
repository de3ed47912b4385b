#region Using Directives
using System.IO;
#endregion

namespace RalroNo.Types.TS2.SceneGraph
{
	/// <summary>
	/// 
	/// </summary>
	public class ReferentNodeBlock : RCOLBlock, IRCOLBlock
	{
		/// <summary>
		/// 
		/// </summary>
		public ReferentNodeBlock() : base(0)
		{
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="br"></param>
		public override void Load(BinaryReader br)
		{
			// Only the shared header is read here. Block id 0 means this class is not created
			// through the factory table.
			base.Load (br);
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="bw"></param>
		public override void Save(BinaryWriter bw)
		{
			base.Save (bw);
		}
	}
}
