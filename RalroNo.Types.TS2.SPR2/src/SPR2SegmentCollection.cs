using System;

namespace RalroNo.Types.TS2
{
	/// <summary>
	/// Typed list of SPR2Segment over CollectionBase whose Add, Insert and Remove raise the
	/// internal CountChanged event. The event passes null EventArgs and is not raised by the
	/// inherited Clear or RemoveAt.
	/// </summary>
	public class SPR2SegmentCollection : System.Collections.CollectionBase, ICloneable
	{
		public SPR2SegmentCollection() {}
		public SPR2Segment this[int index]
		{
			get { return List[index] as SPR2Segment; }
			set { List[index] = value; }
		}

		public int Add(SPR2Segment item)
		{
			int rval = List.Add(item);
			OnCountChanged();
			return rval;
		}

		public bool Contains(SPR2Segment item) { return List.Contains(item); }
		public int IndexOf(SPR2Segment item) { return List.IndexOf(item); }

		public void Insert(int index, SPR2Segment item) 
		{ 
			List.Insert( index, item );
			OnCountChanged();
		}

		public void Remove(SPR2Segment item) 
		{ 
			// CollectionBase throws ArgumentException when the item is absent, so CountChanged
			// fires only after an actual removal.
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
			// The clone shares the same SPR2Segment objects rather than copying them.
			SPR2SegmentCollection rval = new SPR2SegmentCollection();
			for ( int i=0; i<this.List.Count; i++ )
				rval.Add( this[i] );
			return rval;
		}

		#endregion
	}
}
