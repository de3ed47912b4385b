/*
 * Two resource types, OBJM and OBMI, each decode a byte buffer held by the base Unknown class into
 * fields and collections, and encode them back into that buffer. Both layouts start with a 64-byte
 * ASCII name. OBJM then has a header, a counted entry table, a counted item table and a 13-byte
 * trailer; OBMI has a 4-byte version and one counted entry table. Collection events keep the
 * cached counts current and set isDirty on any change. Each Load fills rawData through the base
 * class, runs Decode, then raises the loaded event once. Each Save runs Encode first unless bytes
 * were set directly through RawData.
 */
using System;
using System.IO;
using System.Text;

using RalroNo.DBPF.IO;
using RalroNo.Support;

namespace RalroNo.Types.TS2
{
    /// <summary>
    /// Object Unknown file.
    /// </summary>
    public class OBJM : Unknown, IFileTypeFilename
    {
        /// <summary>
        /// Fixed 64-byte field at the start of the data. After Decode it holds all 64 characters,
        /// trailing nulls included, so a decoded name re-encodes with no extra padding.
        /// </summary>
        private string m_objmFilename; // 64 bytes, Null pads as needed
        private OBJMHeader m_objmHeader;
        /// <summary>
        /// Count written just before the entry table. entries_CountChanged keeps it equal to the
        /// collection's Count, and Encode refreshes it again before writing.
        /// </summary>
        private Int32 m_objmEntryCount;
        private OBJMEntryCollection m_objmEntries;
        private Int32 m_objmItemCount;
        private OBJMItemCollection m_objmItems;
        /// <summary>
        /// The three values and BUnk follow the item table and are carried through without
        /// interpretation; together they add 13 bytes to the end of the data.
        /// </summary>
        private UInt32 m_objmIUnk1;
        private UInt32 m_objmIUnk2;
        private UInt32 m_objmIUnk3;
        private Byte m_objmBUnk;

        public OBJM()
            : base()
        {
            m_objmFilename = "";
            m_objmHeader = new OBJMHeader();
            m_objmEntryCount = 0;
            m_objmEntries = new OBJMEntryCollection();
            // These handlers keep the cached counts equal to the collection sizes and mark the
            // object dirty whenever a collection grows, shrinks or has an element changed.
            m_objmEntries.CountChanged += new EventHandler(entries_CountChanged);
            m_objmEntries.ItemChanged += new EventHandler(entries_ItemChanged);
            m_objmItemCount = 0;
            m_objmItems = new OBJMItemCollection();
            m_objmItems.CountChanged += new EventHandler(items_CountChanged);
            m_objmItems.ItemChanged += new EventHandler(items_ItemChanged);
            m_objmIUnk1 = 0;
            m_objmIUnk2 = 0;
            m_objmIUnk3 = 0;
            m_objmBUnk = 0;
        }

        /// <summary>
        /// Only replacing the header marks the object dirty; edits made inside the existing header
        /// object do not pass through this setter.
        /// </summary>
        public OBJMHeader Header { get { return m_objmHeader; } set { m_objmHeader = value; isDirty = true; } }

        /// <summary>
        /// Entries and Items have no setters, so the collection instances and their event
        /// subscriptions stay those created in the constructor or in Clone.
        /// </summary>
        public OBJMEntryCollection Entries { get { return m_objmEntries; } }
        public OBJMItemCollection Items { get { return m_objmItems; } }

        public UInt32 IUnk1 { get { return m_objmIUnk1; } set { m_objmIUnk1 = value; isDirty = true; } }
        public UInt32 IUnk2 { get { return m_objmIUnk2; } set { m_objmIUnk2 = value; isDirty = true; } }
        public UInt32 IUnk3 { get { return m_objmIUnk3; } set { m_objmIUnk3 = value; isDirty = true; } }

        public Byte BUnk { get { return m_objmBUnk; } set { m_objmBUnk = value; isDirty = true; } }

        void entries_CountChanged(object sender, EventArgs e)
        {
            m_objmEntryCount = m_objmEntries.Count;
            this.isDirty = true;
        }
        void entries_ItemChanged(object sender, EventArgs e)
        {
            this.isDirty = true;
        }

