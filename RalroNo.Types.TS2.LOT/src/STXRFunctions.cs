using System;
using System.Collections;
using System.IO;

namespace RalroNo.Types.TS2
{
	/// <summary>
	/// Strongly Typed Collection of STXREntry items.
	/// </summary>
	public class STXREntryCollection : CollectionBase, ICloneable
	{
		/// <summary>
		/// Both events are raised with null EventArgs, so handlers must not read the second
		/// argument.
		/// </summary>
		internal event EventHandler CountChanged;
		internal event EventHandler ItemChanged;
		/// <summary>
		/// Indexer for this STXREntryCollection
		/// </summary>
		public STXREntry this[int index]
		{
			// The as cast yields null rather than throwing if the slot holds an object of another
			// type.
			get { return (List[index] as STXREntry); }
			// Replacing an element raises neither CountChanged nor ItemChanged.
			set { List[index] = value; }
		}

		/// <summary>
		/// Adds a STXREntry to the end of the STXREntryCollection.
		/// </summary>
		/// <param name="item">The STXREntry to be added to the end of the STXREntryCollection.</param>
		/// <returns>The position into which the new element was inserted.</returns>
		public int Add(STXREntry item)
		{
			int returnvalue = List.Add(item);
			this.OnCountChanged();
			return returnvalue;
		}

		/// <summary>
		/// Determines whether an STXREntry is in the STXREntryCollection.
		/// </summary>
		/// <param name="item">The STXREntry to locate in the STXREntryCollection.</param>
		/// <returns>true if item is found in the STXREntryCollection; otherwise, false.</returns>
		public bool Contains(STXREntry item)
		{
			return List.Contains(item);
		}

		/// <summary>
		/// Searches for the specified STXREntry and returns the zero-based index of the first occurrence within the entire STXREntryCollection.
		/// </summary>
		/// <param name="item">The STXREntry to locate in the STXREntryCollection.</param>
		/// <returns>The zero-based index of the first occurrence of item within the entire STXREntryCollection, if found; otherwise, -1.</returns>
		public int IndexOf(STXREntry item)
		{
			return List.IndexOf(item);
		}

		/// <summary>
		/// Inserts an element into the STXREntryCollection at the specified index.
		/// </summary>
		/// <param name="index">The zero-based index at which item should be inserted.</param>
		/// <param name="item">The STXREntry to insert.</param>
		public void Insert(int index, STXREntry item)
		{
			List.Insert(index, item);
			this.OnCountChanged();
		}

		/// <summary>
		/// Removes the first occurrence of a specific STXREntry from the STXREntryCollection.
		/// </summary>
		/// <param name="item">The STXREntry to remove from the STXREntryCollection.</param>
		public void Remove(STXREntry item)
		{
			// CollectionBase throws when the item is absent, so CountChanged fires only after an
			// actual removal.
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
		/// This is a shallow copy: both collections hold the same STXREntry objects, so editing an
		/// entry through one shows in the other.
		/// </summary>
		public object Clone()
		{
			STXREntryCollection newList = new STXREntryCollection();

			for(int i=0; i<List.Count; i++)
				newList.Add(this[i]);
			
			return newList;
		}

		#endregion
	}

	/// <summary>
	/// A fixed 16-byte little-endian record of two uint32, two uint16 and one int32 (4+4+2+2+4).
	/// </summary>
	public class STXRHeader
	{
		private uint m_TypeHandler;
		private uint m_ClassHandler;
		private ushort m_WUnk1;
		private ushort m_WUnk2;
		/// <summary>
		/// Nothing here ties NumEntries to an entry collection's Count, so it must be set before
		/// Save to match the entries written.
		/// </summary>
		private int m_NumEntries;

		public STXRHeader()
		{
			// Set default header values
			m_TypeHandler = 0;
			m_ClassHandler = 0;
			m_WUnk1 = 0;
			m_WUnk2 = 0;
			m_NumEntries = 0;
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
		public ushort WUnk1 {
			get { return(m_WUnk1); }
			set { m_WUnk1 = value; }
		}
		public ushort WUnk2 {
			get { return(m_WUnk2); }
			set { m_WUnk2 = value; }
		}
		public int NumEntries {
			get { return(m_NumEntries); }
			set { m_NumEntries = value; }
		}

		// misc function
		internal void Load(BinaryReader br)
		{
			// The field order here must stay identical to Save, or every later field in a
			// round-tripped file shifts.
			m_TypeHandler = br.ReadUInt32();
			m_ClassHandler = br.ReadUInt32();
			m_WUnk1 = br.ReadUInt16();
			m_WUnk2 = br.ReadUInt16();
			m_NumEntries = br.ReadInt32();
		}
		internal void Save(BinaryWriter bw)
		{
			bw.Write(m_TypeHandler);
			bw.Write(m_ClassHandler);
			bw.Write(m_WUnk1);
			bw.Write(m_WUnk2);
			bw.Write(m_NumEntries);
		}
	}

	public class STXREntry
	{
		private string m_GroupName;
		private string m_TextureName;
		private uint m_DUnk1;
		private uint m_DUnk2;
		
		public STXREntry()
		{
			// Set default header values
			m_GroupName = "";
			m_TextureName = "";
			m_DUnk1 = 0;
			m_DUnk2 = 0;
		}

		// Properties
		public string GroupName {
			get { return(m_GroupName); }
			set { m_GroupName = value; }
		}
		public string TextureName {
			get { return(m_TextureName); }
			set { m_TextureName = value; }
		}
		public uint DUnk1 {
			get { return(m_DUnk1); }
			set { m_DUnk1 = value; }
		}
		public uint DUnk2 {
			get { return(m_DUnk2); }
			set { m_DUnk2 = value; }
		}

		// misc function
		internal void Load(BinaryReader br, uint iid)
		{
			// The iid picks the layout: 0 and 1 hold two length-prefixed strings, and any other
			// value holds two uint32s. Load and Save must be given the same iid.
			if((iid == 0x0)|| (iid == 0x01))
			{
				// ReadString expects a 7-bit-encoded length prefix followed by UTF-8 bytes, so
				// "abc" is stored as 0x03 followed by three bytes.
				m_GroupName = br.ReadString();
				m_TextureName = br.ReadString();
			}
			else
			{
				// Only one pair of fields is read, so the other pair keeps whatever it held
				// before.
				m_DUnk1 = br.ReadUInt32();
				m_DUnk2 = br.ReadUInt32();
			}
		}
		internal void Save(BinaryWriter bw, uint iid)
		{
			if((iid == 0x0) || (iid == 0x01))
			{
				// A null name makes BinaryWriter throw. The constructor starts both names as empty
				// strings.
				bw.Write(m_GroupName);
				bw.Write(m_TextureName);
			}
			else
			{
				bw.Write(m_DUnk1);
				bw.Write(m_DUnk2);
			}
		}
	}
}
