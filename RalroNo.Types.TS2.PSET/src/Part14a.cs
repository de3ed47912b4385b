/*
 * Holds one binary record: a length-prefixed description followed by twenty-five numeric fields,
 * each exposed through a plain get/set property. Load and Save work on a caller's BinaryReader or
 * BinaryWriter already positioned at the record and leave it just past the record, so records can
 * follow one another in one stream. The two methods must list the fields in the same order with
 * the same types, because nothing in the data marks where one field ends. Because Part14a is a
 * struct, Load fills only the variable it is called on; calling it on a copy, such as one returned
 * by a property, leaves the stored record unchanged.
 */
using System.IO;
using System.Text;

namespace RalroNo.Types.TS2
{
	/// <summary>
	/// Binary record made of a length-prefixed description and then fixed fields: ushort, fourteen
	/// floats, ushort, six floats, uint, two floats, uint.
	/// </summary>
	public struct Part14a
	{
		#region Member Variables
		/// <summary>
		/// The only field of variable size; its length decides where every later field starts in
		/// the stream.
		/// </summary>
		private string desc;
		/// <summary>
		/// Two bytes, unlike the four-byte floats that follow it.
		/// </summary>
		private ushort u1;
		private float u2;
		private float u3;
		private float u4;
		private float u5;
		private float u6;
		private float u7;
		private float u8;
		private float u9;
		private float u10;
		private float u11;
		private float u12;
		private float u13;
		private float u14;
		private float u15;
		private ushort u16;
		private float u17;
		private float u18;
		private float u19;
		private float u20;
		private float u21;
		private float u22;
		/// <summary>
		/// Read and written as an unsigned integer; swapping it for a float would keep the size but
		/// change the value read from the same four bytes.
		/// </summary>
		private uint u23;
		private float u24;
		private float u25;
		private uint u26;
		#endregion

		#region Properties
		/// <summary>
		/// Save writes the length of whatever string is set here, so changing Desc changes the
		/// record's size on disk.
		/// </summary>
		public string Desc
		{
			get
			{
				return desc;
			}
			set
			{
				desc = value;
			}
		}

		public ushort U1
		{
			get
			{
				return u1;
			}
			set
			{
				u1 = value;
			}
		}

		public float U2
		{
			get
			{
				return u2;
			}
			set
			{
				u2 = value;
			}
		}

		public float U3
		{
			get
			{
				return u3;
			}
			set
			{
				u3 = value;
			}
		}

		public float U4
		{
			get
			{
				return u4;
			}
			set
			{
				u4 = value;
			}
		}

		public float U5
		{
			get
			{
				return u5;
			}
			set
			{
				u5 = value;
			}
		}

		public float U6
		{
			get
			{
				return u6;
			}
			set
			{
				u6 = value;
			}
		}

		public float U7
		{
			get
			{
				return u7;
			}
			set
			{
				u7 = value;
			}
		}

		public float U8
		{
			get
			{
				return u8;
			}
			set
			{
				u8 = value;
			}
		}

		public float U9
		{
			get
			{
				return u9;
			}
			set
			{
				u9 = value;
			}
		}

		public float U10
		{
			get
			{
				return u10;
			}
			set
			{
				u10 = value;
			}
		}

		public float U11
		{
			get
			{
				return u11;
			}
			set
			{
				u11 = value;
			}
		}

		public float U12
		{
			get
			{
				return u12;
			}
			set
			{
				u12 = value;
			}
		}


		public float U13
		{
			get
			{
				return u13;
			}
			set
			{
				u13 = value;
			}
		}

		public float U14
		{
			get
			{
				return u14;
			}
			set
			{
				u14 = value;
			}
		}

		public float U15
		{
			get
			{
				return u15;
			}
			set
			{
				u15 = value;
			}
		}

		public ushort U16
		{
			get
			{
				return u16;
			}
			set
			{
				u16 = value;
			}
		}

		public float U17
		{
			get
			{
				return u17;
			}
			set
			{
				u17 = value;
			}
		}

		public float U18
		{
			get
			{
				return u18;
			}
			set
			{
				u18 = value;
			}
		}

