/*
 * Holds one fixed-size CIGE record as typed fields and moves it between a binary stream and
 * memory. A caller positions a BinaryReader at the record's first byte and calls Load, which
 * leaves the reader on the byte just after the record; Save writes the same fields back in the
 * same sequence and widths. Without resource IDs the record is 171 bytes, and with them 175, so
 * both calls must get the same flag. The properties are plain get/set wrappers with no checks and
 * no change tracking.
 */
using System.IO;

namespace RalroNo.Types.TS2
{
	/// <summary>
	/// One fixed-layout record inside a CIGE resource. Every field is written in the order Load
	/// reads it, and all values are little-endian through BinaryReader and BinaryWriter.
	/// </summary>
	public class CIGEEntry
	{		
		/// <summary>
		/// Held as a uint, but only two bytes of it exist on disk, since Load reads a UInt16 and
		/// Save casts to ushort.
		/// </summary>
		private uint				m_Unk1;
		private ushort				m_Unk2;
		private ushort				m_Unk3;
		private ushort				m_Unk4;
		private ushort				m_Unk5;
		private uint				m_GroupID;
		/// <summary>
		/// Present on disk only when the owner's resource-ID flag is true; otherwise it stays in
		/// memory and is never written.
		/// </summary>
		private uint				m_ResourceID;
		private float				m_Unk7;
		private float				m_Unk8;
		private float				m_Unk9;
		private float				m_Unk10;
		private float				m_Unk11;
		private float				m_Unk12;
		private float				m_Unk13;
		/// <summary>
		/// The three slot values are single bytes, so each ranges from 0 to 255.
		/// </summary>
		private byte				m_ASlot;
		private byte				m_BSlot;
		private byte				m_FSlot;
		private ushort				m_Unk15;
		private ushort				m_Unk16;
		private byte				m_Unk17;
		private byte				m_Unk18;
		/// <summary>
		/// Both values are copied verbatim between disk and memory, and nothing in this class
		/// updates them when other fields change.
		/// </summary>
		private uint				m_CRC1;
		private uint				m_CRC2;
		private ushort				m_Unk19;
		private ushort				m_Unk20;
		private uint				m_Unk21;
		private ushort				m_Unk22;
		private ushort				m_Unk23;
		private ushort				m_Unk24;
		private ushort				m_Unk25;
		private ushort				m_Unk26;
		private ushort				m_Unk27;
		private ushort				m_Unk28;
		private ushort				m_Unk29;
		private ushort				m_Unk30;
		private ushort				m_Unk31;
		private ushort				m_Unk32;
		private ushort				m_Unk33;
		private ushort				m_Unk34;
		private ushort				m_Unk35;
		private ushort				m_Unk36;
		private ushort				m_Unk37;
		private float				m_Unk38;
		private float				m_Unk39;
		private float				m_Unk40;
		private float				m_Unk41;
		private float				m_Unk42;
		private float				m_Unk43;
		private float				m_Unk44;
		private float				m_Unk45;
		private float				m_Unk46;
		private float				m_Unk47;
		private float				m_Unk48;
		private float				m_Unk49;
		private float				m_Unk50;
		private float				m_Unk51;
		private float				m_Unk52;
		private float				m_Unk53;
		private float				m_Unk54;
		private float				m_Unk55;

