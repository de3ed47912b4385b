/*
 * Parses and writes a binary layout made of DESCHeader, 4-byte DESCEntry values held in
 * DESCEntryCollection, and DESCFooter. Each Load reads fields from a byte array with BitConverter,
 * starting at a ref position, and moves that position past the bytes it consumed, so one position
 * can be threaded through successive Load calls. Each Save writes the same fields in the same
 * order to a BinaryWriter. Strings are stored as a 32-bit length followed by one byte per char.
 * DESCEntryCollection is a hand-managed growable array that raises CountChanged when its size
 * changes and ItemChanged when the typed indexer replaces an element.
 */
using System;
using System.IO;
using System.Collections;
using System.Text;

namespace RalroNo.Types.TS2
{
	#region DESCEntryCollection

	/// <summary>
	/// Live entries occupy m_list[0..m_count); m_size is the array length, and m_count never
	/// exceeds it.
	/// </summary>
	public class DESCEntryCollection : IList, ICloneable
	{
		#region EntryEnumerator
		
		/// <summary>
		/// Records the count at creation and throws from MoveNext or Reset once the count differs;
		/// replacing an element through the indexer leaves the count unchanged and goes unnoticed.
		/// </summary>
		private class EntryEnumerator : IEnumerator
		{
			private DESCEntryCollection currentEntry;
			private int index;
			private int count;

			internal EntryEnumerator(DESCEntryCollection currentEntry)
			{
				this.currentEntry = currentEntry;
				count = currentEntry.m_count;
				index = -1;
			}
			public bool MoveNext()
			{
				if ( count != currentEntry.m_count )
					throw new InvalidOperationException("collection count has changed");
				index++;
				if (index < currentEntry.m_count)
					return true;
				return false;
			}

			public void Reset()
			{
				if ( count != currentEntry.m_count )
					throw new InvalidOperationException("collection count has changed");
				index = -1;
			}

			public object Current
			{
				get
				{ 
					// Before the first MoveNext this throws; after MoveNext returns false, index
					// equals the count and the indexer throws ArgumentOutOfRangeException instead.
					if (index == -1)
						throw new InvalidOperationException("invalid index");
					return currentEntry[index]; 
				}
			}
		}

		#endregion

		private DESCEntry[] m_list;
		private int m_count = 0;
		private int m_size = 0;
		
		public DESCEntryCollection()
		{
			m_list = new DESCEntry[10];
			m_size = 10;
			m_count = 0;
		}
		
		public bool IsFixedSize
		{
			get
			{
				return false;
			}
		}

		public bool IsSynchronized
		{
			get
			{
				return false;
			}
		}

		public int Count
		{
			get
			{
				return m_count;
			}
		}

		public int Capacity
		{ 
			get
			{
				return m_size;
			}
			set
			{
			}
		}

		public bool IsReadOnly
		{
			get
			{
				return false;
			}
		}

		public object SyncRoot
		{
			get
			{
				return this;
			}
		}

		object IList.this[int index] 
		{
			get 
			{ 
				if ( index < 0 || index >= m_count )
				{
					throw new ArgumentOutOfRangeException("index", (object) index, "The requested index is out of bounds of the collection.");
				}
				return m_list[index];
			}
			// The cast throws InvalidCastException for a value that is not a DESCEntry, and unlike
			// the typed indexer this setter raises no ItemChanged.
			set 
			{ 	
				if ( index < 0 || index >= m_count )
				{
					throw new ArgumentOutOfRangeException("index", (object) index, "The requested index is out of bounds of the collection.");
				}
				m_list[index] = (DESCEntry) value;	
			}
		}

		public DESCEntry this[int index] 
		{ 
			get 
			{
				if ( index < 0 || index >= m_count )
				{
					throw new ArgumentOutOfRangeException("index", index, "The requested index is out of bounds of the collection.");
				}
				return m_list[index];	
			}
			set 
			{ 
				if ( index < 0 || index >= m_count )
				{
					throw new ArgumentOutOfRangeException("index", (object) index, "The requested index is out of bounds of the collection.");
				}
				m_list[index] = value;	
				// Fires only after an in-range replacement; Add, Insert, RemoveAt and Clear raise
				// CountChanged instead.
				OnItemChanged();
			}
		}

