/*
 * Reads and writes a person block as a fixed chain: the base WDBBlock data, a nested
 * LocomotableBlock, a nested AnimatableBlock, one UInt32, then a counted list of PersonEntry
 * records. Save writes the same parts in the same order and rewrites the count from Entries.Count.
 * The constructor creates the nested blocks and Load fills them in place, so they must not be null
 * when Load or Save runs.
 */
using System.IO;

namespace RalroNo.Types.TS2.WorldDB
{
	public class PersonBlock : WDBBlock, IWDBBlock
	{
		public PersonBlock() : base(0xFA34F3EB)
		{
			m_LocoBlock				= new LocomotableBlock();
			m_AnimBlock				= new AnimatableBlock();
			m_DUnk					= 0;
			m_NumEntries			= 0;
			m_Entries				= new PersonEntryCollection();
		}

		#region Variables
		LocomotableBlock		m_LocoBlock;
		AnimatableBlock			m_AnimBlock;
		uint					m_DUnk;
		int						m_NumEntries;
		PersonEntryCollection	m_Entries;
		#endregion

		#region Properties
		public LocomotableBlock LocoBlock
		{
			get { return m_LocoBlock; }
			set { m_LocoBlock = value; }
		}

		public AnimatableBlock AnimBlock
		{
			get { return m_AnimBlock; }
			set { m_AnimBlock = value; }
		}

		public uint Unk
		{
			get { return m_DUnk; }
			set { m_DUnk = value; }
		}

		public PersonEntryCollection Entries
		{
			get { return m_Entries; }
		}
		#endregion

		#region IWDBBlock Methods
		public override void Load(BinaryReader br)
		{
			// read base
			base.Load (br);

			// locomotable data
			m_LocoBlock.Load (br);

			// animatable data
			m_AnimBlock.Load (br);

			// some strange getup
			m_DUnk = br.ReadUInt32();

			// person entries
			int count = m_NumEntries = br.ReadInt32();
			// Entries are appended to the collection, so loading into a used block keeps the old
			// entries ahead of the new ones.
			for (int i = 0; i < count; i++)
			{
				PersonEntry pe = new PersonEntry();
				pe.Load (br);
				m_Entries.Add(pe);
			}
		}

		public override void Save(BinaryWriter bw)
		{
			// write base
			base.Save(bw);

			// saving is done here
			m_LocoBlock.Save (bw);
			m_AnimBlock.Save (bw);
			bw.Write(m_DUnk);

			// entries
			m_Entries.TrimToSize();
			m_NumEntries = m_Entries.Count;
			bw.Write(m_NumEntries);
			for (int i = 0; i < m_Entries.Count; i++)
			{
				PersonEntry pe = m_Entries[i];
				pe.Save (bw);
			}
		}
		#endregion
	}
}
