using System;
using System.IO;

using RalroNo.DBPF.IO;

namespace RalroNo.Types.TS2
{
	/// <summary>
	/// TSPS. TS2 Search Parameter Store. Got it in Suttung, though
	/// not sure of use in game...<p>
	/// 
	/// After the version and the entry count there is a set of entries
	/// </summary>
	public class TSPS: Unknown , ILoadable, ISavable, IRawData, IFileStats, ICloneable, IDisposable
	{
		#region Internals
		/// <summary>
		/// Version and count as read from the header. entries_CountChanged keeps m_entrycount equal
		/// to m_entries.Count.
		/// </summary>
		int
			m_version,
			m_entrycount;
		TSPSEntryCollection
			m_entries;
		#endregion

		/// <summary>
		/// Constructor
		/// </summary>
		public TSPS()
		{
			m_version = 0;
			m_entrycount = 0;
			m_entries = new TSPSEntryCollection();
			// Wiring both events keeps EntryCount in step with the collection and marks the record
			// dirty when entries are added, inserted or removed.
			m_entries.CountChanged += new EventHandler( entries_CountChanged );
			m_entries.ItemChanged += new EventHandler( entries_ItemChanged );
		}

		#region Accessors
		/// <summary>
		/// Get/Set Format version
		/// </summary>
		public int Version
		{
			get {return m_version;}
			set {m_version = value; isDirty = true;}
		}
		/// <summary>
		/// Get Entry count
		/// </summary>
		public int EntryCount {get {return m_entrycount;}}
		/// <summary>
		/// Entries collection
		/// </summary>
		public TSPSEntryCollection Entries {get {return m_entries;}}
		#endregion

		#region Event handlers
		/// <summary>
		/// Recalculates the count and Sets the dirty flag
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void entries_CountChanged(object sender, EventArgs e)
		{
			// Update the colleciton count
			m_entrycount = m_entries.Count;
			isDirty = true;
		}

		/// <summary>
		/// Sets the dirty flag
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void entries_ItemChanged(object sender, EventArgs e) {isDirty = true;}
		#endregion

