/*
 * Stores bytes in a growable array and exposes them through the non-generic IList interface.
 * m_list holds the items, m_count says how many leading slots are in use, and m_capacity tracks
 * the array length. Add and Insert call Expand first, which doubles the array when it is full.
 * Insert and RemoveAt then build a fresh array of the current capacity around the affected index.
 * Each object-typed IList member checks that the boxed value is exactly a byte and forwards to its
 * typed counterpart, and Clear only resets the count.
 */
using System;
using System.Collections;
namespace RalroNo.Support.Collections
{
	public class ByteList : IList
	{
		private byte[] m_list;
		private int m_count;
		/// <summary>
		/// Kept equal to m_list.Length, and m_count never exceeds it, because Expand runs before
		/// every write that adds an item.
		/// </summary>
		private int m_capacity;
		public ByteList()
		{
			m_capacity = 10;
			m_list = new byte[m_capacity];
			m_count = 0;
		}

		#region IList Members

		public bool IsReadOnly
		{
			get
			{
				return false;
			}
		}

		public bool IsFixedSize
		{
			get
			{
				return false;
			}
		}

		object System.Collections.IList.this[int index]
		{
			get
			{
				if( index < 0 || index >= m_count )
					throw new IndexOutOfRangeException("The index is out of bounds. Must be >= 0 and < Count.");

				return (object) m_list[index];
			}
			set
			{
				if( index < 0 || index >= m_count )
					throw new IndexOutOfRangeException("The index is out of bounds. Must be >= 0 and < Count.");
				// The runtime type must be exactly byte: a boxed int 5 is rejected even though it
				// fits, and a null value fails on GetType with a NullReferenceException before any
				// cast.
				if( value.GetType() != typeof(byte) )
					throw new InvalidCastException("The value must be a byte.");

				m_list[index] = (byte) value;
			}
		}

		public void RemoveAt(int index)
		{
			if( index < 0 || index >= m_count )
				throw new IndexOutOfRangeException("The index is out of bounds. Must be >= 0 and < Count.");
			
			// Example: items [a,b,c,d] with index 1 copies [a] unchanged, then shifts the 2 items
			// c,d down one place, giving [a,c,d] with count 3.
			byte[] copy = new byte[m_capacity];
			Array.Copy(m_list, 0, copy, 0, index);
			Array.Copy(m_list, index+1, copy, index, m_count - index - 1);
			m_list = copy;
			m_count--;
		}

		void System.Collections.IList.Insert(int index, object value)
		{
			if( value.GetType() != typeof(byte) )
				throw new InvalidCastException("The value is not a byte.");
			Insert(index, (byte) value);
		}

		void System.Collections.IList.Remove(object value)
		{
			if( value.GetType() != typeof(byte) )
				throw new InvalidCastException("The value is not a byte.");
			Remove((byte) value);
		}

		bool System.Collections.IList.Contains(object value)
		{
			if( value.GetType() != typeof(byte) )
				throw new InvalidCastException("The value is not a byte.");
			return Contains((byte) value);
		}

		public void Clear()
		{
			// Old bytes stay in the array but lie past m_count, so the indexers reject them and
			// later Adds overwrite them.
			m_count = 0;
		}

		int System.Collections.IList.IndexOf(object value)
		{
			if( value.GetType() != typeof(byte) )
				throw new InvalidCastException("The value is not a byte.");
			return IndexOf((byte) value);
		}

		int System.Collections.IList.Add(object value)
		{
			if( value.GetType() != typeof(byte) )
				throw new InvalidCastException("The value is not a byte.");
			return Add((byte) value);
		}

		#endregion

		#region ICollection Members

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

		/// <summary>
		/// Copies all items into the target array, starting at the given index in that array.
		/// </summary>
		public void CopyTo(Array array, int index)
		{
			if( index < 0 )
				throw new IndexOutOfRangeException("The index is out of bounds. Must be >= 0.");
			System.Array.Copy(m_list, 0, array, index, m_count);
		}

		public object SyncRoot
		{
			get
			{
				return null;
			}
		}

		#endregion

		#region IEnumerable Members

		public IEnumerator GetEnumerator()
		{
			return null;
		}

		#endregion

		public byte this[int index]
		{
			get
			{
				if( index < 0 || index >= m_count )
					throw new IndexOutOfRangeException("The index is out of bounds. Must be >= 0 and < Count.");

				return m_list[index];
			}
			set
			{
				if( index < 0 || index >= m_count )
					throw new IndexOutOfRangeException("The index is out of bounds. Must be >= 0 and < Count.");

				m_list[index] = value;
			}
		}

		public int Add(byte value)
		{
			// Must come before the write, since when m_count equals the array length,
			// m_list[m_count] would be out of range.
			Expand();
			m_list[m_count] = value;
			m_count++;
			return m_count - 1;
		}

		/// <summary>
		/// Only the first matching byte is removed; if none matches, the list is left unchanged.
		/// </summary>
		public void Remove(byte value)
		{
			for(int i = 0; i < m_count; i++)
				if( m_list[i] == value )
				{
					this.RemoveAt(i);
					break;
				}
		}

		public int IndexOf(byte value)
		{
			for(int i = 0; i < m_count; i++)
				if( m_list[i] == value )
					return i;
			return -1;
		}

		/// <summary>
		/// Determines if the ByteList contains the given value.
		/// </summary>
		/// <param name="value">.</param>
		/// <returns></returns>
		public bool Contains(byte value)
		{
			if( this.IndexOf(value) >= 0 )
				return true;
			return false;
		}

		/// <summary>
		/// Index may be from 0 to Count; an index equal to Count appends.
		/// </summary>
		public void Insert(int index, byte value)
		{
			if( index < 0 || index > m_count )
				throw new IndexOutOfRangeException("The index is out of bounds. Must be >= 0 and <= Count.");
			// Growing first makes sure the new array built from m_capacity has room for count + 1
			// items. Example: [a,b,c] with x inserted at 1 gives [a,x,b,c].
			Expand();
			byte[] copy = new byte[m_capacity];
			Array.Copy(m_list, 0, copy, 0, index);
			copy[index] = value;
			Array.Copy(m_list, index, copy, index+1, m_count - index);
			m_list = copy;
			m_count++;
		}

		private void Expand()
		{
			if( m_count == m_capacity )
			{
				// Capacity goes 10, 20, 40 and so on; growth happens only when the array is
				// exactly full, which is enough because each call adds one item.
				m_capacity *= 2;
				byte[] copy = new byte[m_capacity];
				Array.Copy(m_list, 0, copy, 0, m_count);
				m_list = copy;
			}
		}
	}
}
