/*
 * Reads and writes a tag extension block: after the base header come the embedded extension block
 * and one length-prefixed string. Save writes them in the same order.
 */
namespace RalroNo.Types.TS2.SceneGraph
{
    using System.IO;

    /// <summary>
    /// TagExtensionBlock - 0x9A809646
    /// </summary>
    public class TagExtensionBlock : RCOLBlock, IRCOLBlock
	{
		// Fields
		private ExtensionBlock		m_cExt;
		private string				m_ext;
		
		// Constructor
		public TagExtensionBlock() : base(0x9A809646)
		{
			m_cExt = new ExtensionBlock();
			m_ext = string.Empty;
		}		

		// Properties
		public ExtensionBlock cExtension { get { return m_cExt; } }
		public string Ext { get { return m_ext; } set { m_ext = value; } }

		// Methods 
		public override void Load(BinaryReader br) 
		{
			base.Load(br);

			m_cExt.Load(br);
			m_ext = br.ReadString();
		}

		public override void Save(BinaryWriter bw)
		{
			base.Save(bw);

			m_cExt.Save(bw);
			bw.Write(m_ext);
		}
	}
}
