/*
 * Reads and writes two binary formats that both begin with a 64-byte ASCII name. SLOT is a header
 * followed by entries whose fields depend on a version number; STRT is a string table whose layout
 * depends on a format code and whose items are grouped by language. Each file class lets its base
 * load raw bytes, then Decode parses them into a header and a collection. Edits to the collection
 * raise events that keep the header count in step and mark the object dirty. Save runs Encode to
 * rebuild rawData from the parsed objects unless RawData was assigned directly, then hands the
 * bytes to the base. Nested parts read and write themselves with the same format code or version
 * that Decode read.
 */
using System;
using System.IO;
using System.Text;

using RalroNo.DBPF;
using RalroNo.DBPF.IO;
using System.Collections;
using System.Collections.Generic;

namespace RalroNo.Types.TS2
{
	#region SLOT File
	/// <summary>
	/// Holds a SLOT resource as a name, a header and a list of entries; the header's ClassHandler
	/// decides which fields every entry carries.
	/// </summary>
	public class SLOT : Unknown, IDisposable, IFileTypeFilename
	{
		//TS File Format
		//========Here if TYPE=0x534C4F54
		//64 char			File name
		//SLOT_Header		Header data
		//SLOT_Entry[n]		entries

		string m_slotFilename;
		/// <summary>
		/// Replaced wholesale through Header; its Cnt is rewritten from the entry count on every
		/// add, remove and encode.
		/// </summary>
		SLOTHeader m_slotHeader;
		SLOTEntryCollection m_slotEntries;

		#region Constructors
		/// <summary>
		/// The handlers are attached here, so the header count follows the entry list from
		/// construction on.
		/// </summary>
		public SLOT() : base()
		{
			m_slotFilename = "";
			m_slotHeader = new SLOTHeader();
			m_slotEntries = new SLOTEntryCollection();
			m_slotEntries.CountChanged += new EventHandler(entries_CountChanged);
			m_slotEntries.ItemChanged += new EventHandler(entries_ItemChanged);
		}
		#endregion

		#region Public Properties
		public SLOTHeader Header
		{
			get { return m_slotHeader; }
			set
			{
				m_slotHeader = value;
				isDirty = true;
			}
		}
		public SLOTEntryCollection Entries { get { return m_slotEntries; } }
		void entries_CountChanged(object sender, EventArgs e)
		{
			// The count is cast to a byte, so it wraps: 256 entries give 0 and 300 give 44.
			m_slotHeader.Cnt = (byte)m_slotEntries.Count;
			isDirty = true;
		}
		void entries_ItemChanged(object sender, EventArgs e)
		{ isDirty = true; }
		#endregion

