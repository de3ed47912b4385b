/*
 * A typed list of DGRPImage objects built on CollectionBase that tells its owner, through internal
 * events, when items are added, inserted or removed. DGRP subscribes to CountChanged to keep its
 * image count and dirty flag current. Clear, RemoveAt and the indexer setter raise no event.
 */
using System;
using System.Collections;

namespace RalroNo.Types.TS2
{
	public class DGRPImageCollection : CollectionBase, ICloneable
	{
		//Property interfaces - called when successfully changed.
		internal event EventHandler CountChanged;
		internal event EventHandler ItemChanged;

		public DGRPImageCollection() : base()
		{
		}

		public DGRPImage this[int index]
		{
			// Returns null rather than throwing if the slot holds an object of another type, which
			// CollectionBase's IList interface lets a caller store.
			get { return this.List[index] as DGRPImage; }
			set { this.List[index] = value; }

		}

		public int Add(DGRPImage item)
		{
			int i = this.List.Add(item);
			OnCountChanged();
			return i;
		}

		public bool Contains(DGRPImage item)
		{
			return this.List.Contains(item);
		}

		public int IndexOf(DGRPImage item)
		{
			return this.List.IndexOf(item);
		}

		public void Insert(int index, DGRPImage item)
		{
			this.List.Insert(index, item);
			OnCountChanged();
		}

		public void Remove(DGRPImage item)
		{
			this.List.Remove(item);
			OnCountChanged();
		}

		public void TrimToSize()
		{
			// Setting the capacity to the current count frees spare slots and leaves the items
			// untouched.
			this.InnerList.Capacity = this.InnerList.Count;
		}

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

		#region ICloneable Members

		/// <summary>
		/// The new list holds the same DGRPImage references, not copies. It has no subscribers yet,
		/// so the Adds here notify no one.
		/// </summary>
		public object Clone()
		{
			// Explicitly copy the items
			DGRPImageCollection c = new DGRPImageCollection();
			for(int i=0; i < this.List.Count; i++)
				c.Add(this[i]);
			return c;
		}

		#endregion
	}
}
