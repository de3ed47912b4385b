/*
 * A renderable node block: its RCOLBlock header followed by an embedded BoundedNodeBlock.
 * LightRefNodeBlock embeds one of these as its first sub-block.
 */
#region Using Directives
using System.IO;
#endregion

namespace RalroNo.Types.TS2.SceneGraph
{
	/// <summary>
	/// 
	/// </summary>
	public class RenderableNodeBlock : RCOLBlock, IRCOLBlock
	{
		private BoundedNodeBlock m_cBN;


		/// <summary>
		/// 
		/// </summary>
		public RenderableNodeBlock() : base(0)
		{
			m_cBN = new BoundedNodeBlock();
		}

		/// <summary>
		/// 
		/// </summary>
		public BoundedNodeBlock cBoundedNode
		{
			get
			{
				return m_cBN;
			}
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="br"></param>
		public void Load(BinaryReader br)
		{
			// The bounded node's data comes right after this block's header, so base.Load must run
			// first.
			base.Load (br);
			m_cBN.Load(br);
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="bw"></param>
		public void Save(BinaryWriter bw)
		{
			base.Save (bw);
			m_cBN.Save(bw);
		}
	}
}
