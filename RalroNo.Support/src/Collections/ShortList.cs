/*
 * Keeps 16-bit signed values in an array that grows on demand and presents them as a non-generic
 * IList. Three fields carry the state: the backing array, the number of live items from its start,
 * and its length. Adding or inserting first calls Expand, which doubles the array once every slot
 * is used. Insert and RemoveAt then copy into a new array of that length, opening or closing a gap
 * at the index. The IList members taking object accept only a boxed short, which they cast and
 * hand to the typed overload.
 */
using System;
using System.Collections;
namespace RalroNo.Support.Collections
{
	public class ShortList : IList
	{
		private short[] m_list;
		/// <summary>
		/// Items at positions 0 to m_count - 1 are the contents; after Clear, slots past that point
		/// still hold earlier values.
		/// </summary>
		private int m_count;
		private int m_capacity;
		public ShortList()
		{
			m_capacity = 10;
			m_list = new short[m_capacity];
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
				// Exact type match: a boxed int or ushort holding a small number is refused with
				// InvalidCastException, and null throws from GetType.
				if( value.GetType() != typeof(short) )
					throw new InvalidCastException("The value must be a short.");

				m_list[index] = (short) value;
			}
		}

		public void RemoveAt(int index)
		{
			if( index < 0 || index >= m_count )
				throw new IndexOutOfRangeException("The index is out of bounds. Must be >= 0 and < Count.");
			
			// Example: [5,6,7] with index 2 keeps 5 and 6 and copies zero items from past the
			// index, giving [5,6] and count 2.
			short[] copy = new short[m_capacity];
			Array.Copy(m_list, 0, copy, 0, index);
			Array.Copy(m_list, index+1, copy, index, m_count - index - 1);
			m_list = copy;
			m_count--;
		}

		void System.Collections.IList.Insert(int index, object value)
		{
			if( value.GetType() != typeof(short) )
				throw new InvalidCastException("The value is not a short.");
			Insert(index, (short) value);
		}

		void System.Collections.IList.Remove(object value)
		{
			if( value.GetType() != typeof(short) )
				throw new InvalidCastException("The value is not a short.");
			Remove((short) value);
		}

		bool System.Collections.IList.Contains(object value)
		{
			if( value.GetType() != typeof(short) )
				throw new InvalidCastException("The value is not a short.");
			return Contains((short) value);
		}

		public void Clear()
		{
			// Nothing is erased; the count alone decides what the indexers and searches can see.
			m_count = 0;
		}

		int System.Collections.IList.IndexOf(object value)
		{
			if( value.GetType() != typeof(short) )
				throw new InvalidCastException("The value is not a short.");
			return IndexOf((short) value);
		}

		int System.Collections.IList.Add(object value)
		{
			if( value.GetType() != typeof(short) )
				throw new InvalidCastException("The value is not a short.");
			return Add((short) value);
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
		/// The index is the position in the target where the first element is written; an empty
		/// list copies nothing.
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

		public short this[int index]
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

		public int Add(short value)
		{
			// Returns the position the value landed at, which is the count before the call.
			Expand();
			m_list[m_count] = value;
			m_count++;
			return m_count - 1;
		}

		public void Remove(short value)
		{
			// The linear scan stops at the first equal value, so any later duplicates stay.
			for(int i = 0; i < m_count; i++)
				if( m_list[i] == value )
				{
					this.RemoveAt(i);
					break;
				}
		}

		public int IndexOf(short value)
		{
			for(int i = 0; i < m_count; i++)
				if( m_list[i] == value )
					return i;
			// -1 means no match; Contains tests for a non-negative result.
			return -1;
		}

		/// <summary>
		/// Determines if the ShortList contains the given value.
		/// </summary>
		/// <param name="value">The value to search for.</param>
		/// <returns></returns>
		public bool Contains(short value)
		{
			if( this.IndexOf(value) >= 0 )
				return true;
			return false;
		}

		public void Insert(int index, short value)
		{
			// Positions from 0 to Count: an index equal to Count appends.
			if( index < 0 || index > m_count )
				throw new IndexOutOfRangeException("The index is out of bounds. Must be >= 0 and <= Count.");
			// The capacity check comes before the copy is sized, so the extra slot exists.
			// Example: [1,2] with index 2 copies both values, writes the new one at 2, and copies
			// nothing after it, which is an append.
			Expand();
			short[] copy = new short[m_capacity];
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
				// With doubling, ten Adds fill the starting array and the eleventh moves
				// everything to a 20-slot one.
				m_capacity *= 2;
				short[] copy = new short[m_capacity];
				Array.Copy(m_list, 0, copy, 0, m_count);
				m_list = copy;
			}
		}
	}
}
