/*
 * Holds in-memory records for several binary layouts, each paired with a typed collection, and
 * each record reads and writes its own fields through a BinaryReader or BinaryWriter in a fixed
 * order. Load and Save are internal, so other code in the library creates a record, calls Load
 * with a reader positioned at the record, and adds the record to the matching collection. Save
 * writes fields in the same order Load reads them. For list lengths, Save writes the current list
 * counts rather than the stored count fields, so changes made to the lists are what get written.
 * Load appends to lists that already exist and never clears them, so each instance should be
 * loaded once, right after construction.
 */
using System;
using System.IO;

using RalroNo.Support.Collections;
using RalroNo.DBPF;

namespace RalroNo.Types.TS2
{
	#region XOBJMTEntry... structure

	/// <summary>
	/// Typed wrapper over CollectionBase; the getter casts with as, so a slot that holds null comes
	/// back as null instead of throwing.
	/// </summary>
	public class XOBJMTEntryCollection:System.Collections.CollectionBase
	{
		public XOBJMTEntry this[int index]
		{
			get{ return List[index] as XOBJMTEntry;}
			set{ List[index] = value;}
		}

		/// <summary>
		/// Looks up an element's position, which is the same result as IndexOf and -1 when the
		/// element is absent; none of these classes override Equals, so matching is by reference.
		/// </summary>
		public int this[XOBJMTEntry item]
		{
			get{ return List.IndexOf(item);}
		}

		public int Add(XOBJMTEntry item)
		{
			return List.Add(item);
		}

		public void Remove(XOBJMTEntry item)
		{
			List.Remove(item);
		}

		public int IndexOf(XOBJMTEntry item)
		{
			return List.IndexOf(item);
		}

		public bool Contains(XOBJMTEntry item)
		{
			return List.Contains(item);
		}
	}

	/// <summary>
	/// A single XOBJMT Entry
	/// </summary>
	public class XOBJMTEntry
	{
		/// <summary>
		/// Holds the count as it was read; Save ignores it and uses SList1.Count, so changing this
		/// field alone does not change the output.
		/// </summary>
		private Int16 m_count1;
		private ShortList m_slist1;

		/// <summary>
		/// Create a new instance of the structure
		/// </summary>
		public XOBJMTEntry()
		{
			// Initialize
			m_count1 = 0;
			m_slist1 = new ShortList();
		}

		/// <summary>
		/// First count
		/// </summary>
		public Int16 Count1
		{
			get{ return m_count1;}
			set{ m_count1 = value;}
		}

		/// <summary>
		/// First shortlist
		/// </summary>
		public ShortList SList1
		{
			get{ return m_slist1;}
			set{ m_slist1 = value;}
		}

		#region Internal library functions to load and save XOBJMTEntry structures

		/// <summary>
		/// Reads an Int16 count followed by that many Int16 values. For example, a count of 3
		/// consumes 2 + 3×2 = 8 bytes.
		/// </summary>
		internal void Load(System.IO.BinaryReader br)
		{
			//
			// Read the file
			//
			m_count1 = br.ReadInt16();
			// A zero or negative count reads no values, so the stream advances only past the count
			// itself.
			for(int i=0; i<m_count1; i++)
			{
				m_slist1.Add(br.ReadInt16());
			}
		}

		/// <summary>
		/// The Int16 cast means the list must stay within 32767 entries, or the written prefix will
		/// not match the number of values that follow it.
		/// </summary>
		internal void Save(System.IO.BinaryWriter bw)
		{
			//
			// Write out structure
			//
			bw.Write((Int16)m_slist1.Count);
			for(int i=0; i<m_slist1.Count; i++)
			{
				bw.Write(m_slist1[i]);
			}
		}

		#endregion
	}
	#endregion

	#region XOBJMTStructure

	#region Collections

	/// <summary>
	/// Same typed-collection pattern as XOBJMTEntryCollection, for XOBJMTStructure.
	/// </summary>
	public class XOBJMTStructureCollection:System.Collections.CollectionBase
	{
		public XOBJMTStructure this[int index]
		{
			get{ return List[index] as XOBJMTStructure;}
			set{ List[index] = value;}
		}

		public int this[XOBJMTStructure item]
		{
			get{ return List.IndexOf(item);}
		}

		public int Add(XOBJMTStructure item)
		{
			return List.Add(item);
		}

		public void Remove(XOBJMTStructure item)
		{
			List.Remove(item);
		}

