/*
 * Holds the PALT palette header and its colour entries. Each class has Load and Save methods that
 * read and write its fields in the same order through a BinaryReader or BinaryWriter.
 */
using RalroNo.DBPF;
using RalroNo.Types;
using System.IO;

namespace RalroNo.Types.TS2
{
	public class PALTHeader
	{
		private int m_ClassHandler;
		private int m_NumEntries;
		private int m_Subclass;
		private int m_Null;

		public PALTHeader()
		{
			m_ClassHandler = 0;
			m_NumEntries = 0;
			m_Subclass = 0;
			m_Null = 0;
		}

		public int ClassHandler
		{
			get { return m_ClassHandler; }
			set { m_ClassHandler = value; }
		}

		public int NumEntries
		{
			get { return m_NumEntries; }
			set { m_NumEntries = value; }
		}

		public int Subclass
		{
			get { return m_Subclass; }
			set { m_Subclass = value; }
		}

		public int Null
		{
			get { return m_Null; }
			set { m_Null = value; }
		}

		/// <summary>
		/// Reads four 32-bit integers, 16 bytes in all; NumEntries is stored as read and is not
		/// checked against anything here.
		/// </summary>
		internal void Load(BinaryReader br)
		{
			m_ClassHandler = br.ReadInt32();
			m_NumEntries = br.ReadInt32();
			m_Subclass = br.ReadInt32();
			m_Null = br.ReadInt32();
		}

		internal void Save(BinaryWriter bw)
		{
			bw.Write(m_ClassHandler);
			bw.Write(m_NumEntries);
			bw.Write(m_Subclass);
			bw.Write(m_Null);
		}
	}

	public class PALTEntry
	{
		private byte m_Red;
		private byte m_Green;
		private byte m_Blue;

		public PALTEntry()
		{
			m_Red = 0;
			m_Green = 0;
			m_Blue = 0;
		}

		public byte Red
		{
			get { return m_Red; }
			set { m_Red = value; }
		}

		public byte Green
		{
			get { return m_Green; }
			set { m_Green = value; }
		}

		public byte Blue
		{
			get { return m_Blue; }
			set { m_Blue = value; }
		}

		/// <summary>
		/// Each entry is three bytes (red, green, blue) with no alpha or padding, so N entries take
		/// 3 × N bytes; for example, 256 entries take 768 bytes.
		/// </summary>
		internal void Load(BinaryReader br)
		{
			m_Red = br.ReadByte();
			m_Green = br.ReadByte();
			m_Blue = br.ReadByte();
		}

		internal void Save(BinaryWriter bw)
		{
			bw.Write(m_Red);
			bw.Write(m_Green);
			bw.Write(m_Blue);
		}
	}
}
