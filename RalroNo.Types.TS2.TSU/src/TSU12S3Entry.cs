/*
 * Holds one packed 167-byte record from file TSU12. Load fills the fields straight from a
 * BinaryReader, and Save writes the same fields back in the same order, so an unchanged record is
 * written back as the same values. The layout comes from the stream order, not from the order the
 * fields are declared in. There is no length prefix, padding or version check, so the caller must
 * position the reader at the record's first byte. The constructor zeroes all fields, so a new
 * entry saves as 167 zero bytes.
 */
using System.IO;

namespace RalroNo.Types.TS2
{
	/// <summary>
	/// Represents an unknown entry in file TSU12.
	/// </summary>
	public class TSU12S3Entry
	{
		/// <summary>
		/// Offset 0 of the record. A single byte comes before each of the first three float groups,
		/// at offsets 0, 29 and 110.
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

		/// <summary>
		/// Offset 29, after the seven 4-byte floats m_funk1..m_funk7 at offsets 1 to 25.
		/// </summary>
		private byte	m_bunk2;

		// UNK2
		private float	m_funk8;
		private float	m_funk9;
		private float	m_funk10;
		private float	m_funk11;
		private float	m_funk12;
		private float	m_funk13;
		private float	m_funk14;
		private float	m_funk15;
		private float	m_funk16;
		private float	m_funk17;
		private float	m_funk18;
		private float	m_funk19;
		private float	m_funk20;
		private float	m_funk21;
		private float	m_funk22;
		private float	m_funk23;
		private float	m_funk24;
		private float	m_funk25;
		private float	m_funk26;
		private float	m_funk27;

		/// <summary>
		/// Offset 110, worked as 30 plus twenty 4-byte floats (m_funk8..m_funk27, 80 bytes).
		/// </summary>
		private byte	m_bunk3;

		// UNK3
		private float	m_funk28;	// float
		/// <summary>
		/// m_funk28 sits at 111 and this Int32 at 115. The 16-bit value that follows at 119 leaves
		/// m_iunk2 at odd offset 121, since BinaryReader does no alignment.
		/// </summary>
		private int		m_iunk1;	// int32
		private short	m_wunk1;	// 16bit int
		private int		m_iunk2;	// int32

		/// <summary>
		/// Offset 125, after m_iunk2 (121 + 4).
		/// </summary>
		private byte	m_bunk4;

		private int		m_iunk3;	// int32

		/// <summary>
		/// Offset 130, after m_iunk3 at 126. The four Int32 values that follow sit at 131, 135, 139
		/// and 143.
		/// </summary>
		private byte	m_bunk5;
		private int		m_iunk4;	// int32
		private int		m_iunk5;	// int32
		private int		m_iunk6;	// int32
		private int		m_iunk7;	// int32

		// UNK4
		private float	m_funk29;	// float
		private float	m_funk30;	// float
		/// <summary>
		/// Declared before m_wunk2 but read and written last, at offset 165, after m_wunk2..m_wunk6
		/// at 155..163. Only the order in Load and Save matters for the stream.
		/// </summary>
		private short	m_wunk7;
		private short	m_wunk2;	
		private short	m_wunk3;	
		private short	m_wunk4;	
		private short	m_wunk5;	
		private short	m_wunk6;	

