/*
 * Reads and writes a binary resource held in the base class's rawData. Decode walks that data with
 * a BinaryReader. It fills a 64-byte ASCII header string, sixteen bytes, float, int and short
 * scalars, several count-prefixed short lists, length-prefixed strings, and four collections whose
 * items read their own records from the shared reader. Encode writes the same sequence back in the
 * same order. The Load overrides run the base load, then Decode, then OnLoaded; the Save overrides
 * run Encode first unless newRawData is set. Encode writes each list's actual Count, not the
 * stored count properties.
 */
#define TRACE

using System;
using RalroNo.DBPF.IO;
using System.IO;
using System.Text;
using System.Collections.Specialized;
using RalroNo.Support.Collections;

namespace RalroNo.Types.TS2
{
	/// <summary>
	/// Derives from Unknown and relies on its rawData buffer, newRawData flag and suppressLoadEvent
	/// flag, all shown in use below. Every decoded value lives in this class's fields between a
	/// Load and the next Save.
	/// </summary>
	public class XOBJMT : RalroNo.DBPF.IO.Unknown
	{
		///<summary>Create a TS2XOBJMT file.</summary>
		public XOBJMT() 
		{
			// The constructor creates every collection so that they exist before any load. Decode
			// replaces them with new ones before it reads.
			m_entries = new XOBJMTEntryCollection();
			// The four record collections start empty, so Encode on a fresh object writes a zero
			// count for each of them.
			m_structures = new XOBJMTStructureCollection();
			m_objmats = new XOBJMTMat1Collection();
			m_mtomats = new XOBJMTMat2Collection();
			
			// Zero counts match the empty lists. Encode reads only the lists' Count values, so
			// these fields only matter for reading back what the last Decode saw.
			m_entrycount = 0;
			m_structurecount = 0;
			m_mat1count = 0;
			m_mat2count = 0;

			// Decode replaces these lists with new ones, so a second Decode on the same instance
			// starts from empty lists.
			m_blist1 = new ByteList();
			m_slist1 = new ShortList();
			m_slist2 = new ShortList();
			m_slist3 = new ShortList();
			m_slist4 = new ShortList();
			m_slist5 = new ShortList();
			m_slist6 = new ShortList();
			m_stringlist = new StringCollection();
			
			// These counts are filled by Decode from the data and are not consulted by Encode,
			// which writes each list's own Count.
			m_matlistcount = 0;
			m_slist2count = 0;
			m_slist3count = 0;
			m_slist4count = 0;
			m_slist5count = 0;
			m_slist1count = 0;
			m_slist6count = 0;

			// An empty name is padded by Encode to 64 NUL bytes, so the header stays exactly 64
			// bytes long.
			m_filename = "";
			// With every scalar at zero, Encode on a fresh object writes 340 bytes: 64 header
			// bytes, 24 bytes of early scalars, 216 bytes of fixed shorts and ints, and 36 bytes
			// of zero counts and trailing shorts. No BList1 bytes are written, because BList1
			// starts empty.
			m_funk1 = 0f;
			m_funk2 = 0f;
			m_funk3 = 0f;
			m_iunk1 = 0;
			m_iunk2 = 0;
			m_iunk3 = 0;
			m_iunk4 = 0;
			m_wunk1 = 0;
			m_wunk2 = 0;
			m_wunk3 = 0;
			m_wunk4 = 0;
			m_wunk5 = 0;
			m_wunk6 = 0;
			m_wunk7 = 0;
			m_wunk8 = 0;
			m_wunk9 = 0;
			m_wunk10 = 0;

			m_wunk11 = 0;
			m_wunk12 = 0;
			m_wunk13 = 0;
			m_wunk14 = 0;
			m_wunk15 = 0;
			m_wunk16 = 0;
			m_wunk17 = 0;
			m_wunk18 = 0;
			m_wunk19 = 0;
			m_wunk20 = 0;
			m_wunk21 = 0;
			m_wunk22 = 0;
			m_wunk23 = 0;
			m_wunk24 = 0;
			m_wunk25 = 0;
			m_wunk26 = 0;
			m_wunk27 = 0;
			m_wunk28 = 0;
			m_wunk29 = 0;
			m_wunk30 = 0;
			m_wunk31 = 0;
			m_wunk32 = 0;
			m_wunk33 = 0;
			m_wunk34 = 0;
			m_wunk35 = 0;
			m_wunk36 = 0;
			m_wunk37 = 0;
			m_wunk38 = 0;
			m_wunk39 = 0;
			m_wunk40 = 0;
			m_wunk41 = 0;
			m_wunk42 = 0;
			m_wunk43 = 0;
			m_wunk44 = 0;
			m_wunk45 = 0;
			m_wunk46 = 0;
			m_wunk47 = 0;
			m_wunk48 = 0;
			m_wunk49 = 0;
			m_wunk50 = 0;

			m_wunk51 = 0;
			m_wunk52 = 0;
			m_wunk53 = 0;
			m_wunk54 = 0;
			m_wunk55 = 0;
			m_wunk56 = 0;
			m_wunk57 = 0;
			m_wunk58 = 0;
			m_wunk59 = 0;
			m_wunk60 = 0;
			m_wunk61 = 0;
			m_wunk62 = 0;
			m_wunk63 = 0;
			m_wunk64 = 0;
			m_wunk65 = 0;
			m_wunk66 = 0;
			m_wunk67 = 0;
			m_wunk68 = 0;
			m_wunk69 = 0;
			m_wunk70 = 0;
			m_wunk71 = 0;
			m_wunk72 = 0;
			m_wunk73 = 0;
			m_wunk74 = 0;
			m_wunk75 = 0;
			m_wunk76 = 0;
			m_wunk77 = 0;
			m_wunk78 = 0;
			m_wunk79 = 0;
			m_wunk80 = 0;
			m_wunk81 = 0;
			m_wunk82 = 0;
			m_wunk83 = 0;
			m_wunk84 = 0;
			m_wunk85 = 0;
			m_wunk86 = 0;
			m_wunk87 = 0;
			m_wunk88 = 0;
			m_wunk89 = 0;
			m_wunk90 = 0;
			m_wunk91 = 0;
			m_wunk92 = 0;
			m_wunk93 = 0;
			m_wunk94 = 0;
			m_wunk95 = 0;
			m_wunk96 = 0;
			m_wunk97 = 0;
			m_wunk98 = 0;
			m_wunk99 = 0;
			m_wunk100 = 0;
			m_wunk101 = 0;
			m_wunk102 = 0;
			m_wunk103 = 0;
			m_wunk104 = 0;
			m_wunk105 = 0;
			m_wunk106 = 0;
			m_wunk107 = 0;
			m_wunk108 = 0;
			m_wunk109 = 0;
			m_wunk110 = 0;
			m_wunk111 = 0;
			m_wunk112 = 0;
			m_wunk113 = 0;
			m_wunk114 = 0;
		}

		/// <summary>
		/// Filled by Decode from the count-prefixed block that follows WUnk106. Each XOBJMTEntry
		/// reads its own record from the shared reader, so the position of every later field
		/// depends on each entry's Load consuming exactly its record.
		/// </summary>
		private XOBJMTEntryCollection m_entries;
		///<summary>Get the Entries collection</summary>
		public XOBJMTEntryCollection Entries { get { return m_entries; } }

