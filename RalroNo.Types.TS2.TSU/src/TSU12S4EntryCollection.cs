/*
 * Keeps TSU12S4Entry objects in a CollectionBase list and raises the internal CountChanged event
 * after Add, Insert and Remove. TSU12S4 owns one instance and writes its Count as the header count
 * when saving.
 */
using System;

namespace RalroNo.Types.TS2
{
	/// <summary>
	/// Summary description for TSU12S4EntryCollection.
	/// </summary>
	public class TSU12S4EntryCollection : System.Collections.CollectionBase, System.ICloneable
	{
		internal event EventHandler CountChanged;
		internal event EventHandler ItemChanged;


		public TSU12S4EntryCollection()
		{
		}

		#region Attributes

		public TSU12S4Entry this[int index]
		{
			get 
			{ 
				// Returns null rather than throwing if the slot holds an object of another type.
				// The setter raises no event.
				return List[index] as TSU12S4Entry; 
			}
			set 
			{ 
				List[index] = value; 
			}
		}
		#endregion


		#region Public methods

		public int Add(TSU12S4Entry item)
		{
			int id = List.Add(item);

			OnCountChanged();

			return id;
		}

		public bool Contains(TSU12S4Entry item)
		{
			return List.Contains(item);
		}

		public int IndexOf(TSU12S4Entry item)
		{
			return List.IndexOf(item);
		}

		public void Insert(int index, TSU12S4Entry item)
		{
			List.Insert(index, item);

			OnCountChanged();
		}

		public void Remove(TSU12S4Entry item)
		{
			// CollectionBase throws ArgumentException when the item is absent, so CountChanged is
			// raised only after a real removal.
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
			// Shallow copy: the new list holds the same entry objects, so editing an entry through
			// one collection shows in the other.
			TSU12S4EntryCollection s = new TSU12S4EntryCollection();

			for(int i = 0; i < List.Count; i++)
				s.Add(this[i]);																			

			return s;
		}

		#endregion

	}
}