		public int IndexOf(XOBJMTStructure item)
		{
			return List.IndexOf(item);
		}

		public bool Contains(XOBJMTStructure item)
		{
			return List.Contains(item);
		}
	}

	#endregion

	/// <summary>
	/// Record of 16-bit words with two variable-length lists; its size is 2×(10 + count1 + count2)
	/// bytes. For example, counts of 2 and 1 give 26 bytes.
	/// </summary>
	public class XOBJMTStructure
	{
		/// <summary>
		/// Both counts reflect only what was read; Save derives them from SList1 and SList2
		/// instead.
		/// </summary>
		private Int16 m_count1;
		private Int16 m_count2;
		private ShortList m_slist1;
		private ShortList m_slist2;
		private Int16 m_wunk1;
		private Int16 m_wunk2;
		private Int16 m_wunk3;
		private Int16 m_wunk4;
		private Int16 m_wunk5;
		private Int16 m_wunk6;
		private Int16 m_wunk7;
		private Int16 m_wunk8;

		/// <summary>
		/// The lists start empty because Load adds to them rather than replacing them.
		/// </summary>
		public XOBJMTStructure()
		{
			// Initialize
			m_wunk1 = 0;
			m_wunk2 = 0;
			m_wunk3 = 0;
			m_wunk4 = 0;
			m_wunk5 = 0;
			m_wunk6 = 0;
			m_wunk7 = 0;
			m_wunk8 = 0;
			m_count1 = 0;
			m_count2 = 0;
			m_slist1 = new ShortList();
			m_slist2 = new ShortList();
		}

		public Int16 Count1
		{
			get{ return m_count1;}
			set{ m_count1 = value;}
		}
		public Int16 Count2
		{
			get{ return m_count2;}
			set{ m_count2 = value;}
		}
		public ShortList SList1
		{
			get{ return m_slist1;}
			set{ m_slist1 = value;}
		}
		public ShortList SList2
		{
			get{ return m_slist2;}
			set{ m_slist2 = value;}
		}
		public Int16 WUnk1
		{
			get{ return m_wunk1;}
			set{ m_wunk1 = value;}
		}
		public Int16 WUnk2
		{
			get{ return m_wunk2;}
			set{ m_wunk2 = value;}
		}
		public Int16 WUnk3
		{
			get{ return m_wunk3;}
			set{ m_wunk3 = value;}
		}
		public Int16 WUnk4
		{
			get{ return m_wunk4;}
			set{ m_wunk4 = value;}
		}

		public Int16 WUnk5
		{
			get{ return m_wunk5;}
			set{ m_wunk5 = value;}
		}
		public Int16 WUnk6
		{
			get{ return m_wunk6;}
			set{ m_wunk6 = value;}
		}
		public Int16 WUnk7
		{
			get{ return m_wunk7;}
			set{ m_wunk7 = value;}
		}
		public Int16 WUnk8
		{
			get{ return m_wunk8;}
			set{ m_wunk8 = value;}
		}

		#region Internal library functions to load and save XOBJMTStructure structures

		internal void Load(System.IO.BinaryReader br)
		{
			//
			// Read the file
			//
			m_wunk1 = br.ReadInt16();
			m_wunk2 = br.ReadInt16();
			m_wunk3 = br.ReadInt16();
			// Both counts come after the third word and before the fourth, so both must be read
			// before either list can be filled.
			m_count1 = br.ReadInt16();
			m_count2 = br.ReadInt16();
			m_wunk4 = br.ReadInt16();
			m_wunk5 = br.ReadInt16();
			for(int i=0; i<m_count1; i++)
			{
				m_slist1.Add(br.ReadInt16());
			}
			// The second list follows the first with nothing in between, so its offset depends on
			// count1.
			for(int i=0; i<m_count2; i++)
			{
				m_slist2.Add(br.ReadInt16());
			}
			// The last three words come after both lists, so their position shifts with both
			// counts.
			m_wunk6 = br.ReadInt16();
			m_wunk7 = br.ReadInt16();
			m_wunk8 = br.ReadInt16();
		}

