/*
 * Keeps MADHeader values in a growable array: it starts with 10 slots and doubles whenever an Add
 * finds it full. Only the first m_count slots count as content. The indexer and the typed Add,
 * Contains, IndexOf, RemoveAt and Remove all work within that range. MADHeader is a value type
 * that Load reads from a byte array at a given offset, 24 bytes in all.
 */
#region Using Directives

using System;
using System.Collections;

#endregion

namespace RalroNo.Types.Global
{
	public class MADHeaderCollection : IList, ICloneable
	{
		/// <summary>
		/// Slots from m_count upward hold zeroed headers.
		/// </summary>
		private MADHeader[] m_list;
		private int m_count = 0;
		/// <summary>
		/// Always equal to m_list.Length.
		/// </summary>
		private int m_size = 0;

		public MADHeaderCollection ()
		{
			this.m_list = new MADHeader[10];
			this.m_size = 10;
			this.m_count = 0;
		}

		#region IList Members

		public bool IsFixedSize
		{
			get { return false; }
		}

		#endregion

		#region ICollection / ICloneable Members

		public bool IsSynchronized
		{
			get { return false; }
		}

		public int Count
		{
			get { return this.m_count; }
		}

		public int Capacity
		{
			get { return this.m_size; }
			set {}
		}
	
		public bool IsReadOnly
		{
			get { return false; }
		}

		public object SyncRoot
		{
			get { return this; }
		}

		#endregion

		#region IEnumerable Members

		public object this[int index]
		{
			get 
			{
				// Checked against Count, not Capacity, so unused slots can't be read even though
				// they are allocated.
				if( index < 0 || index >= this.m_count )
					throw new ArgumentOutOfRangeException("index", index, "The requested index is out of bounds of the collection." );

				return this.m_list[index]; 
			}
			set
			{
				if( index < 0 || index >= this.m_count )
					throw new ArgumentOutOfRangeException("index", index, "The requested index is out of bounds of the collection." );

				// MADHeader is a struct, so the value is written through a reference into the
				// array slot. A value of any other type makes the cast throw InvalidCastException.
				ref MADHeader mh = ref this.m_list[index];
				mh = (MADHeader)value; 
			}
		}

		public IEnumerator GetEnumerator()
		{
			return null;
		}

		#endregion

		#region IList Members

		int IList.Add(object item)
		{
			return -1;
		}

		bool IList.Contains(object item)
		{
			return false;
		}

		int IList.IndexOf(object item)
		{
			return -1;
		}

		void IList.Remove(object item)
		{
		}

		#endregion

		#region CollectionBase Members

		public int Add(MADHeader item)
		{
			// Capacity grows before the write. For example, the 11th Add to a 10-slot list expands
			// it to 20 and returns index 10.
			if (this.m_count == this.m_size)
				this.Expand ();

			this.m_list[this.m_count] = item;

			return this.m_count++;
		}

		public void CopyTo(Array array, int index)
		{
			throw new NotSupportedException("This feature is not supported on MADHeaderCollection instances.");
		}

		public bool Contains (MADHeader item)
		{
			// Struct Equals compares field by field, so a header matches any equal copy.
			for (int i = 0; i < this.m_count; i++)
				if (item.Equals (this.m_list[i]))
					return true;

			return false;
		}

		public void Clear ()
		{
			// Capacity stays the same; only the contents are dropped.
			this.m_list = new MADHeader[this.m_size];
			this.m_count = 0;
		}

		public int IndexOf(MADHeader item)
		{
			// The search is limited to the used slots and returns -1 when the item is absent.
			return Array.IndexOf(this.m_list, item, 0, this.m_count);
		}
		
		public void Insert(int index, Object item)
		{
		}

