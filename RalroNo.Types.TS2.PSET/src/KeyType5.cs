/*
 * Holds one binary record as a struct whose fields are read and written in a fixed order, with
 * nested lists of floats and other collections. Load reads each field straight from the stream. It
 * allocates a fresh collection for every embedded list and reads each string as an Int32 length
 * that is passed to FX.GetString. Save writes the same sequence back, so the two must always
 * change together. Blank returns a Part1 whose arrays have the sizes Load reads and whose
 * collections are empty. Both structs are copied on assignment, while the arrays and collections
 * they point to are shared by every copy.
 */
using System.IO;


namespace RalroNo.Types.TS2
{
	/// <summary>
	/// Summary description for Part1.
	/// </summary>
	public struct Part1
	{
		ushort u1;    
		ushort u2;
		ushort u3;
		/// <summary>
		/// Load always reads exactly 22 singles here, starting at byte 6 of the record, after the
		/// three ushorts.
		/// </summary>
		float[]floatSet1;			// 22 floats long
		/// <summary>
		/// Stored as an Int32 count plus that many singles; with 6 + 22 × 4 = 94 bytes before it,
		/// its count prefix starts at byte 94.
		/// </summary>
		FloatCollection fc1;
		float u4;
		uint u5;
		ushort u6;
		FloatCollection fc2;
		float u7;
		FloatCollection fc4;
		float u8;
		float u9;			// default = 2 
		float u10;
		float u11;
		float u12;
		float u13;
		float u14;			// default = 1
		/// <summary>
		/// Typed byte, so Save picks the one-byte Write overload; changing the type would change
		/// the record length.
		/// </summary>
		byte u15;			// default = 1
		float u16;			// Inner Scale
		float u17;			// Outer Scale
		uint u18;
		uint u19;
		FloatCollection fc5;
		FloatCollection fc6;
		FloatCollection fc7;
		float u20;
		// fadein
		ThreeFloatCollection tfc1;
		float u21;
		float u22;
		float u23;		// Sim Seconds
		/// <summary>
		/// Stored as an Int32 length that Load hands to FX.GetString along with the reader.
		/// </summary>
		string desc;
		// 0 = enhanced fadein starting as " enhanced fadein (print time)
		// otherwise 0 everything
		ushort u24;	
		ushort u25;
		float u26;
		float u27;
		ushort u28;
		float u29;
		float u30;
		float u31;
		float u32;
		float u33;
		uint u34;
		// worldgeometry only
		float u35;		// Displace Map Scale u
		float u36;		// Displace Map Scale v
		// terrain only
		float u37;		// 3 if idle ( First / Sim / Town or Second / Sim / Town ) otherwise 0
		float u38;		// 1 if idle ( First / Sim / Town or Second / Sim / Town ) otherwise 0
		float u39;		// 0
		// variablenames changed from here!!!
		SevenFloatCollection sfc1;
		uint u40;
		/// <summary>
		/// Read and written by its own Load and Save, between u40 and str1.
		/// </summary>
		Part1aCollection p1a;
		string str1; // "raw LightDir (%5.3f, %5.3f, %5.3f)" Print Time
		// everything zero
		float u41;
		/// <summary>
		/// Load reads 16 bytes here, while Save writes whatever array is stored.
		/// </summary>
		byte[]byteSet;			// 16 bytes long
		uint u42;
		uint u43;
		float[]floatSet2;			// 9 floats long
		float u44;
		float u45;
		float u46;
		FloatCollection fc8;
		float u47;

