/*
 * Reads and writes a block made of the base block data, a nested extension block, and a run of
 * numeric fields whose length depends on the version. Both methods follow the same order: base
 * data, extension, four values always, and four more only when m_version is 4 or higher. The
 * version test runs after base.Load and base.Save.
 */
using System.IO;

namespace RalroNo.Types.TS2.SceneGraph
{
	/// <summary>
	/// Summary description for BoneDataExtensionBlock.
	/// </summary>
	public class BoneDataExtensionBlock : RCOLBlock, IRCOLBlock
	{
		/// <summary>
		/// Created in the constructor and only exposed through a read-only property, so Load and
		/// Save can call it directly.
		/// </summary>
		ExtensionBlock m_cExt;
		private uint	m_unk1;
		private uint	m_unk2;
		private float	m_unk3;
		private float	m_unk4;
		private float	m_unk5;
		private uint	m_unk6;
		private uint	m_unk7;
		private float	m_unk8;

		public BoneDataExtensionBlock() : base (0xE9075BC5)
		{
			m_cExt = new ExtensionBlock();
		}

		public ExtensionBlock cExtension 
		{ 
			get { return m_cExt; }
		}

		public uint Unk1
		{
			get { return m_unk1; }
			set { m_unk1 = value; }
		}

		public uint Unk2
		{
			get { return m_unk2; }
			set { m_unk2 = value; }
		}

		public float Unk3
		{
			get { return m_unk3; }
			set { m_unk3 = value; }
		}

		public float Unk4
		{
			get { return m_unk4; }
			set { m_unk4 = value; }
		}

		public float Unk5
		{
			get { return m_unk5; }
			set { m_unk5 = value; }
		}

		public uint Unk6
		{
			get { return m_unk6; }
			set { m_unk6 = value; }
		}

		public uint Unk7
		{
			get { return m_unk7; }
			set { m_unk7 = value; }
		}

		public float Unk8
		{
			get { return m_unk8; }
			set { m_unk8 = value; }
		}

		public override void Load(BinaryReader br)
		{
			base.Load(br);
			m_cExt.Load(br);
			m_unk1  = br.ReadUInt32();
			m_unk2  = br.ReadUInt32();
			m_unk3  = br.ReadSingle();
			m_unk4  = br.ReadSingle();
			// For versions below 4 the data ends after Unk4, and Unk5 to Unk8 keep their current
			// values (zero on a new block).
			if(m_version >= 0x04)
			{
				m_unk5 = br.ReadSingle();
				m_unk6 = br.ReadUInt32();
				m_unk7 = br.ReadUInt32();
				m_unk8 = br.ReadSingle();
			}
		}

		public override void Save(BinaryWriter bw)
		{
			base.Save(bw);
			m_cExt.Save(bw);
			bw.Write(m_unk1);
			bw.Write(m_unk2);
			bw.Write(m_unk3);
			bw.Write(m_unk4);
			// Uses the same test as Load, so a block read at a given version writes back the same
			// set of fields.
			if(m_version >= 0x04)
			{
				bw.Write(m_unk5);
				bw.Write(m_unk6);
				bw.Write(m_unk7);
				bw.Write(m_unk8);
			}
		}
	}
}
