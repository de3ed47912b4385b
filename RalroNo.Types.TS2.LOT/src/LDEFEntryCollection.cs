/*
 * Keeps an ordered list of LDEFEntry objects on top of CollectionBase and reports changes through
 * two internal events. The typed methods forward to CollectionBase's List, and the overridden
 * completion hooks catch the paths that skip them, such as RemoveAt and Clear. Clone builds a new
 * list holding the same entry references.
 */
using System;
using System.Collections;

namespace RalroNo.Types.TS2
{
	public class LDEFEntryCollection : CollectionBase, System.ICloneable
	{
		#region Events

		/// <summary>
		/// Raised after Add, Insert, Remove, RemoveAt and Clear. Replacing an item through the
		/// indexer raises ItemChanged instead.
		/// </summary>
		internal event EventHandler CountChanged;

		internal event EventHandler ItemChanged;

		#endregion Events

		#region Constructors

		public LDEFEntryCollection() 
		{
		}

		#endregion // Constructors

		#region Indexers

		public LDEFEntry this[int index] 
		{	
			get 
			{
				return (List[index] as LDEFEntry);
			}

			set 
			{
				List[index] = value;
			}
		}

		#endregion // Indexers

		#region Methods

		/// <summary>
		/// Returns the index the entry landed at, which equals the Count before the call;
		/// CollectionBase rejects a null item before any event fires.
		/// </summary>
		public int Add(LDEFEntry item) 
		{
			int i = List.Add(item);
			
			OnCountChanged();

			return i;
		}
		
		public bool Contains(LDEFEntry item) 
		{	
			return List.Contains(item);
		}
		
		public int IndexOf(LDEFEntry item) 
		{	
			return List.IndexOf(item);		
		}	

		public void Insert(int index, LDEFEntry item) 
		{	
			List.Insert(index, item);

			OnCountChanged();	
		}		
		
		public void Remove(LDEFEntry item) 
		{	
			List.Remove(item);

			OnCountChanged();	
		}		

		public void TrimToSize() 
		{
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

		protected override void OnSetComplete(int index, object oldValue, object newValue)
		{
			base.OnSetComplete(index, oldValue, newValue);
			OnItemChanged();
		}

		protected override void OnRemoveComplete(int index, object value)
		{
			base.OnRemoveComplete(index, value);
			OnCountChanged();
		}

		protected override void OnClearComplete()
		{
			base.OnClearComplete();
			OnCountChanged();
		}

		#endregion // Methods

		#region ICloneable Members

		public object Clone()
		{
			LDEFEntryCollection Collection = new LDEFEntryCollection ();
			for (int i = 0; i < List.Count; i++) 
			{
				// Copies references rather than entries, so editing an entry through the clone
				// also changes the original, and the clone starts with no event subscribers.
				Collection.Add(this[i]);
			}
			
			return (Collection);
		}
		#endregion
	}
}
