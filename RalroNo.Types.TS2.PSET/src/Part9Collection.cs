/*
 * Keeps Part9 records in a growable array and reads or writes them as an Int32 count followed by
 * each record's own Load or Save data. Only the first m_count slots hold records; the rest of the
 * m_size slots are spare capacity. Add, Insert, RemoveAt and Clear change the count and raise
 * CountChanged, while the typed indexer's setter raises ItemChanged. Expand doubles the array when
 * it is full, and TrimToSize shrinks it to the count. RecordEnumerator throws once the count
 * differs from the one it saw when it was created.
 */
using System;
using System.IO;
using System.Collections;
using System.Runtime.CompilerServices;

namespace RalroNo.Types.TS2
{
	public class Part9Collection : IList, ICloneable
	{
		/// <summary>
		/// Backing array; only indexes below m_count hold records, the rest are spare capacity.
		/// </summary>
		private Part9 [] m_list;
		private int m_count = 0;
		/// <summary>
		/// Length of m_list, kept in step each time the array is replaced.
		/// </summary>
		private int m_size = 0;
		private EventHandler m_countChanged;
		private EventHandler m_itemChanged;

		public Part9Collection ()
		{
			m_list = new Part9 [10];
			m_size = 10;
			m_count = 0;
		}

		/// <summary>
		/// Add and remove are synchronized on the instance; OnCountChanged raises the event without
		/// taking that lock.
		/// </summary>
		internal event EventHandler CountChanged
		{
		[MethodImpl(MethodImplOptions.Synchronized)] add{m_countChanged += value;}
		[MethodImpl(MethodImplOptions.Synchronized)] remove{m_countChanged -= value;}
		}

		internal event EventHandler ItemChanged
		{
		[MethodImpl(MethodImplOptions.Synchronized)] add{m_itemChanged += value;}
		[MethodImpl(MethodImplOptions.Synchronized)] remove{m_itemChanged -= value;}
		}

		public bool IsFixedSize 
		{
			get {return false;}
		}
		public bool IsSynchronized 
		{
			get {return false;}
		}
		public int Count 
		{
			get {return m_count;}
		}
		public int Capacity 
		{
			get {return m_size;}
			set 
			{
			// we don t want to let the user expand the capacity himself.
			}
		}
		public bool IsReadOnly 
		{
			get {return false;}
		}
		public object SyncRoot 
		{
			get {return this;}
		}
		/// <summary>
		/// Bounds are checked against m_count, not the array length; the setter casts to Part9, so
		/// a value of another type fails the cast, and unlike the typed indexer it raises no
		/// ItemChanged.
		/// </summary>
		object IList.this[int index] 
		{
			get 
			{
				if (index < 0 || index >= m_count) throw new ArgumentOutOfRangeException("index", index, "The requested index is out of bounds of the collection.");
				return m_list[index];
			}
			set 
			{
				if (index < 0 || index >= m_count) throw new ArgumentOutOfRangeException("index", index, "The requested index is out of bounds of the collection.");
				m_list[index] = (Part9) value;
			}
		}
		public Part9 this[int index] 
		{
			get 
			{
				if (index < 0 || index >= m_count) throw new ArgumentOutOfRangeException("index", index, "The requested index is out of bounds of the collection.");
				return m_list[index];
			}
			set 
			{
				if (index < 0 || index >= m_count) throw new ArgumentOutOfRangeException("index", index, "The requested index is out of bounds of the collection.");
				m_list[index] = value;
				OnItemChanged();
			}
		}


		/// <summary>
		/// Walks indexes 0 to m_count-1 from a start position of -1, so reading Current before the
		/// first MoveNext throws InvalidOperationException.
		/// </summary>
		private class RecordEnumerator : IEnumerator
		{
			private Part9Collection currentRecord;
			private int index;
			private int count;

			internal RecordEnumerator (Part9Collection currentRecord)
			{
				this.currentRecord = currentRecord;
				// Snapshot of the count for MoveNext and Reset to check; replacing an item through
				// the indexer keeps the count, so it passes the check.
				this.count = currentRecord.m_count;
				this.index = -1;
			}

			public bool MoveNext()
			{
				if (count != currentRecord.m_count) throw new InvalidOperationException("collection count has changed");
				index++;
				if (index < currentRecord.m_count) return true; else return false;
			}

			public void Reset()
			{
				if (count != currentRecord.m_count) throw new InvalidOperationException("collection count has changed");
				index = -1;
			}
			public object Current 
			{
				get
				{
					if (index == -1) throw new InvalidOperationException("invalid index");
					// Reads through the typed indexer, so once MoveNext has returned false,
					// Current throws ArgumentOutOfRangeException.
					return currentRecord[index];
				}
			}
		}

		public IEnumerator GetEnumerator()
		{
			return new RecordEnumerator(this);
		}