		/// <summary>
		/// Holds the structure records. They are read only after the structure count and three
		/// further shorts (WUnk110 to WUnk112) have been consumed.
		/// </summary>
		private XOBJMTStructureCollection m_structures;
		///<summary>Get the Structures collection</summary>
		public XOBJMTStructureCollection Structures { get { return m_structures; } }

		/// <summary>
		/// The second-to-last record block, read after SList5. Its count prefix is Mat1Count.
		/// </summary>
		private XOBJMTMat1Collection m_objmats;
		///<summary>Get the Mat1s collection</summary>
		public XOBJMTMat1Collection OBJMats { get { return m_objmats; } }

		/// <summary>
		/// The last record block, followed only by WUnk114.
		/// </summary>
		private XOBJMTMat2Collection m_mtomats;
		///<summary>Get the Mat2s collection</summary>
		public XOBJMTMat2Collection MTOMats { get { return m_mtomats; } }

		

		/// <summary>
		/// Decode sets this from the stream. Encode writes m_entries.Count instead, so setting
		/// EntryCount alone changes nothing in the saved bytes. The same holds for the other count
		/// properties below.
		/// </summary>
		private short m_entrycount;
		///<summary>Entry collection item count</summary>
		public short EntryCount { get { return m_entrycount; } set { m_entrycount = value; } }

		/// <summary>
		/// Read from the stream before WUnk110 to WUnk112, not directly in front of the structure
		/// records.
		/// </summary>
		private short m_structurecount;
		///<summary>Structure collection item count</summary>
		public short StructureCount { get { return m_structurecount; } set { m_structurecount = value; } }

		private short m_mat1count;
		///<summary>Mat1 collection item count</summary>
		public short Mat1Count { get { return m_mat1count; } set { m_mat1count = value; } }

		private short m_mat2count;
		///<summary>Mat2 collection item count</summary>
		public short Mat2Count { get { return m_mat2count; } set { m_mat2count = value; } }

		/// <summary>
		/// Always 64 characters after a Decode of at least 64 bytes, because trailing NUL
		/// characters are kept in the string.
		/// </summary>
		private string m_filename;
		///<summary>64 byte header string. Could be the filename.</summary>
		public string Filename { get { return m_filename; } set { m_filename = value; } }

		/// <summary>
		/// Decode reads exactly 16 bytes into this list. Encode writes whatever the list holds, so
		/// it must hold 16 entries for the saved data to decode back into the same fields.
		/// </summary>
		private ByteList m_blist1;
		///<summary>Byte list, 16 entries are read.</summary>
		public ByteList BList1 { get { return m_blist1; } set { m_blist1 = value; } }

		/// <summary>
		/// Each name is stored as a BinaryWriter length-prefixed string. The default reader and
		/// writer use UTF-8 for these strings, not the ASCII used for the header.
		/// </summary>
		private StringCollection m_stringlist;
		///<summary>List of material group names.</summary>
		public StringCollection MatGroups { get { return m_stringlist; } set { m_stringlist = value; } }

		/// <summary>
		/// The signed 16-bit count read in front of the names. A zero or negative value reads no
		/// strings.
		/// </summary>
		private short m_matlistcount;
		///<summary>Number of entries in the string list</summary>
		public short MatGroupCount { get { return m_matlistcount; } set { m_matlistcount = value; } }

		/// <summary>
		/// The first variable-length block. Its count sits at offset 104, right after WUnk2.
		/// </summary>
		private ShortList m_slist1;
		///<summary>Short list, for unknown use.</summary>
		public ShortList SList1 { get { return m_slist1; } set { m_slist1 = value; } }

		/// <summary>
		/// A count above the number of shorts left in the data makes Decode throw
		/// EndOfStreamException partway through.
		/// </summary>
		private short m_slist1count;
		///<summary>Short list item count, for unknown use.</summary>
		public short SList1Count { get { return m_slist1count; } set { m_slist1count = value; } }

		/// <summary>
		/// Starts 2 + 2 × SList1Count bytes after offset 104. With an empty SList1 its count is at
		/// offset 106.
		/// </summary>
		private ShortList m_slist2;
		///<summary>Short list, for unknown use.</summary>
		public ShortList SList2 { get { return m_slist2; } set { m_slist2 = value; } }

		private short m_slist2count;
		///<summary>Short list item count.</summary>
		public short SList2Count { get { return m_slist2count; } set { m_slist2count = value; } }

		/// <summary>
		/// Read just after the entry records, before WUnk107 and WUnk108.
		/// </summary>
		private ShortList m_slist3;
		///<summary>Short list, for unknown use.</summary>
		public ShortList SList3 { get { return m_slist3; } set { m_slist3 = value; } }

		private short m_slist3count;
		///<summary>Short list item count.</summary>
		public short SList3Count { get { return m_slist3count; } set { m_slist3count = value; } }

		/// <summary>
		/// Read just after the structure records.
		/// </summary>
		private ShortList m_slist4;
		///<summary>Short list, for unknown use.</summary>
		public ShortList SList4 { get { return m_slist4; } set { m_slist4 = value; } }

		private short m_slist4count;
		///<summary>Short list item count.</summary>
		public short SList4Count { get { return m_slist4count; } set { m_slist4count = value; } }

		/// <summary>
		/// Separated from SList4 by WUnk113, and read before the Mat1 records.
		/// </summary>
		private ShortList m_slist5;
		///<summary>Short list, for unknown use.</summary>
		public ShortList SList5 { get { return m_slist5; } set { m_slist5 = value; } }

		private short m_slist5count;
		///<summary>Short list item count.</summary>
		public short SList5Count { get { return m_slist5count; } set { m_slist5count = value; } }

		private ShortList m_slist6;
		private short m_slist6count;

		/// <summary>
		/// At offset 80, after the 64-byte header and the 16 bytes of BList1. Floats are stored as
		/// 4-byte little-endian IEEE singles.
		/// </summary>
		private float m_funk1;
		///<summary>For unknown use.</summary>
		public float FUnk1 { get { return m_funk1; } set { m_funk1 = value; } }

		/// <summary>
		/// At offset 84.
		/// </summary>
		private float m_funk2;
		///<summary>For unknown use.</summary>
		public float FUnk2 { get { return m_funk2; } set { m_funk2 = value; } }

		/// <summary>
		/// At offset 94, after IUnk1 (offset 88) and WUnk1 (offset 92).
		/// </summary>
		private float m_funk3;
		///<summary>For unknown use.</summary>
		public float FUnk3 { get { return m_funk3; } set { m_funk3 = value; } }

		/// <summary>
		/// A 4-byte little-endian integer at offset 88.
		/// </summary>
		private int m_iunk1;
		///<summary>For unknown use.</summary>
		public int IUnk1 { get { return m_iunk1; } set { m_iunk1 = value; } }