		public ushort U1
		{
			get
			{
				return this.u1;
			}
			set
			{
				this.u1 = value;
			}
		}
		public ushort U2
		{
			get
			{
				return this.u2;
			}
			set
			{
				this.u2 = value;
			}
		}
		public ushort U3
		{
			get
			{
				return this.u3;
			}
			set
			{
				this.u3 = value;
			}
		}
		/// <summary>
		/// The setter keeps the caller's array itself; Save writes all its elements but Load reads
		/// 22, so any other length misaligns every later field on reload.
		/// </summary>
		public float[] FloatSet1
		{
			get
			{
				return this.floatSet1;
			}
			set
			{
				this.floatSet1 = value;
			}
		}
		/// <summary>
		/// Returns the shared collection, so items added through it change this record and every
		/// copy of the struct.
		/// </summary>
		public FloatCollection Fc1
		{
			get
			{
				return this.fc1;
			}
			set
			{
				this.fc1 = value;
			}
		}
		public float U4
		{
			get
			{
				return this.u4;
			}
			set
			{
				this.u4 = value;
			}
		}
		public uint U5
		{
			get
			{
				return this.u5;
			}
			set
			{
				this.u5 = value;
			}
		}
		public ushort U6
		{
			get
			{
				return this.u6;
			}
			set
			{
				this.u6 = value;
			}
		}
		public FloatCollection Fc2
		{
			get
			{
				return this.fc2;
			}
			set
			{
				this.fc2 = value;
			}
		}
		public float U7
		{
			get
			{
				return this.u7;
			}
			set
			{
				this.u7 = value;
			}
		}
		public FloatCollection Fc4
		{
			get
			{
				return this.fc4;
			}
			set
			{
				this.fc4 = value;
			}
		}
		public float U8
		{
			get
			{
				return this.u8;
			}
			set
			{
				this.u8 = value;
			}
		}
		public float U9
		{
			get
			{
				return this.u9;
			}
			set
			{
				this.u9 = value;
			}
		}
		public float U10
		{
			get
			{
				return this.u10;
			}
			set
			{
				this.u10 = value;
			}
		}
		public float U11
		{
			get
			{
				return this.u11;
			}
			set
			{
				this.u11 = value;
			}
		}
		public float U12
		{
			get
			{
				return this.u12;
			}
			set
			{
				this.u12 = value;
			}
		}
		public float U13
		{
			get
			{
				return this.u13;
			}
			set
			{
				this.u13 = value;
			}
		}
		public float U14
		{
			get
			{
				return this.u14;
			}
			set
			{
				this.u14 = value;
			}
		}
		public byte U15
		{
			get
			{
				return this.u15;
			}
			set
			{
				this.u15 = value;
			}
		}
		public float U16
		{
			get
			{
				return this.u16;
			}
			set
			{
				this.u16 = value;
			}
		}
		public float U17
		{
			get
			{
				return this.u17;
			}
			set
			{
				this.u17 = value;
			}
		}
		public uint U18
		{
			get
			{
				return this.u18;
			}
			set
			{
				this.u18 = value;
			}
		}
		public uint U19
		{
			get
			{
				return this.u19;
			}
			set
			{
				this.u19 = value;
			}
		}
		public FloatCollection Fc5
		{
			get
			{
				return this.fc5;
			}
			set
			{
				this.fc5 = value;
			}
		}
		public FloatCollection Fc6
		{
			get
			{
				return this.fc6;
			}
			set
			{
				this.fc6 = value;
			}
		}
		public FloatCollection Fc7
		{
			get
			{
				return this.fc7;
			}
			set
			{
				this.fc7 = value;
			}
		}
		public float U20
		{
			get
			{
				return this.u20;
			}
			set
			{
				this.u20 = value;
			}
		}
		public ThreeFloatCollection Tfc1
		{
			get
			{
				return this.tfc1;
			}
			set
			{
				this.tfc1 = value;
			}
		}
		public float U21
		{
			get
			{
				return this.u21;
			}
			set
			{
				this.u21 = value;
			}
		}
		public float U22
		{
			get
			{
				return this.u22;
			}
			set
			{
				this.u22 = value;
			}
		}
		public float U23
		{
			get
			{
				return this.u23;
			}
			set
			{
				this.u23 = value;
			}
		}
		public string Desc
		{
			get
			{
				return this.desc;
			}
			set
			{
				this.desc = value;
			}
		}
		public ushort U24
		{
			get
			{
				return this.u24;
			}
			set
			{
				this.u24 = value;
			}
		}
		public ushort U25
		{
			get
			{
				return this.u25;
			}
			set
			{
				this.u25 = value;
			}
		}
		public float U26
		{
			get
			{
				return this.u26;
			}
			set
			{
				this.u26 = value;
			}
		}
		public float U27
		{
			get
			{
				return this.u27;
			}
			set
			{
				this.u27 = value;
			}
		}
		public ushort U28
		{
			get
			{
				return this.u28;
			}
			set
			{
				this.u28 = value;
			}
		}
		public float U29
		{
			get
			{
				return this.u29;
			}
			set
			{
				this.u29 = value;
			}
		}
		public float U30
		{
			get
			{
				return this.u30;
			}
			set
			{
				this.u30 = value;
			}
		}
		public float U31
		{
			get
			{
				return this.u31;
			}
			set
			{
				this.u31 = value;
			}
		}
		public float U32
		{
			get
			{
				return this.u32;
			}
			set
			{
				this.u32 = value;
			}
		}
		public float U33
		{
			get
			{
				return this.u33;
			}
			set
			{
				this.u33 = value;
			}
		}
		public uint U34
		{
			get
			{
				return this.u34;
			}
			set
			{
				this.u34 = value;
			}
		}
		public float U35
		{
			get
			{
				return this.u35;
			}
			set
			{
				this.u35 = value;
			}
		}
		public float U36
		{
			get
			{
				return this.u36;
			}
			set
			{
				this.u36 = value;
			}
		}
		public float U37
		{
			get
			{
				return this.u37;
			}
			set
			{
				this.u37 = value;
			}
		}
		public float U38
		{
			get
			{
				return this.u38;
			}
			set
			{
				this.u38 = value;
			}
		}
		public float U39
		{
			get
			{
				return this.u39;
			}
			set
			{
				this.u39 = value;
			}
		}
		#region FIXED according to tsrevolution

