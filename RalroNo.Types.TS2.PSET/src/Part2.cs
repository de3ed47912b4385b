/*
 * Holds one binary record made of scalar fields, a length-prefixed string and several nested
 * collections, and moves it to and from a stream with BinaryReader and BinaryWriter. Load fills
 * the fields in a fixed sequence, building each nested collection fresh and letting it read its
 * own part of the stream. Save writes the same fields in the same sequence and hands each
 * collection the writer. The two methods are the only definition of the layout, so they must stay
 * in lockstep: any field that is added, removed, retyped or moved has to change in both. Blank
 * gives a starting value whose collections are constructed rather than left at their defaults.
 */
using System.IO;

namespace RalroNo.Types.TS2
{
	/// <summary>
	/// Being a struct, Part2 is copied on assignment and when returned from a property. Load, or a
	/// property setter, called on such a copy leaves the original untouched, and the default value
	/// has desc set to null.
	/// </summary>
	public struct Part2
	{
		#region Attributes

		/// <summary>
		/// Declaration order here has no effect on the stream; only the sequence in Load and Save
		/// fixes the layout. Each field's C# type picks the reader and writer overload and so its
		/// width: uint is 4 bytes, ushort 2, float 4 and byte 1, all little-endian.
		/// </summary>
		private uint u1;
		private ushort u2;
		private uint u3;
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
		private float u16;
		private float u17;
		private float u18;
		private float u19;
		private float u20;
		private float u21;
		private float u22;
		private float u23;
		private float u24;
		private float u25;
		private FloatCollection fc1;
		private float u28;
		private uint u29;
		private FloatCollection fc2;
		private float u32;
		private uint u33;
		private float u34;
		private uint u35;
		private FloatCollection fc3;
		private float u38;
		private uint u39;
		private ThreeFloatCollection tfc;
		private uint u44;
		private uint u45;
		private uint u46;
		private FloatCollection fc4;
		private uint u47;
		/// <summary>
		/// Must be non-null before Save, because Save reads desc.Length.
		/// </summary>
		private string desc;
		/// <summary>
		/// Takes a single byte in the stream; widening its type would shift every later field by
		/// the extra bytes.
		/// </summary>
		private byte u48;
		private float u49;
		private float u50;
		private float u52;
		private uint u53;
		private float u54;
		private float u55;
		private float u56;
		private float u57;
		private float u58;
		private uint u59;
		private SevenFloatCollection sfc1;
		private uint u61;
		private Part1aCollection p1a;
		private float u63;
		private float u64;
		private float u65;
		private float u66;
		private float u67;
		private uint u68;
		private uint u69;
		private float u70;
		private float u71;
		private float u72;
		private float u73;
		private float u74;
		private float u75;
		private float u76;
		private float u77;
		private float u78;
		private float u79;
		private float u80;
		private float u81;
		private float u82;
		private float u83;
		private float u84;
		private uint u85;
		private uint u86;
		private float u87;
		private float u88;
		private float u89;
		private float u90;
		private uint u91;
		private uint u92;
		private uint u93;
		private uint u94;
		private float u95;
		private FloatCollection fc5;
		private float u97;
		private SevenFloatCollection sfc2;
		private float u99;

		#endregion Attributes

		#region Accessors