		/// <summary>
		/// At offset 98, directly after FUnk3.
		/// </summary>
		private int m_iunk2;
		///<summary>For unknown use.</summary>
		public int IUnk2 { get { return m_iunk2; } set { m_iunk2 = value; } }

		/// <summary>
		/// Sits inside the run of shorts, between WUnk85 and WUnk86. With both early short lists
		/// empty it is at offset 274.
		/// </summary>
		private int m_iunk3;
		///<summary>For unknown use.</summary>
		public int IUnk3 { get { return m_iunk3; } set { m_iunk3 = value; } }

		/// <summary>
		/// Between WUnk87 and WUnk88. With both early short lists empty it is at offset 282.
		/// </summary>
		private int m_iunk4;
		///<summary>For unknown use.</summary>
		public int IUnk4 { get { return m_iunk4; } set { m_iunk4 = value; } }

		/// <summary>
		/// A 2-byte value at offset 92, between IUnk1 and FUnk3.
		/// </summary>
		private short m_wunk1;
		///<summary>For unknown use.</summary>
		public short WUnk1 { get { return m_wunk1; } set { m_wunk1 = value; } }

		/// <summary>
		/// At offset 102. The SList1 count follows it at offset 104.
		/// </summary>
		private short m_wunk2;
		///<summary>For unknown use.</summary>
		public short WUnk2 { get { return m_wunk2; } set { m_wunk2 = value; } }

		/// <summary>
		/// Opens the fixed run of 83 shorts (WUnk3 to WUnk85) that follows SList2. With both early
		/// short lists empty it starts at offset 108.
		/// </summary>
		private short m_wunk3;
		///<summary>For unknown use.</summary>
		public short WUnk3 { get { return m_wunk3; } set { m_wunk3 = value; } }

		private short m_wunk4;
		///<summary>For unknown use.</summary>
		public short WUnk4 { get { return m_wunk4; } set { m_wunk4 = value; } }

		private short m_wunk5;
		///<summary>For unknown use.</summary>
		public short WUnk5 { get { return m_wunk5; } set { m_wunk5 = value; } }

		private short m_wunk6;
		///<summary>For unknown use.</summary>
		public short WUnk6 { get { return m_wunk6; } set { m_wunk6 = value; } }

		private short m_wunk7;
		///<summary>For unknown use.</summary>
		public short WUnk7 { get { return m_wunk7; } set { m_wunk7 = value; } }

		private short m_wunk8;
		///<summary>For unknown use.</summary>
		public short WUnk8 { get { return m_wunk8; } set { m_wunk8 = value; } }

		private short m_wunk9;
		///<summary>For unknown use.</summary>
		public short WUnk9 { get { return m_wunk9; } set { m_wunk9 = value; } }

		private short m_wunk10;
		///<summary>For unknown use.</summary>
		public short WUnk10 { get { return m_wunk10; } set { m_wunk10 = value; } }

		private short m_wunk11;
		///<summary>For unknown use.</summary>
		public short WUnk11 { get { return m_wunk11; } set { m_wunk11 = value; } }

		private short m_wunk12;
		///<summary>For unknown use.</summary>
		public short WUnk12 { get { return m_wunk12; } set { m_wunk12 = value; } }

		private short m_wunk13;
		///<summary>For unknown use.</summary>
		public short WUnk13 { get { return m_wunk13; } set { m_wunk13 = value; } }

		private short m_wunk14;
		///<summary>For unknown use.</summary>
		public short WUnk14 { get { return m_wunk14; } set { m_wunk14 = value; } }

		private short m_wunk15;
		///<summary>For unknown use.</summary>
		public short WUnk15 { get { return m_wunk15; } set { m_wunk15 = value; } }

		private short m_wunk16;
		///<summary>For unknown use.</summary>
		public short WUnk16 { get { return m_wunk16; } set { m_wunk16 = value; } }
		
		private short m_wunk17;
		///<summary>For unknown use.</summary>
		public short WUnk17 { get { return m_wunk17; } set { m_wunk17 = value; } }

		private short m_wunk18;
		///<summary>For unknown use.</summary>
		public short WUnk18 { get { return m_wunk18; } set { m_wunk18 = value; } }

		private short m_wunk19;
		///<summary>For unknown use.</summary>
		public short WUnk19 { get { return m_wunk19; } set { m_wunk19 = value; } }

		private short m_wunk20;
		///<summary>For unknown use.</summary>
		public short WUnk20 { get { return m_wunk20; } set { m_wunk20 = value; } }

		private short m_wunk21;
		///<summary>For unknown use.</summary>
		public short WUnk21 { get { return m_wunk21; } set { m_wunk21 = value; } }

		private short m_wunk22;
		///<summary>For unknown use.</summary>
		public short WUnk22 { get { return m_wunk22; } set { m_wunk22 = value; } }

		private short m_wunk23;
		///<summary>For unknown use.</summary>
		public short WUnk23 { get { return m_wunk23; } set { m_wunk23 = value; } }

		private short m_wunk24;
		///<summary>For unknown use.</summary>
		public short WUnk24 { get { return m_wunk24; } set { m_wunk24 = value; } }

		private short m_wunk25;
		///<summary>For unknown use.</summary>
		public short WUnk25 { get { return m_wunk25; } set { m_wunk25 = value; } }

		private short m_wunk26;
		///<summary>For unknown use.</summary>
		public short WUnk26 { get { return m_wunk26; } set { m_wunk26 = value; } }

		private short m_wunk27;
		///<summary>For unknown use.</summary>
		public short WUnk27 { get { return m_wunk27; } set { m_wunk27 = value; } }

		private short m_wunk28;
		///<summary>For unknown use.</summary>
		public short WUnk28 { get { return m_wunk28; } set { m_wunk28 = value; } }

		private short m_wunk29;
		///<summary>For unknown use.</summary>
		public short WUnk29 { get { return m_wunk29; } set { m_wunk29 = value; } }

		private short m_wunk30;
		///<summary>For unknown use.</summary>
		public short WUnk30 { get { return m_wunk30; } set { m_wunk30 = value; } }

		private short m_wunk31;
		///<summary>For unknown use.</summary>
		public short WUnk31 { get { return m_wunk31; } set { m_wunk31 = value; } }

		private short m_wunk32;
		///<summary>For unknown use.</summary>
		public short WUnk32 { get { return m_wunk32; } set { m_wunk32 = value; } }

		private short m_wunk33;
		///<summary>For unknown use.</summary>
		public short WUnk33 { get { return m_wunk33; } set { m_wunk33 = value; } }

		private short m_wunk34;
		///<summary>For unknown use.</summary>
		public short WUnk34 { get { return m_wunk34; } set { m_wunk34 = value; } }

		private short m_wunk35;
		///<summary>For unknown use.</summary>
		public short WUnk35 { get { return m_wunk35; } set { m_wunk35 = value; } }

		private short m_wunk36;
		///<summary>For unknown use.</summary>
		public short WUnk36 { get { return m_wunk36; } set { m_wunk36 = value; } }

		private short m_wunk37;
		///<summary>For unknown use.</summary>
		public short WUnk37 { get { return m_wunk37; } set { m_wunk37 = value; } }

