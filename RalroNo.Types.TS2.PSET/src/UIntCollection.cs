/*
 * Keeps uints in a growable array: the first m_count slots hold the items and m_size is the
 * array's length. Add, Insert and RemoveAt reshape the array and raise CountChanged, while the
 * typed indexer setter raises ItemChanged. Load and Save stream the items as an Int32 count
 * followed by that many uints. RecordEnumerator walks the live array and throws once the count
 * differs from the one recorded at its creation.
 */
using System;
using System.IO;
using System.Collections;

namespace RalroNo.Types.TS2
{
	#region Class UIntCollection
	public class UIntCollection: IList, ICloneable
	{
		/// <summary>
		/// Items sit in slots 0 to m_count - 1; no member here reads past that range.
		/// </summary>
		private int m_count = 0;
		private int m_size = 0;
		private uint[]m_list;
		#region Constructor
		public UIntCollection()
		{
			m_list = new uint[10];
			m_size = 10;
			m_count = 0;
		}
		#endregion
		#region Methods
		#region Internal
		/// <summary>
		/// Adds each value through Add, so earlier items stay in front and CountChanged fires per
		/// value; a zero or negative count reads nothing.
		/// </summary>
		internal void Load(BinaryReader br, int count)
		{
			for (int i = 0; i < count; i++)
			{
				uint item = br.ReadUInt32();
				this.Add(item);
			}
		}
		/// <summary>
		/// Pairs with Save; a count of 2 consumes 4 + 2 × 4 = 12 bytes.
		/// </summary>
		internal void Load(BinaryReader br)
		{
			int count = br.ReadInt32();
			Load(br, count);
		}
		/// <summary>
		/// Writes only the used slots, 4 + 4 × Count bytes, so spare capacity never reaches the
		/// stream.
		/// </summary>
		internal void Save(BinaryWriter bw)
		{
			bw.Write(m_count);
			for (int i = 0; i < m_count; i++)
				bw.Write(m_list[i]);
		}
		#endregion
		#endregion
		#region Properties
		public bool IsFixedSize { get { return false; } }
		public bool IsSynchronized { get { return false; } }
		// this property holds the number of objects contained in the collection
		public int Count { get { return m_count; } }
		public int Capacity { get { return m_size; } set { } }
		public bool IsReadOnly { get { return false; } }
		public object SyncRoot { get { return this; } }
		/// <summary>
		/// Valid indices run from 0 to Count - 1; ItemChanged is raised only after the new value is
		/// stored.
		/// </summary>
		public uint this[int index]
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

