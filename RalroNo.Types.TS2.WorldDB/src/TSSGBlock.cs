using System;
using System.Collections;
using System.IO;

namespace RalroNo.Types.TS2.WorldDB
{
	/// <summary>
	/// <para>Represents a TSSG block of a WorldDB file entry.</para>
	/// </summary>
	public class TSSGBlock : WDBBlock, IWDBBlock
	{
		#region Variables
		private uint m_tssgUnk1;
		private uint m_tssgUnk2;
		/// <summary>
		/// The count as last read or written. Save recomputes it from Entries.
		/// </summary>
		private int m_tssgNumEntries;
		private TSSGEntryCollection m_tssgEntries;
		#endregion

		#region Constructors
		/// <summary>
		/// <para>Creates an instance of the TSSG block.</para>
		/// </summary>
		public TSSGBlock() : base(0xBA353CE1)
		{
			// The id passed to the base constructor is the key WDBClassFactory maps to TSSGBlock;
			// the two must stay equal.
			m_tssgUnk1 = 0x0;
			m_tssgUnk2 = 0x0;
			m_tssgNumEntries = 0;
			m_tssgEntries = new TSSGEntryCollection();
		}
		#endregion

		#region Properties
		/// <summary>
		/// <para>Gets or sets the unknown value #1.</para>
		/// </summary>
		public uint UnkValue1
		{
			get { return m_tssgUnk1; }
			set { m_tssgUnk1 = value; }
		}

		/// <summary>
		/// <para>Gets or sets the unknown value #2.</para>
		/// </summary>
		public uint UnkValue2
		{
			get { return m_tssgUnk2; }
			set { m_tssgUnk2 = value; }
		}

		/// <summary>
		/// <para>Gets a collection of TSSG entries.</para>
		/// </summary>
		public TSSGEntryCollection Entries
		{
			get { return m_tssgEntries; }
		}
		#endregion

		#region Methods
		/// <summary>
		/// Loads the block from a source.
		/// </summary>
		/// <param name="br">The <see cref="System.IO.BinaryReader">binary source</see> for the block.</param>
		public override void Load(System.IO.BinaryReader br)
		{
			// The base part comes first in both Load and Save, so the two orders must match.
			base.Load(br);

			// After the base part come two UInt32 values, an Int32 count, then that many 8-byte
			// entries. A count of 0 or less reads no entries. Entries are appended to any already
			// present.
			m_tssgUnk1 = br.ReadUInt32();
			m_tssgUnk2 = br.ReadUInt32();
			m_tssgNumEntries = br.ReadInt32();
			for (int i=0; i<m_tssgNumEntries; i++)
			{
				TSSGEntry ge = new TSSGEntry();
				ge.Load(br);
				m_tssgEntries.Add(ge);
			}
		}

		/// <summary>
		/// Saves the block to a destination.
		/// </summary>
		/// <param name="bw">The <see cref="System.IO.BinaryWriter">binary destination</see> to save the block to.</param>
		public override void Save(System.IO.BinaryWriter bw)
		{
			base.Save(bw);

			// The two values precede the count, matching the order Load reads them.
			bw.Write(m_tssgUnk1);
			bw.Write(m_tssgUnk2);
			// TrimToSize changes only the capacity, not the contents.
			m_tssgEntries.TrimToSize();
			// Taking the count from the collection keeps it equal to the number of entries written
			// below.
			m_tssgNumEntries = m_tssgEntries.Count;

			bw.Write(m_tssgNumEntries);
			for (int i=0; i<m_tssgEntries.Count; i++) m_tssgEntries[i].Save(bw);
		}
		#endregion
	}

	/// <summary>
	/// <para>Represents a specialized collection of <see cref="TSSGEntry">TSSG entries</see>.</para>
	/// </summary>
	/// <remarks>
	/// <para>In order to take advantage of the collection, use the <see cref="TSSGEntryCollection"/> instance contained in a 
	/// <see cref="TSSGBlock"/>.</para>
	/// </remarks>
	public class TSSGEntryCollection : CollectionBase, System.ICloneable
	{
		#region Variables
		internal event System.EventHandler CountChanged;
		internal event System.EventHandler ItemChanged;
		#endregion

		#region Constructor
		/// <summary>
		/// <para>Creates an instance of the collection.</para>
		/// </summary>
		public TSSGEntryCollection() : base()
		{
		}
		#endregion

		#region Property
		/// <summary>
		/// <para>Allows access to the entries by their ordinal position.</para>
		/// </summary>
		public TSSGEntry this[int index]
		{
			// The as cast yields null rather than throwing if a stored item is not a TSSGEntry.
			get { return (List[index] as TSSGEntry); }
			set { List[index] = value; }
		}
		#endregion

		#region Methods
		/// <summary>
		/// <para>Adds a TSSG entry to the collection.</para>
		/// </summary>
		/// <param name="item">The <see cref="TSSGEntry">TSSG entry</see> to add.</param>
		public int Add(TSSGEntry item)
		{
			// Returns the index of the new entry, so the first Add returns 0.
			int res = List.Add(item);
			OnCountChanged();
			return res;
		}

