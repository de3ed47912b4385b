using System;
using System.Collections;
using System.IO;

namespace RalroNo.Types.TS2
{
	/// <summary>
	/// <para>Represents a specialized collection of <see cref="SMAPEntry">SMAP entries</see>.</para>
	/// </summary>
	public class SMAPEntryCollection : IList, System.ICloneable
	{
		/// <summary>
		/// <para>An internal enumerator for this collection.</para>
		/// </summary>
		private class SMAPEntryEnumerator : IEnumerator
		{
			/// <summary>
			/// Snapshot of the collection's count, checked on every MoveNext and Reset. An Add,
			/// Insert, RemoveAt or Clear during enumeration therefore throws instead of skipping or
			/// repeating entries. Replacing an entry through the indexer keeps the count and goes
			/// unnoticed.
			/// </summary>
			private SMAPEntryCollection currentEntry;
			private int index;
			private int count;

			/// <summary>
			/// <para>Creates an instance of the enumerator.</para>
			/// </summary>
			/// <param name="currentEntry">The collection to enumerate.</param>
			internal SMAPEntryEnumerator(SMAPEntryCollection currentEntry)
			{
				this.currentEntry = currentEntry;
				count = currentEntry.m_count;
				// Starts before the first entry, so the first MoveNext moves to index 0 and
				// Current throws until then.
				index = -1;
			}

			/// <summary>
			/// <para>Increments the current index position.</para>
			/// </summary>
			public bool MoveNext()
			{
				if (count != currentEntry.m_count) throw new InvalidOperationException("collection count has changed");

				index++;
				if (index < currentEntry.m_count)
				{
					return true;
				}
				return false;
			}

			/// <summary>
			/// <para>Resets the index position to -1.</para>
			/// </summary>
			public void Reset()
			{
				if (count != currentEntry.m_count) throw new InvalidOperationException("collection count has changed");

				index = -1;
			}

			/// <summary>
			/// <para>Gets the current object pointed at by the current index position.</para>
			/// </summary>
			public object Current
			{
				get 
				{
					// Past the end, the indexer's range check throws ArgumentOutOfRangeException
					// instead.
					if (index == -1) throw new InvalidOperationException("invalid index");
					return currentEntry[index];
				}
			}
		}

		#region Variables
		/// <summary>
		/// Slots 0 to m_count-1 hold the entries. m_size always equals m_list.Length, and m_count
		/// never exceeds it.
		/// </summary>
		private SMAPEntry[] m_list;
		private int m_count = 0;
		private int m_size = 0;

		internal event System.EventHandler CountChanged;
		internal event System.EventHandler ItemChanged;
		#endregion

		#region Constructors
		/// <summary>
		/// <para>Creates an instance of the collection.</para>
		/// </summary>
		public SMAPEntryCollection()
		{
			// Initial capacity is 10. Expand doubles it, giving 20, then 40.
			m_list = new SMAPEntry[10];
			m_size = 10;
			m_count = 0;
		}
		#endregion

		#region Properties
		/// <summary>
		/// <para>Gets if the collection is of a fixed size.</para>
		/// </summary>
		public bool IsFixedSize
		{
			get { return false; }
		}

		/// <summary>
		/// <para>Gets if the collection is synchronized.</para>
		/// </summary>
		public bool IsSynchronized
		{
			get { return false; }
		}

		/// <summary>
		/// <para>Gets the number of items in the collection.</para>
		/// </summary>
		public int Count
		{
			get { return m_count; }
		}

		/// <summary>
		/// <para>Gets the number of items the collection can hold.</para>
		/// </summary>
		public int Capacity
		{
			get { return m_size; }
			set { }
		}

		/// <summary>
		/// <para>Gets if the collection is read-only.</para>
		/// </summary>
		public bool IsReadOnly
		{
			get { return false; }
		}

		/// <summary>
		/// <para>Gets the object that can be used to synchronise the collection.</para>
		/// </summary>
		public object SyncRoot
		{
			get { return this; }
		}