				m_list[index] = value;
				OnItemChanged();
			}
		}
		#endregion

		#region Events
        internal event EventHandler CountChanged;
		private void OnCountChanged()
		{
			if (CountChanged != null)
				CountChanged(this, null);
		}

        internal event EventHandler ItemChanged;
		private void OnItemChanged()
		{
			if (ItemChanged != null)
				ItemChanged(this, null);
		}
		#endregion

		#region IList Implementation
		public IEnumerator GetEnumerator()
		{
			return new RecordEnumerator(this);
		}

		/// <summary>
		/// The setter unboxes with a uint cast, so a boxed int such as the literal 5 throws
		/// InvalidCastException.
		/// </summary>
		object IList.this[int index]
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
				m_list[index] = (uint)value;
			}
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
		#endregion

		#region ICollection Implementation
		#region Public
		/// <summary>
		/// Returns the count after adding, so the first Add on an empty collection returns 1.
		/// </summary>
		public int Add(uint item)
		{
			// check whether we need to expand
			if (m_count == m_size)
				Expand();

			// add item on next position
			m_list[m_count] = item;

			// alter list count
			m_count++;
			// notify class about the count change
			OnCountChanged();
			// return the new count
			return m_count;
		}
		public bool Contains(uint item)
		{
			for (int i = 0; i < m_count; i++)
				if (item.Equals(m_list[i]))
					return true;

			return false;
		}
		public int IndexOf(uint item)
		{
			// Limited to the used range, so spare zero slots never match 0.
			return Array.IndexOf(m_list, item, 0, m_count);
		}
		/// <summary>
		/// A missing item yields -1, and RemoveAt then throws ArgumentOutOfRangeException; only the
		/// first match goes.
		/// </summary>
		public void Remove(uint item)
		{
			// find index position of the item
			int index = IndexOf(item);
			// remove item from list
			RemoveAt(index);
		}
		/// <summary>
		/// Example: removing the last of three items (index 2) copies slots 0–1, and the second
		/// copy has length 0, leaving Count 2.
		/// </summary>
		public void RemoveAt(int index)
		{
			// Check index validity
			if (index < 0 || index >= m_count)
				throw new ArgumentOutOfRangeException("index", index, "The requested index is out of bounds of the collection.");

			// try fast array copy technique
			uint[] temp = new uint[m_size];
			Array.Copy(m_list, 0, temp, 0, index);
			Array.Copy(m_list, index + 1, temp, index, m_count - index - 1);
			m_list = temp;

			// modify count
			m_count--;
			m_list[m_count] = 0;
			// notify class about the count change
			OnCountChanged();
		}

		/// <summary>
		/// index may also be Count, which appends. With count 4 and index 1, slot 0 copies, the
		/// item lands at 1, and old slots 1..3 move to 2..4.
		/// </summary>
		public void Insert(int index, uint item)
		{
			// Check index validity
			if (index < 0 || index > m_count)
				throw new ArgumentOutOfRangeException("index", index, "The requested index is out of bounds of the collection.");

			// check whether we need to expand
			if (m_count == m_size)
				Expand();

			// try fast array copy technique
			uint[] temp = new uint[m_size];
			Array.Copy(m_list, 0, temp, 0, index);
			temp[index] = item;
			Array.Copy(m_list, index, temp, index + 1, m_count - index);
			m_list = temp;

			// modify count
			m_count++;
			// notify class about the count change
			OnCountChanged();
		}

		public void CopyTo(Array array, int index)
		{
			throw new NotSupportedException("This feature is not supported on uintCollection instances.");
		}

		/// <summary>
		/// Capacity stays m_size, while the fresh array drops every old value.
		/// </summary>
		public void Clear()
		{
			m_list = new uint[m_size];
			m_count = 0;
		}

		public void TrimToSize()
		{
			Collapse();
		}
		#endregion
		#region Private
		// expands the arrays to double the size
		private void Expand()
		{
			// Doubles capacity, 10 to 20 to 40; Math.Max lifts 0, left by TrimToSize on an empty
			// collection, to 1.
			m_size = Math.Max(m_size * 2, 1);
			if (m_size == 0)
				m_size = 10;

			uint[] temp = new uint[m_size];
			Array.Copy(m_list, 0, temp, 0, m_count);
			m_list = temp;
		}

		// trims arrays to required size
		private void Collapse()
		{
			// Capacity shrinks to exactly Count, so the next Add doubles from there.
			m_size = m_count;

			uint[] temp = new uint[m_size];
			Array.Copy(m_list, 0, temp, 0, m_count);
			m_list = temp;
		}
		#endregion
		#endregion
		/// <summary>
		/// Gives the copy its own array with the used items, so the two collections change
		/// independently; the copy has no event handlers.
		/// </summary>
		public object Clone()
		{
			UIntCollection instance = new UIntCollection();
			instance.m_count = m_count;
			instance.m_size = m_size;

			instance.m_list = new uint[m_size];
			Array.Copy(m_list, 0, instance.m_list, 0, m_count);

			return instance;
		}
		#region Class RecordEnumerator
		private class RecordEnumerator: IEnumerator
		{
			private UIntCollection currentRecord;
			private int index;
			private int count;

			internal RecordEnumerator(UIntCollection currentRecord)
			{
				this.currentRecord = currentRecord;
				this.count = currentRecord.m_count;
				index = -1;
			}
			/// <summary>
			/// Throws once the count has changed since creation; returns false when the index
			/// passes the last item.
			/// </summary>
			public bool MoveNext()
			{
				if (count != currentRecord.m_count) throw new InvalidOperationException("collection count has changed");

				index++;
				if (index < currentRecord.m_count)
					return true;
				else
					return false;
			}
			public void Reset()
			{
				if (count != currentRecord.m_count) throw new InvalidOperationException("collection count has changed");
				index = -1;
			}
			/// <summary>
			/// Goes through the bounds-checked indexer, so reading after the end throws
			/// ArgumentOutOfRangeException.
			/// </summary>
			public object Current
			{
				get
				{
					if (index == -1)
						throw new InvalidOperationException("invalid index");

					return currentRecord[index];
				}
			}
		}
		#endregion
	}
	#endregion
}
