/*
 * Models a LOT resource laid out as a fixed 64-byte ASCII filename, a header, a text block and an
 * Int32-counted list of entries, parsed from and rebuilt into the raw byte buffer of the Unknown
 * base. Load overloads let the base read the bytes, run Decode, then raise OnLoaded; Save
 * overloads run Encode first unless raw bytes were set directly through RawData. Encode recomputes
 * the entry count from the collection before writing it, and pads the filename with zero bytes to
 * fill its 64-byte slot. Setters and collection events mark the object dirty; Decode clears that
 * mark.
 */
using System;
using System.IO;
using RalroNo.DBPF;
using RalroNo.DBPF.IO;

namespace RalroNo.Types.TS2
{
	public class LOT : DBPF.IO.Unknown, IDisposable, ICloneable, IFileTypeFilename, IFileStats, IRawData, ILoadable, ISavable
	{
		#region Attributes

		private string m_lotFilename;
		private LOTHeader m_lotHeader;
		private LOTText m_lotText;
		/// <summary>
		/// Updated from the collection by entries_CountChanged and overwritten with Entries.Count
		/// in Encode before being written.
		/// </summary>
		private int m_lotNumEntries;
		private LOTEntryCollection m_lotEntries;

		#endregion

		#region Constructors

		public LOT() : base()
		{
			m_lotFilename = "";
			m_lotHeader = new LOTHeader();
			m_lotText = new LOTText();
			m_lotNumEntries = 0;
			m_lotEntries = new LOTEntryCollection();
			m_lotEntries.CountChanged += new EventHandler(entries_CountChanged);
			m_lotEntries.ItemChanged += new EventHandler(entries_ItemChanged);
		}

		#endregion

		#region Methods
		
		public LOTHeader Header
		{
			get { return m_lotHeader; }
			set { m_lotHeader = value; this.isDirty = true; }
		}

		public LOTText Text
		{
			get { return m_lotText; }
			set { m_lotText = value; this.isDirty = true; }
		}

		public LOTEntryCollection Entries
		{
			get { return m_lotEntries; }
		}

		private void entries_CountChanged(Object sender, EventArgs e)
		{
			this.m_lotNumEntries = this.m_lotEntries.Count;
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
				this.m_lotEntries.Clear();
				this.m_lotEntries = null;
			}

			base.Dispose(disposing);
		}

		#endregion
	
		#region ICloneable Members

		public new object Clone()
		{
			LOT newLOT			= (RalroNo.Types.TS2.LOT) base.Clone();
			newLOT.m_lotFilename= this.m_lotFilename;				// Filename
			newLOT.m_lotHeader	= this.m_lotHeader;					// Header
			newLOT.m_lotText	= this.m_lotText;					// Text
			newLOT.m_lotNumEntries = this.m_lotNumEntries;			// Entry Count
			// Only the entries are cloned through the collection; the filename, header, text and
			// count fields are assigned from this object.
			newLOT.m_lotEntries	= (LOTEntryCollection) this.m_lotEntries.Clone(); // Entries
			return newLOT;
		}

		#endregion

		#region IFileTypeFilename Members

		public string Filename
		{
			get { return this.m_lotFilename; }
			set { this.m_lotFilename = value; this.isDirty = true; }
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
			// A directly assigned buffer makes every Save overload skip Encode and write it
			// unchanged.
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
			// A null buffer or one shorter than 87 bytes is not parsed; the current fields stay as
			// they are and the dirty flag is still cleared.
			if((rawData != null) && (rawData.Length >= 87))
			{
				//--- Initialise ---//
				BinaryReader stream = new BinaryReader(new MemoryStream(rawData));

				//--- Decode Filename ---//
				byte[] temp = stream.ReadBytes(64);
				// All 64 bytes are decoded, so a shorter name keeps its trailing NUL characters: a
				// 5-letter name comes back as a 64-character string, which Encode then writes back
				// with a zero-length pad.
				this.m_lotFilename = System.Text.Encoding.ASCII.GetString(temp);

				//--- Decode Header ---//
				m_lotHeader.Load(stream);

				//--- Decode Text ---//
				m_lotText.Load(stream);

				//--- Decode Entries ---//
				int numEntries = stream.ReadInt32();
				this.m_lotNumEntries = numEntries;
				for(int iIndex=0; iIndex<numEntries; iIndex++)
				{
					LOTEntry lotEntry = new LOTEntry();
					lotEntry.Load(stream);
					// Each Add raises CountChanged, which marks the object dirty until the reset
					// below.
					m_lotEntries.Add(lotEntry);
				}
			}
			this.isDirty = false;
		}

		private void Encode()
		{
			//--- Save  ---//
			MemoryStream mem = new MemoryStream();
			BinaryWriter Save = new BinaryWriter(mem);
			
			//--- Write Filename ---//
			if(m_lotFilename.Length>0)
			{
				Save.Write(System.Text.Encoding.ASCII.GetBytes(m_lotFilename));
			}
			// The pad fills the name to 64 bytes, e.g. a 10-character name gets 54 zero bytes; a
			// name over 64 characters gives a negative length, which throws OverflowException
			// before anything is stored in rawData.
			byte[] nameTerm = new byte[64-m_lotFilename.Length];
			Save.Write(nameTerm);

			//--- Write Header ---//
			m_lotHeader.Save(Save);

			//--- Write Text ---//
			m_lotText.Save(Save);

			//--- Write Entries ---//
			m_lotEntries.TrimToSize();
			// Recomputing the count from the trimmed collection ensures the written count matches
			// the entries written after it.
			m_lotNumEntries = m_lotEntries.Count;
			Save.Write(m_lotNumEntries);
			for(int iIndex=0; iIndex<this.m_lotEntries.Count; iIndex++)
			{
				this.m_lotEntries[iIndex].Save(Save);
			}
			
			//--- Save Encoded Data ---//
			this.rawData = mem.ToArray();		
		}

		#endregion
	}
}
