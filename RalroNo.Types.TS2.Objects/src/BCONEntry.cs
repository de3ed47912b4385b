using System;
using System.IO;

namespace RalroNo.Types.TS2
{
	/// <summary>
	/// Holds one constant, stored on disk as a little-endian signed 16-bit value. A ushort constant
	/// of 40000 is held as -25536 and written back with the same bits.
	/// </summary>
	public class BCONEntry
	{	
		/// <summary>
		/// The value of the entry.
		/// </summary>
		short   m_Value;

		/// <summary>
		/// Initializes a new instance of the <see cref="BCONEntry"/> class.
		/// </summary>
		public BCONEntry()
		{
			m_Value   = 0;
		}

		#region Accessor methods

            /// <summary>
            /// Get or set the value for the BCON entry.
            /// </summary>
		public Int16 Value
		{
			get { return m_Value; }
			set { m_Value = value; }
		}

		#endregion

			/// <summary>
			/// De-serializes a BCON entry object from a binary reader stream.
			/// </summary>
			/// <param name="br">
			/// The binary reader containing entry data.
			/// </param>
		internal void Load(BinaryReader br)
		{
			// Always reads exactly two bytes, whatever the header Flag says.
			m_Value = br.ReadInt16();
		}

			/// <summary>
			/// Serializes a BCON entry object into a binary writer stream.
			/// </summary>
			/// <param name="bw">
			/// The binary writer containing the initalized byte buffer to receive the entry.
			/// </param>
		internal void Save(BinaryWriter bw)
		{
			bw.Write(m_Value);
		}
	}
}
