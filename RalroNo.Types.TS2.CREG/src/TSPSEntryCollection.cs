using System;
using System.Collections;

namespace RalroNo.Types.TS2
{
	/// <summary>
	/// Summary description for TSPSEntryCollection.
	/// </summary>
	public class TSPSEntryCollection : CollectionBase , ICloneable
	{
		/// <summary>
		/// Both events are raised with null EventArgs. The owning TSPS subscribes to keep its count
		/// and dirty flag current.
		/// </summary>
		internal event EventHandler CountChanged;
		internal event EventHandler ItemChanged;

		/// <summary>
		/// Constructor
		/// </summary>
		public TSPSEntryCollection()
		{
		}

		#region Array methods
		/// <summary>
		/// Get/Set item at index inside the collection
		/// </summary>
		public TSPSEntry this[int index]
		{
			get {return List[index] as TSPSEntry;}
			set {List[index] = value;}
		}
		/// <summary>
		/// Add item to end of the collection, returns index of addition
		/// </summary>
		/// <param name="item"></param>
		/// <returns></returns>
		public int Add(TSPSEntry item)
		{
			// CollectionBase rejects a null item with ArgumentNullException before the event
			// fires.
			int i = List.Add(item);
			OnCountChanged();
			return i;
		}
		/// <summary>
		/// Test whether the item is in the collection
		/// </summary>
		/// <param name="item"></param>
		/// <returns></returns>
		public bool Contains(TSPSEntry item)
		{
			return List.Contains(item);
		}
		/// <summary>
		/// Find index of item in the collection
		/// </summary>
		/// <param name="item"></param>
		/// <returns></returns>
		public int IndexOf(TSPSEntry item)
		{
			return List.IndexOf(item);
		}
		/// <summary>
		/// Insert an item at a given index
		/// </summary>
		/// <param name="index"></param>
		/// <param name="item"></param>
		public void Insert(int index, TSPSEntry item)
		{
			List.Insert(index, item);
			OnCountChanged();
		}
		/// <summary>
		/// Remove an item from the collection
		/// </summary>
		/// <param name="item"></param>
		public void Remove(TSPSEntry item)
		{
			// If the item is absent, CollectionBase throws ArgumentException and CountChanged is
			// not raised.
			List.Remove(item);
			OnCountChanged();
		}
		/// <summary>
		/// Trim the capacity of the inner array to cover just the items in the collection
		/// </summary>
		public void TrimToSize()
		{
			// Frees spare slots only; Count and contents are unchanged.
			InnerList.Capacity = InnerList.Count;
		}
		#endregion

		#region Event handlers
		/// <summary>
		/// Forces an update of any containing collections as the count has changed
		/// </summary>
		private void OnCountChanged()
		{
			if (CountChanged != null) CountChanged(this, null);
		}
		/// <summary>
		/// Forces a sets the flag to dirty
		/// </summary>
		private void OnItemChanged()
		{
			if (ItemChanged != null) ItemChanged(this, null);
		}
		#endregion

		#region Cloneable
		/// <summary>
		/// Shallow copy clone method
		/// </summary>
		/// <returns></returns>
		public object Clone()
		{
			// Shallow copy: the new list holds the same TSPSEntry objects, and its events start
			// with no subscribers.
			TSPSEntryCollection c = new TSPSEntryCollection();

			// clone items
			for (int i=0; i<List.Count; i++)
				c.Add (this[i]);

			return c;
		}
		#endregion
	}
}
