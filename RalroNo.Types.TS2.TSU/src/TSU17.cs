using System;
using System.IO;
using RalroNo.DBPF.IO;

namespace RalroNo.Types.TS2
{
    /// <summary>
    /// TSU17 resource
    /// </summary>
    public class TSU17 : Unknown, ILoadable, ISavable
    {
        /// <summary>
        /// The Entries
        /// </summary>
        private TSU17EntryCollection m_entries;

        /// <summary>
        /// Unknown version
        /// </summary>
        private int m_version;

        /// <summary>
        /// Used entry count
        /// </summary>
        private int m_entrycount;

        /// <summary>
        /// Constructor
        /// </summary>
        public TSU17()
            : base()
        {
            m_entries = new TSU17EntryCollection();
            m_version = 0;
            m_entrycount = 0;

            // These handlers keep m_entrycount in step with the collection and mark the resource
            // dirty on any change.
            m_entries.CountChanged += new EventHandler(entries_CountChanged);
            m_entries.ItemChanged += new EventHandler(entries_ItemChanged);
        }

        /// <summary>
        /// Get the Entries
        /// </summary>
        public TSU17EntryCollection Entries
        {
            get { return m_entries; }
        }

        /// <summary>
        /// Get/Set the unknown version
        /// </summary>
        public int Version
        {
            get { return m_version; }
            set { m_version = value; }
        }

        /// <summary>
        /// Get/set the number of entries in the file
        /// </summary>
        public int EntryCount
        {
            get { return m_entrycount; }
            set { m_entrycount = value; }
        }

        #region EventHandler

        private void entries_CountChanged(object sender, EventArgs e)
        {
            m_entrycount = m_entries.Count;
            isDirty = true;
        }

        private void entries_ItemChanged(object sender, EventArgs e)
        {
            isDirty = true;
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// IDisposable implementation
        /// </summary>
        public new void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// IDisposable implementation
        /// </summary>
        /// <param name="disposing">Dispose all resources</param>
        protected override void  Dispose(bool disposing)
        {
            if (disposing)
            {
                // After disposal Entries returns null.
                m_entries.Clear();
                m_entries = null;
            }

            base.Dispose(disposing);            
        }

        #endregion

        #region ICloneable Members

        public new Object Clone()
        {
            TSU17 clone = (TSU17)base.Clone();

            clone.m_version = m_version;
            clone.m_entrycount = m_entrycount;
            // The collection is cloned so the copy does not share this collection object.
            clone.m_entries = (TSU17EntryCollection)m_entries.Clone();
            clone.m_entries.CountChanged += new EventHandler(clone.entries_CountChanged);
            clone.m_entries.ItemChanged += new EventHandler(clone.entries_ItemChanged);

            return clone;
        }

        #endregion

        #region ILoadable and ISavable Members

        /// <summary>
        /// Indicates that _something_ has changed
        /// </summary>
        public new bool IsDirty
        {
            get { return isDirty; }
            set { base.IsDirty = value; }
        }

        /// <summary>
        /// Indicates that the Resource was loaded from a file
        /// </summary>
        public new bool IsLoaded
        {
            get { return isLoaded; }
        }

        /// <summary>
        /// Indicates that the Resource was NOT loaded from a file
        /// </summary>
        public new bool IsNew
        {
            get { return !isLoaded; }
            // IsNew is the inverse of isLoaded, so setting it to true clears the loaded flag.
            set { isLoaded = !value; }
        }

        /// <summary>
        /// Indicates that the Resource is compressed
        /// </summary>
        public new bool IsCompressed
        {
            get { return isCompressed; }
            set { isCompressed = value; }
        }

        /// <summary>
        /// Gets/sets RawData directly
        /// </summary>
        public override byte[] RawData
        {
            get { return rawData; }
            set
            {
                rawData = value;
                // The new bytes are not decoded here, so Version and Entries keep their old values
                // until the next load.
                newRawData = true;
                isDirty = true;
            }
        }

        /// <summary>
        /// Initializes the IResource from a File
        /// </summary>
        /// <param name="filename">File to load from</param>
        public override void Load(string filename)
        {
            // Set before base.Load so the base load event is held back; OnLoaded is raised only
            // once Decode has filled the entries.
            suppressLoadEvent = true;
            base.Load(filename);
            Decode();
            base.OnLoaded();
        }

        /// <summary>
        /// Initializes the IResource from a byte array
        /// </summary>
        /// <param name="data">Byte array to load from</param>
        public override void Load(byte[] data)
        {
            suppressLoadEvent = true;
            base.Load(data);
            Decode();
            base.OnLoaded();
        }

        /// <summary>
        /// Initializes the Resource from a Stream
        /// </summary>
        /// <param name="stream">Stream to use</param>
        /// <param name="size">Size in bytes of the Stream to use</param>
        public override void Load(Stream stream, uint size)
        {
            suppressLoadEvent = true;
            base.Load(stream, size);
            Decode();
            base.OnLoaded();
        }

        /// <summary>
        /// Save the Data to a File
        /// </summary>
        /// <param name="filename">File to write to</param>
        public override void Save(string filename)
        {
            // Encode runs first so rawData holds the current fields before the base class writes
            // it; the base then raises the saved event after the write.
            if (!newRawData)
                Encode();
            base.Save(filename);
        }

        /// <summary>
        /// Save the Data to a Byte Array
        /// </summary>
        /// <returns>A Byte Array</returns>
        public override byte[] Save()
        {
            if (!newRawData)
                Encode();
            byte[] data = base.Save();
            base.OnSaved();
            return data;
        }

        /// <summary>
        /// Save the Data to a Stream
        /// </summary>
        /// <param name="stream">Stream to write to</param>
        public override void Save(Stream stream)
        {
            if (!newRawData)
                Encode();
            base.Save(stream);
        }

        #endregion

        #region Internal Methods

        private void Decode()
        {
            // The header is two little-endian Int32 values, version then entry count, followed by
            // the entries back to back.
            MemoryStream stream = new MemoryStream(rawData);
            BinaryReader reader = new BinaryReader(stream);

            m_entries.Clear();
            m_version = reader.ReadInt32();
            // The count is read into a local so the loop bound holds even though adding entries
            // can change m_entrycount through CountChanged.
            int entrycount = m_entrycount = reader.ReadInt32();

            TSU17Entry entry;
            for (int i = 0; i < entrycount; i++)
            {
                entry = new TSU17Entry();
                entry.Load(reader);
                m_entries.Add(entry);
            }

            // Adding entries can raise CountChanged and mark the resource dirty, so a freshly
            // decoded resource is reset to clean.
            isDirty = false;
        }

        private void Encode()
        {
            MemoryStream stream = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(stream);

            writer.Write(m_version);
            // m_entrycount is refreshed from Entries.Count here, and the loop indexes Entries up to
            // it.
            m_entrycount = m_entries.Count;
            writer.Write(m_entrycount);

            for (int i = 0; i < m_entrycount; i++)
                m_entries[i].Save(writer);

            writer.Flush();
            // The result is 8 header bytes plus the entries, so two entries of 12 bytes each give
            // 32 bytes.
            rawData = stream.ToArray();
        }

        #endregion
    }
}
