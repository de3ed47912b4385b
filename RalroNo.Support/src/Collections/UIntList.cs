using System;
using System.Collections;
namespace RalroNo.Support.Collections
{
	/// <summary>
	/// Growable list of uint values, 10 slots at first and doubled when full; Clear keeps the old
	/// storage.
	/// </summary>
	public class UIntList : IList
	{
		private uint[] m_list;
		private int m_count;
		private int m_capacity;
		public UIntList()
		{
			m_capacity = 10;
			m_list = new uint[m_capacity];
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
				// A boxed int fails this check even for non-negative values, since the type must
				// be exactly uint.
				if( value.GetType() != typeof(uint) )
					throw new InvalidCastException("The value must be a uint.");

				m_list[index] = (uint) value;
			}
		}

		public void RemoveAt(int index)
		{
			if( index < 0 || index >= m_count )
				throw new IndexOutOfRangeException("The index is out of bounds. Must be >= 0 and < Count.");
			
			// Each removal allocates a new array of the same capacity.
			uint[] copy = new uint[m_capacity];
			Array.Copy(m_list, 0, copy, 0, index);
			// Copies the trailing m_count - index - 1 items down; removing the last item copies
			// none.
			Array.Copy(m_list, index+1, copy, index, m_count - index - 1);
			m_list = copy;
			m_count--;
		}

		void System.Collections.IList.Insert(int index, object value)
		{
			if( value.GetType() != typeof(uint) )
				throw new InvalidCastException("The value is not a uint.");
			Insert(index, (uint) value);
		}

		void System.Collections.IList.Remove(object value)
		{
			if( value.GetType() != typeof(uint) )
				throw new InvalidCastException("The value is not a uint.");
			Remove((uint) value);
		}

		bool System.Collections.IList.Contains(object value)
		{
			if( value.GetType() != typeof(uint) )
				throw new InvalidCastException("The value is not a uint.");
			return Contains((uint) value);
		}

		public void Clear()
		{
			m_count = 0;
		}

		int System.Collections.IList.IndexOf(object value)
		{
			if( value.GetType() != typeof(uint) )
				throw new InvalidCastException("The value is not a uint.");
			return IndexOf((uint) value);
		}

		int System.Collections.IList.Add(object value)
		{
			if( value.GetType() != typeof(uint) )
				throw new InvalidCastException("The value is not a uint.");
			return Add((uint) value);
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
		/// Copies every item of this list into the target, writing from the given index of the
		/// target; an empty list copies nothing.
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

		public uint this[int index]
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
		/// Adds a value to the UIntList.
		/// </summary>
		/// <param name="value">The new value.</param>
		/// <returns></returns>
		public int Add(uint value)
		{
			Expand();
			m_list[m_count] = value;
			m_count++;
			return m_count - 1;
		}

		/// <summary>
		/// Removes the given value from the UIntList, if it exists.
		/// </summary>
		/// <param name="value">The value to remove.</param>
		public void Remove(uint value)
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
		public int IndexOf(uint value)
		{
			for(int i = 0; i < m_count; i++)
				if( m_list[i] == value )
					return i;
			return -1;
		}

		/// <summary>
		/// Determines if the UIntList contains the given value.
		/// </summary>
		/// <param name="value">The value to search for.</param>
		/// <returns></returns>
		public bool Contains(uint value)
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
		public void Insert(int index, uint value)
		{
			// Positions from 0 to Count: an index equal to Count appends.
			if( index < 0 || index > m_count )
				throw new IndexOutOfRangeException("The index is out of bounds. Must be >= 0 and <= Count.");
			// Growing first gives the copied array room for one more element.
			Expand();
			uint[] copy = new uint[m_capacity];
			Array.Copy(m_list, 0, copy, 0, index);
			copy[index] = value;
			Array.Copy(m_list, index, copy, index+1, m_count - index);
			m_list = copy;
			m_count++;
		}

		private void Expand()
		{
			// Capacity doubles only when full, for example from 20 to 40 on the twenty-first Add.
			if( m_count == m_capacity )
			{
				m_capacity *= 2;
				uint[] copy = new uint[m_capacity];
				Array.Copy(m_list, 0, copy, 0, m_count);
				m_list = copy;
			}
		}
	}
}
