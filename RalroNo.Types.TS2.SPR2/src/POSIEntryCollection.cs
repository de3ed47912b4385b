/*
 * A POSIEntry list built on CollectionBase that raises CountChanged after Add, Insert and Remove
 * so an owner can track its size. Clear and RemoveAt, inherited from the base class, do not raise
 * it.
 */
using System;

namespace RalroNo.Types.TS2
{
	public class POSIEntryCollection : System.Collections.CollectionBase, ICloneable
	{
		public POSIEntryCollection() {}
		public POSIEntry this[int index]
		{
			get { return List[index] as POSIEntry; }
			set { List[index] = value; }
		}

		public int Add(POSIEntry item)
		{
			int rval = List.Add(item);
			OnCountChanged();
			return rval;
		}

		public bool Contains(POSIEntry item) { return List.Contains(item); }
		public int IndexOf(POSIEntry item) { return List.IndexOf(item); }

		public void Insert(int index, POSIEntry item) 
		{ 
			List.Insert( index, item );
			OnCountChanged();
		}

		public void Remove(POSIEntry item) 
		{ 
			List.Remove( item );
			OnCountChanged();
		}

		public void TrimToSize() { InnerList.Capacity = InnerList.Count; }

		new internal event EventHandler CountChanged;
		internal event EventHandler ItemChanged;

		void OnCountChanged()
		{
			// Events pass null EventArgs, so handlers must not read the second argument.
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
			// The copy holds the same POSIEntry objects, not new ones, so a change to an entry
			// shows through both collections.
			POSIEntryCollection rval = new POSIEntryCollection();
			for ( int i=0; i<this.List.Count; i++ )
				rval.Add( this[i] );
			return rval;
		}

		#endregion
	}
}
