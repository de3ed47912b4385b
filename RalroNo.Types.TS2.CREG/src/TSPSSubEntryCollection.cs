using System;
using System.Collections;

namespace RalroNo.Types.TS2
{
	/// <summary>
	/// Summary description for TSPSSubEntryCollection.
	/// </summary>
	public class TSPSSubEntryCollection : CollectionBase , ICloneable
	{
		/// <summary>
		/// Same pattern as TSPSEntryCollection: events carry null EventArgs, and CountChanged is
		/// raised only by Add, Insert and Remove.
		/// </summary>
		internal event EventHandler CountChanged;
		internal event EventHandler ItemChanged;
		#region Array methods
		public TSPSSubEntry this[int index]
		{
			get	{	return List[index] as TSPSSubEntry;	}
			set	{	List[index] = value;	}
		}
		public int Add(TSPSSubEntry item)
		{
			// CollectionBase rejects a null item with ArgumentNullException, so no event fires.
			int i = List.Add(item);
			OnCountChanged();
			return i;
		}
		public bool Contains(TSPSSubEntry item)
		{
			return List.Contains(item);
		}
		public int IndexOf(TSPSSubEntry item)
		{
			return List.IndexOf(item);
		}
		public void Insert(int index, TSPSSubEntry item)
		{
			List.Insert(index, item);
			OnCountChanged();
		}
		public void Remove(TSPSSubEntry item)
		{
			// An absent item makes CollectionBase throw ArgumentException before the count event.
			List.Remove(item);
			OnCountChanged();
		}
		public void TrimToSize()
		{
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
		public object Clone()
		{
			// Shallow copy: the same TSPSSubEntry objects are shared with the original.
			TSPSSubEntryCollection c = new TSPSSubEntryCollection();

			// clone items
			for (int i=0; i<List.Count; i++)
				c.Add (this[i]);

			return c;
		}
		#endregion
	}
}
