using System;
using System.IO;

namespace RalroNo.Types.TS2
{
	/// <summary>
	/// Represents an E.A. Tree resource.
	/// </summary>
	public class ETREE : DBPF.IO.Unknown, IDisposable, ICloneable, DBPF.IO.IFileTypeFilename, DBPF.IO.IFileStats, DBPF.IO.IRawData, DBPF.IO.ILoadable, DBPF.IO.ISavable
	{
		/// <summary>
		/// The name of this chart.
		/// </summary>
		String				m_treeFilename;
		/// <summary>
		/// The chart header.
		/// </summary>
		ETREEHeader			m_treeHeader;
		/// <summary>
		/// The collection of chart nodes.
		/// </summary>
		ETREENodeCollection	m_treeNodes;

			/// <summary>
			/// Initializes a new instance of the <see cref="ETREE"/> class.
			/// </summary>
		public ETREE()
		{
			m_treeFilename  = "";
			m_treeHeader   = new ETREEHeader();
			m_treeNodes    = new ETREENodeCollection();
			// Only Add, Insert and Remove raise CountChanged. Clear and indexer writes leave
			// NumNodes as it was until Encode sets it from the node count.
			m_treeNodes.CountChanged += new System.EventHandler(nodes_CountChanged);
			m_treeNodes.ItemChanged  += new System.EventHandler(nodes_ItemChanged);
		}


		#region Accessor methods

		/// <summary>
		/// Get or set the tree header reference.  This must be a valid ETREEHeader
		/// object type, and must not be null.  Setting this property marks the
		/// resource as dirty to force serialization during the save process.
		/// </summary>
		public ETREEHeader Header
		{
			get { return m_treeHeader; }
			set
			{
				m_treeHeader = value;
				isDirty = true;
			}
		}

		/// <summary>
		/// Returns the node collection object.
		/// </summary>
		public ETREENodeCollection Nodes
		{
			get { return m_treeNodes; }
		}

		#endregion

		#region Collection events

			/// <summary>
			/// Indicates a collection change in the node collection.
			/// </summary>
			/// <remarks>
			/// This method will update the header's node count value and mark the resource
			/// as dirty.
			/// </remarks>
		private void nodes_CountChanged(object sender, System.EventArgs e)
		{
			// NumNodes is an int, so the count is stored without truncation.
			m_treeHeader.NumNodes = m_treeNodes.Count;
			isDirty = true;
		}

			/// <summary>
			/// Indicates an individual node has changed.
			/// </summary>
			/// <remarks>
			/// This method will mark the resource as dirty.
			/// </remarks>
		private void nodes_ItemChanged(object sender, System.EventArgs e)
		{
			isDirty = true;
		}

		#endregion

			/// <summary>
			/// Clean up any resources being used.
			/// </summary>
			/// <remarks>
			/// Do not call <c>Dispose()</c> more than once on an <c>ETREE</c> object.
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
				// After disposal Nodes returns null, and a second Dispose throws
				// NullReferenceException.
				m_treeNodes.Clear();
				m_treeNodes = null;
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
			ETREE treeClone = (ETREE)(base.Clone());

			treeClone.m_treeFilename	= m_treeFilename;
			// The header object is shared between both instances, not copied.
			treeClone.m_treeHeader	= m_treeHeader;
			// The new collection holds the same node objects as this one.
			treeClone.m_treeNodes	= (ETREENodeCollection)m_treeNodes.Clone();
			treeClone.m_treeNodes.CountChanged += new System.EventHandler(treeClone.nodes_CountChanged);
			treeClone.m_treeNodes.ItemChanged  += new System.EventHandler(treeClone.nodes_ItemChanged);
			
			return treeClone;
		}
		
		#region IFileTypeFilename Members

