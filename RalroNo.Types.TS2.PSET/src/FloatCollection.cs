/*
 * Keeps floats in a growable array: the first m_count slots hold the items and m_size is the
 * array's length. Add, Insert and RemoveAt move the data and raise CountChanged. The typed indexer
 * setter raises ItemChanged. Load and Save move the items through a binary stream as an Int32
 * count followed by that many singles. RecordEnumerator reads the live array and throws once the
 * count differs from the one it saw when it was created.
 */
using System;
using System.IO;
using System.Collections;

namespace RalroNo.Types.TS2
{
	#region Class FloatCollection
	public class FloatCollection: IList, ICloneable
	{
		/// <summary>
		/// Slots from m_count onward lie outside the collection, and no member here reads them.
		/// </summary>
		private int m_count = 0;
		private int m_size = 0;
		private float[]m_list;
		#region Constructor
		public FloatCollection()
		{
			m_list = new float[10];
			m_size = 10;
			m_count = 0;
		}
		#endregion
		#region Methods
		#region Internal
		/// <summary>
		/// Appends rather than replaces, so items already present stay in front and CountChanged
		/// fires once per value read; a count of zero or less reads nothing.
		/// </summary>
		internal void Load(BinaryReader br, int count)
		{
			for (int i = 0; i < count; i++)
			{
				float item = br.ReadSingle();
				this.Add(item);
			}
		}
		/// <summary>
		/// Reads the Int32 prefix that Save writes, so the two round-trip; a count of 3 consumes 4
		/// + 3 × 4 = 16 bytes.
		/// </summary>
		internal void Load(BinaryReader br)
		{
			int count = br.ReadInt32();
			Load(br, count);
		}
		/// <summary>
		/// Only used slots go out, so the record is 4 + 4 × Count bytes whatever the capacity.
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
		/// Both accessors accept only 0 to Count - 1, and the setter raises ItemChanged after the
		/// value is stored.
		/// </summary>
		public float this[int index]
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
		/// The setter unboxes with a float cast, so a boxed double or int throws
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
				m_list[index] = (float)value;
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
		public int Add(float item)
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
		public bool Contains(float item)
		{
			for (int i = 0; i < m_count; i++)
				if (item.Equals(m_list[i]))
					return true;

			return false;
		}
		public int IndexOf(float item)
		{
			// Searches only the used range, so the spare zero slots never match a search for 0.
			return Array.IndexOf(m_list, item, 0, m_count);
		}
		/// <summary>
		/// An absent item gives index -1, which RemoveAt rejects with ArgumentOutOfRangeException;
		/// only the first match is removed.
		/// </summary>
		public void Remove(float item)
		{
			// find index position of the item
			int index = IndexOf(item);
			// remove item from list
			RemoveAt(index);
		}
		/// <summary>
		/// Example: with a b c d e and index 2, slots 0–1 copy unchanged and slots 3–4 shift to
		/// 2–3, leaving a b d e with Count 4 and the same capacity.
		/// </summary>
		public void RemoveAt(int index)
		{
			// Check index validity
			if (index < 0 || index >= m_count)
				throw new ArgumentOutOfRangeException("index", index, "The requested index is out of bounds of the collection.");

			// try fast array copy technique
			float[] temp = new float[m_size];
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
		/// An index equal to Count appends. Capacity is grown before the copy so that the shifted
		/// last item has room.
		/// </summary>
		public void Insert(int index, float item)
		{
			// Check index validity
			if (index < 0 || index > m_count)
				throw new ArgumentOutOfRangeException("index", index, "The requested index is out of bounds of the collection.");

			// check whether we need to expand
			if (m_count == m_size)
				Expand();

			// try fast array copy technique
			float[] temp = new float[m_size];
			Array.Copy(m_list, 0, temp, 0, index);
			temp[index] = item;
			// Appending with Count 3 and index 3 copies all three items, places the item at 3 and
			// makes this copy zero long.
			Array.Copy(m_list, index, temp, index + 1, m_count - index);
			m_list = temp;

			// modify count
			m_count++;
			// notify class about the count change
			OnCountChanged();
		}

		public void CopyTo(Array array, int index)
		{
			throw new NotSupportedException("This feature is not supported on floatCollection instances.");
		}

		public void Clear()
		{
			m_list = new float[m_size];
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
			// Capacity doubles, 10 to 20; Math.Max lifts a capacity of 0, left by TrimToSize on an
			// empty collection, to 1.
			m_size = Math.Max(m_size * 2, 1);
			if (m_size == 0)
				m_size = 10;

			float[] temp = new float[m_size];
			Array.Copy(m_list, 0, temp, 0, m_count);
			m_list = temp;
		}

		// trims arrays to required size
		private void Collapse()
		{
			// Capacity becomes exactly Count, so the next Add doubles from there.
			m_size = m_count;

			float[] temp = new float[m_size];
			Array.Copy(m_list, 0, temp, 0, m_count);
			m_list = temp;
		}
		#endregion
		#endregion
		/// <summary>
		/// The copy gets its own array holding the used items, so later changes to either
		/// collection don't reach the other; it starts with no event handlers.
		/// </summary>
		public object Clone()
		{
			FloatCollection instance = new FloatCollection();
			instance.m_count = m_count;
			instance.m_size = m_size;

			instance.m_list = new float[m_size];
			Array.Copy(m_list, 0, instance.m_list, 0, m_count);

			return instance;
		}
		#region Class RecordEnumerator
		private class RecordEnumerator: IEnumerator
		{
			private FloatCollection currentRecord;
			private int index;
			private int count;

			internal RecordEnumerator(FloatCollection currentRecord)
			{
				this.currentRecord = currentRecord;
				this.count = currentRecord.m_count;
				index = -1;
			}
			/// <summary>
			/// Throws once Add, Insert or RemoveAt has changed the count since creation; returns
			/// false when index passes the last item.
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
			/// Goes through the bounds-checked indexer, so reading after MoveNext has returned
			/// false throws ArgumentOutOfRangeException.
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
