using System;
using System.IO;

namespace RalroNo.Types.TS2
{
	/// <summary>
	/// Represents the header of a Sim's relationship-bin index.
	/// </summary>

	public class RIDXHeader
	{
		private UInt32 m_TypeHandler;
		private Int32 m_ClassHandler;
		private Int32 m_Cnt;

		/// <summary>
		/// Creates a new RIDXHeader instance.
		/// </summary>
		public RIDXHeader()
		{
			m_TypeHandler = 0;
			m_ClassHandler = 0;
			m_Cnt = 0;
		}

		/// <summary>
		/// TypeHandler of the index.
		/// </summary>
		public UInt32 TypeHandler
		{
			get{ return m_TypeHandler; }
			set{ m_TypeHandler = value; }
		}

		/// <summary>
		/// Class handler of the entries.
		/// </summary>
		public Int32 ClassHandler
		{
			get{ return m_ClassHandler; }
			set{ m_ClassHandler = value; }
		}

		/// <summary>
		/// Amount of entries in the index.
		/// </summary>
		public Int32 Cnt
		{
			get{ return m_Cnt; }
			set{ m_Cnt = value; }
		}

		/// <summary>
		/// Reads 12 bytes in the order TypeHandler, ClassHandler, Cnt. Save writes the same order,
		/// and changing only one of them breaks the round trip.
		/// </summary>
		internal void Load(BinaryReader br)
		{
			m_TypeHandler = br.ReadUInt32();
			m_ClassHandler = br.ReadInt32();
			// Cnt is stored exactly as read, so a negative value is not rejected here.
			m_Cnt = br.ReadInt32();
		}

		internal void Save(BinaryWriter bw)
		{
			bw.Write(m_TypeHandler);
			bw.Write(m_ClassHandler);
			bw.Write(m_Cnt);
		}
	}
}
