/*
 * Typed CollectionBase list of CREGEntry routes. Add, Insert and Remove each raise CountChanged
 * afterwards so the owning CREG can mark itself dirty, while assigning through the indexer raises
 * nothing.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using RalroNo.Types.TS2;

namespace RalroNo.Types.TS2
{
	public class CREGEntryCollection : CollectionBase ,ICloneable
	{	
		public CREGEntryCollection()
		{
		}

		public CREGEntry this[int index]
		{
			get
			{
				return List[index] as CREGEntry;
			}
			set
			{
				List[index] = value;
			}
		}

		public int Add(CREGEntry item)
		{
			int index = List.Add(item);
			OnCountChanged();
			return index;
		}

		public bool Contains(CREGEntry item)
		{
			return List.Contains(item);
		}

		public int IndexOf(CREGEntry item)
		{
			return List.IndexOf(item);
		}

		public void Insert( int index, CREGEntry item )
		{
			List.Insert(index,item);
			OnCountChanged();
		}

		public void Remove( CREGEntry item )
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
		/// Internal events, raised with this collection as sender and null EventArgs, so only code
		/// in this assembly can hook them.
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
			// Copies only the references: both collections share the same CREGEntry objects, so an
			// entry edited through one is seen through the other.
			CREGEntryCollection newObj = new CREGEntryCollection();
			for(int i=0; i < List.Count; i++)
				newObj.Add(this[i]);
			return newObj;
		}

		#endregion
	}
}