		internal void Save(System.IO.BinaryWriter bw)
		{
			//
			// Write out structure
			//
			bw.Write(m_wunk1);
			bw.Write(m_wunk2);
			bw.Write(m_wunk3);
			// The counts written here come from the lists and must fit in Int16 to match the
			// values written later.
			bw.Write((Int16)m_slist1.Count);
			bw.Write((Int16)m_slist2.Count);
			bw.Write(m_wunk4);
			bw.Write(m_wunk5);
			for(int i=0; i<m_slist1.Count; i++)
			{
				bw.Write(m_slist1[i]);
			}
			for(int i=0; i<m_slist2.Count; i++)
			{
				bw.Write(m_slist2[i]);
			}
			bw.Write(m_wunk6);
			bw.Write(m_wunk7);
			bw.Write(m_wunk8);
		}

		#endregion
	}
	#endregion

	#region XOBJMTMat1... and XOBJMTMat2... structures

	/// <summary>
	/// Same typed-collection pattern, for XOBJMTMat1 elements.
	/// </summary>
	public class XOBJMTMat1Collection:System.Collections.CollectionBase
	{
		public XOBJMTMat1 this[int index]
		{
			get{ return List[index] as XOBJMTMat1;}
			set{ List[index] = value;}
		}

		public int this[XOBJMTMat1 item]
		{
			get{ return List.IndexOf(item);}
		}

		public int Add(XOBJMTMat1 item)
		{
			return List.Add(item);
		}

		public void Remove(XOBJMTMat1 item)
		{
			List.Remove(item);
		}

		public int IndexOf(XOBJMTMat1 item)
		{
			return List.IndexOf(item);
		}

		public bool Contains(XOBJMTMat1 item)
		{
			return List.Contains(item);
		}
	}

	/// <summary>
	/// Same typed-collection pattern, for XOBJMTMat2 elements.
	/// </summary>
	public class XOBJMTMat2Collection:System.Collections.CollectionBase
	{
		public XOBJMTMat2 this[int index]
		{
			get{ return List[index] as XOBJMTMat2;}
			set{ List[index] = value;}
		}

		public int this[XOBJMTMat2 item]
		{
			get{ return List.IndexOf(item);}
		}

		public int Add(XOBJMTMat2 item)
		{
			return List.Add(item);
		}

		public void Remove(XOBJMTMat2 item)
		{
			List.Remove(item);
		}

		public int IndexOf(XOBJMTMat2 item)
		{
			return List.IndexOf(item);
		}

		public bool Contains(XOBJMTMat2 item)
		{
			return List.Contains(item);
		}
	}

	/// <summary>
	/// A single XOBJMT Structure Record
	/// </summary>
	public class XOBJMTMat1
	{
		/// <summary>
		/// All three strings start as empty strings, never null, so a freshly built instance can be
		/// saved.
		/// </summary>
		private string m_cresname;
		private string m_matsubset;
		private string m_material;

		/// <summary>
		/// Create a new instance of the structure
		/// </summary>
		public XOBJMTMat1()
		{
			// Initialize
			m_cresname = "";
			m_matsubset = "";
			m_material = "";
		}

		/// <summary>
		/// Name of the CRES resource
		/// </summary>
		public string CRESName
		{
			get{ return m_cresname;}
			set{ m_cresname = value;}
		}
		/// <summary>
		/// Material subset of the Cmx object
		/// </summary>
		public string MatSubset
		{
			get{ return m_matsubset;}
			set{ m_matsubset = value;}
		}
		/// <summary>
		/// Material of material subset of the object
		/// </summary>
		public string Material
		{
			get{ return m_material;}
			set{ m_material = value;}
		}

		#region Internal library functions to load and save XOBJMTMat1 structures

		/// <summary>
		/// ReadString reads a 7-bit-encoded length prefix, then that many bytes in the reader's
		/// encoding. For example, "abc" in a single-byte encoding takes 4 bytes: one length byte
		/// and three characters.
		/// </summary>
		internal void Load(System.IO.BinaryReader br)
		{
			//
			// Read the file
			//
			m_cresname = br.ReadString();
			m_matsubset = br.ReadString();
			m_material = br.ReadString();
		}

		/// <summary>
		/// BinaryWriter.Write(string) throws on null, so setting any of these properties to null
		/// makes Save fail.
		/// </summary>
		internal void Save(System.IO.BinaryWriter bw)
		{
			//
			// Write out structure
			//
			bw.Write(m_cresname);
			bw.Write(m_matsubset);
			bw.Write(m_material);
		}

		#endregion
	}

