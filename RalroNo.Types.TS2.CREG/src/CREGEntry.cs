/*
 * One route record of four 32-bit values and a length-prefixed name. The owning CREG reads and
 * writes it through a shared reader or writer.
 */
using System.IO;
using System.Text;

namespace RalroNo.Types.TS2
{
	public class CREGEntry
	{
		private uint			m_CRC1;
		private uint			m_CRC2;
		private uint			m_CRC3;
		private uint			m_CRC4;
		private string			m_Name;

		public CREGEntry()
		{
			m_CRC1 = 0;
			m_CRC2 = 0;
			m_CRC3 = 0;
			m_CRC4 = 0;
			m_Name = "";
		}

		public uint CRC1
		{
			get{return m_CRC1;}
			set{m_CRC1 = value;}
		}

		public uint CRC2
		{
			get{return m_CRC2;}
			set{m_CRC2 = value;}
		}

		public uint CRC3
		{
			get{return m_CRC3;}
			set{m_CRC3 = value;}
		}

		public uint CRC4
		{
			get{return m_CRC4;}
			set{m_CRC4 = value;}
		}

		public string Name
		{
			get{return m_Name;}
			set{m_Name = value;}
		}
		
		internal void Load(System.IO.BinaryReader br)
		{
			m_CRC1 = br.ReadUInt32();
			m_CRC2 = br.ReadUInt32();
			m_CRC3 = br.ReadUInt32();
			m_CRC4 = br.ReadUInt32();
			int nameLen = br.ReadInt32();
			// Characters are appended to m_Name, which the constructor sets to empty, so loading
			// into an entry that already has a name appends to it. ReadChar decodes with the
			// reader's encoding.
			for(int j = 0; j < nameLen; j++)
				m_Name += br.ReadChar();
		}

		internal void Save(System.IO.BinaryWriter bw)
		{
			bw.Write(m_CRC1);
			bw.Write(m_CRC2);
			bw.Write(m_CRC3);
			bw.Write(m_CRC4);
			// The prefix is a 4-byte int holding the string's character count, followed by the
			// ASCII bytes of the name.
			bw.Write(m_Name.Length);
			byte[] nameArray = System.Text.Encoding.ASCII.GetBytes(m_Name);
			bw.Write(nameArray);
		}
	}
}
