/*
 * Typed CollectionBase list of FACEList that raises CountChanged after its own Add, Insert and
 * Remove, which FACE uses to keep its list count and dirty flag current. Changes made through the
 * indexer setter or the inherited Clear and RemoveAt raise nothing. Clone returns a new collection
 * with the same FACEList references and no subscribers.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;

namespace RalroNo.Types.TS2
{
	public class FACEListCollection : CollectionBase, ICloneable 
	{
		#region Fields

		private EventHandler CountChanged_;
		private EventHandler ItemChanged_;

		#endregion Fields

		#region Private & Internal Events

		/// <summary>
		/// Add and remove run under a lock on this collection through
		/// MethodImplOptions.Synchronized.
		/// </summary>
		internal event EventHandler CountChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { CountChanged_ += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { CountChanged_ -= value; }
		}

		internal event EventHandler ItemChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { ItemChanged_ += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { ItemChanged_ -= value; }
		}
		#endregion Private & Internal Events

		#region Constructor

		public FACEListCollection()
		{
		}

		#endregion Constructor

		#region Properties

		public FACEList this[int index] 
		{
			get { return base.List[index] as FACEList; }
			set { base.List[index] = value; }
		}

		#endregion Properties

		#region Methods 

		/// <summary>
		/// Returns the new item's index, equal to the count before the add; listeners run after the
		/// item is stored.
		/// </summary>
		public int Add(FACEList item)
		{
            int count = base.List.Add(item);            
            this.OnCountChanged();
        
			return count;
		}

		public bool Contains(FACEList item)
		{
			return base.List.Contains(item);
		}

		public int IndexOf(FACEList item)
		{
			return base.List.IndexOf(item);
		}

		public void Insert(int index, FACEList item)
		{
			base.List.Insert(index, item);
			this.OnCountChanged();
		}

		public void Remove(FACEList item)
		{
			base.List.Remove(item);
			this.OnCountChanged();
		}

		public void TrimToSize()
		{
			base.InnerList.Capacity = base.InnerList.Count;
		}

		#endregion Methods 

		#region Events

		private void OnCountChanged()
		{
			if (CountChanged_ != null)
				CountChanged_(this, null);
		}

		private void OnItemChanged()
		{
			if (ItemChanged_ != null)
				ItemChanged_(this, null);
		}

		#endregion

		#region ICloneable Membres
		/// <summary>
		/// Fills the new collection through Add, so CountChanged fires on it, but it has no
		/// subscribers yet.
		/// </summary>
		public object Clone()
		{
            FACEListCollection child = new FACEListCollection();

            for (int i = 0; i < base.List.Count; i++)
                child.Add(this[i]);

			return child;
		}

		#endregion
	}
}
