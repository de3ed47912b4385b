/*
 * Reads and writes a fixed 13-byte record: three unsigned 32-bit values followed by one byte. Load
 * and Save handle the fields in the same order, so a loaded header saves back byte for byte.
 */
using System.IO;

namespace RalroNo.Types.TS2
{
	#region HOUSHeader

	public class HOUSHeader
	{
		private uint m_TypeHandler;
		public uint TypeHandler
		{
			get
			{return m_TypeHandler;}
			set
			{m_TypeHandler = value;}
		}
        
		private uint m_ClassHandler;
		public uint ClassHandler
		{
			get
			{return m_ClassHandler;}
			set
			{m_ClassHandler = value;}
		}
        
		private uint m_Subclass;
		public uint Subclass
		{
			get
			{return m_Subclass;}
			set
			{m_Subclass = value;}
		}
        
		private byte m_Unk;
		public byte Unk
		{
			get
			{return m_Unk;}
			set
			{m_Unk = value;}
		}

		public HOUSHeader()
		{
			m_TypeHandler = 0;
			m_ClassHandler = 0;
			m_Subclass = 0;
			m_Unk = 0;
		}
		
		/// <summary>
		/// Needs 13 bytes left in the stream; otherwise BinaryReader throws EndOfStreamException
		/// partway through.
		/// </summary>
		internal void Load(BinaryReader br)
		{
			m_TypeHandler = br.ReadUInt32();
			m_ClassHandler = br.ReadUInt32();
			m_Subclass = br.ReadUInt32();
			m_Unk = br.ReadByte();			
		}

		internal void Save(BinaryWriter bw)
		{
			bw.Write(m_TypeHandler);
			bw.Write(m_ClassHandler);
			bw.Write(m_Subclass);
			bw.Write(m_Unk);
		}
	}

	#endregion
}