		private short m_wunk38;
		///<summary>For unknown use.</summary>
		public short WUnk38 { get { return m_wunk38; } set { m_wunk38 = value; } }

		private short m_wunk39;
		///<summary>For unknown use.</summary>
		public short WUnk39 { get { return m_wunk39; } set { m_wunk39 = value; } }

		private short m_wunk40;
		///<summary>For unknown use.</summary>
		public short WUnk40 { get { return m_wunk40; } set { m_wunk40 = value; } }

		/// <summary>
		/// Like WUnk3 to WUnk85, this is one of the 83 consecutive shorts whose offsets all shift
		/// together with the lengths of SList1 and SList2.
		/// </summary>
		private short m_wunk41;
		///<summary>For unknown use.</summary>
		public short WUnk41 { get { return m_wunk41; } set { m_wunk41 = value; } }

		private short m_wunk42;
		///<summary>For unknown use.</summary>
		public short WUnk42 { get { return m_wunk42; } set { m_wunk42 = value; } }

		private short m_wunk43;
		///<summary>For unknown use.</summary>
		public short WUnk43 { get { return m_wunk43; } set { m_wunk43 = value; } }

		private short m_wunk44;
		///<summary>For unknown use.</summary>
		public short WUnk44 { get { return m_wunk44; } set { m_wunk44 = value; } }

		private short m_wunk45;
		///<summary>For unknown use.</summary>
		public short WUnk45 { get { return m_wunk45; } set { m_wunk45 = value; } }

		private short m_wunk46;
		///<summary>For unknown use.</summary>
		public short WUnk46 { get { return m_wunk46; } set { m_wunk46 = value; } }

		private short m_wunk47;
		///<summary>For unknown use.</summary>
		public short WUnk47 { get { return m_wunk47; } set { m_wunk47 = value; } }

		private short m_wunk48;
		///<summary>For unknown use.</summary>
		public short WUnk48 { get { return m_wunk48; } set { m_wunk48 = value; } }

		private short m_wunk49;
		///<summary>For unknown use.</summary>
		public short WUnk49 { get { return m_wunk49; } set { m_wunk49 = value; } }

		private short m_wunk50;
		///<summary>For unknown use.</summary>
		public short WUnk50 { get { return m_wunk50; } set { m_wunk50 = value; } }

		private short m_wunk51;
		///<summary>For unknown use.</summary>
		public short WUnk51 { get { return m_wunk51; } set { m_wunk51 = value; } }

		private short m_wunk52;
		///<summary>For unknown use.</summary>
		public short WUnk52 { get { return m_wunk52; } set { m_wunk52 = value; } }

		private short m_wunk53;
		///<summary>For unknown use.</summary>
		public short WUnk53 { get { return m_wunk53; } set { m_wunk53 = value; } }

		private short m_wunk54;
		///<summary>For unknown use.</summary>
		public short WUnk54 { get { return m_wunk54; } set { m_wunk54 = value; } }

		private short m_wunk55;
		///<summary>For unknown use.</summary>
		public short WUnk55 { get { return m_wunk55; } set { m_wunk55 = value; } }

		private short m_wunk56;
		///<summary>For unknown use.</summary>
		public short WUnk56 { get { return m_wunk56; } set { m_wunk56 = value; } }

		private short m_wunk57;
		///<summary>For unknown use.</summary>
		public short WUnk57 { get { return m_wunk57; } set { m_wunk57 = value; } }

		private short m_wunk58;
		///<summary>For unknown use.</summary>
		public short WUnk58 { get { return m_wunk58; } set { m_wunk58 = value; } }

		private short m_wunk59;
		///<summary>For unknown use.</summary>
		public short WUnk59 { get { return m_wunk59; } set { m_wunk59 = value; } }

		private short m_wunk60;
		///<summary>For unknown use.</summary>
		public short WUnk60 { get { return m_wunk60; } set { m_wunk60 = value; } }

		private short m_wunk61;
		///<summary>For unknown use.</summary>
		public short WUnk61 { get { return m_wunk61; } set { m_wunk61 = value; } }

		private short m_wunk62;
		///<summary>For unknown use.</summary>
		public short WUnk62 { get { return m_wunk62; } set { m_wunk62 = value; } }

		private short m_wunk63;
		///<summary>For unknown use.</summary>
		public short WUnk63 { get { return m_wunk63; } set { m_wunk63 = value; } }

		private short m_wunk64;
		///<summary>For unknown use.</summary>
		public short WUnk64 { get { return m_wunk64; } set { m_wunk64 = value; } }

		private short m_wunk65;
		///<summary>For unknown use.</summary>
		public short WUnk65 { get { return m_wunk65; } set { m_wunk65 = value; } }

		private short m_wunk66;
		///<summary>For unknown use.</summary>
		public short WUnk66 { get { return m_wunk66; } set { m_wunk66 = value; } }

		private short m_wunk67;
		///<summary>For unknown use.</summary>
		public short WUnk67 { get { return m_wunk67; } set { m_wunk67 = value; } }

		private short m_wunk68;
		///<summary>For unknown use.</summary>
		public short WUnk68 { get { return m_wunk68; } set { m_wunk68 = value; } }

		private short m_wunk69;
		///<summary>For unknown use.</summary>
		public short WUnk69 { get { return m_wunk69; } set { m_wunk69 = value; } }

		private short m_wunk70;
		///<summary>For unknown use.</summary>
		public short WUnk70 { get { return m_wunk70; } set { m_wunk70 = value; } }

		private short m_wunk71;
		///<summary>For unknown use.</summary>
		public short WUnk71 { get { return m_wunk71; } set { m_wunk71 = value; } }

		private short m_wunk72;
		///<summary>For unknown use.</summary>
		public short WUnk72 { get { return m_wunk72; } set { m_wunk72 = value; } }

		private short m_wunk73;
		///<summary>For unknown use.</summary>
		public short WUnk73 { get { return m_wunk73; } set { m_wunk73 = value; } }

		private short m_wunk74;
		///<summary>For unknown use.</summary>
		public short WUnk74 { get { return m_wunk74; } set { m_wunk74 = value; } }

		private short m_wunk75;
		///<summary>For unknown use.</summary>
		public short WUnk75 { get { return m_wunk75; } set { m_wunk75 = value; } }

		private short m_wunk76;
		///<summary>For unknown use.</summary>
		public short WUnk76 { get { return m_wunk76; } set { m_wunk76 = value; } }

		private short m_wunk77;
		///<summary>For unknown use.</summary>
		public short WUnk77 { get { return m_wunk77; } set { m_wunk77 = value; } }

		private short m_wunk78;
		///<summary>For unknown use.</summary>
		public short WUnk78 { get { return m_wunk78; } set { m_wunk78 = value; } }

		private short m_wunk79;
		///<summary>For unknown use.</summary>
		public short WUnk79 { get { return m_wunk79; } set { m_wunk79 = value; } }

		private short m_wunk80;
		///<summary>For unknown use.</summary>
		public short WUnk80 { get { return m_wunk80; } set { m_wunk80 = value; } }

		private short m_wunk81;
		///<summary>For unknown use.</summary>
		public short WUnk81 { get { return m_wunk81; } set { m_wunk81 = value; } }

