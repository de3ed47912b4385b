namespace RalroNo.Types.TS2
{
	/// <summary>
	/// TMAP.cs
	/// Provides an interface for loading, editing and saving TMAP.
	/// </summary>

	using System;
	using System.IO;
    using System.Text;

    using RalroNo.DBPF.IO;

	using RalroNo.Support;

	public class TMAP : Unknown
	{
        // header (all LE)
        private string          m_tmapFilename;             // 64, ascii, null padded, filename of the tmap
		private TMAPHeader		m_tmapHeader;				// see TMAPHeader.cs
		private TMAPEntryCollection	m_tmapEntries;			// see TMAPEntryCollection.cs

		/// <summary>
		/// Constructor
		/// </summary>
		public TMAP()
		{
            m_tmapFilename = "";
			m_tmapHeader = new TMAPHeader();
			m_tmapEntries = new TMAPEntryCollection();

			m_tmapEntries.CountChanged	+= new EventHandler(entries_CountChanged);
			m_tmapEntries.ItemChanged	+= new EventHandler(entries_ItemChanged);
		}

		public TMAPHeader Header
		{
			get { return m_tmapHeader; }		
			set 
			{
				m_tmapHeader = value;
				isDirty = true;
			}
		}

		public TMAPEntryCollection Entries
		{
			get { return m_tmapEntries; }
		}

		private void entries_CountChanged(object sender, System.EventArgs e)
		{
            // The count is cut to a ushort, so it wraps past 65535; with 65536 entries the header
            // holds 0.
            m_tmapHeader.NumTextures = (ushort)m_tmapEntries.Count;
			isDirty = true;
		}

		private void entries_ItemChanged(object sender, System.EventArgs e)
		{
			isDirty = true;
		}

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                m_tmapEntries.Clear();
                m_tmapEntries = null;
            }
            base.Dispose(disposing);
        }

        public new object Clone()
        {
            // base.Clone builds a plain Unknown, which the cast to TMAP rejects. The copy gets its
            // own header, and its own entry list whose count it keeps in that header.
            TMAP m = (TMAP)MemberwiseClone();

            // cloning members
			m.m_tmapHeader = m_tmapHeader.Clone();
			m.m_tmapEntries = (TMAPEntryCollection)m_tmapEntries.Clone();
			m.m_tmapEntries.CountChanged += new EventHandler(m.entries_CountChanged);
			m.m_tmapEntries.ItemChanged += new EventHandler(m.entries_ItemChanged);

            return m;
        }

        public string Filename
        {
            get { return m_tmapFilename; }
            set 
            {
                m_tmapFilename = value;
                isDirty = true;
            }
        }

		#region implement FileTable.ItemBase abstract properties

		public new bool IsDirty
		{
			get { return isDirty; }
			set { isDirty = value; }
		}

		public new bool IsLoaded
		{
			get { return isLoaded; }
		}

		public new bool IsNew
		{
			get { return isNew; }
			set { isNew = value; }
		}

		public new bool IsCompressed
		{
			get { return isCompressed; }
			set { isCompressed = value; }
		}

		public override byte[] RawData
		{
			set
			{
				rawData = value;
				newRawData = true;
				isDirty = true;
			}
			get { return rawData; }
		}
		#endregion

        #region overrides

        public override void Load( string filename )
        {
            suppressLoadEvent = true;

            base.Load(filename);

            Decode();

            // Cleared after decoding so only this load's event is held back; OnLoaded then reports
            // the decoded data.
            suppressLoadEvent = false;

            base.OnLoaded();
        }

        public override void Load( byte[] data )
        {
            suppressLoadEvent = true;

            base.Load(data);

            Decode();

            suppressLoadEvent = false;
        
            base.OnLoaded();
        }

        public override void Load( Stream stream, UInt32 size )
        {
            suppressLoadEvent = true;

            base.Load(stream, size);

            Decode();

            suppressLoadEvent = false;
        
            base.OnLoaded();
        }

        public override void Save( string filename )
        {
            // Encode runs first so base.Save writes bytes built from the current fields rather
            // than the last loaded ones. Bytes set by hand through RawData are written as they are.
            if (!newRawData)
                Encode();

            base.Save (filename);
        }

        public override byte[] Save()
        {
            if (!newRawData)
                Encode();

            byte[] data = base.Save ();
            base.OnSaved();
            return data;
        }

        public override void Save( Stream stream )
        {
            if (!newRawData)
                Encode();

            base.Save(stream);
        }
        #endregion        

        private void Decode()
		{
            // Buffers that are null or shorter than 85 bytes are skipped and leave the filename,
            // header and entries as they were.
            if (rawData != null && rawData.Length >= 85)
            {
                // make a memory stream out of the buffer and open it for reading
                BinaryReader br = new BinaryReader(new MemoryStream(rawData));

                // read fixed-size filename
                byte[] filename = br.ReadBytes(64);
                m_tmapFilename = System.Text.Encoding.ASCII.GetString( filename );

                m_tmapHeader.Load( br );

                int count = m_tmapHeader.NumTextures;

                m_tmapEntries.Clear();

                for(int i = 0; i < count; i++)
                {
                    TMAPEntry entry = new TMAPEntry();

                    entry.Load( br );

                    m_tmapEntries.Add( entry );
                }
            }

			// Cleared even when nothing was decoded, so a short or missing buffer still leaves the
			// object marked unchanged.
			isDirty = false;
		}

		/// <summary>
		/// Encode throws before writing anything unless the header's type handler holds the TMAP
		/// value, so every Save overload fails then and rawData keeps its old bytes.
		/// </summary>
		private void Encode()
		{
			// ensure there is a header set up as for TMAP, and type is set
			if(m_tmapHeader.TypeHandler != 0x4B58975Bu)
				throw new NullReferenceException("File is not of type TMAP.");

			MemoryStream	ms = new MemoryStream();
			BinaryWriter	bw = new BinaryWriter( ms );

            if (m_tmapFilename.Length != 0)
            {
                bw.Write(System.Text.Encoding.ASCII.GetBytes(m_tmapFilename));
            }

            // One ASCII byte per char keeps a name of up to 64 chars plus padding at 64 bytes; a
            // 20-char name gets 44 zeros. Over 64 chars the size goes negative and throws
            // OverflowException.
            byte[] padding = new byte[64-m_tmapFilename.Length];
            bw.Write(padding);

            // The texture count written here is recomputed from the collection before saving.
            m_tmapHeader.NumTextures = (ushort)m_tmapEntries.Count;
            m_tmapHeader.Save( bw );

            m_tmapEntries.TrimToSize();

 			for(int i = 0; i < m_tmapEntries.Count; i++)
			{
				m_tmapEntries[i].Save(bw);
			}

			// copy memory stream to RawData
			// done like this so meta data can maintain track of actual raw data data
			rawData = ms.ToArray();
		}
	}
}
