using System.IO;
using RalroNo.DBPF;
using RalroNo.DBPF.IO;

namespace RalroNo.Types.TS2
{
	public class SMAP : Unknown, 
		IFileTypeFilename, IFileStats, IRawData, ILoadable, ISavable
	{
		private string m_smapFilename = "";
		private SMAPHeader m_smapHeader;
		private SMAPEntryCollection m_smapEntries;

		public SMAP()
		{
			m_smapHeader = new SMAPHeader();
			m_smapEntries = new SMAPEntryCollection();
			m_smapEntries.CountChanged += new System.EventHandler(entries_CountChanged);
			m_smapEntries.ItemChanged += new System.EventHandler(entries_ItemChanged);
		}

		#region Fields

		public SMAPHeader Header
		{
			get {return m_smapHeader;}
			set {m_smapHeader = value; isDirty = true;}
		}

		public SMAPEntryCollection Entries
		{
			get {return m_smapEntries;}
		}

		private void entries_CountChanged(object sender, System.EventArgs e)
		{
			// Keeps the header's count equal to the list so Encode writes a count that matches the
			// entries after it.
			m_smapHeader.NumEntries = m_smapEntries.Count;

			isDirty = true;
		}

		private void entries_ItemChanged(object sender, System.EventArgs e)
		{
			isDirty = true;
		}

		// IFileTypeFilename
		public string Filename
		{
			get {return m_smapFilename;}
			set {m_smapFilename = value;}
		}

		#endregion

		#region Overrides

		public void Dispose()
		{
			Dispose(true);
			System.GC.SuppressFinalize(this);
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				// clean up managed objects
				m_smapEntries.Clear();
				m_smapEntries = null;
			}

			// Declared in base class, so always call it!
			base.Dispose(disposing);
		}

		// ICloneable
		public new object Clone()
		{
			SMAP cSMAP = (SMAP)base.Clone();

			// here's where we supply all of our own internal details
			cSMAP.m_smapFilename = this.m_smapFilename;
			cSMAP.m_smapHeader = this.m_smapHeader;
			cSMAP.m_smapEntries = (SMAPEntryCollection)this.m_smapEntries.Clone();

			// return our clone up the ladder
			return cSMAP;
		}

		// IFileStats
		public new bool IsDirty
		{
			get {return isDirty;}

			set {base.IsDirty = value;}
		}

		public new bool IsLoaded
		{
			get {return isLoaded;}
		}

		public new bool IsNew
		{
			get {return isNew;}

			set {isNew = value;}
		}

		// IFileStats
		public new bool IsCompressed
		{
			get { return isCompressed; }
			set { isCompressed = value; }
		}

		// IRawData
		public override byte[] RawData
		{
			get {return rawData;}

			set 
			{
				rawData = value;
				newRawData = true; /*Otherwise rawData is reused */
				isDirty = true; // have to rebuild the rawData
			}
		}

		// ILoadable
		public override void Load(string filename)
		{
			suppressLoadEvent = true;

			base.Load(filename);
			
			// Decode the data:
			this.Decode();

			// Load events are held back until Decode finishes, so listeners see the decoded header
			// and entries.
			suppressLoadEvent = false;
			base.OnLoaded();
		}

		public override void Load(byte[] data)
		{
			suppressLoadEvent = true;

			base.Load(data);

			// Decode the data:
			this.Decode();

			suppressLoadEvent = false;
			base.OnLoaded();
		}
        
        public override void Load(Stream stream, uint size)
        {
			suppressLoadEvent = true;

            base.Load(stream, size);

			// Decode the data:
			this.Decode();
			
			suppressLoadEvent = false;
			base.OnLoaded();
        }


        // ISavable
		public override void Save(string filename)
		{
			// Encode runs first so the base save writes rawData built from the current name,
			// header and entries.
			// Bytes set by hand through RawData are written as they are.
			if (!this.newRawData)
				this.Encode();

			base.Save(filename);
		}

		public override byte[] Save()
		{
			if (!this.newRawData)
				this.Encode();

			byte[] data = base.Save ();
			base.OnSaved();
			return data;
		}

        public override void Save(System.IO.Stream stream)
        {
			if (!this.newRawData)
				this.Encode();

			base.Save (stream);
        }

		// our functions

		protected virtual void Decode()
		{
			// Decoding needs at least the 64-byte name field plus the 13-byte header; shorter or
			// null data leaves the name, header and entries as they were.
			if(rawData != null && rawData.Length >= 64 + 13) // make sure we have enough info first
			{
				BinaryReader br = new BinaryReader(new MemoryStream(rawData));

				// Filename
				byte[] bFilename = new byte[64];
				bFilename = br.ReadBytes(64);
				int i = 0;
				m_smapFilename = "";
				m_smapEntries.Clear();
				// The name ends at the first zero byte or after 64 bytes, and each byte becomes
				// one char.
				while(i < 64 && bFilename[i] != 0)
				{
					m_smapFilename += (char)bFilename[i];
					i ++;
				}

				// Header
				this.m_smapHeader = SMAPHeader.Load(br);

				// Entries
				int numEntries = m_smapHeader.NumEntries;
				// The count is copied to a local first because Add can raise CountChanged, which
				// rewrites the header's NumEntries with the running count.
				for(int j = 0; j < numEntries; j++)
				{
					SMAPEntry sEntry = SMAPEntry.Load(br);
					m_smapEntries.Add(sEntry);
				}
			}
		}

		protected virtual void Encode()
		{
			MemoryStream ms = new MemoryStream();
			BinaryWriter bw = new BinaryWriter(ms);

			// Filename - probably doesn't actually matter
			if(m_smapFilename.Length > 0)
				bw.Write(System.Text.Encoding.ASCII.GetBytes(m_smapFilename)); // write the non-zero bytes

			// The name must be at most 64 ASCII characters so the padding length stays zero or
			// more and the field is exactly 64 bytes.
			byte[] garbage = new byte[64-m_smapFilename.Length]; // pad and write
			bw.Write(garbage);

			// SMAP Header - 13 bytes
			SMAPHeader.Save(bw, m_smapHeader);

			// SMAP Entries - numEntries entries (in m_smapHeader)
			m_smapEntries.TrimToSize();
			foreach(SMAPEntry sEntry in m_smapEntries)
			{
				SMAPEntry.Save(bw, sEntry);
			}

			rawData = ms.ToArray();
		}

		#endregion 
	}
}
