/*
 * Holds ROARoute objects in a CollectionBase list and raises the internal CountChanged event after
 * Add, Insert and Remove, so an owner can update a stored route count.
 */
namespace RalroNo.Types.TS2
{
	using System;
	using System.Collections;
	using System.Runtime.CompilerServices;

	public class ROARouteCollection : CollectionBase, ICloneable
	{
		#region Events
		internal event EventHandler CountChanged;
		internal event EventHandler ItemChanged;
		#endregion

		#region Constructor
		public ROARouteCollection()
		{
		}
		#endregion

		#region Collection Item(s)
		public ROARoute this[int index] 
		{
			get 
			{ 
				return List[index] as ROARoute; 
			}
			// Replacing a route through the indexer raises no event.
			set { List[index] = value; }
		}

		public int Add(ROARoute item) 
		{ 
			int result = List.Add(item);
			OnCountChanged();
			return result;
		}

		public bool Contains(ROARoute item) 
		{ 
			return List.Contains(item); 
		}

		public int IndexOf(ROARoute item) 
		{ 
			return List.IndexOf(item); 
		}

		public void Insert(int index, ROARoute item) 
		{ 
			List.Insert(index, item);
			OnCountChanged();
		}

		public void Remove(ROARoute item) 
		{ 
			List.Remove(item);
			OnCountChanged();
		}

		public void TrimToSize()
		{
			InnerList.Capacity = InnerList.Count;
		}
		#endregion

		#region Events
		/// <summary>
		/// Only the Add, Insert and Remove wrappers call this; Clear and RemoveAt inherited from
		/// CollectionBase do not.
		/// </summary>
		private void OnCountChanged()
		{
			if (CountChanged != null) CountChanged(this, null);
		}

		private void OnItemChanged()
		{
			if (ItemChanged != null) ItemChanged(this, null);
		}
		#endregion

		#region ICloneable methods
		/// <summary>
		/// Builds a new list that holds the same route objects, not copies; nothing is subscribed
		/// to the new list's events.
		/// </summary>
		public object Clone()
		{
			ROARouteCollection c = new ROARouteCollection();
			for (int i = 0; i < List.Count; ++i)
				c.Add(this[i]);
			return c;
		}
		#endregion
	}
}
