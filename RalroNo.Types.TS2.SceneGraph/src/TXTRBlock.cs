/*
 * Reads and writes a texture block: the base header, an embedded resource, width, height, format,
 * mip count, a float, an item count and another uint, an extra name string only in version 9, and
 * then that many TXTRItem entries. Each TXTRItem is built with the mip count, the version and this
 * block before it loads. GetImage forwards to one item to produce a Bitmap.
 */
namespace RalroNo.Types.TS2.SceneGraph
{
    using System.IO;
    using System.Collections;
    using System.Drawing;

    /// <summary>
    /// TXTRBlock - 0x1C4A276C
    /// </summary>
    public class TXTRBlock : RCOLBlock, IRCOLBlock
	{
		// Fields
		private SGResourceBlock	m_sgRes;				// embedded sgresource
		private uint m_wid;
		private uint m_hgt;
		private uint m_fmt;
		private uint m_mipCount;
		private float m_unk1;
		/// <summary>
		/// This has no property. Save writes it and loops over it, so Items must hold at least this
		/// many entries.
		/// </summary>
		private uint m_outCount;
		private uint m_unk2;
		private ArrayList m_items;
		private string m_subName; // Added from spore PC NG

		// Constructors
		public TXTRBlock() : base(0x1C4A276C)
		{
			m_sgRes = new SGResourceBlock();
			m_items = new ArrayList();
		}
		
		public SGResourceBlock SGRes	{ get { return m_sgRes; } set { m_sgRes = value; } }
		public uint Width { get { return m_wid; } set { m_wid = value; } }
		public uint Height { get { return m_hgt; } set { m_hgt = value; } }
		public uint Format { get { return m_fmt; } set { m_fmt = value; } }
		public float Unknown1 { get { return m_unk1; } set { m_unk1 = value; } }
		public uint Unknown2 { get { return m_unk2; } set { m_unk2 = value; } }
		public string SubName { get { return m_subName; } set { m_subName = value; } }
		public ArrayList Items { get { return m_items; } }
		public uint MipCount { get { return m_mipCount; } }

		// Methods 
		public override void Load(BinaryReader br) 
		{
			base.Load(br);

			m_sgRes.Load(br);
			m_wid = br.ReadUInt32();
			m_hgt = br.ReadUInt32();
			m_fmt = br.ReadUInt32();
			m_mipCount = br.ReadUInt32();
			m_unk1 = br.ReadSingle();
			m_outCount = br.ReadUInt32();
			m_unk2 = br.ReadUInt32();
			if (m_version == 0x00000009)
				m_subName = br.ReadString();

			for (int i = 0; i < m_outCount; i++)
			{
				TXTRItem txtri = new TXTRItem(m_mipCount, m_version, this);
				txtri.Load(br);
				m_items.Add(txtri);
			}
		}

		public override void Save(BinaryWriter bw)
		{
			base.Save(bw);

			m_sgRes.Save(bw);
			bw.Write(m_wid);
			bw.Write(m_hgt);
			bw.Write(m_fmt);
			bw.Write(m_mipCount);
			bw.Write(m_unk1);
			bw.Write(m_outCount);
			bw.Write(m_unk2);
			if (m_version == 0x00000009)
				bw.Write(m_subName);

			// The loop runs to the loaded count rather than Items.Count, so any entries past
			// m_outCount are not written.
			for (int x = 0; x < m_outCount; x++)
			{
				TXTRItem txtri = (TXTRItem)m_items[x];
				txtri.Save(bw);
			}
		}

		#region Image Methods
		/// <summary>
		/// texture selects an entry of Items by position, and mip is passed to that item's GetImage
		/// unchanged.
		/// </summary>
		public Bitmap GetImage(int texture, int mip)
		{
			TXTRItem txtri = (TXTRItem)m_items[texture];
			return txtri.GetImage(mip);
		}
		#endregion

	}
}