		/// <summary>
		/// Every field starts at zero, and a zero float is four zero bytes, so saving a fresh entry
		/// writes 171 or 175 zero bytes.
		/// </summary>
		public CIGEEntry()
		{
			m_Unk1 = 0;
			m_Unk2 = 0;
			m_Unk3 = 0;
			m_Unk4 = 0;
			m_Unk5 = 0;
			m_GroupID = 0;
			m_ResourceID = 0;
			m_Unk7 = 0;
			m_Unk8 = 0;
			m_Unk9 = 0;
			m_Unk10 = 0;
			m_Unk11 = 0;
			m_Unk12 = 0;
			m_Unk13 = 0;
			m_ASlot = 0;
			m_BSlot = 0;
			m_FSlot = 0;
			m_Unk15 = 0;
			m_Unk16 = 0;
			m_Unk17 = 0;
			m_Unk18 = 0;
			m_CRC1 = 0;
			m_CRC2 = 0;
			m_Unk19 = 0;
			m_Unk20 = 0;
			m_Unk21 = 0;
			m_Unk22 = 0;
			m_Unk23 = 0;
			m_Unk24 = 0;
			m_Unk25 = 0;
			m_Unk26 = 0;
			m_Unk27 = 0;
			m_Unk28 = 0;
			m_Unk29 = 0;
			m_Unk30 = 0;
			m_Unk31 = 0;
			m_Unk32 = 0;
			m_Unk33 = 0;
			m_Unk34 = 0;
			m_Unk35 = 0;
			m_Unk36 = 0;
			m_Unk37 = 0;
			m_Unk38 = 0;
			m_Unk39 = 0;
			m_Unk40 = 0;
			m_Unk41 = 0;
			m_Unk42 = 0;
			m_Unk43 = 0;
			m_Unk44 = 0;
			m_Unk45 = 0;
			m_Unk46 = 0;
			m_Unk47 = 0;
			m_Unk48 = 0;
			m_Unk49 = 0;
			m_Unk50 = 0;
			m_Unk51 = 0;
			m_Unk52 = 0;
			m_Unk53 = 0;
			m_Unk54 = 0;
			m_Unk55 = 0;
		}

