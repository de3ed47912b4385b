/*
 * Reads and writes one person entry: a UInt32 followed by an Int32 count and that many PersonItem
 * records. Save takes the count from Items.Count rather than the NumItems property, so a changed
 * NumItems has no effect on the output. Load appends to Items without clearing it, and a count of
 * zero or less reads no items.
 */
using System.IO;

namespace RalroNo.Types.TS2.WorldDB
{
	public class PersonEntry
	{
		uint					m_DUnk;
		int						m_NumItems;
		PersonItemCollection	m_Items;

		public PersonEntry()
		{
			m_DUnk					= 0;
			m_NumItems				= 0;
			m_Items					= new PersonItemCollection();
		}

		public uint DUnk
		{
			get { return m_DUnk; }
			set { m_DUnk = value; }
		}

		public int NumItems
		{
			get { return m_NumItems; }
			set { m_NumItems = value; }
		}

		public PersonItemCollection Items
		{
			get { return m_Items; }
		}

		#region Basic IoTypeHandler Methods
		// Actual Load/Save code
		internal void Load(BinaryReader br)
		{
			// some strange getup
			m_DUnk = br.ReadUInt32();

			// person items
			int count = m_NumItems = br.ReadInt32();
			for (int i = 0; i < count; i++)
			{
				PersonItem pi = new PersonItem();
				pi.Load (br);
				m_Items.Add(pi);
			}
		}

		internal void Save(BinaryWriter bw)
		{
			// some strange getup
			bw.Write(m_DUnk);

			// items
			m_Items.TrimToSize();
			m_NumItems = m_Items.Count;
			bw.Write(m_NumItems);
			for (int i = 0; i < m_Items.Count; i++)
			{
				PersonItem pi = m_Items[i];
				pi.Save (bw);
			}
		}
#endregion
	}
}
