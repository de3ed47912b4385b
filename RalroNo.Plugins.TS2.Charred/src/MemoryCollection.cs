/*
 * Stores Memory items in a growable array where m_size is the array length and m_count is how many
 * leading slots are in use. Add, Insert, RemoveAt and Clear change m_count and raise CountChanged.
 * Expand doubles the array when it is full, and Collapse shrinks it to the count. EntryEnumerator
 * walks the used slots through the typed indexer and fails if the count changes mid-walk.
 */
using System;
using System.Collections;

namespace RalroNo.Plugins.TS2.Charred
{
	public class MemoryCollection : IList, ICloneable
	{
		private int m_count = 0;
		private int m_size = 0;
		private Memory[] m_list;

		/// <summary>
		/// Keeps the count from when it was created; only a change in count is caught, so replacing
		/// an item through an indexer goes unnoticed.
		/// </summary>
		private class EntryEnumerator : IEnumerator
		{
			private MemoryCollection currentEntry;
			private int index;
			private int count;

			internal EntryEnumerator(MemoryCollection currentEntry)
			{
				this.currentEntry = currentEntry;
				this.count = currentEntry.m_count;
				this.index = -1;
			}

			public bool MoveNext() {
				if (this.count != this.currentEntry.m_count) {
					throw new InvalidOperationException("collection count has changed");
				}
				this.index++;
				if (this.index < this.currentEntry.m_count) {
					return true;
				}
				return false;
			}
			
			public void Reset() {
				if (this.count != this.currentEntry.m_count) {
					throw new InvalidOperationException("collection count has changed");
				}
				this.index = -1;
			}

			/// <summary>
			/// Throws before the first MoveNext. After MoveNext returns false, the indexer throws
			/// ArgumentOutOfRangeException instead.
			/// </summary>
			public object Current {
				get {
					if (this.index == -1) {
						throw new InvalidOperationException("invalid index");
					}
					return this.currentEntry[this.index];
				}
			}
		}

		/// <summary>
		/// CountChanged is raised by Add, Insert, RemoveAt and Clear. ItemChanged is raised only by
		/// the typed indexer's setter; both pass null event arguments.
		/// </summary>
		internal event EventHandler CountChanged;
		internal event EventHandler ItemChanged;
		
		public MemoryCollection()
		{
			m_list = new Memory[10];
			m_size = 10;
			m_count = 0;
		}

		public bool IsFixedSize { get { return false; } }
		public bool IsSynchronized { get { return false; } }
		
		public int Count	{ get { return m_count; } }
		/// <summary>
		/// Assignments are ignored; capacity changes only through Expand, Collapse and TrimToSize.
		/// </summary>
		public int Capacity	{ get { return m_size; } set { } }
		public bool IsReadOnly { get { return false; } }
		public object SyncRoot { get { return this; } }
		
		/// <summary>
		/// The setter's cast throws InvalidCastException for a non-Memory value, and unlike the
		/// typed indexer it raises no ItemChanged.
		/// </summary>
		object IList.this[int index]
		{
			get
			{
				if (index < 0 || index >= m_count) {
					throw new ArgumentOutOfRangeException("index", index, "The requested index is out of bounds of the collection.");
				}
				return this.m_list[index];
			}
			set
			{
				if (index < 0 || index >= m_count) {
					throw new ArgumentOutOfRangeException("index", index, "The requested index is out of bounds of the collection.");
				}

				this.m_list[index] = (Memory)value;
			}
		}
		
		public Memory this[int index]
		{
			get
			{
				if (index < 0 || index >= m_count) {
					throw new ArgumentOutOfRangeException("index", index, "The requested index is out of bounds of the collection.");
				}
				return this.m_list[index];
			}
			set
			{
				if (index < 0 || index >= m_count)
				{
					throw new ArgumentOutOfRangeException("index", index, "The requested index is out of bounds of the collection.");
				}
				this.m_list[index] = value;
				this.OnItemChanged();
			}
		}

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

		/// <summary>
		/// Returns the new count, not the slot used: adding to an empty collection stores at slot 0
		/// and returns 1. An eleventh add into the default array first grows the capacity from 10
		/// to 20.
		/// </summary>
		public int Add(Memory item)
		{
			if (this.m_count == this.m_size) {
				this.Expand();
			}
			this.m_list[this.m_count] = item;
			this.m_count++;
			this.OnCountChanged();
			return this.m_count;
		}
		
