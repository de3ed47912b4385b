/*
 * Models an MOBJT resource as a 64-byte ASCII filename, a header and a list of entries ended by a
 * zero UInt32, decoded from and encoded into the raw byte buffer of the Unknown base. Load
 * overloads let the base read the bytes, run Decode, then raise OnLoaded; Save overloads run
 * Encode first unless raw bytes were assigned through RawData. Decode reads a UInt32 before each
 * entry and stops at zero, and Encode writes the entries followed by a single zero UInt32. Encode
 * refuses to run unless the header's TypeHandler holds the one value it checks.
 */
using System;
using System.IO;
using RalroNo.DBPF;
using RalroNo.DBPF.IO;

namespace RalroNo.Types.TS2
{
	public class MOBJT : DBPF.IO.Unknown, IDisposable, ICloneable, IFileTypeFilename, IFileStats, IRawData, ILoadable, ISavable
	{
		#region Attributes

		private string m_mobjtFilename;
		private MOBJTHeader m_mobjtHeader;
		/// <summary>
		/// No separate count is stored; the end of the list in the encoded bytes is marked only by
		/// the zero terminator.
		/// </summary>
		private MOBJTEntryCollection m_mobjtEntries;

		#endregion

		#region Constructors

		public MOBJT() : base()
		{
			m_mobjtFilename = "";
			m_mobjtHeader = new MOBJTHeader();
			m_mobjtEntries = new MOBJTEntryCollection();

			m_mobjtEntries.CountChanged += new EventHandler(entries_CountChanged);
			m_mobjtEntries.ItemChanged += new EventHandler(entries_ItemChanged);
		}

		#endregion

		#region Methods
		
		public MOBJTHeader Header
		{
			get { return m_mobjtHeader; }
			set { m_mobjtHeader = value; this.isDirty = true; }
		}

		public MOBJTEntryCollection Entries
		{
			get { return m_mobjtEntries; }
		}

		private void entries_CountChanged(Object sender, EventArgs e)
		{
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
				this.m_mobjtEntries.Clear();
				this.m_mobjtEntries = null;
			}

			base.Dispose(disposing);
		}

		#endregion
	
		#region ICloneable Members

		public new object Clone()
		{
			MOBJT newMOBJT			= (RalroNo.Types.TS2.MOBJT) base.Clone();
			newMOBJT.m_mobjtFilename= this.m_mobjtFilename;				// Filename
			newMOBJT.m_mobjtHeader	= this.m_mobjtHeader;				// Header
			// Only the entry list is cloned through the collection; the filename and header fields
			// are assigned from this object.
			newMOBJT.m_mobjtEntries	= (MOBJTEntryCollection) this.m_mobjtEntries.Clone(); // Entries
			return newMOBJT;
		}

		#endregion

		#region IFileTypeFilename Members

		public string Filename
		{
			get { return this.m_mobjtFilename; }
			set { this.m_mobjtFilename = value; this.isDirty = true; }
		}

		#endregion

		#region IFileStats Members

		public new bool IsDirty
		{
			get { return this.isDirty;	}
			// Unlike the getter, the setter goes through the base IsDirty property rather than the
			// field.
			set { base.IsDirty = value;	}
		}

		public new bool IsLoaded
		{
			get { return this.isLoaded; }
		}

		public new bool IsNew
		{
			get { return base.IsNew; }
			set { base.IsNew = value; }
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
			// Assigning raw bytes makes every Save overload skip Encode and write these bytes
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
			// A null buffer or one shorter than 76 bytes is not parsed; the dirty flag is still
			// cleared below.
			if((rawData != null) && (rawData.Length >= 76))
			{
				//--- Initialise ---//
				BinaryReader stream = new BinaryReader(new MemoryStream(rawData));

				//--- Decode Filename ---//
				byte[] temp = stream.ReadBytes(64);
				this.m_mobjtFilename = System.Text.Encoding.ASCII.GetString(temp);

				//--- Decode Header ---//
				m_mobjtHeader.Load(stream);

				//--- Decode Entries ---//
				m_mobjtEntries.Clear();
				// The list is cleared first, so decoding replaces existing entries; each nonzero
				// UInt32 read is passed with the stream to the new entry's Load, and the next
				// UInt32 read after that entry decides whether another follows.
				uint entryOffset = stream.ReadUInt32();
				while(entryOffset!=0)
				{
					MOBJTEntry mobjtEntry = new MOBJTEntry();
					mobjtEntry.Load(stream, entryOffset);
					m_mobjtEntries.Add(mobjtEntry);

					entryOffset = stream.ReadUInt32();
				}
			}
			this.isDirty	= false;
		}

		private void Encode()
		{
			// The check runs before any bytes are built, so a header with any other TypeHandler
			// leaves rawData untouched and raises NullReferenceException.
			if(m_mobjtHeader.TypeHandler != 0xAB4BA572)
				throw new NullReferenceException("No valid header detected.");

			//--- Save  ---//
			MemoryStream mem = new MemoryStream();
			BinaryWriter Save = new BinaryWriter(mem);
			
			//--- Write Filename ---//
			if(m_mobjtFilename.Length>0)
			{
				Save.Write(System.Text.Encoding.ASCII.GetBytes(m_mobjtFilename));
			}
			// Pads the name to 64 bytes; a 64-character name gets an empty pad, and a longer one
			// gives a negative length that throws OverflowException.
			byte[] nameTerm = new byte[64-m_mobjtFilename.Length];
			Save.Write(nameTerm);

			//--- Write Header ---//
			m_mobjtHeader.Save(Save);

			//--- Write Entries ---//
			m_mobjtEntries.TrimToSize();
			for(int iIndex=0; iIndex<this.m_mobjtEntries.Count; iIndex++)
			{
				this.m_mobjtEntries[iIndex].Save(Save);
			}
			// This trailing zero is the terminator Decode stops at.
			Save.Write((uint)0);
			
			//--- Save Encoded Data ---//
			this.rawData = mem.ToArray();		
		}

		#endregion
	}
}
