/*
 * Typed CollectionBase list of ObjectItem records, used both for ObjectBlock's section C and for
 * the sub-items of an ObjectEntry. Add, Insert and Remove raise the internal CountChanged event
 * after each call; setting an element by index does not. Clone copies only references, so both
 * collections share the same items, and TrimToSize sets capacity equal to count.
 */
using System;
using System.Collections;

namespace RalroNo.Types.TS2.WorldDB
{
	public class ObjectItemCollection : CollectionBase, ICloneable
	{
		// events
		internal event EventHandler CountChanged;
		internal event EventHandler ItemChanged;

		public ObjectItemCollection() {}

		public ObjectItem this[int index]
		{
			get { return List[index] as ObjectItem; }
			set { List[index] = value; }
		}

		public int Add(ObjectItem item)
		{
			int res = List.Add(item);
			OnCountChanged();
			return res;
		}

		public bool Contains(ObjectItem item)
		{
			return List.Contains(item);
		}

		public int IndexOf(ObjectItem item)
		{
			return List.IndexOf(item);
		}

		public void Insert(int index, ObjectItem item)
		{
			List.Insert(index, item);
			OnCountChanged();
		}

		public void Remove(ObjectItem item)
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
			ObjectItemCollection col = new ObjectItemCollection();
			for (int i = 0; i < List.Count; i++)
				col.Add(this[i]);
			return col;
		}
	}
}
