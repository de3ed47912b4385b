/*
 * Reads and writes a binary record made of a version number, a counted list of FACEEntry items and
 * a counted list of FACEList items, on top of the Unknown packed-file base class that holds
 * rawData and the dirty, loaded and compressed flags. Each Load overload lets the base fill
 * rawData, then Decode parses it into the two collections. Each Save overload runs Encode to
 * rebuild rawData from the fields before the base writes it, unless RawData was assigned by hand.
 * Handlers on both collections keep the stored counts equal to the collection counts and mark the
 * object dirty on change.
 */
using System;
using System.IO;

namespace RalroNo.Types.TS2
{
    public class FACE : RalroNo.DBPF.IO.Unknown 
	{
		#region Attributes

        private uint m_faceVersion;
        /// <summary>
        /// Set from the stream in Decode, then kept equal to m_faceEntries.Count by
        /// entries_CountChanged; m_faceListCount follows m_faceLists the same way.
        /// </summary>
        private int m_faceEntryCount;
        private FACEEntryCollection m_faceEntries;
        private int m_faceListCount;
        private FACEListCollection m_faceLists;

		#endregion Attributes

        #region  Constructors

        /// <summary>
        /// Starts empty, with version 0 and no items, which Encode turns into 12 bytes of three
        /// zero integers.
        /// </summary>
        public FACE()
			: base()
		{
            m_faceVersion = 0;
            m_faceEntryCount = 0;
            m_faceEntries = new FACEEntryCollection();
            // These subscriptions keep m_faceEntryCount and m_faceListCount equal to the
            // collection counts after each Add, Insert or Remove. Encode writes the collections'
            // Count.
            m_faceEntries.CountChanged += new EventHandler(entries_CountChanged);
            m_faceEntries.ItemChanged += new EventHandler(entries_ItemChanged);
            m_faceListCount = 0;
            m_faceLists = new FACEListCollection();
            m_faceLists.CountChanged += new EventHandler(lists_CountChanged);
            m_faceLists.ItemChanged += new EventHandler(lists_ItemChanged);
		}

		#endregion

		#region Public Properties

        /// <summary>
        /// Setting marks the object dirty even when the value is unchanged.
        /// </summary>
        public uint Version
		{
            get { return m_faceVersion; }
            set { m_faceVersion = value; isDirty = true; }
		}

        /// <summary>
        /// Callers edit the returned collection in place; its Add, Insert and Remove raise the
        /// events handled below.
        /// </summary>
        public FACEEntryCollection Entries
		{
            get { return m_faceEntries; }
		}

        public FACEListCollection Lists
		{
            get { return m_faceLists; }
        }        
		#endregion Public Properties

		#region Collections Events Handler


		/// <summary>
		/// During Decode this runs once per added entry, so m_faceEntryCount climbs 1, 2, ... up to
		/// the read count and isDirty turns true, which is why Decode resets isDirty at its end.
		/// </summary>
		private void entries_CountChanged(object sender, EventArgs e)
		{
            m_faceEntryCount = m_faceEntries.Count;
            this.isDirty = true;
		}

		private void entries_ItemChanged(object sender, EventArgs e)
		{
            this.isDirty = true;
		}

        private void lists_CountChanged(object sender, EventArgs e)
        {
            m_faceListCount = m_faceLists.Count;
            this.isDirty = true;
        }

        private void lists_ItemChanged(object sender, EventArgs e)
        {
            this.isDirty = true;
        }

		#endregion Collections Events Handler

		#region Public Methods

		/// <summary>
		/// Declared with new, so it runs only when called through a FACE reference; it disposes the
		/// managed parts and then tells the garbage collector that no finalizer run is needed.
		/// </summary>
		public new void Dispose()
		{
			Dispose(true);

			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Both collections are cleared and dropped only when disposing is true, then the base
		/// releases its own state; afterwards Entries and Lists return null.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
                m_faceEntries.Clear();
                m_faceEntries = null;

                m_faceLists.Clear();
                m_faceLists = null;
			}

			base.Dispose(disposing);
		}

