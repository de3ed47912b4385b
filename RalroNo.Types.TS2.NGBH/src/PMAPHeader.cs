using System.Text;
using System.IO;

namespace RalroNo.Types.TS2
{
	/// <summary>
	/// Summary description for PMAPHeader.
	/// </summary>
	public class PMAPHeader
	{
		private uint m_TypeHandler;
		private uint	m_ClassHandler;
		private int	m_NameLen;
		private string m_Filename;
		private int	m_Cnt;
		private uint m_Unk;
		
		public PMAPHeader()
		{
			m_TypeHandler	= 0;
			m_ClassHandler	= 0;
			m_NameLen		= 0;
			m_Filename		= "";
			m_Cnt			= 0;
			m_Unk			= 0;
		}

		public uint TypeHandler
		{
			get { return m_TypeHandler; }
			set { m_TypeHandler = value; }
		}

		public uint ClassHandler
		{
			get { return m_ClassHandler; }
			set { m_ClassHandler = value; }
		}

		public int NameLen
		{
			get { return m_NameLen; }
			set { m_NameLen = value; }
		}

		public string Filename
		{
			get { return m_Filename; }
			set { m_Filename = value; }
		}

		public int Cnt
		{
			get { return m_Cnt; }
			set { m_Cnt = value; }
		}

		public uint Unk
		{
			get { return m_Unk; }
			set { m_Unk = value; }
		}


		//////
		// Misc   
		/////

		internal void Load(System.IO.BinaryReader br)
		{
			m_TypeHandler	= br.ReadUInt32();  
			m_ClassHandler	= br.ReadUInt32(); 
			
			m_NameLen		= br.ReadInt32(); 
			// Each name byte is read as one char and appended; Filename is cleared first,
			// so a second Load on the same object replaces the earlier name.
			m_Filename		= "";
			for(int i=0;i<m_NameLen;i++)
				m_Filename		+= br.ReadChar();

			// Cnt is stored and written back as read; nothing in this class reads entries by it.
			m_Cnt			= br.ReadInt32();

			m_Unk			= br.ReadUInt32();
		}

		internal void Save(System.IO.BinaryWriter bw)
		{
			bw.Write(m_TypeHandler);
			bw.Write(m_ClassHandler);

			// NameLen is recomputed from Filename here, so an edited NameLen property is
			// overwritten; only ASCII names round-trip one byte per char.
			m_NameLen		= m_Filename.Length;
			bw.Write(m_NameLen);
			// An empty Filename writes only the zero length, matching Load reading no characters.
			if(m_NameLen>0)
				bw.Write(Encoding.ASCII.GetBytes(m_Filename));

			bw.Write(m_Cnt);

			bw.Write(m_Unk);
		}
	}
}
