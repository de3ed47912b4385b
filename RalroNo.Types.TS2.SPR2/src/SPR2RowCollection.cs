using System;

namespace RalroNo.Types.TS2
{
	/// <summary>
	/// Typed list of SPR2Row over CollectionBase, with an internal CountChanged event raised after
	/// Add, Insert and Remove so an owner can react to size changes. Clone yields a new list
	/// sharing the same rows.
	/// </summary>
	public class SPR2RowCollection : System.Collections.CollectionBase, ICloneable
	{
		public SPR2RowCollection() {}
		public SPR2Row this[int index]
		{
			get { return List[index] as SPR2Row; }
			set { List[index] = value; }
		}

		public int Add(SPR2Row item)
		{
			int rval = List.Add(item);
			OnCountChanged();
			return rval;
		}

		public bool Contains(SPR2Row item) { return List.Contains(item); }
		public int IndexOf(SPR2Row item) { return List.IndexOf(item); }

		public void Insert(int index, SPR2Row item) 
		{ 
			// Shifts later rows up by one. An index below zero or above Count throws from the
			// underlying list before the event is raised.
			List.Insert( index, item );
			OnCountChanged();
		}

		public void Remove(SPR2Row item) 
		{ 
			List.Remove( item );
			OnCountChanged();
		}

		public void TrimToSize() { InnerList.Capacity = InnerList.Count; }

		new internal event EventHandler CountChanged;
		internal event EventHandler ItemChanged;

		void OnCountChanged()
		{
			if ( this.CountChanged != null )
				this.CountChanged( this, null );
		}
		void OnItemChanged()
		{
			if ( this.ItemChanged != null )
				this.ItemChanged( this, null );
		}

		#region ICloneable Members

		public object Clone()
		{
			SPR2RowCollection rval = new SPR2RowCollection();
			for ( int i=0; i<this.List.Count; i++ )
				rval.Add( this[i] );
			return rval;
		}

		#endregion
	}
}
