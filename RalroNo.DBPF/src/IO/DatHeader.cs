namespace RalroNo.DBPF.IO
{
	using System;
	using System.Collections;
	using System.IO;
	using System.Text;

	/// <summary>
	/// Summary description for DatHeader.
	/// </summary>
	public class DatHeader
	{
		private uint m_vmaj;			// Short      1    
		private uint m_vmin;			// Short      0    
		private uint m_uvmaj;			// Short      0    
		private uint m_uvmin;			// Short      0    
		private uint m_flags;			// Integer    0     (0x1 == Suspend pPackage compression)
		private uint m_created;			// Integer    ####   
		private uint m_modified;		// Integer    ####   
		private uint m_type;			// Integer    7      (Verions number of the Index. 0x7 for HDR_VERSION_0.7 and 0x3F for HDR_VERSION_7.0)
		private uint m_entries;			// Integer    #      (number of entries in the pPackage dir (cars - 1))           
		private uint m_location;		// Integer    #      (pIndex)     
		private uint m_indexSize;		// Integer    ####   
		private uint m_holeEntries;		// Integer    #      (number of holes)           
		private uint m_holeLocation;	// Integer    #      (hole pIndex)    
		private uint m_holeSize;		// Integer    8 or 12! (at least version number 2)
		private uint m_idxType;         // Integer    ??     Index subtype, only stored in version 1.1 and better.
		
		private bool	m_isCity;
		DateTime		m_dateCreated;
		DateTime		m_dateModified; 


		/// <summary>
		/// This function initializes the header automatically with default settings.
		/// </summary>
		public DatHeader()
		{
			m_vmaj		= 	1 ;
			m_vmin		= 	0 ;
			m_uvmaj		= 	0 ;
			m_uvmin		= 	0 ;
			m_flags		= 	0x0 ;
			m_created	= 	0x0 ;
			m_modified	= 	0x0 ;
			m_type		= 	0x7 ;
			m_entries	= 	0x0 ;
			m_location	= 	0x0 ;
			m_indexSize	= 	0x0 ;
			m_holeEntries	= 	0x0 ;
			m_holeLocation	= 	0x0 ;
			m_holeSize	= 	0x0 ;
			m_idxType	= 	0x1 ;
		}


		/// <summary>
		/// Set the version number for this pPackage file.
		/// </summary>
		public float Version
		{
			set 
			{
				m_vmaj	= ( uint ) value ;
				// The fraction keeps one decimal digit, truncated. For example, 1.1 stores 1 and
				// 1, while 1.25 stores 1 and 2 and reads back as 1.2.
				m_vmin	= ( uint ) ( ( value - ( float ) m_vmaj ) * ( float ) 10 ) ;
			}
			get
			{
				return ( float ) m_vmaj + ( ( float ) m_vmin / ( float ) 10 ) ;				
			}
		}

		/// <summary>
		/// Set the user version number for this pPackage.
		/// </summary>
		public float UserVersion
		{
			set 
			{
				m_uvmaj	= ( uint ) value ;
				// The same one-digit truncation as Version applies: 2.37 stores 2 and 3.
				m_uvmin	= ( uint ) ( ( value - ( float ) m_uvmaj ) * ( float ) 10 ) ;
			}
			get
			{
				return ( float ) m_uvmaj + ( ( float ) m_uvmin / ( float ) 10 ) ;
			}
		}

		/// <summary>
		/// Gets or sets the headers flag property.
		/// </summary>
		public uint Flags
		{
			set { m_flags = value ; }
			get { return m_flags ; }
		}


		/// <summary>
		/// Gets the timestamp for when the pPackage was initially created.
		/// </summary>
		public DateTime DateCreated
		{
			get
			{
				return m_dateCreated ;
			}
		}

		/// <summary>
		/// Gets or sets the timestamp for when the pPackage was last modified.
		/// </summary>
		public DateTime DateModified
		{
			set 
			{
				m_dateModified = value ;
			}
			get
			{
				return m_dateModified ;
			}
		}


		/// <summary>
		/// Gets or sets the type of pPackage.
		/// </summary>
		public uint IndexType
		{
			set
			{
				m_type = value ;
			}
			get
			{
				return m_type ;
			}
		}

		/// <summary>
		/// Gets or sets the number of entries in the index.
		/// </summary>
		public uint IndexEntries
		{
			set
			{
				m_entries = value ;
			}
			get
			{
				return m_entries ;
			}
		}

		/// <summary>
		/// Gets or sets the start location of the Index.
		/// </summary>
		public uint IndexLocation
		{
			set
			{
				m_location = value ;
			}
			get
			{
				return m_location ;
			}
		}

		/// <summary>
		/// Gets or sets the size of the Index in bytes.
		/// </summary>
		public uint IndexSize
		{
			set
			{
				m_indexSize = value ;
			}
			get
			{
				return m_indexSize ;
			}
		}

		/// <summary>
		/// Gets or sets the number of entries in the pPackage
		/// File 'hole'.
		/// </summary>
		public uint HoleEntries
		{
			set 
			{
				m_holeEntries = value ;
			}
			get 
			{
				return m_holeEntries ;
			}
		}

		/// <summary>
		/// Gets or sets the location in the index of the start of the File hole.
		/// </summary>
		public uint HoleLocation
		{
			set 
			{
				m_holeLocation = value ;
			}
			get
			{
				return m_holeLocation ;
			}
		}

		/// <summary>
		/// Gets or sets the size of the File 'hole'.
		/// </summary>
		public uint HoleSize
		{
			set
			{
				m_holeSize = value ;
			}
			get 
			{
				return m_holeSize ;
			}
		}

		/// <summary>
		/// Gets or sets the index type.
		/// This value exists in version 1.1 and better.
		/// </summary>
		public uint IndexSubType 
		{
			set 
			{
				m_idxType = value ;
			}
			get
			{
				return m_idxType ;
			}
		}

		/// <summary>
		/// This is a bit twiddlin function. It takes a bit position and sets that bit
		/// if flagged == true or unsets it otherwise.
		/// </summary>
		public void SetFlag( bool flagged, int flag )
		{
			// The mask has every bit set except the one at position flag; it is applied to
			// m_flags to clear that bit, and its complement sets it.
			uint	a = ~( 1u << flag ) ;
			m_flags &= a ;

			if ( flagged == true )
				m_flags |= ~a ;
		}

		/// <summary>
		/// This function pulls out all the relevent information from the
		/// passed stream and parses it into this header structure.
		/// </summary>
		/// <param name="stream">Stream containing the header information.</param>
		public void Load( Stream stream )
		{
			byte[]	data =	new byte[ sizeof(uint) ] ;
			string	type ;

			int		bytes = 0 ;

			// Retrieve the DBPF string to see if we're dealing with the right file...
			stream.Read( data, 0, sizeof(uint) ) ;
			bytes += sizeof(uint) ;

			type = System.Text.Encoding.ASCII.GetString(data);

			// The signature is compared as four ASCII bytes, so the stream must start exactly at
			// the header.
			if ( type != "DBPF" )
				throw new DBPFException ( "The stream does not contain a valid data ID, 'DBFP'. Unable to load. Aborting." ) ;
			
			// First some data we don't really care too much about...
			stream.Read( data, 0, sizeof(uint) ) ;
			bytes += sizeof(uint) ;

			m_vmaj = BitConverter.ToUInt32(data, 0);

			stream.Read( data, 0, sizeof(uint) ) ;
			bytes += sizeof(uint) ;

			m_vmin = BitConverter.ToUInt32(data, 0);
			
			// Only major version 1 is accepted. The check comes after the minor version is read,
			// so two words have already been consumed when it throws.
			if ( m_vmaj != 1 )
				throw new DBPFException ( "The header is not a version 1.x header. Unable to parse. Aborting." ) ;

			stream.Read( data, 0, sizeof(uint) );
			bytes += sizeof(uint) ;

			m_uvmaj = BitConverter.ToUInt32(data, 0);

			stream.Read( data, 0, sizeof(uint) ) ;
			bytes += sizeof(uint) ;

			m_uvmin = BitConverter.ToUInt32(data, 0);
			
			stream.Read( data, 0, sizeof(uint) ) ;
			bytes += sizeof(uint) ;

			m_flags = BitConverter.ToUInt32(data, 0);
			
			stream.Read( data, 0, sizeof(uint) ) ;
			bytes += sizeof(uint) ;

			m_created = BitConverter.ToUInt32(data, 0);
			
			stream.Read( data, 0, sizeof(uint) ) ;
			bytes += sizeof(uint) ;

			m_modified = BitConverter.ToUInt32(data, 0);
			
			stream.Read( data, 0, sizeof(uint) ) ;
			bytes += sizeof(uint) ;

			m_type = BitConverter.ToUInt32(data, 0);
			
			stream.Read( data, 0, sizeof(uint) ) ;
			bytes += sizeof(uint) ;

			m_entries = BitConverter.ToUInt32(data, 0);
			
			stream.Read( data, 0, sizeof(uint) ) ;
			bytes += sizeof(uint) ;

			m_location = BitConverter.ToUInt32(data, 0);
			
			stream.Read( data, 0, sizeof(uint) ) ;
			bytes += sizeof(uint) ;

			m_indexSize = BitConverter.ToUInt32(data, 0);
			
			stream.Read( data, 0, sizeof(uint) ) ;
			bytes += sizeof(uint) ;

			m_holeEntries = BitConverter.ToUInt32(data, 0);
			
			stream.Read( data, 0, sizeof(uint) ) ;
			bytes += sizeof(uint) ;

			m_holeLocation = BitConverter.ToUInt32(data, 0);
			
			stream.Read( data, 0, sizeof(uint) ) ;
			bytes += sizeof(uint) ;

			m_holeSize = BitConverter.ToUInt32(data, 0);

			// This Index Subtype value is only available in version 1.1 and better.
			// In all other versions the value is unavailable and this field takes up
			// four bytes of padding in the header.
			
			if ( m_vmin == 1 )
			{				
				stream.Read( data, 0, sizeof(uint) ) ;
				bytes += sizeof(uint) ;

				m_idxType = BitConverter.ToUInt32(data, 0);
			}

			m_isCity = true ;

			// An index counts as m_isCity unless all three hole fields are zero.
			if ( ( m_holeEntries == 0 ) && 
				( m_holeLocation == 0 ) && 
				( m_holeSize == 0 ) )
				m_isCity = false ;

			// The raw 32-bit values are passed to FromFileTime as file-time ticks. Save writes
			// back m_created and m_modified, not these DateTime values, so setting DateModified
			// does not change what is saved.
			m_dateCreated  = DateTime.FromFileTime( m_created );
			m_dateModified = DateTime.FromFileTime( m_modified );
		}

        /// <summary>
        /// This function will dump out the header information to the passed stream as raw binary data.
        /// </summary>
        /// <param name="stream">Stream object to recieve the header.</param>
        public void Save(Stream stream)
        {
            stream.Write(Encoding.ASCII.GetBytes("DBPF"), 0, 4);
            stream.Write(BitConverter.GetBytes(m_vmaj), 0, 4);
            stream.Write(BitConverter.GetBytes(m_vmin), 0, 4);
            stream.Write(BitConverter.GetBytes(m_uvmaj), 0, 4);
            stream.Write(BitConverter.GetBytes(m_uvmin), 0, 4);
            stream.Write(BitConverter.GetBytes(m_flags), 0, 4);
            stream.Write(BitConverter.GetBytes(m_created), 0, 4);
            stream.Write(BitConverter.GetBytes(m_modified), 0, 4);
            stream.Write(BitConverter.GetBytes(m_type), 0, 4);
            stream.Write(BitConverter.GetBytes(m_entries), 0, 4);
            stream.Write(BitConverter.GetBytes(m_location), 0, 4);
            stream.Write(BitConverter.GetBytes(m_indexSize), 0, 4);
            stream.Write(BitConverter.GetBytes(m_holeEntries), 0, 4);
            stream.Write(BitConverter.GetBytes(m_holeLocation), 0, 4);
            stream.Write(BitConverter.GetBytes(m_holeSize), 0, 4);

            // Either branch makes the header 96 bytes: 4 signature bytes plus 14 fields is 60,
            // then the subtype and 32 zero bytes, or 36 zero bytes.
            if (m_vmin == 1)
            {
                // This version of the header contains one extra field.
                stream.Write(BitConverter.GetBytes(m_idxType), 0, 4);
                stream.Write(new byte[32], 0, 32);
            }
            else             
                stream.Write(new byte[36], 0, 36);
        }
	}

	//*********************************************************************************************
	//*********************************************************************************************

	/// <summary>
	/// This event argument holds an integer with the position of the DirectoryIndexEntry within the pPackage file.
	/// </summary>
	internal class DirectoryIndexLoadedEventArgs : EventArgs
	{
		public int	DirectoryPosition ;

		public DirectoryIndexLoadedEventArgs( int didx )
		{
			DirectoryPosition = didx ;
		}
	}

	//*********************************************************************************************
	//*********************************************************************************************

	/// <summary>
	/// This enumerator walks the pIndex class. It enables foreach functionality for
	/// the class.
	/// </summary>
	public class DatIndexEnumerator : System.Collections.IEnumerator
	{
		private DatIndex	m_index ;
		private int			m_pos ;
		private bool		m_invalidated ;
		private int			m_size ;

		private bool		m_useLocList ;
		private SortedList	m_locList ;

		internal DatIndexEnumerator( DatIndex index, SortedList locationIndex )
		{
			m_index = index ;
			m_pos = -1 ;
			m_invalidated = false ;
			m_size = m_index.Count ;
			m_useLocList = false ;
			m_locList = locationIndex ;
		}

		public bool UseLocationList
		{
			set 
			{
				m_useLocList = value ;
			}
		}

		/// <summary>
		/// Resets the position property of the enumerator.
		/// </summary>
		public void Reset( )
		{
			if ( m_index.Count != m_size )
				m_invalidated = true ;

			if ( m_invalidated == true )
				throw new System.InvalidOperationException ( "The enumerator is positioned before the first element of the collection or after the last element." ) ;

			m_pos = -1 ;
		}

		/// <summary>
		/// Retrieves the current element in the collection.
		/// </summary>
		public object Current
		{
			get
			{
				// m_size is fixed when the enumerator is made. Every entry must therefore also be
				// in the location list, or GetByIndex can run past that list's end.
				if ( ( m_pos < 0 ) || m_pos >= m_size )
					throw new System.InvalidOperationException ( "The enumerator is positioned before the first element of the collection or after the last element." ) ;

				// In location mode, m_pos indexes the sorted list, and its value is the entry's
				// position in the index. This mode only applies after UseLocationList is set to
				// true.
				if ( m_useLocList == true )
					return m_index [ ( int ) m_locList.GetByIndex( m_pos ) ] ;
				else
					return m_index [ m_pos ] ;
			}
		}

		/// <summary>
		/// Advances the position indicator of the enumerator.
		/// </summary>
		public bool MoveNext( )
		{						
			// An empty index returns false before the invalidation check, so a change to an empty
			// index is never detected here.
			if ( m_size == 0 ) return false ;

			// Only changes in count are detected. Replacing an entry through the indexer, or
			// inserting one and removing another, goes unnoticed.
			if ( m_index.Count != m_size )
				m_invalidated = true ;

			if ( m_invalidated == true )
				throw new System.InvalidOperationException ( "The enumerator is positioned before the first element of the collection or after the last element." ) ;

			m_pos++ ;

			if ( m_pos < m_size )
				return true ;
			else
				return false ;
		}
	}

	//*********************************************************************************************
	//*********************************************************************************************

	/// <summary>
	/// The DATIndex Class represents the HoodDex found in the package.
	/// </summary>
	public class DatIndex : System.Collections.IEnumerable
	{
		private DatIndexEntry [] m_entries ;		
		private int m_count, m_capacity ;
		/// <summary>
		/// The key for zero-location entries counts down from the top of the uint range, so it
		/// never meets a real offset unless the file nears 4 GB.
		/// </summary>
		private uint m_zeroLoc = 0xFFFFFFFF ;

		private bool m_useLocList ;
		private SortedList m_locList ;

		private int m_verMaj ;
		private int m_verMin ;
		
		public DatIndex( int size, int verMaj, int verMin )
		{
			m_entries = new DatIndexEntry [ size ] ;
			m_locList = new System.Collections.SortedList() ;
			m_useLocList = true ;

			m_count = 0 ;
			m_capacity = size; 

			m_verMaj = verMaj ;
			m_verMin = verMin ;
		}

		internal event DirectoryIndexLoadedEventHandler DirectoryIndexLoaded ;
		
		private void OnDirectoryIndexLoaded()
		{
			if ( DirectoryIndexLoaded != null )
				DirectoryIndexLoaded( this, new DirectoryIndexLoadedEventArgs( m_count ) ) ;
		}

		private void OnDirectoryIndex( object sender, EventArgs e )
		{
			OnDirectoryIndexLoaded() ;
		}
		
		/// <summary>
		/// Sets/Gets the index at the desired offet.
		/// </summary>
		public DatIndexEntry this [ int index ]
		{
			set 
			{
				// Negative indexes are not caught here; they fail on the array access with its own
				// IndexOutOfRangeException.
				if ( ( index < m_count ) && ( index < m_entries.Length ) )
					m_entries [ index ] = value ;
				else
					throw new System.IndexOutOfRangeException ( "You are trying to set an entry that is not within the bounds of the DatIndex." ) ;
			}
			get 
			{
				if ( ( index < m_count ) && ( index < m_entries.Length ) )
					return m_entries [ index ] ;
				else
					throw new System.IndexOutOfRangeException ( "There is no DatIndexEntry at the position specified." ) ;
			}
		}

		/// <summary>
		/// Sets/Gets the Major version for this index.
		/// This effects processing and I/O operations.
		/// </summary>
		public int VerMajor
		{
			set 
			{
				m_verMaj = value ;
			}
			get
			{
				return m_verMaj ;
			}
		}

		/// <summary>
		/// Sets/Gets the Minor version for this index. This effects
		/// processing and I/O operations.
		/// </summary>
		public int VerMinor
		{
			set 
			{
				m_verMin = value ;
			}
			get 
			{
				return m_verMin ;
			}
		}

		/// <summary>
		/// Returns the number of items that the index currently contains.
		/// </summary>
		public int Count
		{
			get 
			{
				return m_count ;
			}
		}

		public bool UseLocationIndex
		{
			set 
			{
				m_useLocList = value ;
			}
		}

		public SortedList LocationIndex
		{
			get
			{
				return m_locList ;
			}
		}

		/// <summary>
		/// Adds an entry to the end of the index.
		/// </summary>
		public int Add( DatIndexEntry entry )
		{			
			Expand() ;

			// Expand has already run, so m_entries has room at m_count even when the array was
			// full.
			m_entries [ m_count ] = entry ;
			
			if ( m_useLocList == true )
			{
				try 
				{
					// Zero locations would all collide as one SortedList key, so each gets its own
					// key counting down from 0xFFFFFFFF (0xFFFFFFFF, then 0xFFFFFFFE, and so on).
					// These keys sort after real locations.
					if ( entry.Location != 0 )
						m_locList.Add( entry.Location, m_count ) ;
					else
					{
						m_locList.Add( m_zeroLoc, m_count ) ;
						m_zeroLoc-- ;
					}
				}
				catch ( Exception )
				{
				}
			}

			m_count++ ;

			return m_count - 1 ;
		}

		public int Add( TGIEntry tgi, uint location, uint size )
		{
			DatIndexEntry	t = DatIndexEntry.Create() ;

			t.Location	= location ;
			t.Size		= size ;
			t.TGI		= tgi ;

			return Add( t ) ;
		}


		/// <summary>
		/// Inserts an entry into the middle of the index.
		/// </summary>
		public void Insert( DatIndexEntry entry, int index )
		{			
			// An index at or past the end becomes an append, so Insert never leaves a gap.
			if ( ( index >= m_entries.Length ) || ( index >= m_count ) )
				Add( entry ) ;
			else
				ShiftAndInsert( entry, index ) ;
		}


		/// <summary>
		/// Removes the item at the passed index.
		/// </summary>
		public void RemoveAt( int index )
		{
			// An index out of range is ignored without an error.
			if ( ( index < m_entries.Length ) && ( index < m_count ) )
				ShiftAndRemove( index ) ;
		}

		
		/// <summary>
		/// Saves all the entries to the passed stream.
		/// </summary>
		public void Save( Stream stream )
		{
			// Only the first m_count slots are written; spare capacity is not saved.
			for ( int i = 0; i < m_count; i++ ) 
				m_entries[ i ].Save( stream, m_verMaj, m_verMin ) ;
		}

		/// <summary>
		/// Loads as many entries from the stream as the index has capacity for.
		/// </summary>
		public void Load( Stream stream )
		{
			byte[]	data	=	new byte[ 4 ] ;

			// Reads exactly as many entries as the constructor's size. The stream must already be
			// positioned at the index, and m_count keeps growing from its current value.
			for ( int i = 0; i < m_capacity; i++ ) 
			{
				m_entries[ i ] = DatIndexEntry.Create() ;
				
				m_entries[ i ].VerMajor = m_verMaj ;
				m_entries[ i ].VerMinor = m_verMin ;

				// The handler is attached only while this entry loads. Any DirectoryIndex event it
				// raises then reports m_count, which at that point is this entry's own position,
				// because the count is raised only after loading.
				m_entries [ i ].DirectoryIndex += new EventHandler( OnDirectoryIndex ) ;
				m_entries[ i ].Load( stream ) ;
				m_entries [ i ].DirectoryIndex -= new EventHandler( OnDirectoryIndex ) ;

				// Only entries with a size above zero are keyed by location. A duplicate location
				// here throws out of Load, because there is no catch.
				if ( m_entries[ i ].Size > 0 )
					m_locList.Add( m_entries[ i ].Location, i ) ;

				m_count++ ;
			}
		}

		/// <summary>
		/// Clears all pIndex items from the collection.
		/// </summary>
		internal void Clear( ) 
		{ 				
			m_entries = new DatIndexEntry [ 0 ] ;
			m_count = 0 ;
			m_capacity = 0 ;
			m_locList.Clear() ;
		}

		/// <summary>
		/// Merges the passed pIndex onto the end of this index.
		/// </summary>
		/// <param name="index">The pIndex to merge into this pIndex.</param>
		public void Merge( DatIndex index )
		{
			if ( index != null )
			{
				// The merged array is sized exactly, so the next Add will double the capacity. The
				// location list is not touched here.
				DatIndexEntry[]	tmpIdx = new DatIndexEntry [ m_count + index.m_count ] ;
				
				if ( m_count > 0 )
					Array.Copy( m_entries, 0, tmpIdx, 0, m_count ) ;

				if ( index.m_count > 0 )
					Array.Copy( index.m_entries, 0, tmpIdx, m_count, index.m_count ) ;

				// When both indexes are empty, the arrays and count are left as they were.
				if ( tmpIdx.Length > 0 )
				{
					m_count = tmpIdx.Length ;
					m_capacity = m_count ;

					m_entries = tmpIdx ;
				}

			}
		}


		/// <summary>
		/// Grows the entry array when it is full so a new entry can be added.
		/// </summary>
		private void Expand()
		{
			if ( m_count >= m_capacity ) 
			{
				// A zero capacity starts at 4; otherwise the capacity doubles, for example from 8
				// to 16.
				if ( m_capacity == 0 )
					m_capacity = 4 ;
				else
					m_capacity *= 2 ;

				DatIndexEntry [] tmp = new DatIndexEntry [ m_capacity ] ;

				// The copy uses the old array's full length, which is never larger than the new
				// capacity.
				Array.Copy( m_entries, 0, tmp, 0, m_entries.Length ) ;
				
				m_entries = tmp ;
				tmp = null ;
			}
		}


		/// <summary>
		/// This function shifs all the entries up to the insert point and puts the
		/// new DatIndexEntry into the array.
		/// </summary>
		private void ShiftAndInsert( DatIndexEntry entry, int index )
		{
			// Expand may already have replaced m_entries. The new array built here has the same
			// capacity, so there is room for m_count + 1 entries.
			Expand() ;
			DatIndexEntry[]	tmp = new DatIndexEntry[ m_capacity ] ;
			
			// This copies the first part of the list up to the element to be inserted.
			Array.Copy( m_entries, 0, tmp, 0, index ) ;
            tmp[index] = entry;

			// This copies the rest of the list past the inserted element.
			Array.Copy( m_entries, index, tmp, index + 1, m_count - index ) ;

			// Finally shift the entries to the tmp array and update the count.
			m_entries = tmp ;
			
			m_count++ ;
		}

		/// <summary>
		/// Shift all the pIndex items at the end of the pIndex down one (or up, your choice) starting 
		/// at the index of the element removed.
		/// </summary>
		private void ShiftAndRemove( int index ) 
		{
			// The last slot is left null after the shift. The location list drops the removed
			// entry and its stored positions after index move down by one.
			DatIndexEntry[]	tmp = new DatIndexEntry[ m_capacity ] ;

			// Copy all the items up to the one to be removed.
			Array.Copy( m_entries, 0, tmp, 0, index ) ;
			
			// Copy all the items after the one to be removed.
			Array.Copy( m_entries, index + 1, tmp, index, m_entries.Length - index - 1 ) ;

			// Shift the copied array to the DatIndex and decrement the count.
			m_entries = tmp ;

			int locPos = m_locList.IndexOfValue( index ) ;
			if ( locPos >= 0 )
				m_locList.RemoveAt( locPos ) ;

			for ( int i = 0; i < m_locList.Count; i++ )
			{
				int pos = ( int ) m_locList.GetByIndex( i ) ;
				if ( pos > index )
					m_locList.SetByIndex( i, pos - 1 ) ;
			}

			m_count-- ;
		}

		/// <summary>
		/// Retrieves an enumerator for the collection.
		/// </summary>
		public System.Collections.IEnumerator GetEnumerator( )
		{
			// The enumerator follows index order unless UseLocationList is set on it, whatever
			// UseLocationIndex says.
			return new DatIndexEnumerator( this, m_locList ) ;
		}
		
	}
}
