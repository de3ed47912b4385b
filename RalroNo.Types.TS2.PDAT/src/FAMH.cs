/*
 * Reads and writes a record made of a fixed 17-byte FAMHHeader followed by as many FAMHEntry items
 * as the header's Cnt field says, on top of the Unknown packed-file base. Load overloads let the
 * base fill rawData, then Decode reads the header and the entries. Save overloads run Encode first
 * unless RawData was set by hand. A handler on the entry collection writes its Count back into the
 * header's Cnt, so the header Encode writes matches the entries.
 */
using System;
using System.IO;


namespace RalroNo.Types.TS2
{
    public class FAMH : RalroNo.DBPF.IO.Unknown 
    {
        #region Attributes

        /// <summary>
        /// Shared with entries_CountChanged, which writes into it; after Header is replaced, later
        /// count changes update the new header.
        /// </summary>
        private FAMHHeader m_famhHeader;
        private FAMHEntryCollection m_famhEntries;

        #endregion Attributes

        #region Constructors

        public FAMH()
            : base()
        {
            m_famhHeader = new FAMHHeader();
            m_famhEntries = new FAMHEntryCollection();
            m_famhEntries.CountChanged += new EventHandler(entries_CountChanged);
            m_famhEntries.ItemChanged += new EventHandler(entries_ItemChanged);
        }

        #endregion

        #region Public Properties
        public FAMHHeader Header
        {
            get { return m_famhHeader; }
            // The new header is saved with its own Cnt; Cnt is aligned with Entries again only
            // when the collection next raises CountChanged.
            set { m_famhHeader = value; isDirty = true; }
        }
        public FAMHEntryCollection Entries
        {
            get { return m_famhEntries; }
        }

        #endregion Public Properties

        #region Collections Events Handler
        /// <summary>
        /// Runs after Add, Insert, Remove, Clear and RemoveAt on the entries, twice for Remove;
        /// setting Cnt from Count each time makes the repeats harmless.
        /// </summary>
        private void entries_CountChanged(object sender, EventArgs e)
        {
            m_famhHeader.Cnt = m_famhEntries.Count;
            this.isDirty = true;
        }

        private void entries_ItemChanged(object sender, EventArgs e)
        {
            this.isDirty = true;
        }
        #endregion Collections Events Handler

