/*
 * Reads and writes one record: a length-prefixed ASCII package name, three 32-bit integers, then
 * the sub-entries, all through the caller's stream.
 */
using System;
namespace RalroNo.Types.TS2
{
	public class TSPSEntry
	{
		int m_packnamesize;
		string m_packname;
		int m_unk1;
		int m_keygroup;
		int m_groupcount;

		TSPSSubEntryCollection m_subentries;

		public TSPSEntry()
		{
			m_packnamesize=0;
			m_packname="";
			m_unk1=0;
			m_keygroup=0;
			m_groupcount=0;

			m_subentries=new TSPSSubEntryCollection();
		}

		public string PackageName { get { return m_packname; } set { m_packname=value; } }
		public int Unk1 { get { return m_unk1; } set { m_unk1=value; } }
		public int KeyGroup { get { return m_keygroup; } set { m_keygroup=value; } }
		public int GroupCount { get { return m_groupcount; } set { m_groupcount=value; } }

		public TSPSSubEntryCollection SubEntries { get { return m_subentries; } }

		/// <summary>
		/// Fields are read in stored order, and the group count read here decides how many
		/// sub-entries follow (none if zero or negative). A name "ab" with two sub-entries takes
		/// 4+2+12+8 = 26 bytes.
		/// </summary>
		internal void Load(System.IO.BinaryReader br)
		{
			m_packnamesize=br.ReadInt32();
			byte[] packnamebytes=br.ReadBytes(m_packnamesize);
			m_packname=System.Text.Encoding.ASCII.GetString(packnamebytes);

			m_unk1=br.ReadInt32();
			m_keygroup=br.ReadInt32();
			m_groupcount=br.ReadInt32();

			for (int i=0; i<m_groupcount; i++)
			{
				TSPSSubEntry sub=new TSPSSubEntry();
				sub.Load(br);
				m_subentries.Add(sub);
			}
		}

		internal void Save(System.IO.BinaryWriter bw)
		{
			bw.Write(m_packname.Length);
			bw.Write(System.Text.Encoding.ASCII.GetBytes(m_packname));

			bw.Write(m_unk1);
			bw.Write(m_keygroup);

			// The count written comes from the collection rather than GroupCount, so Load reads
			// back exactly the sub-entries saved.
			bw.Write(m_subentries.Count);
			for (int i=0; i<m_subentries.Count; i++)
			{
				m_subentries[i].Save(bw);
			}
		}
	}
}