		#region Unmanaged Resources
		/// <summary>
		/// Clears and drops the entry list, so Entries returns null afterwards and a later Encode
		/// would fail.
		/// </summary>
		public new void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				m_slotEntries.Clear();
				m_slotEntries = null;
			}
			// If it is available, make the call to the
			// base.Dispose method that this type overrides.
			base.Dispose(disposing);
		}
		#endregion

		/// <summary>
		/// The clone gets its own entry collection through that collection's Clone, while the
		/// header reference is copied as is.
		/// </summary>
		public new object Clone()
		{
			SLOT result = (SLOT)base.Clone();
			result.m_slotFilename = m_slotFilename;
			result.m_slotHeader = m_slotHeader;
			result.m_slotEntries = (SLOTEntryCollection)m_slotEntries.Clone();
			return result;
		}

		#region IFileTypeFilename Interface Implementation
		public string Filename
		{
			get { return m_slotFilename; }
			set
			{
				m_slotFilename = value;
				isDirty = true;
			}
		}
		/// <summary>
		/// The getter reads the field directly, while the setter goes through the base property.
		/// </summary>
		public new bool IsDirty
		{
			get { return isDirty; }
			set { base.IsDirty = value; }
		}
		public new bool IsLoaded { get { return isLoaded; } }
		/// <summary>
		/// IsNew is the inverse of isLoaded, so setting it to true marks the object as not loaded.
		/// </summary>
		public new bool IsNew
		{
			get { return !isLoaded; }
			set { isLoaded = !value; }
		}
		public new bool IsCompressed
		{
			get { return isCompressed; }
			set { isCompressed = value; }
		}
		/// <summary>
		/// Setting bytes here sets newRawData, which makes every Save overload skip Encode and
		/// write these bytes unchanged.
		/// </summary>
		public override byte[] RawData
		{
			get { return rawData; }
			set
			{
				rawData = value;
				newRawData = true;
				isDirty = true;
			}
		}
		/// <summary>
		/// The flag stays set while the base fills rawData and Decode parses it, and OnLoaded is
		/// raised only after the parsed fields are in place.
		/// </summary>
		public override void Load(string filename)
		{
			suppressLoadEvent = true;
			base.Load(filename);
			Decode();
			suppressLoadEvent = false;
			base.OnLoaded();
		}
		public override void Load(byte[] data)
		{
			suppressLoadEvent = true;
			base.Load(data);
			Decode();
			suppressLoadEvent = false;
			base.OnLoaded();
		}
		public override void Load(Stream stream, uint size)
		{
			suppressLoadEvent = true;
			base.Load(stream, size);
			Decode();
			suppressLoadEvent = false;
			base.OnLoaded();
		}
		public override void Save(string filename)
		{
			// Encode runs first so the base save writes the current rawData.
			// Bytes set by hand through RawData are written as they are.
			if (!newRawData)
				Encode();
			base.Save(filename);
		}
		/// <summary>
		/// Unlike the other two Save overloads, this one raises OnSaved itself after the base
		/// returns the bytes.
		/// </summary>
		public override byte[] Save()
		{
			if (!newRawData)
				Encode();
			byte[] data = base.Save();
			base.OnSaved();
			return data;
		}
		public override void Save(Stream stream)
		{
			if (!newRawData)
				Encode();
			base.Save(stream);
		}

		#endregion

		#region Private Data Conversion Area
		void Decode()
		{
			// More than 66 bytes are needed; with 66 or fewer nothing is parsed, the fields keep
			// their values and the object is still marked clean.
			if (rawData != null && rawData.Length > (64 + 2))
			{
				BinaryReader br = new BinaryReader(new MemoryStream(rawData));
				byte[] typeBytes = br.ReadBytes(64);
				// ASCII decoding keeps trailing zero bytes as '\0' characters, so a loaded name is
				// always 64 characters long and Encode writes it back with no padding.
				m_slotFilename = System.Text.Encoding.ASCII.GetString(typeBytes);
				//
				m_slotHeader.Load(br);
				//
				int cnt = m_slotHeader.Cnt;
				for (int i = 0; i < cnt; i++)
				{
					SLOTEntry e = new SLOTEntry();
					// The header's ClassHandler serves as the entry version, so the header must be
					// loaded before any entry.
					e.Load(br, m_slotHeader.ClassHandler);
					m_slotEntries.Add(e);
				}
			}
			// Parsing is not a user edit, so the dirty flag raised by the entry Adds is reset
			// here.
			isDirty = false;
		}
		void Encode()
		{
			// Encode refuses to run unless TypeHandler holds the value named in the format
			// comment, so a new SLOT needs that value set on its header before saving.
			if (m_slotHeader.TypeHandler != 0x534C4F54)
				throw new NullReferenceException("No valid header detected.");
			//
			MemoryStream ms = new MemoryStream();
			BinaryWriter bw = new BinaryWriter(ms);
			//
			if (m_slotFilename.Length != 0)
				bw.Write(Encoding.ASCII.GetBytes(m_slotFilename));
			// The name is padded to 64 bytes: "abc" writes 3 bytes and then 61 zeros; a name
			// longer than 64 characters gives a negative array size, which throws
			// OverflowException.
			byte[] tmpBytes = new byte[64 - m_slotFilename.Length];
			bw.Write(tmpBytes);
			//
			m_slotHeader.Cnt = (byte)m_slotEntries.Count;
			m_slotHeader.Save(bw);
			m_slotEntries.TrimToSize();
			for (int i = 0; i < m_slotEntries.Count; i++)
				m_slotEntries[i].Save(bw, m_slotHeader.ClassHandler);
			//
			rawData = ms.ToArray();
		}
		#endregion
	}
	/// <summary>
	/// One SLOT entry; which of its fields are present in the bytes depends on the version passed
	/// to Load and Save.
	/// </summary>
	public class SLOTEntry
	{
		short m_Type;
		float m_XOffset;
		float m_YOffset;
		float m_ZOffset;
		int m_StandMult;
		int m_SitMult;
		int m_GroundMult;
		int m_ControlFlags;
		int m_SlotTarget;
		float m_SearchMin;
		float m_SearchMax;
		float m_SearchOptimal;
		int m_MaxSize;
		uint m_ExpectBone;
		float m_SearchGradient;
		int m_HeightType;
		int m_Facing;
		float m_SearchSpacing;
		int m_SlotName;
		int m_EntryName;
		/// <summary>
		/// Floats start at 15.0f and integers at 0; a field that a lower version does not carry
		/// keeps this value after Load.
		/// </summary>
		public SLOTEntry() : base()
		{
			m_Type = 0;
			m_XOffset = 15.0f;
			m_YOffset = 15.0f;
			m_ZOffset = 15.0f;
			m_StandMult = 0;
			m_SitMult = 0;
			m_GroundMult = 0;
			m_ControlFlags = 0;
			m_SlotTarget = 0;
			m_SearchMin = 15.0f;
			m_SearchMax = 15.0f;
			m_SearchOptimal = 15.0f;
			m_MaxSize = 0;
			m_ExpectBone = 0;
			m_SearchGradient = 15.0f;
			m_HeightType = 0;
			m_Facing = 0;
			m_SearchSpacing = 15.0f;
			m_SlotName = 0;
			m_EntryName = 0;
		}
		#region Public Properties
		public short Type { get { return m_Type; } set { m_Type = value; } }
		public float XOffset { get { return m_XOffset; } set { m_XOffset = value; } }
		public float YOffset { get { return m_YOffset; } set { m_YOffset = value; } }
		public float ZOffset { get { return m_ZOffset; } set { m_ZOffset = value; } }
		public int StandMult { get { return m_StandMult; } set { m_StandMult = value; } }
		public int SitMult { get { return m_SitMult; } set { m_SitMult = value; } }
		public int GroundMult { get { return m_GroundMult; } set { m_GroundMult = value; } }
		public int ControlFlags { get { return m_ControlFlags; } set { m_ControlFlags = value; } }
		public int SlotTarget { get { return m_SlotTarget; } set { m_SlotTarget = value; } }
		public float SearchMin { get { return m_SearchMin; } set { m_SearchMin = value; } }
		public float SearchMax { get { return m_SearchMax; } set { m_SearchMax = value; } }
		public float SearchOptimal { get { return m_SearchOptimal; } set { m_SearchOptimal = value; } }
		public int MaxSize { get { return m_MaxSize; } set { m_MaxSize = value; } }
		public uint ExpectBone { get { return m_ExpectBone; } set { m_ExpectBone = value; } }
		public float SearchGradient { get { return m_SearchGradient; } set { m_SearchGradient = value; } }
		public int HeightType { get { return m_HeightType; } set { m_HeightType = value; } }
		public int Facing { get { return m_Facing; } set { m_Facing = value; } }
		public float SearchSpacing { get { return m_SearchSpacing; } set { m_SearchSpacing = value; } }
		public int SlotName { get { return m_SlotName; } set { m_SlotName = value; } }
		public int EntryName { get { return m_EntryName; } set { m_EntryName = value; } }
		#endregion

		/// <summary>
		/// Sizes per version: up to 3 an entry is 30 bytes, version 4 is 34, version 5 is 50, and
		/// each step to 10 adds 4 bytes, giving 70; versions 11 to 63 read the same 70 bytes, and
		/// 64 or above reads 78.
		/// </summary>
		internal void Load(BinaryReader br, uint version)
		{
			m_Type = br.ReadInt16();
			m_XOffset = br.ReadSingle();
			m_YOffset = br.ReadSingle();
			m_ZOffset = br.ReadSingle();
			m_StandMult = br.ReadInt32();
			m_SitMult = br.ReadInt32();
			m_GroundMult = br.ReadInt32();
			m_ControlFlags = br.ReadInt32();
			if (version >= 4)
				m_SlotTarget = br.ReadInt32();
			if (version >= 5)
			{
				m_SearchMin = br.ReadSingle();
				m_SearchMax = br.ReadSingle();
				m_SearchOptimal = br.ReadSingle();
				m_MaxSize = br.ReadInt32();
			}
			if (version >= 6)
				m_ExpectBone = br.ReadUInt32();
			if (version >= 7)
				m_SearchGradient = br.ReadSingle();
			if (version >= 8)
				m_HeightType = br.ReadInt32();
			if (version >= 9)
				m_Facing = br.ReadInt32();
			if (version >= 10)
				m_SearchSpacing = br.ReadSingle();
			// The two name fields appear only from version 64, with nothing added between 10 and
			// 64.
			if (version >= 64)
			{
				m_SlotName = br.ReadInt32();
				m_EntryName = br.ReadInt32();
			}
		}
		/// <summary>
		/// Mirrors Load field for field, so bytes round-trip only when the same version is passed
		/// to both.
		/// </summary>
		internal void Save(BinaryWriter bw, uint version)
		{
			bw.Write(m_Type);
			bw.Write(m_XOffset);
			bw.Write(m_YOffset);
			bw.Write(m_ZOffset);
			bw.Write(m_StandMult);
			bw.Write(m_SitMult);
			bw.Write(m_GroundMult);
			bw.Write(m_ControlFlags);
			if (version >= 4)
				bw.Write(m_SlotTarget);
			if (version >= 5)
			{
				bw.Write(m_SearchMin);
				bw.Write(m_SearchMax);
				bw.Write(m_SearchOptimal);
				bw.Write(m_MaxSize);
			}
			if (version >= 6)
				bw.Write(m_ExpectBone);
			if (version >= 7)
				bw.Write(m_SearchGradient);
			if (version >= 8)
				bw.Write(m_HeightType);
			if (version >= 9)
				bw.Write(m_Facing);
			if (version >= 10)
				bw.Write(m_SearchSpacing);
			if (version >= 64)
			{
				bw.Write(m_SlotName);
				bw.Write(m_EntryName);
			}
		}
	}

	#endregion

	#region STRT File

	/// <summary>
	/// Holds a STRT string table as a name, a header with format code and counts, and a fixed set
	/// of language slots that each own a list of items.
	/// </summary>
	public class STRT : Unknown, IDisposable, IFileTypeFilename
	{
		//TS File Format
		//64 char			File name
		//STRT_Header		Header data
		//STRT_Item[n] 	string collection either single, multiple, or resistance

		#region Private Fields
		string m_strtFilename;
		/// <summary>
		/// The header's Format selects the layout that Decode, Encode and each STRTLang use.
		/// </summary>
		STRTHeader m_strtHeader;
		/// <summary>
		/// Decode fills this with 45 slots that are indexed by language number.
		/// </summary>
		STRTLangCollection m_strtLangs;
		#endregion

		#region Constructors
		public STRT()
			: base()
		{
			m_strtFilename = "";
			m_strtHeader = new STRTHeader();
			m_strtLangs = new STRTLangCollection();
			m_strtLangs.CountChanged += new EventHandler(langs_CountChanged);
			m_strtLangs.ItemChanged += new EventHandler(langs_ItemChanged);
		}
		#endregion

		#region Public Properties
		public STRTHeader Header
		{
			get { return m_strtHeader; }
			set
			{
				m_strtHeader = value;
				isDirty = true;
			}
		}
		public STRTLangCollection Languages { get { return m_strtLangs; } }
		void langs_CountChanged(object sender, EventArgs e)
		{
			// The language count is cast to ushort and tracks the number of slots, not the number
			// of slots that hold items.
			m_strtHeader.LangCnt = (ushort)m_strtLangs.Count;
			isDirty = true;
		}
		void langs_ItemChanged(object sender, EventArgs e)
		{ isDirty = true; }
		#endregion

		#region Unmanaged Resources
		public new void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				m_strtLangs.Clear();
				m_strtLangs = null;
			}
			// If it is available, make the call to the
			// base.Dispose method that this type overrides.
			base.Dispose(disposing);
		}
		#endregion

		/// <summary>
		/// The language collection is new, but it holds the same STRTLang objects, and the header
		/// object is shared, so edits to either show up in both copies.
		/// </summary>
		public new object Clone()
		{
			STRT result = (STRT)base.Clone();
			result.m_strtFilename = m_strtFilename;
			result.m_strtHeader = m_strtHeader;
			result.m_strtLangs = (STRTLangCollection)m_strtLangs.Clone();
			return result;
		}

		#region IFileTypeFilename Interface Implementation
		public string Filename
		{
			get { return m_strtFilename; }
			set
			{
				m_strtFilename = value;
				isDirty = true;
			}
		}
		public new bool IsDirty
		{
			get { return isDirty; }
			set { base.IsDirty = value; }
		}
		public new bool IsLoaded { get { return isLoaded; } }
		public new bool IsNew
		{
			get { return !isLoaded; }
			set { isLoaded = !value; }
		}
		public new bool IsCompressed
		{
			get { return isCompressed; }
			set { isCompressed = value; }
		}
		public override byte[] RawData
		{
			get { return rawData; }
			set
			{
				rawData = value;
				newRawData = true;
				isDirty = true;
			}
		}
		public override void Load(string filename)
		{
			suppressLoadEvent = true;
			base.Load(filename);
			Decode();
			suppressLoadEvent = false;
			base.OnLoaded();
		}
		public override void Load(byte[] data)
		{
			suppressLoadEvent = true;
			base.Load(data);
			Decode();
			suppressLoadEvent = false;
			base.OnLoaded();
		}
		public override void Load(Stream stream, uint size)
		{
			suppressLoadEvent = true;
			base.Load(stream, size);
			Decode();
			suppressLoadEvent = false;
			base.OnLoaded();
		}
		public override void Save(string filename)
		{
			// Encode runs first so the base save writes the current rawData.
			// Bytes set by hand through RawData are written as they are.
			if (!newRawData)
				Encode();
			base.Save(filename);
		}
		public override byte[] Save()
		{
			if (!newRawData)
				Encode();
			byte[] data = base.Save();
			base.OnSaved();
			return data;
		}
		public override void Save(Stream stream)
		{
			if (!newRawData)
				Encode();
			base.Save(stream);
		}
		#endregion

		#region Private Data Conversion Area
		void Decode()
		{
			// Unlike SLOT, exactly 66 bytes are enough to parse.
			if (rawData != null && rawData.Length >= (64 + 2))
			{
				// UTF-8 applies to any string or char reads the items make through this reader.
				BinaryReader br = new BinaryReader(new MemoryStream(rawData), Encoding.UTF8);
				byte[] typeBytes = br.ReadBytes(64);
				m_strtFilename = System.Text.Encoding.ASCII.GetString(typeBytes);
				//
				m_strtHeader.Load(br);

				// Adding the 45 slots below raises CountChanged, which overwrites LangCnt with 45,
				// so the value read from the file is saved here and restored afterwards.
				ushort langCnt = m_strtHeader.LangCnt;
				m_strtLangs.Clear();
				for (int i = 0; i < 45; i++)
				{
					STRTLang l = new STRTLang();
					m_strtLangs.Add(l);
				}
				m_strtHeader.LangCnt = langCnt;

				// In this format items carry their own language and are all stored together, so
				// they are read first and then sorted into slots.
				if (m_strtHeader.Format == 0xFFFD)		//0xFFFD
				{
					STRTItemCollection items = new STRTItemCollection();

					// Items are read until the stream ends or the next unread byte is 0xA3; that
					// byte is checked in rawData, not consumed.
					while (br.BaseStream.Position < br.BaseStream.Length && rawData[br.BaseStream.Position] != 0xA3)
					{
						STRTItem c = new STRTItem();
						c.Load(br, m_strtHeader.Format);
						items.Add(c);
					}

					for (int j = 0; j < items.Count; j++)
					{
						// The item's Language byte is the slot index, so a language of 45 or
						// higher throws ArgumentOutOfRangeException.
						STRTLang l = m_strtLangs[items[j].Language];
						l.Items.Add(items[j]);
						l.Cnt++;
					}
				}
				else
				{
					// The other formats store languages one after another, and slots 0 to
					// LangCnt-1 are filled in that order; below 0xF000 and for 0xFFFF/0xFFFE,
					// LangCnt is 1.
					int langMax = m_strtHeader.LangCnt;
					for (int i = 0; i < langMax; i++)
						m_strtLangs[i].Load(br, m_strtHeader.Format, m_strtHeader.ItemCnt);
				}
			}
			isDirty = false;
		}
		/// <summary>
		/// Counts are rebuilt from the item lists before the header is written, so edits made since
		/// the load are reflected.
		/// </summary>
		void Encode()
		{
			MemoryStream ms = new MemoryStream();
			BinaryWriter bw = new BinaryWriter(ms);
			//
			if (m_strtFilename.Length != 0)
				bw.Write(Encoding.ASCII.GetBytes(m_strtFilename));
			byte[] tmpBytes = new byte[64 - m_strtFilename.Length];
			bw.Write(tmpBytes);
			// The counts written are those of the items that follow, as added or removed since
			// the load.
			ushort itemCnt = 0;
			// For example, slots holding 3 and 4 items give an ItemCnt of 7; a total above 65535
			// wraps.
			for (int i = 0; i < m_strtLangs.Count; i++)
			{
				m_strtLangs[i].Cnt = (ushort)m_strtLangs[i].Items.Count;
				itemCnt += m_strtLangs[i].Cnt;
			}
			m_strtHeader.ItemCnt = itemCnt;
			m_strtHeader.Save(bw);
			m_strtLangs.TrimToSize();
			// Every slot is written, but an empty slot adds no bytes, so empty languages disappear
			// from the output.
			for (int i = 0; i < m_strtLangs.Count; i++)
				m_strtLangs[i].Save(bw, m_strtHeader.Format);
			//
			rawData = ms.ToArray();
		}
		#endregion
	}
	/// <summary>
	/// A typed list of language slots; Add, Insert and Remove raise CountChanged for the owning
	/// STRT.
	/// </summary>
	public class STRTLangCollection : CollectionBase, ICloneable
	{
		internal new event EventHandler CountChanged;
		internal new event EventHandler ItemChanged;

		public STRTLang this[int index]
		{
			get { return (STRTLang)List[index]; }
			// Replacing a slot keeps the count the same, so it raises only ItemChanged.
			set { List[index] = value; OnItemChanged(); }
		}
		public int Add(STRTLang item)
		{
			int result = List.Add(item);
			OnCountChanged();
			return result;
		}
		public bool Contains(STRTLang item)				{ return List.Contains(item); }
		public int  IndexOf(STRTLang item)				{ return List.IndexOf(item);  }
		/// <summary>
		/// Insert and Remove raise CountChanged like Add; assigning through the indexer raises ItemChanged.
		/// </summary>
		public void Insert(int index, STRTLang item)	{ List.Insert(index, item); OnCountChanged(); }
		public void Remove(STRTLang item)				{ List.Remove(item); OnCountChanged(); }

		/// <summary>
		/// Only shrinks the spare capacity; the contents and count stay the same.
		/// </summary>
		public void TrimToSize() { this.InnerList.Capacity = this.InnerList.Count; }
		private void OnCountChanged() { if (this.CountChanged != null) this.CountChanged(this, null); }
		private void OnItemChanged() { if (this.ItemChanged != null) this.ItemChanged(this, null); }
		#region ICloneable Interface
		/// <summary>
		/// Shallow copy: the new collection holds the same STRTLang references, and its Add calls
		/// raise events on a collection that has no subscribers yet.
		/// </summary>
		public object Clone()
		{
			STRTLangCollection result = new STRTLangCollection();
			for (int i = 0; i < List.Count; i++)
				result.Add(this[i]);
			return result;
		}
		#endregion
	}
	/// <summary>
	/// A typed list of string items; Add, Insert and Remove raise CountChanged, while the indexer
	/// setter raises nothing.
	/// </summary>
	public class STRTItemCollection : CollectionBase, ICloneable
	{
		internal new event EventHandler CountChanged;
		internal new event EventHandler ItemChanged;

		public STRTItem this[int index]
		{
			get { return (STRTItem)List[index]; }
			set { List[index] = value; }
		}
		public int Add(STRTItem item)
		{
			int result = List.Add(item);
			OnCountChanged();
			return result;
		}
		public bool Contains(STRTItem item)				{ return List.Contains(item); }
		public int  IndexOf(STRTItem item)				{ return List.IndexOf(item);  }
		public void Insert(int index, STRTItem item)	{ List.Insert(index, item); OnCountChanged(); }
		public void Remove(STRTItem item)				{ List.Remove(item); OnCountChanged(); }

		public void TrimToSize() { this.InnerList.Capacity = this.InnerList.Count; }
		private void OnCountChanged() { if (this.CountChanged != null) this.CountChanged(this, null); }
		private void OnItemChanged() { if (this.ItemChanged != null) this.ItemChanged(this, null); }
		#region ICloneable Interface
		public object Clone()
		{
			STRTItemCollection result = new STRTItemCollection();
			for (int i = 0; i < List.Count; i++)
				result.Add(this[i]);
			return result;
		}
		#endregion
	}

	/// <summary>
	/// The format code and the counts at the start of a STRT body; which count exists depends on
	/// the code.
	/// </summary>
	public class STRTHeader
	{
		ushort m_Format;
		ushort m_LangCnt;
		ushort m_ItemCnt;

		public STRTHeader()
		{
			m_Format = 0;
			m_LangCnt = 0;
			m_ItemCnt = 0;
		}
		public ushort Format { get { return m_Format; } set { m_Format = value; } }
		public ushort LangCnt { get { return m_LangCnt; } set { m_LangCnt = value; } }
		public ushort ItemCnt { get { return m_ItemCnt; } set { m_ItemCnt = value; } }

		/// <summary>
		/// The first two bytes are taken as a little-endian Format; bytes 00 05 give Format 0x0500,
		/// which is below 0xF000, so they are read again as a big-endian item count of 5.
		/// </summary>
		internal void Load(BinaryReader br)
		{
			byte[] tmp = new byte[2];
			tmp = br.ReadBytes(2);

			m_Format = (ushort)((tmp[1] * 256) + tmp[0]);
			
			if (m_Format < 0xF000)
			{
				m_LangCnt = 1;
				m_ItemCnt = (ushort)((tmp[0] * 256) + tmp[1]);
			}
			else
			{
				switch (m_Format)
				{
					//  ( 7 bytes)  XXYY0000 HEADER code YY=0xFF 0xFE 0xFD
					//              NNNN    string count
					case 0xFFFF:
					case 0xFFFE:
						m_LangCnt = 1;
						m_ItemCnt = br.ReadUInt16();
						break;
					// This code reads only an item count and leaves LangCnt as it was.
					case 0xFFFD:
						m_ItemCnt = br.ReadUInt16();
						break;
						//  ( 6 bytes)  XXYY0000 HEADER code YY=0xFC
						//              LL      language dictionary count

					case 0xFFFC:
						// This code stores the language count in one byte, while 0xFFF6 stores it
						// in two.
						m_LangCnt = br.ReadByte();
						break;
						//  ( 8 bytes)  XXYYZZ00 HEADER code YY=0xF6
						//              LL      language dictionary count
					case 0xFFF6:
						m_LangCnt = br.ReadUInt16();
						break;
					default:
						throw new NotSupportedException("No valid string format code detected.");
				}
			}
		}
		/// <summary>
		/// Writes the same layouts that Load reads, selected by Format.
		/// </summary>
		internal void Save(BinaryWriter bw)
		{
			if (m_Format < 0xF000)
				bw.Write(BitConverter.GetBytes(m_Format));
			else
			{
				switch (m_Format)
				{
					case 0xFFFD:
					case 0xFFFE:
					case 0xFFFF:
						bw.Write(m_Format);
						bw.Write(m_ItemCnt);
						break;
					case 0xFFFC:
						bw.Write(m_Format);
						// Only the low byte goes out, so a LangCnt of 300 is written as 44.
						bw.Write((byte)(m_LangCnt & 0xFF));
						break;
					case 0xFFF6:
						bw.Write(m_Format);
						bw.Write(m_LangCnt);
						break;
					default:
						throw new NotSupportedException("No valid string format code detected.");
				}
			}
		}
	}
	/// <summary>
	/// One language slot: its language number, its item count and the items themselves.
	/// </summary>
	public class STRTLang
	{
		byte m_Language;
		ushort m_Cnt;
		STRTItemCollection m_Items;

		public STRTLang()
		{
			m_Language = 0;
			m_Cnt = 0;
			m_Items = new STRTItemCollection();
		}
		public byte Language { get { return m_Language; } set { m_Language = value; } }
		public ushort Cnt { get { return m_Cnt; } set { m_Cnt = value; } }
		public STRTItemCollection Items { get { return m_Items; } set { m_Items = value; } }

		/// <summary>
		/// ItemCount comes from the header and is used only by the layouts that keep a single item
		/// count.
		/// </summary>
		internal void Load(BinaryReader br, ushort format, ushort ItemCount)
		{
			if (format < 0xF000)
			{
				m_Language = 0x00;
				m_Cnt = ItemCount;
				for (int i = 0; i < m_Cnt; i++)
				{
					STRTItem e = new STRTItem();
					e.Load(br, format);
					m_Items.Add(e);
				}
			}
			else
			{
				switch (format)
				{
					case 0xFFFF:
					case 0xFFFE:
						m_Language = 0x00;
						m_Cnt = ItemCount;
						for (int i = 0; i < m_Cnt; i++)
						{
							STRTItem e = new STRTItem();
							e.Load(br, format);
							m_Items.Add(e);
						}
						break;
					// Nothing is read here, because STRT.Decode places these items into their
					// slots.
					case 0xFFFD:
						break;
					case 0xFFFC:
						// This layout gives each language its own count and no language byte, so
						// the language is taken from the first item.
						m_Cnt = br.ReadUInt16();
						for (int i = 0; i < m_Cnt; i++)
						{
							STRTItem e = new STRTItem();
							e.Load(br, format);
							m_Items.Add(e);
							//We need to set the language
							if (i == 0)
								m_Language = e.Language;
						}
						break;
					case 0xFFF6:
						m_Language = br.ReadByte();
						m_Cnt = br.ReadUInt16();
						for (int i = 0; i < m_Cnt; i++)
						{
							STRTItem e = new STRTItem();
							e.Load(br, format);
							m_Items.Add(e);
						}
						break;
					default:
						throw new NotSupportedException("No valid string format code detected.");
				}
			}
		}
		/// <summary>
		/// Writes the items with the layout the format needs; Cnt must already match Items.Count,
		/// which STRT.Encode ensures.
		/// </summary>
		internal void Save(BinaryWriter bw, ushort format)
		{
			if (format < 0xF000)
			{
				m_Items.TrimToSize();
				for (int i = 0; i < m_Items.Count; i++)
					m_Items[i].Save(bw, format);
			}
			else
			{
				switch (format)
				{
					case 0xFFFF:
					case 0xFFFE:
						m_Items.TrimToSize();
						for (int i = 0; i < m_Items.Count; i++)
							m_Items[i].Save(bw, format);
						break;
					case 0xFFFD:
						m_Items.TrimToSize();
						for (int i = 0; i < m_Items.Count; i++)
							m_Items[i].Save(bw, format);
						break;
					case 0xFFFC:
						// The count is written only for a slot that has items, matching how Encode
						// drops empty languages.
						if (m_Items.Count > 0)
							bw.Write(m_Cnt);
						m_Items.TrimToSize();
						for (int i = 0; i < m_Items.Count; i++)
							m_Items[i].Save(bw, format);
						break;
					case 0xFFF6:
						if (m_Items.Count > 0)
						{
							bw.Write(m_Language);
							bw.Write(m_Cnt);
						}
						m_Items.TrimToSize();
						for (int i = 0; i < m_Items.Count; i++)
							m_Items[i].Save(bw, format);
						break;
					default:
						throw new NotSupportedException("No valid string format code detected.");
				}
			}
		}
	}
	#endregion
}
