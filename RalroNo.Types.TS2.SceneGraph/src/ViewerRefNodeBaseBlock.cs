/*
 * Serializes the base RCOL block followed by its own renderable-node block, in that order for both
 * Load and Save. Because these methods use new, a call made through an RCOLBlock reference skips
 * the node.
 */
using System.IO;

namespace RalroNo.Types.TS2.SceneGraph
{
	/// <summary>
	/// Summary description for ViewerRefNodeBaseBlock.
	/// </summary>
	public class ViewerRefNodeBaseBlock : RCOLBlock, IRCOLBlock
	{
		RenderableNodeBlock m_cRN;

		public ViewerRefNodeBaseBlock() : base(0)
		{
			m_cRN = new RenderableNodeBlock();
		}

		public RenderableNodeBlock cRenderableNode { get { return m_cRN; } }

		#region IRCOLBlock Members

		public new void Load(BinaryReader br)
		{
			base.Load(br);

			m_cRN.Load(br);
		}

		public new void Save(BinaryWriter bw)
		{
			base.Save(bw);

			m_cRN.Save(bw);
		}

		#endregion
	}
}
