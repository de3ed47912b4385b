using System;
using System.Collections;

namespace RalroNo.Plugins.TS2.Charred
{
	/// <summary>
	/// This collection contains a list of all of the semesters available.
	/// A college Major will then load these classes in sequentially, starting at the first.
	/// </summary>
	public class SemesterCollection : IList, ICloneable
	{
		/// <summary>
		/// Slots from m_count up to m_size are spare capacity and are never returned by the
		/// indexers or the enumerator.
		/// </summary>
		private Semester[] m_list;
		private int m_count = 0;
		private int m_size = 0;

		internal event EventHandler CountChanged;
		internal event EventHandler ItemChanged;

		/// <summary>Initializes an empty collection.</summary>
		public SemesterCollection()
		{
			// Starts with room for 10 items; Add doubles it when full.
			m_list = new Semester[10];
			m_size = 10;
			m_count = 0;
		}

		/// <summary>Will always return false.</summary>
		public bool IsFixedSize
		{
			get{ return false; }
		}
		/// <summary>Whether access to the collection can be multi-threaded.</summary>
		public bool IsSynchronized
		{
			get{ return false; }
		}
		/// <summary>Returns the number of items in the collection.</summary>
		public int Count
		{
			get{ return m_count; }
		}
		/// <summary>The maximum number of items the collection can currently maintain.</summary>
		public int Capacity
		{
			get{ return m_size; }
			// Assignments are ignored; capacity only changes through Add, Insert and TrimToSize.
			set {}
		}
		/// <summary>Whether the collection can be modified.</summary>
		public bool IsReadOnly
		{
			get{ return false; }
		}
		/// <summary>Returns the collection.</summary>
		public object SyncRoot
		{
			get{ return this; }
		}
		/// <summary>Provides an integer indexer for Items in the collection.</summary>
		object IList.this[int index]
		{
			get
			{
				if(index < 0 || index >= m_count)
					throw new ArgumentOutOfRangeException("index", index,
						"The requested index is out of bounds of the collection.");
				return m_list[index];
			}
			set
			{
				// Unlike the typed indexer, this setter raises no ItemChanged. A value that is not
				// a Semester throws InvalidCastException.
				if(index < 0 || index >= m_count)
					throw new ArgumentOutOfRangeException("index", index, 
						"The requested index is out of bounds of the collection.");
				m_list[index] = (Semester)value;
			}
		}
		/// <summary>Provides an integer indexer for Items in the collection.</summary>
		public Semester this[int index]
		{
			get
			{
				if(index < 0 || index >= m_count)
					throw new ArgumentOutOfRangeException("index", index,
						"The requested index is out of bounds of the collection.");
				return m_list[index];
			}
			set
			{
				if(index < 0 || index >= m_count)
					throw new ArgumentOutOfRangeException("index", index, 
						"The requested index is out of bounds of the collection.");
				m_list[index] = value;
				OnItemChanged();
			}
		}

