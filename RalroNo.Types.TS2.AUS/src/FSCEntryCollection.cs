using System;
using System.Collections;

namespace RalroNo.Types.TS2
{
	/// <summary>
	/// This is a typed list of FSCEntry that reports count changes to its owner through internal
	/// events.
	/// </summary>
	public class FSCEntryCollection : CollectionBase, ICloneable
	{
		#region Attributes

		event EventHandler CountChangedEvent;
		event EventHandler ItemChangedEvent;

		#endregion

		#region Construction

		public FSCEntryCollection()
		{
		}

		#endregion

		#region Events

		/// <summary>
		/// These events are internal, so only types in this assembly, such as FSC, can subscribe.
		/// </summary>
		internal event EventHandler CountChanged
		{
			add { CountChangedEvent += value; }
			remove { CountChangedEvent -= value; }
		}

		internal event EventHandler ItemChanged
		{
			add { ItemChangedEvent += value; }
			remove { ItemChangedEvent -= value; }
		}

		#endregion

		#region List Management

		/// <summary>
		/// Gets or sets the item at the specified <see cref="int"/> index.
		/// </summary>
		public FSCEntry this[int index]
		{
			get { return List[index] as FSCEntry; }
			// Setting an item through the indexer raises neither event. CollectionBase.Clear, as
			// called from FSC.Dispose, also raises neither.
			set { List[index] = value; }
		}

		/// <summary>
		/// Adds a new <see cref="FSCEntry"/> item into the list.
		/// </summary>
		public int Add(FSCEntry item)
		{
			int index = List.Add(item);
			OnCountChanged();
			return index;
		}

		/// <summary>
		/// Checks if an item is contained in the list.
		/// </summary>
		/// <param name="item">Item to match.</param>
		/// <returns><b>True</b> if found, <b>false</b> otherwise.</returns>
		public bool Contains(FSCEntry item)
		{
			return List.Contains(item);
		}

		/// <summary>
		/// Gets the index of an item contained in the list, if any.
		/// </summary>
		/// <param name="item">Item to match.</param>
		/// <returns>The index if found, -1 otherwise.</returns>
		public int IndexOf(FSCEntry item)
		{
			return List.IndexOf(item);
		}

		/// <summary>
		/// Inserts a new item into the list at the given position.
		/// </summary>
		/// <param name="index">Position.</param>
		/// <param name="item">Item to insert.</param>
		public void Insert(int index, FSCEntry item)
		{
			List.Insert(index, item);
			OnCountChanged();
		}

		/// <summary>
		/// CollectionBase throws ArgumentException when the item is absent, and CountChanged is not
		/// raised.
		/// </summary>
		public void Remove(FSCEntry item)
		{
			List.Remove(item);
			OnCountChanged();
		}

        /// <summary>
        /// Trims the list, releasing any extra allocated memory.
        /// </summary>
        public void TrimToSize()
		{
			InnerList.Capacity = InnerList.Count;
		}

		#endregion

		#region Event Handling
		
		void OnCountChanged()
		{
			// Handlers receive null rather than EventArgs.Empty.
			if (CountChangedEvent != null) CountChangedEvent(this, null);
		}

		void OnItemChanged()
		{
			if (ItemChangedEvent != null) ItemChangedEvent(this, null);
		}

		#endregion

		#region ICloneable Members

		/// <summary>
		/// This is a shallow copy that shares the same FSCEntry instances. The copy starts with no
		/// subscribers.
		/// </summary>
		public object Clone()
		{
			FSCEntryCollection collection = new FSCEntryCollection();
			for (int i=0; i<List.Count; i++)
				collection.Add(this[i]);

			return collection;
		}

		#endregion
	}
}