		/// <summary>
		/// Assigns zero to every field, so an entry that is saved without being loaded produces a
		/// record of all-zero bytes.
		/// </summary>
		public TSU12S3Entry()
		{
			m_bunk1	= 0;
			m_bunk2	= 0;
			m_bunk3	= 0;
			m_bunk4	= 0;

			m_funk1	= 0.0f;
			m_funk2	= 0.0f;
			m_funk3	= 0.0f;
			m_funk4	= 0.0f;
			m_funk5	= 0.0f;
			m_funk6	= 0.0f;
			m_funk7	= 0.0f;
			m_funk8	= 0.0f;
			m_funk9	= 0.0f;
			m_funk10 = 0.0f;
			m_funk11 = 0.0f;
			m_funk12 = 0.0f;
			m_funk13 = 0.0f;
			m_funk14 = 0.0f;
			m_funk15 = 0.0f;
			m_funk16 = 0.0f;
			m_funk17 = 0.0f;
			m_funk18 = 0.0f;
			m_funk19 = 0.0f;
			m_funk20 = 0.0f;
			m_funk21 = 0.0f;
			m_funk22 = 0.0f;
			m_funk23 = 0.0f;
			m_funk24 = 0.0f;
			m_funk25 = 0.0f;
			m_funk26 = 0.0f;
			m_funk27 = 0.0f;
			m_funk28 = 0.0f;
			m_iunk1	= 0;
			m_iunk2	= 0;
			m_iunk3	= 0;
			m_wunk1	= 0;
			m_bunk5	= 0;
			m_iunk4	= 0;
			m_iunk5	= 0;
			m_iunk6	= 0;
			m_iunk7	= 0;
			m_funk29 = 0.0f;
			m_funk30 = 0.0f;
			m_wunk2	= 0;
			m_wunk3	= 0;
			m_wunk4	= 0;
			m_wunk5	= 0;
			m_wunk6	= 0;
			m_wunk7	= 0;
		}

		#region Attributes

		/// <summary>
		/// Each accessor below only reads or writes its backing field, with no range check. All are
		/// private, so other classes cannot reach them.
		/// </summary>
		private byte BUnk1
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

		private byte BUnk2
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

		private byte BUnk3
		{
			get
			{
				return m_bunk3;
			}
			set
			{
				m_bunk3 = value;
			}
		}

		private byte BUnk4
		{
			get
			{
				return m_bunk4;
			}
			set
			{
				m_bunk4 = value;
			}
		}

		private byte BUnk5
		{
			get
			{
				return m_bunk5;
			}
			set
			{
				m_bunk5 = value;
			}
		}

		private short WUnk1
		{
			get
			{
				return m_wunk1;
			}
			set
			{
				m_wunk1 = value;
			}
		}

		private short WUnk2
		{
			get
			{
				return m_wunk2;
			}
			set
			{
				m_wunk2 = value;
			}
		}

		private short WUnk3
		{
			get
			{
				return m_wunk3;
			}
			set
			{
				m_wunk3 = value;
			}
		}

		private short WUnk4
		{
			get
			{
				return m_wunk4;
			}
			set
			{
				m_wunk4 = value;
			}
		}

		private short WUnk5
		{
			get
			{
				return m_wunk5;
			}
			set
			{
				m_wunk5 = value;
			}
		}

		private short WUnk6
		{
			get
			{
				return m_wunk6;
			}
			set
			{
				m_wunk6 = value;
			}
		}

		private short WUnk7
		{
			get
			{
				return m_wunk7;
			}
			set
			{
				m_wunk7 = value;
			}
		}

		private int IUnk1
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

		private int	IUnk2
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

		private int IUnk3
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

		private int	IUnk4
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

		private int IUnk5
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

		private int	IUnk6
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

		private int IUnk7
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

		private float FUnk1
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

		private float FUnk2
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

		private float FUnk3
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

		private float FUnk4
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

		private float FUnk5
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

		private float FUnk6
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

		private float FUnk7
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

		private float FUnk8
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

		private float FUnk9
		{
			get
			{
				return m_funk9;
			}
			set
			{
				m_funk9 = value;
			}
		}

		private float FUnk10
		{
			get
			{
				return m_funk10;
			}
			set
			{
				m_funk10 = value;
			}
		}

		private float FUnk11
		{
			get
			{
				return m_funk11;
			}
			set
			{
				m_funk11 = value;
			}
		}

		private float FUnk12
		{
			get
			{
				return m_funk12;
			}
			set
			{
				m_funk12 = value;
			}
		}