        void items_CountChanged(object sender, EventArgs e)
        {
            m_objmItemCount = m_objmItems.Count;
            this.isDirty = true;
        }
        void items_ItemChanged(object sender, EventArgs e)
        {
            this.isDirty = true;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// After disposal both collection fields are null, and Encode and Clone dereference them.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Dispose of resources held by this instance.
                m_objmEntries.Clear();
                m_objmEntries = null;
                m_objmItems.Clear();
                m_objmItems = null;
            }

            // Call base class implementation.
            base.Dispose(disposing);
        }
        public new object Clone()
        {
            // base.Clone produces the copy, and the fields of this type are then copied onto it
            // one by one.
            OBJM _clone = (OBJM)base.Clone();

            _clone.m_objmFilename = this.m_objmFilename;
            _clone.m_objmHeader = this.m_objmHeader;
            _clone.m_objmEntryCount = this.m_objmEntryCount;
            _clone.m_objmEntries = (OBJMEntryCollection)this.m_objmEntries.Clone();
            // New handlers bound to the clone's own methods are attached to the cloned
            // collections. Edits to the clone's collections then update the clone's counts and
            // dirty flag, not the source object's.
            _clone.m_objmEntries.CountChanged += new EventHandler(_clone.entries_CountChanged);
            _clone.m_objmEntries.ItemChanged += new EventHandler(_clone.entries_ItemChanged);
            _clone.m_objmItemCount = this.m_objmItemCount;
            _clone.m_objmItems = (OBJMItemCollection)this.m_objmItems.Clone();
            _clone.m_objmItems.CountChanged += new EventHandler(_clone.items_CountChanged);
            _clone.m_objmItems.ItemChanged += new EventHandler(_clone.items_ItemChanged);
            _clone.m_objmIUnk1 = this.m_objmIUnk1;
            _clone.m_objmIUnk2 = this.m_objmIUnk2;
            _clone.m_objmIUnk3 = this.m_objmIUnk3;
            _clone.m_objmBUnk = this.m_objmBUnk;

            return _clone;
        }

        public string Filename { get { return m_objmFilename; } set { m_objmFilename = value; isDirty = true; } }
        public new bool IsDirty { get { return isDirty; } set { isDirty = value; } }
        public new bool IsLoaded { get { return isLoaded; } }
        public new bool IsNew { get { return isNew; } set { isNew = value; } }
        public new bool IsCompressed { get { return isCompressed; } set { isCompressed = value; } }

        public override byte[] RawData
        {
            get
            {
                return rawData;
            }
            set
            {
                // The bytes are stored without decoding, so the fields keep their old values.
                // newRawData makes every later Save skip Encode and write these bytes as given.
                rawData = value;
                this.newRawData = true;
                isDirty = true;
            }
        }

        #region ILoadable/ISavable support
        public override void Load(string filename)
        {
            // The flag is held while the base load and Decode run. OnLoaded is raised once at the
            // end, after the fields are filled from the new bytes.
            suppressLoadEvent = true;
            base.Load(filename);
            this.Decode();
            suppressLoadEvent = false;

            base.OnLoaded();
        }
        public override void Load(byte[] data)
        {
            suppressLoadEvent = true;
            base.Load(data);
            this.Decode();
            suppressLoadEvent = false;

            base.OnLoaded();
        }
        public override void Load(Stream stream, uint size)
        {
            suppressLoadEvent = true;
            base.Load(stream, size);
            this.Decode();
            suppressLoadEvent = false;

            base.OnLoaded();
        }

