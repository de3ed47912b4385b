using System.IO;

namespace RalroNo.Types.TS2
{
	/// <summary>
	/// The collection class that represents a list of unknown entries in file TSU12.
	/// </summary>
	public class TSU12S4
	{
		/// <summary>
		/// Block layout: a 2-byte Unk1, a 4-byte count, then that many 38-byte entries. For
		/// example, 3 entries take 2 + 4 + 114 = 120 bytes.
		/// </summary>
		private short		m_unk1;
		private int			m_entrycount;
		private TSU12S4EntryCollection m_s4entries;
		
		public TSU12S4()
		{
			m_unk1		= 0;
			m_entrycount	= 0;
			m_s4entries	= new TSU12S4EntryCollection();
		}

		#region Attributes

		public short Unk1
		{
			get
			{
				return m_unk1;
			}
			set
			{
				m_unk1 = value;
			}
		}

		public int EntryCount
		{
			get
			{
				return m_entrycount;
			}
			set
			{
				m_entrycount = value;
			}
		}

		public TSU12S4EntryCollection Entries
		{
			get
			{
				return m_s4entries;
			}
		}

		#endregion

		#region I/O

		/// <summary>
		/// Load unknown information.
		/// </summary>
		internal void Load(BinaryReader br)
		{
			m_unk1				= br.ReadInt16();
			m_entrycount		= br.ReadInt32();

			// Entries are appended without clearing the collection first. A count of zero or less
			// reads none.
			for (int i=0; i<m_entrycount; i++)
			{
				TSU12S4Entry	t	= new TSU12S4Entry();

				t.Load(br);

				m_s4entries.Add(t);
			}
		}

		/// <summary>
		/// Save unknown information.
		/// </summary>
		internal void Save(BinaryWriter bw)
		{
			bw.Write(m_unk1);
			// The header count comes from Entries.Count, and EntryCount is updated to match.
			m_entrycount = m_s4entries.Count;
			bw.Write(m_entrycount);

			for (int i=0; i<m_s4entries.Count; i++)
			{
				TSU12S4Entry	t	= m_s4entries[i];

				t.Save(bw);
			}
		}

		#endregion
	}
}