		public IEnumerator GetEnumerator()
		{
			return new EntryEnumerator(this);
		}

		int IList.Add(object item)
		{
			return -1;
		}

		/// <summary>
		/// Returns the count after adding, not the slot used: the first Add into an empty
		/// collection stores at index 0 and returns 1.
		/// </summary>
		public int Add(DESCEntry item)
		{
			// A full array is grown before the store, e.g. the eleventh Add doubles capacity from
			// 10 to 20.
			if ( m_count == m_size )
			{
				this.Expand();
			}
			m_list[m_count] = item;
			m_count++;
			OnCountChanged();
			return m_count;
		}

		bool IList.Contains(object item)
		{
			return false;
		}

		/// <summary>
		/// Calls Equals on item, so a null item throws NullReferenceException once any entry
		/// exists; DESCEntry does not override Equals, so matching is by reference.
		/// </summary>
		public bool Contains(DESCEntry item)
		{
			for ( int x = 0; x < m_count; x++)
			{
				if ( item.Equals( m_list[x]) )
				{
					return true;
				}
			}
			return false;
		}

		int IList.IndexOf(object item)
		{
			return -1;
		}

		public int IndexOf(DESCEntry item)
		{
			// Limiting the search to the first m_count slots keeps unused trailing slots from
			// matching; returns -1 when absent.
			return Array.IndexOf(m_list, item, 0, m_count);
		}

		void IList.Remove(object item)
		{
		}

		public void Remove(DESCEntry item)
		{
			// An absent item yields -1, which RemoveAt rejects with ArgumentOutOfRangeException.
			this.RemoveAt(this.IndexOf(item));
		}

		public void RemoveAt(int index)
		{
			if ( index < 0 || index >= m_count )
			{
				throw new ArgumentOutOfRangeException("index", (object) index, "The requested index is out of bounds of the collection.");
			}
			// Builds a fresh array of the same capacity, copying entries before index and shifting
			// later ones down one: with count 3, removing index 1 copies old [0], then old [2]
			// into slot 1.
			DESCEntry[] tmp_list = new DESCEntry[m_size];
			Array.Copy( m_list, 0, tmp_list, 0, index);
			Array.Copy( m_list, index+1, tmp_list, index, m_count-index-1);
			m_list = tmp_list;
			m_count--;
			// The vacated last slot (slot 2 in that example) gets a new Blank entry.
			m_list[m_count] = DESCEntry.Blank;
			OnCountChanged();
		}

		void IList.Insert(int index, object item)
		{
		}

		/// <summary>
		/// index may be from 0 to Count; an index equal to Count appends. Expand runs first so the
		/// new array has room for count plus one.
		/// </summary>
		public void Insert(int index, DESCEntry item)
		{
			if ( index < 0 || index > m_count )
			{
				throw new ArgumentOutOfRangeException("index", (object) index, "The requested index is out of bounds of the collection.");
			}
			if ( m_count == m_size )
			{
				this.Expand();
			}
			// Same split copy as RemoveAt but shifted up: with count 3, inserting at 1 puts item
			// in slot 1 and old [1], [2] into [2], [3].
			DESCEntry[] tmp_list = new DESCEntry[m_size];
			Array.Copy( m_list, 0, tmp_list, 0, index);
			tmp_list[index] = item;
			Array.Copy( m_list, index, tmp_list, index+1, m_count-index);
			m_list = tmp_list;
			m_count++;
			OnCountChanged();
		}

		public void CopyTo(Array array, int index)
		{
			throw new NotSupportedException("This feature is not supported on DESCEntryCollection instances.");
		}

		public void Clear()
		{
			// Keeps the current capacity; only the entries are dropped.
			this.m_list = new DESCEntry[m_size];
			m_count = 0;
			OnCountChanged();
		}

		public void TrimToSize()
		{
			// Capacity becomes exactly the count, which may be 0; Expand handles growing from
			// there.
			this.Collapse();
		}

		internal event System.EventHandler CountChanged;
		private void OnCountChanged()
		{
			if(CountChanged != null)
				CountChanged(this,null);
		}

		internal event System.EventHandler ItemChanged;
		private void OnItemChanged()
		{
			if(ItemChanged != null)
				ItemChanged(this,null);
		}