		public float U19
		{
			get
			{
				return u19;
			}
			set
			{
				u19 = value;
			}
		}

		public float U20
		{
			get
			{
				return u20;
			}
			set
			{
				u20 = value;
			}
		}

		public float U21
		{
			get
			{
				return u21;
			}
			set
			{
				u21 = value;
			}
		}

		public float U22
		{
			get
			{
				return u22;
			}
			set
			{
				u22 = value;
			}
		}


		public uint U23
		{
			get
			{
				return u23;
			}
			set
			{
				u23 = value;
			}
		}

		public float U24
		{
			get
			{
				return u24;
			}
			set
			{
				u24 = value;
			}
		}

		public float U25
		{
			get
			{
				return u25;
			}
			set
			{
				u25 = value;
			}
		}

		public uint U26
		{
			get
			{
				return u26;
			}
			set
			{
				u26 = value;
			}
		}

		/// <summary>
		/// Blank leaves Desc null. Set it before Save, because Save reads desc.Length.
		/// </summary>
		public static Part14a Blank
		{
			get
			{
				return new Part14a();
			}
		}
		#endregion

		#region Constructors / Destructors		
		#endregion

		#region Public Methods
		#endregion

		#region Private Methods
		#endregion

		#region Import Export Methods
		/// <summary>
		/// Layout is a 4-byte length, the description, then 100 fixed bytes: 2 + 14*4 + 2 + 6*4 + 4
		/// + 2*4 + 4.
		/// </summary>
		internal void Load(System.IO.BinaryReader br)
		{
			// The prefix is passed straight to FX.GetString as the count to read.
			int le = br.ReadInt32();
			desc = FX.GetString(br, le);
			u1 = br.ReadUInt16();
			u2 = br.ReadSingle();
			u3 = br.ReadSingle();
			u4 = br.ReadSingle();
			u5 = br.ReadSingle();
			u6 = br.ReadSingle();
			u7 = br.ReadSingle();
			u8 = br.ReadSingle();
			u9 = br.ReadSingle();
			u10 = br.ReadSingle();
			u11 = br.ReadSingle();
			u12 = br.ReadSingle();
			u13 = br.ReadSingle();
			u14 = br.ReadSingle();
			u15 = br.ReadSingle();
			// This ushort sits between the two float runs. Changing its type would shift every
			// later field by two bytes.
			u16 = br.ReadUInt16();
			// Six floats, u17 to u22, make 24 bytes.
			u17 = br.ReadSingle();
			u18 = br.ReadSingle();
			u19 = br.ReadSingle();
			u20 = br.ReadSingle();
			u21 = br.ReadSingle();
			u22 = br.ReadSingle();
			u23 = br.ReadUInt32();
			u24 = br.ReadSingle();
			u25 = br.ReadSingle();
			// The last fixed field; after it the reader stands at the first byte after this
			// record.
			u26 = br.ReadUInt32();
		}

		internal void Save(System.IO.BinaryWriter bw)
		{
			// The prefix is desc.Length, the character count. Reading it back depends on
			// FX.PutString writing exactly that many units.
			bw.Write(desc.Length);
			FX.PutString(bw, desc);
			// BinaryWriter.Write picks its overload from each field's declared type, so the ushort
			// fields take two bytes and the float and uint fields four, mirroring the Read calls
			// in Load.
			bw.Write(u1);
			bw.Write(u2);
			bw.Write(u3);
			bw.Write(u4);
			bw.Write(u5);
			bw.Write(u6);
			bw.Write(u7);
			bw.Write(u8);
			bw.Write(u9);
			bw.Write(u10);
			bw.Write(u11);
			bw.Write(u12);
			bw.Write(u13);
			bw.Write(u14);
			bw.Write(u15);
			// Written as a ushort because u16 is declared ushort; the Load side must stay
			// ReadUInt16 to match.
			bw.Write(u16);
			bw.Write(u17);
			bw.Write(u18);
			bw.Write(u19);
			bw.Write(u20);
			bw.Write(u21);
			bw.Write(u22);
			bw.Write(u23);
			bw.Write(u24);
			bw.Write(u25);
			bw.Write(u26);
		}
		#endregion

	}
}
