/*
 * Holds a record made of a 64-byte filename field, a PALTHeader and a list of PALTEntry objects
 * counted by that header. Load has the base read the bytes; Decode parses the header, then as many
 * entries as the header names, each reading from the same BinaryReader. Save runs Encode, which
 * refreshes the header count from the list and writes the header and then each entry, unless
 * RawData was assigned directly. A CountChanged handler on the entry list keeps Header.NumEntries
 * and the dirty flag in step with Add, Insert and Remove.
 */
using System;
using System.IO;

namespace RalroNo.Types.TS2
{
	public class PALT : RalroNo.DBPF.IO.Unknown, IDisposable, ICloneable, RalroNo.DBPF.IO.IFileTypeFilename, RalroNo.DBPF.IO.IFileStats, RalroNo.DBPF.IO.IRawData, RalroNo.DBPF.IO.ILoadable, RalroNo.DBPF.IO.ISavable
	{
		private string m_paltFilename;
		private PALTHeader m_paltHeader;
		private PALTEntryCollection m_paltEntries;

		public PALT() : base()
		{
			m_paltFilename = "";
			m_paltHeader = new PALTHeader();
			m_paltEntries = new PALTEntryCollection();
			m_paltEntries.CountChanged += new EventHandler(entries_CountChanged);
			m_paltEntries.ItemChanged += new EventHandler(entries_ItemChanged);
		}

		public PALTHeader Header
		{
			get { return m_paltHeader; }
			// Replacing the header keeps the entries; Encode overwrites the new header's
			// NumEntries with Entries.Count before writing it.
			set { m_paltHeader = value; isDirty = true; }
		}

		public PALTEntryCollection Entries
		{
			get { return m_paltEntries; }
		}
		
		private void entries_CountChanged(object sender, EventArgs e)
		{
			// Keeps the header's entry count equal to the list size after each Add, Insert or
			// Remove.
			m_paltHeader.NumEntries = m_paltEntries.Count;
			isDirty = true;
		}

		private void entries_ItemChanged(object sender, EventArgs e) { isDirty = true; }

		#region IDisposable Members
		new public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				m_paltEntries.Clear();
				// After Dispose, Entries is null, and any member that touches it throws
				// NullReferenceException.
				m_paltEntries = null;
			}
			base.Dispose(disposing);
		}
		#endregion

		#region ICloneable Members

		new public object Clone()
		{
			// The entry list is copied shallowly, and the header is assigned rather than rebuilt.
			// No handlers are attached to the clone's list here, so count changes on it reach
			// neither the clone's header nor its dirty flag.
			PALT clone = (PALT)base.Clone();
			clone.m_paltFilename = m_paltFilename;
			clone.m_paltHeader = m_paltHeader;
			clone.m_paltEntries = (PALTEntryCollection)m_paltEntries.Clone();
			return clone;
		}

		#endregion
		#region IFileTypeFilename Members
		new public string Filename
		{
			get	{ return m_paltFilename; }
			set { m_paltFilename = value; isDirty = true; }
		}
		#endregion
		#region IFileStats Members
		new public bool IsDirty
		{
			get { return isDirty; }
			set { base.IsDirty = value; }
		}
		new public bool IsLoaded
		{
			get { return isLoaded; }
		}
		new public bool IsNew
		{
			get { return isNew; }
			set { isNew = value; }
		}
		new public bool IsCompressed
		{
			get { return isCompressed; }
			set { isCompressed = value; }
		}
		#endregion
		#region IRawData Members
		override public byte[] RawData
		{
			get { return rawData; }
			set { rawData = value; newRawData = true; isDirty = true;}
		}
		#endregion
		#region ILoadable Members
		override public void Load(string filename)
		{
			// The load event stays suppressed until Decode has filled the header and entries;
			// OnLoaded then fires once.
			suppressLoadEvent = true;
			base.Load(filename);
			Decode();
			suppressLoadEvent = false;
			base.OnLoaded();
		}

		override public void Load(byte[] data)
		{
			suppressLoadEvent = true;
			base.Load(data);
			Decode();
			suppressLoadEvent = false;
			base.OnLoaded();
		}

		override public void Load(Stream stream, uint size)
		{
			suppressLoadEvent = true;
			base.Load(stream, size);
			Decode();
			suppressLoadEvent = false;
			base.OnLoaded();
		}
		#endregion
		#region ISavable Members
		override public void Save(string filename)
		{
			if (!newRawData)
				Encode();
			base.Save(filename);
		}

		override public byte[] Save()
		{
			if (!newRawData)
				Encode();
			byte[] data = base.Save();
			// Only this overload calls OnSaved after saving.
			base.OnSaved();
			return data;
		}

		override public void Save(Stream stream)
		{
			if (!newRawData)
				Encode();
			base.Save(stream);
		}
		#endregion
		#region Protected Methods
		private void Decode()
		{
			// Needs at least 80 bytes: the 64-byte filename plus 16 more. Shorter or null data
			// leaves the fields as they were and still marks the object clean.
			if(rawData != null && rawData.Length >= (64 + 16))
			{
				BinaryReader r = new BinaryReader(new MemoryStream(rawData));
				byte[] filenameData = r.ReadBytes(64);
				m_paltFilename = System.Text.Encoding.ASCII.GetString(filenameData);
				m_paltHeader.Load(r);
				// The count is copied before the loop because each Add raises CountChanged, which
				// sets Header.NumEntries to the list size. Starting from an empty list, a header
				// count of 3 would drop to 1 after the first Add and end the loop early.
				int numEntries = m_paltHeader.NumEntries;
				for (int i = 0; i < numEntries; i++)
				{
					PALTEntry entry = new PALTEntry();
					entry.Load(r);
					m_paltEntries.Add(entry);
				}
			}
			// Resets the dirty flag that the Adds set through the handler.
			isDirty = false;
		}
		private void Encode()
		{
			// Encode writes nothing and throws a NullReferenceException unless Header.ClassHandler
			// is 1.
			if (m_paltHeader.ClassHandler != 0x0001)
				throw new NullReferenceException("Unknown version type detected.");
			MemoryStream m = new MemoryStream();
			BinaryWriter w = new BinaryWriter(m);
			if(m_paltFilename.Length > 0)
				w.Write(System.Text.Encoding.ASCII.GetBytes(m_paltFilename));
			// Zeros fill the filename field to 64 bytes. A name longer than 64 characters makes
			// the size negative, and the allocation throws.
			byte[] spaces = new byte[64-m_paltFilename.Length];
			w.Write(spaces);
			// The header count is taken from the list just before the header is written, so it
			// matches the entries that follow.
			m_paltHeader.NumEntries = m_paltEntries.Count;
			m_paltHeader.Save(w);
			m_paltEntries.TrimToSize();
			for(int i = 0; i < m_paltEntries.Count; i++)
				m_paltEntries[i].Save(w);
			rawData = m.ToArray();
		}
		#endregion
	}
}
