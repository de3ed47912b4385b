using System;
using System.IO;

namespace RalroNo.Types.TS2
{
	/// <summary>
	/// Represents a Binary CONstant resource.
	/// </summary>
	public class BCON : DBPF.IO.Unknown, IDisposable, ICloneable, DBPF.IO.IFileTypeFilename, DBPF.IO.IFileStats, DBPF.IO.IRawData, DBPF.IO.ILoadable, DBPF.IO.ISavable
	{
		/// <summary>
		/// The name of this BCON Constant sequence.
		/// </summary>
		string             m_bconFilename;
		/// <summary>
		/// The BCON header.
		/// </summary>
		BCONHeader         m_bconHeader;
		/// <summary>
		/// The BCON entry collection.
		/// </summary>
		BCONEntryCollection
			               m_bconEntries;

			/// <summary>
			/// Initializes a new instance of the <see cref="BCON"/> class.
			/// </summary>
		public BCON()
		{
			// The name starts empty rather than null because Encode reads its Length
			// unconditionally.
			m_bconFilename = "";
			m_bconHeader   = new BCONHeader();
			m_bconEntries  = new BCONEntryCollection();
			// These handlers keep the header count and the dirty flag in step with edits made
			// through the collection. Only Add, Insert and Remove raise CountChanged, so Clear and
			// indexer writes leave the header count unchanged until Encode sets it.
			m_bconEntries.CountChanged += new System.EventHandler(entries_CountChanged);
			m_bconEntries.ItemChanged  += new System.EventHandler(entries_ItemChanged);
		}


		#region Accessor methods

		/// <summary>
		/// Get or set the BCON header reference.  This must be a valid BCONHeader
		/// object type, and must not be null.  Setting this property marks the
		/// BCON as dirty to force serialization during the save process.
		/// </summary>
		public BCONHeader Header
		{
			get { return m_bconHeader; }
			set
			{
				// No null check is made here. A null header makes the next Decode, Encode or
				// collection change throw.
				m_bconHeader = value;
				isDirty = true;
			}
		}

		/// <summary>
		/// Returns the BCON entries collection object.
		/// </summary>
		public BCONEntryCollection Entries
		{
			get { return m_bconEntries; }
		}

		#endregion

			/// <summary>
			/// Indicates a collection change in the BCON entries object.
			/// </summary>
			/// <remarks>
			/// This method will update the header's entry count value and mark the BCON
			/// object as dirty.
			/// </remarks>
		private void entries_CountChanged(object sender, System.EventArgs e)
		{
			// The cast keeps only the low 8 bits, so 256 entries store a count of 0 and 300
			// entries store 44.
			m_bconHeader.Cnt = (byte)m_bconEntries.Count;
			isDirty = true;
		}

			/// <summary>
			/// Indicates an individual entry has changed.
			/// </summary>
			/// <remarks>
			/// This method will mark the BCON object as dirty.
			/// </remarks>
		private void entries_ItemChanged(object sender, System.EventArgs e)
		{
			isDirty = true;
		}


			/// <summary>
			/// Clean up any resources being used.
			/// </summary>
			/// <remarks>
			/// Do not call <c>Dispose()</c> more than once on a <c>BCON</c> object.
			/// </remarks>
		public void Dispose()
		{
			Dispose(true);
			System.GC.SuppressFinalize(this);
		}

			/// <summary>
			/// Clean up any resources being used.
			/// </summary>
			/// <param name="disposing">
			/// <c>true</c> if Dispose is being called manually, <c>false</c> if it is
			/// being called by the Finalize method.
			/// </param>
			/// <remarks>
			/// Dispose(false) is called by the Finalize method and therefore runs within its
			/// own thread.  Managed objects should not be touched as the state of the object
			/// being disposed is undefined from the worker thread running Finalize.
			/// </remarks>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// After disposal Entries returns null, so any later use of the collection, or a
				// second Dispose, throws NullReferenceException.
				m_bconEntries.Clear();
				m_bconEntries = null;
			}

