using System;
using System.Collections;
using System.Collections.Generic; // IList<>
using System.IO;

namespace RalroNo.Types.TS2
{
	/// <summary>
	/// Class which represents a generic collection of Part6a objects, which are used in an
	/// object data element in The Sims 2.
	/// </summary>
	/// <remarks>
	/// <para>This class has been modelled after the ArrayList class in the .NET Framework class library.</para>
	/// </remarks>
	public class Part6aCollection : IList, ICloneable
	{
		private int m_count	= 0;
		private int m_size	= 0;

		// Inner variables
		private Part6a[] m_list;

		// Internal events
		internal event EventHandler CountChanged;
		internal event EventHandler ItemChanged;

		// Constructors
		public Part6aCollection()
		{
			m_list = new Part6a[10];
			m_size = 10;
			m_count = 0;
		}
		
		/// <summary>Gets a value indicating whether or not the collection is fixed-size.</summary>
		public bool IsFixedSize
		{
			get { return false; }
		}

		/// <summary>Gets a value indicating whether the Part6aCollection is thread safe.</summary>
		public bool IsSynchronized
		{
			get { return false; }
		}

		/// <summary>Gets the number of items in the collection.</summary>
		public int Count
		{
			get { return m_count; }
		}

		/// <summary>Gets or sets the amount of items in the collection.</summary>
		public int Capacity
		{
			get { return m_size; }
			set {}
		}

		/// <summary>Gets a value indicating whether or not the Part6aCollection is read-only.</summary>
		public bool IsReadOnly
		{
			get { return false; }
		}

		/// <summary>Gets the root object of the collection.</summary>
		public object SyncRoot
		{
			get { return this; }
		}

		object IList.this[int index]
		{
			get
			{
				if(index < 0 || index >= m_count)
					throw new ArgumentOutOfRangeException("index", index, "The requested index is out of bounds of the collection.");

				return m_list[index];
			}
			set
			{
				if(index < 0 || index >= m_count)
					throw new ArgumentOutOfRangeException("index", index, "The requested index is out of bounds of the collection.");

				// A value of another type throws InvalidCastException.
				m_list[index] = (Part6a) value;
			}
		}

		/// <summary>Gets and sets Part6a items on the collection, based on an index.</summary>
		/// <param name="index">Index to the requested collection item. Indexes start at 0 and end at collection length - 1.</param>
		/// <exception cref="ArgumentOutOfRangeException">The requested index doesn't exist.</exception>
		public Part6a this[int index]
		{
			get
			{
				if(index < 0 || index >= m_count)
					throw new ArgumentOutOfRangeException("index", index, "The requested index is out of bounds of the collection.");

				return m_list[index];
			}
			set
			{
				if(index < 0 || index >= m_count)
					throw new ArgumentOutOfRangeException("index", index, "The requested index is out of bounds of the collection.");

				m_list[index] = value;

				// Raised after the write so handlers see the new value.
				OnItemChanged();
			}
		}


		/// <summary>Returns an IEnumerator object for this collection.</summary>
		public IEnumerator GetEnumerator()
		{
			return new RecordEnumerator(this);
		}