		private short m_wunk82;
		///<summary>For unknown use.</summary>
		public short WUnk82 { get { return m_wunk82; } set { m_wunk82 = value; } }

		private short m_wunk83;
		///<summary>For unknown use.</summary>
		public short WUnk83 { get { return m_wunk83; } set { m_wunk83 = value; } }

		private short m_wunk84;
		///<summary>For unknown use.</summary>
		public short WUnk84 { get { return m_wunk84; } set { m_wunk84 = value; } }

		private short m_wunk85;
		///<summary>For unknown use.</summary>
		public short WUnk85 { get { return m_wunk85; } set { m_wunk85 = value; } }

		/// <summary>
		/// WUnk86 and WUnk87 sit between the two embedded ints IUnk3 and IUnk4.
		/// </summary>
		private short m_wunk86;
		///<summary>For unknown use.</summary>
		public short WUnk86 { get { return m_wunk86; } set { m_wunk86 = value; } }

		private short m_wunk87;
		///<summary>For unknown use.</summary>
		public short WUnk87 { get { return m_wunk87; } set { m_wunk87 = value; } }

		/// <summary>
		/// Opens the last run of 19 shorts (WUnk88 to WUnk106), which ends directly before the
		/// entry count.
		/// </summary>
		private short m_wunk88;
		///<summary>For unknown use.</summary>
		public short WUnk88 { get { return m_wunk88; } set { m_wunk88 = value; } }

		private short m_wunk89;
		///<summary>For unknown use.</summary>
		public short WUnk89 { get { return m_wunk89; } set { m_wunk89 = value; } }

		private short m_wunk90;
		///<summary>For unknown use.</summary>
		public short WUnk90 { get { return m_wunk90; } set { m_wunk90 = value; } }

		private short m_wunk91;
		///<summary>For unknown use.</summary>
		public short WUnk91 { get { return m_wunk91; } set { m_wunk91 = value; } }

		private short m_wunk92;
		///<summary>For unknown use.</summary>
		public short WUnk92 { get { return m_wunk92; } set { m_wunk92 = value; } }

		private short m_wunk93;
		///<summary>For unknown use.</summary>
		public short WUnk93 { get { return m_wunk93; } set { m_wunk93 = value; } }

		private short m_wunk94;
		///<summary>For unknown use.</summary>
		public short WUnk94 { get { return m_wunk94; } set { m_wunk94 = value; } }

		private short m_wunk95;
		///<summary>For unknown use.</summary>
		public short WUnk95 { get { return m_wunk95; } set { m_wunk95 = value; } }

		private short m_wunk96;
		///<summary>For unknown use.</summary>
		public short WUnk96 { get { return m_wunk96; } set { m_wunk96 = value; } }

		private short m_wunk97;
		///<summary>For unknown use.</summary>
		public short WUnk97 { get { return m_wunk97; } set { m_wunk97 = value; } }

		private short m_wunk98;
		///<summary>For unknown use.</summary>
		public short WUnk98 { get { return m_wunk98; } set { m_wunk98 = value; } }

		private short m_wunk99;
		///<summary>For unknown use.</summary>
		public short WUnk99 { get { return m_wunk99; } set { m_wunk99 = value; } }

		private short m_wunk100;
		///<summary>For unknown use.</summary>
		public short WUnk100 { get { return m_wunk100; } set { m_wunk100 = value; } }

		private short m_wunk101;
		///<summary>For unknown use.</summary>
		public short WUnk101 { get { return m_wunk101; } set { m_wunk101 = value; } }

		private short m_wunk102;
		///<summary>For unknown use.</summary>
		public short WUnk102 { get { return m_wunk102; } set { m_wunk102 = value; } }

		private short m_wunk103;
		///<summary>For unknown use.</summary>
		public short WUnk103 { get { return m_wunk103; } set { m_wunk103 = value; } }

		private short m_wunk104;
		///<summary>For unknown use.</summary>
		public short WUnk104 { get { return m_wunk104; } set { m_wunk104 = value; } }

		private short m_wunk105;
		///<summary>For unknown use.</summary>
		public short WUnk105 { get { return m_wunk105; } set { m_wunk105 = value; } }

		/// <summary>
		/// The last fixed short before the entry records. The fixed block from WUnk3 to here is 216
		/// bytes, so with empty early lists the entry count sits at offset 324.
		/// </summary>
		private short m_wunk106;
		///<summary>For unknown use.</summary>
		public short WUnk106 { get { return m_wunk106; } set { m_wunk106 = value; } }

		/// <summary>
		/// WUnk107 and WUnk108 lie between SList3 and the material group names.
		/// </summary>
		private short m_wunk107;
		///<summary>For unknown use.</summary>
		public short WUnk107 { get { return m_wunk107; } set { m_wunk107 = value; } }

		private short m_wunk108;
		///<summary>For unknown use.</summary>
		public short WUnk108 { get { return m_wunk108; } set { m_wunk108 = value; } }

		/// <summary>
		/// Read right after the last group name, before the structure count.
		/// </summary>
		private short m_wunk109;
		///<summary>For unknown use.</summary>
		public short WUnk109 { get { return m_wunk109; } set { m_wunk109 = value; } }

		/// <summary>
		/// WUnk110 to WUnk112 follow the structure count but precede the structure records they
		/// count.
		/// </summary>
		private short m_wunk110;
		///<summary>For unknown use.</summary>
		public short WUnk110 { get { return m_wunk110; } set { m_wunk110 = value; } }

		private short m_wunk111;
		///<summary>For unknown use.</summary>
		public short WUnk111 { get { return m_wunk111; } set { m_wunk111 = value; } }

		private short m_wunk112;
		///<summary>For unknown use.</summary>
		public short WUnk112 { get { return m_wunk112; } set { m_wunk112 = value; } }

		/// <summary>
		/// Sits between the SList4 and SList5 blocks.
		/// </summary>
		private short m_wunk113;
		///<summary>For unknown use.</summary>
		public short WUnk113 { get { return m_wunk113; } set { m_wunk113 = value; } }

		/// <summary>
		/// The final value in the layout. Bytes after it are never read, and Encode does not write
		/// them back.
		/// </summary>
		private short m_wunk114;
		///<summary>For unknown use.</summary>
		public short WUnk114 { get { return m_wunk114; } set { m_wunk114 = value; } }

