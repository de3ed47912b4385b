/*
 * Typed list of FPLEntry objects built on CollectionBase, whose typed Add, Insert and Remove raise
 * the internal CountChanged event after each change to the list. Clone builds a new collection
 * holding the same entry references, so an edit to an entry shows in both, and TrimToSize drops
 * the inner list's spare capacity.
 */
using System;
using System.Collections;

namespace RalroNo.Types.TS2.WorldDB
{
	public class FPLEntryCollection : CollectionBase, ICloneable
	{
		// events
		internal event EventHandler CountChanged;
		internal event EventHandler ItemChanged;

		public FPLEntryCollection() {}

		/// <summary>
		/// The setter replaces an element without raising CountChanged, since the count stays the
		/// same.
		/// </summary>
		public FPLEntry this[int index]
		{
			get { return List[index] as FPLEntry; }
			set { List[index] = value; }
		}

		public int Add(FPLEntry item)
		{
			int res = List.Add(item);
			OnCountChanged();
			return res;
		}

		public bool Contains(FPLEntry item)
		{
			return List.Contains(item);
		}

		public int IndexOf(FPLEntry item)
		{
			return List.IndexOf(item);
		}

		public void Insert(int index, FPLEntry item)
		{
			List.Insert(index, item);
			OnCountChanged();
		}

		public void Remove(FPLEntry item)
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
			FPLEntryCollection col = new FPLEntryCollection();
			for (int i = 0; i < List.Count; i++)
				col.Add( ((FPLEntry)this.List[i]) );
			return col;
		}
	}
}
