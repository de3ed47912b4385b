/*
 * Keeps TSU17Entry objects in a CollectionBase list and raises the internal CountChanged event
 * after Add, Insert and Remove, so a listener can follow the entry count.
 */
using System;

namespace RalroNo.Types.TS2
{
	/// <summary>
	/// Summary description for TSU17EntryCollection.
	/// </summary>
	public class TSU17EntryCollection : System.Collections.CollectionBase, System.ICloneable
	{
		internal event EventHandler CountChanged;
		internal event EventHandler ItemChanged;


		public TSU17EntryCollection()
		{
		}

		#region Attributes

		public TSU17Entry this[int index]
		{
			get 
			{ 
				// Yields null, not an exception, when the stored object is not a TSU17Entry.
				// Setting an item raises no event.
				return List[index] as TSU17Entry; 
			}
			set 
			{ 
				List[index] = value; 
			}
		}
		#endregion


		#region Public methods

		public int Add(TSU17Entry item)
		{
			int id = List.Add(item);

			OnCountChanged();

			return id;
		}

		public bool Contains(TSU17Entry item)
		{
			return List.Contains(item);
		}

		public int IndexOf(TSU17Entry item)
		{
			return List.IndexOf(item);
		}

		public void Insert(int index, TSU17Entry item)
		{
			List.Insert(index, item);

			OnCountChanged();
		}

		public void Remove(TSU17Entry item)
		{
			// CollectionBase throws ArgumentException if the item is not in the list, so
			// CountChanged is skipped in that case.
			List.Remove(item);

			OnCountChanged();
		}

		public void TrimToSize()
		{
			InnerList.Capacity = InnerList.Count;
		}

		#endregion


		#region Class event handlers

		private void OnCountChanged()
		{
			if(CountChanged != null)
				CountChanged(this, null);
		}

		private void OnItemChanged()
		{
			if(ItemChanged != null)
				ItemChanged(this, null);
		}

		#endregion


		#region ICloneable Members

		public object Clone()
		{
			// Shallow copy: the new collection references the same TSU17Entry objects, and nothing
			// is subscribed to its events yet.
			TSU17EntryCollection s = new TSU17EntryCollection();

			for(int i = 0; i < List.Count; i++)
				s.Add(this[i]);																			

			return s;
		}

		#endregion

	}
}
