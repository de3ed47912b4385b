/*
 * Keeps Track objects in insertion order on top of CollectionBase and raises CountChanged after
 * Add, Insert and Remove; replacing an item through the indexer raises no event.
 */
using System;
using System.Collections;
using System.Diagnostics;

namespace RalroNo.Types.TS2
{
	public class TrackCollection: CollectionBase, ICloneable
	{
		public TrackCollection():  base() {}

		public Track this[int index]
		{
			get { return this.List[index] as Track;	}
			set { this.List[index] = value; }
		}

		public int Add (Track item)
		{
			Debug.Assert(item != null);
			// Returns the index where the new item landed, which is the previous Count because Add
			// appends.
			int i = List.Add(item);
			OnCountChanged();
			return i;
		}

        public bool Contains(Track item)
        {
            return this.List.Contains(item);
        }

		public int IndexOf(Track item)
		{
			return List.IndexOf(item);
		}

		public void Insert(int index, Track item)
		{
			Debug.Assert(item != null);
			List.Insert(index, item);
			OnCountChanged();
		}

		public void Remove(Track item)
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
			// A shallow copy: both collections hold the same Track objects, so a change to
			// InstanceID made through one is seen through the other.
			TrackCollection res = new TrackCollection();
			for(int i=0; i<this.List.Count; i++)
				res.Add(this[i]);
			return (object)res;
		}
	}
}
