/*
 * Reads and writes a record made of a 0x40-byte ASCII filename field, a 16-byte header and a list
 * of entries, each a length-prefixed name, a float and a length-prefixed description. Decode fills
 * these from rawData after a base load, and Encode rebuilds rawData from them before a save unless
 * raw bytes were set through RawData. Each Add, Insert or Remove on the entry collection raises
 * CountChanged. FCNS answers by copying the count into the header and marking itself dirty.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;
using RalroNo;

namespace RalroNo.Types.TS2
{
	public class FCNS : RalroNo.DBPF.IO.Unknown, IDisposable, ICloneable, RalroNo.DBPF.IO.IFileTypeFilename, RalroNo.DBPF.IO.IFileStats, RalroNo.DBPF.IO.IRawData, RalroNo.DBPF.IO.ILoadable, RalroNo.DBPF.IO.ISavable
	{
		private string m_fcnsFilename;
		private FCNSHeader m_fcnsHeader;
		private FCNSEntryCollection m_fcnsEntries;

		public FCNS()
		{
			m_fcnsFilename = "";
			m_fcnsHeader = new FCNSHeader();
			m_fcnsEntries = new FCNSEntryCollection();
			// These handlers keep Header.NumEntries equal to the entry count and raise isDirty
			// whenever the list changes.
			m_fcnsEntries.CountChanged += new EventHandler(entries_CountChanged);
			m_fcnsEntries.ItemChanged += new EventHandler(entries_ItemChanged);
		}

		public FCNSHeader	Header	{ get { return m_fcnsHeader; }	set { m_fcnsHeader = value;	isDirty = true;	} }
		public FCNSEntryCollection		Entries	{ get { return m_fcnsEntries; } }

		private void entries_CountChanged(object sender, EventArgs e)
		{
			m_fcnsHeader.NumEntries = m_fcnsEntries.Count;
			isDirty = true;
		}
		private void entries_ItemChanged(object sender, EventArgs e) { isDirty = true; }

		#region IDisposable

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Dispose(bool disposing) executes in two distinct scenarios.
		///
		/// If disposing equals true, the method has been called directly
		/// or indirectly by a user's code. Managed and unmanaged resources
		/// can be disposed.
		///
		/// If disposing equals false, the method has been called by the 
		/// runtime from inside the finalizer and you should not reference 
		/// other objects. Only unmanaged resources can be disposed.
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				m_fcnsEntries.Clear();
				m_fcnsEntries = null;
			}

			base.Dispose(disposing);
		}

		#endregion

		#region ICloneable

		public object Clone()
		{
			FCNS that = (FCNS)base.Clone();
			that.m_fcnsFilename = m_fcnsFilename;
			// FCNSHeader is a class, so the clone shares this header object with the original. The
			// entries go into a new collection that holds the same FCNSEntry objects.
			that.m_fcnsHeader = m_fcnsHeader;
			that.m_fcnsEntries = (FCNSEntryCollection)m_fcnsEntries.Clone();
			return that;
		}

		#endregion

		#region IFileTypeFilename
	
		public string Filename { get { return m_fcnsFilename; } set { m_fcnsFilename = value; isDirty = true; } }

		#endregion

		#region IFileStats
	
		public bool IsDirty { get { return isDirty; } set { base.IsDirty = value; } }
		public bool IsLoaded { get { return isLoaded; } }
		public bool IsNew { get { return isNew; } set { isNew = value; } }
		public bool IsCompressed { get { return isCompressed; } set { isCompressed = value; } }

		#endregion
	
		#region IRawData
	
		public override byte[] RawData
		{
			get
			{
				return rawData;
			}
			set
			{
				rawData = value;
				// newRawData makes the Save methods skip Encode, so these bytes are written as
				// given rather than rebuilt from the header and entries.
				newRawData = true;
				isDirty = true;
			}
		}

		#endregion

		#region ILoadable
	
		public override void Load(string filename)
		{
			suppressLoadEvent = true;
			base.Load(filename);
			Decode();
			suppressLoadEvent = false;
			OnLoaded();
		}

		public override void Load(byte[] data)
		{
			suppressLoadEvent = true;
			base.Load(data);
			Decode();
			suppressLoadEvent = false;
			OnLoaded();
		}

		public override void Load(Stream stream, uint size)
		{
			suppressLoadEvent = true;
			base.Load(stream, size);
			Decode();
			suppressLoadEvent = false;
			OnLoaded();
		}

		#endregion

		#region ISavable

		public override void Save(string filename)
		{
			// Encode runs first, unless raw data was set by hand, so that rawData holds the current
			// header and entries when base writes it.
			if (!newRawData)
				Encode();
			base.Save(filename);
		}

		public override byte[] Save()
		{
			if (!newRawData)
				Encode();
			byte[] data = base.Save();
			OnSaved();
			return data;
		}

		public override void Save(Stream stream)
		{
			if (!newRawData)
				Encode();
			base.Save(stream);
		}

		#endregion

		private void Decode()
		{
			// 0x50 is the smallest input that holds the 0x40-byte filename and the 16-byte header.
			// Shorter or null data leaves every field untouched.
			if (rawData != null && rawData.Length >= 0x50)
			{
				BinaryReader br = new BinaryReader(new MemoryStream(rawData));
				byte[] fnData = br.ReadBytes(0x40);
				// All 64 bytes are decoded, so a shorter name keeps its trailing zero bytes as NUL
				// chars. On a round trip Encode then writes 64 name bytes and no padding.
				m_fcnsFilename = System.Text.Encoding.ASCII.GetString(fnData);
				m_fcnsHeader.Load(br);
				// The count is copied to a local before the loop because each Add raises
				// CountChanged. Its handler overwrites NumEntries with the running entry count.
				int count = m_fcnsHeader.NumEntries;
				for (int i = 0; i < count; i++)
				{
					FCNSEntry fe = new FCNSEntry();
					fe.Load(br);
					m_fcnsEntries.Add(fe);
				}
				// Clears the flag that the CountChanged handler raised on each Add, so a fresh
				// load is not dirty.
				isDirty = false;
			}
		}
		private void Encode()
		{
			// A new FCNS starts with TypeHandler 0, so Header.TypeHandler must be set to this
			// value before any save that runs Encode.
			if (m_fcnsHeader.TypeHandler != 0x46434E53) throw new NullReferenceException("No valid header detected.");
			MemoryStream ms = new MemoryStream();
			BinaryWriter bw = new BinaryWriter(ms);

			// Writing the filename
			if (m_fcnsFilename.Length != 0 && m_fcnsFilename != null)
				bw.Write(System.Text.Encoding.ASCII.GetBytes(m_fcnsFilename));

			// Ensure the filename takes up 0x40 bytes (fill the empty space with empty values)
			byte[] fnBuf = new byte[0x40 - m_fcnsFilename.Length];
			// For "abc", the 3 name bytes plus this 61-byte zero buffer fill the 64-byte field. A
			// name over 0x40 chars gives a negative size, and the allocation above throws.
			bw.Write(fnBuf);

			// Save the Header
			m_fcnsEntries.TrimToSize();
			// Set from the list here because the Header setter can swap in a header whose count
			// does not match the entries.
			m_fcnsHeader.NumEntries = m_fcnsEntries.Count;
			m_fcnsHeader.Save(bw);

			// Save the entries
			for (int i=0; i<m_fcnsEntries.Count; i++)
				m_fcnsEntries[i].Save(bw);

			// Save Changes
			rawData = ms.ToArray();
		}
	}
	public class FCNSEntryCollection : System.Collections.CollectionBase, ICloneable
	{
		internal event EventHandler CountChanged;
		internal event EventHandler ItemChanged;
	
		public FCNSEntryCollection() { }
		public FCNSEntry this[int index] { get { return List[index] as FCNSEntry; } set { List[index] = value; } }
		
		public int Add(FCNSEntry item) { int result = List.Add(item); OnCountChanged(); return result; }
		public bool Contains(FCNSEntry item) { return List.Contains(item); }
		public int IndexOf(FCNSEntry item) { return List.IndexOf(item); }
		public void Insert(int index, FCNSEntry item) { List.Insert(index, item); OnCountChanged(); }
		public void Remove(FCNSEntry item) { List.Remove(item); OnCountChanged(); }
		public void TrimToSize() { InnerList.Capacity = InnerList.Count; }
		
		private void OnCountChanged() { if (CountChanged != null) CountChanged(this, null); }
		private void OnItemChanged() { if (ItemChanged != null) ItemChanged(this, null); }

		#region ICloneable

		public object Clone()
		{
			FCNSEntryCollection that = new FCNSEntryCollection();
			for (int i=0; i<List.Count; i++)
				that.Add(this[i]);
			return that;
		}

		#endregion
	}


	/// <summary>
	/// Four 4-byte little-endian fields, 16 bytes in all, stored in this order right after the
	/// filename field.
	/// </summary>
	public class FCNSHeader
	{
		private uint m_TypeHandler;
		private uint m_ClassHandler;
		private uint m_Subclass;
		private int m_NumEntries;

		public FCNSHeader()
		{
			m_TypeHandler = 0x00000000;
			m_ClassHandler = 0x00000000;
			m_Subclass = 0x00000000;
			m_NumEntries = 0;
		}
		public uint TypeHandler			{ get { return m_TypeHandler; }		set { m_TypeHandler = value; } }
		public uint ClassHandler		{ get { return m_ClassHandler; }	set { m_ClassHandler = value; } }
		public uint Subclass			{ get { return m_Subclass; }		set { m_Subclass = value; } }
		public int NumEntries			{ get { return m_NumEntries; }		set { m_NumEntries = value; } }

		internal void Load(BinaryReader br)
		{
			m_TypeHandler = br.ReadUInt32();
			m_ClassHandler = br.ReadUInt32();
			m_Subclass = br.ReadUInt32();
			m_NumEntries = br.ReadInt32();
		}
		internal void Save(BinaryWriter bw)
		{
			bw.Write(m_TypeHandler);
			bw.Write(m_ClassHandler);
			bw.Write(m_Subclass);
			bw.Write(m_NumEntries);
		}
	}


	/// <summary>
	/// Entry class for FCNS records (Parameters)
	/// </summary>
	public class FCNSEntry
	{
		private string m_Name;
		private float m_Value;
		private string m_Description;

		public FCNSEntry()
		{
			m_Name = "";
			m_Value = 0.0f;
			m_Description = "";
		}

		public string Name			{ get { return m_Name; }		set { m_Name = value; } }
		public float Value			{ get { return m_Value; }	set { m_Value = value; } }
		public string Description	{ get { return m_Description; }		set { m_Description = value; } }

		/// <summary>
		/// BinaryReader.ReadString and BinaryWriter.Write(string) use a 7-bit encoded length prefix
		/// followed by UTF-8 bytes. An entry named "x" with an empty description therefore takes 1
		/// + 1 + 4 + 1 = 7 bytes.
		/// </summary>
		internal void Load(BinaryReader br)
		{
			m_Name = br.ReadString();
			m_Value = br.ReadSingle();
			m_Description = br.ReadString();
		}
		internal void Save(BinaryWriter bw)
		{
			bw.Write(m_Name);
			bw.Write(m_Value);
			bw.Write(m_Description);
		}
	}
}