		private void Expand()
		{
			// Math.Max lets a capacity of 0, left by TrimToSize on an empty collection, grow to 1
			// instead of staying 0.
			m_size = Math.Max(m_size * 2, 1);
			DESCEntry[] tmp_list = new DESCEntry[m_size];
			Array.Copy( m_list, 0, tmp_list, 0, m_count);
			m_list = tmp_list;
		}

		private void Collapse()
		{
			m_size = m_count;
			DESCEntry[] tmp_list = new DESCEntry[m_size];
			Array.Copy( m_list, 0, tmp_list, 0, m_count);
			m_list = tmp_list;
		}

		#region ICloneable Members

		public object Clone()
		{
			// Shallow copy: the clone has its own array but shares the same DESCEntry objects, and
			// starts with no event subscribers.
			DESCEntryCollection ret = new DESCEntryCollection();
			ret.m_count = this.m_count;
			ret.m_size = this.m_size;
			ret.m_list = new DESCEntry[m_size];
			Array.Copy( this.m_list, 0, ret.m_list, 0, m_count);
			return ret;
		}

		#endregion
	}
	
	#endregion

	#region DESCHeader

	/// <summary>
	/// The fixed part is 19 bytes (2+2+4+4+1+1+1+4), followed by two strings, each a 4-byte length
	/// and that many bytes.
	/// </summary>
	public class DESCHeader
	{
		#region Fields

		public ushort WUnk1;
		public ushort WUnk2;
		public int LotWidth;
		public int LotDepth;
		public byte LotType;
		public byte BUnk1;
		public byte BUnk2;
		public uint IUnk;
		public int Name1Len;
		public string Name1;
		public int Name2Len;
		public string Name2;

		#endregion	
	
		public static DESCHeader Blank
		{
			get
			{
				DESCHeader ret = new DESCHeader();
				ret.WUnk1 = 0;
				ret.WUnk2 = 0;
				ret.LotWidth = 0;
				ret.LotDepth = 0;
				ret.LotType = 0;
				ret.BUnk1 = 0;
				ret.BUnk2 = 0;
				ret.IUnk = 0;
				ret.Name1Len = 0;
				ret.Name1 = "";
				ret.Name2Len = 0;
				ret.Name2 = "";
				return ret;
			}
		}

		/// <summary>
		/// Example: names "ab" and "" advance pos by 19+4+2+4 = 29. A zero or negative length reads
		/// no chars but still consumes its 4 prefix bytes; running past the array end throws.
		/// </summary>
		public static DESCHeader Load(byte[] data, ref int pos)
		{
			// Starting from Blank makes Name1 and Name2 empty strings, so the loops below can
			// append to them with +=.
			DESCHeader ret = DESCHeader.Blank;

			ret.WUnk1 = BitConverter.ToUInt16(data, pos);
			pos += 2;
			ret.WUnk2 = BitConverter.ToUInt16(data, pos);
			pos += 2;
			ret.LotWidth = BitConverter.ToInt32(data, pos);
			pos += 4;
			ret.LotDepth = BitConverter.ToInt32(data, pos);
			pos += 4;
			ret.LotType = data[pos];
			pos += 1;
			ret.BUnk1 = data[pos];
			pos += 1;
			ret.BUnk2 = data[pos];
			pos += 1;
			ret.IUnk = BitConverter.ToUInt32(data, pos);
			pos += 4;
			ret.Name1Len = BitConverter.ToInt32(data, pos);
			pos += 4;
			for ( int x=0; x<ret.Name1Len; x++ )
			{
				// Each byte becomes the char with the same code, the reverse of Save's Latin-1
				// encoding.
				ret.Name1 += (char) data[pos];
				pos += 1;
			}
			ret.Name2Len = BitConverter.ToInt32(data, pos);
			pos += 4;
			for ( int x=0; x<ret.Name2Len; x++ )
			{
				ret.Name2 += (char) data[pos];
				pos += 1;
			}
			return ret;
		}

