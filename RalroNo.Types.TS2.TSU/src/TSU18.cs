/*
 * Decodes raw bytes into a list of Track entries and encodes them back, using a header of a 32-bit
 * version and a 32-bit count followed by each Track in its own format. Each Load overload lets the
 * base read the bytes, runs Decode to fill Entries, and then calls OnLoaded. Each Save overload
 * runs Encode first, unless bytes were assigned through RawData. The collection's change events
 * keep the stored count and the dirty flag in step with edits.
 */
using RalroNo.DBPF.IO;

namespace RalroNo.Types.TS2
{
	/// <summary>
	/// TSU18.cs - user-track-info
	/// </summary>
	public class TSU18: Unknown, ILoadable, ISavable, IRawData, IFileStats, System.ICloneable, System.IDisposable
	{
		#region Attributes
		private TrackCollection m_entries;
		private int m_version;
		/// <summary>
		/// Tracks Entries.Count through the CountChanged handler, and Encode sets it again before
		/// writing it.
		/// </summary>
		private int m_entrycount;
		#endregion
		#region Constructors
		public TSU18()
		{
			m_entries		= new TrackCollection();
			m_version		= 0;
			m_entrycount	= 0;

			// Adding, removing or editing entries marks the object dirty only through these
			// subscriptions; Clone makes the same ones for the copy.
			m_entries.CountChanged	+= new System.EventHandler(entries_CountChanged);
			m_entries.ItemChanged	+= new System.EventHandler(entries_ItemChanged);
		}
		#endregion
		#region Properties
		public TrackCollection Entries
		{
			get {return m_entries;}
		}
		public int Version
		{
			get {return m_version;}
			set {m_version = value;}
		}
		#endregion
		#region Method overrides
		private void entries_CountChanged(object sender, System.EventArgs e)
		{
			m_entrycount	= m_entries.Count;
			isDirty			= true;
		}
		private void entries_ItemChanged(object sender, System.EventArgs e)
		{
			isDirty			= true;
		}
		#endregion
		#region Interface implementations
		#region IDisposable Members

		public void Dispose()
		{
			Dispose(true);
			System.GC.SuppressFinalize(this);
		}
		protected override void Dispose(bool disposing)
		{
			if( disposing )
			{
				// Clean up managed objects
				m_entries.Clear();
				// After disposal Entries returns null, so a later Decode or Encode throws.
				m_entries = null;
			}

			// Base
			base.Dispose (disposing);
		}

		#endregion
		#region ICloneable Members

		public object Clone()
		{
			TSU18 copy		= (TSU18)base.Clone ();
			copy.m_version		= m_version;
			copy.m_entrycount	= m_entrycount;
			// The copy gets its own cloned collection with its own handlers attached, so edits to
			// the copy's entries mark only the copy dirty.
			copy.m_entries		= (TrackCollection)m_entries.Clone ();
			copy.m_entries.CountChanged	+= new System.EventHandler(copy.entries_CountChanged);
			copy.m_entries.ItemChanged	+= new System.EventHandler(copy.entries_ItemChanged);
			return copy;
		}

		#endregion
		#region ILoadable Members

		public bool IsDirty
		{
			get {return isDirty;}
			set {base.IsDirty = value;}
		}
		public bool IsLoaded
		{
			get {return isLoaded;}
		}
		public bool IsNew
		{
			get {return isNew;}
			set {isNew = value;}
		}

		#endregion
		#region IRawData Members

		public bool IsCompressed
		{
			get {return isCompressed;}
			set {isCompressed = value;}
		}

		#endregion
		#region ISavable Members


		#endregion
		#region Load/Save
		public override byte[] RawData
		{
			get {return rawData;}
			set 
			{
				rawData = value;
				// While this flag is set, the Save overloads skip Encode and write these bytes, so
				// later edits to Entries are not saved.
				newRawData = true;
				isDirty = true;
			}
		}

		public override void Load(string filename)
		{
			// The base load runs with this flag set, and OnLoaded is called here only after Decode
			// has filled Entries.
			suppressLoadEvent = true;
			base.Load (filename);
			Decode ();
			base.OnLoaded();
		}
		public override void Load(byte[] data)
		{
			suppressLoadEvent = true;
			base.Load (data);
			Decode ();
			base.OnLoaded();
		}
		public override void Load(System.IO.Stream stream, uint size)
		{
			suppressLoadEvent = true;
			base.Load (stream, size);
			Decode ();
			base.OnLoaded();
		}
		public override void Save (string filename)
		{
			// Encode runs first so the bytes handed to the base hold the current entries. Bytes
			// assigned through RawData are written as they are.
			if (!newRawData)
				Encode ();
			base.Save (filename);
		}
		public override byte[] Save()
		{
			if (!newRawData)
				Encode ();
			// Only this overload calls OnSaved itself, after the base returns the bytes.
			byte[] data = base.Save ();
			base.OnSaved();
			return data;
		}
		public override void Save(System.IO.Stream stream)
		{
			if (!newRawData)
				Encode ();
			base.Save (stream);
		}
		private void Decode ()
		{
			// open a stream & reader
			System.IO.MemoryStream ms		= new System.IO.MemoryStream (rawData);
			// A null rawData makes the MemoryStream constructor throw, and fewer than 8 bytes make
			// ReadInt32 throw EndOfStreamException.
			System.IO.BinaryReader reader	= new System.IO.BinaryReader (ms);

			// load the header
			m_version		= reader.ReadInt32();
			int count = m_entrycount	= reader.ReadInt32();

			// load each entry
			for (int i=0; i<count; i++)
			{
				Track entry = new Track ();
				entry.Load (reader);
				// Entries are appended to whatever the collection already holds, and any change
				// events this raises are undone by the isDirty reset after the loop, so a freshly
				// decoded object reads as unchanged.
				m_entries.Add (entry);
			}
			// reset flag
			isDirty = false;
		}
		private void Encode ()
		{
			// RawData dump
			System.IO.MemoryStream ms			= new System.IO.MemoryStream ();
			System.IO.BinaryWriter writer		= new System.IO.BinaryWriter (ms);

			// write the header
			writer.Write (m_version);
			// m_entrycount is refreshed from Entries.Count here, and the loop below indexes
			// Entries up to it.
			m_entrycount = m_entries.Count;
			writer.Write (m_entrycount);

			// write each entry
			for (int i=0; i<m_entrycount; i++)
				m_entries[i].Save (writer);

			writer.Flush ();
			// For example, Version 3 with no entries gives 8 bytes, 03 00 00 00 00 00 00 00,
			// because BinaryWriter writes little-endian.
			rawData = ms.ToArray ();
		}
		#endregion
		#endregion
	}
}
