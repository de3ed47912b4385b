using System;
using System.Collections;
using System.IO;

namespace RalroNo.Types.TS2
{
	/// <summary>
	/// Strongly Typed Collection of TMAPEntry items.
	/// </summary>
	public class TMAPEntryCollection : CollectionBase, ICloneable
	{
		/// <summary>
		/// Both events are raised with null EventArgs, so handlers must not rely on the second
		/// argument.
		/// </summary>
		internal event EventHandler CountChanged;
		internal event EventHandler ItemChanged;
		/// <summary>
		/// Indexer for this TMAPEntryCollection
		/// </summary>
		public TMAPEntry this[int index]
		{
			get { return (List[index] as TMAPEntry); }
			// Setting an element raises no event.
			set { List[index] = value; }
		}

		/// <summary>
		/// Adds a TMAPEntry to the end of the TMAPEntryCollection.
		/// </summary>
		/// <param name="item">The TMAPEntry to be added to the end of the TMAPEntryCollection.</param>
		/// <returns>The position into which the new element was inserted.</returns>
		public int Add(TMAPEntry item)
		{
			int returnvalue = List.Add(item);
			this.OnCountChanged();
			return returnvalue;
		}

		/// <summary>
		/// Determines whether an TMAPEntry is in the TMAPEntryCollection.
		/// </summary>
		/// <param name="item">The TMAPEntry to locate in the TMAPEntryCollection.</param>
		/// <returns>true if item is found in the TMAPEntryCollection; otherwise, false.</returns>
		public bool Contains(TMAPEntry item)
		{
			return List.Contains(item);
		}

		/// <summary>
		/// Searches for the specified TMAPEntry and returns the zero-based index of the first occurrence within the entire TMAPEntryCollection.
		/// </summary>
		/// <param name="item">The TMAPEntry to locate in the TMAPEntryCollection.</param>
		/// <returns>The zero-based index of the first occurrence of item within the entire TMAPEntryCollection, if found; otherwise, -1.</returns>
		public int IndexOf(TMAPEntry item)
		{
			return List.IndexOf(item);
		}

		/// <summary>
		/// Inserts an element into the TMAPEntryCollection at the specified index.
		/// </summary>
		/// <param name="index">The zero-based index at which item should be inserted.</param>
		/// <param name="item">The TMAPEntry to insert.</param>
		public void Insert(int index, TMAPEntry item)
		{
			List.Insert(index, item);
			this.OnCountChanged();
		}

		/// <summary>
		/// Removes the first occurrence of a specific TMAPEntry from the TMAPEntryCollection.
		/// </summary>
		/// <param name="item">The TMAPEntry to remove from the TMAPEntryCollection.</param>
		public void Remove(TMAPEntry item)
		{
			// This throws when the item is absent, so CountChanged follows only a real removal.
			List.Remove(item);
			this.OnCountChanged();
		}

		/// <summary>
		/// Set the capacity to the actual number of elements.
		/// </summary>
		public void TrimToSize()
		{
			InnerList.Capacity = InnerList.Count;
		}

		private void OnCountChanged()
		{
			if(this.CountChanged != null)
			{
				this.CountChanged(this, null);
			}
		}

		private void OnItemChanged()
		{
			if(this.ItemChanged != null)
			{
				this.ItemChanged(this, null);
			}
		}

		#region ICloneable Members

		/// <summary>
		/// This is a shallow copy, and the clone shares the same TMAPEntry objects.
		/// </summary>
		public object Clone()
		{
			TMAPEntryCollection newList = new TMAPEntryCollection();

			for(int i=0; i<List.Count; i++)
				newList.Add(this[i]);
			
			return newList;
		}

		#endregion
	}

	/// <summary>
	/// The record layout is uint32, uint32, int32, int32, a length-prefixed group name, then int32.
	/// Load reads these in exactly this order.
	/// </summary>
	public class TMAPHeader
	{
		private uint m_TypeHandler;
		private uint m_ClassHandler;
		private int m_XCount;
		private int m_YCount;
		private string m_GroupName;
		/// <summary>
		/// This is not tied to any entry collection's Count, so set it to the number of entries
		/// written.
		/// </summary>
		private int m_NumTextures;

		public TMAPHeader()
		{
			// Set default header values
			m_TypeHandler = 0;
			m_ClassHandler = 0;
			m_XCount = 0;
			m_YCount = 0;
			m_GroupName = "";
			m_NumTextures = 0;
		}

		// Properties
		public uint TypeHandler {
			get { return(m_TypeHandler); }
			set { m_TypeHandler = value; }
		}
		public uint ClassHandler {
			get { return(m_ClassHandler); }
			set { m_ClassHandler = value; }
		}
		public int XCount {
			get { return(m_XCount); }
			set { m_XCount = value; }
		}
		public int YCount {
			get { return(m_YCount); }
			set { m_YCount = value; }
		}
		public string GroupName {
			get { return(m_GroupName); }
			set { m_GroupName = value; }
		}
		public int NumTextures {
			get { return(m_NumTextures); }
			set { m_NumTextures = value; }
		}

		// misc function
		internal void Load(BinaryReader br)
		{
			m_TypeHandler = br.ReadUInt32();
			m_ClassHandler = br.ReadUInt32();
			m_XCount = br.ReadInt32();
			m_YCount = br.ReadInt32();
			// The length prefix is a 7-bit varint, so a 200-character ASCII name takes two prefix
			// bytes (0xC8 0x01) plus 200 bytes.
			m_GroupName = br.ReadString();
			m_NumTextures = br.ReadInt32();
		}
		internal void Save(BinaryWriter bw)
		{
			bw.Write(m_TypeHandler);
			bw.Write(m_ClassHandler);
			bw.Write(m_XCount);
			bw.Write(m_YCount);
			if((m_GroupName != null) && (m_GroupName.Length != 0))
				bw.Write(m_GroupName);
			else
				bw.Write("");
			bw.Write(m_NumTextures);
		}
		internal TMAPHeader Clone()
		{
			// Every field is a number or a string, so the copy shares nothing that can change.
			return (TMAPHeader)MemberwiseClone();
		}
	}

	public class TMAPEntry
	{
		private string m_TextureName;
		
		public TMAPEntry()
		{
			// Set default header values
			m_TextureName = "";
		}

		// Properties
		public string TextureName {
			get { return(m_TextureName); }
			set { m_TextureName = value; }
		}

		// misc function
		internal void Load(BinaryReader br)
		{
			// Each entry is a single length-prefixed string with no fixed size, so entries must be
			// read one after another.
			m_TextureName = br.ReadString();
		}
		internal void Save(BinaryWriter bw)
		{
			// A null TextureName makes BinaryWriter throw. New entries start with an empty string.
			bw.Write(m_TextureName);
		}
	}
}
