/*
 * Reads and writes a list of TSU19Entry records in raw bytes laid out as a 32-bit version, a
 * 32-bit count, then each entry in its own format. Loading hands the bytes to the base, decodes
 * them into Entries and only then calls OnLoaded. Saving encodes Entries into the bytes first,
 * unless RawData was assigned directly. The collection's change events and the Version setter set
 * the dirty flag.
 */
using RalroNo.DBPF.IO;

namespace RalroNo.Types.TS2
{
	/// <summary>
	/// TSU19.cs
	/// </summary>
	public class TSU19: Unknown, ILoadable, ISavable, IRawData, IFileStats, System.ICloneable, System.IDisposable
	{
		#region Attributes
		private TSU19EntryCollection m_entries;
		private int m_version;
		private int m_entrycount;
		#endregion
		#region Constructors
		public TSU19()
		{
			m_entries		= new TSU19EntryCollection();
			m_version		= 0;
			m_entrycount	= 0;

			// On CountChanged the handler copies Entries.Count into m_entrycount; on ItemChanged
			// it only marks the object dirty.
			m_entries.CountChanged	+= new System.EventHandler(entries_CountChanged);
			m_entries.ItemChanged	+= new System.EventHandler(entries_ItemChanged);
		}
		#endregion
		#region Properties
		public TSU19EntryCollection Entries
		{
			get {return m_entries;}
		}
		public int Version
		{
			get {return m_version;}
			set 
			{
				m_version = value;
				// A change to the version by itself is enough to make the object dirty.
				isDirty = true;
			}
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
				// Once this is null, Entries returns null and Encode or Decode throws.
				m_entries = null;
			}

			// Base
			base.Dispose (disposing);
		}

		#endregion
		#region ICloneable Members

		public object Clone()
		{
			TSU19 copy		= (TSU19)base.Clone ();
			copy.m_version		= m_version;
			copy.m_entrycount	= m_entrycount;
			// Cloning the collection and hooking the copy's own handlers to it keeps each object's
			// dirty flag tied to its own entries.
			copy.m_entries		= (TSU19EntryCollection)m_entries.Clone ();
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
				// Save checks this flag and writes these bytes as they are, without encoding
				// Entries.
				newRawData = true;
				isDirty = true;
			}
		}

		public override void Load(string filename)
		{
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
			// Decode needs the bytes the base has just read, so it runs after the base load and
			// before OnLoaded.
			suppressLoadEvent = true;
			base.Load (stream, size);
			Decode ();
			base.OnLoaded();
		}
		public override void Save (string filename)
		{
			// The entries are encoded into the raw bytes before the base writes them, unless
			// bytes were set directly through RawData.
			if (!newRawData)
				Encode ();
			base.Save (filename);
		}
		public override byte[] Save()
		{
			if (!newRawData)
				Encode ();
			byte[] data = base.Save ();
			// The file and stream overloads do not call OnSaved; this one does.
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
			System.IO.BinaryReader reader	= new System.IO.BinaryReader (ms);

			// load the header
			m_version		= reader.ReadInt32();
			// The stored count alone drives the loop: a count of 2 reads two entries in sequence,
			// each starting where the previous Load stopped.
			int count = m_entrycount	= reader.ReadInt32();

			// load each entry
			for (int i=0; i<count; i++)
			{
				TSU19Entry entry = new TSU19Entry ();
				entry.Load (reader);
				// Entries are added to the existing collection; the isDirty reset after the loop
				// cancels any dirtying caused by these adds.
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
			// The count must match the number of entries written after it, so it is refreshed
			// from Entries.Count here.
			m_entrycount = m_entries.Count;
			writer.Write (m_entrycount);

			// write each entry
			for (int i=0; i<m_entrycount; i++)
				m_entries[i].Save (writer);

			writer.Flush ();
			// ToArray returns only the bytes written: 8 header bytes plus whatever each entry's
			// Save wrote.
			rawData = ms.ToArray ();
		}
		#endregion
		#endregion
	}
}