		/// <summary>
		/// <para>Allows access to the items by their ordinal position.</para>
		/// </summary>
		object IList.this[int index]
		{
			get
			{
				if (index < 0 || index >= m_count) throw new System.ArgumentOutOfRangeException("index", index, "The requested index is out of bounds of the collection.");

				return m_list[index];
			}
			set
			{
				if (index < 0 || index >= m_count) throw new System.ArgumentOutOfRangeException("index", index, "The requested index is out of bounds of the collection.");

				// The cast throws InvalidCastException for anything that is not an SMAPEntry.
				m_list[index] = (SMAPEntry)value;
			}
		}

		/// <summary>
		/// <para>Allows access to the entries by their ordinal position.</para>
		/// </summary>
		public SMAPEntry this[int index]
		{
			get
			{
				if (index < 0 || index >= m_count) throw new System.ArgumentOutOfRangeException("index", index, "The requested index is out of bounds of the collection.");

				return m_list[index];
			}
			set
			{
				if (index < 0 || index >= m_count) throw new System.ArgumentOutOfRangeException("index", index, "The requested index is out of bounds of the collection.");

				m_list[index] = value;
				OnItemChanged();
			}
		}
		#endregion

		#region Methods
		/// <summary>
		/// <para>Gets the enumerator for the collection.</para>
		/// </summary>
		/// <returns>An <see cref="IEnumerator">enumerator</see> for the collection.</returns>
		public IEnumerator GetEnumerator()
		{
			return new SMAPEntryEnumerator(this);
		}

		/// <summary>
		/// <para>Unsupported method.</para>
		/// </summary>
		int IList.Add(object item)
		{
			return -1;
		}

		/// <summary>
		/// <para>Unsupported method.</para>
		/// </summary>
		bool IList.Contains(object item)
		{
			return false;
		}

		/// <summary>
		/// <para>Unsupported method.</para>
		/// </summary>
		int IList.IndexOf(object item)
		{
			return -1;
		}

		/// <summary>
		/// <para>Unsupported method.</para>
		/// </summary>
		void IList.Remove(object item)
		{
		}

		/// <summary>
		/// <para>Unsupported method.</para>
		/// </summary>
		void IList.Insert(int index, object item)
		{
		}

		/// <summary>
		/// <para>Adds a SMAP entry to the collection.</para>
		/// </summary>
		/// <param name="item">The <see cref="SMAPEntry">SMAP entry</see> to add.</param>
		public int Add(SMAPEntry item)
		{
			// Grows before writing when full. Returns the new count, not the position of the added
			// entry, so the first Add returns 1.
			if (m_count == m_size) Expand();
			m_list[m_count] = item;
			m_count++;

			OnCountChanged();
			return m_count;
		}

		/// <summary>
		/// <para>Gets if the collection contains the specified object.</para>
		/// </summary>
		/// <param name="item">The SMAP entry to search for.</param>
		/// <returns>A <see cref="bool">boolean</see> on whether the object was found.</returns>
		public bool Contains(SMAPEntry item)
		{
			for (int ctr=0; ctr<m_count; ctr++)
				if (item.Equals(m_list[ctr])) return true;

			return false;
		}

		/// <summary>
		/// <para>Gets the index of the specified SMAP entry.</para>
		/// </summary>
		/// <param name="item">The SMAP entry to search for.</param>
		/// <returns>The <see cref="int">index</see> of the SMAP entry.</returns>
		public int IndexOf(SMAPEntry item)
		{
			// Limited to the first m_count slots, so the unused tail is never searched. Returns -1
			// when the item is absent.
			return Array.IndexOf(m_list, item, 0, m_count);
		}

		/// <summary>
		/// <para>Removes the specified SMAP entry.</para>
		/// </summary>
		/// <param name="item">The SMAP entry to remove.</param>
		public void Remove(SMAPEntry item)
		{
			// An absent item yields -1, which RemoveAt rejects with ArgumentOutOfRangeException.
			RemoveAt(IndexOf(item));
		}

