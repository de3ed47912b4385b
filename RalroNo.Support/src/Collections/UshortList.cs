using System;
using System.Collections;
namespace RalroNo.Support.Collections
{
	/// <summary>
	/// Growable list of ushort values; starts with 10 slots, doubles when full, and Clear leaves
	/// old values in the array.
	/// </summary>
	public class UShortList : IList
	{
		private ushort[] m_list;
		private int m_count;
		private int m_capacity;
		public UShortList()
		{
			m_capacity = 10;
			m_list = new ushort[m_capacity];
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
				// The exact-type test rejects boxed ints and shorts even when their values are in
				// the ushort range.
				if( value.GetType() != typeof(ushort) )
					throw new InvalidCastException("The value must be a ushort.");

				m_list[index] = (ushort) value;
			}
		}

		public void RemoveAt(int index)
		{
			if( index < 0 || index >= m_count )
				throw new IndexOutOfRangeException("The index is out of bounds. Must be >= 0 and < Count.");
			
			// Each removal allocates a new array of unchanged capacity instead of shifting in
			// place.
			ushort[] copy = new ushort[m_capacity];
			Array.Copy(m_list, 0, copy, 0, index);
			// Moves the m_count - index - 1 trailing items down one slot; for count 10 and index 0
			// that is 9 items.
			Array.Copy(m_list, index+1, copy, index, m_count - index - 1);
			m_list = copy;
			m_count--;
		}

		void System.Collections.IList.Insert(int index, object value)
		{
			if( value.GetType() != typeof(ushort) )
				throw new InvalidCastException("The value is not a ushort.");
			Insert(index, (ushort) value);
		}

		void System.Collections.IList.Remove(object value)
		{
			if( value.GetType() != typeof(ushort) )
				throw new InvalidCastException("The value is not a ushort.");
			Remove((ushort) value);
		}

		bool System.Collections.IList.Contains(object value)
		{
			if( value.GetType() != typeof(ushort) )
				throw new InvalidCastException("The value is not a ushort.");
			return Contains((ushort) value);
		}

		public void Clear()
		{
			m_count = 0;
		}

		int System.Collections.IList.IndexOf(object value)
		{
			if( value.GetType() != typeof(ushort) )
				throw new InvalidCastException("The value is not a ushort.");
			return IndexOf((ushort) value);
		}

		int System.Collections.IList.Add(object value)
		{
			if( value.GetType() != typeof(ushort) )
				throw new InvalidCastException("The value is not a ushort.");
			return Add((ushort) value);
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
		/// The index selects where writing starts in the target, and reading always begins at
		/// position 0 of this list; an empty list copies nothing.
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

		public ushort this[int index]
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
		/// Adds a value to the UShortList.
		/// </summary>
		/// <param name="value">The new value.</param>
		/// <returns></returns>
		public int Add(ushort value)
		{
			Expand();
			m_list[m_count] = value;
			m_count++;
			return m_count - 1;
		}

		/// <summary>
		/// Removes the given value from the UShortList, if it exists.
		/// </summary>
		/// <param name="value">The value to remove.</param>
		public void Remove(ushort value)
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
		public int IndexOf(ushort value)
		{
			for(int i = 0; i < m_count; i++)
				if( m_list[i] == value )
					return i;
			return -1;
		}

		/// <summary>
		/// Determines if the UShortList contains the given value.
		/// </summary>
		/// <param name="value">The value to search for.</param>
		/// <returns></returns>
		public bool Contains(ushort value)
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
		public void Insert(int index, ushort value)
		{
			// Positions from 0 to Count: an index equal to Count appends.
			if( index < 0 || index > m_count )
				throw new IndexOutOfRangeException("The index is out of bounds. Must be >= 0 and <= Count.");
			// Makes room first so the copy below has a slot for the extra element.
			Expand();
			ushort[] copy = new ushort[m_capacity];
			Array.Copy(m_list, 0, copy, 0, index);
			copy[index] = value;
			// Copies items from index onward one slot to the right, leaving the new value at
			// index.
			Array.Copy(m_list, index, copy, index+1, m_count - index);
			m_list = copy;
			m_count++;
		}

		private void Expand()
		{
			// Capacity doubles only when count reaches it, for example 10 becomes 20 on the
			// eleventh Add.
			if( m_count == m_capacity )
			{
				m_capacity *= 2;
				ushort[] copy = new ushort[m_capacity];
				Array.Copy(m_list, 0, copy, 0, m_count);
				m_list = copy;
			}
		}
	}
}