		int IList.Add (Object item)
		{	
			return -1;
		}
		bool IList.Contains (Object item)
		{	
			return false;
		}
		int IList.IndexOf (Object item)
		{	
			return -1;
		}
		void IList.Remove (Object item)
		{	

		}
		void IList.Insert (int index, Object item)
		{	

		}

		
		/// <summary>
		/// Appends to whatever is already held rather than replacing it, and each record goes
		/// through Add, so CountChanged fires once per record; a stored count of 3 reads three
		/// records in order.
		/// </summary>
		internal void Load (BinaryReader br)
		{
			int l = br.ReadInt32();
			for (int i = 0; i < l; i++)
			{
				Part9 n = new Part9();
				n.Load (br);
				Add (n);
			}
		}


		internal void Save (BinaryWriter bw)
		{
			// Count first, matching the ReadInt32 in Load, then the records in index order.
			bw.Write (m_count);
			for (int i = 0; i < m_count; i++) m_list[i].Save (bw);
		}


		/// <summary>
		/// Returns the count after adding, so the first Add on an empty collection returns 1, not
		/// 0.
		/// </summary>
		public int Add (Part9 item)
		{	
			if (m_count == m_size) Expand();
			m_list[m_count] = item;
			m_count++;
			OnCountChanged();
			return m_count;
		}
		public bool Contains (Part9 item)
		{	
			// Compares with item.Equals, while IndexOf uses Array.IndexOf over the first m_count
			// slots.
			for (int i = 0; i < m_count; i++) if (item.Equals(m_list[i])) return true;
			return false;
		}
		public int IndexOf (Part9 item)
		{	
			return Array.IndexOf(m_list, item, 0, m_count);
		}
		public void Remove (Part9 item)
		{	
			// An item that is not found gives index -1, which RemoveAt rejects with
			// ArgumentOutOfRangeException.
			RemoveAt (IndexOf(item));
		}
		public void RemoveAt (int index)
		{	
			if (index < 0 || index >= m_count) throw new ArgumentOutOfRangeException("index", index, "The requested index is out of bounds of the collection.");
			// Builds a new array of the same capacity and copies the items before and after index;
			// for example, count 4 and index 1 copies slot 0, then slots 2 and 3 into slots 1 and
			// 2.
			Part9 [] temp = new Part9[m_size];
			Array.Copy (m_list, 0, temp, 0, index);
			Array.Copy (m_list, index+1, temp, index, m_count-index-1);
			m_list = temp;
			m_count--;
			// After the decrement, m_count points at the last slot, which is now unused and is
			// filled with Part9.Blank.
			m_list[m_count] = Part9.Blank;
			OnCountChanged();
		}
		public void Insert (int index, Part9 item)
		{	
			// Index may name an existing item, or be Count to append. The new item goes before it
			// and the rest shift one place right.
			if (index < 0 || index > m_count) throw new ArgumentOutOfRangeException("index", index, "The requested index is out of bounds of the collection.");
			// Expand runs first so that temp has room for count+1; for example, inserting into a
			// full collection of 10 grows it to 20 before the copy.
			if (m_count == m_size) Expand();
			Part9 [] temp = new Part9[m_size];
			Array.Copy (m_list, 0, temp, 0, index);
			temp[index] = item;
			// Copies m_count-index items, so inserting at Count copies none and appends.
			Array.Copy (m_list, index, temp, index+1, m_count-index);
			m_list = temp;
			m_count++;
			OnCountChanged();
		}
		public void CopyTo (Array array, int index)
		{
			throw new NotSupportedException ("This feature is not supported on Part9Collection instances.");
		}
		public void Clear ()
		{	
			// Keeps the capacity but allocates a fresh array, so no old references stay in the
			// slots.
			m_list = new Part9 [m_size];
			m_count = 0;
			OnCountChanged();
		}
		public void TrimToSize()
		{	
			Collapse();
		}

		private void OnCountChanged ()
		{
			if (m_countChanged != null) m_countChanged (this, null);
		}
		private void OnItemChanged ()
		{
			if (m_itemChanged != null) m_itemChanged (this, null);
		}
		private void Expand()
		{
			// Math.Max covers capacity 0, which TrimToSize leaves on an empty collection: 0
			// doubled is still 0, so 1 is used.
			m_size = Math.Max(m_size * 2, 1);
			Part9 [] tempList = new Part9[m_size];
			Array.Copy (m_list, 0, tempList, 0, m_count);
			m_list = tempList;
		}
		private void Collapse()
		{
			// Capacity becomes exactly the count, so the next Add calls Expand.
			m_size = m_count;
			Part9 [] tempList = new Part9[m_size];
			Array.Copy (m_list, 0, tempList, 0, m_count);
			m_list = tempList;
		}

		public Object Clone ()
		{	
			// The clone gets the same count, capacity and element slots in a new array, but no
			// CountChanged or ItemChanged subscribers.
			Part9Collection o = new Part9Collection ();

			o.m_count = this.m_count;
			o.m_size = this.m_size;
			o.m_list = new Part9[this.m_size];

			Array.Copy (m_list, 0, o.m_list, 0, m_count);
			return o;
		}
	}
}