		public SevenFloatCollection Sfc1
		{
			get
			{
				return this.sfc1;
			}
			set
			{
				this.sfc1 = value;
			}
		}
		public uint U40
		{
			get
			{
				return this.u40;
			}
			set
			{
				this.u40 = value;
			}
		}
		/// <summary>
		/// Replacing the collection here also replaces what Save writes between u40 and str1.
		/// </summary>
		public Part1aCollection P1a
		{
			get
			{
				return this.p1a;
			}
			set
			{
				this.p1a = value;
			}
		}
		public string Str1
		{
			get
			{
				return this.str1;
			}
			set
			{
				this.str1 = value;
			}
		}
		public float U41
		{
			get
			{
				return this.u41;
			}
			set
			{
				this.u41 = value;
			}
		}
		/// <summary>
		/// Must hold 16 bytes to round-trip, since Save writes the whole array without a length and
		/// Load reads 16.
		/// </summary>
		public byte[] ByteSet
		{
			get
			{
				return this.byteSet;
			}
			set
			{
				this.byteSet = value;
			}
		}
		public uint U42
		{
			get
			{
				return this.u42;
			}
			set
			{
				this.u42 = value;
			}
		}
		public uint U43
		{
			get
			{
				return this.u43;
			}
			set
			{
				this.u43 = value;
			}
		}
		/// <summary>
		/// Like FloatSet1, except that Load reads 9 singles.
		/// </summary>
		public float[] FloatSet2
		{
			get
			{
				return this.floatSet2;
			}
			set
			{
				this.floatSet2 = value;
			}
		}
		public float U44
		{
			get
			{
				return this.u44;
			}
			set
			{
				this.u44 = value;
			}
		}
		public float U45
		{
			get
			{
				return this.u45;
			}
			set
			{
				this.u45 = value;
			}
		}
		public float U46
		{
			get
			{
				return this.u46;
			}
			set
			{
				this.u46 = value;
			}
		}
		public FloatCollection Fc8
		{
			get
			{
				return this.fc8;
			}
			set
			{
				this.fc8 = value;
			}
		}
		public float U47
		{
			get
			{
				return this.u47;
			}
			set
			{
				this.u47 = value;
			}
		}
		#endregion
		// note that we need NULL defaults ... 
		public static Part1 Blank
		{
			get
			{
				// Array sizes match what Load reads (22 and 9 singles, 16 bytes) and each
				// collection starts empty; desc and str1 keep the default null.
				Part1 p = new Part1();
				p.floatSet1 = new float[22];
				p.floatSet1.Initialize();
				p.floatSet2 = new float[9];
				p.floatSet2.Initialize();
				p.fc1 = new FloatCollection();
				p.fc2 = new FloatCollection();
				p.fc4 = new FloatCollection();
				p.fc5 = new FloatCollection();
				p.fc6 = new FloatCollection();
				p.fc7 = new FloatCollection();
				p.fc8 = new FloatCollection();
				p.tfc1 = new ThreeFloatCollection();
				p.sfc1 = new SevenFloatCollection();
				p.p1a = new Part1aCollection();
				p.byteSet = new byte[16];
				p.byteSet.Initialize();
				return p;
			}
		}