		///<summary>Decodes data into member fields</summary>
		protected virtual void Decode() 
		{
			//Create a binary reader on a memory stream on our raw byte[]
			BinaryReader br = new BinaryReader(new MemoryStream(rawData));
			
			// Read header - 64 bytes
			byte[] b64= br.ReadBytes(64);

			// Encoding.ASCII keeps each byte below 128 as one character, including NULs, so the
			// string mirrors the raw header. If the data holds fewer than 64 bytes, ReadBytes
			// returns a shorter array and the string is shorter too.
			m_filename = System.Text.Encoding.ASCII.GetString(b64);

			// Any collection a caller obtained from a getter before this Decode still holds the
			// old items. Callers must read the properties again after a load to see the new data.
			m_entries = new XOBJMTEntryCollection();
			m_structures = new XOBJMTStructureCollection();
			m_objmats = new XOBJMTMat1Collection();
			m_mtomats = new XOBJMTMat2Collection();
			m_blist1 = new ByteList();
			m_slist1 = new ShortList();
			m_slist2 = new ShortList();
			m_slist3 = new ShortList();
			m_slist4 = new ShortList();
			m_slist5 = new ShortList();
			m_stringlist = new StringCollection();

			// Fixed length, with no count prefix. These bytes occupy offsets 64 to 79.
			for(int x = 0; x < 16; x++)
				this.m_blist1.Add(br.ReadByte());

			// BinaryReader reads all multi-byte values little-endian. The mixed order float,
			// float, int, short, float, int, short must stay exactly as written, or every later
			// offset shifts.
			this.m_funk1 = br.ReadSingle();
			this.m_funk2 = br.ReadSingle();
			this.m_iunk1 = br.ReadInt32();
			this.m_wunk1 = br.ReadInt16();
			this.m_funk3 = br.ReadSingle();
			this.m_iunk2 = br.ReadInt32();
			this.m_wunk2 = br.ReadInt16();

			// The count is a signed short. A zero or negative count leaves the list empty, and the
			// loop stops after that many reads.
			m_slist1count = br.ReadInt16();
			for(int x = 0; x < m_slist1count; x++)
				m_slist1.Add(br.ReadInt16());

			// The same count-prefix pattern repeats for each short list in the data.
			m_slist2count = br.ReadInt16();
			for(int x = 0; x < m_slist2count; x++)
				m_slist2.Add(br.ReadInt16());

			// From here on 216 bytes are read with no counts: 83 shorts, an int, 2 shorts, an int,
			// and 19 shorts.
			m_wunk3 = br.ReadInt16();
			m_wunk4 = br.ReadInt16();
			m_wunk5 = br.ReadInt16();
			m_wunk6 = br.ReadInt16();
			m_wunk7 = br.ReadInt16();
			m_wunk8 = br.ReadInt16();
			m_wunk9 = br.ReadInt16();
			m_wunk10 = br.ReadInt16();
			m_wunk11 = br.ReadInt16();
			m_wunk12 = br.ReadInt16();
			m_wunk13 = br.ReadInt16();
			m_wunk14 = br.ReadInt16();
			m_wunk15 = br.ReadInt16();
			m_wunk16 = br.ReadInt16();
			m_wunk17 = br.ReadInt16();
			m_wunk18 = br.ReadInt16();
			m_wunk19 = br.ReadInt16();
			m_wunk20 = br.ReadInt16();
			m_wunk21 = br.ReadInt16();
			m_wunk22 = br.ReadInt16();
			m_wunk23 = br.ReadInt16();
			m_wunk24 = br.ReadInt16();
			m_wunk25 = br.ReadInt16();
			m_wunk26 = br.ReadInt16();
			m_wunk27 = br.ReadInt16();
			m_wunk28 = br.ReadInt16();
			m_wunk29 = br.ReadInt16();
			m_wunk30 = br.ReadInt16();
			m_wunk31 = br.ReadInt16();
			m_wunk32 = br.ReadInt16();
			m_wunk33 = br.ReadInt16();
			m_wunk34 = br.ReadInt16();
			m_wunk35 = br.ReadInt16();
			m_wunk36 = br.ReadInt16();
			m_wunk37 = br.ReadInt16();
			m_wunk38 = br.ReadInt16();
			m_wunk39 = br.ReadInt16();
			m_wunk40 = br.ReadInt16();
			m_wunk41 = br.ReadInt16();
			m_wunk42 = br.ReadInt16();
			m_wunk43 = br.ReadInt16();
			m_wunk44 = br.ReadInt16();
			m_wunk45 = br.ReadInt16();
			m_wunk46 = br.ReadInt16();
			m_wunk47 = br.ReadInt16();
			m_wunk48 = br.ReadInt16();
			m_wunk49 = br.ReadInt16();
			m_wunk50 = br.ReadInt16();
			m_wunk51 = br.ReadInt16();
			m_wunk52 = br.ReadInt16();
			m_wunk53 = br.ReadInt16();
			m_wunk54 = br.ReadInt16();
			m_wunk55 = br.ReadInt16();
			m_wunk56 = br.ReadInt16();
			m_wunk57 = br.ReadInt16();
			m_wunk58 = br.ReadInt16();
			m_wunk59 = br.ReadInt16();
			m_wunk60 = br.ReadInt16();
			m_wunk61 = br.ReadInt16();
			m_wunk62 = br.ReadInt16();
			m_wunk63 = br.ReadInt16();
			m_wunk64 = br.ReadInt16();
			m_wunk65 = br.ReadInt16();
			m_wunk66 = br.ReadInt16();
			m_wunk67 = br.ReadInt16();
			m_wunk68 = br.ReadInt16();
			m_wunk69 = br.ReadInt16();
			m_wunk70 = br.ReadInt16();
			m_wunk71 = br.ReadInt16();
			m_wunk72 = br.ReadInt16();
			m_wunk73 = br.ReadInt16();
			m_wunk74 = br.ReadInt16();
			m_wunk75 = br.ReadInt16();
			m_wunk76 = br.ReadInt16();
			m_wunk77 = br.ReadInt16();
			m_wunk78 = br.ReadInt16();
			m_wunk79 = br.ReadInt16();
			m_wunk80 = br.ReadInt16();
			m_wunk81 = br.ReadInt16();
			m_wunk82 = br.ReadInt16();
			m_wunk83 = br.ReadInt16();
			m_wunk84 = br.ReadInt16();
			m_wunk85 = br.ReadInt16();
			// An int sits inside the run of shorts here. Reading it as two shorts would shift
			// nothing, but it would split the value.
			m_iunk3 = br.ReadInt32();
			m_wunk86 = br.ReadInt16();
			m_wunk87 = br.ReadInt16();
			m_iunk4 = br.ReadInt32();
			m_wunk88 = br.ReadInt16();
			m_wunk89 = br.ReadInt16();
			m_wunk90 = br.ReadInt16();
			m_wunk91 = br.ReadInt16();
			m_wunk92 = br.ReadInt16();
			m_wunk93 = br.ReadInt16();
			m_wunk94 = br.ReadInt16();
			m_wunk95 = br.ReadInt16();
			m_wunk96 = br.ReadInt16();
			m_wunk97 = br.ReadInt16();
			m_wunk98 = br.ReadInt16();
			m_wunk99 = br.ReadInt16();
			m_wunk100 = br.ReadInt16();
			m_wunk101 = br.ReadInt16();
			m_wunk102 = br.ReadInt16();
			m_wunk103 = br.ReadInt16();
			m_wunk104 = br.ReadInt16();
			m_wunk105 = br.ReadInt16();
			m_wunk106 = br.ReadInt16();

			// Each entry's Load advances the same reader, so a mistake in XOBJMTEntry's record
			// size misplaces every field that follows.
			m_entrycount = br.ReadInt16();
			for(int x = 0; x < m_entrycount; x++)
			{
				XOBJMTEntry e = new XOBJMTEntry();
				e.Load(br);
				this.m_entries.Add(e);
			}

			m_slist3count = br.ReadInt16();
			for(int x = 0; x < m_slist3count; x++)
				m_slist3.Add(br.ReadInt16());

			m_wunk107 = br.ReadInt16();
			m_wunk108 = br.ReadInt16();

			// BinaryReader.ReadString first reads a 7-bit-encoded length, then that many bytes.
			// For example, the single byte 3 followed by the bytes of "abc" yields "abc".
			m_matlistcount = br.ReadInt16();
			for(int x = 0; x < m_matlistcount; x++)
			{
				string s = br.ReadString();
				m_stringlist.Add(s);
			}
			
			m_wunk109 = br.ReadInt16();
			
			// The structure count is stored before three unrelated shorts, so it is held here and
			// used only after WUnk110 to WUnk112 are read.
			m_structurecount = br.ReadInt16();
			
			m_wunk110 = br.ReadInt16();
			m_wunk111 = br.ReadInt16();
			m_wunk112 = br.ReadInt16();

			// The structure records start only after the three shorts, which is why this loop
			// comes after them and not right after the count.
			for(int x = 0; x < m_structurecount; x++)
			{
				XOBJMTStructure st = new XOBJMTStructure();
				st.Load(br);
				this.m_structures.Add(st);
			}
			
			m_slist4count = br.ReadInt16();
			for(int x = 0; x < m_slist4count; x++)
				m_slist4.Add(br.ReadInt16());
			
			m_wunk113 = br.ReadInt16();
			
			m_slist5count = br.ReadInt16();
			for(int x = 0; x < m_slist5count; x++)
				m_slist5.Add(br.ReadInt16());

			// The Mat1 records come before the Mat2 records, each block with its own short count.
			m_mat1count = br.ReadInt16();
			for(int x = 0; x < m_mat1count; x++)
			{
				XOBJMTMat1 st = new XOBJMTMat1();
				st.Load(br);
				this.m_objmats.Add(st);
			}
			
			m_mat2count = br.ReadInt16();
			for(int x = 0; x < m_mat2count; x++)
			{
				XOBJMTMat2 st = new XOBJMTMat2();
				st.Load(br);
				this.m_mtomats.Add(st);
			}

			// Decode stops here and leaves any remaining bytes in rawData unread. Encode then
			// rebuilds rawData without them.
			m_wunk114 = br.ReadInt16();

		}//end Decode()

