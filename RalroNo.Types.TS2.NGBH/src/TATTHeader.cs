/*
 * Reads and writes a 16-byte header: three unsigned 32-bit fields and a signed 32-bit count, in
 * the same order both ways.
 */
using System.IO;

namespace RalroNo.Types.TS2
{
	/// <summary>
	/// Summary description for TATTHeader.
	/// </summary>
	public class TATTHeader
	{
		private uint m_TypeHandler;
		private uint	m_ClassHandler;
		private uint m_Subclass;
		private int	m_Cnt;
		
		public TATTHeader()
		{
			m_TypeHandler	= 0;
			m_ClassHandler	= 0;
			m_Subclass		= 0;
			m_Cnt			= 0;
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

		public uint Subclass
		{
			get { return m_Subclass; }
			set { m_Subclass = value; }
		}

		public int Cnt
		{
			get { return m_Cnt; }
			set { m_Cnt = value; }
		}


		//////
		// Misc   
		/////

		internal void Load(System.IO.BinaryReader br)
		{
			
			m_TypeHandler	= br.ReadUInt32();  
			m_ClassHandler	= br.ReadUInt32(); 
			
			m_Subclass		= br.ReadUInt32();
			// Cnt is stored as it was read, and nothing here checks it against the entries that
			// follow.
			m_Cnt			= br.ReadInt32();
		}

		internal void Save(System.IO.BinaryWriter bw)
		{
			bw.Write(m_TypeHandler);
			bw.Write(m_ClassHandler);
		
			bw.Write(m_Subclass);
			// Unlike TATTEntry.Save, this writes Cnt as it was set, so the caller keeps it equal
			// to the number of entries written after the header.
			bw.Write(m_Cnt);
		}
	}
}
