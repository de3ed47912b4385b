/*
 * One entry is three 12-byte sub-entries, 36 bytes on disk.
 */
using System.IO;

namespace RalroNo.Types.TS2
{
    public class TSU6Entry
    {
        public TSU6Entry()
		{
			m_subentries = new TSU6SubEntryCollection();
		}

		TSU6SubEntryCollection m_subentries;
		public TSU6SubEntryCollection SubEntries
		{
			get { return m_subentries; }
		}
		
		internal void Load(BinaryReader br)
		{
			// Load appends, so calling it twice leaves six sub-entries; Save writes only the first
			// three and throws if there are fewer.
			for (int subidx=0; subidx<3; subidx++)
			{
				TSU6SubEntry sub = new TSU6SubEntry();
				sub.Load(br);
				m_subentries.Add(sub);
			}
		}

		internal void Save(BinaryWriter bw)
		{
			for (int subidx=0; subidx<3; subidx++)
				m_subentries[subidx].Save(bw);
		}
	}
}
