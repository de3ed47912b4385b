/*
 * Reads and writes a binary table made of a 64-byte ASCII name, a header, a list of entries and,
 * for higher versions, a trailing string. TTAB loads bytes through its base class. Decode then
 * parses them into a TTABHeader and a TTABEntryCollection. Each TTABEntry holds containers, and
 * each container holds three-short records. The header's ClassHandler serves as the version that
 * every level checks to decide which fields exist. Saving runs Encode to rebuild rawData from the
 * fields unless bytes were assigned through RawData, and the entry list's events keep the header
 * count and the dirty flag in step with edits.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;

using RalroNo.DBPF;
using RalroNo.DBPF.IO;

namespace RalroNo.Types.TS2
{
	/// <summary>
	/// Uses isDirty, isLoaded, isCompressed, rawData and newRawData from the base class. Setting
	/// Filename, Header or changing the entry list marks the object dirty, but changing a field
	/// inside Header directly does not.
	/// </summary>
	public class TTAB : Unknown, IDisposable, ICloneable, IFileTypeFilename, IFileStats, IRawData, ILoadable, ISavable
	{
		/// <summary>
		/// Name held in the first 64 bytes; after Decode it keeps any trailing zero bytes, so its
		/// Length is 64.
		/// </summary>
		private string m_ttabFilename;
		private TTABHeader m_ttabHeader;
		private TTABEntryCollection m_ttabEntries;
		/// <summary>
		/// Length and text of the trailing string written after the entries when ClassHandler is
		/// 0x46 or more.
		/// </summary>
		private int m_ttabStrLen;
		private string m_ttabFilename2;

		public TTAB() : base()
		{
			this.m_ttabFilename = "";
			this.m_ttabHeader = new TTABHeader();
			this.m_ttabEntries = new TTABEntryCollection();
			// These subscriptions keep Header.NumEntries equal to the entry count after each Add,
			// Insert or Remove; Clear and RemoveAt come from CollectionBase and raise no event.
			this.m_ttabEntries.CountChanged += new EventHandler(this.entries_CountChanged);
			this.m_ttabEntries.ItemChanged += new EventHandler(this.entries_ItemChanged);
			this.m_ttabStrLen = 0;
			this.m_ttabFilename2 = "";
		}
		public TTABHeader Header
		{
			get { return this.m_ttabHeader; }
			set { this.m_ttabHeader = value;  isDirty = true; }
		}
		/// <summary>
		/// No setter, so the collection that the constructor subscribed to is the one callers edit.
		/// </summary>
		public TTABEntryCollection Entries
		{
			get { return this.m_ttabEntries; }
		}

		private void entries_CountChanged(object sender, EventArgs e)
		{
			this.m_ttabHeader.NumEntries = (ushort)this.m_ttabEntries.Count;
			isDirty = true;
		}
		private void entries_ItemChanged(object sender, EventArgs e)
		{
			isDirty = true;
		}

		#region IDisposable Members

		/// <summary>
		/// After this call Entries returns null, so Decode and Encode fail on the disposed object.
		/// </summary>
		public new void Dispose()
		{
			this.Dispose(true);
			//Take yourself off the Finalization queue
			GC.SuppressFinalize(this);
		}

		protected override void Dispose(bool disposing)
		{
			//Cleanup any resources allocated

			if (disposing)
			{
				// free managed resources
				this.m_ttabEntries.Clear();
				this.m_ttabEntries = null;
			}

			base.Dispose(disposing);
		}

		#endregion

		#region ICloneable Members

		public new object Clone()
		{
			TTAB clone = (TTAB)base.Clone();
			clone.m_ttabFilename = this.m_ttabFilename;
			// The entry objects are shared with the original. The header and the entry list are
			// new, so editing an entry affects both.
			clone.m_ttabHeader = new TTABHeader();
			clone.m_ttabHeader.TypeHandler = this.m_ttabHeader.TypeHandler;
			clone.m_ttabHeader.ClassHandler = this.m_ttabHeader.ClassHandler;
			clone.m_ttabHeader.Subclass = this.m_ttabHeader.Subclass;
			clone.m_ttabHeader.NumEntries = this.m_ttabHeader.NumEntries;
			clone.m_ttabEntries = (TTABEntryCollection)this.m_ttabEntries.Clone();
			// The clone subscribes its own handlers, so adding to the clone's list updates the
			// clone's header and not the original's.
			clone.m_ttabEntries.CountChanged += new EventHandler(clone.entries_CountChanged);
			clone.m_ttabEntries.ItemChanged += new EventHandler(clone.entries_ItemChanged);
			clone.m_ttabStrLen = this.m_ttabStrLen;
			clone.m_ttabFilename2 = this.m_ttabFilename2;

			return clone;
		}

		#endregion

		#region IFileTypeFilename Members

		public string Filename
		{
			get { return this.m_ttabFilename; }
			set { this.m_ttabFilename = value; isDirty = true; }
		}

		#endregion

		#region IFileStats Members

		public bool IsDirty
		{
			get { return this.isDirty; }
			// Writes through the base property while the getter reads the field directly.
			set { base.IsDirty = value; }
		}

		public bool IsLoaded
		{
			get { return this.isLoaded; }
		}
		/// <summary>
		/// The inverse of isLoaded, so setting IsNew to false marks the object as loaded.
		/// </summary>
		public bool IsNew
		{
			get { return !this.isLoaded; }
			set { this.isLoaded = !value; }
		}

		public bool IsCompressed
		{
			get { return this.isCompressed; }
			set { this.isCompressed = value; }
		}

		#endregion

		#region IRawData Members

		public override byte[] RawData
		{
			get { return this.rawData; }
			// Setting newRawData makes each later Save skip Encode, so these bytes are written
			// instead of the fields.
			set { this.rawData = value; this.newRawData = true; this.isDirty = true; }
		}

		#endregion

		#region ILoadable Members

		public override void Load(string filename)
		{
			// The flag covers both the base load and Decode, and OnLoaded is called only after the
			// fields are filled from the bytes.
			this.suppressLoadEvent = true;
			base.Load(filename);
			this.Decode();
			this.suppressLoadEvent = false;
			base.OnLoaded();
		}
		public override void Load(byte[] data)
		{
			this.suppressLoadEvent = true;
			base.Load(data);
			this.Decode();
			this.suppressLoadEvent = false;
			base.OnLoaded();
		}

		public override void Load(Stream stream, uint size)
		{
			this.suppressLoadEvent = true;
			base.Load(stream, size);
			this.Decode();
			this.suppressLoadEvent = false;
			base.OnLoaded();
		}

		#endregion

		#region ISavable Members

		public override void Save(string filename)
		{
			// Encode rebuilds rawData from the fields before the base save is called.
			// Bytes set by hand through RawData are written as they are.
			if (!this.newRawData)
				this.Encode();
			base.Save(filename);
		}

		public override byte[] Save()
		{
			if (!this.newRawData)
				this.Encode();
			byte[] data = base.Save();
			// Only this overload calls OnSaved after the base save.
			base.OnSaved();
			return data;
		}

		public override void Save(Stream stream)
		{
			if (!this.newRawData)
				this.Encode();
			base.Save(stream);
		}

		#endregion

		/// <summary>
		/// Needs more than 67 bytes, the 64-byte name plus at least a short header; null or shorter
		/// data leaves the fields unchanged and only clears the dirty flag.
		/// </summary>
		private void Decode()
		{
			if (this.rawData != null && this.rawData.Length > 64 + 3)
			{
				// BinaryReader reads little-endian, which matches the BinaryWriter used in Encode.
				BinaryReader br = new BinaryReader(new MemoryStream(this.rawData));

				byte[] fileRaw = br.ReadBytes(64);
				this.m_ttabFilename = System.Text.Encoding.ASCII.GetString(fileRaw);
				this.m_ttabHeader.Load(br);
				// The count is read once before the loop; each Add raises CountChanged and
				// rewrites NumEntries, which ends at the same value.
				int count = m_ttabHeader.NumEntries;
				this.m_ttabEntries.Clear();
				for (int i = 0; i < count; i++)
				{
					TTABEntry item = new TTABEntry();
					// ClassHandler is passed as the version that picks which entry fields are
					// read.
					item.Load(br, this.m_ttabHeader.ClassHandler);
					this.m_ttabEntries.Add(item);
				}
				// From 0x46 to 0x4A a string with a 7-bit length prefix is read; from 0x4B a
				// 32-bit length is read, then that many characters through the reader's default
				// UTF-8 decoding; below 0x46 nothing follows the entries.
				if (this.m_ttabHeader.ClassHandler >= 0x46)
					if (this.m_ttabHeader.ClassHandler >= 0x4B)
					{
						this.m_ttabStrLen = br.ReadInt32();
						for (int i = 0; i < this.m_ttabStrLen; i++)
							this.m_ttabFilename2 += br.ReadChar();
					}
					else
						this.m_ttabFilename2 = br.ReadString();
			}
			// Cleared last, because the Adds above set isDirty through entries_CountChanged.
			this.isDirty = false;
		}

		private void Encode()
		{
			// Filename takes precedence: whenever the two names differ, the trailing string
			// becomes the name, so the same text is written twice.
			if (this.m_ttabFilename != this.m_ttabFilename2)
			{
				this.m_ttabFilename2 = m_ttabFilename;
				this.m_ttabStrLen = this.m_ttabFilename2.Length;
			}

			MemoryStream stream = new MemoryStream();
			BinaryWriter bw = new BinaryWriter(stream);
			if (this.m_ttabFilename.Length > 0)
				bw.Write(System.Text.Encoding.ASCII.GetBytes(this.m_ttabFilename));
			// The name must be at most 64 characters. A decoded name with its trailing zeros has
			// length 64 and gets an empty padding array, while 10 characters get 54 zero bytes. A
			// longer name gives a negative size, and the array creation throws.
			byte[] padding = new byte[64 - m_ttabFilename.Length];
			bw.Write(padding);
			// Taken from the live count because the header is written before the entries.
			this.m_ttabHeader.NumEntries = (ushort)this.m_ttabEntries.Count;
			this.m_ttabHeader.Save(bw);
			this.m_ttabEntries.TrimToSize();
			for (int i = 0; i < this.m_ttabEntries.Count; i++)
				this.m_ttabEntries[i].Save(bw, this.m_ttabHeader.ClassHandler);
			// From 0x46 to 0x4A the length is one byte, which agrees with the 7-bit prefix Decode
			// reads only for strings under 128 characters; for example, 10 characters write 0x0A
			// and then 10 ASCII bytes.
			if (this.m_ttabHeader.ClassHandler >= 0x46)
			{
				if (this.m_ttabHeader.ClassHandler >= 0x4B)
					bw.Write(this.m_ttabStrLen);
				else
					bw.Write((byte)this.m_ttabStrLen);
				if (this.m_ttabStrLen > 0)
					bw.Write(System.Text.Encoding.ASCII.GetBytes(this.m_ttabFilename2));
			}
			this.rawData = stream.ToArray();
		}
	}

	#region Collections
	/// <summary>
	/// Typed list over CollectionBase whose Add, Insert and Remove raise CountChanged with null
	/// event arguments; assigning through the indexer raises nothing.
	/// </summary>
	public class TTABEntryCollection : CollectionBase, ICloneable
	{
		internal event EventHandler CountChanged;
		internal event EventHandler ItemChanged;

		#region Constructors
		public TTABEntryCollection() : base()
		{
		}
		#endregion
		public TTABEntry this[int index]
		{
			get { return List[index] as TTABEntry; }
			set { List[index] = value; }
		}
		public int Add(TTABEntry item)
		{
			int retVal = List.Add(item);
			this.OnCountChanged();
			return retVal;
		}
		public bool Contains(TTABEntry item)
		{
			return List.Contains(item);
		}
		public int IndexOf(TTABEntry item)
		{
			return List.IndexOf(item);
		}
		public void Insert(int index, TTABEntry item)
		{
			List.Insert(index, item);
			this.OnCountChanged();
		}
		public void Remove(TTABEntry item)
		{
			List.Remove(item);
			this.OnCountChanged();
		}
		public void TrimToSize()
		{
			InnerList.Capacity = InnerList.Count;
		}

		private void OnCountChanged()
		{
			if (this.CountChanged != null)
				this.CountChanged(this, null);
		}
		private void OnItemChanged()
		{
			if (this.ItemChanged != null)
				this.ItemChanged(this, null);
		}

		#region ICloneable Members

		/// <summary>
		/// Shallow: the new list holds the same TTABEntry objects, and its Adds raise CountChanged
		/// before any handler is attached.
		/// </summary>
		public object Clone()
		{
			TTABEntryCollection c = new TTABEntryCollection();
			for (int i = 0; i < this.List.Count; i++)
				c.Add(this[i]);
			return c;
		}

		#endregion
	}
	/// <summary>
	/// Same pattern as TTABEntryCollection, holding the containers of one entry.
	/// </summary>
	public class TTABMotiveContainerCollection : CollectionBase, ICloneable
	{
		internal event EventHandler CountChanged;
		internal event EventHandler ItemChanged;

		#region Constructors
		public TTABMotiveContainerCollection() : base()
		{
		}
		#endregion
		public TTABMotiveContainer this[int index]
		{
			get { return List[index] as TTABMotiveContainer; }
			set { List[index] = value; }
		}
		public int Add(TTABMotiveContainer item)
		{
			int retVal = List.Add(item);
			this.OnCountChanged();
			return retVal;
		}
		public bool Contains(TTABMotiveContainer item)
		{
			return List.Contains(item);
		}
		public int IndexOf(TTABMotiveContainer item)
		{
			return List.IndexOf(item);
		}
		public void Insert(int index, TTABMotiveContainer item)
		{
			List.Insert(index, item);
			this.OnCountChanged();
		}
		public void Remove(TTABMotiveContainer item)
		{
			List.Remove(item);
			this.OnCountChanged();
		}
		public void TrimToSize()
		{
			InnerList.Capacity = InnerList.Count;
		}

		private void OnCountChanged()
		{
			if (this.CountChanged != null)
				this.CountChanged(this, null);
		}
		private void OnItemChanged()
		{
			if (this.ItemChanged != null)
				this.ItemChanged(this, null);
		}

		#region ICloneable Members

		public object Clone()
		{
			TTABMotiveContainerCollection c = new TTABMotiveContainerCollection();
			for (int i = 0; i < this.List.Count; i++)
				c.Add(this[i]);
			return c;
		}

		#endregion
	}
	/// <summary>
	/// Same pattern again, holding the three-short records of one container.
	/// </summary>
	public class TTABMotiveCollection : CollectionBase, ICloneable
	{
		internal event EventHandler CountChanged;
		internal event EventHandler ItemChanged;

		#region Constructors
		public TTABMotiveCollection() : base()
		{
		}
		#endregion
		public TTABMotive this[int index]
		{
			get { return List[index] as TTABMotive; }
			set { List[index] = value; }
		}
		public int Add(TTABMotive item)
		{
			int retVal = List.Add(item);
			this.OnCountChanged();
			return retVal;
		}
		public bool Contains(TTABMotive item)
		{
			return List.Contains(item);
		}
		public int IndexOf(TTABMotive item)
		{
			return List.IndexOf(item);
		}
		public void Insert(int index, TTABMotive item)
		{
			List.Insert(index, item);
			this.OnCountChanged();
		}
		public void Remove(TTABMotive item)
		{
			List.Remove(item);
			this.OnCountChanged();
		}
		public void TrimToSize()
		{
			InnerList.Capacity = InnerList.Count;
		}

		private void OnCountChanged()
		{
			if (this.CountChanged != null)
				this.CountChanged(this, null);
		}
		private void OnItemChanged()
		{
			if (this.ItemChanged != null)
				this.ItemChanged(this, null);
		}

		#region ICloneable Members

		public object Clone()
		{
			TTABMotiveCollection c = new TTABMotiveCollection();
			for (int i = 0; i < this.List.Count; i++)
				c.Add(this[i]);
			return c;
		}

		#endregion
	}
	#endregion
	#region Internal classes
	public class TTABHeader
	{
		private uint m_TypeHandler;
		private uint m_ClassHandler;
		private uint m_Subclass;
		private ushort m_NumEntries;
		public TTABHeader()
		{
			this.m_TypeHandler = 0;
			this.m_ClassHandler = 0;
			this.m_Subclass= 0;
			this.m_NumEntries = 0;
		}
		public uint TypeHandler
		{
			get { return this.m_TypeHandler; }
			set { this.m_TypeHandler = value; }
		}
		public uint ClassHandler
		{
			get { return this.m_ClassHandler; }
			set { this.m_ClassHandler = value; }
		}
		public uint Subclass
		{
			get { return this.m_Subclass; }
			set { this.m_Subclass = value; }
		}
		public ushort NumEntries
		{
			get { return this.m_NumEntries; }
			set { this.m_NumEntries = value; }
		}

		/// <summary>
		/// The first byte picks the layout. 0xFF means the 14-byte long form, where these four
		/// bytes form TypeHandler little-endian, followed by ClassHandler, Subclass and a ushort
		/// count. Any other first byte means the short form; for example, 05 00 3E 00 gives
		/// NumEntries 5 and ClassHandler 0x3E.
		/// </summary>
		internal void Load(BinaryReader br)
		{
			byte[] b = new byte[4];
			b = br.ReadBytes(4);
			if (b[0] == 0xFF)
			{
				this.m_TypeHandler = (uint)(((b[3] << 24) + (b[2]<<16) + (b[1] << 8)) + b[0]);
				this.m_ClassHandler = br.ReadUInt32();
				this.m_Subclass = br.ReadUInt32();
				this.m_NumEntries = br.ReadUInt16();
			}
			else
			{
				this.m_NumEntries = (ushort)((b[1] << 8) + b[0]);
				this.m_ClassHandler = (uint)((b[3] << 8) + b[2]);
			}
		}
		/// <summary>
		/// The form is chosen by ClassHandler, while Load chooses by the first byte, so a long-form
		/// header reloads as long only if TypeHandler's low byte is 0xFF; below 0x3F the 4-byte
		/// short form is written with ClassHandler cut to 16 bits.
		/// </summary>
		internal void Save(BinaryWriter bw)
		{
			if (this.m_ClassHandler >= 0x3F)
			{
				bw.Write(this.m_TypeHandler);
				bw.Write(this.m_ClassHandler);
				bw.Write(this.m_Subclass);
				bw.Write(this.m_NumEntries);
			}
			else
			{
				bw.Write(this.m_NumEntries);
				bw.Write((ushort)this.m_ClassHandler);
			}
		}

	}

	/// <summary>
	/// One table record whose layout depends on the version passed in; fields absent from that
	/// version keep their constructor defaults, such as MemMult 15 below 0x4A.
	/// </summary>
	public class TTABEntry
	{
		private short	m_ActionFunction;
		private short	m_GuardFunction;
		/// <summary>
		/// Sized 7, the most containers any version reads; below 0x44 only index 0 is used.
		/// </summary>
		private int[]	m_ContainerCount;
		private uint	m_Flags;
		private int		m_TTAsIndex;
		private int		m_AttenuationCode;
		private float	m_AttenuationValue;
		private int		m_Autonomy;
		private int		m_JoinIndex;
		private ushort	m_UIDisplay;
		private uint	m_FaceAnimID;
		private float	m_MemMult;
		private uint	m_IconGUID;
		private uint	m_ModelTableID;
		private TTABMotiveContainerCollection m_MotiveContainer;

		public TTABEntry()
		{
			this.m_ActionFunction = 0;
			this.m_GuardFunction = 0;
			this.m_ContainerCount = new int[7];
			this.m_Flags = 0;
			this.m_TTAsIndex = 0;
			this.m_AttenuationCode = 0;
			this.m_AttenuationValue = 0;
			this.m_Autonomy = 0;
			this.m_JoinIndex = 0;
			this.m_UIDisplay = 0;
			this.m_FaceAnimID = 0;
			this.m_MemMult = 15;
			this.m_IconGUID = 0;
			this.m_ModelTableID = 0;
			this.m_MotiveContainer = new TTABMotiveContainerCollection();
		}
		public short ActionFunction
		{
			get { return this.m_ActionFunction; }
			set { this.m_ActionFunction = value; }
		}
		public short GuardFunction
		{
			get { return this.m_GuardFunction; }
			set { this.m_GuardFunction = value; }
		}
		public int[] ContainerCount
		{
			get { return this.m_ContainerCount; }
			set { this.m_ContainerCount = value; }
		}
		public uint Flags
		{
			get { return this.m_Flags; }
			set { this.m_Flags = value; }
		}
		public int TTAsIndex
		{
			get { return this.m_TTAsIndex; }
			set { this.m_TTAsIndex = value; }
		}
		public int AttenuationCode
		{
			get { return this.m_AttenuationCode; }
			set { this.m_AttenuationCode = value; }
		}
		public float AttenuationValue
		{
			get { return this.m_AttenuationValue; }
			set { this.m_AttenuationValue = value; }
		}
		public int Autonomy
		{
			get { return this.m_Autonomy; }
			set { this.m_Autonomy = value; }
		}
		public int JoinIndex
		{
			get { return this.m_JoinIndex; }
			set { this.m_JoinIndex = value; }
		}
		public ushort UIDisplay
		{
			get { return this.m_UIDisplay; }
			set { this.m_UIDisplay = value; }
		}
		public uint FaceAnimID
		{
			get { return this.m_FaceAnimID; }
			set { this.m_FaceAnimID = value; }
		}
		public float MemMult
		{
			get { return this.m_MemMult; }
			set { this.m_MemMult = value; }
		}
		public uint IconGUID
		{
			get { return this.m_IconGUID; }
			set { this.m_IconGUID = value; }
		}
		public uint ModelTableID
		{
			get { return this.m_ModelTableID; }
			set { this.m_ModelTableID = value; }
		}
		public TTABMotiveContainerCollection MotiveContainer
		{
			get { return this.m_MotiveContainer; }
			set { this.m_MotiveContainer = value; }
		}

		/// <summary>
		/// At 0x4C every field is present: 4 bytes of shorts, 28 of counts, 24 of ints and the
		/// float, then 2, 4, 4 and 8, giving 74 bytes before the records. Below 0x44 the fixed part
		/// is 32 bytes. Each container then takes 6 bytes per record, counted by ContainerCount[i].
		/// </summary>
		internal void Load(BinaryReader br, uint version)
		{
			this.m_ActionFunction = br.ReadInt16();
			this.m_GuardFunction = br.ReadInt16();
			int endCount = 1;
			if (version >= 0x44) endCount = 7;
			for (int i = 0; i < endCount; i++)
				this.m_ContainerCount[i] = br.ReadInt32();
			this.m_Flags = br.ReadUInt32();
			this.m_TTAsIndex = br.ReadInt32();
			this.m_AttenuationCode = br.ReadInt32();
			this.m_AttenuationValue = br.ReadSingle();
			this.m_Autonomy = br.ReadInt32();
			this.m_JoinIndex = br.ReadInt32();
			if (version >= 0x45)
				this.m_UIDisplay = br.ReadUInt16();
			if (version >= 0x46)
				this.m_FaceAnimID = br.ReadUInt32();
			if (version >= 0x4A)
				this.m_MemMult = br.ReadSingle();
			if (version >= 0x4C)
			{
				this.m_IconGUID = br.ReadUInt32();
				this.m_ModelTableID = br.ReadUInt32();
			}
			for (int i = 0; i < endCount; i++)
			{
				TTABMotiveContainer item = new TTABMotiveContainer();
				item.Load(br, this.m_ContainerCount[i]);
				// Appends to the existing list, so the entry must be freshly built; TTAB.Decode
				// creates a new one for each record.
				this.m_MotiveContainer.Add(item);
			}
		}
		/// <summary>
		/// Needs at least one container, or seven at 0x44 and above, or the indexer throws. The
		/// counts written come from ContainerCount while each container writes all of its records,
		/// so ContainerCount[i] must equal that container's record count for the bytes to load
		/// back.
		/// </summary>
		internal void Save(BinaryWriter bw, uint version)
		{
			bw.Write(this.m_ActionFunction);
			bw.Write(this.m_GuardFunction);
			int endCount = 1;
			if (version >= 0x44) endCount = 7;
			for (int i = 0; i < endCount; i++)
				bw.Write(this.m_ContainerCount[i]);
			bw.Write(this.m_Flags);
			bw.Write(this.m_TTAsIndex);
			bw.Write(this.m_AttenuationCode);
			bw.Write(this.m_AttenuationValue);
			bw.Write(this.m_Autonomy);
			bw.Write(this.m_JoinIndex);
			if (version >= 0x45)
				bw.Write(this.m_UIDisplay);
			if (version >= 0x46)
				bw.Write(this.m_FaceAnimID);
			if (version >= 0x4A)
				bw.Write(this.m_MemMult);
			if (version >= 0x4C)
			{
				bw.Write(this.m_IconGUID);
				bw.Write(this.m_ModelTableID);
			}
			this.m_MotiveContainer.TrimToSize();
			for (int i = 0; i < endCount; i++)
				this.m_MotiveContainer[i].Save(bw);
		}
	}
	/// <summary>
	/// Holds no count of its own; when reading, the owning entry's ContainerCount supplies it.
	/// </summary>
	public class TTABMotiveContainer
	{
		private TTABMotiveCollection m_Motive;
		public TTABMotiveContainer() : base()
		{
			this.m_Motive = new TTABMotiveCollection();
		}

		public TTABMotiveCollection Motive
		{
			get { return this.m_Motive; }
		}
		internal void Load(BinaryReader br, int size)
		{
			for (int i = 0; i < size; i++)
			{
				TTABMotive item = new TTABMotive();
				item.Load(br);
				this.m_Motive.Add(item);
			}
		}
		internal void Save(BinaryWriter bw)
		{
			this.m_Motive.TrimToSize();
			for (int i = 0; i < this.m_Motive.Count; i++)
				this.m_Motive[i].Save(bw);
		}
	}

	/// <summary>
	/// Three little-endian int16 values, 6 bytes, in Min, Max, Type order for both reading and
	/// writing.
	/// </summary>
	public class TTABMotive
	{
		private short m_Min;
		private short m_Max;
		private short m_Type;
		public TTABMotive() : base()
		{
			this.m_Min = 0;
			this.m_Max = 0;
			this.m_Type = 0;
		}

		public short Min
		{
			get { return this.m_Min; }
			set { this.m_Min = value; }
		}
		public short Max
		{
			get { return this.m_Max; }
			set { this.m_Max = value; }
		}
		public short Type
		{
			get { return this.m_Type; }
			set { this.m_Type = value; }
		}

		internal void Load(BinaryReader br)
		{
			this.m_Min = br.ReadInt16();
			this.m_Max = br.ReadInt16();
			this.m_Type = br.ReadInt16();
		}
		internal void Save(BinaryWriter bw)
		{
			bw.Write(this.m_Min);
			bw.Write(this.m_Max);
			bw.Write(this.m_Type);
		}
	}
	#endregion
}