		/// <summary>
		/// Accessors are plain pass-throughs with no validation, so any value, NaN floats included,
		/// is stored and written back as is.
		/// </summary>
		public uint U1 { get => u1; set => u1 = value; }
		public ushort U2 { get => u2; set => u2 = value; }
		public uint U3 { get => u3; set => u3 = value; }
		public float U4 { get => u4; set => u4 = value; }
		public float U5 { get => u5; set => u5 = value; }
		public float U6 { get => u6; set => u6 = value; }
		public float U7 { get => u7; set => u7 = value; }
		public float U8 { get => u8; set => u8 = value; }
		public float U9 { get => u9; set => u9 = value; }
		public float U10 { get => u10; set => u10 = value; }
		public float U11 { get => u11; set => u11 = value; }
		public float U12 { get => u12; set => u12 = value; }
		public float U13 { get => u13; set => u13 = value; }
		public float U14 { get => u14; set => u14 = value; }
		public float U15 { get => u15; set => u15 = value; }
		public float U16 { get => u16; set => u16 = value; }
		public float U17 { get => u17; set => u17 = value; }
		public float U18 { get => u18; set => u18 = value; }
		public float U19 { get => u19; set => u19 = value; }
		public float U20 { get => u20; set => u20 = value; }
		public float U21 { get => u21; set => u21 = value; }
		public float U22 { get => u22; set => u22 = value; }
		public float U23 { get => u23; set => u23 = value; }
		public float U24 { get => u24; set => u24 = value; }
		public float U25 { get => u25; set => u25 = value; }
		public FloatCollection Fc1 { get => fc1; set => fc1 = value; }
		public float U28 { get => u28; set => u28 = value; }
		public uint U29 { get => u29; set => u29 = value; }
		public FloatCollection Fc2 { get => fc2; set => fc2 = value; }
		public float U32 { get => u32; set => u32 = value; }
		public uint U33 { get => u33; set => u33 = value; }
		public float U34 { get => u34; set => u34 = value; }
		public uint U35 { get => u35; set => u35 = value; }
		public FloatCollection Fc3 { get => fc3; set => fc3 = value; }
		public float U38 { get => u38; set => u38 = value; }
		public uint U39 { get => u39; set => u39 = value; }
		public ThreeFloatCollection Tfc { get => tfc; set => tfc = value; }
		public uint U44 { get => u44; set => u44 = value; }
		public uint U45 { get => u45; set => u45 = value; }
		public uint U46 { get => u46; set => u46 = value; }
		public FloatCollection Fc4 { get => fc4; set => fc4 = value; }
		public uint U47 { get => u47; set => u47 = value; }
		public string Desc { get => desc; set => desc = value; }
		public byte U48 { get => u48; set => u48 = value; }
		public float U49 { get => u49; set => u49 = value; }
		public float U50 { get => u50; set => u50 = value; }
		public float U52 { get => u52; set => u52 = value; }
		public uint U53 { get => u53; set => u53 = value; }
		public float U54 { get => u54; set => u54 = value; }
		public float U55 { get => u55; set => u55 = value; }
		public float U56 { get => u56; set => u56 = value; }
		public float U57 { get => u57; set => u57 = value; }
		public float U58 { get => u58; set => u58 = value; }
		public uint U59 { get => u59; set => u59 = value; }
		public SevenFloatCollection Sfc1 { get => sfc1; set => sfc1 = value; }
		public uint U61 { get => u61; set => u61 = value; }
		public Part1aCollection P1a { get => p1a; set => p1a = value; }
		public float U63 { get => u63; set => u63 = value; }
		public float U64 { get => u64; set => u64 = value; }
		public float U65 { get => u65; set => u65 = value; }
		public float U66 { get => u66; set => u66 = value; }
		public float U67 { get => u67; set => u67 = value; }
		public uint U68 { get => u68; set => u68 = value; }
		public uint U69 { get => u69; set => u69 = value; }
		public float U70 { get => u70; set => u70 = value; }
		public float U71 { get => u71; set => u71 = value; }
		public float U72 { get => u72; set => u72 = value; }
		public float U73 { get => u73; set => u73 = value; }
		public float U74 { get => u74; set => u74 = value; }
		public float U75 { get => u75; set => u75 = value; }
		public float U76 { get => u76; set => u76 = value; }
		public float U77 { get => u77; set => u77 = value; }
		public float U78 { get => u78; set => u78 = value; }
		public float U79 { get => u79; set => u79 = value; }
		public float U80 { get => u80; set => u80 = value; }
		public float U81 { get => u81; set => u81 = value; }
		public float U82 { get => u82; set => u82 = value; }
		public float U83 { get => u83; set => u83 = value; }
		public float U84 { get => u84; set => u84 = value; }
		public uint U85 { get => u85; set => u85 = value; }
		public uint U86 { get => u86; set => u86 = value; }
		public float U87 { get => u87; set => u87 = value; }
		public float U88 { get => u88; set => u88 = value; }
		public float U89 { get => u89; set => u89 = value; }
		public float U90 { get => u90; set => u90 = value; }
		public uint U91 { get => u91; set => u91 = value; }
		public uint U92 { get => u92; set => u92 = value; }
		public uint U93 { get => u93; set => u93 = value; }
		public uint U94 { get => u94; set => u94 = value; }
		public float U95 { get => u95; set => u95 = value; }
		public FloatCollection Fc5 { get => fc5; set => fc5 = value; }
		public float U97 { get => u97; set => u97 = value; }
		public SevenFloatCollection Sfc2 { get => sfc2; set => sfc2 = value; }
		public float U99 { get => u99; set => u99 = value; }
		/// <summary>
		/// Builds a new value on every read, so callers never share collection instances through
		/// it. Scalar fields stay at zero and desc stays null, so assign Desc before calling Save
		/// on the result.
		/// </summary>
		public static Part2 Blank { get => new Part2
		{
			fc1 = new FloatCollection(),
			fc2 = new FloatCollection(),
			fc3 = new FloatCollection(),
			fc4 = new FloatCollection(),
			fc5 = new FloatCollection(),
			tfc = new ThreeFloatCollection(),
			sfc1 = new SevenFloatCollection(),
			sfc2 = new SevenFloatCollection(),
			p1a = new Part1aCollection()
		}; }