		int IList.Add(object item)
		{
			// we don't have access to this functionality, ever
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

		#region class RecordEnumerator
		private class RecordEnumerator : IEnumerator
		{
			// Inner variables
			private Part6aCollection currentRecord;
			private int index;
			private int count;

			internal RecordEnumerator(Part6aCollection currentRecord)
			{
				this.currentRecord = currentRecord;
				count = currentRecord.m_count;
				index = -1;
			}

			public bool MoveNext()
			{
				// Only a change in Count invalidates the enumerator. Replacing an entry through
				// the indexer does not.
				if(count != currentRecord.m_count)
					throw new InvalidOperationException("collection count has changed");

				index++;
				if(index < currentRecord.m_count)
					return true;
				else return false;
			}

			public void Reset()
			{
				if(count != currentRecord.m_count)
					throw new InvalidOperationException("collection count has changed");

				index = -1;
			}



			public Object Current
			{
				get
				{
					if(index == -1)
						throw new InvalidOperationException("invalid index");

					// Going through the indexer makes Current throw ArgumentOutOfRangeException
					// once MoveNext has returned false.
					return currentRecord[index];
				}
			}
		}
		#endregion

		#region IO functionality
		internal void Load(BinaryReader br)
		{
			// Records are appended after any existing entries, and CountChanged fires once per
			// record. A count of zero or below reads nothing.
			int count = br.ReadInt32();

			for(int a=0; a<count; a++)
			{
				Part6a tempRecord = new Part6a();

				tempRecord.Load(br);

				Add(tempRecord);
			}
		}

		internal void Save(BinaryWriter bw)
		{
			// The Int32 count prefix comes before the records, matching what Load expects.
			bw.Write(m_count);

			for(int n=0; n<m_count; n++)
				m_list[n].Save(bw);
		}
		#endregion

		#region Collection functionality
		/// <summary>Adds a Part6a object to the collection.</summary>
		/// <param name="item">The Part6a object to add.</param>
		/// <returns>The number of items on the collection.</returns>
		public int Add(Part6a item)
		{
			// Grow first so slot m_count exists before it is written.
			if(m_count == m_size)
				Expand();

			m_list[m_count] = item;
			m_count++;

			// Raised after the increment so handlers read the updated Count.
			OnCountChanged();

			// This returns the new Count, not the index, so the first Add returns 1.
			return m_count;
		}

		public bool Contains(Part6a item)
		{
			for(int a=0; a<m_count; a++)
			{
				if(item.Equals(m_list[a]))
					return true;
			}

			return false;
		}

		/// <summary>Searches for the specified Part6a object and returns the zero-based index of the first occurrence within the collection.</summary>
		public int IndexOf(Part6a item)
		{
			// The search is limited to the first Count slots, so spare capacity is never matched.
			return Array.IndexOf(m_list, item, 0, m_count);
		}

		/// <summary>Removes the first occurrence of a specific Part6a object from the collection.</summary>
		/// <param name="item">The Part6a object to remove from the collection.</param>
		public void Remove(Part6a item)
		{
			// An absent item gives IndexOf -1, so RemoveAt throws ArgumentOutOfRangeException.
			RemoveAt(this.IndexOf(item));
		}

		/// <summary>Removes the Part6a object at the specified index of the collection.</summary>
		/// <param name="index">The zero-based index of the of Part6a object to remove.</param>
		/// <exception cref="ArgumentOutOfRangeException">The index was not in the range of the collection.</exception>
		public void RemoveAt(int index)
		{
			if(index < 0 || index >= m_count)
				throw new ArgumentOutOfRangeException("index", index, "The requested index is out of bounds of the collection.");

			// The new array keeps the current capacity. With Count 5 and index 1, one entry is
			// copied before the gap and three after it.
			Part6a[] newlist = new Part6a[m_size];
			Array.Copy(m_list, 0, newlist, 0, index);																// copy before delete
			Array.Copy(m_list, index+1, newlist, index, m_count-index-1);		// copy after delete
			m_list = newlist;

			// erase junk
			m_count--;
			// After the shift, the now unused last slot is set to Part6a.Blank.
			m_list[m_count] = Part6a.Blank;

			OnCountChanged();
		}

		/// <summary>Inserts an Part6a item into the collection at the specified index.</summary>
		/// <param name="index">The zero-based index at which item should be inserted.</param>
		/// <param name="item">The object to insert.</param>
		/// <exception cref="ArgumentOutOfRangeException">The index was not in the range of the collection.</exception>
		public void Insert(int index, Part6a item)
		{
			if(index < 0 || index > m_count)
				throw new ArgumentOutOfRangeException("index", index, "The requested index is out of bounds of the collection.");

			// resize if needed
			if(m_count == m_size)
				Expand();							

			// create temporary array
			Part6a[] newlist = new Part6a[m_size];

			// copy before insertion point
			Array.Copy(m_list, 0, newlist, 0, index);
			newlist[index] = item;

			// copy after insert point
			Array.Copy(m_list, index, newlist, index+1, m_count-index);

			// overwrite old list
			m_list = newlist;
			m_count++;

			OnCountChanged();
		}

		/// <summary>Copies the collection elements to an existing one-dimensional Part6a object, starting at the specified array index.</summary>
		/// <param name="array">The one-dimensional object that is the destination of the elements copied from the collection.</param>
		/// <param name="index">The zero-based index in array at which copying begins.</param>
		public void CopyTo(Array array, int index)
		{
			throw new NotSupportedException("This feature is not supported on Part6aCollection instances.");
		}

		/// <summary>Removes all items from the collection.</summary>
		public void Clear()
		{
			// Clear keeps the current capacity.
			m_list = new Part6a[m_size];
			m_count = 0;

			OnCountChanged();
		}

		/// <summary>Resizes the collection in line with its amount of items.</summary>
		public void TrimToSize()
		{
			Collapse();
		}

		#endregion

		#region Private/Protected methods
		private void OnCountChanged()
		{
			// Without subscribers the event is null. Handlers receive null event args.
			if(CountChanged != null)
				CountChanged(this, null);
		}

		private void OnItemChanged()
		{
			if(ItemChanged != null)
				ItemChanged(this, null);
		}

		private void Expand()
		{
			// Growth doubles the array, 10 to 20 to 40. A size of 0 is only reachable after
			// TrimToSize on an empty collection, and doubling 0 would stay 0, so it restarts at
			// 10.
			m_size = (m_size == 0) ? 10 : m_size * 2;
			Part6a[] newlist = new Part6a[m_size];
			Array.Copy(m_list, 0, newlist, 0, m_count);
			m_list = newlist;
		}

		private void Collapse()
		{
			// Capacity becomes exactly Count, so the next Add or Insert always calls Expand first.
			m_size = m_count;
			Part6a[] newlist = new Part6a[m_size];
			Array.Copy(m_list, 0, newlist, 0, m_count);
			m_list = newlist;
		}
		#endregion

		#region ICloneable Members
		/// <summary>Creates a deep copy of the Part6aCollection</summary>
		public object Clone()
		{
			Part6aCollection newRecord = new Part6aCollection();

			newRecord.m_count	= m_count;
			// The clone keeps the same capacity and copies only the first Count entries.
			newRecord.m_size	= m_size;

			newRecord.m_list	= new Part6a[m_size];

			Array.Copy(m_list, 0, newRecord.m_list, 0, m_count);

			return newRecord;
		}
		#endregion
	}
}
