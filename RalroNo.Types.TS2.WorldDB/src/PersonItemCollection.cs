/*
 * Typed CollectionBase list of PersonItem records owned by each PersonEntry. Add, Insert and
 * Remove raise the internal CountChanged event once after each change, but assigning through the
 * indexer raises none. Clone returns a new collection filled with the same item references, so the
 * two share their items, and TrimToSize makes the inner list's capacity equal its count.
 */
using System;
using System.Collections;

namespace RalroNo.Types.TS2.WorldDB
{
	public class PersonItemCollection : CollectionBase, ICloneable
	{
		// events
		internal event EventHandler CountChanged;
		internal event EventHandler ItemChanged;

		public PersonItemCollection() {}

		public PersonItem this[int index]
		{
			get { return List[index] as PersonItem; }
			set { List[index] = value; }
		}

		public int Add(PersonItem item)
		{
			int res = List.Add(item);
			OnCountChanged();
			return res;
		}

		public bool Contains(PersonItem item)
		{
			return List.Contains(item);
		}

		public int IndexOf(PersonItem item)
		{
			return List.IndexOf(item);
		}

		public void Insert(int index, PersonItem item)
		{
			List.Insert(index, item);
			OnCountChanged();
		}

		public void Remove(PersonItem item)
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
			PersonItemCollection col = new PersonItemCollection();
			for (int i = 0; i < List.Count; i++)
				col.Add(this[i]);
			return col;
		}
	}
}
