/*
 * Typed list of CIGEEntry objects built on CollectionBase. It raises CountChanged after Add,
 * Insert and Remove so an owning resource can track its size and dirty state, while assigning
 * through the indexer raises no event.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using RalroNo.Types.TS2;

namespace RalroNo.Types.TS2
{
	public class CIGEEntryCollection : CollectionBase ,ICloneable
	{	
		public CIGEEntryCollection()
		{
		}

		public CIGEEntry this[int index]
		{
			get
			{
				return List[index] as CIGEEntry;
			}
			set
			{
				List[index] = value;
			}
		}

		public int Add(CIGEEntry item)
		{
			int index = List.Add(item);
			OnCountChanged();
			return index;
		}

		public bool Contains(CIGEEntry item)
		{
			return List.Contains(item);
		}

		public int IndexOf(CIGEEntry item)
		{
			return List.IndexOf(item);
		}

		public void Insert( int index, CIGEEntry item )
		{
			List.Insert(index,item);
			OnCountChanged();
		}

		public void Remove( CIGEEntry item )
		{
			List.Remove(item);
			OnCountChanged();
		}

		public void TrimToSize()
		{
			InnerList.Capacity = InnerList.Count;
		}

		#region Events

		/// <summary>
		/// These events are internal, so only code in this assembly can subscribe; handlers receive
		/// this collection as sender and null EventArgs.
		/// </summary>
		internal event EventHandler CountChanged;
		internal event EventHandler ItemChanged;
		private void OnCountChanged()
		{
			if(CountChanged != null)
				CountChanged( this, null );
		}
		private void OnItemChanged()
		{
			if(ItemChanged != null)
				ItemChanged( this, null );
		}

		#endregion

		#region ICloneable Members

		public object Clone()
		{
			// The copy holds the same entry objects rather than new ones, and its Add calls fire
			// the copy's own event list, which is still empty.
			CIGEEntryCollection newObj = new CIGEEntryCollection();
			for(int i=0; i < List.Count; i++)
				newObj.Add(this[i]);
			return newObj;
		}

		#endregion
	}
}