		/// <summary>
		/// The setter accepts any uint, but only the low 16 bits survive a Save and Load round
		/// trip.
		/// </summary>
		public uint Unk1
		{
			get { return m_Unk1; }
			set { m_Unk1 = value; }
		}
		public ushort Unk2
		{
			get { return m_Unk2; }
			set { m_Unk2 = value; }
		}
		public ushort Unk3
		{
			get { return m_Unk3; }
			set { m_Unk3 = value; }
		}
		public ushort Unk4
		{
			get { return m_Unk4; }
			set { m_Unk4 = value; }
		}
		public ushort Unk5
		{
			get { return m_Unk5; }
			set { m_Unk5 = value; }
		}
		public uint GroupID
		{
			get { return m_GroupID; }
			set { m_GroupID = value; }
		}
		/// <summary>
		/// When Save is called with the flag false, this value is not written, so a reload yields
		/// zero here.
		/// </summary>
		public uint ResourceID
		{
			get { return m_ResourceID; }
			set { m_ResourceID = value; }
		}
		public float Unk7
		{
			get { return m_Unk7; }
			set { m_Unk7 = value; }
		}
		public float Unk8
		{
			get { return m_Unk8; }
			set { m_Unk8 = value; }
		}
		public float Unk9
		{
			get { return m_Unk9; }
			set { m_Unk9 = value; }
		}
		public float Unk10
		{
			get { return m_Unk10; }
			set { m_Unk10 = value; }
		}
		public float Unk11
		{
			get { return m_Unk11; }
			set { m_Unk11 = value; }
		}
		public float Unk12
		{
			get { return m_Unk12; }
			set { m_Unk12 = value; }
		}
		public float Unk13
		{
			get { return m_Unk13; }
			set { m_Unk13 = value; }
		}
		public byte ASlot
		{
			get { return m_ASlot; }
			set { m_ASlot = value; }
		}
		public byte BSlot
		{
			get { return m_BSlot; }
			set { m_BSlot = value; }
		}
		public byte FSlot
		{
			get { return m_FSlot; }
			set { m_FSlot = value; }
		}
		public ushort Unk15
		{
			get { return m_Unk15; }
			set { m_Unk15 = value; }
		}
		public ushort Unk16
		{
			get { return m_Unk16; }
			set { m_Unk16 = value; }
		}
		public byte Unk17
		{
			get { return m_Unk17; }
			set { m_Unk17 = value; }
		}
		public byte Unk18
		{
			get { return m_Unk18; }
			set { m_Unk18 = value; }
		}
		public uint CRC1
		{
			get { return m_CRC1; }
			set { m_CRC1 = value; }
		}
		public uint CRC2
		{
			get { return m_CRC2; }
			set { m_CRC2 = value; }
		}
		public ushort Unk19
		{
			get { return m_Unk19; }
			set { m_Unk19 = value; }
		}
		public ushort Unk20
		{
			get { return m_Unk20; }
			set { m_Unk20 = value; }
		}
		public uint Unk21
		{
			get { return m_Unk21; }
			set { m_Unk21 = value; }
		}
		public ushort Unk22
		{
			get { return m_Unk22; }
			set { m_Unk22 = value; }
		}
		public ushort Unk23
		{
			get { return m_Unk23; }
			set { m_Unk23 = value; }
		}
		public ushort Unk24
		{
			get { return m_Unk24; }
			set { m_Unk24 = value; }
		}
		public ushort Unk25
		{
			get { return m_Unk25; }
			set { m_Unk25 = value; }
		}
		public ushort Unk26
		{
			get { return m_Unk26; }
			set { m_Unk26 = value; }
		}
		public ushort Unk27
		{
			get { return m_Unk27; }
			set { m_Unk27 = value; }
		}
		public ushort Unk28
		{
			get { return m_Unk28; }
			set { m_Unk28 = value; }
		}
		public ushort Unk29
		{
			get { return m_Unk29; }
			set { m_Unk29 = value; }
		}
		public ushort Unk30
		{
			get { return m_Unk30; }
			set { m_Unk30 = value; }
		}
		public ushort Unk31
		{
			get { return m_Unk31; }
			set { m_Unk31 = value; }
		}
		public ushort Unk32
		{
			get { return m_Unk32; }
			set { m_Unk32 = value; }
		}
		public ushort Unk33
		{
			get { return m_Unk33; }
			set { m_Unk33 = value; }
		}
		public ushort Unk34
		{
			get { return m_Unk34; }
			set { m_Unk34 = value; }
		}
		public ushort Unk35
		{
			get { return m_Unk35; }
			set { m_Unk35 = value; }
		}
		public ushort Unk36
		{
			get { return m_Unk36; }
			set { m_Unk36 = value; }
		}
		public ushort Unk37
		{
			get { return m_Unk37; }
			set { m_Unk37 = value; }
		}
		public float Unk38
		{
			get { return m_Unk38; }
			set { m_Unk38 = value; }
		}
		public float Unk39
		{
			get { return m_Unk39; }
			set { m_Unk39 = value; }
		}
		public float Unk40
		{
			get { return m_Unk40; }
			set { m_Unk40 = value; }
		}
		public float Unk41
		{
			get { return m_Unk41; }
			set { m_Unk41 = value; }
		}
		public float Unk42
		{
			get { return m_Unk42; }
			set { m_Unk42 = value; }
		}
		public float Unk43
		{
			get { return m_Unk43; }
			set { m_Unk43 = value; }
		}
		public float Unk44
		{
			get { return m_Unk44; }
			set { m_Unk44 = value; }
		}
		public float Unk45
		{
			get { return m_Unk45; }
			set { m_Unk45 = value; }
		}
		public float Unk46
		{
			get { return m_Unk46; }
			set { m_Unk46 = value; }
		}
		public float Unk47
		{
			get { return m_Unk47; }
			set { m_Unk47 = value; }
		}
		public float Unk48
		{
			get { return m_Unk48; }
			set { m_Unk48 = value; }
		}
		public float Unk49
		{
			get { return m_Unk49; }
			set { m_Unk49 = value; }
		}
		public float Unk50
		{
			get { return m_Unk50; }
			set { m_Unk50 = value; }
		}
		public float Unk51
		{
			get { return m_Unk51; }
			set { m_Unk51 = value; }
		}
		public float Unk52
		{
			get { return m_Unk52; }
			set { m_Unk52 = value; }
		}
		public float Unk53
		{
			get { return m_Unk53; }
			set { m_Unk53 = value; }
		}
		public float Unk54
		{
			get { return m_Unk54; }
			set { m_Unk54 = value; }
		}
		public float Unk55
		{
			get { return m_Unk55; }
			set { m_Unk55 = value; }
		}

