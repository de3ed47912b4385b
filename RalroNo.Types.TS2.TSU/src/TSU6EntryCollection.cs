/*
 * Keeps an ordered, typed list of TSU6Entry objects on top of CollectionBase and raises
 * CountChanged after each Add, Insert and Remove; setting an item by index raises no event.
 */
using System;
using System.Collections;
using System.Diagnostics;

namespace RalroNo.Types.TS2
{
	public class TSU6EntryCollection: CollectionBase, ICloneable
	{
		public TSU6EntryCollection():  base() {}

		public TSU6Entry this[int index]
		{
			get { return this.List[index] as TSU6Entry;	}
			set { this.List[index] = value; }
		}

		public int Add (TSU6Entry item)
		{
			// The assert disappears in release builds, but CollectionBase still rejects a null
			// item with ArgumentNullException.
			Debug.Assert(item != null);
			int i = List.Add(item);
			OnCountChanged();
			return i;
		}

		public bool Contains(TSU6Entry item)
		{
			return List.Contains(item);
		}

		public int IndexOf(TSU6Entry item)
		{
			return List.IndexOf(item);
		}

		public void Insert(int index, TSU6Entry item)
		{
			Debug.Assert(item != null);
			List.Insert(index, item);
			OnCountChanged();
		}

		public void Remove(TSU6Entry item)
		{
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
			// The new collection holds the same TSU6Entry objects, so their sub-entries are shared
			// too rather than copied.
			TSU6EntryCollection res = new TSU6EntryCollection();
			for(int i=0; i<this.List.Count; i++)
				res.Add(this[i]);
			return (object)res;
		}
	}
}