	/// <summary>
	/// A single XOBJMT Structure Record
	/// </summary>
	public class XOBJMTMat2
	{
		/// <summary>
		/// Has the same three strings as XOBJMTMat1, followed by a fixed 28-byte tail made of two
		/// Int16 values and six Int32 values.
		/// </summary>
		private string m_cresname;
		private string m_matsubset;
		private string m_material;
		private Int16 m_wunk1;
		private Int16 m_wunk2;
		private Int32 m_iunk1;
		private Int32 m_iunk2;
		private Int32 m_iunk3;
		private Int32 m_iunk4;
		private Int32 m_iunk5;
		private Int32 m_iunk6;

		/// <summary>
		/// Create a new instance of the structure
		/// </summary>
		public XOBJMTMat2()
		{
			// Initialize
			m_cresname = "";
			m_matsubset = "";
			m_material = "";
			m_wunk1 = 0;
			m_wunk2 = 0;
			m_iunk1 = 0;
			m_iunk2 = 0;
			m_iunk3 = 0;
			m_iunk4 = 0;
			m_iunk5 = 0;
			m_iunk6 = 0;
		}

		/// <summary>
		/// Name of the CRES resource
		/// </summary>
		public string CRESName
		{
			get{ return m_cresname;}
			set{ m_cresname = value;}
		}
		/// <summary>
		/// Material subset of the Cmx object
		/// </summary>
		public string MatSubset
		{
			get{ return m_matsubset;}
			set{ m_matsubset = value;}
		}
		/// <summary>
		/// Material of material subset of the object
		/// </summary>
		public string Material
		{
			get{ return m_material;}
			set{ m_material = value;}
		}
		/// <summary>
		/// First Word
		/// </summary>
		public Int16 WUnk1
		{
			get{ return m_wunk1;}
			set{ m_wunk1 = value;}
		}
		/// <summary>
		/// Second Word
		/// </summary>
		public Int16 WUnk2
		{
			get{ return m_wunk2;}
			set{ m_wunk2 = value;}
		}
		/// <summary>
		/// First Int32
		/// </summary>
		public Int32 IUnk1
		{
			get{ return m_iunk1;}
			set{ m_iunk1 = value;}
		}
		/// <summary>
		/// Second Int32
		/// </summary>
		public Int32 IUnk2
		{
			get{ return m_iunk2;}
			set{ m_iunk2 = value;}
		}
		/// <summary>
		/// Third Int32
		/// </summary>
		public Int32 IUnk3
		{
			get{ return m_iunk3;}
			set{ m_iunk3 = value;}
		}
		/// <summary>
		/// Fourth Int32
		/// </summary>
		public Int32 IUnk4
		{
			get{ return m_iunk4;}
			set{ m_iunk4 = value;}
		}
		/// <summary>
		/// Fifth Int32
		/// </summary>
		public Int32 IUnk5
		{
			get{ return m_iunk5;}
			set{ m_iunk5 = value;}
		}
		/// <summary>
		/// Sixth Int32
		/// </summary>
		public Int32 IUnk6
		{
			get{ return m_iunk6;}
			set{ m_iunk6 = value;}
		}

		#region Internal library functions to load and save XOBJMTMat2 structures

		/// <summary>
		/// Reads the three length-prefixed strings first, then the fixed tail. For example, three
		/// empty strings give 3 prefix bytes plus 28, for 31 bytes in total.
		/// </summary>
		internal void Load(System.IO.BinaryReader br)
		{
			//
			// Read the file
			//
			m_cresname = br.ReadString();
			m_matsubset = br.ReadString();
			m_material = br.ReadString();
			m_wunk1 = br.ReadInt16();
			m_wunk2 = br.ReadInt16();
			m_iunk1 = br.ReadInt32();
			m_iunk2 = br.ReadInt32();
			m_iunk3 = br.ReadInt32();
			m_iunk4 = br.ReadInt32();
			m_iunk5 = br.ReadInt32();
			m_iunk6 = br.ReadInt32();
		}

		/// <summary>
		/// Writes in exactly the order Load reads, so a record that is loaded and then saved
		/// produces the same field layout.
		/// </summary>
		internal void Save(System.IO.BinaryWriter bw)
		{
			//
			// Write out structure
			//
			bw.Write(m_cresname);
			bw.Write(m_matsubset);
			bw.Write(m_material);
			bw.Write(m_wunk1);
			bw.Write(m_wunk2);
			bw.Write(m_iunk1);
			bw.Write(m_iunk2);
			bw.Write(m_iunk3);
			bw.Write(m_iunk4);
			bw.Write(m_iunk5);
			bw.Write(m_iunk6);
		}

		#endregion
	}

	#endregion
}