		/// <summary>
		/// HasResourceIDs comes from the owning CIGE and must be the same value later passed to
		/// Save. Otherwise every field after GroupID shifts by four bytes.
		/// </summary>
		internal void Load(System.IO.BinaryReader br, bool HasResourceIDs)
		{
			// Two little-endian bytes widened to uint; the bytes 0x34 0x12 give 0x1234. If the
			// stream ends partway through, BinaryReader throws EndOfStreamException, leaving
			// earlier fields with new values and later ones with old values.
			m_Unk1 = br.ReadUInt16();
			m_Unk2 = br.ReadUInt16();
			m_Unk3 = br.ReadUInt16();
			m_Unk4 = br.ReadUInt16();
			m_Unk5 = br.ReadUInt16();
			// GroupID sits at offset 10, after one two-byte field and four ushorts (2 + 8 bytes).
			m_GroupID = br.ReadUInt32();
			// When the flag is false, nothing is read here and ResourceID keeps its current value,
			// which is zero for a new entry.
			if(HasResourceIDs)
				m_ResourceID = br.ReadUInt32();

			// These seven floats start at offset 14 without resource IDs, or 18 with them, and
			// fill 28 bytes.
			m_Unk7 = br.ReadSingle();
			m_Unk8 = br.ReadSingle();
			m_Unk9 = br.ReadSingle();
			m_Unk10 = br.ReadSingle();
			m_Unk11 = br.ReadSingle();
			m_Unk12 = br.ReadSingle();
			m_Unk13 = br.ReadSingle();
			// ASlot, BSlot and FSlot are one byte each on disk, so the fields that follow do not
			// start on four-byte boundaries.
			m_ASlot = br.ReadByte();
			m_BSlot = br.ReadByte();
			m_FSlot = br.ReadByte();
			// Without resource IDs this ushort starts at offset 45, because the three slot bytes
			// occupy 42 to 44.
			m_Unk15 = br.ReadUInt16();
			m_Unk16 = br.ReadUInt16();
			m_Unk17 = br.ReadByte();
			m_Unk18 = br.ReadByte();
			// Both values are carried as raw 32-bit numbers; nothing here computes or verifies
			// them.
			m_CRC1 = br.ReadUInt32();
			m_CRC2 = br.ReadUInt32();
			// Without resource IDs, Unk19 starts at offset 59, after the two CRC values at 51 to
			// 58.
			m_Unk19 = br.ReadUInt16();
			m_Unk20 = br.ReadUInt16();
			// A four-byte field among the ushorts, at offset 63 without resource IDs.
			m_Unk21 = br.ReadUInt32();
			// Unk22 through Unk37 are sixteen ushorts filling offsets 67 to 98 without resource
			// IDs.
			m_Unk22 = br.ReadUInt16();
			m_Unk23 = br.ReadUInt16();
			m_Unk24 = br.ReadUInt16();
			m_Unk25 = br.ReadUInt16();
			m_Unk26 = br.ReadUInt16();
			m_Unk27 = br.ReadUInt16();
			m_Unk28 = br.ReadUInt16();
			m_Unk29 = br.ReadUInt16();
			m_Unk30 = br.ReadUInt16();
			m_Unk31 = br.ReadUInt16();
			m_Unk32 = br.ReadUInt16();
			m_Unk33 = br.ReadUInt16();
			m_Unk34 = br.ReadUInt16();
			m_Unk35 = br.ReadUInt16();
			m_Unk36 = br.ReadUInt16();
			m_Unk37 = br.ReadUInt16();
			// This run of eighteen floats ends the record, so any bytes after it belong to the
			// next entry.
			m_Unk38 = br.ReadSingle();
			m_Unk39 = br.ReadSingle();
			m_Unk40 = br.ReadSingle();
			m_Unk41 = br.ReadSingle();
			m_Unk42 = br.ReadSingle();
			m_Unk43 = br.ReadSingle();
			m_Unk44 = br.ReadSingle();
			m_Unk45 = br.ReadSingle();
			m_Unk46 = br.ReadSingle();
			m_Unk47 = br.ReadSingle();
			m_Unk48 = br.ReadSingle();
			m_Unk49 = br.ReadSingle();
			m_Unk50 = br.ReadSingle();
			m_Unk51 = br.ReadSingle();
			m_Unk52 = br.ReadSingle();
			m_Unk53 = br.ReadSingle();
			m_Unk54 = br.ReadSingle();
			// Without resource IDs the last float occupies offsets 167 to 170, making the record
			// 171 bytes; the optional ResourceID adds four.
			m_Unk55 = br.ReadSingle();
		}

