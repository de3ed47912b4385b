/*
 * Models an LDEF resource as a header, a counted list of entries and a footer, decoded from and
 * encoded back into the raw byte buffer held by the Unknown base. Each Load overload lets the base
 * fill rawData, then Decode parses it in the order header, Int32 count, that many entries, footer,
 * and only then raises OnLoaded. Each Save overload rebuilds rawData with Encode in the same
 * order, unless raw bytes were assigned through RawData, in which case those bytes are written
 * unchanged. Property setters and the entry collection's change events set the dirty flag, which
 * Decode clears after parsing.
 */
using System;
using System.IO;
using RalroNo.DBPF;
using RalroNo.DBPF.IO;
using RalroNo.Support;

namespace RalroNo.Types.TS2
{
	public class LDEF : DBPF.IO.Unknown, IDisposable, ICloneable, IFileStats, IRawData, ILoadable, ISavable
	{
		#region Attributes

		private LDEFHeader m_ldefHeader;
		/// <summary>
		/// Kept equal to Entries.Count by entries_CountChanged and written by Encode as the count
		/// field, so it must track the collection for the encoded bytes to parse back correctly.
		/// </summary>
		private int m_ldefEntryCount;
		private LDEFEntryCollection m_ldefEntries;
		private LDEFFooter m_ldefFooter;

		#endregion

		#region Constructors

		public LDEF() : base()
		{
			m_ldefHeader = new LDEFHeader();
			m_ldefEntryCount = 0;
			m_ldefEntries = new LDEFEntryCollection();
			m_ldefEntries.CountChanged += new EventHandler(entries_CountChanged);
			m_ldefEntries.ItemChanged += new EventHandler(entries_ItemChanged);
			m_ldefFooter = new LDEFFooter();
		}

		#endregion

		#region Methods

		public LDEFHeader Header
		{
			get { return m_ldefHeader; }
			set { m_ldefHeader = value; this.isDirty = true; }
		}

		public LDEFEntryCollection Entries
		{
			get { return m_ldefEntries;	}
		}

		public LDEFFooter Footer
		{
			get { return m_ldefFooter; }
			set { m_ldefFooter = value;	this.isDirty = true; }
		}

		private void entries_CountChanged(Object sender, EventArgs e)
		{
			this.m_ldefEntryCount = this.m_ldefEntries.Count;
			this.isDirty = true;
		}

		private void entries_ItemChanged(Object sender, EventArgs e)
		{
			this.isDirty = true;
		}

		#endregion
				
		#region IDisposable Members
		 
		public new void Dispose()
		{
			Dispose(true);  
			// Use SupressFinalize in case a subclass    
			// of this type implements a finalizer.    
			GC.SuppressFinalize(this);  
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				//--- Dispose of current resources ---//
				this.m_ldefEntries.Clear();
				// After disposal Entries returns null, so the object can no longer be encoded.
				this.m_ldefEntries = null;
			}

			base.Dispose(disposing);
		}

		#endregion
	
		#region ICloneable Members

		public new object Clone()
		{
			LDEF newLDEF		= (RalroNo.Types.TS2.LDEF) base.Clone();
			newLDEF.m_ldefHeader= this.m_ldefHeader;				// Header
			newLDEF.m_ldefEntryCount = this.m_ldefEntryCount;		// Entry Count
			// Only the entry list is cloned through the collection; the header and footer fields
			// are assigned from this object, and the new collection's events are hooked to the
			// clone's own handlers so edits to it update the clone, not the original.
			newLDEF.m_ldefEntries	= (LDEFEntryCollection) this.m_ldefEntries.Clone(); // Entries
			newLDEF.m_ldefEntries.CountChanged += new EventHandler(newLDEF.entries_CountChanged);
			newLDEF.m_ldefEntries.ItemChanged += new EventHandler(newLDEF.entries_ItemChanged);
			newLDEF.m_ldefFooter	= this.m_ldefFooter;			// Footer
			return newLDEF;
		}

		#endregion

		#region IFileStats Members

		public new bool IsDirty
		{
			get { return this.isDirty;  }
			set { this.isDirty = value; }
		}

