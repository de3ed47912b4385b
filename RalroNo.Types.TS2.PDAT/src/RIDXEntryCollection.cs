using System;
using System.Collections;

namespace RalroNo.Types.TS2
{
  /// <summary>
  /// Collection of <see cref="RIDXEntry"/> instances.
  /// </summary>

  public class RIDXEntryCollection : CollectionBase, ICloneable
	{
		internal event EventHandler CountChanged;
		internal event EventHandler ItemChanged;

		/// <summary>
		/// Initializes a new instance of the <see cref="RIDXEntryCollection"/> type.
		/// </summary>
		public RIDXEntryCollection() : base()
		{
		}

		/// <summary>
		/// Gets or sets the entry at the specified index.
		/// </summary>
		/// <value>Returns the entry indexed by <i>index</i></value>
		public RIDXEntry this[int index]
		{
			// The as cast yields null instead of throwing when the slot holds something other than
			// an RIDXEntry.
			get { return this.List[index] as RIDXEntry; }
			// Replacing an item keeps the count, so CountChanged is not raised, ItemChanged is.
			// CollectionBase rejects a null value here.
			set { this.List[index] = value; OnItemChanged(); }
		}

		/// <summary>
		/// Adds a new entry.
		/// </summary>
		/// <param name="item">The entry to add.</param>
		public int Add(RIDXEntry item)
		{
			// CollectionBase throws ArgumentNullException for null, so adding null fails before
			// CountChanged is raised.
			int index = this.List.Add( item );
			OnCountChanged();
			return index;
		}

		/// <summary>
		/// Determines whether the specified entry exists in the list.
		/// </summary>
		/// <param name="item">Entry</param>
		/// <returns>
		/// <c>true</c> if the specified entry exists in the list; otherwise, <c>false</c>.
		/// </returns>
		public bool Contains(RIDXEntry item)
		{
			return this.List.Contains( item );
		}

		/// <summary>
		/// Returns the index of the specified entry.
		/// </summary>
		/// <param name="item">Entry</param>
		/// <returns>The index of the item</returns>
		public int IndexOf(RIDXEntry item)
		{
			return this.List.IndexOf( item );
		}

		/// <summary>
		/// Inserts the specified entry into the list.
		/// </summary>
		/// <param name="index">Indexed location</param>
		/// <param name="item">Entry</param>
		public void Insert(int index, RIDXEntry item)
		{
			this.List.Insert( index, item );
			OnCountChanged();
		}

		/// <summary>
		/// Removes the specified entry from the list.
		/// </summary>
		/// <param name="item">Entry</param>
		public void Remove(RIDXEntry item)
		{
			// CollectionBase throws ArgumentException when the item is absent, so CountChanged
			// fires only after an actual removal.
			this.List.Remove( item );
			OnCountChanged();
		}

		protected override void OnClearComplete()
		{
			OnCountChanged();
		}

		protected override void OnRemoveComplete(int index, object value)
		{
			OnCountChanged();
		}

		/// <summary>
		/// Trims to the size of the actual entry list.
		/// </summary>
		public void TrimToSize()
		{
			// Only spare capacity is dropped. The entries and Count stay the same.
			this.InnerList.Capacity = this.InnerList.Count;
		}

		private void OnCountChanged()
		{
			// Subscribers are checked first, because raising an event with no handlers would
			// throw. The event args are always passed as null.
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
			// The clone holds the same RIDXEntry objects, so editing an entry through the clone
			// changes it here too. Add raises CountChanged on the clone, which has no handlers
			// yet.
			RIDXEntryCollection cloned = new RIDXEntryCollection();
			for(int i=0; i<this.List.Count; i++)
				cloned.Add( this[i] );
			return cloned;
		}

	}
}