		#region IDisposable
		public void Dispose()
		{
			Dispose( true );
			GC.SuppressFinalize( this );
		}
		/// <summary>
		/// Entries are released only when called from Dispose(); the base runs in both cases.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				m_entries.Clear();
				m_entries = null;
			}
			base.Dispose (disposing);
		}
		#endregion

		#region ICloneable
		public object Clone()
		{
			TSPS c = (TSPS) base.Clone ();

			// clone internals
			c.m_version = m_version;
			c.m_entrycount = m_entrycount;
			// The collection clone shares its TSPSEntry objects, so an edit to an entry of the
			// copy also shows in this instance.
			c.m_entries = (TSPSEntryCollection) m_entries.Clone();
			c.m_entries.CountChanged += new EventHandler( c.entries_CountChanged );
			c.m_entries.ItemChanged += new EventHandler( c.entries_ItemChanged );

			return c;
		}
		#endregion

		#region ILoadable
		/// <summary>
		/// Indicator that the object is in the dirty state.<p>
		/// This can be used by containing objects to track
		/// if any of the components of the object has been modified.
		/// </summary>
		public bool IsDirty
		{
			get {return isDirty;}
			set {isDirty = value;}
		}

		/// <summary>
		/// Indicator that the object was loaded from a file or stream.
		/// </summary>
		public bool IsLoaded {get {return isLoaded;}}
		/// <summary>
		/// Indicator that the object was created from new.
		/// </summary>
		public bool IsNew {get {return isNew;}
			set {isNew = value;}
		}
		/// <summary>
		/// Indicate whether the data needs to be compressed or not.<p>
		/// When returning true the object should ensure that when the Save is called
		/// the data is first compressed and the format of the compressed data correct.
		/// </summary>
		public bool IsCompressed {get {return isCompressed;}
			set {isCompressed = value;}
		}

		/// <summary>
		/// Get/Set the Raw Data of this file.<p>
		/// Setting the data forces the object to recalculate the 
		/// structure by calling Decode.
		/// </summary>
		public override byte[] RawData
		{
			get {return rawData;}
			set {rawData = value; newRawData = true;
				isDirty = true; // Flag the instance as dirty
			}
		}
		/// <summary>
		/// Load object data from the specified file name.<p>
		/// This bypasses the single event per method design requirement of the object.
		/// Fires the Loaded event at the end of the load processing.
		/// </summary>
		/// <param name="filename"></param>
		public override void Load(string filename)
		{
			// Load the raw data
			suppressLoadEvent = true;
			// The suppress flag is held while the base reads the bytes and Decode builds the
			// entries. Loaded is raised once afterwards, so handlers see decoded entries.
			base.Load (filename);
			// Decode it
			Decode ();
			suppressLoadEvent = false;
			// And fire the loaded event
			base.OnLoaded ();
		}
		/// <summary>
		/// Load object data from byte array.
		/// Fires the Loaded event at the end of the load processing.
		/// </summary>
		/// <param name="data"></param>
		public override void Load(byte[] data)
		{
			suppressLoadEvent = true;
			base.Load (data);
			Decode ();
			suppressLoadEvent = false;
			base.OnLoaded ();
		}
		/// <summary>
		/// Load the object data from a stream.
		/// Fires the Loaded event at the end of the load processing.
		/// </summary>
		/// <param name="stream"></param>
		/// <param name="size"></param>
		public override void Load(Stream stream, uint size)
		{
			suppressLoadEvent = true;
			base.Load (stream, size);
			Decode ();
			suppressLoadEvent = false;
			base.OnLoaded ();
		}

	
		/// <summary>
		/// Save object data to a file.<p>
		/// Fires the Saved event at the end of the save processing.
		/// </summary>
		/// <param name="filename"></param>
		public override void Save(string filename)
		{
			// Encode must run first so the base writes the current version, count and entries
			// rather than stale rawData.
			// Bytes set by hand through RawData are written as they are.
			if (!newRawData)
				Encode ();
			// Ensure only a single Saved event is fired.
			// The base save raises Saved once, after the write.
			// Save the raw data
			base.Save (filename);
		}
		/// <summary>
		/// Save object data to a byte array.
		/// Fires the Saved event at the end of the save processing.
		/// </summary>
		/// <returns></returns>
		public override byte[] Save()
		{
			// As in Save(string): encode first, let the base return the bytes, then raise Saved
			// once.
			if (!newRawData)
				Encode ();
			// Ensure only a single Saved event is fired.
			byte[] data = base.Save ();
			base.OnSaved ();
			return data;
		}
		/// <summary>
		/// Save object data to a stream.
		/// Fires the Saved event at the end of the save processing.
		/// </summary>
		/// <param name="stream"></param>
		public override void Save(Stream stream)
		{
			// As in Save(string): encode first, write to the stream, then raise Saved once.
			if (!newRawData)
				Encode ();
			// Ensure only a single Saved event is fired.
			base.Save (stream);
		}
		#endregion

		#region Local methods
		/// <summary>
		/// Decode raw data into object usable format
		/// </summary>
		private void Decode()
		{
			// Set up a reader
			BinaryReader r = new BinaryReader(new MemoryStream(rawData));

			// Read the header
			m_version = r.ReadInt32();
			m_entries.Clear();
			// Keep the header count in c, because each Add below raises CountChanged, which
			// overwrites m_entrycount with the running count. A negative count reads no entries.
			// Empty or short data makes ReadInt32 throw EndOfStreamException.
			int c = m_entrycount = r.ReadInt32();

			// Read each entry
			for (int i=0; i<c; i++)
			{
				TSPSEntry e = new TSPSEntry();
				e.Load (r);
				// Each Add marks the record dirty, which is why Decode clears the flag once all
				// entries are in.
				m_entries.Add (e);
			}

			// All done, set the flags
			isDirty = false;
		}
		/// <summary>
		/// Serializes object to raw data array, updating rawData
		/// </summary>
		private void Encode()
		{
			// Create a new data block
			MemoryStream ms = new MemoryStream();
			BinaryWriter w = new BinaryWriter(ms);

			// Layout is Int32 version, Int32 count, then each entry, little-endian. For example,
			// version 1 with 2 entries gives the 8-byte header 01 00 00 00 02 00 00 00, then the
			// entries.
			w.Write (m_version);
			// m_entrycount is refreshed from Entries.Count here, and the loop indexes Entries up to
			// it.
			m_entrycount = m_entries.Count;
			w.Write (m_entrycount);
			for (int i=0; i<m_entrycount; i++)
				m_entries[i].Save (w);
			w.Flush ();
			// ToArray copies only the written bytes, not the stream's spare capacity.
			rawData = ms.ToArray ();
		}
		#endregion
	}
}