		private float FUnk13
		{
			get
			{
				return m_funk13;
			}
			set
			{
				m_funk13 = value;
			}
		}

		private float FUnk14
		{
			get
			{
				return m_funk14;
			}
			set
			{
				m_funk14 = value;
			}
		}

		private float FUnk15
		{
			get
			{
				return m_funk15;
			}
			set
			{
				m_funk15 = value;
			}
		}

		private float FUnk16
		{
			get
			{
				return m_funk16;
			}
			set
			{
				m_funk16 = value;
			}
		}

		private float FUnk17
		{
			get
			{
				return m_funk17;
			}
			set
			{
				m_funk17 = value;
			}
		}

		private float FUnk18
		{
			get
			{
				return m_funk18;
			}
			set
			{
				m_funk18 = value;
			}
		}

		private float FUnk19
		{
			get
			{
				return m_funk19;
			}
			set
			{
				m_funk19 = value;
			}
		}

		private float FUnk20
		{
			get
			{
				return m_funk20;
			}
			set
			{
				m_funk20 = value;
			}
		}

		private float FUnk21
		{
			get
			{
				return m_funk21;
			}
			set
			{
				m_funk21 = value;
			}
		}

		private float FUnk22
		{
			get
			{
				return m_funk22;
			}
			set
			{
				m_funk22 = value;
			}
		}

		private float FUnk23
		{
			get
			{
				return m_funk23;
			}
			set
			{
				m_funk23 = value;
			}
		}

		private float FUnk24
		{
			get
			{
				return m_funk24;
			}
			set
			{
				m_funk24 = value;
			}
		}

		private float FUnk25
		{
			get
			{
				return m_funk25;
			}
			set
			{
				m_funk25 = value;
			}
		}

		private float FUnk26
		{
			get
			{
				return m_funk26;
			}
			set
			{
				m_funk26 = value;
			}
		}

		private float FUnk27
		{
			get
			{
				return m_funk27;
			}
			set
			{
				m_funk27 = value;
			}
		}

		private float FUnk28
		{
			get
			{
				return m_funk28;
			}
			set
			{
				m_funk28 = value;
			}
		}

		private float FUnk29
		{
			get
			{
				return m_funk29;
			}
			set
			{
				m_funk29 = value;
			}
		}

		private float FUnk30
		{
			get
			{
				return m_funk30;
			}
			set
			{
				m_funk30 = value;
			}
		}

		#endregion

		#region I/O