        public override void Save(string filename)
        {
            // Encode rebuilds rawData from the fields before the base save writes it out, unless
            // bytes were set by hand through RawData; those are stored as they are.
            if (!newRawData)
                Encode();

            base.Save(filename);
        }
        public override byte[] Save()
        {
            if (!newRawData)
                Encode();

            // The saved event is raised here directly, after the base save, which raises none
            // when it returns the bytes.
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
        #region data I/O
        private void Decode()
        {
            // Buffers shorter than 12 bytes, or null, leave every field as it was; isDirty is
            // still cleared below.
            if (rawData != null && rawData.Length >= 12) // If valid
            {
                BinaryReader reader = new BinaryReader(new MemoryStream(rawData));

                // All 64 bytes are decoded, so null padding stays in the string as characters.
                m_objmFilename = Encoding.ASCII.GetString(reader.ReadBytes(64));
                m_objmHeader.Load(reader);
                // Reference Table
                m_objmEntries.Clear();
                m_objmItems.Clear();
                // The count read from the stream drives the loop. Records lie back to back, each
                // reading its own fields through OBJMEntry.Load, so a wrong count misaligns every
                // value read after it.
                Int32 count = m_objmEntryCount = reader.ReadInt32();
                for (int i = 0; i < count; i++)
                {
                    OBJMEntry refTableEntry = new OBJMEntry();
                    refTableEntry.Load(reader);
                    m_objmEntries.Add(refTableEntry);
                }
                // Object Reference Table
                count = m_objmItemCount = reader.ReadInt32();
                for (int i = 0; i < count; i++)
                {
                    OBJMItem objItem = new OBJMItem();
                    objItem.Load(reader);
                    m_objmItems.Add(objItem);
                }
                // Post Table
                m_objmIUnk1 = reader.ReadUInt32();
                m_objmIUnk2 = reader.ReadUInt32();
                m_objmIUnk3 = reader.ReadUInt32();
                m_objmBUnk = reader.ReadByte();
            }
            // Cleared after the collections are refilled, so a freshly decoded object is not
            // reported as modified by changes made while filling them.
            isDirty = false;
        }
        private void Encode()
        {
            MemoryStream memStream = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(memStream);

            // Serialize to memory
            if (m_objmFilename.Length > 0) writer.Write(Encoding.ASCII.GetBytes(m_objmFilename));
            // Pad to 64
            byte[] pad = new byte[64 - m_objmFilename.Length];
            writer.Write(pad);
            m_objmHeader.Save(writer);

            // Reference Table
            m_objmEntryCount = m_objmEntries.Count;
            writer.Write(m_objmEntryCount);
            m_objmEntries.TrimToSize();
            for (int i = 0; i < m_objmEntries.Count; i++)
            {
                m_objmEntries[i].Save(writer);
            }

            // Object Reference Table
            m_objmItemCount = m_objmItems.Count;
            writer.Write(m_objmItemCount);
            m_objmItems.TrimToSize();
            for (int i = 0; i < m_objmItems.Count; i++)
            {
                m_objmItems[i].Save(writer);
            }

            // Post Table
            writer.Write(m_objmIUnk1);
            writer.Write(m_objmIUnk2);
            writer.Write(m_objmIUnk3);
            writer.Write(m_objmBUnk);

            // Set rawData
            rawData = memStream.ToArray();
        }
        #endregion
    }

    /// <summary>
    /// Object Unknown file.
    /// </summary>
    public class OBMI : Unknown, IFileTypeFilename
    {
        /// <summary>
        /// Same fixed 64-byte name field as OBJM. After Decode it keeps its null padding as
        /// characters.
        /// </summary>
        private string m_obmiFilename;  // 64 bytes, Null pads as needed
        private UInt32 m_obmiVersion;
        private Int32 m_obmiEntryCount;
        private OBMIEntryCollection m_obmiEntries;

        public OBMI()
            : base()
        {
            m_obmiFilename = "";
            m_obmiVersion = 0;
            m_obmiEntryCount = 0;
            m_obmiEntries = new OBMIEntryCollection();
            m_obmiEntries.CountChanged += new EventHandler(entries_CountChanged);
            m_obmiEntries.ItemChanged += new EventHandler(entries_ItemChanged);
        }

        /// <summary>
        /// Four bytes stored right after the name, ahead of the entry count.
        /// </summary>
        public uint Version { get { return m_obmiVersion; } set { m_obmiVersion = value; isDirty = true; } }

        public OBMIEntryCollection Entries { get { return m_obmiEntries; } }

