using System;
using System.Collections;

namespace RalroNo.Types.TS2
{
	/// <summary>
	/// A dynamic collection of <see cref="SIMIEntry"/> items.
	/// </summary>
	public class SIMIEntryCollection : CollectionBase, ICloneable
	{
		internal event EventHandler CountChanged;
		internal event EventHandler ItemChanged;

		/// <summary>
		/// Initializes a new instance of the <see cref="SIMIEntryCollection"/> type.
		/// </summary>
		public SIMIEntryCollection() : base()
		{
		}

		/// <summary>
		/// Gets or sets the entry at the specified index.
		/// </summary>
		/// <value>Returns the entry indexed by <i>index</i></value>
		public SIMIEntry this[int index]
		{
			// The as cast returns null instead of throwing if the slot holds an object of another
			// type.
			get { return this.List[index] as SIMIEntry; }
			// Setting an item keeps the count unchanged, so no CountChanged is raised.
			// CollectionBase throws on a null value.
			set { this.List[index] = value; }
		}

		/// <summary>
		/// Adds a new entry.
		/// </summary>
		/// <param name="item">The simi entry to add.</param>
		/// <returns>The index where the item was added.</returns>
		public int Add( SIMIEntry item )
		{
			// CollectionBase rejects null with ArgumentNullException, so a null item never reaches
			// the list and no event fires.
			int index = this.List.Add( item );
			OnCountChanged();
			return index;
		}

		/// <summary>
		/// Determines whether the specified item exists in the list.
		/// </summary>
		/// <param name="item">The simi entry to search for.</param>
		/// <returns>
		/// <c>true</c> if the specified entry exists in the list; otherwise, <c>false</c>.
		/// </returns>
		public bool Contains( SIMIEntry item )
		{
			return this.List.Contains( item );
		}

		/// <summary>
		/// Returns the index of the specified entry.
		/// </summary>
		/// <param name="item">The simi entry to search for.</param>
		/// <returns>The index of the item</returns>
		public int IndexOf( SIMIEntry item )
		{
			return this.List.IndexOf( item );
		}

		/// <summary>
		/// Inserts the specified entry into the list.
		/// </summary>
		/// <param name="index">Indexed location</param>
		/// <param name="item">The simi entry to insert.</param>
		public void Insert( int index, SIMIEntry item )
		{
			this.List.Insert( index, item );
			OnCountChanged();
		}

		/// <summary>
		/// Removes the specified entry from the list.
		/// </summary>
		/// <param name="item">The simi entry to remove.</param>
		public void Remove( SIMIEntry item )
		{
			// CollectionBase throws ArgumentException for an item not in the list, so CountChanged
			// is raised only when something was removed.
			this.List.Remove( item );
			OnCountChanged();
		}

		/// <summary>
		/// Trims to the size of the actual entry list.
		/// </summary>
		public void TrimToSize()
		{
			// Capacity is cut to the current Count. No entries are added or removed.
			this.InnerList.Capacity = this.InnerList.Count;
		}

		private void OnCountChanged()
		{
			// Handlers are checked for null first, because invoking an event with no subscribers
			// throws. The sender is this collection and the args are null.
			if(CountChanged != null)
				CountChanged(this, null);
		}

		private void OnItemChanged()
		{
			if(ItemChanged != null)
				ItemChanged(this, null);
		}

		/// <summary>
		/// Clones this instance.
		/// </summary>
		/// <returns>cloned object</returns>
		public object Clone()
		{
			// Entries are shared, not copied, so a change to an entry made through the clone also
			// shows in this collection. Later adds or removes on either list stay separate.
			SIMIEntryCollection cloned = new SIMIEntryCollection();
			for(int i=0; i<this.List.Count; i++)
				cloned.Add( this[i] );
			return cloned;
		}

	}
}