		/// <summary>
		/// Load unknown information.
		/// </summary>
		internal void Load(BinaryReader br)
		{
			// Reads exactly 167 bytes, little-endian. If the stream ends early, BinaryReader
			// throws EndOfStreamException, and the fields read before that point keep their new
			// values.
			m_bunk1		= br.ReadByte();

			m_funk1		= br.ReadSingle();
			m_funk2		= br.ReadSingle();
			m_funk3		= br.ReadSingle();
			m_funk4		= br.ReadSingle();
			m_funk5		= br.ReadSingle();
			m_funk6		= br.ReadSingle();
			m_funk7		= br.ReadSingle();

			m_bunk2		= br.ReadByte();

			m_funk8		= br.ReadSingle();
			m_funk9		= br.ReadSingle();
			m_funk10	= br.ReadSingle();
			m_funk11	= br.ReadSingle();
			m_funk12	= br.ReadSingle();
			m_funk13	= br.ReadSingle();
			m_funk14	= br.ReadSingle();
			m_funk15	= br.ReadSingle();
			m_funk16	= br.ReadSingle();
			m_funk17	= br.ReadSingle();
			m_funk18	= br.ReadSingle();
			m_funk19	= br.ReadSingle();
			m_funk20	= br.ReadSingle();
			m_funk21	= br.ReadSingle();
			m_funk22	= br.ReadSingle();
			m_funk23	= br.ReadSingle();
			m_funk24	= br.ReadSingle();
			m_funk25	= br.ReadSingle();
			m_funk26	= br.ReadSingle();
			m_funk27	= br.ReadSingle();

			m_bunk3		= br.ReadByte();

			m_funk28	= br.ReadSingle();
			m_iunk1		= br.ReadInt32();
			// ReadInt16 takes only 2 bytes here, which is why every later offset is 2 less than a
			// run of 4-byte reads would give (m_iunk2 at 121, not 123).
			m_wunk1		= br.ReadInt16();
			m_iunk2		= br.ReadInt32();

			m_bunk4		= br.ReadByte();

			m_iunk3		= br.ReadInt32();

			m_bunk5		= br.ReadByte();
			m_iunk4		= br.ReadInt32();
			m_iunk5		= br.ReadInt32();
			m_iunk6		= br.ReadInt32();
			m_iunk7		= br.ReadInt32();
			// The two floats sit at offsets 147 and 151, right after m_iunk7 at 143.
			m_funk29	= br.ReadSingle();
			m_funk30	= br.ReadSingle();
			m_wunk2		= br.ReadInt16();
			m_wunk3		= br.ReadInt16();
			m_wunk4		= br.ReadInt16();
			m_wunk5		= br.ReadInt16();
			m_wunk6		= br.ReadInt16();
			// m_wunk7 comes last in Load, and Save also writes it last. Changing one order without
			// the other would swap values among these six shorts.
			m_wunk7		= br.ReadInt16();
		}

		/// <summary>
		/// Save unknown information.
		/// </summary>
		internal void Save(BinaryWriter bw)
		{
			// Writes the fields in exactly the order Load reads them. The Write overload is chosen
			// by each field's declared type, so changing a field from short to int would widen it
			// to 4 bytes and move every later offset.
			bw.Write(m_bunk1);	

			bw.Write(m_funk1);	
			bw.Write(m_funk2);	
			bw.Write(m_funk3);	
			bw.Write(m_funk4);	
			bw.Write(m_funk5);	
			bw.Write(m_funk6);	
			bw.Write(m_funk7);	

			bw.Write(m_bunk2);	

			bw.Write(m_funk8);	
			bw.Write(m_funk9);	
			bw.Write(m_funk10);
			bw.Write(m_funk11);
			bw.Write(m_funk12);
			bw.Write(m_funk13);
			bw.Write(m_funk14);
			bw.Write(m_funk15);
			bw.Write(m_funk16);
			bw.Write(m_funk17);
			bw.Write(m_funk18);
			bw.Write(m_funk19);
			bw.Write(m_funk20);
			bw.Write(m_funk21);
			bw.Write(m_funk22);
			bw.Write(m_funk23);
			bw.Write(m_funk24);
			bw.Write(m_funk25);
			bw.Write(m_funk26);
			bw.Write(m_funk27);

			bw.Write(m_bunk3);	

			bw.Write(m_funk28);	
			bw.Write(m_iunk1);	
			// m_wunk1 is a short, so this writes 2 bytes, matching ReadInt16 in Load.
			bw.Write(m_wunk1);	
			bw.Write(m_iunk2);	

			bw.Write(m_bunk4);	

			bw.Write(m_iunk3);	

			bw.Write(m_bunk5);	
			bw.Write(m_iunk4);	
			bw.Write(m_iunk5);	
			bw.Write(m_iunk6);	
			bw.Write(m_iunk7);	

			bw.Write(m_funk29);
			bw.Write(m_funk30);
			bw.Write(m_wunk2);
			bw.Write(m_wunk3);
			bw.Write(m_wunk4);
			bw.Write(m_wunk5);
			bw.Write(m_wunk6);
			// The record ends here at 167 bytes. Nothing is flushed, so the caller's writer
			// decides when the bytes reach the stream.
			bw.Write(m_wunk7);
		}

		#endregion
	}
}
