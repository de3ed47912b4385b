/*
 * Holds one TSU17 record of ten little-endian Int32 values, 40 bytes in all. Load reads and Save
 * writes them in field order, m_iunk1 to m_iunk10.
 */
using System.IO;

namespace RalroNo.Types.TS2
{
	/// <summary>
	/// Represents an unknown entry in file TSU17.
	/// </summary>
	public class TSU17Entry
	{
		private int		m_iunk1, m_iunk2, m_iunk3, m_iunk4, m_iunk5;
		private int		m_iunk6, m_iunk7, m_iunk8, m_iunk9, m_iunk10;
		
		/// <summary>
		/// Zeroes every field, so a new entry saves as 40 zero bytes.
		/// </summary>
		public TSU17Entry()
		{
			m_iunk1		= 0;
			m_iunk2		= 0;
			m_iunk3		= 0;
			m_iunk4		= 0;
			m_iunk5		= 0;
			m_iunk6		= 0;
			m_iunk7		= 0;
			m_iunk8		= 0;
			m_iunk9		= 0;
			m_iunk10	= 0;
		}

		#region Attributes

		public int IUnk1
		{
			get
			{
				return m_iunk1;
			}
			set
			{
				m_iunk1 = value;
			}
		}

		public int IUnk2
		{
			get
			{
				return m_iunk2;
			}
			set
			{
				m_iunk2 = value;
			}
		}

		public int IUnk3
		{
			get
			{
				return m_iunk3;
			}
			set
			{
				m_iunk3 = value;
			}
		}

		public int IUnk4
		{
			get
			{
				return m_iunk4;
			}
			set
			{
				m_iunk4 = value;
			}
		}

		public int IUnk5
		{
			get
			{
				return m_iunk5;
			}
			set
			{
				m_iunk5 = value;
			}
		}

		public int IUnk6
		{
			get
			{
				return m_iunk6;
			}
			set
			{
				m_iunk6 = value;
			}
		}

		public int IUnk7
		{
			get
			{
				return m_iunk7;
			}
			set
			{
				m_iunk7 = value;
			}
		}

		public int IUnk8
		{
			get
			{
				return m_iunk8;
			}
			set
			{
				m_iunk8 = value;
			}
		}

		public int IUnk9
		{
			get
			{
				return m_iunk9;
			}
			set
			{
				m_iunk9 = value;
			}
		}

		public int IUnk10
		{
			get
			{
				return m_iunk10;
			}
			set
			{
				m_iunk10 = value;
			}
		}

		#endregion

		#region I/O

		/// <summary>
		/// Load unknown information.
		/// </summary>
		internal void Load(BinaryReader br)
		{
			// Reads 40 bytes. If fewer remain, BinaryReader throws EndOfStreamException, and the
			// fields before that point are already overwritten.
			m_iunk1		= br.ReadInt32();
			m_iunk2		= br.ReadInt32();
			m_iunk3		= br.ReadInt32();
			m_iunk4		= br.ReadInt32();
			m_iunk5		= br.ReadInt32();
			m_iunk6		= br.ReadInt32();
			m_iunk7		= br.ReadInt32();
			m_iunk8		= br.ReadInt32();
			m_iunk9		= br.ReadInt32();
			m_iunk10	= br.ReadInt32();
		}

		/// <summary>
		/// Save unknown information.
		/// </summary>
		internal void Save(BinaryWriter bw)
		{
			// Writes the ten values in the order Load reads them, so n entries saved back to back
			// take n × 40 bytes; for example, 5 entries take 200.
			bw.Write(m_iunk1);
			bw.Write(m_iunk2);
			bw.Write(m_iunk3);
			bw.Write(m_iunk4);
			bw.Write(m_iunk5);
			bw.Write(m_iunk6);
			bw.Write(m_iunk7);
			bw.Write(m_iunk8);
			bw.Write(m_iunk9);
			bw.Write(m_iunk10);
		}

		#endregion
	}
}
