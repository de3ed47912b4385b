/*
 * Holds one packed 38-byte TSU12 record: a byte, seven floats, a byte, an Int32 and a float.
 * TSU12S4.Load creates one entry per counted record and calls Load on it, and TSU12S4.Save calls
 * Save on each entry in list order, so Load and Save here must keep the same field order and
 * widths.
 */
using System.IO;

namespace RalroNo.Types.TS2
{
	/// <summary>
	/// Represents an unknown entry in file TSU12.
	/// </summary>
	public class TSU12S4Entry
	{
		/// <summary>
		/// Offset 0. The floats m_funk1..m_funk7 follow at offsets 1 to 25, four bytes each.
		/// </summary>
		private byte	m_bunk1;

		// UNK 1
		private float	m_funk1;
		private float	m_funk2;
		private float	m_funk3;
		private float	m_funk4;
		private float	m_funk5;
		private float	m_funk6;
		private float	m_funk7;

		private byte	m_bunk2;

		// UNK2

		private int		m_iunk1;

		// UNK3

		private float	m_funk8;

		public TSU12S4Entry()
		{
			m_bunk1	= 0;
			m_bunk2	= 0;

			m_funk1	= 0.0f;
			m_funk2	= 0.0f;
			m_funk3	= 0.0f;
			m_funk4	= 0.0f;
			m_funk5	= 0.0f;
			m_funk6	= 0.0f;
			m_funk7	= 0.0f;
			m_funk8	= 0.0f;

			m_iunk1	= 0;
		}

		#region Attributes

		public byte BUnk1
		{
			get
			{
				return m_bunk1;
			}
			set
			{
				m_bunk1 = value;
			}
		}

		public byte BUnk2
		{
			get
			{
				return m_bunk2;
			}
			set
			{
				m_bunk2 = value;
			}
		}

		public float FUnk1
		{
			get
			{
				return m_funk1;
			}
			set
			{
				m_funk1 = value;
			}
		}

		public float FUnk2
		{
			get
			{
				return m_funk2;
			}
			set
			{
				m_funk2 = value;
			}
		}

		public float FUnk3
		{
			get
			{
				return m_funk3;
			}
			set
			{
				m_funk3 = value;
			}
		}

		public float FUnk4
		{
			get
			{
				return m_funk4;
			}
			set
			{
				m_funk4 = value;
			}
		}

		public float FUnk5
		{
			get
			{
				return m_funk5;
			}
			set
			{
				m_funk5 = value;
			}
		}

		public float FUnk6
		{
			get
			{
				return m_funk6;
			}
			set
			{
				m_funk6 = value;
			}
		}

		public float FUnk7
		{
			get
			{
				return m_funk7;
			}
			set
			{
				m_funk7 = value;
			}
		}

		public float FUnk8
		{
			get
			{
				return m_funk8;
			}
			set
			{
				m_funk8 = value;
			}
		}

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

		#endregion

		#region I/O

		/// <summary>
		/// Load unknown information.
		/// </summary>
		internal void Load(BinaryReader br)
		{
			// Consumes 1 + 7×4 + 1 + 4 + 4 = 38 bytes. If the stream is short, it throws
			// EndOfStreamException partway, with the fields read so far already updated.
			m_bunk1		= br.ReadByte();

			m_funk1		= br.ReadSingle();
			m_funk2		= br.ReadSingle();
			m_funk3		= br.ReadSingle();
			m_funk4		= br.ReadSingle();
			m_funk5		= br.ReadSingle();
			m_funk6		= br.ReadSingle();
			m_funk7		= br.ReadSingle();

			m_bunk2		= br.ReadByte();

			// m_iunk1 sits at offset 30 and m_funk8 at 34.
			m_iunk1		= br.ReadInt32();
			m_funk8		= br.ReadSingle();
		}

		/// <summary>
		/// Save unknown information.
		/// </summary>
		internal void Save(BinaryWriter bw)
		{
			// Mirrors Load field for field, so the entry block after TSU12S4's header is count ×
			// 38 bytes; for example, 3 entries take 114 bytes.
			bw.Write(m_bunk1);	

			bw.Write(m_funk1);	
			bw.Write(m_funk2);	
			bw.Write(m_funk3);	
			bw.Write(m_funk4);	
			bw.Write(m_funk5);	
			bw.Write(m_funk6);	
			bw.Write(m_funk7);	

			bw.Write(m_bunk2);	

			bw.Write(m_iunk1);	
			bw.Write(m_funk8);	
		}

		#endregion
	}
}
