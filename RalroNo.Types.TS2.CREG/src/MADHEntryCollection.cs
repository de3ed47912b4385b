/*
 * Holds MADHEntry objects in a CollectionBase list. Add, Insert and Remove raise the internal
 * CountChanged event after they change the list, so an owner can keep a stored count and a dirty
 * flag in step.
 */
namespace RalroNo.Types.TS2
{
	using System;
	using System.Collections;
	using System.Runtime.CompilerServices;
	using RalroNo.DBPF.IO;

	public class MADHEntryCollection : CollectionBase, ICloneable
	{
		#region Events
		internal event EventHandler CountChanged;
		internal event EventHandler ItemChanged;
		#endregion

		#region Constructor
		public MADHEntryCollection()
		{
		}
		#endregion

		#region Collection Item(s)
		public MADHEntry this[int index] 
		{
			get 
			{ 
				return List[index] as MADHEntry; 
			}
			// Replacing an item through the indexer raises no event.
			set { List[index] = value; }
		}

		public int Add(MADHEntry item) 
		{ 
			int result = List.Add(item);
			OnCountChanged();
			return result;
		}

		public bool Contains(MADHEntry item) 
		{ 
			return List.Contains(item); 
		}

		public int IndexOf(MADHEntry item) 
		{ 
			return List.IndexOf(item); 
		}

		public void Insert(int index, MADHEntry item) 
		{ 
			List.Insert(index, item);
			OnCountChanged();
		}

		public void Remove(MADHEntry item) 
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
		/// The copy is a new list that holds the same MADHEntry objects rather than copies of them,
		/// and nothing is subscribed to its events.
		/// </summary>
		public object Clone()
		{
			MADHEntryCollection c = new MADHEntryCollection();
			for (int i = 0; i < List.Count; ++i)
				c.Add(this[i]);
			return c;
		}
		#endregion
	}
}
