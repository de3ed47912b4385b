using System;
using System.IO;

namespace RalroNo.Types.TS2
{
	/// <summary>
	/// Represents a BCON header structure.
	/// </summary>
	public class BCONHeader
	{	
		#region Data members

		/// <summary>
		/// The entry count.
		/// </summary>
		Byte   m_Cnt;
		/// <summary>
		/// The entry flags.
		/// </summary>
		Byte   m_Flag;

		#endregion

		/// <summary>
		/// Initializes a new instance of the <see cref="BCONHeader"/> class.
		/// </summary>
		public BCONHeader()
		{
			// A new header describes zero entries with flag 0. BCON keeps Cnt in step once entries
			// are added through its collection.
			m_Cnt   = 0;
			m_Flag  = 0;
		}

		#region Accessor methods

            /// <summary>
            /// Get or set the entry count for the BCON object.
            /// </summary>
            /// <remarks>
            /// Be aware that changing this value may not result in the expected behavior.  
            /// The integrity of the BCON entries must be maintained from an external routine.
			/// The header will allow the count to be set manually to insert entry padding
			/// for alignment.
            /// </remarks>
		public Byte Cnt
		{
			get { return m_Cnt; }
			// Setting Cnt by hand changes how many entries Decode reads. The next Add, Insert or
			// Remove overwrites it with the actual count.
			set { m_Cnt = value; }
		}

            /// <summary>
            /// Get or set the flag settings for the BCON object.
            /// </summary>
            /// <remarks>
            /// The known values for the flag are:
            /// 0x00  = Constants are byte values (0...255)
            /// 0x40  = Constants are sbyte values (-128...127)
            /// 0x80  = Constants are signed values (-32768..32767)
            /// 0xC0  = Constants are ushort values (0..65535)
            /// </remarks>
		public Byte Flag
		{
			get { return m_Flag; }
			set { m_Flag = value; }
		}

		#endregion

			/// <summary>
			/// De-serializes a BCON header object from a binary reader stream.
			/// </summary>
			/// <param name="br">
			/// The binary reader containing header data.
			/// </param>
		internal void Load(BinaryReader br)
		{
			// Two single bytes, count then flag. Save must keep the same order so the entries that
			// follow line up.
			m_Cnt    = br.ReadByte();
			m_Flag   = br.ReadByte();
		}

			/// <summary>
			/// Serializes a BCON header object into a binary writer stream.
			/// </summary>
			/// <param name="bw">
			/// The binary writer containing the initalized byte buffer to receive the header.
			/// </param>
		internal void Save(BinaryWriter bw)
		{
			bw.Write(m_Cnt);
			bw.Write(m_Flag);
		}
	}
}