		/// <summary>
		/// <para>Removes an entry at the specified ordinal position.</para>
		/// </summary>
		/// <param name="index">The <see cref="int">index</see> of the SMAP entry.</param>
		public void RemoveAt(int index)
		{
			if (index < 0 || index >= m_count) throw new System.ArgumentOutOfRangeException("index", index, "The requested index is out of bounds of the collection.");

			// Builds a new array of the same capacity without the removed slot. With 5 entries and
			// index 1, entry 0 is copied, entries 2 to 4 move to 1 to 3, and the count drops to 4.
			SMAPEntry[] newlist = new SMAPEntry[m_size];
			System.Array.Copy(m_list, 0, newlist, 0, index);
			System.Array.Copy(m_list, index + 1, newlist, index, m_count - index - 1);
			m_list = newlist;
			m_count--;
			// The freed last slot gets a Blank entry.
			m_list[m_count] = SMAPEntry.Blank;

			OnCountChanged();
		}

		/// <summary>
		/// <para>Inserts an entry at the specified ordinal position.</para>
		/// </summary>
		/// <param name="index">The <see cref="int">index</see> to insert the SMAP entry at.</param>
		/// <param name="item">The SMAP entry to insert.</param>
		public void Insert(int index, SMAPEntry item)
		{
			// Positions from 0 to m_count are accepted; an index equal to m_count appends.
			if (index < 0 || index > m_count) throw new System.ArgumentOutOfRangeException("index", index, "The requested index is out of bounds of the collection.");
			// Must expand first so that the new array built below has room for m_count+1 entries.
			if (m_count == m_size) Expand();

			SMAPEntry[] newlist = new SMAPEntry[m_size];
			System.Array.Copy(m_list, 0, newlist, 0, index);
			newlist[index] = item;
			// Shifts the entries from index onward up by one. Inserting at 2 of 4 moves entries 2
			// and 3 to 3 and 4.
			System.Array.Copy(m_list, index, newlist, index + 1, m_count - index);
			m_list = newlist;
			m_count++;

			OnCountChanged();
		}

		/// <summary>
		/// <para>Unsupported method.</para>
		/// </summary>
		public void CopyTo(System.Array array, int index)
		{
			throw new NotSupportedException("This feature is not supported on SMAPEntryCollection instances.");
		}

		/// <summary>
		/// <para>Clears the collection of all entries.</para>
		/// </summary>
		public void Clear()
		{
			// Capacity is kept; only the entries are dropped.
			m_list = new SMAPEntry[m_size];
			m_count = 0;
			OnCountChanged();
		}

		/// <summary>
		/// <para>Trims the collection down to the number of entries that it contains.</para>
		/// </summary>
		public void TrimToSize()
		{
			Collapse();
		}

		/// <summary>
		/// <para>Invokes the SMAPEntryCollection.CountChanged event.</para>
		/// </summary>
		private void OnCountChanged()
		{
			if (CountChanged != null) CountChanged(this, null);
		}

		/// <summary>
		/// <para>Invokes the SMAPEntryCollection.ItemChanged event.</para>
		/// </summary>
		private void OnItemChanged()
		{
			if (ItemChanged != null) ItemChanged(this, null);
		}

		/// <summary>
		/// <para>Expands the array for more entries.</para>
		/// </summary>
		private void Expand()
		{
			// Doubling keeps repeated Adds cheap: 10 slots become 20.
			m_size = Math.Max(m_size * 2, 1);
			SMAPEntry[] newlist = new SMAPEntry[m_size];
			System.Array.Copy(m_list, 0, newlist, 0, m_count);
			m_list = newlist;
		}

		/// <summary>
		/// <para>Collapses the array to contain only the entries that exist.</para>
		/// </summary>
		private void Collapse()
		{
			// Capacity becomes the entry count, so an empty collection ends with a zero-length
			// array.
			m_size = m_count;
			SMAPEntry[] newlist = new SMAPEntry[m_size];
			System.Array.Copy(m_list, 0, newlist, 0, m_count);
			m_list = newlist;
		}

		/// <summary>
		/// <para>Generates a new SMAPEntryCollection that duplicates this collection.</para>
		/// </summary>
		/// <returns>A duplicate <see cref="SMAPEntryCollection"/>.</returns>
		public object Clone()
		{
			// The copy gets its own array but shares the same SMAPEntry objects, so editing an
			// entry's fields shows in both. Event handlers are not carried over.
			SMAPEntryCollection clone = new SMAPEntryCollection();
			clone.m_count = this.m_count;
			clone.m_size = this.m_size;
			clone.m_list = new SMAPEntry[this.m_size];