		public new object Clone()
		{
            // The cloned collections hold the same FACEEntry and FACEList objects as this
            // instance, so editing an item through either one affects both. The copy keeps its
            // own counts in step with its own collections. MemberwiseClone copies the version and
            // counts.
            FACE copy = (FACE)MemberwiseClone();

            // MemberwiseClone also left the copy sharing this instance's rawData array until its
            // next Encode assigns a new one. The fresh collections start with no subscribers, so
            // the copy's own handlers are attached by hand here.
            copy.m_faceEntries = (FACEEntryCollection)m_faceEntries.Clone();
            copy.m_faceEntries.CountChanged += new EventHandler(copy.entries_CountChanged);
            copy.m_faceEntries.ItemChanged += new EventHandler(copy.entries_ItemChanged);
            copy.m_faceLists = (FACEListCollection)m_faceLists.Clone();
            copy.m_faceLists.CountChanged += new EventHandler(copy.lists_CountChanged);
            copy.m_faceLists.ItemChanged += new EventHandler(copy.lists_ItemChanged);

			return copy;
		}

		new public bool IsDirty
		{
			get { return this.isDirty; }
			set { base.IsDirty = value;	}
		}

		public new bool IsLoaded
		{
			get { return isLoaded; }
		}

		#endregion 

        #region IPackedFile Interface

        /// <summary>
        /// A FACE counts as new exactly when it is not loaded; setting IsNew to true clears
        /// isLoaded.
        /// </summary>
        public new bool IsNew
        {
            get { return !this.isLoaded; }
            set { this.isLoaded = !value; }
        }

        public new bool IsCompressed
        {
            get { return this.isCompressed; }
            set { this.isCompressed = value; }
        }

        /// <summary>
        /// Assigning here does not call Decode, so Version, Entries and Lists keep their old
        /// contents while the new bytes are what gets saved.
        /// </summary>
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
        /// suppressLoadEvent stays set across base.Load and Decode, and OnLoaded is called only
        /// after Decode has filled the fields, so a listener sees parsed data; the other two Load
        /// overloads follow the same order.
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
            // Encode must run first so that base.Save writes rawData rebuilt from the current
            // fields.
            // Bytes set by hand through RawData are written as they are.
            if (!newRawData)
                Encode();
            base.Save(filename);
        }

        /// <summary>
        /// Unlike the other two Save overloads, this one calls OnSaved itself after the base
        /// returns the bytes.
        /// </summary>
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
        /// Parses rawData in little-endian order: uint version, int entry count, the entries, int
        /// list count, then the lists. 12 bytes is the smallest record, with both counts zero; null
        /// or shorter rawData leaves every field untouched. Items are appended to the existing
        /// collections.
        /// </summary>
        private void Decode()
        {
            if ((rawData != null) && (rawData.Length >= 12))
            {
                FACEEntry entry;
                FACEList list;
                BinaryReader r = new BinaryReader(new MemoryStream(rawData));

                this.m_faceVersion = r.ReadUInt32();

                // The count is kept in a local because entries_CountChanged rewrites
                // m_faceEntryCount after every Add; a negative count reads no entries.
                int count = this.m_faceEntryCount = r.ReadInt32();

                for (int i = 0; i < count; ++i)
                {
                    entry = new FACEEntry();
                    entry.Load(r);
                    this.m_faceEntries.Add(entry);
                }

                count = this.m_faceListCount = r.ReadInt32();

                for (int i = 0; i < count; i++)
                {
                    list = new FACEList();
                    list.Load(r);
                    this.m_faceLists.Add(list);
                }

                // Each Add above raised CountChanged and set isDirty, so the flag is cleared last
                // to mark freshly decoded data as unchanged.
                isDirty = false;
            }
        }

        /// <summary>
        /// Writes the layout Decode reads, taking each count from the collection itself, and
        /// replaces rawData with a new array. Example: version 1 with no items gives 12 bytes, 01
        /// 00 00 00 followed by eight zero bytes.
        /// </summary>
        private void Encode()
        {
            MemoryStream ms = new MemoryStream();
            BinaryWriter w = new BinaryWriter(ms);
            
            w.Write(m_faceVersion);
            w.Write(this.m_faceEntries.Count);
            
            this.m_faceEntries.TrimToSize();
            for (int i = 0; i < this.m_faceEntries.Count; i++)
                this.m_faceEntries[i].Save(w);

            w.Write(this.m_faceLists.Count);
            this.m_faceLists.TrimToSize();
            for (int i = 0; i < this.m_faceLists.Count; i++)
                this.m_faceLists[i].Save(w);

            rawData = ms.ToArray();
        }
        #endregion
	}
}
