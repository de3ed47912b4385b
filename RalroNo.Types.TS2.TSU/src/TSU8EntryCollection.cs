/*
 * Stores a typed list of TSU8Entry objects on top of CollectionBase and raises CountChanged after
 * each Add, Insert or Remove made through this class. Setting an item through the indexer, calling
 * TrimToSize and calling the inherited Clear raise no event.
 */
using System;
using System.Collections;


namespace RalroNo.Types.TS2
{
	public class TSU8EntryCollection : CollectionBase, ICloneable
	{	
		/// <summary>
		/// These are the private delegate fields behind the internal events. The On methods invoke
		/// them directly.
		/// </summary>
		private event EventHandler countChanged;
		private event EventHandler itemChanged;

		internal event EventHandler CountChanged
		{
			// A Synchronized accessor locks on the collection instance, so adding or removing a
			// handler from more than one thread cannot lose a subscription.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				this.countChanged += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				this.countChanged -= value;
			}
		}

		internal event EventHandler ItemChanged
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				this.itemChanged += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				this.itemChanged -= value;
			}
		}

		public TSU8EntryCollection()
		{
		}

		public TSU8Entry this[int index]
		{
			get
			{
				return List[index] as TSU8Entry;
			}
			// Replaces the slot in place. The count does not change, so no event is raised.
			set
			{
				List[index] = value;
			}
		}

		public int Add(TSU8Entry item)
		{
			int result = List.Add(item);
			OnCountChanged();
			return result;
		}

		public bool Contains(TSU8Entry item)
		{
			return List.Contains(item);
		}

		public int IndexOf(TSU8Entry item)
		{
			return List.IndexOf(item);
		}

		public void Insert(int index , TSU8Entry item)
		{
			List.Insert(index , item);
			OnCountChanged();
		}

		public void Remove(TSU8Entry item)
		{
			// CollectionBase throws ArgumentException when the item is not in the list. In that
			// case the event is not raised.
			List.Remove(item);
			OnCountChanged();
		}

		public void TrimToSize()
		{
			// Sets the capacity down to the current count to free unused slots. Count is
			// unchanged, so no event is raised.
			InnerList.Capacity = InnerList.Count;
		}

		private void OnCountChanged()
		{
			if ( this.countChanged != null )
				this.countChanged(this , null);
		}

		private void OnItemChanged()
		{
			if ( this.itemChanged != null )
				this.itemChanged(this , null);
		}


		#region ICloneable Members

		/// <summary>
		/// The copy is shallow: the new list holds the same TSU8Entry references, so editing an
		/// entry in one list also changes it in the other. Handlers are not copied, and Add raises
		/// CountChanged only on the new list, which has no handlers yet.
		/// </summary>
		public object Clone()
		{
			TSU8EntryCollection _tmp = new TSU8EntryCollection();
			for ( int i = 0 ; i < List.Count ; i++ )
				_tmp.Add(this[i]);

			return _tmp;
		}

		#endregion
	}
}
