using System;
using System.Collections;

namespace RalroNo.Types.TS2
{
	/// <summary>
	/// This is a typed list of AUSEntry that tells its owner about count changes through internal
	/// events.
	/// </summary>
	public class AUSEntryCollection : CollectionBase, ICloneable
	{
		#region Attributes

		event EventHandler CountChangedEvent;
		event EventHandler ItemChangedEvent;

		#endregion

		#region Construction

		public AUSEntryCollection()
		{
		}

		#endregion

		#region Events

		/// <summary>
		/// These events are internal, so only types in this assembly, such as AUS, can subscribe.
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
		public AUSEntry this[int index]
		{
			get { return List[index] as AUSEntry; }
			// Replacing an item through the indexer raises neither event. Clear, which is
			// inherited from CollectionBase, raises neither either.
			set { List[index] = value; }
		}

		/// <summary>
		/// Adds a new <see cref="AUSEntry"/> item into the list.
		/// </summary>
		public int Add(AUSEntry item)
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
		public bool Contains(AUSEntry item)
		{
			return List.Contains(item);
		}

		/// <summary>
		/// Gets the index of an item contained in the list, if any.
		/// </summary>
		/// <param name="item">Item to match.</param>
		/// <returns>The index if found, -1 otherwise.</returns>
		public int IndexOf(AUSEntry item)
		{
			return List.IndexOf(item);
		}

		/// <summary>
		/// Inserts a new item into the list at the given position.
		/// </summary>
		/// <param name="index">Position.</param>
		/// <param name="item">Item to insert.</param>
		public void Insert(int index, AUSEntry item)
		{
			List.Insert(index, item);
			OnCountChanged();
		}

		/// <summary>
		/// CollectionBase throws ArgumentException when the item is absent, and in that case
		/// CountChanged is not raised.
		/// </summary>
		public void Remove(AUSEntry item)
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
		/// This is a shallow copy that holds the same AUSEntry instances. The new list starts with
		/// no event subscribers.
		/// </summary>
		public object Clone()
		{
			AUSEntryCollection collection = new AUSEntryCollection();
			for (int i=0; i<List.Count; i++)
				collection.Add(this[i]);

			return collection;
		}

		#endregion
	}
}
