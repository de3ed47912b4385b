using System;
using System.IO;

namespace RalroNo.Types.TS2
{
	/// <summary>
	/// Represents a Behavioral Function resource.
	/// </summary>
	public class BHAV : DBPF.IO.Unknown, IDisposable, ICloneable, DBPF.IO.IFileTypeFilename, DBPF.IO.IFileStats, DBPF.IO.IRawData, DBPF.IO.ILoadable, DBPF.IO.ISavable
	{
		/// <summary>
		/// The name of this BHAV function.
		/// </summary>
		String						m_bhavFilename;
		/// <summary>
		/// The BHAV header.
		/// </summary>
		BHAVHeader					m_bhavHeader;
		/// <summary>
		/// The BHAV entry collection.
		/// </summary>
		BHAVInstructionCollection	m_bhavInstructions;


			/// <summary>
			/// Initializes a new instance of the <see cref="BHAV"/> class.
			/// </summary>
		public BHAV()
		{
			m_bhavFilename		= "";
			m_bhavHeader		= new BHAVHeader();
			m_bhavInstructions	= new BHAVInstructionCollection();
			// These handlers keep the header Cnt and the dirty flag in step with Add, Insert and
			// Remove. Clear and indexer writes raise no event.
			m_bhavInstructions.CountChanged += new System.EventHandler(instructions_CountChanged);
			m_bhavInstructions.ItemChanged	+= new System.EventHandler(instructions_ItemChanged);
		}


		#region Accessor methods

		/// <summary>
		/// Get or set the BHAV header reference.  This must be a valid BHAVHeader
		/// object type, and must not be null.  Setting this property marks the
		/// BHAV as dirty to force serialization during the save process.
		/// </summary>
		public BHAVHeader Header
		{
			get { return m_bhavHeader; }
			set
			{
				m_bhavHeader = value;
				isDirty = true;
			}
		}

		/// <summary>
		/// Returns the BHAV instruction collection object.
		/// </summary>
		public BHAVInstructionCollection Instructions
		{
			get { return m_bhavInstructions; }
		}

		#endregion

			/// <summary>
			/// Indicates a collection change in the BHAV instruction.
			/// </summary>
			/// <remarks>
			/// This method will update the header's instruction count value and mark the BHAV
			/// object as dirty.
			/// </remarks>
		private void instructions_CountChanged(object sender, System.EventArgs e)
		{
			// The cast keeps the low 16 bits, so 65536 instructions would store a count of 0.
			m_bhavHeader.Cnt = (UInt16)m_bhavInstructions.Count;
			isDirty = true;
		}

			/// <summary>
			/// Indicates an individual instruction has changed.
			/// </summary>
			/// <remarks>
			/// This method will mark the BHAV object as dirty.
			/// </remarks>
		private void instructions_ItemChanged(object sender, System.EventArgs e)
		{
			isDirty = true;
		}


			/// <summary>
			/// Clean up any resources being used.
			/// </summary>
			/// <remarks>
			/// Do not call <c>Dispose()</c> more than once on a <c>BHAV</c> object.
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
				// After disposal Instructions returns null, and a second Dispose throws
				// NullReferenceException.
				m_bhavInstructions.Clear();
				m_bhavInstructions = null;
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
			BHAV bhavClone = (BHAV)(base.Clone());

			bhavClone.m_bhavFilename		= m_bhavFilename;
			// The header object is shared between both instances, not copied.
			bhavClone.m_bhavHeader		= m_bhavHeader;
			// The new collection holds the same instruction objects, so editing an instruction's
			// operands in one BHAV changes the other.
			bhavClone.m_bhavInstructions	= (BHAVInstructionCollection)m_bhavInstructions.Clone();
			
			return bhavClone;
		}
		
		#region IFileTypeFilename Members

