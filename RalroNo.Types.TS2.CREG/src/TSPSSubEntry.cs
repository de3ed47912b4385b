/*
 * Holds one 32-bit group ID, read and written as four bytes inside an entry's sub-entry list.
 */
namespace RalroNo.Types.TS2
{
	public class TSPSSubEntry
	{
		int m_groupid;

		public TSPSSubEntry()
		{
			m_groupid=0;
		}

		public int GroupID { get { return m_groupid; } set { m_groupid=value; } }

		internal void Load(System.IO.BinaryReader br)
		{
			m_groupid=br.ReadInt32();
		}

		internal void Save(System.IO.BinaryWriter bw)
		{
			bw.Write(m_groupid);
		}
	}
}