        #region Public Methods
        public new void Dispose()
        {
            Dispose(true);

            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Clear runs entries_CountChanged, which sets the header's Cnt to 0 and isDirty to true
        /// before the field is set to null.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                m_famhEntries.Clear();
                m_famhEntries = null;
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Declared with new, so it runs only through a FAMH reference; it starts from base.Clone
        /// and then gives the copy its own header and entry collection.
        /// </summary>
        public new object Clone()
        {
            FAMH copy = (FAMH)base.Clone();

            // The header is copied through its own Save and Load. The entry clone holds
            // the same FAMHEntry objects.
            MemoryStream hs = new MemoryStream();
            BinaryWriter hw = new BinaryWriter(hs);
            m_famhHeader.Save(hw);
            hw.Flush();
            hs.Position = 0;
            copy.m_famhHeader = new FAMHHeader();
            copy.m_famhHeader.Load(new BinaryReader(hs));
            copy.m_famhEntries = (FAMHEntryCollection)m_famhEntries.Clone();
            // Only the copy's handlers end up attached, so a count change in the copy updates the
            // copy's header and dirty flag, never this instance's.
            copy.m_famhEntries.CountChanged -= new EventHandler(entries_CountChanged);
            copy.m_famhEntries.ItemChanged -= new EventHandler(entries_ItemChanged);
            copy.m_famhEntries.CountChanged += new EventHandler(copy.entries_CountChanged);
            copy.m_famhEntries.ItemChanged += new EventHandler(copy.entries_ItemChanged);

            return copy;
        }

        new public bool IsDirty
        {
            get { return this.isDirty; }
            set { base.IsDirty = value; }
        }

        public new bool IsLoaded
        {
            get { return isLoaded; }
        }

        #endregion

        #region IPackedFile Interface

        /// <summary>
        /// Unlike FACE, IsNew here reads and writes its own isNew field, independent of isLoaded.
        /// </summary>
        public new bool IsNew
        {
            get { return this.isNew; }
            set { this.isNew = value; }
        }

        public new bool IsCompressed
        {
            get { return this.isCompressed; }
            set { this.isCompressed = value; }
        }

        public override byte[] RawData
        {
            get { return rawData; }
            set
            {
                rawData = value;
                newRawData = true;
                isDirty = true;
            }
        }

        /// <summary>
        /// The load event stays suppressed until Decode has filled the header and entries, then
        /// OnLoaded is called; the other two Load overloads follow the same order.
        /// </summary>
        public override void Load(string filename)
        {
            this.suppressLoadEvent = true;

            base.Load(filename);
            Decode();
            this.suppressLoadEvent = false;
            base.OnLoaded();            
        }

        public override void Load(byte[] data)
        {
            this.suppressLoadEvent = true;

            base.Load(data);
            Decode();
            this.suppressLoadEvent = false;
            base.OnLoaded();
        }

        public override void Load(Stream stream, uint size)
        {
            this.suppressLoadEvent = true;

            base.Load(stream, size);
            Decode();
            this.suppressLoadEvent = false;
            base.OnLoaded();
        }

        public override void Save(string filename)
        {
            // Encode runs first so base.Save writes rawData rebuilt from the header and entries.
            // An unexpected TypeHandler stops the save before anything is written.
            // Bytes set by hand through RawData are written as they are.
            if (!newRawData)
                Encode();
            base.Save(filename);
        }

        public override byte[] Save()
        {
            if (!newRawData)
                Encode();
            byte[] data = base.Save();
            base.OnSaved();
            return data;
        }

        public override void Save(Stream stream)
        {
            if (!newRawData)
                Encode();
            base.Save(stream);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Needs at least 17 bytes, the header's size: three uint values, one byte and an int. Null
        /// or shorter rawData leaves everything as it was. Entries are appended to the existing
        /// collection.
        /// </summary>
        private void Decode()
        {
            if ((rawData != null) && (rawData.Length >= 17))
            {
                BinaryReader r = new BinaryReader(new MemoryStream(rawData));

                m_famhHeader.Load(r);

                // Cnt is copied out before the loop because each Add runs entries_CountChanged and
                // rewrites Cnt; a loop condition that read Cnt would stop after one entry, with
                // Cnt then 1 and i 1.
                int cnt = m_famhHeader.Cnt;

                for (int i = 0; i < cnt; i++)
                {
                    // Each entry receives this FAMH in its constructor.
                    FAMHEntry entry = new FAMHEntry(this);
                    entry.Load(r);
                    m_famhEntries.Add(entry);
                }
                // Cleared after the loop because each Add marked the object dirty.
                isDirty = false;
            }
        }

        /// <summary>
        /// Throws NullReferenceException before writing when TypeHandler differs from the checked
        /// constant; a new FAMH has TypeHandler 0, so it cannot be encoded until its header is
        /// loaded or set. Otherwise it writes the header, Cnt included, then each entry in order,
        /// and replaces rawData.
        /// </summary>
        private void Encode()
        {
            if (m_famhHeader.TypeHandler != 0x46414D68)
                throw new NullReferenceException("File is not of type FAMh.");
           
            MemoryStream ms = new MemoryStream();
            BinaryWriter w = new BinaryWriter(ms);

            m_famhHeader.Save(w);

            m_famhEntries.TrimToSize();
            for (int i = 0; i < m_famhEntries.Count; i++)
                m_famhEntries[i].Save(w);



            rawData = ms.ToArray();
        }

        #endregion
    }
}
