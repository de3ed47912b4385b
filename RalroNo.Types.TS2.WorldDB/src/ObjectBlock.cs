/*
 * Reads and writes an object block. After the base WDBBlock data come a length-prefixed name, a
 * counted section A of ObjectEntry records with sub-items, a counted section B of ObjectEntry
 * records without them, and, from Version 0x10 on, a counted section C of ObjectItem records that
 * carry a trailing UInt32. Save writes the same layout in the same order and takes each count from
 * the collection's current size, so adding or removing entries through SectionA, SectionB or
 * SectionC keeps the counts right.
 */
using System;
using System.IO;

namespace RalroNo.Types.TS2.WorldDB
{
	public class ObjectBlock : WDBBlock, IWDBBlock
	{
		public ObjectBlock() : base(0xFA1C39F7)
		{
			m_ObjName			= "";
			m_NumEntriesA		= 0;
			m_EntriesA			= new ObjectEntryCollection();
			m_NumEntriesB		= 0;
			m_EntriesB			= new ObjectEntryCollection();
			m_NumItems			= 0;
			m_Items				= new ObjectItemCollection();
		}

		#region Variables
		string	m_ObjName;
		/// <summary>
		/// The count fields mirror the last Load or Save; Save overwrites them from the collections
		/// rather than trusting them.
		/// </summary>
		int		m_NumEntriesA;
		ObjectEntryCollection	m_EntriesA;
		int		m_NumEntriesB;
		ObjectEntryCollection	m_EntriesB;
		int		m_NumItems;
		ObjectItemCollection	m_Items;
		#endregion

		#region Properties
		public string ObjName
		{
			get { return m_ObjName; }
			set { m_ObjName = value; }
		}

		public ObjectEntryCollection SectionA
		{
			get { return m_EntriesA; }
		}

		public ObjectEntryCollection SectionB
		{
			get { return m_EntriesB; }
		}

		public ObjectItemCollection SectionC
		{
			get { return m_Items; }
		}
		#endregion

		#region IWDBBlock Methods

		public override void Load(BinaryReader br)
		{
			// read base
			base.Load (br);

			// object name
			m_ObjName = br.ReadString();

			// entries A
			int count = m_NumEntriesA = br.ReadInt32();
			// Load appends to the collections made by the constructor, so it expects a fresh
			// block; a count of zero or below reads no entries.
			for (int i = 0; i < count; i++)
			{
				ObjectEntry oe = new ObjectEntry();
				oe.Load (br, this.Version, true);
				m_EntriesA.Add(oe);
			}

			// entries B
			count = m_NumEntriesB = br.ReadInt32();
			for (int i = 0; i < count; i++)
			{
				ObjectEntry oe = new ObjectEntry();
				oe.Load (br, this.Version, false);
				m_EntriesB.Add(oe);
			}

			// items
			if (this.Version >= 0x00000010)
			{
				count = m_NumItems = br.ReadInt32();
				for (int i = 0; i < count; i++)
				{
					ObjectItem oi = new ObjectItem();
					oi.Load (br, false);
					m_Items.Add(oi);
				}
			}
		}

		public override void Save(BinaryWriter bw)
		{
			// write base
			base.Save(bw);

			// object name
			bw.Write(m_ObjName);

			// entries A
			m_EntriesA.TrimToSize();
			m_NumEntriesA = m_EntriesA.Count;
			bw.Write(m_NumEntriesA);
			for (int i = 0; i < m_EntriesA.Count; i++)
			{
				ObjectEntry oe = m_EntriesA[i];
				oe.Save (bw, this.Version, true);
			}

			// entries B
			m_EntriesB.TrimToSize();
			m_NumEntriesB = m_EntriesB.Count;
			bw.Write(m_NumEntriesB);
			for (int i = 0; i < m_EntriesB.Count; i++)
			{
				ObjectEntry oe = m_EntriesB[i];
				oe.Save (bw, this.Version, false);
			}

			// items
			if (this.Version >= 0x00000010)
			{
				m_Items.TrimToSize();
				m_NumItems = m_Items.Count;
				bw.Write(m_NumItems);
				for (int i = 0; i < m_Items.Count; i++)
				{
					ObjectItem oi = m_Items[i];
					oi.Save (bw, false);
				}
			}
		}
		#endregion
	}
}
