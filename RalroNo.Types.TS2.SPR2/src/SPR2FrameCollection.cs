using System;

namespace RalroNo.Types.TS2
{
	/// <summary>
	/// Typed list of SPR2Frame over CollectionBase. Add, Insert and Remove raise CountChanged,
	/// which SPR2 uses to keep its header's frame count and dirty flag current.
	/// </summary>
	public class SPR2FrameCollection : System.Collections.CollectionBase, ICloneable
	{
		public SPR2FrameCollection() {}
		public SPR2Frame this[int index]
		{
			get { return List[index] as SPR2Frame; }
			set { List[index] = value; }
		}

		public int Add(SPR2Frame item)
		{
			int rval = List.Add(item);
			OnCountChanged();
			return rval;
		}

		public bool Contains(SPR2Frame item) { return List.Contains(item); }
		public int IndexOf(SPR2Frame item) { return List.IndexOf(item); }

		public void Insert(int index, SPR2Frame item) 
		{ 
			List.Insert( index, item );
			OnCountChanged();
		}

		public void Remove(SPR2Frame item) 
		{ 
			List.Remove( item );
			OnCountChanged();
		}

		/// <summary>
		/// Only lowers spare capacity; Count and contents stay the same.
		/// </summary>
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
			// Each Add raises CountChanged on the new copy, which has no subscribers yet; the
			// frames themselves are shared, not copied.
			SPR2FrameCollection rval = new SPR2FrameCollection();
			for ( int i=0; i<this.List.Count; i++ )
				rval.Add( this[i] );

			return rval;
		}

		#endregion
	}
}
