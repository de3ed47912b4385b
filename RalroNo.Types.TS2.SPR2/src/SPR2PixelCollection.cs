using System;

namespace RalroNo.Types.TS2
{
	/// <summary>
	/// Typed list of SPR2Pixel over CollectionBase that raises CountChanged with null EventArgs
	/// after Add, Insert and Remove. The inherited Clear and RemoveAt change the count without
	/// raising it.
	/// </summary>
	public class SPR2PixelCollection : System.Collections.CollectionBase, ICloneable
	{
		public SPR2PixelCollection() {}
		public SPR2Pixel this[int index]
		{
			// The as-cast yields null instead of throwing if another type was stored through the
			// IList interface.
			get { return List[index] as SPR2Pixel; }
			set { List[index] = value; }
		}

		public int Add(SPR2Pixel item)
		{
			int rval = List.Add(item);
			OnCountChanged();
			return rval;
		}

		public bool Contains(SPR2Pixel item) { return List.Contains(item); }
		public int IndexOf(SPR2Pixel item) { return List.IndexOf(item); }

		public void Insert(int index, SPR2Pixel item) 
		{ 
			List.Insert( index, item );
			OnCountChanged();
		}

		public void Remove(SPR2Pixel item) 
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
			// Clone is shallow: the new list refers to the same SPR2Pixel objects in the same
			// order.
			SPR2PixelCollection rval = new SPR2PixelCollection();
			for ( int i=0; i<this.List.Count; i++ )
				rval.Add( this[i] );

			return rval;
		}

		#endregion
	}
}
