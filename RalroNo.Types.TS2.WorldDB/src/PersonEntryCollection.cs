/*
 * Typed CollectionBase list of PersonEntry records held by PersonBlock. Add, Insert and Remove
 * raise the internal CountChanged event after each call, while replacing an element by index
 * raises nothing. Clone creates a new collection with the same entry references, so the entries
 * are shared, and TrimToSize shrinks capacity to the current count.
 */
using System;
using System.Collections;

namespace RalroNo.Types.TS2.WorldDB
{
	public class PersonEntryCollection : CollectionBase, ICloneable
	{
		// events
		internal event EventHandler CountChanged;
		internal event EventHandler ItemChanged;

		public PersonEntryCollection() {}

		public PersonEntry this[int index]
		{
			get { return List[index] as PersonEntry; }
			set { List[index] = value; }
		}

		public int Add(PersonEntry item)
		{
			int res = List.Add(item);
			OnCountChanged();
			return res;
		}

		public bool Contains(PersonEntry item)
		{
			return List.Contains(item);
		}

		public int IndexOf(PersonEntry item)
		{
			return List.IndexOf(item);
		}

		public void Insert(int index, PersonEntry item)
		{
			List.Insert(index, item);
			OnCountChanged();
		}

		public void Remove(PersonEntry item)
		{
			List.Remove(item);
			OnCountChanged();
		}

		public void TrimToSize()
		{
			InnerList.Capacity = InnerList.Count;
		}			

		private void OnCountChanged()
		{
			if (CountChanged != null)
				CountChanged(this, null);
		}
		private void OnItemChanged()
		{
			if (ItemChanged != null)
				ItemChanged(this, null);
		}

		public object Clone()
		{
			PersonEntryCollection col = new PersonEntryCollection();
			for (int i = 0; i < List.Count; i++)
				col.Add(this[i]);
			return col;
		}
	}
}