		#endregion Accessors

		#region IO

		/// <summary>
		/// Reads straight into this instance in stream order. The reader must sit at the start of
		/// the record and is left just past u99. If the stream ends early, BinaryReader throws
		/// EndOfStreamException, and the fields read so far keep their new values, so the struct
		/// can end up holding a mix of old and new data.
		/// </summary>
		internal void Load(BinaryReader br) {
			// Fixed head: u1 (4 bytes), u2 (2), u3 (4) and the floats u4 to u25 (22 × 4 = 88) take
			// 98 bytes before fc1 begins.
			u1 = br.ReadUInt32();
			u2 = br.ReadUInt16();
			u3 = br.ReadUInt32();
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
			u16 = br.ReadSingle();
			u17 = br.ReadSingle();
			u18 = br.ReadSingle();
			u19 = br.ReadSingle();
			u20 = br.ReadSingle();
			u21 = br.ReadSingle();
			u22 = br.ReadSingle();
			u23 = br.ReadSingle();
			u24 = br.ReadSingle();
			u25 = br.ReadSingle();
			// Each nested collection is constructed anew before its Load, so the field no longer
			// refers to any collection from an earlier Load. How many bytes it takes is decided by
			// its own Load, since nothing here reads a size for it.
			fc1 = new FloatCollection();
			fc1.Load(br);
			u28 = br.ReadSingle();
			u29 = br.ReadUInt32();
			fc2 = new FloatCollection();
			fc2.Load(br);
			u32 = br.ReadSingle();
			u33 = br.ReadUInt32();
			u34 = br.ReadSingle();
			u35 = br.ReadUInt32();
			fc3 = new FloatCollection();
			fc3.Load(br);
			u38 = br.ReadSingle();
			u39 = br.ReadUInt32();
			tfc = new ThreeFloatCollection();
			tfc.Load(br);
			u44 = br.ReadUInt32();
			u45 = br.ReadUInt32();
			u46 = br.ReadUInt32();
			fc4 = new FloatCollection();
			fc4.Load(br);
			u47 = br.ReadUInt32();
			// A signed 4-byte count comes just before the string. It is read here and passed with
			// the reader to FX.GetString, whose result becomes desc.
			var l = br.ReadInt32();
			desc = FX.GetString(br, l);
			u48 = br.ReadByte();
			u49 = br.ReadSingle();
			u50 = br.ReadSingle();
			u52 = br.ReadSingle();
			u53 = br.ReadUInt32();
			u54 = br.ReadSingle();
			u55 = br.ReadSingle();
			u56 = br.ReadSingle();
			u57 = br.ReadSingle();
			u58 = br.ReadSingle();
			u59 = br.ReadUInt32();
			sfc1 = new SevenFloatCollection();
			sfc1.Load(br);
			u61 = br.ReadUInt32();
			p1a = new Part1aCollection();
			p1a.Load(br);
			u63 = br.ReadSingle();
			u64 = br.ReadSingle();
			u65 = br.ReadSingle();
			u66 = br.ReadSingle();
			u67 = br.ReadSingle();
			u68 = br.ReadUInt32();
			u69 = br.ReadUInt32();
			u70 = br.ReadSingle();
			u71 = br.ReadSingle();
			u72 = br.ReadSingle();
			u73 = br.ReadSingle();
			u74 = br.ReadSingle();
			u75 = br.ReadSingle();
			u76 = br.ReadSingle();
			u77 = br.ReadSingle();
			u78 = br.ReadSingle();
			u79 = br.ReadSingle();
			u80 = br.ReadSingle();
			u81 = br.ReadSingle();
			u82 = br.ReadSingle();
			u83 = br.ReadSingle();
			u84 = br.ReadSingle();
			u85 = br.ReadUInt32();
			u86 = br.ReadUInt32();
			u87 = br.ReadSingle();
			u88 = br.ReadSingle();
			u89 = br.ReadSingle();
			u90 = br.ReadSingle();
			u91 = br.ReadUInt32();
			u92 = br.ReadUInt32();
			u93 = br.ReadUInt32();
			u94 = br.ReadUInt32();
			u95 = br.ReadSingle();
			fc5 = new FloatCollection();
			fc5.Load(br);
			u97 = br.ReadSingle();
			sfc2 = new SevenFloatCollection();
			sfc2.Load(br);
			// u99 is the last value of the record; nothing after it is read, so any trailing data
			// stays in the stream for the caller.
			u99 = br.ReadSingle();
		}