		///<summary>Encodes the member fields back into the rawData byte array.</summary>
		protected virtual void Encode()
		{
			// The stream grows as writes are made. Its final length equals the bytes written.
			MemoryStream ms = new MemoryStream();
			BinaryWriter bw = new BinaryWriter(ms);

			// The name is padded with NULs to at least 64 characters and then cut to exactly 64,
			// so the header is always 64 bytes. For example, "abc" becomes "abc" plus 61 NULs, and
			// a 70-character name loses its last 6 characters. Characters outside ASCII are
			// written as '?'.
			bw.Write(System.Text.Encoding.ASCII.GetBytes(m_filename.PadRight(64, '\x00').Substring(0, 64)));

			// The number of bytes written here is BList1's actual count, not a fixed 16.
			for(int x = 0; x < m_blist1.Count; x++)
				bw.Write(m_blist1[x]);

			// BinaryWriter writes little-endian, matching the reader in Decode, so each Write here
			// must pair with the read at the same position in Decode.
			bw.Write(this.m_funk1);
			bw.Write(this.m_funk2);
			bw.Write(this.m_iunk1);
			bw.Write(this.m_wunk1);
			bw.Write(this.m_funk3);
			bw.Write(this.m_iunk2);
			bw.Write(this.m_wunk2);

			// The list's Count is cast to short. A list with more than 32767 items would write a
			// negative count, and Decode would then read none of its items.
			bw.Write((short)m_slist1.Count);
			for(int x = 0; x < m_slist1.Count; x++)
				bw.Write(m_slist1[x]);

			bw.Write((short)m_slist2.Count);
			for(int x = 0; x < m_slist2.Count; x++)
				bw.Write(m_slist2[x]);

			// These writes must keep the exact order of the reads in Decode, including the ints
			// IUnk3 and IUnk4 placed among the shorts.
			bw.Write(m_wunk3);
			bw.Write(m_wunk4);
			bw.Write(m_wunk5);
			bw.Write(m_wunk6);
			bw.Write(m_wunk7);
			bw.Write(m_wunk8);
			bw.Write(m_wunk9);
			bw.Write(m_wunk10);
			bw.Write(m_wunk11);
			bw.Write(m_wunk12);
			bw.Write(m_wunk13);
			bw.Write(m_wunk14);
			bw.Write(m_wunk15);
			bw.Write(this.m_wunk16);
			bw.Write(this.m_wunk17);
			bw.Write(this.m_wunk18);
			bw.Write(this.m_wunk19);
			bw.Write(m_wunk20);
			bw.Write(m_wunk21);
			bw.Write(m_wunk22);
			bw.Write(m_wunk23);
			bw.Write(m_wunk24);
			bw.Write(m_wunk25);
			bw.Write(m_wunk26);
			bw.Write(m_wunk27);
			bw.Write(m_wunk28);
			bw.Write(m_wunk29);
			bw.Write(m_wunk30);
			bw.Write(m_wunk31);
			bw.Write(this.m_wunk32);
			bw.Write(this.m_wunk33);
			bw.Write(this.m_wunk34);
			bw.Write(this.m_wunk35);
			bw.Write(this.m_wunk36);
			bw.Write(this.m_wunk37);
			bw.Write(this.m_wunk38);
			bw.Write(this.m_wunk39);
			bw.Write(this.m_wunk40);
			bw.Write(this.m_wunk41);
			bw.Write(this.m_wunk42);
			bw.Write(this.m_wunk43);
			bw.Write(this.m_wunk44);
			bw.Write(this.m_wunk45);
			bw.Write(this.m_wunk46);
			bw.Write(this.m_wunk47);
			bw.Write(this.m_wunk48);
			bw.Write(this.m_wunk49);
			bw.Write(this.m_wunk50);
			bw.Write(this.m_wunk51);
			bw.Write(this.m_wunk52);
			bw.Write(this.m_wunk53);
			bw.Write(this.m_wunk54);
			bw.Write(this.m_wunk55);
			bw.Write(this.m_wunk56);
			bw.Write(this.m_wunk57);
			bw.Write(this.m_wunk58);
			bw.Write(this.m_wunk59);
			bw.Write(this.m_wunk60);
			bw.Write(this.m_wunk61);
			bw.Write(this.m_wunk62);
			bw.Write(this.m_wunk63);
			bw.Write(this.m_wunk64);
			bw.Write(this.m_wunk65);
			bw.Write(this.m_wunk66);
			bw.Write(this.m_wunk67);
			bw.Write(this.m_wunk68);
			bw.Write(this.m_wunk69);
			bw.Write(this.m_wunk70);
			bw.Write(this.m_wunk71);
			bw.Write(this.m_wunk72);
			bw.Write(this.m_wunk73);
			bw.Write(this.m_wunk74);
			bw.Write(this.m_wunk75);
			bw.Write(this.m_wunk76);
			bw.Write(this.m_wunk77);
			bw.Write(this.m_wunk78);
			bw.Write(this.m_wunk79);
			bw.Write(this.m_wunk80);
			bw.Write(this.m_wunk81);
			bw.Write(this.m_wunk82);
			bw.Write(this.m_wunk83);
			bw.Write(this.m_wunk84);
			bw.Write(this.m_wunk85);
			bw.Write(this.m_iunk3);
			bw.Write(this.m_wunk86);
			bw.Write(this.m_wunk87);
			bw.Write(this.m_iunk4);
			bw.Write(this.m_wunk88);
			bw.Write(this.m_wunk89);
			bw.Write(this.m_wunk90);
			bw.Write(this.m_wunk91);
			bw.Write(this.m_wunk92);
			bw.Write(this.m_wunk93);
			bw.Write(this.m_wunk94);
			bw.Write(this.m_wunk95);
			bw.Write(this.m_wunk96);
			bw.Write(this.m_wunk97);
			bw.Write(this.m_wunk98);
			bw.Write(this.m_wunk99);
			bw.Write(this.m_wunk100);
			bw.Write(this.m_wunk101);
			bw.Write(this.m_wunk102);
			bw.Write(this.m_wunk103);
			bw.Write(this.m_wunk104);
			bw.Write(this.m_wunk105);
			bw.Write(this.m_wunk106);

			// Every record writes itself with its own Save, and each must produce exactly the
			// bytes its Load reads back.
			bw.Write((short)m_entries.Count);
			for(int x = 0; x < m_entries.Count; x++)
			{
				XOBJMTEntry e = m_entries[x];
				e.Save(bw);
			}

			bw.Write((short)m_slist3.Count);
			for(int x = 0; x < m_slist3.Count; x++)
				bw.Write(m_slist3[x]);
			
			bw.Write(m_wunk107);
			bw.Write(m_wunk108);
			// BinaryWriter.Write(string) writes the 7-bit-encoded length prefix that ReadString in
			// Decode expects.
			bw.Write((short)m_stringlist.Count);
			for(int x = 0; x < m_stringlist.Count; x++)
			{
				bw.Write(m_stringlist[x]);
			}

			bw.Write(m_wunk109);
			// The structure count is written before WUnk110 to WUnk112, matching the order in
			// which Decode reads them.
			bw.Write((short)m_structures.Count);
			bw.Write(m_wunk110);
			bw.Write(m_wunk111);
			bw.Write(m_wunk112);

			for(int x = 0; x < m_structures.Count; x++)
			{
				XOBJMTStructure st = m_structures[x];
				st.Save(bw);
			}

			bw.Write((short)m_slist4.Count);
			for(int x = 0; x < m_slist4.Count; x++)
				bw.Write(m_slist4[x]);
			
			bw.Write(m_wunk113);
			bw.Write((short)m_slist5.Count);
			for(int x = 0; x < m_slist5.Count; x++)
				bw.Write(m_slist5[x]);
			
			
			// The Mat1 records are written before the Mat2 records, as Decode reads them.
			bw.Write((short)m_objmats.Count);
			for(int x = 0; x < m_objmats.Count; x++)
			{
				XOBJMTMat1 st = m_objmats[x];
				st.Save(bw);
			}

			bw.Write((short)m_mtomats.Count);
			for(int x = 0; x < m_mtomats.Count; x++)
			{
				XOBJMTMat2 st = m_mtomats[x];
				st.Save(bw);
			}

			bw.Write(m_wunk114);

			// Flush pushes any buffered writer bytes into the stream. ToArray then copies only the
			// bytes written, not the stream's spare capacity.
			bw.Flush();
			// This replaces the base class buffer, so the following base Save writes this freshly
			// encoded data.
			rawData = ms.ToArray();
		}

