/*
 * Holds the FAMHEntry items of a FAMH in file order and lets FAMH keep its header's count current
 * through CountChanged. Unlike the FACE collections, it also hooks the completion callbacks of
 * CollectionBase, so clearing or removing by index is reported. Clone returns a new collection
 * with the same FAMHEntry references and no subscribers.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;

namespace RalroNo.Types.TS2
{
	/// <summary>
	/// Typed list of FAMHEntry. Add, Insert, Remove and the inherited Clear and RemoveAt raise
	/// CountChanged. The indexer setter changes the list without notice.
	/// </summary>
	public class FAMHEntryCollection : CollectionBase, ICloneable 
	{
		#region Fields

		private EventHandler CountChanged_;
		private EventHandler ItemChanged_;

		#endregion Fields

		#region Private & Internal Events

		/// <summary>
		/// Add and remove accessors lock on the collection instance.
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

		public FAMHEntryCollection()
		{
		}

		#endregion Constructor

		#region Properties

		public FAMHEntry this[int index] 
		{
			get { return base.List[index] as FAMHEntry; }
			set { base.List[index] = value; }
		}

		#endregion Properties

		#region Methods 

		public int Add(FAMHEntry item)
		{
            int count = base.List.Add(item);            
            this.OnCountChanged();
        
			return count;
		}

		public bool Contains(FAMHEntry item)
		{
			return base.List.Contains(item);
		}

		public int IndexOf(FAMHEntry item)
		{
			return base.List.IndexOf(item);
		}

		public void Insert(int index, FAMHEntry item)
		{
			base.List.Insert(index, item);
			this.OnCountChanged();
		}

		/// <summary>
		/// List.Remove also runs OnRemoveComplete, so one Remove raises CountChanged twice; the
		/// FAMH handler sets Cnt from Count, so the second call changes nothing.
		/// </summary>
		public void Remove(FAMHEntry item)
		{
			base.List.Remove(item);
			this.OnCountChanged();
		}

		/// <summary>
		/// Called by the inherited Clear after the list is emptied, so listeners see Count 0.
		/// </summary>
		protected override void OnClearComplete()
		{
			this.OnCountChanged();
		}

		/// <summary>
		/// Called by the inherited RemoveAt and by List.Remove after the item is gone.
		/// </summary>
		protected override void OnRemoveComplete(int index, object value)
		{
			this.OnCountChanged();
		}

		/// <summary>
		/// Sets capacity to Count; Encode calls it before writing, and it does not affect the bytes
		/// written.
		/// </summary>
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
		public object Clone()
		{
            FAMHEntryCollection copy = new FAMHEntryCollection();

            for (int i = 0; i < base.List.Count; i++)
                copy.Add(this[i]);

			return copy;
		}

		#endregion
	}
}