		/// <summary>
		/// Writes the 19 fixed bytes in Load's order; Name1 and Name2 must not be null, since their
		/// Length is read.
		/// </summary>
		public static void Save(BinaryWriter bw, DESCHeader header)
		{
			bw.Write(header.WUnk1);
			bw.Write(header.WUnk2);
			bw.Write(header.LotWidth);
			bw.Write(header.LotDepth);
			bw.Write(header.LotType);
			bw.Write(header.BUnk1);
			bw.Write(header.BUnk2);
			bw.Write(header.IUnk);
			// The length is refreshed from the string, overwriting any Name1Len a caller set.
			// Latin-1 gives one byte per char, matching Load, which keeps the prefix equal to the bytes written.
			header.Name1Len = header.Name1.Length;
			bw.Write(header.Name1Len);
			// A zero length writes only the prefix, matching Load, whose loop then reads nothing.
			if (header.Name1Len!=0)
				bw.Write(Encoding.GetEncoding("iso-8859-1").GetBytes( header.Name1));
			header.Name2Len = header.Name2.Length;
			bw.Write(header.Name2Len);
			if (header.Name2Len!=0)
				bw.Write(Encoding.GetEncoding("iso-8859-1").GetBytes( header.Name2));
		}
	}

	#endregion

	#region DESCEntry

	/// <summary>
	/// One 4-byte float per entry; Load advances pos by exactly 4.
	/// </summary>
	public class DESCEntry
	{
		#region Fields

		public float FUnk;

		#endregion

	
		public static DESCEntry Blank
		{
			get
			{
				DESCEntry ret = new DESCEntry();
				ret.FUnk = 0;
				return ret;
			}
		}

		public static DESCEntry Load(byte[] data, ref int pos)
		{
			DESCEntry ret = DESCEntry.Blank;

			ret.FUnk = BitConverter.ToSingle(data, pos);
			pos += 4;
			
			return ret;
		}

		public static void Save(BinaryWriter bw, DESCEntry entry)
		{
			bw.Write(entry.FUnk);
		}
	}

	#endregion

	#region DESCFooter

	/// <summary>
	/// Layout is four 4-byte values (uint, uint, float, uint), a byte, a length-prefixed texture
	/// string, then a final byte: 22 bytes plus the string length, so "abc" takes 25.
	/// </summary>
	public class DESCFooter
	{
		#region Fields

		public uint IUnk1;
		public uint IUnk2;
		public float FUnk;
		public uint IUnk3;
		public byte BUnk1;
		public int TextureLen;
		public string Texture;
		public byte BUnk2;

		#endregion

		public static DESCFooter Blank
		{
			get
			{
				DESCFooter ret = new DESCFooter();
				ret.IUnk1 = 0;
				ret.IUnk2 = 0;
				ret.FUnk = 0;
				ret.IUnk3 = 0;
				ret.BUnk1 = 0;
				ret.TextureLen = 0;
				ret.Texture = "";
				ret.BUnk2 = 0;
				return ret;
			}
		}

		public static DESCFooter Load(byte[] data, ref int pos)
		{
			DESCFooter ret = DESCFooter.Blank;

			ret.IUnk1 = BitConverter.ToUInt32(data, pos);
			pos += 4;
			ret.IUnk2 = BitConverter.ToUInt32(data, pos);
			pos += 4;
			ret.FUnk = BitConverter.ToSingle(data, pos);
			pos += 4;
			
			ret.IUnk3 = BitConverter.ToUInt32(data, pos);
			pos += 4;
			ret.BUnk1 = data[pos];
			pos += 1;
			ret.TextureLen = BitConverter.ToInt32(data, pos);
			pos += 4;
			for ( int x=0; x<ret.TextureLen; x++ )
			{
				ret.Texture += (char) data[pos];
				pos += 1;
			}
			// This byte sits after the string bytes, so where it is read depends on TextureLen.
			ret.BUnk2 = data[pos];
			pos += 1;
			
			return ret;
		}

		public static void Save(BinaryWriter bw, DESCFooter footer)
		{
			bw.Write(footer.IUnk1);
			bw.Write(footer.IUnk2);
			bw.Write(footer.FUnk);
			bw.Write(footer.IUnk3);
			bw.Write(footer.BUnk1);
			// As in DESCHeader.Save, the prefix is recomputed from Texture, which must not be
			// null.
			footer.TextureLen = footer.Texture.Length;
			bw.Write(footer.TextureLen);
			if (footer.TextureLen!=0)
				bw.Write(Encoding.GetEncoding("iso-8859-1").GetBytes( footer.Texture));
			bw.Write(footer.BUnk2);
		}
	}

	#endregion

}
