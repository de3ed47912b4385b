/*
 * Holds DirectoryEntry values in a growable array, with list operations, change events and binary
 * load and save. Items fill the first m_count slots of m_list, and the array doubles in length
 * when it is full. Load appends entries read from a stream until it reaches one with Offset -1.
 * Save writes the entries back, followed by an entry named "end". Add, Insert and RemoveAt raise
 * CountChanged, and the typed indexer setter raises ItemChanged.
 */
using System;
using System.IO;
using System.Collections;

namespace RalroNo.Types.TS2
{
	public class FXDirectory: IList, ICloneable
	{
		/// <summary>
		/// Walks the owning list by index through its typed indexer. It records the count when
		/// created and checks it in MoveNext and Reset, so Add, Insert, RemoveAt or Clear during
		/// enumeration makes them throw; replacing an item in place is not detected.
		/// </summary>
		private class RecordEnumerator : IEnumerator 
		{
			private FXDirectory currentRecord;
			private int index;
			private int count;

			internal RecordEnumerator(FXDirectory currentRecord)
			{
				this.currentRecord = currentRecord;
				count = currentRecord.m_count;
				// -1 places the cursor before the first item, so Current throws until MoveNext has
				// run.
				index = -1;
			}

			#region IEnumerator Members

			public bool MoveNext()
			{
				if (count != currentRecord.m_count)
					throw new InvalidOperationException("collection count has changed");
				
				index++;
				// Example: with 3 items, index moves to 0, 1 and 2 with true, then to 3 with
				// false; Current at 3 then throws ArgumentOutOfRangeException from the indexer.
				if (index < currentRecord.m_count)
					return true;
				return false;
			}

			public void Reset()
			{
				if (count != currentRecord.m_count)
					throw new InvalidOperationException("collection count has changed");

				index = -1;
			}

			public object Current
			{
				get
				{
					if (index == -1)
						throw new InvalidOperationException("invalid index");

					return currentRecord[index];
				}
			}

			#endregion
		}

		/// <summary>
		/// Only the first m_count slots hold items; the array's length is kept equal to m_size.
		/// </summary>
		DirectoryEntry[] m_list;
		int m_count=0;
		int m_size=0;
		/// <summary>
		/// Raised with null event args after Add, Insert and RemoveAt.
		/// </summary>
		internal event EventHandler CountChanged;
		internal event EventHandler ItemChanged;

		public FXDirectory()
		{
			// Initial capacity is 10, so the eleventh Add doubles it to 20.
			m_list = new DirectoryEntry[10];
			m_size = 10;
			m_count = 0;
		}

		#region IList Members

		//should return true if it is a fixed size collection
		public bool IsFixedSize
		{
			get{return false;}
		}

		//should return true if threadsafe.  Not implemented.
		public bool IsSynchronized
		{
			get{return false;}
		}

		//Number of items in the array.
		public int Count
		{
			get{return m_count;}
		}

		public int Capacity
		{
			get{return m_size;}
			set
			{
			}
		}

		//should return true if items in the collection cannot be deleted.  Usually false.
		public bool IsReadOnly
		{
			get{return false;}
		}