        /// <summary>
        /// Get or set the name for this resource.  This may be accessed at
        /// any time, and will mark the resource as dirty when committed.
        /// </summary>
		public string Filename
		{
			get { return m_bhavFilename; }
			set
			{
				// Encode needs a name of 1 to 64 characters.
				m_bhavFilename = value;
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
		/// Reports if the object has been loaded with a data stream.
		/// </summary>
		/// <remarks>
		/// This flag will be reset after a file has been saved to disk. It indicates
		/// the load status of the internal structure only.  To check if the object has received
		/// valid raw data, check the raw data array for <c>null</c> and length with undersigned comparison
		/// logic:
		/// <code>
		///		myObject.RawData == null || myObject.RawData.Length == 0;
		///  </code>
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
        /// and creates a BHAV object from the data.
        /// </summary>
        /// <param name="filename">
        /// The source file to read.
        /// </param>
		public override void Load(string filename)
		{
			// OnLoaded is raised only after Decode has filled the header and instructions.
			suppressLoadEvent = true;

			base.Load(filename);
			Decode();

			suppressLoadEvent = false;
			OnLoaded();
		}

        /// <summary>
        /// Loads the compressed data from a source byte array, 
        /// unpacks it, and creates a BHAV object from the data.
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
			// Encode runs first unless raw data was set manually. It throws on an empty name
			// before OnSaved or the base write is reached.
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
			// Layout: a 64-byte name, a 12-byte header, then Cnt instructions whose size depends
			// on Sig. Records are 12 bytes for 0x8000 to 0x8002, 20 for 0x8003 and 0x8004, 21 for
			// 0x8005 and 0x8006, and 23 for 0x8007. Four 0x8007 instructions make 64 + 12 + 92 =
			// 168 bytes.
			if ((rawData != null) && (rawData.Length >= (64+12)))
			{
				MemoryStream  msData = new MemoryStream(rawData);
				BinaryReader brData = new BinaryReader(msData);

				Byte[] filenameBytes = new Byte[64];
				filenameBytes = brData.ReadBytes(64);
				// Trailing zero padding stays in the string, so a full 64-byte field decodes to a
				// 64-character name and re-encodes with no padding.
				m_bhavFilename = System.Text.Encoding.ASCII.GetString(filenameBytes);

				m_bhavHeader.Load(brData);
				// Copied before the loop because each Add raises CountChanged, which overwrites
				// the header Cnt.
				int numInstructions = m_bhavHeader.Cnt;
				m_bhavInstructions.Clear();

				if (m_bhavHeader.Cnt > 0)
				{
					for (int x = 0 ; x < numInstructions ; x++)
					{
						BHAVInstruction newInstruction = new BHAVInstruction();
						// Sig is checked only here. An unrecognised Sig throws
						// NotSupportedException at the first instruction, while a header with Cnt
						// 0 loads with any Sig.
						newInstruction.Load(brData, m_bhavHeader.Sig);
						m_bhavInstructions.Add(newInstruction);
					}
				}
			}

			// Each Add above marked the object dirty, so the flag is reset for freshly decoded
			// data.
			isDirty = false;
		}

			/// <summary>
			/// Encodes data structures into raw data.
			/// </summary>
		private void Encode()
		{

			// An empty name is rejected before anything is written, so a new BHAV needs Filename
			// set before it can be saved.
			if (m_bhavFilename.Length == 0)
				throw new System.NullReferenceException("No valid filename detected.");

			MemoryStream  msData = new MemoryStream();
			BinaryWriter bwData = new BinaryWriter(msData);

			// ASCII gives one byte per character, so the padding below completes the 64-byte
			// field. A name over 64 characters makes the pad size negative, and the allocation
			// throws OverflowException.
			Byte[] filenameBytes = System.Text.Encoding.ASCII.GetBytes(m_bhavFilename);
			bwData.Write(filenameBytes);

			Byte[] padBytes = new Byte[64 - m_bhavFilename.Length];
			bwData.Write(padBytes);

			m_bhavHeader.Cnt = (UInt16)m_bhavInstructions.Count;
			m_bhavHeader.Save(bwData);

			// Make sure the collection has no empty space
			m_bhavInstructions.TrimToSize();

			// Every instruction is written with the header's current Sig, so changing Sig after
			// loading re-encodes all instructions in that signature's record size.
			foreach (BHAVInstruction instruction in m_bhavInstructions)
				instruction.Save(bwData, m_bhavHeader.Sig);

			rawData = msData.ToArray();
		}
	}


	/// <summary>
	/// Represents a strongly-typed collection of <see cref="BHAVInstruction"/> objects.
	/// </summary>
	public class BHAVInstructionCollection : System.Collections.CollectionBase, ICloneable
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
		/// Initializes a new instance of the <see cref="BHAVInstructionCollection"/> class.
		/// </summary>
		public BHAVInstructionCollection()
		{
		}

		#region Accessor methods

			/// <summary>
			/// Gets or sets the <see cref="BHAVInstruction"/> at the specified index.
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
		public BHAVInstruction this[int index]
		{
			get { return List[index] as BHAVInstruction; }
			// Replacing an item raises ItemChanged, so the owner is marked dirty.
			set { List[index] = value; OnItemChanged(); }
		}

		/// <summary>
		/// Adds a <see cref="BHAVInstruction"/> instance to the end of the collection.
		/// </summary>
		/// <param name="item">
		/// The <see cref="BHAVInstruction"/> instance to be added to the collection.
		/// </param>
		/// <returns>
		/// The position into which the new element was inserted.
		/// </returns>
		public int Add(BHAVInstruction item)
		{
			int result = List.Add(item);
			OnCountChanged();

			return result;
		}

			/// <summary>
			/// Determines whether a <see cref="BHAVInstruction"/> instance
			/// is in the collection.
			/// </summary>
			/// <param name="item">The <see cref="BHAVInstruction"/> instance to search for in the collection.</param>
			/// <returns>True if the <see cref="BHAVInstruction"/> instance is in the collection.</returns>
		public bool Contains(BHAVInstruction item)
		{
			return List.Contains(item);
		}

			/// <summary>
			/// Searches for the specified <see cref="BHAVInstruction"/> and returns the zero-based index of the first occurrence within the collection.
			/// </summary>
			/// <param name="item">The <see cref="BHAVInstruction"/> instance to locate in the collection.</param>
			/// <returns>The zero-based index of the first occurrence of item within the entire collection, if found; otherwise, –1.</returns>
		public int IndexOf(BHAVInstruction item)
		{
			return List.IndexOf(item);
		}

			/// <summary>
			/// Inserts an element into the collection at the specified index.
			/// </summary>
			/// <param name="index">The zero-based index at which item should be inserted.</param>
			/// <param name="item">The <see cref="BHAVInstruction"/> instance to insert.</param>
		public void Insert(int index, BHAVInstruction item)
		{
			List.Insert(index, item);
			OnCountChanged();
		}

			/// <summary>
			/// Removes the first occurrence of a specific <see cref="BHAVInstruction"/> from the collection.
			/// </summary>
			/// <param name="item">The <see cref="BHAVInstruction"/> instance to remove from the collection.</param>
		public void Remove(BHAVInstruction item)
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
			BHAVInstructionCollection theCollection = new BHAVInstructionCollection();

			for (int x = 0 ; x < List.Count ; x++)
				theCollection.Add(this[x]);

			return theCollection;
		}

		#endregion
	}
}
