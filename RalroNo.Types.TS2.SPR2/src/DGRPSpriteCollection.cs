/*
 * A typed list of DGRPSprite objects built on CollectionBase, with internal events that let an
 * owning object learn when items are added, inserted or removed. Only Add, Insert and Remove raise
 * CountChanged; Clear, RemoveAt and the indexer setter go straight to CollectionBase and raise
 * nothing.
 */
using System;
using System.Collections;

namespace RalroNo.Types.TS2
{
	public class DGRPSpriteCollection : CollectionBase, ICloneable
	{
		//Property interfaces - called when successfully changed.
		internal event EventHandler CountChanged;
		internal event EventHandler ItemChanged;

		public DGRPSpriteCollection() : base()
		{
		}

		public DGRPSprite this[int index]
		{
			// Returns null rather than throwing if the slot holds an object of another type, which
			// CollectionBase's IList interface lets a caller store.
			get { return this.List[index] as DGRPSprite; }
			set { this.List[index] = value; }

		}

		public int Add(DGRPSprite item)
		{
			int i = this.List.Add(item);
			OnCountChanged();
			return i;
		}

		public bool Contains(DGRPSprite item)
		{
			return this.List.Contains(item);
		}

		public int IndexOf(DGRPSprite item)
		{
			return this.List.IndexOf(item);
		}

		public void Insert(int index, DGRPSprite item)
		{
			this.List.Insert(index, item);
			OnCountChanged();
		}

		public void Remove(DGRPSprite item)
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
		/// The new list shares the same DGRPSprite references, and it has no subscribers, so the
		/// Adds here notify no one.
		/// </summary>
		public object Clone()
		{
			// Explicitly copy the items
			DGRPSpriteCollection c = new DGRPSpriteCollection();
			for(int i=0; i < this.List.Count; i++)
				c.Add(this[i]);
			return c;
		}

		#endregion
	}
}