			base.Dispose(disposing);
		}

		/// <summary>
		/// Creates a new object that is a copy of the current instance.
		/// </summary>
		/// <returns>
		/// A new object that is a copy of this instance.
		/// </returns>
		public object Clone()
		{
			BCON bconClone = (BCON)(base.Clone());

			bconClone.m_bconFilename	= m_bconFilename;
			// The header object is shared, not copied, so a header edit through either instance
			// shows in both.
			bconClone.m_bconHeader		= m_bconHeader;
			// The new collection holds the same entry objects. Changing an entry value affects
			// both instances, while adding or removing entries affects only one.
			bconClone.m_bconEntries		= (BCONEntryCollection)m_bconEntries.Clone();
			bconClone.m_bconEntries.CountChanged += new System.EventHandler(bconClone.entries_CountChanged);
			bconClone.m_bconEntries.ItemChanged  += new System.EventHandler(bconClone.entries_ItemChanged);
			
			return bconClone;
		}
		
		#region IFileTypeFilename Members

        /// <summary>
        /// Get or set the name for this resource.  This may be accessed at
        /// any time, and will mark the resource as dirty when committed.
        /// </summary>
		public string Filename
		{
			get { return m_bconFilename; }
			set
			{
				// Encode pads the name into a 64-byte field, so it must stay within 64 characters.
				m_bconFilename = value;
				isDirty = true;
			}
		}

		#endregion

		#region IFileStats Members

		/// <summary>
		/// Reports the dirty status of the object.
		/// </summary>
		/// <remarks>
		/// The dirty flag indicates a property has been changed and the object
		/// must be refreshed before changes are guaranteed to commit to disk.
		/// </remarks>
		public bool IsDirty
		{
			get { return isDirty; }
			set { base.IsDirty = value; }
		}

		/// <summary>
		/// Reports if the object has been loaded.
		/// </summary>
		/// <remarks>
		/// This flag will be reset after a file has been saved to disk. It indicates
		/// the validity of returned property data.
		/// </remarks>
		public bool IsLoaded
		{
			get { return isLoaded; }
		}

		/// <summary>
		/// Set or check if the file is new.
		/// </summary>
		/// <remarks>
		/// The setter may be used to mark a file as new if required by a display
		/// object.
		/// </remarks>
		public bool IsNew
		{
			get { return !isLoaded; }
			set { isLoaded = !value; }
		}

		/// <summary>
		/// Reports if the object has been compressed.
		/// </summary>
		public bool IsCompressed
		{
			get { return isCompressed; }
			set { isCompressed = value; }
		}

		#endregion

		#region IRawData Members

        /// <summary>
        /// Get or set the uncompressed raw data for this resource.  Reading data
        /// via this property will return parsed data based on changed values,
        /// meaning that the returned data will be the current value of the data,
        /// not the value when it was loaded.  Setting this data manually will
        /// overwrite any data with what is provided at the time of the next save
        /// operation.  This will not be reverted.
        /// </summary>
        public override byte[] RawData
        {
            get
            {
				return rawData;
			}
			set
			{
				rawData			= value;
				newRawData		= true;
				isDirty			= true;
			}
		}

		#endregion

		#region ILoadable Members

        /// <summary>
        /// Retrieves the uncompressed data from a source file on disk
        /// and creates a BCON object from the data.
        /// </summary>
        /// <param name="filename">
        /// The source file to read.
        /// </param>
		public override void Load(string filename)
		{
			// The flag is held through the base load and Decode. OnLoaded is raised only once the
			// entries are decoded.
			suppressLoadEvent = true;

			base.Load (filename);
			Decode();

			suppressLoadEvent = false;
			OnLoaded();
		}

        /// <summary>
        /// Loads the compressed data from a source byte array, 
        /// unpacks it, and creates a BCON object from the data.
        /// </summary>
        /// <param name="data">
        /// The byte array source.
        /// </param>
		public override void Load(Byte[] data)
		{
			suppressLoadEvent = true;

            base.Load(data);
			Decode();

			suppressLoadEvent = false;
			OnLoaded();
		}
		
		/// <summary>
		/// Loads data from a stream source.
		/// </summary>
		/// <param name="stream">
		/// A stream object containing the data to be loaded.
		/// </param>
		/// <param name="size">
		/// The size of the data in the stream.  Note that for trailing compressed data,
		/// the length of the stream and the size of the data differ.  The read buffer
		/// should be limited to the range specified by the parameter.
		/// </param>
		public override void Load(Stream stream, UInt32 size)
		{
			suppressLoadEvent = true;

			base.Load(stream, size);
			Decode();

			suppressLoadEvent = false;

			OnLoaded();
		}
		

		#endregion

		#region ISavable Members

        /// <summary>
        /// Saves the uncompressed data in the object to a file stored on disk.
        /// </summary>
        /// <param name="filename">
        /// The target file to save.  Any existing file with the same name will be
        /// overwritten.
        /// </param>
        public override void Save(string filename)
		{
			// Encode runs first so rawData matches the current name, header and entries before the
			// base class writes it.
			// Bytes set by hand through RawData are written as they are.
			if (!newRawData)
				Encode();

			base.Save(filename);
		}

        /// <summary>
        /// Saves the uncompressed data in the object to an outgoing
        /// byte array buffer.  The storage data is compressed.
        /// </summary>
        /// <returns>
        /// The byte array representing the uncompressed data.
        /// </returns>
		public override byte[] Save()
		{
			if (!newRawData)
				Encode();

			byte[] data = base.Save();
			OnSaved();
			return data;
		}
		
		/// <summary>
		/// Writes the data in this resource to a target stream.
		/// </summary>
		/// <param name="stream">
		/// The target stream.
		/// </param>
		public override void Save(Stream stream)
		{
			if (!newRawData)
				Encode();

			base.Save(stream);
		}

		#endregion

			/// <summary>
			/// Decodes raw data into data structures.
			/// </summary>
		private void Decode()
		{
			// Layout: a 64-byte ASCII name, a 2-byte header (count, flag), then count 16-bit
			// little-endian entries. Three entries make 64 + 2 + 6 = 72 bytes. When the data is
			// too short, the existing structures are left as they are.
			if ((rawData != null) && (rawData.Length >= (64+2)))
			{
				MemoryStream  msData = new MemoryStream(rawData);
				BinaryReader brData = new BinaryReader(msData);

				Byte[] filenameBytes = brData.ReadBytes(64);
				// Trailing zero padding stays in the string. A name decoded from a full 64-byte
				// field therefore has Length 64, and Encode writes it back with no extra padding.
				m_bconFilename = System.Text.Encoding.ASCII.GetString(filenameBytes);
				
				m_bconHeader.Load(brData);

				// The count is copied before the loop because each Add below raises CountChanged,
				// and that overwrites Cnt with the running entry count.
				int numEntries = m_bconHeader.Cnt;

				m_bconEntries.Clear();

				for (int x = 0 ; x < numEntries ; x++)
				{
					BCONEntry newEntry = new BCONEntry();
					newEntry.Load(brData);
					m_bconEntries.Add(newEntry);
				}
			}

			// Each Add above marked the object dirty, so the flag is cleared afterwards to make
			// freshly decoded data count as unchanged.
			isDirty = false;
		}

			/// <summary>
			/// Encodes data structures into raw data.
			/// </summary>
		private void Encode()
		{
			MemoryStream  msData = new MemoryStream();
			BinaryWriter bwData = new BinaryWriter(msData);

			// ASCII encoding yields one byte per character, so the byte count equals
			// m_bconFilename.Length and the padding below completes the field at exactly 64 bytes.
			if (m_bconFilename.Length != 0)
				bwData.Write(System.Text.Encoding.ASCII.GetBytes(m_bconFilename));

			// A 10-character name gets 54 zero bytes. A name longer than 64 characters makes the
			// size negative, and the allocation throws OverflowException.
			Byte[] padBytes = new Byte[64 - m_bconFilename.Length];
			bwData.Write(padBytes);

			// Cnt is set from the entry count, modulo 256, before the header is written.
			m_bconHeader.Cnt = (byte)m_bconEntries.Count;
			m_bconHeader.Save(bwData);


			// Make sure the collection has no empty space
			m_bconEntries.TrimToSize();

			foreach (BCONEntry entry in m_bconEntries)
				entry.Save(bwData);

			rawData = msData.ToArray();
		}
	}


	/// <summary>
	/// Represents a strongly-typed collection of <see cref="BCONEntry"/> objects.
	/// </summary>
	public class BCONEntryCollection : System.Collections.CollectionBase, ICloneable
	{
		/// <summary>
		/// Raised when the count of items within the collection changes.
		/// </summary>
		internal event System.EventHandler CountChanged;
			/// <summary>
			/// Raised when an item's properties are changed within the collection.
			/// </summary>
		internal event System.EventHandler ItemChanged;
			

		/// <summary>
		/// Initializes a new instance of the <see cref="BCONEntryCollection"/> class.
		/// </summary>
		public BCONEntryCollection()
		{
		}

		#region Accessor methods

			/// <summary>
			/// Gets or sets the <see cref="BCONEntry"/> at the specified index.
			/// This property is the indexer for the class.
			/// </summary>
			/// <param name="index">
			/// The zero-based index of the element to get or set.
			/// </param>
			/// <returns>
			/// The element at the specified position in the collection.
			/// If 'index' is equal to or greater than 'Count', <c>ArgumentOutOfRangeException</c> is thrown.
			/// If 'index' is less than zero, <c>ArgumentOutOfRangeException</c> is thrown.
			/// </returns>
		public BCONEntry this[int index]
		{
			get { return List[index] as BCONEntry; }
			// Replacing an item here raises neither CountChanged nor ItemChanged, so the owner is
			// not marked dirty.
			set { List[index] = value; }
		}

		/// <summary>
		/// Adds a <see cref="BCONEntry"/> instance to the end of the collection.
		/// </summary>
		/// <param name="item">
		/// The <see cref="BCONEntry"/> instance to be added to the collection.
		/// </param>
		/// <returns>
		/// The position into which the new element was inserted.
		/// </returns>
		public int Add(BCONEntry item)
		{
			// The event fires after the item is stored, so handlers that read Count see the new
			// size.
			int result = List.Add(item);
			OnCountChanged();

			return result;
		}

			/// <summary>
			/// Determines whether a <see cref="BCONEntry"/> instance
			/// is in the collection.
			/// </summary>
			/// <param name="item">The <see cref="BCONEntry"/> instance to search for in the collection.</param>
			/// <returns>True if the <see cref="BCONEntry"/> instance is in the collection.</returns>
		public bool Contains(BCONEntry item)
		{
			return List.Contains(item);
		}

			/// <summary>
			/// Searches for the specified <see cref="BCONEntry"/> and returns the zero-based index of the first occurrence within the collection.
			/// </summary>
			/// <param name="item">The <see cref="BCONEntry"/> instance to locate in the collection.</param>
			/// <returns>The zero-based index of the first occurrence of item within the entire collection, if found; otherwise, –1.</returns>
		public int IndexOf(BCONEntry item)
		{
			return List.IndexOf(item);
		}

			/// <summary>
			/// Inserts an element into the collection at the specified index.
			/// </summary>
			/// <param name="index">The zero-based index at which item should be inserted.</param>
			/// <param name="item">The <see cref="BCONEntry"/> instance to insert.</param>
		public void Insert(int index, BCONEntry item)
		{
			List.Insert(index, item);
			OnCountChanged();
		}

			/// <summary>
			/// Removes the first occurrence of a specific <see cref="BCONEntry"/> from the collection.
			/// </summary>
			/// <param name="item">The <see cref="BCONEntry"/> instance to remove from the collection.</param>
		public void Remove(BCONEntry item)
		{
			// List.Remove throws ArgumentException when the item is absent, so the event is raised
			// only after an actual removal.
			List.Remove(item);
			OnCountChanged();
		}

		#endregion

			/// <summary>
			/// Optimizes the collection capacity to minimize used memory.
			/// </summary>
		public void TrimToSize()
		{
			InnerList.Capacity = InnerList.Count;
		}

			/// <summary>
			/// Raises a notification that the collection has changed.
			/// </summary>
		private void OnCountChanged()
		{
			// Handlers receive null rather than EventArgs.Empty.
			if (CountChanged != null) CountChanged(this, null);
		}

			/// <summary>
			/// Raises a notification that an individual item has changed.
			/// </summary>
		private void OnItemChanged()
		{
			if (ItemChanged != null) ItemChanged(this, null);
		}


		#region ICloneable Members

		/// <summary>
		/// Returns a new collection holding the same object
		/// references as this collection.
		/// </summary>
		/// <returns>
		/// The copied object collection.
		/// </returns>
		public Object Clone()
		{
			// Each Add raises CountChanged on the new collection, which has no handlers attached
			// at this point.
			BCONEntryCollection theCollection = new BCONEntryCollection();

			for (int x = 0 ; x < List.Count ; x++)
				theCollection.Add(this[x]);

			return theCollection;
		}

		#endregion
	}
}