		/// <summary>
		/// Field order must match Load exactly. Each BinaryWriter.Write overload takes its width
		/// from the type of the value passed (byte 1, ushort 2, uint and float 4), so changing a
		/// field's type changes the on-disk layout.
		/// </summary>
		internal void Save(System.IO.BinaryWriter bw, bool HasResourceIDs)
		{
			// The cast matches the two-byte read in Load; a held value of 0x12345 is written as
			// 0x2345.
			bw.Write((ushort)m_Unk1);
			bw.Write(m_Unk2);
			bw.Write(m_Unk3);
			bw.Write(m_Unk4);
			bw.Write(m_Unk5);
			// Written as four bytes because the field is a uint, matching ReadUInt32 in Load.
			bw.Write(m_GroupID);
			// Must use the same condition as Load, or a reader expecting the other layout misreads
			// every later field.
			if(HasResourceIDs)
				bw.Write(m_ResourceID);
			// Each float is written as four little-endian IEEE bytes, so values round-trip bit for
			// bit.
			bw.Write(m_Unk7);
			bw.Write(m_Unk8);
			bw.Write(m_Unk9);
			bw.Write(m_Unk10);
			bw.Write(m_Unk11);
			bw.Write(m_Unk12);
			bw.Write(m_Unk13);
			// These byte fields use the one-byte Write overload, keeping the odd alignment Load
			// expects for the ushorts after them.
			bw.Write(m_ASlot);
			bw.Write(m_BSlot);
			bw.Write(m_FSlot);
			bw.Write(m_Unk15);
			bw.Write(m_Unk16);
			// Unk17 and Unk18 are bytes, so each takes one byte here, not two.
			bw.Write(m_Unk17);
			bw.Write(m_Unk18);
			// Written exactly as held, whatever the other fields now contain.
			bw.Write(m_CRC1);
			bw.Write(m_CRC2);
			bw.Write(m_Unk19);
			bw.Write(m_Unk20);
			bw.Write(m_Unk21);
			bw.Write(m_Unk22);
			bw.Write(m_Unk23);
			bw.Write(m_Unk24);
			bw.Write(m_Unk25);
			bw.Write(m_Unk26);
			bw.Write(m_Unk27);
			bw.Write(m_Unk28);
			bw.Write(m_Unk29);
			bw.Write(m_Unk30);
			bw.Write(m_Unk31);
			bw.Write(m_Unk32);
			bw.Write(m_Unk33);
			bw.Write(m_Unk34);
			bw.Write(m_Unk35);
			bw.Write(m_Unk36);
			bw.Write(m_Unk37);
			// The closing eighteen floats, 72 bytes, mirror the last run read by Load.
			bw.Write(m_Unk38);
			bw.Write(m_Unk39);
			bw.Write(m_Unk40);
			bw.Write(m_Unk41);
			bw.Write(m_Unk42);
			bw.Write(m_Unk43);
			bw.Write(m_Unk44);
			bw.Write(m_Unk45);
			bw.Write(m_Unk46);
			bw.Write(m_Unk47);
			bw.Write(m_Unk48);
			bw.Write(m_Unk49);
			bw.Write(m_Unk50);
			bw.Write(m_Unk51);
			bw.Write(m_Unk52);
			bw.Write(m_Unk53);
			bw.Write(m_Unk54);
			// After this write the stream has advanced 171 bytes, or 175 with resource IDs, so a
			// caller writing several entries can place each one directly after the previous.
			bw.Write(m_Unk55);
		}
	}
}
