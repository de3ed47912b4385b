/*
 * Typed list of ObjectEntry records used for both entry sections of ObjectBlock, on top of
 * CollectionBase. Add, Insert and Remove raise the internal CountChanged event after each call,
 * while the indexer setter does not. Clone returns a new collection that holds the same entry
 * references, not copies, and TrimToSize cuts the inner list's capacity down to its count.
 */
using System;
using System.Collections;

namespace RalroNo.Types.TS2.WorldDB
{
	public class ObjectEntryCollection : CollectionBase, ICloneable
	{
		// events
		internal event EventHandler CountChanged;
		internal event EventHandler ItemChanged;

		public ObjectEntryCollection() {}

		public ObjectEntry this[int index]
		{
			get { return List[index] as ObjectEntry; }
			set { List[index] = value; }
		}

		public int Add(ObjectEntry item)
		{
			int res = List.Add(item);
			OnCountChanged();
			return res;
		}

		public bool Contains(ObjectEntry item)
		{
			return List.Contains(item);
		}

		public int IndexOf(ObjectEntry item)
		{
			return List.IndexOf(item);
		}

		public void Insert(int index, ObjectEntry item)
		{
			List.Insert(index, item);
			OnCountChanged();
		}

		public void Remove(ObjectEntry item)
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
			ObjectEntryCollection col = new ObjectEntryCollection();
			for (int i = 0; i < List.Count; i++)
				col.Add(this[i]);
			return col;
		}
	}
}
