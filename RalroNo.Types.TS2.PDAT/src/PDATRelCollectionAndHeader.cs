using System;
using System.Collections;
using System.IO;

namespace RalroNo.Types.TS2
{
	/// <summary>
	/// A collection  of PDATRel elements
	/// </summary>
	public class PDATRelCollection : System.Collections.CollectionBase , ICloneable
	{
		/// <summary>
		/// Triggers when the number of objects in the collection changes
		/// </summary>
		internal event System.EventHandler CountChanged;
		/// <summary>
		/// Triggers when an object within the collection changes
		/// </summary>
		internal event System.EventHandler ItemChanged;
		/// <summary>
		/// Initializes a new collection
		/// </summary>
		public PDATRelCollection() 
		{
		}
		/// <summary>
		/// Allows access to the PDATRel elements in the collection
		/// </summary>
		public PDATRel this[int index] 
		{
			get
			{
				// An index outside 0 to Count-1 throws ArgumentOutOfRangeException.
				return List[index] as PDATRel;
			}
			set
			{
				// Count stays the same, so no CountChanged is raised. CollectionBase rejects null
				// with ArgumentNullException.
				List[index] = value;
			}
		}
		/// <summary>
		/// Adds a PDATRel element to the collection
		/// </summary>
		public int Add(PDATRel item)
		{
			int i = List.Add(item);
			OnCountChanged();
			return i;
		}
		/// <summary>
		/// Checks if a specific PDATRel item is contained within the collection
		/// </summary>
		public bool Contains(PDATRel item)
		{
			// Uses Equals on the stored items.
			return List.Contains(item);
		}
		/// <summary>
		/// Gets the index of the specific PDATRel item
		/// </summary>
		public int IndexOf(PDATRel item)
		{
			return List.IndexOf(item);
		}
		/// <summary>
		/// Inserts a PDATRel element into the collection at the given position
		/// </summary>
		public void Insert(int index, PDATRel item)
		{
			List.Insert(index, item);
			OnCountChanged();
		}
		/// <summary>
		/// Removes a specific PDATRel element from the collection
		/// </summary>
		public void Remove(PDATRel item)
		{
			// Throws ArgumentException for an absent item, before any event.
			List.Remove(item);
			OnCountChanged();
		}

		protected override void OnClearComplete()
		{
			OnCountChanged();
		}

		protected override void OnRemoveComplete(int index, object value)
		{
			OnCountChanged();
		}
		/// <summary>
		/// Minimizes the memory requirements of the collection
		/// </summary>
		public void TrimToSize()
		{
			InnerList.Capacity = InnerList.Count;
		}

		private void OnCountChanged()
		{
			if (CountChanged != null)
				CountChanged(this, null);
		}
		private void OnItemChanged()
		{
			if (ItemChanged != null)
				ItemChanged(this, null);
		}
		/// <summary>
		/// Returns a new collection holding the same items.
		/// </summary>
		public object Clone()
		{
			// This is a shallow copy that shares the same PDATRel instances. Event subscribers are
			// not copied.
			PDATRelCollection collection = new PDATRelCollection();
			for (int i=0; i<List.Count; i++)
				collection.Add(this[i]);
			return collection;
		}
	}

	/// <summary>
	/// Header for PDAT
	/// </summary>
	public class PDATHeader
	{
		/// <summary>
		/// The header is 8 bytes: Version then FileClass, each a little-endian 32-bit unsigned
		/// value.
		/// </summary>
		private uint m_Version;
		private uint m_FileClass;

		/// <summary>
		/// Initializes a new instance of PDATHeader
		/// </summary>
		public PDATHeader() 
		{
			m_Version = 0;
			m_FileClass = 0;
		}
		/// <summary>
		/// Version number
		/// </summary>
		public uint Version
		{
			get 
			{
				return m_Version;
			}
			set 
			{
				m_Version = value;
			}
		}
		/// <summary>
		/// File class
		/// </summary>
		public uint FileClass
		{
			get 
			{
				return m_FileClass;
			}
			set 
			{
				m_FileClass = value;
			}
		}
		
		#region Internal method
		internal void Load(BinaryReader br) 
		{
			// The field order must match Save so that a saved header reads back unchanged.
			m_Version = br.ReadUInt32();
			m_FileClass = br.ReadUInt32();
		}
		internal void Save(BinaryWriter bw) 
		{
			bw.Write(m_Version);
			bw.Write(m_FileClass);
		}

		#endregion
	}
}
