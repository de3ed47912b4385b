/*
 * Reads and writes a binary resource made of a 64-byte ASCII filename field, a header, and a list
 * of entries. Loading fills the fields from raw bytes through Decode, and saving rebuilds the
 * bytes through Encode unless they were replaced by hand through RawData. Event handlers on the
 * entry collection keep the header's entry count in step with the collection and mark the object
 * dirty. The file's TGI instance ID is passed to every entry on both read and write, so FileTGI
 * must be set before loading or saving.
 */
namespace RalroNo.Types.TS2
{
    using System;
    using System.IO;
    using System.Text;

    using RalroNo.DBPF.IO;

    /// <summary>
    /// Summary description for STXR.
    /// </summary>
    /// 
    public class STXR : Unknown
    {
        // header (all LE)
        string m_sfilename;                     // 64, ascii, null padded, filename of the stxr
        STXRHeader m_header;                    // see STXRHeader.cs
        STXREntryCollection m_entries;          // see STXREntryCollection.cs

        TGIEntry m_fileTGI;


        /// <summary>
        /// Constructor
        /// </summary>
        public STXR()
        {
            m_sfilename = "";
            m_header = new STXRHeader();
            m_entries = new STXREntryCollection();

            // These subscriptions make any add, remove or edit in Entries reach the header and the
            // dirty flag without the caller doing it.
            m_entries.CountChanged += new EventHandler(entries_CountChanged);
            m_entries.ItemChanged += new EventHandler(entries_ItemChanged);
        }

        public STXRHeader Header
        {
            get { return m_header; }        
            set 
            {
                m_header = value;
                isDirty = true;
            }
        }

        public STXREntryCollection Entries
        {
            get { return m_entries; }
        }

        private void entries_CountChanged(object sender, System.EventArgs e)
        {
            // Adding a third entry to a two-entry list sets NumEntries to 3.
            m_header.NumEntries = m_entries.Count;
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
                m_entries.Clear();
                m_entries = null;
            }
            base.Dispose(disposing);
        }

        public new object Clone()
        {
            // The clone gets its own copy of the entry collection; the handlers wired in the
            // constructor are not added to it here.
            STXR m = (STXR)base.Clone();

            // cloning members
            m.m_sfilename = m_sfilename;
            m.m_header = m_header;
            m.m_entries = (STXREntryCollection)m_entries.Clone();

            m.m_fileTGI = m_fileTGI;

            return m;
        }

        public string Filename
        {
            get { return m_sfilename; }
            set 
            {
                m_sfilename = value;
                isDirty = true;
            }
        }

        #region implement FileTable.ItemBase abstract properties

        /// <summary>
        /// The getter reads the field directly, while the setter goes through the base property.
        /// </summary>
        public new bool IsDirty
        {
            get { return isDirty; }
            set { base.IsDirty = value; }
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

        /// <summary>
        /// Setting bytes here raises newRawData, which makes every Save overload skip Encode and
        /// write these bytes unchanged.
        /// </summary>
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
            // The flag is set before base.Load, and OnLoaded is called only after Decode has
            // filled the filename, header and entries.
            suppressLoadEvent = true;

            base.Load(filename);

            Decode();

            base.OnLoaded();
        }

        public override void Load( byte[] data )
        {
            suppressLoadEvent = true;

            base.Load(data);

            Decode();

            base.OnLoaded();
        }

        public override void Load( Stream stream, UInt32 size )
        {
            suppressLoadEvent = true;

            base.Load(stream, size);

            Decode();

            base.OnLoaded();
        }

        public override void Save( string filename )
        {
            // Encode runs first so the base class writes rawData built from the current fields
            // rather than the last loaded bytes. Bytes set by hand through RawData are written as
            // they are.
            if (!newRawData)
                Encode();

            base.Save (filename);
        }

        /// <summary>
        /// Of the three Save overloads, only this one calls OnSaved after the base save.
        /// </summary>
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

        /// <summary>
        /// Reads the 64-byte filename, then the header, then as many entries as the header's
        /// NumEntries gives.
        /// </summary>
        private void Decode()
        {
            // make a memory stream out of the buffer and open it for reading
            BinaryReader br = new BinaryReader(new MemoryStream(rawData));

            // read fixed-size filename
            byte[] filename = br.ReadBytes(64);
            m_sfilename = System.Text.Encoding.ASCII.GetString( filename );

            m_header.Load( br );

            int count = m_header.NumEntries;

            for(int i = 0; i < count; i++)
            {
                STXREntry entry = new STXREntry();

                // Each entry is read using the instance ID of m_fileTGI, so that value must be set
                // before Load.
                entry.Load( br, m_fileTGI.InstanceID );

                m_entries.Add( entry );
            }

            // Adding entries above fires CountChanged, which sets the dirty flag, so it is cleared
            // here after the fields match the bytes just read.
            isDirty = false;
        }

        /// <summary>
        /// Writes the same layout that Decode reads, building the bytes in memory and then storing
        /// them in rawData.
        /// </summary>
        private void Encode()
        {
            MemoryStream     ms = new MemoryStream();
            BinaryWriter    bw = new BinaryWriter( ms );

            if (m_sfilename.Length != 0)
            {
                bw.Write(System.Text.Encoding.ASCII.GetBytes(m_sfilename));
            }

            // The filename and its zero padding together fill 64 bytes; a 10-character name gets
            // 54 padding bytes.
            byte[] padding = new byte[64-m_sfilename.Length];
            bw.Write(padding);

            m_entries.TrimToSize();

            // The count is taken again from the collection so the header written next matches the
            // number of entries that follow it.
            m_header.NumEntries = m_entries.Count;

            m_header.Save( bw );

            for(int i = 0; i < m_entries.Count; i++)
            {
                m_entries[i].Save(bw, m_fileTGI.InstanceID);
            }

            // copy memory stream to RawData
            // done like this so meta data can maintain track of actual raw data data
            rawData = ms.ToArray();
        }

        /// <summary>
        /// FileTGI has only a setter; Decode and Encode read its InstanceID field from m_fileTGI.
        /// </summary>
        public TGIEntry FileTGI { set { m_fileTGI = value; } }
    }
}