        void entries_CountChanged(object sender, EventArgs e)
        {
            m_obmiEntryCount = m_obmiEntries.Count;
            this.isDirty = true;
        }
        void entries_ItemChanged(object sender, EventArgs e)
        {
            this.isDirty = true;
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
                // Dispose of resources held by this instance.
                m_obmiEntries.Clear();
                m_obmiEntries = null;
            }

            // Call base class implementation.
            base.Dispose(disposing);
        }
        public new object Clone()
        {
            OBMI _clone = (OBMI)base.Clone();

            _clone.m_obmiFilename = this.m_obmiFilename;
            _clone.m_obmiVersion = this.m_obmiVersion;
            _clone.m_obmiEntryCount = this.m_obmiEntryCount;
            _clone.m_obmiEntries = (OBMIEntryCollection)this.m_obmiEntries.Clone();
            _clone.m_obmiEntries.CountChanged += new EventHandler(_clone.entries_CountChanged);
            _clone.m_obmiEntries.ItemChanged += new EventHandler(_clone.entries_ItemChanged);

            return _clone;
        }

        public string Filename { get { return m_obmiFilename; } set { m_obmiFilename = value; isDirty = true; } }
        public new bool IsDirty { get { return isDirty; } set { isDirty = value; } }
        public new bool IsLoaded { get { return isLoaded; } }
        public new bool IsNew { get { return isNew; } set { isNew = value; } }
        public new bool IsCompressed { get { return isCompressed; } set { isCompressed = value; } }

        public override byte[] RawData
        {
            get
            {
                return rawData;
            }
            set
            {
                rawData = value;
                this.newRawData = true;
                isDirty = true;
            }
        }

        #region ILoadable/ISavable support
        public override void Load(string filename)
        {
            suppressLoadEvent = true;
            base.Load(filename);
            this.Decode();
            suppressLoadEvent = false;

            base.OnLoaded();
        }
        public override void Load(byte[] data)
        {
            suppressLoadEvent = true;
            base.Load(data);
            this.Decode();
            suppressLoadEvent = false;

            base.OnLoaded();
        }
        public override void Load(Stream stream, uint size)
        {
            suppressLoadEvent = true;
            base.Load(stream, size);
            this.Decode();
            suppressLoadEvent = false;

            base.OnLoaded();
        }

        public override void Save(string filename)
        {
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
        #region data I/O
        private void Decode()
        {
            // Reads, in order, the 64-byte name, the version, the entry count and that many
            // entries; nothing follows the table.
            if (rawData != null && rawData.Length >= 12) // If valid
            {
                BinaryReader reader = new BinaryReader(new MemoryStream(rawData));

                m_obmiFilename = Encoding.ASCII.GetString(reader.ReadBytes(64));
                m_obmiVersion = reader.ReadUInt32();
                // Reference Table
                m_obmiEntries.Clear();
                // The stream count drives the loop, and OBMIEntry.Load reads each record in turn.
                Int32 count = m_obmiEntryCount = reader.ReadInt32();
                for (int i = 0; i < count; i++)
                {
                    OBMIEntry refTableEntry = new OBMIEntry();
                    refTableEntry.Load(reader);
                    m_obmiEntries.Add(refTableEntry);
                }
            }
            // Cleared even when the buffer was too short to decode, so the object reads as
            // unmodified either way.
            isDirty = false;
        }
        private void Encode()
        {
            MemoryStream memStream = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(memStream);

            // Serialize to memory
            if (m_obmiFilename.Length > 0) writer.Write(Encoding.ASCII.GetBytes(m_obmiFilename));
            // Pad to 64
            byte[] pad = new byte[64 - m_obmiFilename.Length];
            writer.Write(pad);
            writer.Write(m_obmiVersion);
            // Reference Table
            m_obmiEntryCount = m_obmiEntries.Count;
            writer.Write(m_obmiEntryCount);
            m_obmiEntries.TrimToSize();
            for (int i = 0; i < m_obmiEntries.Count; i++)
            {
                m_obmiEntries[i].Save(writer);
            }

            // Set rawData
            rawData = memStream.ToArray();
        }
        #endregion
    }
}
