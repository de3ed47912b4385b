/*
 * A growable, array-backed list of TGIEntry items. Add and Insert call Expand first, which doubles
 * the capacity when the array is full. Insert and RemoveAt build a fresh array of the current
 * capacity and copy the items around the affected index. Enumeration goes through a TGIEnumerator
 * built over the collection.
 */
using System;
using System.Collections;

namespace RalroNo.DBPF.IO
{
	public class TGICollection : IList
	{
		private TGIEntry[] m_list;
		/// <summary>
		/// m_size is the allocated capacity of m_list and m_count the number of slots in use; items
		/// live at indices 0 to m_count-1.
		/// </summary>
		private int m_size, m_count;

		#region Constructor
		public TGICollection()
		{
			m_count = 0;
			m_size = 5;
			m_list = new TGIEntry[5];	
		}
		#endregion

		#region IList Members

		public bool IsReadOnly
		{
			get { return false; }
		}

		object IList.this[int index]
		{
			get { return null; }
			set { }
		}

		public void RemoveAt(int index)
		{
			if( index > m_list.Length || index < 0 )
				throw new IndexOutOfRangeException("Index is out of bounds.");
	
			TGIEntry[] newlist = new TGIEntry[m_size];
			Array.Copy(m_list, 0, newlist, 0, index);
			// Shifts every item after index down one slot; for example, with 4 items and index 1,
			// item 0 is copied, then 2 items move from 2..3 to 1..2, and the count becomes 3.
			Array.Copy(m_list, index + 1, newlist, index, m_count - (index + 1));
			m_list = newlist;
			m_count--;
		}

		void IList.Insert(int index, object value)
		{
		}

		void IList.Remove(object value)
		{
		}

		bool IList.Contains(object value)
		{
			return false;
		}

		public void Clear()
		{
			m_list = new TGIEntry[m_size];
			m_count = 0;
		}

		int IList.IndexOf(object value)
		{
			return 0;
		}

		int IList.Add(object value)
		{
			return 0;
		}

		public bool IsFixedSize
		{
			get { return false; }
		}

		#endregion

		#region ICollection Members

		public bool IsSynchronized
		{
			get { return false; }
		}

		public int Count
		{
			get { return m_count; }
		}

		public void CopyTo(Array array, int index)
		{
			Array.Copy(m_list, 0, array, index, m_count);
		}

		public object SyncRoot
		{
			get { return null; }
		}

		#endregion

		#region IEnumerable Members

		public IEnumerator GetEnumerator()
		{
			return new TGIEnumerator(this);
		}

		#endregion

		#region Custom Code

		#region Indexer
		public TGIEntry this[int index]
		{
			get
			{
				return m_list[index];
			}
			set
			{
				// The setter silently ignores indices outside 0..m_count-1, while the getter reads
				// the array directly, so any index below the capacity returns a value.
				if(index >= 0 &&  index < m_count)
					m_list[index] = value;
			}
		}
		#endregion

		#region Add
		public int Add(TGIEntry item)
		{
			Expand();
			m_list[m_count] = item;
			m_count++;
			// Returns the index the item was stored at, which is the old count.
			return m_count - 1;
		}
		#endregion

		#region Insert
		public void Insert(int index, TGIEntry item)
		{
			// Expand runs first so that the new array of m_size slots has room for the extra item.
			Expand();
			
			if( index > m_list.Length || index < 0 )
				throw new IndexOutOfRangeException("Index is out of bounds.");

			TGIEntry[] newlist = new TGIEntry[m_size];
			Array.Copy(m_list, 0, newlist, 0, index);
			// Moves the items from index onward up one slot, leaving index free for the new item.
			Array.Copy(m_list, index, newlist, index + 1, m_count - index);
			newlist[index] = item;
			m_list = newlist;
			m_count++;
		}
		#endregion

		#region Remove
		public void Remove(TGIEntry item)
		{
			// TGIEntry.Empty is never searched for; passing it removes nothing.
			if(item != TGIEntry.Empty)
			{
				for( int i = 0; i < m_count; i++)
					if( m_list[i] == item)
					{
						RemoveAt(i);
						// Only the first match is removed.
						break;
					}
			}
		}
		#endregion

		#region Contains
		public bool Contains(TGIEntry item)
		{
			if(item != TGIEntry.Empty)
			{
				for( int i = 0; i < m_count; i++)
					if( m_list[i] == item)
						return true;
			}

			return false;
		}
		#endregion

		#region Expand
		private void Expand()
		{
			if(m_count == m_size)
			{
				// Doubles the capacity, for example from 5 to 10; Math.Max makes a capacity of 0
				// grow to 1.
				m_size = Math.Max(m_size * 2, 1);
				TGIEntry[] newlist = new TGIEntry[m_size];
				Array.Copy(m_list, 0, newlist, 0, m_count);
				m_list = newlist;
			}
		}
		#endregion

		#region Contract
		private void Contract()
		{
			m_size = m_count;
			TGIEntry[] newlist = new TGIEntry[m_size];
			if(m_size > 0)
				Array.Copy(m_list, 0, newlist, 0, m_count);
			m_list = newlist;
		}
		#endregion

		#endregion
	}
}
