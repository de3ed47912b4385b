/*
 * Stores Part12 records in insertion order inside an array that starts at ten slots and grows on
 * demand, with the live items occupying its first m_count slots. Load reads an Int32 count and
 * then that many records, appending each through Add. Save emits the count followed by each live
 * record, so Save output can be read back by Load. Add, Insert and RemoveAt raise CountChanged,
 * and the typed indexer setter raises ItemChanged. The nested enumerator records the count when
 * created and throws when the count no longer matches, so a foreach over the list fails if items
 * are added or removed meanwhile.
 */
using System;
using System.Collections;
using System.IO;

namespace RalroNo.Types.TS2
{
	public class Part12Collection : System.Collections.IList, System.ICloneable
	{
		Part12[] m_list;
		internal event System.EventHandler CountChanged;
		internal event System.EventHandler ItemChanged;
		/// <summary>
		/// How many slots hold live items; Add writes at this position.
		/// </summary>
		int m_count = 0;
		/// <summary>
		/// Allocated length of m_list; Expand runs when m_count reaches it.
		/// </summary>
		int m_size = 0;

		public Part12Collection()
		{
			m_list = new Part12[10];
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
				return;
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

		object System.Collections.IList.this[int index]
		{
			get
			{
				if (index < 0 || index >= m_count)
					throw new ArgumentOutOfRangeException("index", index, "The requested index is out of bounds of the collection.");
				return (object)m_list[index];
			}
			set
			{
				if (index < 0 || index >= m_count)
					throw new ArgumentOutOfRangeException("index", index, "The requested index is out of bounds of the collection.");
				m_list[index] = (Part12)value;
			}
		}

		public Part12 this[int index]
		{
			get
			{
				// Valid indexes are 0 to m_count - 1 regardless of spare capacity.
				if (index < 0 || index >= m_count)
					throw new ArgumentOutOfRangeException("index", index, "The requested index is out of bounds of the collection.");
				return m_list[index];
			}
			set
			{
				if (index < 0 || index >= m_count)
					throw new ArgumentOutOfRangeException("index", index, "The requested index is out of bounds of the collection.");
				m_list[index] = value;
				// This typed setter alone raises ItemChanged; because the count is unchanged,
				// enumerators stay valid.
				OnItemChanged();
			}
		}

		#region IEnumerator & IEnumerable
		/// <summary>
		/// see <see cref="IEnumerable"/>
		/// </summary>
		/// <returns></returns>
		public IEnumerator GetEnumerator()
		{
			return new Part12Collection.RecordEnumerator(this);
		}

		int System.Collections.IList.Add(object item)
		{
			return -1;
		}

		bool System.Collections.IList.Contains(object item)
		{
			return false;
		}

		int System.Collections.IList.IndexOf(object item)
		{
			return -1;
		}

		void System.Collections.IList.Remove(object item)
		{
		}

		void System.Collections.IList.Insert(int index, object item)
		{
		}
		#endregion

		internal void Load(BinaryReader br)
		{
			int c;

			// Records are appended to existing contents; a count of zero or less reads no records.
			c = br.ReadInt32();
			for (int i=0;i<c;i++)
			{
				Part12 part12 = new Part12();
				part12.Load(br);
				// Each Add may grow the array and raises CountChanged.
				this.Add(part12);
			}
		}

		internal void Save(BinaryWriter bw)
		{
			// The leading count tells Load how many records follow.
			bw.Write(m_count);
			for (int i = 0; i < m_count; i++)
				m_list[i].Save(bw);
		}
		public int Add(Part12 item)
		{
			// When full, Expand grows the array before the write, e.g. from 10 to 20.
			if (m_count == m_size)
				this.Expand();
			m_list[m_count] = item;
			m_count++;
			OnCountChanged();
			// The value returned is the count after adding, so the first item gives 1.
			return m_count;
		}

		public bool Contains(Part12 item)
		{
			// Relies on item.Equals, so item cannot be null; spare slots are skipped.
			for (int i = 0; i < m_count; i++)
				if (item.Equals(m_list[i]))
					return true;

			return false;
		}

		public int IndexOf(Part12 item)
		{
			return Array.IndexOf(m_list, item, 0, m_count);
		}

		public void Remove(Part12 item)
		{
			// A missing item yields -1, and RemoveAt then throws ArgumentOutOfRangeException.
			int idx = this.IndexOf(item);
			this.RemoveAt(idx);
		}

		public void RemoveAt(int index)
		{
			if (index < 0 || index >= m_count)
				throw new ArgumentOutOfRangeException("index", index, "The requested index is out of bounds of the collection.");
			Part12[] temp = new Part12[m_size];
			Array.Copy(m_list, 0, temp, 0, index);
			// Closes the gap at index; for 4 items and index 1, one item is copied in front and
			// two behind.
			Array.Copy(m_list, index+1, temp, index, m_count - index-1);
			m_list = temp;
			m_count--;
			m_list[m_count] = Part12.Blank;
			OnCountChanged();
		}

		public void Insert(int index, Part12 item)
		{
			// Allowing index == m_count lets Insert append.
			if (index < 0 || index > m_count)
				throw new ArgumentOutOfRangeException("index", index, "The requested index is out of bounds of the collection.");

			// Expanding first ensures the new array holds m_count + 1 items.
			if (m_count == m_size)
				this.Expand();
			Part12[] temp = new Part12[m_size];
			Array.Copy(m_list, 0, temp, 0, index);
			temp[index] = item;
			// Tail moves up one place; with 3 items, Insert(1, x) produces old0, x, old1, old2.
			Array.Copy(m_list, index, temp, index + 1, m_count - index);
			m_list = temp;
			m_count++;
			OnCountChanged();
		}

		public void CopyTo(Array array, int index)
		{
			throw new NotSupportedException("This feature is not supported on Part12Collection instances.");
		}

		public void Clear()
		{
			// Capacity is retained.
			m_list = new Part12[m_size];
			m_count = 0;
		}

		public void TrimToSize()
		{
			Collapse();
		}
		private void OnCountChanged()
		{
			if (CountChanged != null)
				CountChanged(this, null);
		}
		private void OnItemChanged()
		{
			if (ItemChanged != null)
				ItemChanged(this, null);
		}

		// Private helper functions
		private void Expand()
		{
			// Doubles the capacity but never below m_count + 1; after TrimToSize on an empty list
			// m_size is 0, and Max(0, 1) gives room for one item.
			m_size = Math.Max(m_size << 1, m_count + 1);
			Part12[] temp = new Part12[m_size];
			Array.Copy(m_list, 0, temp, 0, m_count);
			m_list = temp;
		}

		private void Collapse()
		{
			// Capacity shrinks to the count, so the next Add expands again.
			m_size = m_count;
			Part12[] temp = new Part12[m_size];
			Array.Copy(m_list, 0, temp, 0, m_count);
			m_list = temp;
        }
        /// <summary>
        /// The ICloneable interface allows the developer to clone this array and all the items in it into a new object.
        /// </summary>
        /// <returns></returns>
        public object Clone()
        {
            Part12Collection part12Col = new Part12Collection();
            part12Col.m_count = this.m_count;
            part12Col.m_size = this.m_size;
            part12Col.m_list = new Part12[this.m_size];
            // Only live slots are copied into a new array with the same capacity, so adding to or
            // removing from the clone leaves this list untouched; event handlers are not copied.
            Array.Copy(this.m_list, 0, part12Col.m_list, 0, this.m_count);
            return part12Col;
        }

		/// <summary>
		/// An enumerator to allow us to enumerate all the items in the collection.
		/// </summary>
		private class RecordEnumerator : IEnumerator
		{
			private Part12Collection currentRecord;
			private int index;
			private int count;
			internal RecordEnumerator(Part12Collection currentRecord)
			{
				this.currentRecord = currentRecord;
				// Used by MoveNext and Reset to detect a changed count.
				this.count = currentRecord.m_count;
				this.index = -1;
			}

			public bool MoveNext()
			{
				if (count != currentRecord.m_count)
					throw new InvalidOperationException("collection count has changed");
				else
				{
					// False is returned once index reaches the count, with index left at m_count.
					this.index++;
					if (this.index < currentRecord.m_count)
						return true;
					else
						return false;
				}
			}

			public void Reset()
			{
				if (count != currentRecord.m_count)
					throw new InvalidOperationException("collection count has changed");
				this.index = -1;
			}

			public object Current
			{
				get
				{
					if (this.index == -1)
						throw new InvalidOperationException("invalid index");
					// Reads through the checked indexer, so Current past the end throws
					// ArgumentOutOfRangeException.
					return currentRecord[index];
				}
			}
		}
	}
}
