using System.IO;

namespace RalroNo.Types.TS2
{
	/// <summary>
	/// Represents the header of a Sim's similarity-bin index.
	/// </summary>

	public class SIMIHeader
	{
		private uint m_TypeHandler;
		private uint m_ClassHandler;
		private uint m_Subclass;

		/// <summary>
		/// Creates a new SIMIHeader instance.
		/// </summary>
		public SIMIHeader()
		{
			m_TypeHandler = 0;
			m_ClassHandler = 0;
			m_Subclass = 0;
		}

		/// <summary>
		/// TypeHandler of the index.
		/// </summary>
		public uint TypeHandler
		{
			get{ return m_TypeHandler; }
			set{ m_TypeHandler = value; }
		}

		/// <summary>
		/// Class handler of the entries.
		/// </summary>
		public uint ClassHandler
		{
			get{ return m_ClassHandler; }
			set{ m_ClassHandler = value; }
		}

		/// <summary>
		/// The subclass of the resource.
		/// </summary>
		public uint Subclass
		{
			get{ return m_Subclass; }
			set{ m_Subclass = value; }
		}

		/// <summary>
		/// Reads three unsigned 32-bit values, 12 bytes, in the same order Save writes them. Unlike
		/// RIDXHeader, ClassHandler here is unsigned and the third value is Subclass rather than a
		/// count.
		/// </summary>
		internal void Load(BinaryReader br)
		{
			m_TypeHandler = br.ReadUInt32();
			m_ClassHandler = br.ReadUInt32();
			m_Subclass = br.ReadUInt32();
		}

		internal void Save(BinaryWriter bw)
		{
			bw.Write(m_TypeHandler);
			bw.Write(m_ClassHandler);
			bw.Write(m_Subclass);
		}
	}
}