		/// <summary>
		/// Calls Equals on the argument, so a null item throws NullReferenceException. Memory does
		/// not override Equals, so this compares references.
		/// </summary>
		public bool Contains(Memory item)
		{
			for (int i = 0; i < m_count; i++) {
				if (item.Equals(this.m_list[i])) {
					return true;
				}
			}
			return false;
		}
		
		/// <summary>
		/// Searches only the first m_count slots and returns -1 when the item is absent.
		/// </summary>
		public int IndexOf(Memory item)
		{
			return Array.IndexOf(this.m_list, item, 0, this.m_count);
		}
		
		public void Remove(Memory item)
		{
			// An absent item gives -1 here, so RemoveAt throws ArgumentOutOfRangeException.
			this.RemoveAt(this.IndexOf(item));
		}
		
		public void RemoveAt(int index)
		{
			if (index < 0 || index >= this.m_count) {
				throw new ArgumentOutOfRangeException("index", index, "The requested index is out of bounds of the collection.");
			}
			// Builds a new array of the same capacity and shifts the tail left. With count 3 and
			// index 1, slot 0 is kept, old slot 2 moves to slot 1, and the count becomes 2.
			Memory[] array = new Memory[this.m_size];
			Array.Copy(this.m_list, 0, array, 0, index);
			Array.Copy(this.m_list, index + 1, array, index, this.m_count - index - 1);
			this.m_list = array;
			this.m_count--;
			this.m_list[this.m_count] = Memory.Blank;
			this.OnCountChanged();
		}
		
		public void Insert(int index, Memory item)
		{
			// The index must name an existing slot, so this cannot append at the end or insert
			// into an empty collection; Add does that.
			if (index < 0 || index >= this.m_count) {
				throw new ArgumentOutOfRangeException("index", index, "The requested index is out of bounds of the collection.");
			}
			if (this.m_count == this.m_size) {
				this.Expand();
			}
			// With count 3 and index 1: slot 0 is kept, the item goes to slot 1, old slots 1 and 2
			// move to 2 and 3, and the count becomes 4.
			Memory[] array = new Memory[this.m_size];
			Array.Copy(this.m_list, 0, array, 0, index);
			array[index] = item;
			Array.Copy(this.m_list, index, array, index + 1, this.m_count - index);
			this.m_list = array;
			this.m_count++;
			this.OnCountChanged();
		}
		
		public void CopyTo(Array array, int index)
		{
			throw new NotSupportedException("This feature is not supported on MemoryCollection instances.");
		}
		
		public void Clear()
		{
			// Keeps the current capacity and drops every stored reference.
			this.m_list = new Memory[this.m_size];
			this.m_count = 0;
			this.OnCountChanged();
		}
		
		public void TrimToSize()
		{
			this.Collapse();
		}
		
		private void OnCountChanged()
		{
			if (this.CountChanged != null) {
				this.CountChanged(this, null);
			}
		}
		
		private void OnItemChanged()
		{
			if (this.ItemChanged != null) {
				this.ItemChanged(this, null);
			}
		}
		
		private void Expand()
		{
			// A capacity of 0, left by Collapse on an empty collection, restarts at 10 instead of
			// staying 0 when doubled.
			this.m_size = this.m_size == 0 ? 10 : this.m_size * 2;
			Memory[] array = new Memory[this.m_size];
			Array.Copy(this.m_list, 0, array, 0, this.m_count);
			this.m_list = array;
		}
		
		private void Collapse()
		{
			this.m_size = this.m_count;
			Memory[] array = new Memory[this.m_size];
			Array.Copy(this.m_list, 0, array, 0, this.m_count);
			this.m_list = array;
		}

		/// <summary>
		/// Copies the array but shares the same Memory objects. The copy starts with no event
		/// handlers.
		/// </summary>
		public object Clone()
		{
			MemoryCollection newCollection = new MemoryCollection();
			
			newCollection.m_count = m_count;
			newCollection.m_size = m_size;
			newCollection.m_list = new Memory[m_size];
			Array.Copy(m_list, 0, newCollection.m_list, 0, m_count);
			
			return newCollection;
		}
	}
}
