/*
 * Stores TSU6SubEntry objects in order for TSU6Entry, which fills them and writes them by index;
 * Add, Insert and Remove notify CountChanged subscribers after the list changes.
 */
using System;
using System.Collections;
using System.Diagnostics;

namespace RalroNo.Types.TS2
{
	public class TSU6SubEntryCollection: CollectionBase, ICloneable
	{
		public TSU6SubEntryCollection():  base() {}

		public TSU6SubEntry this[int index]
		{
			get { return this.List[index] as TSU6SubEntry;	}
			set { this.List[index] = value; }
		}

		public int Add (TSU6SubEntry item)
		{
			Debug.Assert(item != null);
			int i = List.Add(item);
			OnCountChanged();
			return i;
		}

		public bool Contains(TSU6SubEntry item)
		{
			return List.Contains(item);
		}

		public int IndexOf(TSU6SubEntry item)
		{
			return List.IndexOf(item);
		}

		public void Insert(int index, TSU6SubEntry item)
		{
			Debug.Assert(item != null);
			List.Insert(index, item);
			OnCountChanged();
		}

		public void Remove(TSU6SubEntry item)
		{
			// CollectionBase throws ArgumentException when the item is not in the list, so
			// CountChanged is raised only after an actual removal.
			List.Remove(item);
			OnCountChanged();
		}

		public void TrimToSize()
		{
			InnerList.Capacity = InnerList.Count;
		}

		internal event EventHandler CountChanged;
		internal event EventHandler ItemChanged;

		private void OnCountChanged()
		{
			if (CountChanged!=null)
			{
				CountChanged(this, null);
			}
		}
		
		private void OnItemChanged()
		{
			if (ItemChanged!=null)
			{
				ItemChanged(this, null);
			}
		}

		public object Clone()
		{
			TSU6SubEntryCollection res = new TSU6SubEntryCollection();
			// Each sub-entry is shared with the original, so changing FUnk1 on one changes it in
			// both.
			for(int i=0; i<this.List.Count; i++)
				res.Add(this[i]);
			return (object)res;
		}
	}
}