		#region Internal
		/// <summary>
		/// Fills the variable it is called on, so calling it on a copy, such as one a property
		/// getter returns, fills only that copy. If the stream ends early a reader call throws
		/// EndOfStreamException, and the fields read before it stay overwritten.
		/// </summary>
		internal void Load(BinaryReader br)
		{
			// Reused for the two string length prefixes, desc and then str1.
			int count = 0;
			this.u1 = br.ReadUInt16();
			this.u2 = br.ReadUInt16();
			this.u3 = br.ReadUInt16();
			// A fixed run of 22 singles with no count, unlike the FloatCollections that follow.
			this.floatSet1 = new float[22];
			for (int i = 0; i < 22; i++)
				this.floatSet1[i] = br.ReadSingle();
			// Each list gets a new collection because FloatCollection.Load appends; loading into a
			// reused Part1 would otherwise add onto the old items.
			this.fc1 = new FloatCollection();
			this.fc1.Load(br);
			this.u4 = br.ReadSingle();
			this.u5 = br.ReadUInt32();
			this.u6 = br.ReadUInt16();
			this.fc2 = new FloatCollection();
			this.fc2.Load(br);
			this.u7 = br.ReadSingle();
			this.fc4 = new FloatCollection();
			this.fc4.Load(br);
			this.u8 = br.ReadSingle();
			this.u9 = br.ReadSingle();
			this.u10 = br.ReadSingle();
			this.u11 = br.ReadSingle();
			this.u12 = br.ReadSingle();
			this.u13 = br.ReadSingle();
			this.u14 = br.ReadSingle();
			this.u15 = br.ReadByte();
			this.u16 = br.ReadSingle();
			this.u17 = br.ReadSingle();
			this.u18 = br.ReadUInt32();
			this.u19 = br.ReadUInt32();
			this.fc5 = new FloatCollection();
			this.fc5.Load(br);
			this.fc6 = new FloatCollection();
			this.fc6.Load(br);
			this.fc7 = new FloatCollection();
			this.fc7.Load(br);
			this.u20 = br.ReadSingle();
			// Its layout comes from ThreeFloatCollection's own Load, and Save calls the matching
			// Save at the same place.
			this.tfc1 = new ThreeFloatCollection();
			this.tfc1.Load(br);
			this.u21 = br.ReadSingle();
			this.u22 = br.ReadSingle();
			this.u23 = br.ReadSingle();
			// The prefix is read here as an Int32, and FX.GetString reads the text for that count.
			count = br.ReadInt32();
			this.desc = FX.GetString(br, count);
			this.u24 = br.ReadUInt16();
			this.u25 = br.ReadUInt16();
			this.u26 = br.ReadSingle();
			this.u27 =  br.ReadSingle();
			this.u28 = br.ReadUInt16();
			this.u29  = br.ReadSingle();
			this.u30 = br.ReadSingle();
			this.u31 = br.ReadSingle();
			this.u32 = br.ReadSingle();
			this.u33 = br.ReadSingle();
			this.u34 = br.ReadUInt32();
			this.u35 = br.ReadSingle();
			this.u36 = br.ReadSingle();
			this.u37 = br.ReadSingle();
			this.u38 = br.ReadSingle();
			this.u39 = br.ReadSingle();
			#region FIXED according to tsrevolution

			// From here on the order must match Save's second block field for field.
			this.sfc1 = new SevenFloatCollection();
			this.sfc1.Load(br);
			this.u40 = br.ReadUInt32();
			this.p1a = new Part1aCollection();
			this.p1a.Load(br);
			count = br.ReadInt32();
			this.str1 = FX.GetString(br, count);
			this.u41 = br.ReadSingle();
			// ReadBytes returns fewer than 16 bytes when the stream ends; the next read then
			// throws.
			this.byteSet = br.ReadBytes(16);
			this.u42 = br.ReadUInt32();
			this.u43 = br.ReadUInt32();
			// A new 9-element array each time, so the array a caller set earlier is not written
			// into.
			this.floatSet2 = new float[9];
			for (int i = 0; i < 9; i++)
				this.floatSet2[i] = br.ReadSingle();
			this.u44 = br.ReadSingle();
			this.u45 = br.ReadSingle();
			this.u46 = br.ReadSingle();
			this.fc8 = new FloatCollection();
			this.fc8.Load(br);
			this.u47 = br.ReadSingle();
			#endregion
		}
		/// <summary>
		/// Mirrors Load. Each field's C# type picks the Write overload and so its byte size: ushort
		/// 2, byte 1, float and uint 4. Arrays go out at their current lengths with no prefix.
		/// </summary>
		internal void Save(BinaryWriter bw)
		{
			bw.Write(this.u1);
			bw.Write(this.u2);
			bw.Write(this.u3);
			// Writes floatSet1.Length singles; only a 22-element array matches what Load reads.
			for (int i = 0; i < this.floatSet1.Length; i++)
				bw.Write(this.floatSet1[i]);
			this.fc1.Save(bw);
			bw.Write(this.u4);
			bw.Write(this.u5);
			bw.Write(this.u6);
			this.fc2.Save(bw);
			bw.Write(this.u7);
			this.fc4.Save(bw);
			bw.Write(this.u8);
			bw.Write(this.u9);
			bw.Write(this.u10);
			bw.Write(this.u11);
			bw.Write(this.u12);
			bw.Write(this.u13);
			bw.Write(this.u14);
			bw.Write(this.u15);
			bw.Write(this.u16);
			bw.Write(this.u17);
			bw.Write(this.u18);
			bw.Write(this.u19);
			this.fc5.Save(bw);
			this.fc6.Save(bw);
			this.fc7.Save(bw);
			bw.Write(this.u20);
			this.tfc1.Save(bw);
			bw.Write(this.u21);
			bw.Write(this.u22);
			bw.Write(this.u23);
			// The character count becomes the Int32 prefix that Load reads back before calling
			// FX.GetString.
			bw.Write(this.desc.Length);
			FX.PutString(bw, this.desc);
			bw.Write(this.u24);
			bw.Write(this.u25);
			bw.Write(this.u26);
			bw.Write(this.u27);
			bw.Write(this.u28);
			bw.Write(this.u29);
			bw.Write(this.u30);
			bw.Write(this.u31);
			bw.Write(this.u32);
			bw.Write(this.u33);
			bw.Write(this.u34);
			bw.Write(this.u35);
			bw.Write(this.u36);
			bw.Write(this.u37);
			bw.Write(this.u38);
			bw.Write(this.u39);
			#region FIXED according to tsrevolution

			this.sfc1.Save(bw);
			bw.Write(this.u40);
			this.p1a.Save(bw);
			// Same layout as desc: the Int32 character count, then FX.PutString.
			bw.Write(this.str1.Length);
			FX.PutString(bw, this.str1);
			bw.Write(this.u41);
			// Every byte of the array goes out with no length, so it must be 16 long for Load to
			// line up.
			bw.Write(this.byteSet);
			bw.Write(this.u42);
			bw.Write(this.u43);
			// Writes floatSet2.Length singles, and Load expects 9.
			for (int i = 0; i < this.floatSet2.Length; i++)
				bw.Write(this.floatSet2[i]);
			bw.Write(this.u44);
			bw.Write(this.u45);
			bw.Write(this.u46);
			this.fc8.Save(bw);
			bw.Write(this.u47);
			#endregion
		}
		#endregion
	}
	/// <summary>
	/// Summary description for Part1a.
	/// </summary>
	public struct Part1a
	{
		uint u1; // 0
		string str1; // length 2