		//object of the current array that should get locked when accessed by 
		//threads that need it.  Return object = this.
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
				return m_list[index];
			}
			set
			{
				if (index < 0 || index >= m_count)
					throw new ArgumentOutOfRangeException("index", index, "The requested index is out of bounds of the collection.");
				(m_list[index]) = (DirectoryEntry)value;
			}
		}

		public DirectoryEntry this[int index]
		{
			get
			{
                // Bounded by m_count, not m_size, so spare slots past the last item are never
                // returned.
                if (index < 0 || index >= m_count)
					throw new ArgumentOutOfRangeException("index", index, "The requested index is out of bounds of the collection.");
				return m_list[index];
			}
			set
			{
				if (index < 0 || index >= m_count)
					throw new ArgumentOutOfRangeException("index", index, "The requested index is out of bounds of the collection.");
				m_list[index] = value;
				// Raised after the store, so handlers see the new value.
				OnItemChanged();
			}
		}

		//returns an enumerator of the collection.
		public IEnumerator	GetEnumerator()
		{
			return new FXDirectory.RecordEnumerator(this);
		}

		int System.Collections.IList.Add(object item)
		{
			return -1;
		}

		//not implemented.  use overloaded Contains instead.  Returns false.
		bool System.Collections.IList.Contains(object item)
		{
			return false;
		}

		//not implemented.  user overloaded IndexOf instead.  Returns -1.
		int System.Collections.IList.IndexOf(object item)
		{
			return -1;
		}

		void System.Collections.IList.Remove(object item){}

		void System.Collections.IList.Insert(int index, object item){}

		#endregion

		#region object specific methods
		/// <summary>
		/// Appends to any items already held. The entry with Offset -1 marks the end and is not
		/// added.
		/// </summary>
		internal void Load(BinaryReader br)
		{
			DirectoryEntry de = new DirectoryEntry();
			do
			{
				de.Load(br);
				if (de.Offset != -1)
					Add(de);
			}while(de.Offset != -1);
		}

		/// <summary>
		/// Writes the m_count entries in order, then one more entry taken from DirectoryEntry.Blank
		/// with Name set to "end", which closes the list in the stream.
		/// </summary>
		internal void Save(BinaryWriter bw)
		{
			int i=0;
			for(i=0;i<m_count;i++)
			{
				m_list[i].Save(bw);
			}
			DirectoryEntry de = DirectoryEntry.Blank;
			de.Name = "end";
			de.Save(bw);
		}
		#endregion

		#region copy methods
		
		public int Add(DirectoryEntry item)
		{
			// Growing before the store keeps m_list[m_count] in range.
			if (m_count == m_size)
				Expand();
			m_list[m_count] = item;
			m_count ++;
			OnCountChanged();
			return m_count;
		}

		public bool Contains(DirectoryEntry item)
		{
			for (int i=0;i<m_count;i++)
			{
				if (item.Equals(m_list[i]))
					return true;
			}
			return false;
		}

		public int IndexOf(DirectoryEntry item)
		{
			// The search is limited to the first m_count slots, so leftover slots cannot match.
			return Array.IndexOf(m_list, item, 0, m_count);
		}

		public void Remove(DirectoryEntry item)
		{
			// An item not in the list gives -1 here, and RemoveAt then throws
			// ArgumentOutOfRangeException.
			RemoveAt(IndexOf(item));
		}

		public void RemoveAt(int index)
		{
			if (index < 0 || index>=m_count)
				throw new ArgumentOutOfRangeException("index", index, "The requested index is out of bounds of the collection.");

			// Example: with 4 items and index 1, slot 0 is copied as is, and slots 2 and 3 move to
			// 1 and 2 in a new array of the same capacity.
			DirectoryEntry[] tempItems = new DirectoryEntry[m_size];

			Array.Copy(m_list,0,tempItems,0,index);
			Array.Copy(m_list,index+1,tempItems, index,m_count-index-1);
			
			m_list = tempItems;
			m_count = m_count - 1;
			m_list[m_count] = DirectoryEntry.Blank; 
			OnCountChanged();
		}

		public void Insert(int index, DirectoryEntry item)
		{
			// index may equal m_count, which appends.
			if (index < 0 || index>m_count)
				throw new ArgumentOutOfRangeException("index", index, "The requested index is out of bounds of the collection.");
			if (m_count == m_size)
				Expand();

			// Example: with 3 items and index 1, slot 0 is copied, the new item goes to 1, and old
			// slots 1 and 2 move to 2 and 3.
			DirectoryEntry[] tempItems = new DirectoryEntry[m_size];
			Array.Copy(m_list,0,tempItems,0,index);
			tempItems[index] = item;
			Array.Copy(m_list,index,tempItems, index+1,m_count-index);

			m_list = tempItems;
			m_count ++;
			OnCountChanged();
		}

		public void CopyTo(Array array, int index)
		{
			throw new NotSupportedException("This feature is not supported on Directory instances.");
		}

		public void Clear()
		{
			// Keeps the capacity and raises no CountChanged, but an open enumerator still sees the
			// new count and throws.
			m_list = new DirectoryEntry[m_size];
			m_count = 0;
		}

		public void TrimToSize()
		{
			// Sets capacity to the item count; an empty list ends with capacity 0.
			Collapse();
		}
		#endregion

		#region notification	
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
		#endregion

		#region internal list functions
		private void Expand()
		{
			m_size = m_size * 2;
			// After TrimToSize on an empty list m_size is 0, and 0*2 stays 0, so it falls back to
			// 1.
			if (m_size == 0)
				m_size = 1;
			DirectoryEntry[] tempList = new DirectoryEntry[m_size];
			Array.Copy(m_list,0,tempList,0,m_count);
			m_list = tempList;
		}

		private void Collapse()
		{
			m_size = m_count;
			DirectoryEntry[] tempList = new DirectoryEntry[m_size];
			Array.Copy(m_list,0,tempList,0,m_count);
			m_list = tempList;
		}
		#endregion

		#region ICloneable Members

		public object Clone()
		{
			// The new list's own 10-slot array is replaced below. The clone gets the same count
			// and capacity and the same elements in a separate array, and it starts with no event
			// handlers.
			FXDirectory newList = new FXDirectory();
			newList.m_count = m_count;
			newList.m_size = m_size;
			newList.m_list = new DirectoryEntry[m_size];
			Array.Copy(m_list,0,newList.m_list,0,m_count);
			return newList;
		}
		#endregion

   }
}
