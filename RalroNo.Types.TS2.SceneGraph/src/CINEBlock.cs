/*
 * Serializes a block holding a resource header, a description string, a counted list of CINERep
 * entries and two trailing 32-bit values. Load reads a uint count and then that many reps before
 * the trailing values. Save writes the current Reps count in the same position.
 */
using System.IO;
using System.ComponentModel;

namespace RalroNo.Types.TS2.SceneGraph
{
	/// <summary>
	/// Summary description for CINEBlock.
	/// </summary>
	public class CINEBlock : RCOLBlock, IRCOLBlock
	{
		SGResourceBlock		m_sgRes;
		string				m_desc;
		uint				m_unk1;
		uint				m_animNameType;
		CINERepCollection		m_reps;

		public SGResourceBlock SGRes
		{
			get { return m_sgRes; }
			set { m_sgRes = value; }
		}

		public string Description
		{
			get { return m_desc; }
			set { m_desc = value; }
		}

		public uint Unk1
		{
			get { return m_unk1; }
			set { m_unk1 = value; }
		}

		public uint AnimNameType
		{
			get { return m_animNameType; }
			set { m_animNameType = value; }
		}

		public CINERepCollection Reps
		{
			get { return m_reps; }
			set { m_reps = value; }
		}

		public CINEBlock() : base (0x4D51F042)
		{
			m_sgRes  = new SGResourceBlock();
			m_reps = new CINERepCollection();
		}

		public override void Load(BinaryReader br)
		{
			base.Load(br);
			m_sgRes.Load(br);
			// ReadString expects the 7-bit-encoded length prefix that bw.Write(string) produces in
			// Save.
			m_desc = br.ReadString();
			uint count = br.ReadUInt32();
			// Each rep reads its own variable-length strings, so the reps must be read one after
			// another before Unk1 and AnimNameType can be reached.
			for(int i=0; i<count; i++)
			{
				CINERep cr = new CINERep();
				cr.Load(br);
				m_reps.Add(cr);
			}
			m_unk1 = br.ReadUInt32();
			m_animNameType = br.ReadUInt32();
		}

		public override void Save(BinaryWriter bw)
		{
			base.Save(bw);
			m_sgRes.Save(bw);
			bw.Write(m_desc);
			// The count is taken from Reps at save time, so it always agrees with the number of
			// entries written after it.
			uint count = (uint) m_reps.Count;
			bw.Write(count);
			for(int i=0; i<count; i++)
			{
				CINERep cr = m_reps[i];
				cr.Save(bw);
			}
			bw.Write(m_unk1);
			bw.Write(m_animNameType);
		}
	}
}