		#region Overridden IO.Unknown methods

		///<summary>Loads the data from the given file and decompresses it if necessary.</summary>
		public override void Load(string filename)
		{
			// The flag stays set across both base.Load and Decode, and OnLoaded is raised only
			// afterward, once the fields are filled. If Decode throws, the flag stays set and
			// OnLoaded is not called.
			this.suppressLoadEvent = true;
			base.Load (filename);
			Decode();
			this.suppressLoadEvent = false;
			this.OnLoaded();
		}

		///<summary>Loads the 'data' as the raw data.</summary>
		public override void Load(byte[] data)
		{
			// Same order as the file overload: load the raw bytes, decode them, then raise
			// OnLoaded.
			this.suppressLoadEvent = true;
			base.Load (data);
			Decode();
			this.suppressLoadEvent = false;
			this.OnLoaded();
		}

		///<summary>Reads size-bytes from the stream to load as the raw data.</summary>
		public override void Load(System.IO.Stream stream, uint size)
		{
			// Same order again, with the base reading size bytes from the stream.
			this.suppressLoadEvent = true;
			base.Load (stream, size);
			Decode();
			this.suppressLoadEvent = false;
			this.OnLoaded();
		}

		///<summary>Saves the item to the given file path. The fields are encoded into the rawData and then the data saved with the built-in resource method.</summary>
		public override void Save(string filename)
		{
			// Encode must run first so that the base save writes rawData built from the current
			// field values and not from stale data. Bytes set by hand through RawData are written
			// as they are.
			if (!newRawData)
				Encode();
			base.Save (filename);
		}

		///<summary>Encodes the fields and returns the built-in resource return.</summary>
		public override byte[] Save()
		{
			// Same rule as Save(string): Encode runs unless newRawData is set, and then the base
			// returns the bytes.
			if (!newRawData)
				Encode();
			return base.Save ();
		}

		///<summary>Encodes the fields and writes the data to the stream.</summary>
		public override void Save(System.IO.Stream stream)
		{
			// Same rule again before the base writes to the stream.
			if (!newRawData)
				Encode();
			base.Save (stream);
		}

		///<summary>Gets/Sets the raw data.</summary>
		public override byte[] RawData {get{return base.RawData;} set{base.RawData = value;}}
		/// <summary>Gets/Sets whether the item is new.</summary>
		public override bool IsNew {get{return base.IsNew;} set{base.IsNew = value;}}
		///<summary>Gets whether the item is loaded.</summary>
		public override bool IsLoaded {get{return base.IsLoaded;}}
		/// <summary>Gets/Sets whether the item is compressed.</summary>
		public override bool IsCompressed {get{return base.IsCompressed;} set{base.IsCompressed = value;}}
		///<summary>Gets whether the item is dirty.</summary>
		public override bool IsDirty {get{return base.IsDirty;}}

		///<summary>Duplicates the item</summary>
		public override object Clone()
		{
			// Returns the base clone cast to this type. The cast throws InvalidCastException if
			// the object the base returns is not an XOBJMT.
			return (XOBJMT)base.Clone();
		}

		///<summary>Cleans up the files.</summary>
		protected override void Dispose(bool disposing)
		{
			// Holds no resources of its own here and forwards the call to the base.
			base.Dispose(disposing);
		}

		#endregion
	}
}
