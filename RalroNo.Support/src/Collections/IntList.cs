using System;
using System.Collections;
namespace RalroNo.Support.Collections
{
	/// <summary>
	/// Growable list of ints with the same growth rule as the other lists; unlike them, SyncRoot
	/// returns the list itself.
	/// </summary>
	public class IntList : IList
	{
		private int[] m_list;
		private int m_count;
		private int m_capacity;
		public IntList()
		{
			m_capacity = 10;
			m_list = new int[m_capacity];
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
				// Only a boxed int passes; other numeric types are rejected even when their value
				// would fit.
				if( value.GetType() != typeof(int) )
					throw new InvalidCastException("The value must be a uint.");

				m_list[index] = (int) value;
			}
		}

		public void RemoveAt(int index)
		{
			if( index < 0 || index >= m_count )
				throw new IndexOutOfRangeException("The index is out of bounds. Must be >= 0 and < Count.");
			
			// Removal always copies into a fresh array of the current capacity, which never
			// shrinks.
			int[] copy = new int[m_capacity];
			Array.Copy(m_list, 0, copy, 0, index);
			// Shifts the items after the removed slot left by one; with count 3 and index 0 that
			// moves 2 items.
			Array.Copy(m_list, index+1, copy, index, m_count - index - 1);
			m_list = copy;
			m_count--;
		}

		void System.Collections.IList.Insert(int index, object value)
		{
			if( value.GetType() != typeof(int) )
				throw new InvalidCastException("The value is not a uint.");
			Insert(index, (int) value);
		}

		void System.Collections.IList.Remove(object value)
		{
			if( value.GetType() != typeof(int) )
				throw new InvalidCastException("The value is not a uint.");
			Remove((int) value);
		}

		bool System.Collections.IList.Contains(object value)
		{
			if( value.GetType() != typeof(int) )
				throw new InvalidCastException("The value is not a uint.");
			return Contains((int) value);
		}

		public void Clear()
		{
			m_count = 0;
		}

		int System.Collections.IList.IndexOf(object value)
		{
			if( value.GetType() != typeof(int) )
				throw new InvalidCastException("The value is not a uint.");
			return IndexOf((int) value);
		}

		int System.Collections.IList.Add(object value)
		{
			if( value.GetType() != typeof(int) )
				throw new InvalidCastException("The value is not a uint.");
			return Add((int) value);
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
		/// The index is the destination offset in the array; all items are copied from the start
		/// of the list.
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
				return this;
			}
		}

		#endregion

		#region IEnumerable Members

		public IEnumerator GetEnumerator()
		{
			return null;
		}

		#endregion

		public int this[int index]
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

		/// <summary>
		/// Adds a value to the IntList.
		/// </summary>
		/// <param name="value">The new value.</param>
		/// <returns></returns>
		public int Add(int value)
		{
			Expand();
			m_list[m_count] = value;
			m_count++;
			return m_count - 1;
		}

		/// <summary>
		/// Removes the given value from the IntList, if it exists.
		/// </summary>
		/// <param name="value">The value to remove.</param>
		public void Remove(int value)
		{
			for(int i = 0; i < m_count; i++)
				if( m_list[i] == value )
				{
					this.RemoveAt(i);
					break;
				}
		}

		/// <summary>
		/// Returns the index of the given value.
		/// </summary>
		/// <param name="value">The value to search for.</param>
		/// <returns></returns>
		public int IndexOf(int value)
		{
			for(int i = 0; i < m_count; i++)
				if( m_list[i] == value )
					return i;
			return -1;
		}

		/// <summary>
		/// Determines if the IntList contains the given value.
		/// </summary>
		/// <param name="value">The value to search for.</param>
		/// <returns></returns>
		public bool Contains(int value)
		{
			if( this.IndexOf(value) >= 0 )
				return true;
			return false;
		}

		/// <summary>
		/// Inserts the given value at the given index.
		/// </summary>
		/// <param name="index">The index.</param>
		/// <param name="value">The value to insert.</param>
		public void Insert(int index, int value)
		{
			// Positions from 0 to Count: an index equal to Count appends.
			if( index < 0 || index > m_count )
				throw new IndexOutOfRangeException("The index is out of bounds. Must be >= 0 and <= Count.");
			// Expand runs before the copy so the new array fits m_count + 1 items.
			Expand();
			int[] copy = new int[m_capacity];
			Array.Copy(m_list, 0, copy, 0, index);
			copy[index] = value;
			// Moves the block starting at index one slot right to open the gap filled above.
			Array.Copy(m_list, index, copy, index+1, m_count - index);
			m_list = copy;
			m_count++;
		}

		private void Expand()
		{
			// Doubling at exact fullness keeps Add at amortised constant cost; capacity goes 10,
			// 20, 40.
			if( m_count == m_capacity )
			{
				m_capacity *= 2;
				int[] copy = new int[m_capacity];
				Array.Copy(m_list, 0, copy, 0, m_count);
				m_list = copy;
			}
		}
	}
}