        /// <summary>
        /// Get or set the name for this resource.  This may be accessed at
        /// any time, and will mark the resource as dirty when committed.
        /// </summary>
		public string Filename
		{
			get { return m_treeFilename; }
			set
			{
				m_treeFilename = value;
				// Encode needs the name to be at most 64 characters.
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
			get { return isNew; }
			set { isNew = value; }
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
        /// and creates an ETREE object from the data.
        /// </summary>
        /// <param name="filename">
        /// The source file to read.
        /// </param>
		public override void Load(string filename)
		{
			// OnLoaded is raised only after Decode has filled the header and nodes.
			suppressLoadEvent = true;

			base.Load(filename);
			Decode();

			suppressLoadEvent = false;
			OnLoaded();
		}

        /// <summary>
        /// Loads the compressed data from a source byte array, 
        /// unpacks it, and creates an ETREE object from the data.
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
			// Encode runs first. A header without the expected TypeHandler throws before OnSaved
			// or the base write is reached.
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
			// Layout: a 64-byte name, a 36-byte header of nine 4-byte fields, then NumNodes nodes
			// whose size varies with each name.
			if ((rawData != null) && (rawData.Length >= (64+16)))
			{
				MemoryStream  msData = new MemoryStream(rawData);
				BinaryReader brData = new BinaryReader(msData);

				Byte[] filenameBytes = new Byte[64];
				filenameBytes = brData.ReadBytes(64);
				// Trailing zeros stay in the string, so a full field round-trips as 64 characters
				// with no padding.
				m_treeFilename = System.Text.Encoding.ASCII.GetString(filenameBytes);

				m_treeHeader.Load(brData);
				// Copied before the loop because each Add overwrites NumNodes. A zero or negative
				// stored count reads no nodes.
				int numNodes = m_treeHeader.NumNodes;
				m_treeNodes.Clear();

				for (int x = 0 ; x < numNodes ; x++)
				{
					ETREENode newNode = new ETREENode();
					// Nodes are read back to back without checking the remaining length, so a
					// short buffer makes a read throw EndOfStreamException.
					newNode.Load(brData);
					m_treeNodes.Add(newNode);
				}
			}

			// Each Add above marked the object dirty, so the flag is reset after decoding.
			isDirty = false;
		}

			/// <summary>
			/// Encodes data structures into raw data.
			/// </summary>
		private void Encode()
		{
			// Encoding proceeds only with this exact TypeHandler value. A new header has
			// TypeHandler 0, so it must be set or loaded before saving.
			if (m_treeHeader.TypeHandler != 0x54524545)
                throw new System.NullReferenceException("No valid header detected.");

			MemoryStream  msData = new MemoryStream();
			BinaryWriter bwData = new BinaryWriter(msData);

			// An empty name is allowed here and yields 64 zero bytes.
			if (m_treeFilename.Length != 0)
			{
				Byte[] nameBytes = System.Text.Encoding.ASCII.GetBytes(m_treeFilename);
				bwData.Write(nameBytes);
			}
			// A name over 64 characters makes the size negative, and the allocation throws
			// OverflowException.
			Byte[] padBytes = new Byte[64 - m_treeFilename.Length];
			bwData.Write(padBytes);


            // NumNodes is set to the node count before it is written.
            m_treeHeader.NumNodes = m_treeNodes.Count;
            m_treeHeader.Save(bwData);

			// Make sure the collection has no empty space
			m_treeNodes.TrimToSize();

			foreach (ETREENode node in m_treeNodes)
				node.Save(bwData);

			rawData = msData.ToArray();
		}
	}


	/// <summary>
	/// Represents a strongly-typed collection of <see cref="ETREENode"/> objects.
	/// </summary>
	public class ETREENodeCollection : System.Collections.CollectionBase, ICloneable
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
		/// Initializes a new instance of the <see cref="ETREENodeCollection"/> class.
		/// </summary>
		public ETREENodeCollection()
		{
		}

		#region Accessor methods

			/// <summary>
			/// Gets or sets the <see cref="ETREENode"/> at the specified index.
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
		public ETREENode this[int index]
		{
			get { return List[index] as ETREENode; }
			// Replacing an item here raises no event, so the owner is not marked dirty.
			set { List[index] = value; }
		}

		/// <summary>
		/// Adds an <see cref="ETREENode"/> instance to the end of the collection.
		/// </summary>
		/// <param name="item">
		/// The <see cref="ETREENode"/> instance to be added to the collection.
		/// </param>
		/// <returns>
		/// The position into which the new element was inserted.
		/// </returns>
		public int Add(ETREENode item)
		{
			int result = List.Add(item);
			OnCountChanged();

			return result;
		}

			/// <summary>
			/// Determines whether an <see cref="ETREENode"/> instance
			/// is in the collection.
			/// </summary>
			/// <param name="item">The <see cref="ETREENode"/> instance to search for in the collection.</param>
			/// <returns>True if the <see cref="ETREENode"/> instance is in the collection.</returns>
		public bool Contains(ETREENode item)
		{
			return List.Contains(item);
		}

			/// <summary>
			/// Searches for the specified <see cref="ETREENode"/> and returns the zero-based index of the first occurrence within the collection.
			/// </summary>
			/// <param name="item">The <see cref="ETREENode"/> instance to locate in the collection.</param>
			/// <returns>The zero-based index of the first occurrence of item within the entire collection, if found; otherwise, –1.</returns>
		public int IndexOf(ETREENode item)
		{
			return List.IndexOf(item);
		}

			/// <summary>
			/// Inserts an element into the collection at the specified index.
			/// </summary>
			/// <param name="index">The zero-based index at which item should be inserted.</param>
			/// <param name="item">The <see cref="ETREENode"/> instance to insert.</param>
		public void Insert(int index, ETREENode item)
		{
			List.Insert(index, item);
			OnCountChanged();
		}

			/// <summary>
			/// Removes the first occurrence of a specific <see cref="ETREENode"/> from the collection.
			/// </summary>
			/// <param name="item">The <see cref="ETREENode"/> instance to remove from the collection.</param>
		public void Remove(ETREENode item)
		{
			// List.Remove throws ArgumentException for an absent item, so the event follows only
			// an actual removal.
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
			ETREENodeCollection theCollection = new ETREENodeCollection();

			for (int x = 0 ; x < List.Count ; x++)
				theCollection.Add(this[x]);

			return theCollection;
		}

		#endregion
	}
}