			System.Array.Copy(this.m_list, 0, clone.m_list, 0, m_count);
			return clone;
		}
		#endregion
	}

	/// <summary>
	/// <para>Represents a single header record in SMAP blocks.</para>
	/// </summary>
	public class SMAPHeader
	{
		#region Variables
		public uint TypeHandler;
		public uint ClassHandler;
		public string Name;
		public int NumEntries;
		#endregion

		#region Properties
		/// <summary>
		/// <para>Gets a default instance of the class.</para>
		/// </summary>
		public static SMAPHeader Blank
		{
			get 
			{
				SMAPHeader sh = new SMAPHeader();
				sh.TypeHandler = 0x0;
				sh.ClassHandler = 0x0;
				sh.Name = "";
				sh.NumEntries = 0;
				return sh;
			}
		}

		/// <summary>
		/// <para>Loads a header from a <see cref="BinaryReader">source</see>.</para>
		/// </summary>
		/// <param name="br">A binary reader source for the header data.</param>
		/// <returns>A <see cref="SMAPHeader">SMAP header</see> instance containing the header data.</returns>
		public static SMAPHeader Load(BinaryReader br)
		{
			SMAPHeader sh = SMAPHeader.Blank;
			// Stream layout is two UInt32 values, a length-prefixed string, then an Int32 entry
			// count, all little-endian.
			sh.TypeHandler = br.ReadUInt32();
			sh.ClassHandler = br.ReadUInt32();
			sh.Name = br.ReadString();
			sh.NumEntries = br.ReadInt32();
			return sh;
		}

		/// <summary>
		/// <para>Saves the header to a <see cref="BinaryWriter">destination</see>.</para>
		/// </summary>
		/// <param name="bw">A binary writer destination for the header data.</param>
		/// <param name="header">The <see cref="SMAPHeader">header</see> to save.</param>
		public static void Save(BinaryWriter bw, SMAPHeader header)
		{
			// Fields go out in the order Load reads them.
			bw.Write(header.TypeHandler);
			bw.Write(header.ClassHandler);
			bw.Write(header.Name);
			bw.Write(header.NumEntries);
		}
		#endregion
	}

	/// <summary>
	/// <para>Represents a single entry record in SMAP blocks.</para>
	/// </summary>
	public class SMAPEntry
	{
		#region Variables
		public string Name;
		public ushort WUnk;
		public uint IUnk;
		#endregion

		#region Properties
		/// <summary>
		/// <para>Gets a default instance of the class.</para>
		/// </summary>
		public static SMAPEntry Blank
		{
			get 
			{
				SMAPEntry se = new SMAPEntry();
				se.Name = "";
				se.WUnk = 0x0;
				se.IUnk = 0x0;
				return se;
			}
		}

		/// <summary>
		/// <para>Loads an entry from a <see cref="BinaryReader">source</see>.</para>
		/// </summary>
		/// <param name="br">A binary reader source for the entry data.</param>
		/// <returns>A <see cref="SMAPEntry">SMAP entry</see> instance containing the entry data.</returns>
		public static SMAPEntry Load(BinaryReader br)
		{
			SMAPEntry se = SMAPEntry.Blank;
			// Layout is a length-prefixed string, a UInt16, then a UInt32. Save writes the same
			// order.
			se.Name = br.ReadString();
			se.WUnk = br.ReadUInt16();
			se.IUnk = br.ReadUInt32();
			return se;
		}

		/// <summary>
		/// <para>Saves the entry to a <see cref="BinaryWriter">destination</see>.</para>
		/// </summary>
		/// <param name="bw">A binary writer destination for the entry data.</param>
		/// <param name="entry">The <see cref="SMAPEntry">entry</see> to save.</param>
		public static void Save(BinaryWriter bw, SMAPEntry entry)
		{
			// Name must not be null, since BinaryWriter.Write(string) throws ArgumentNullException
			// on null.
			bw.Write(entry.Name);
			bw.Write(entry.WUnk);
			bw.Write(entry.IUnk);
		}
		#endregion
	}
}