		/// <summary>
		/// Writes the fields in exactly the sequence Load reads them, so a value produced by Load
		/// and saved unchanged is emitted in the same layout. Nested collections are written
		/// through their own Save, and the writer is left just past u99.
		/// </summary>
		internal void Save(BinaryWriter bw) {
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
			fc1.Save(bw);
			bw.Write(u28);
			bw.Write(u29);
			fc2.Save(bw);
			bw.Write(u32);
			bw.Write(u33);
			bw.Write(u34);
			bw.Write(u35);
			fc3.Save(bw);
			bw.Write(u38);
			bw.Write(u39);
			tfc.Save(bw);
			bw.Write(u44);
			bw.Write(u45);
			bw.Write(u46);
			fc4.Save(bw);
			bw.Write(u47);
			// desc.Length counts UTF-16 chars and is written as a 4-byte int to match the
			// ReadInt32 in Load; for a desc of "abc" the prefix is 3. FX.PutString is then given
			// the writer and desc.
			bw.Write(desc.Length);
			FX.PutString(bw, desc);
			// Written as one byte because u48 is a byte, which is the width ReadByte in Load
			// expects.
			bw.Write(u48);
			bw.Write(u49);
			bw.Write(u50);
			bw.Write(u52);
			bw.Write(u53);
			bw.Write(u54);
			bw.Write(u55);
			bw.Write(u56);
			bw.Write(u57);
			bw.Write(u58);
			bw.Write(u59);
			sfc1.Save(bw);
			bw.Write(u61);
			p1a.Save(bw);
			bw.Write(u63);
			bw.Write(u64);
			bw.Write(u65);
			bw.Write(u66);
			bw.Write(u67);
			bw.Write(u68);
			bw.Write(u69);
			bw.Write(u70);
			bw.Write(u71);
			bw.Write(u72);
			bw.Write(u73);
			bw.Write(u74);
			bw.Write(u75);
			bw.Write(u76);
			bw.Write(u77);
			bw.Write(u78);
			bw.Write(u79);
			bw.Write(u80);
			bw.Write(u81);
			bw.Write(u82);
			bw.Write(u83);
			bw.Write(u84);
			bw.Write(u85);
			bw.Write(u86);
			bw.Write(u87);
			bw.Write(u88);
			bw.Write(u89);
			bw.Write(u90);
			bw.Write(u91);
			bw.Write(u92);
			bw.Write(u93);
			bw.Write(u94);
			bw.Write(u95);
			// fc5 and sfc2 follow the same rule as the earlier collections. Their Save must
			// produce exactly what their Load consumes, or u97 and u99 land at the wrong offsets
			// on the next read.
			fc5.Save(bw);
			bw.Write(u97);
			sfc2.Save(bw);
			bw.Write(u99);
		}

		#endregion IO
	}
}
