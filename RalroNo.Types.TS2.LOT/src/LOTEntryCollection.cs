/*
 * Stores LOTEntry objects in order on top of CollectionBase and raises the internal CountChanged
 * event after the typed Add, Insert and Remove calls. The CollectionBase completion hooks are not
 * overridden here, so RemoveAt, Clear and indexer assignment change the list without raising
 * CountChanged. Clone returns a new collection sharing the same entry objects.
 */
using System;
using System.Collections;

namespace RalroNo.Types.TS2
{
	public class LOTEntryCollection : CollectionBase, System.ICloneable
	{
		#region Events

		internal event EventHandler CountChanged;

		internal event EventHandler ItemChanged;

		#endregion Events

		#region Constructors

		public LOTEntryCollection() 
		{
		}

		#endregion // Constructors

		#region Indexers

		public LOTEntry this[int index] 
		{	
			get 
			{
				return (List[index] as LOTEntry);
			}

			set 
			{
				List[index] = value;
			}
		}

		#endregion // Indexers

		#region Methods

		public int Add(LOTEntry item) 
		{
			int i = List.Add(item);
			
			OnCountChanged();

			return i;
		}
		
		public bool Contains(LOTEntry item) 
		{	
			return List.Contains(item);
		}
		
		public int IndexOf(LOTEntry item) 
		{	
			return List.IndexOf(item);		
		}	

		public void Insert(int index, LOTEntry item) 
		{	
			List.Insert(index, item);

			OnCountChanged();	
		}		
		
		public void Remove(LOTEntry item) 
		{	
			List.Remove(item);

			OnCountChanged();	
		}		

		public void TrimToSize() 
		{
			// Shrinks the backing array to the current count to free spare capacity; the contents
			// stay the same and no event is raised.
			InnerList.Capacity = InnerList.Count;
		}

		private void OnCountChanged ()
		{
			if (CountChanged != null) 
			{
				CountChanged(this, null);
			}
		}
		
		private void OnItemChanged ()
		{
			if (ItemChanged != null) 
			{
				ItemChanged(this, null);
			}
		}		

		#endregion // Methods

		#region ICloneable Members

		public object Clone()
		{
			LOTEntryCollection Collection = new LOTEntryCollection ();
			for (int i = 0; i < List.Count; i++) 
			{
				Collection.Add(this[i]);
			}
			
			return (Collection);
		}
		#endregion
	}
}