		float u2;
		float u3;
		float u4;
		float u5;
		float u6;
		float u7;
		float u8;
		float u9;
		float u10;
		float u11;
		float u12;
		float u13;
		float u14;
		uint u15;
		string str2;		// length 3

		public uint U1
		{
			get
			{
				return this.u1;
			}
			set
			{
				this.u1 = value;
			}
		}
		public string Str1
		{
			get
			{
				return this.str1;
			}
			set
			{
				this.str1 = value;
			}
		}
		public float U2
		{
			get
			{
				return this.u2;
			}
			set
			{
				this.u2 = value;
			}
		}
		public float U3
		{
			get
			{
				return this.u3;
			}
			set
			{
				this.u3 = value;
			}
		}
		public float U4
		{
			get
			{
				return this.u4;
			}
			set
			{
				this.u4 = value;
			}
		}
		public float U5
		{
			get
			{
				return this.u5;
			}
			set
			{
				this.u5 = value;
			}
		}
		public float U6
		{
			get
			{
				return this.u6;
			}
			set
			{
				this.u6 = value;
			}
		}
		public float U7
		{
			get
			{
				return this.u7;
			}
			set
			{
				this.u7 = value;
			}
		}
		public float U8
		{
			get
			{
				return this.u8;
			}
			set
			{
				this.u8 = value;
			}
		}
		public float U9
		{
			get
			{
				return this.u9;
			}
			set
			{
				this.u9 = value;
			}
		}
		public float U10
		{
			get
			{
				return this.u10;
			}
			set
			{
				this.u10 = value;
			}
		}
		public float U11
		{
			get
			{
				return this.u11;
			}
			set
			{
				this.u11 = value;
			}
		}
		public float U12
		{
			get
			{
				return this.u12;
			}
			set
			{
				this.u12 = value;
			}
		}
		public float U13
		{
			get
			{
				return this.u13;
			}
			set
			{
				this.u13 = value;
			}
		}
		public float U14
		{
			get
			{
				return this.u14;
			}
			set
			{
				this.u14 = value;
			}
		}
		public uint U15
		{
			get
			{
				return this.u15;
			}
			set
			{
				this.u15 = value;
			}
		}
		public string Str2
		{
			get
			{
				return this.str2;
			}
			set
			{
				this.str2 = value;
			}
		}
		public static Part1a Blank
		{
			get
			{
				// All numbers are zero and both strings are null in the default struct.
				Part1a pa = new Part1a();
				// nothing to do ...
				return pa;
			}
		}