		/// <summary>
		/// <para>Gets if the collection contains the specified object.</para>
		/// </summary>
		/// <param name="item">The TSSG entry to search for.</param>
		/// <returns>A <see cref="bool">boolean</see> on whether the object was found.</returns>
		public bool Contains(TSSGEntry item)
		{
			// Matches by reference, since TSSGEntry does not override Equals.
			return List.Contains(item);
		}

		/// <summary>
		/// <para>Gets the index of the specified TSSG entry.</para>
		/// </summary>
		/// <param name="item">The TSSG entry to search for.</param>
		/// <returns>The <see cref="int">index</see> of the TSSG entry.</returns>
		public int IndexOf(TSSGEntry item)
		{
			return List.IndexOf(item);
		}

		/// <summary>
		/// <para>Inserts an entry at the specified ordinal position.</para>
		/// </summary>
		/// <param name="index">The <see cref="int">index</see> to insert the TSSG entry at.</param>
		/// <param name="item">The TSSG entry to insert.</param>
		public void Insert(int index, TSSGEntry item)
		{
			List.Insert(index, item);
			OnCountChanged();
		}

		/// <summary>
		/// <para>Removes the specified TSSG entry.</para>
		/// </summary>
		/// <param name="item">The TSSG entry to remove.</param>
		public void Remove(TSSGEntry item)
		{
			// CountChanged is raised whether or not the item was found; an absent item is simply
			// ignored.
			List.Remove(item);
			OnCountChanged();
		}

		/// <summary>
		/// <para>Trims the collection down to the number of entries that it contains.</para>
		/// </summary>
		public void TrimToSize()
		{
			// An empty collection ends with capacity 0, and the list grows again on the next Add.
			base.InnerList.Capacity = base.InnerList.Count;
		}

		/// <summary>
		/// <para>Invokes the TSSGEntryCollection.CountChanged event.</para>
		/// </summary>
		private void OnCountChanged()
		{
			if (CountChanged != null) CountChanged(this, null);
		}

		/// <summary>
		/// <para>Invokes the TSSGEntryCollection.ItemChanged event.</para>
		/// </summary>
		private void OnItemChanged()
		{
			if (ItemChanged != null) ItemChanged(this, null);
		}

		/// <summary>
		/// <para>Generates a new TSSGEntryCollection that duplicates this collection.</para>
		/// </summary>
		/// <returns>A duplicate <see cref="TSSGEntryCollection"/>.</returns>
		public object Clone() 
		{
			TSSGEntryCollection clone = new TSSGEntryCollection();
			// Shares the entry objects with the original, so editing an entry shows in both
			// collections.
			for (int i=0;i<base.List.Count;i++) clone.Add(this[i]);
			return clone;
		}
		#endregion
	}

	/// <summary>
	/// <para>Represents a single entry record in TSSG blocks.</para>
	/// </summary>
	/// <remarks>
	/// <para>In order to take advantage of the entry, use the <see cref="TSSGEntry"/> instance contained in a 
	/// <see cref="TSSGBlock"/>.</para>
	/// </remarks>
	public class TSSGEntry
	{
		#region Constructor
		/// <summary>
		/// <para>Creates an instance of the TSSG entry.</para>
		/// </summary>
		public TSSGEntry()
		{
			m_Unk1 = 0x0;
			m_Unk2 = 0x0;
		}
		#endregion

		#region Variables
		private uint m_Unk1;
		private uint m_Unk2;
		#endregion

		#region Properties
		/// <summary>
		/// <para>Gets or sets the entry's unknown value #1.</para>
		/// </summary>
		public uint Unk1
		{
			get { return m_Unk1; }
			set { m_Unk1 = value; }
		}

		/// <summary>
		/// <para>Gets or sets the entry's unknown value #2.</para>
		/// </summary>
		public uint Unk2
		{
			get { return m_Unk2; }
			set { m_Unk2 = value; }
		}
		#endregion

		#region Methods
		/// <summary>
		/// Loads the entry from a source.
		/// </summary>
		/// <param name="br">The <see cref="System.IO.BinaryReader">binary source</see> for the entry.</param>
		internal void Load(System.IO.BinaryReader br)
		{
			// Each entry is two UInt32 values, 8 bytes in all, in this order. Save mirrors it.
			m_Unk1 = br.ReadUInt32();
			m_Unk2 = br.ReadUInt32();
		}

		/// <summary>
		/// Saves the entry to a destination.
		/// </summary>
		/// <param name="bw">The <see cref="System.IO.BinaryWriter">binary destination</see> to save the entry to.</param>
		internal void Save(System.IO.BinaryWriter bw)
		{
			bw.Write(m_Unk1);
			bw.Write(m_Unk2);
		}
		#endregion
	}
}
