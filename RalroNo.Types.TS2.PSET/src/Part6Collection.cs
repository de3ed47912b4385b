namespace RalroNo.Types.TS2
{

	using System;
	using System.Collections;
	using System.IO;
	using System.Xml.Serialization;

	/// <summary>
	/// Represents a collection of Part6 records
	/// </summary>
	public class Part6Collection : IList, ICloneable
	{
		/// <summary>
		/// Only the first m_count slots hold records; slots from m_count up to m_size are spare
		/// capacity.
		/// </summary>
		private Part6[] m_list;
		private int m_count = 0;
		private int m_size = 0;
		/// <summary>
		/// CountChanged is raised by Add, Insert, RemoveAt and each record Load appends;
		/// ItemChanged only by the typed indexer setter.
		/// </summary>
		internal event EventHandler CountChanged;
		internal event EventHandler ItemChanged;

		/// <summary>
		/// Constructs a new Part6Collection instance
		/// </summary>
		public Part6Collection()
		{
			// Starts with room for ten records; the array doubles whenever it fills.
			m_list = new Part6[10];
			m_size = 10;
			m_count = 0;
		}

		/// <summary>
		/// Determines whether this table is a fixed size table
		/// </summary>
		public bool IsFixedSize { get { return false; } }

		/// <summary>
		/// Determines whether this table supports multithreaded operations
		/// </summary>
		public bool IsSynchronized { get { return false; } }

		/// <summary>
		/// The number of indices held
		/// </summary>
		public int Count { get { return m_count; } }

		/// <summary>
		/// The number of allocated indices
		/// </summary>
		public int Capacity
		{
			get { return m_size; }
			set { return; }
		}

		/// <summary>
		/// Determines whether this table is a read-only table
		/// </summary>
		public bool IsReadOnly { get { return false; } }

		/// <summary>
		/// Consult SyncRoot if you plan on using this class in a
		/// multi-threaded environment
		/// </summary>
		public object SyncRoot { get { return this; } }

		object IList.this[int index]
		{
			get
			{
				if (index < 0 || index >= m_count)
				{
					throw new ArgumentOutOfRangeException("index", index,
						"The requested index is out of bounds of the collection.");
				}

				return m_list[index];
			}
			set
			{
				if (index < 0 || index >= m_count)
				{
					throw new ArgumentOutOfRangeException("index", index,
						"The requested index is out of bounds of the collection.");
				}

				// The cast throws InvalidCastException when the value is not a Part6.
				m_list[index] = (Part6)value;
			}
		}

		/// <summary>
		/// Accesses a zero-indexed Part6 record.
		/// Throws if the index is out of range.
		/// </summary>
		public Part6 this[int index]
		{
			get
			{
				if (index < 0 || index >= m_count)
				{
					throw new ArgumentOutOfRangeException("index", index,
						"The requested index is out of bounds of the collection.");
				}

				return m_list[index];
			}
			set
			{
				if (index < 0 || index >= m_count)
				{
					throw new ArgumentOutOfRangeException("index", index,
						"The requested index is out of bounds of the collection.");
				}

				m_list[index] = value;
				// Tells the owner a record was replaced; the count stays the same.
				OnItemChanged();
			}
		}

		/// <summary>
		/// Returns the enumerator for this collection.
		/// Enables support for foreach syntax.
		/// </summary>
		/// <returns>a collection enumerator</returns>
		public IEnumerator GetEnumerator()
		{
			return new RecordEnumerator(this);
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

		internal void Load(BinaryReader br)
		{
			// The block begins with a 32-bit record count; zero or a negative count reads no
			// records.
			int num = br.ReadInt32();
			for (int i = 0; i < num; i++)
			{
				Part6 tmp = new Part6();
				tmp.Load(br);
				// Records are appended after any already held, not put in their place.
				Add(tmp);
			}
		}

		internal void Save(BinaryWriter bw)
		{
			// Count first, then each record in index order, the same layout Load reads.
			bw.Write(m_count);
			for (int i = 0; i < m_count; i++)
			{
				m_list[i].Save(bw);
			}
		}

		/// <summary>
		/// Adds a Part6 record to the collection.
		/// </summary>
		/// <param name="item">The Part6 record to add</param>
		/// <returns>The new number of Part6 records within this collection</returns>
		public int Add(Part6 item)
		{
			// Grows first so the slot at m_count always exists before it is written.
			if (m_count == m_size)
			{
				Expand();
			}

			m_list[m_count] = item;

			m_count++;
			OnCountChanged();
			// Returns the new count, not an index; the added record sits at this value minus one.
			return m_count;
		}

		/// <summary>
		/// Determines whether the collection contains the specified Part6 object.
		/// </summary>
		/// <param name="item">The Part6 object to locate in the collection</param>
		/// <returns>True if the object is found, false otherwise.</returns>
		public bool Contains(Part6 item)
		{
			for (int i = 0; i < m_count; i++)
			{
				// Equality is decided by the given item's Equals, over the filled slots only.
				if (item.Equals(m_list[i]))
				{
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Gets the index of a given Part6 record.
		/// </summary>
		/// <param name="item">The Part6 record</param>
		/// <returns>The requested index of that record, -1 if not found.</returns>
		public int IndexOf(Part6 item)
		{
			// Searches only the filled part, so spare slots never match; -1 when absent.
			return Array.IndexOf(m_list, item, 0, m_count);
		}

		/// <summary>
		/// Removes a Part6 record from the collection
		/// </summary>
		/// <param name="item">The Part6 record to remove</param>
		public void Remove(Part6 item)
		{
			// An absent item gives -1, which RemoveAt rejects with ArgumentOutOfRangeException.
			RemoveAt(IndexOf(item));
		}

		/// <summary>
		/// Removes a Part6 record at a specified index within the collection
		/// </summary>
		/// <param name="index">The zero-based index</param>
		public void RemoveAt(int index)
		{
			if (index < 0 || index >= m_count)
			{
				throw new ArgumentOutOfRangeException("index", index,
					"The requested index is out of bounds of the collection.");
			}

			// Fills a fresh array of the same capacity rather than shifting in place.
			Part6[] tmp = new Part6[m_size];

			Array.Copy(m_list, 0, tmp, 0, index);
			// Example: count 5, index 2 keeps slots 0-1 and moves 3-4 down to 2-3.
			Array.Copy(m_list, index + 1, tmp, index, m_count - index - 1);

			m_list = tmp;
			m_count--;
			// The slot freed at the end is set to Part6.Blank.
			m_list[m_count] = Part6.Blank;
			OnCountChanged();
		}

		/// <summary>
		/// Adds a Part6 record at a specified index within the collection
		/// </summary>
		/// <param name="index">The zero-based index</param>
		/// <param name="item">The Part6 record to add</param>
		public void Insert(int index, Part6 item)
		{
			// index may equal m_count, which appends after the last record.
			if (index < 0 || index > m_count)
			{
				throw new ArgumentOutOfRangeException("index", index,
					"The requested index is out of bounds of the collection.");
			}

			if (m_count == m_size)
			{
				Expand();
			}

			Part6[] tmp = new Part6[m_size];

			Array.Copy(m_list, 0, tmp, 0, index);
			tmp[index] = item;
			// Example: count 5, index 2 keeps 0-1, puts the item at 2 and moves old 2-4 to 3-5.
			Array.Copy(m_list, index, tmp, index + 1, m_count - index);

			m_list = tmp;
			m_count++;
			OnCountChanged();
		}

		/// <summary>
		/// Unsupported.
		/// </summary>
		/// <param name="array"></param>
		/// <param name="index"></param>
		public void CopyTo(Array array, int index)
		{
			throw new System.NotSupportedException("This feature is not supported on Part6Collection instances.");
		}

		/// <summary>
		/// Removes all Part6 records from the collection.
		/// </summary>
		public void Clear() { m_list = new Part6[m_size]; m_count = 0; }

		/// <summary>
		/// Trims any unallocated data from the collection.
		/// Sets allocation to only the space required to store to fit the number of items within it.
		/// Useful in saving bandwidth by allocating the least memory required
		/// while still maintaining all records
		/// </summary>
		public void TrimToSize()
		{
			Collapse();
		}

		private void OnCountChanged()
		{
			if (CountChanged != null)
			{
				// Handlers receive null as the event arguments.
				CountChanged(this, null);
			}
		}

		private void OnItemChanged()
		{
			if (ItemChanged != null)
			{
				ItemChanged(this, null);
			}
		}

		private void Expand()
		{
			// Doubles capacity, e.g. 10 becomes 20, then 40; only the filled slots are copied.
			m_size = Math.Max(m_size * 2, 1);
			Part6[] tmp = new Part6[m_size];

			Array.Copy(m_list, 0, tmp, 0, m_count);

			m_list = tmp;
		}

		private void Collapse()
		{
			// Capacity becomes exactly the record count, dropping every spare slot.
			m_size = m_count;

			Part6[] tmp = new Part6[m_size];

			Array.Copy(m_list, 0, tmp, 0, m_count);

			m_list = tmp;
		}

		/// <summary>
		/// Walks the collection by index through its checked indexer, remembering the count at
		/// creation.
		/// </summary>
		private class RecordEnumerator : IEnumerator
		{
			private Part6Collection currentRecord;
			private int index;
			private int count;

			internal RecordEnumerator(Part6Collection currentRecord)
			{
				this.currentRecord = currentRecord;
				this.count = currentRecord.m_count;
				index = -1;
			}

			public bool MoveNext()
			{
				// Only a change in count is detected; replacing a record through the indexer does
				// not stop enumeration.
				if (count != currentRecord.m_count)
				{
					throw new InvalidOperationException("collection count has changed");
				}

				index++;

				if (index < currentRecord.m_count)
				{
					return true;
				}

				return false;
			}

			public void Reset()
			{
				if (count != currentRecord.m_count)
				{
					throw new InvalidOperationException("collection count has changed");
				}

				index = -1;
			}

			public object Current
			{
				get
				{
					// The index is -1 before the first MoveNext; past the end the indexer throws
					// ArgumentOutOfRangeException.
					if (index == -1)
					{
						throw new InvalidOperationException("invalid index");
					}

					return currentRecord[index];
				}
			}
		}

		/// <summary>
		/// Clones this Part6Collection instance.
		/// </summary>
		/// <returns>The Part6Collection clone</returns>
		public object Clone()
		{
			// The clone gets its own array of equal capacity filled from the first m_count slots;
			// handlers on this instance are not carried over.
			Part6Collection tmp = new Part6Collection();
			tmp.m_count = this.m_count;
			tmp.m_size = this.m_size;
			tmp.m_list = new Part6[m_size];

			Array.Copy(m_list, 0, tmp.m_list, 0, m_count);

			return tmp;
		}
	}
}