		#region Internal
		/// <summary>
		/// Reads a uint, a prefixed string, thirteen singles u2 to u14, a uint and a second
		/// prefixed string: 4 + 4 + 52 + 4 + 4 = 68 fixed bytes plus whatever FX.GetString consumes
		/// for the two strings.
		/// </summary>
		internal void Load(BinaryReader br)
		{
			this.u1 = br.ReadUInt32();
			// Reused for str2's prefix further down.
			int count = br.ReadInt32();
			this.str1 = FX.GetString(br, count);
			this.u2 = br.ReadSingle();
			this.u3 = br.ReadSingle();
			this.u4 = br.ReadSingle();
			this.u5 = br.ReadSingle();
			this.u6 = br.ReadSingle();
			this.u7 = br.ReadSingle();
			this.u8 = br.ReadSingle();
			this.u9 = br.ReadSingle();
			this.u10 = br.ReadSingle();
			this.u11 = br.ReadSingle();
			this.u12 = br.ReadSingle();
			this.u13 = br.ReadSingle();
			this.u14 = br.ReadSingle();
			this.u15 = br.ReadUInt32();
			count = br.ReadInt32();
			this.str2 = FX.GetString(br, count);
		}
		/// <summary>
		/// Same order as Load; each string goes out as its character count followed by
		/// FX.PutString.
		/// </summary>
		internal void Save(BinaryWriter bw)
		{
			bw.Write(this.u1);
			bw.Write(this.str1.Length);
			FX.PutString(bw, this.str1);
			bw.Write(this.u2);
			bw.Write(this.u3);
			bw.Write(this.u4);
			bw.Write(this.u5);
			bw.Write(this.u6);
			bw.Write(this.u7);
			bw.Write(this.u8);
			bw.Write(this.u9);
			bw.Write(this.u10);
			bw.Write(this.u11);
			bw.Write(this.u12);
			bw.Write(this.u13);
			bw.Write(this.u14);
			bw.Write(this.u15);
			bw.Write(this.str2.Length);
			FX.PutString(bw, this.str2);
		}
		#endregion
	}
}