		public void RemoveAt(int index)
		{
			if (index < 0 || index >= this.m_count)
				throw new ArgumentOutOfRangeException("index", index, "The requested index is out of bounds of the collection." );

			// Example: with 5 items, removing index 1 leaves 4. Items 2 to 4 shift down to 1 to 3,
			// and slot 4 is reset to Blank.
			this.m_count--;

			if (index < this.m_count)
				Array.Copy (this.m_list, index + 1, this.m_list, index, this.m_count - index);

			this.m_list[this.m_count] = MADHeader.Blank;
		}

		public void Remove (MADHeader item)
		{
			// A missing item gives index -1, so RemoveAt throws ArgumentOutOfRangeException.
			this.RemoveAt (this.IndexOf(item));
		}

		public void TrimToSize ()
		{
			this.Collapse ();
		}
		#endregion

		#region ResizingStuff
		private void Expand ()
		{
			// Max keeps growth possible after TrimToSize has shrunk an empty list to 0 slots,
			// since doubling 0 would stay 0.
			this.m_size = Math.Max(this.m_size * 2, 1);
			
			MADHeader[] arr = new MADHeader[this.m_size];
			Array.Copy(this.m_list, 0, arr, 0, this.m_count);

			this.m_list = arr;
		}

		private void Collapse ()
		{
			// Shrinks capacity to exactly Count, so the next Add will expand again.
			this.m_size = this.m_count;

			MADHeader[] arr = new MADHeader[this.m_size];
			Array.Copy(this.m_list, 0, arr, 0, this.m_count);

			this.m_list = arr;
		}
		#endregion

		#region ICloneable Member
		public object Clone()
		{
			// The headers are struct values, so the copy is independent of this list.
			MADHeaderCollection x = new MADHeaderCollection();
			x.m_count = this.m_count;
			x.m_size = this.m_size;

			x.m_list = new MADHeader[this.m_size];
			Array.Copy(this.m_list, 0, x.m_list, 0, this.m_count);
			return x;
		}
		#endregion
	}

	public struct MADHeader
	{
		public char Type;

		public int Size;

		public int DUnk1;

		public ushort BufferSize;

		public short FrameDelay;

		public short Width;

		public short Height;

		public byte BUnk2;

		public byte BUnk3;

		public short WUnk4;

		public int HeaderPos;

		public int FirstBlock;

		/// <summary>
		/// Every field is zero, which is the same value as default(MADHeader).
		/// </summary>
		public static MADHeader Blank
		{
			get
			{
				return new MADHeader
					{ 
						Type		= '\0', 
						Size		= 0, 
						DUnk1		= 0, 
						BufferSize	= 0, 
						FrameDelay	= 0, 
						Width		= 0, 
						Height		= 0, 
						BUnk2		= 0, 
						BUnk3		= 0, 
						WUnk4		= 0						
					};
			}
		}

		public static MADHeader Load(byte[] data, int pos)
		{
			MADHeader ret = MADHeader.Blank;

			// Returns Blank unless more than 24 bytes follow pos, which covers the 24 bytes read
			// below.
			if ( (pos+24) < data.Length )
			{
				pos += 3; // skip "MAD"
				// The fourth byte becomes Type, which ToString appends to "MAD".
				ret.Type = (char)data[pos++];
				// BitConverter reads in the host machine's byte order.
				ret.Size = BitConverter.ToInt32(data, pos);
				pos += 4;
				ret.DUnk1 = BitConverter.ToInt32(data, pos);
				pos += 4;
				ret.BufferSize = BitConverter.ToUInt16(data, pos);
				pos += 2;
				ret.FrameDelay = BitConverter.ToInt16(data, pos);
				pos += 2;
				ret.Width = BitConverter.ToInt16(data, pos);
				pos += 2;
				ret.Height = BitConverter.ToInt16(data, pos);
				pos += 2;
				ret.BUnk2 = data[pos++];
				ret.BUnk3 = data[pos++];
				ret.WUnk4 = BitConverter.ToInt16(data, pos);
				// pos is a local copy, so the caller must advance its own offset past the header.
				pos += 2;
			}

			return ret;
		}

		public override string ToString()
		{
			return "MAD" + this.Type;
		}
	}
}