		/// <summary>Gets an IEnumerator for the collection.</summary>
		public IEnumerator GetEnumerator()
		{
			return new EntryEnumerator(this);
		}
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
		void IList.Insert(int index, object item)
		{
		}
		/// <summary>Added a Semester to the collection.</summary>
		/// <param name="item">An existing Semester object.</param>
		/// <returns>The new count of the collection.</returns>
		public int Add(Semester item)
		{
			// Returns the new count, not the index: the first Add returns 1. Raises CountChanged.
			if(m_count == m_size) Expand();
			m_list[m_count] = item;
			m_count++;
			OnCountChanged();
			return m_count;
		}
		/// <summary>Checks for the given Semester in the collection.</summary>
		public bool Contains(Semester item)
		{
			for(int i=0; i<m_count; i++)
				if(item.Equals(m_list[i])) return true;
			return false;
		}
		/// <summary>Returns the index of the given Semester in the collection, or -1.</summary>
		public int IndexOf(Semester item)
		{
			// Also compares references, so a separate Semester with equal fields is not found.
			return Array.IndexOf(m_list, item, 0, m_count);
		}
		/// <summary>Removes the given item from the collection.</summary>
		/// <param name="item">An existing Semester in the collection.</param>
		public void Remove(Semester item)
		{
			// An item that is not present gives index -1, so RemoveAt throws
			// ArgumentOutOfRangeException.
			this.RemoveAt(this.IndexOf(item));
		}
		/// <summary>Removes the Semester at the given index.</summary>
		public void RemoveAt(int index)
		{
			if(index < 0 || index >= m_count)
				throw new ArgumentOutOfRangeException("index", index, 
					"The requested index is out of bounds of the collection.");
			// Copy the old array into a temp array
			Semester[] tmpList = new Semester[m_size];
			// Removing index 1 of 5 copies item 0, then moves items 2 to 4 into slots 1 to 3.
			Array.Copy(m_list, 0, tmpList, 0, index);
			Array.Copy(m_list, index + 1, tmpList, index, m_count - index - 1);
			// Reset the array and copy back
			m_list = tmpList;
			m_count--;
			m_list[m_count] = Semester.Blank;
			OnCountChanged();
		}
		/// <summary>Inserts a Semester into the collection at the given postion.</summary>
		public void Insert(int index, Semester item)
		{
			// index may be from 0 to Count; an index equal to Count appends.
			if(index < 0 || index > m_count)
				throw new ArgumentOutOfRangeException("index", index, 
					"The requested index is out of bounds of the collection.");
			// Grow first so the new array has room for the extra item.
			if(m_count == m_size)
				this.Expand();
			Semester[] tmpList = new Semester[m_size];
			Array.Copy(m_list, 0, tmpList, 0, index);
			tmpList[index] = item;
			// Inserting at 1 of 3 copies item 0, puts the new item at 1, and moves items 1 and 2
			// to slots 2 and 3.
			Array.Copy(m_list, index, tmpList, index + 1, m_count - index);
			m_list = tmpList;
			m_count++;
			OnCountChanged();
		}
		/// <summary>This is not supported and always throws.</summary>
		public void CopyTo(Array array, int index)
		{
			throw new System.NotSupportedException("This feature is not supported on SemesterCollection instances.");
		}
		/// <summary>Removes all Semesters in the collection.</summary>
		public void Clear()
		{
			// Capacity is kept; only the items are dropped.
			m_list = new Semester[m_size];
			m_count = 0;
			OnCountChanged();
		}
		/// <summary>Reduces the capacity of the collection down to the same size as the number of Semesters present.</summary>
		public void TrimToSize()
		{
			this.Collapse();
		}

		private void OnCountChanged()
		{
			if(CountChanged != null) this.CountChanged(this, null);
		}
		private void OnItemChanged()
		{
			if(ItemChanged != null) this.ItemChanged(this, null);
		}
		/// <summary>Doubles the internal size of the collection.</summary>
		private void Expand()
		{
			// Max with 1 keeps growth possible after TrimToSize on an empty collection: size 0
			// doubles to 0, so the size becomes 1 instead.
			m_size = Math.Max(m_size*2, 1);
			Semester[] tmpList = new Semester[m_size];
			Array.Copy(m_list, 0, tmpList, 0, m_count);
			m_list = tmpList;
		}
		/// <summary>Shrinks the internal size of the collection to the current count.</summary>
		private void Collapse()
		{
			// Leaves no spare slots, so the next Add expands.
			m_size = m_count;
			Semester[] tmpList = new Semester[m_size];
			Array.Copy(m_list, 0, tmpList, 0, m_count);
			m_list = tmpList;
		}
		/// <summary>Returns a shallow copy of the collection.</summary>
		public object Clone()
		{
			// Only the array is copied. Both collections hold the same Semester instances, so
			// editing one's fields shows in the other. Event handlers are not carried over.
			SemesterCollection clone = new SemesterCollection();
			clone.m_count = m_count;
			clone.m_size = m_size;
			clone.m_list = new Semester[m_size];
			Array.Copy(this.m_list, 0, clone.m_list, 0, m_count);
			return clone;
		}

		private class EntryEnumerator : IEnumerator
		{
			private SemesterCollection currentEntry;
			private int index;
			private int count;

			internal EntryEnumerator(SemesterCollection currentEntry)
			{
				this.currentEntry = currentEntry;
				// The count snapshot catches Add, Insert, Remove and Clear. It does not catch
				// replacement through the indexer, or a removal followed by an add.
				this.count = currentEntry.m_count;
				this.index = -1;
			}
			public bool MoveNext()
			{
				if(count != currentEntry.m_count)
					throw new InvalidOperationException("collection count has changed");
				index += 1;
				if(index < currentEntry.m_count)
					return true;
				return false;
			}
			public void Reset()
			{
				if(count != currentEntry.m_count)
					throw new InvalidOperationException("collection count has changed");
				index = -1;
			}
			public object Current
			{
				get
				{
					if(index == -1)
						throw new InvalidOperationException("invalid index");
					// Goes through the typed indexer, so reading Current after MoveNext has
					// returned false throws ArgumentOutOfRangeException.
					return currentEntry[index];
				}
			}

		}
	}
}
