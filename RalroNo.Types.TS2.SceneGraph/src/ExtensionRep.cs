/*
 * Holds one six-byte record, two single bytes followed by a 32-bit unsigned integer, and reads or
 * writes it at the current position of a binary stream. ObjectGraphNodeBlock reads and writes a
 * counted run of these records.
 */
#region Using Directives
using System.IO;
#endregion

namespace RalroNo.Types.TS2.SceneGraph
{
	/// <summary>
	/// 
	/// </summary>
	public class ExtensionRep
	{
		private byte m_enabled;
		private byte m_depends;
		private uint m_dleIndex;


		/// <summary>
		/// 
		/// </summary>
		public byte Enabled 
		{
			get
			{
				return m_enabled;
			}
			set
			{
				m_enabled = value;
			}
		}

		/// <summary>
		/// 
		/// </summary>
		public byte Depends
		{
			get
			{
				return m_depends;
			}
			set
			{
				m_depends = value;
			}
		}

		/// <summary>
		/// 
		/// </summary>
		public uint DLEIndex
		{
			get
			{
				return m_dleIndex;
			}
			set
			{
				m_dleIndex = value;
			}
		}


		/// <summary>
		/// 
		/// </summary>
		public ExtensionRep()
		{
			// A new record starts as all zeros, so saving it unchanged writes six zero bytes.
			m_enabled = 0;
			m_depends = 0;
			m_dleIndex = 0;
		}


		/// <summary>
		/// 
		/// </summary>
		/// <param name="br"></param>
		public void Load(BinaryReader br)
		{
			m_enabled = br.ReadByte();
			m_depends = br.ReadByte();
			// BinaryReader reads the UInt32 little-endian, so the record takes 1 + 1 + 4 = 6 bytes
			// from the stream.
			m_dleIndex = br.ReadUInt32();
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="bw"></param>
		public void Save(BinaryWriter bw)
		{
			// Writes the fields in the same order and at the same widths that Load reads them, so
			// a loaded record saves back byte for byte.
			bw.Write(m_enabled);
			bw.Write(m_depends);
			bw.Write(m_dleIndex);
		}
	}
}