		public new bool IsLoaded
		{
			get { return this.isLoaded; }
		}

		public new bool IsNew
		{
			get { return this.isNew; }
			set { this.isNew = value; }
		}
		
		public new bool IsCompressed
		{
			get { return this.isCompressed;	}
			set { this.isCompressed = value; }
		}

		#endregion

		#region IRawData Members

		public override byte[] RawData
		{
			get { return this.rawData; }
			// Setting raw bytes marks them as new, which makes every Save overload skip Encode and
			// write these bytes as given.
			set { this.rawData = value; this.newRawData = true; this.isDirty = true; }
		}

		#endregion

		#region IFileIO Members

		public override void Load(string filename)
		{
			// Load File
			this.suppressLoadEvent = true;
			base.Load(filename);

			// Decode data to structure
			this.Decode();

			// Done
			this.suppressLoadEvent = false;
			// OnLoaded runs only after Decode, so listeners see the parsed header, entries and
			// footer.
			base.OnLoaded();
		}

		public override void Load(byte[] data)
		{
			// Load Data
			this.suppressLoadEvent = true;
			base.Load(data);

			// Decode data to structure
			this.Decode();

			// Done
			this.suppressLoadEvent = false;
			base.OnLoaded();
		}

		public override void Load(Stream stream, uint size)
		{
			// Load Data
			this.suppressLoadEvent = true;
			base.Load(stream, size);
		
			// Decode data to structure
			this.Decode();

			// Done
			this.suppressLoadEvent = false;
			base.OnLoaded();
		}

		public override void Save(string filename)
		{
			// Encode Data in preperation for saving
			if(!this.newRawData)
				this.Encode();
			// Save
			base.Save(filename);
		}

		public override byte[] Save()
		{
			// Encode Data in preperation for saving
			if(!this.newRawData)
				this.Encode();
			// Save
			byte[] data = base.Save();
			// Only the byte-array overload raises OnSaved here.
			base.OnSaved();
			return data;
		}

		public override void Save(Stream stream)
		{
			// Encode Data in preperation for saving
			if(!this.newRawData)
				this.Encode();
			// Save
			base.Save(stream);
		}

		#endregion

		#region Helper Methods

		private void Decode()
		{
			// A null buffer or one shorter than 53 bytes is not parsed, leaving the current
			// structures as they were; the dirty flag is still cleared below.
			if((rawData != null) && (rawData.Length >= 53))
			{
				//--- Initialise ---//
				BinaryReader stream = new BinaryReader(new MemoryStream(rawData));

				//--- Decode Header ---//
				m_ldefHeader.Load(stream);

				//--- Decode Entries ---//
				this.m_ldefEntryCount = stream.ReadInt32();
				int entryCount = this.m_ldefEntryCount;
				for(int iIndex=0; iIndex<entryCount; iIndex++)
				{
					LDEFEntry ldefEntry = new LDEFEntry();
					ldefEntry.Load(stream);
					// Each Add fires CountChanged, which updates the count field and marks the
					// object dirty; the reset at the end of Decode undoes that mark.
					m_ldefEntries.Add(ldefEntry);
				}

				//--- Decode Footer ---//
				m_ldefFooter.Load(stream);
			}
			this.isDirty = false;
		}

		private void Encode()
		{
			//--- Save  ---//
			MemoryStream mem = new MemoryStream();
			BinaryWriter Save = new BinaryWriter(mem);
			
			//--- Write Header ---//
			m_ldefHeader.Save(Save);

			//--- Write Entries ---//
			Save.Write(this.m_ldefEntryCount);
			// The count already written comes from m_ldefEntryCount, not from Count, so it matches
			// the entries that follow only while the CountChanged handler has kept it current.
			m_ldefEntries.TrimToSize();
			for(int iIndex=0; iIndex<this.m_ldefEntries.Count; iIndex++)
			{
				this.m_ldefEntries[iIndex].Save(Save);
			}

			//--- Write Footer ---//
			m_ldefFooter.Save(Save);
			
			//--- Save Encoded Data ---//
			this.rawData = mem.ToArray();
		}

		#endregion
	}
}
