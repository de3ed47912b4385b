using System;
using System.Collections;
using System.IO;

namespace RalroNo.Types.TS2.WorldDB
{
	/// <summary>
	/// <para>Represents a SMAP block of a WorldDB file entry.</para>
	/// </summary>
	public class SMAPBlock : WDBBlock, IWDBBlock
	{
		#region Variables
		/// <summary>
		/// The count as last read or written. Save recomputes it from Entries, so it does not
		/// follow edits made in between.
		/// </summary>
		private int m_smapNumEntries;
		private SMAPEntryCollection m_smapEntries;
		#endregion

		#region Constructors
		/// <summary>
		/// <para>Creates an instance of the SMAP block.</para>
		/// </summary>
		public SMAPBlock() : base(0xCAC4FC40)
		{
			// The id passed to the base constructor is the key WDBClassFactory maps to SMAPBlock;
			// the two must stay equal.
			m_smapNumEntries = 0;
			m_smapEntries = new SMAPEntryCollection();
		}
		#endregion

		#region Properties
		/// <summary>
		/// <para>Gets a collection of SMAP entries.</para>
		/// </summary>
		public SMAPEntryCollection Entries
		{
			get { return m_smapEntries; }
		}
		#endregion

		#region Methods
		/// <summary>
		/// Loads the block from a source.
		/// </summary>
		/// <param name="br">The <see cref="System.IO.BinaryReader">binary source</see> for the block.</param>
		public override void Load(System.IO.BinaryReader br)
		{
			// The base part is read first and Save writes it first, so the two orders must match.
			base.Load(br);

			// Entries are appended to the existing collection, so loading into a block that
			// already holds entries keeps them ahead of the new ones. A zero or negative count
			// loads nothing.
			m_smapNumEntries = br.ReadInt32();
			for (int i=0; i<m_smapNumEntries; i++)
			{
				SMAPEntry se = new SMAPEntry();
				se.Load(br);
				m_smapEntries.Add(se);
			}
		}

		/// <summary>
		/// Saves the block to a destination.
		/// </summary>
		/// <param name="bw">The <see cref="System.IO.BinaryWriter">binary destination</see> to save the block to.</param>
		public override void Save(System.IO.BinaryWriter bw)
		{
			base.Save(bw);
			// TrimToSize changes only the capacity, not the contents.
			m_smapEntries.TrimToSize();
			// Taking the count from the collection keeps the written count equal to the number of
			// entries written below.
			m_smapNumEntries = m_smapEntries.Count;

			bw.Write(m_smapNumEntries);
			for (int i=0; i<m_smapEntries.Count; i++) m_smapEntries[i].Save(bw);
		}
		#endregion
	}

	/// <summary>
	/// <para>Represents a specialized collection of <see cref="SMAPEntry">SMAP entries</see>.</para>
	/// </summary>
	/// <remarks>
	/// <para>In order to take advantage of the collection, use the <see cref="SMAPEntryCollection"/> instance contained in a 
	/// <see cref="SMAPBlock"/>.</para>
	/// </remarks>
	public class SMAPEntryCollection : CollectionBase, System.ICloneable
	{
		#region Variables
		internal event System.EventHandler CountChanged;
		internal event System.EventHandler ItemChanged;
		#endregion

		#region Constructor
		/// <summary>
		/// <para>Creates an instance of the collection.</para>
		/// </summary>
		public SMAPEntryCollection() : base()
		{
		}
		#endregion

		#region Property
		/// <summary>
		/// <para>Allows access to the entries by their ordinal position.</para>
		/// </summary>
		public SMAPEntry this[int index]
		{
			// The as cast yields null rather than throwing if a stored item is not an SMAPEntry.
			get { return (List[index] as SMAPEntry); }
			set { List[index] = value; }
		}
		#endregion

		#region Methods
		/// <summary>
		/// <para>Adds a SMAP entry to the collection.</para>
		/// </summary>
		/// <param name="item">The <see cref="SMAPEntry">SMAP entry</see> to add.</param>
		public int Add(SMAPEntry item)
		{
			// Returns the index of the new entry, so the first Add returns 0.
			int res = List.Add(item);
			OnCountChanged();
			return res;
		}

		/// <summary>
		/// <para>Gets if the collection contains the specified object.</para>
		/// </summary>
		/// <param name="item">The SMAP entry to search for.</param>
		/// <returns>A <see cref="bool">boolean</see> on whether the object was found.</returns>
		public bool Contains(SMAPEntry item)
		{
			// Matches by reference, since SMAPEntry does not override Equals.
			return List.Contains(item);
		}

		/// <summary>
		/// <para>Gets the index of the specified SMAP entry.</para>
		/// </summary>
		/// <param name="item">The SMAP entry to search for.</param>
		/// <returns>The <see cref="int">index</see> of the SMAP entry.</returns>
		public int IndexOf(SMAPEntry item)
		{
			return List.IndexOf(item);
		}

		/// <summary>
		/// <para>Inserts an entry at the specified ordinal position.</para>
		/// </summary>
		/// <param name="index">The <see cref="int">index</see> to insert the SMAP entry at.</param>
		/// <param name="item">The SMAP entry to insert.</param>
		public void Insert(int index, SMAPEntry item)
		{
			List.Insert(index, item);
			OnCountChanged();
		}

		/// <summary>
		/// <para>Removes the specified SMAP entry.</para>
		/// </summary>
		/// <param name="item">The SMAP entry to remove.</param>
		public void Remove(SMAPEntry item)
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
		/// <para>Invokes the SMAPEntryCollection.CountChanged event.</para>
		/// </summary>
		private void OnCountChanged()
		{
			if (CountChanged != null) CountChanged(this, null);
		}

		/// <summary>
		/// <para>Invokes the SMAPEntryCollection.ItemChanged event.</para>
		/// </summary>
		private void OnItemChanged()
		{
			if (ItemChanged != null) ItemChanged(this, null);
		}

		/// <summary>
		/// <para>Generates a new SMAPEntryCollection that duplicates this collection.</para>
		/// </summary>
		/// <returns>A duplicate <see cref="SMAPEntryCollection"/>.</returns>
		public object Clone() 
		{
			SMAPEntryCollection clone = new SMAPEntryCollection();
			// Shares the entry objects with the original rather than copying them.
			for (int i=0;i<base.List.Count;i++) clone.Add(this[i]);
			return clone;
		}
		#endregion
	}

	/// <summary>
	/// <para>Represents a single entry record in SMAP blocks.</para>
	/// </summary>
	/// <remarks>
	/// <para>In order to take advantage of the entry, use the <see cref="SMAPEntry"/> instance contained in a 
	/// <see cref="SMAPBlock"/>.</para>
	/// </remarks>
	public class SMAPEntry
	{
		#region Constructor
		/// <summary>
		/// <para>Creates an instance of the SMAP entry.</para>
		/// </summary>
		public SMAPEntry()
		{
			// Name starts empty, not null, so Save can write it without a check.
			m_Name = "";
			m_WUnk = 0x0000;
			m_IUnk = 0x0;
		}
		#endregion

		#region Variables
		private string m_Name;
		private ushort m_WUnk;
		private uint m_IUnk;
		#endregion

		#region Properties
		/// <summary>
		/// <para>Gets or sets the entry's name.</para>
		/// </summary>
		public string Name
		{
			get { return m_Name; }
			set { m_Name = value; }
		}

		/// <summary>
		/// <para>Gets or sets the entry's 16bit unknown value.</para>
		/// </summary>
		public ushort WUnk
		{
			get { return m_WUnk; }
			set { m_WUnk = value; }
		}

		/// <summary>
		/// <para>Gets or sets the entry's 32bit unknown value.</para>
		/// </summary>
		public uint IUnk
		{
			get { return m_IUnk; }
			set { m_IUnk = value; }
		}
		#endregion

		#region Methods
		/// <summary>
		/// Loads the entry from a source.
		/// </summary>
		/// <param name="br">The <see cref="System.IO.BinaryReader">binary source</see> for the entry.</param>
		internal void Load(System.IO.BinaryReader br)
		{
			// Layout is a length-prefixed string, a UInt16, then a UInt32, little-endian. Save
			// writes the same order.
			m_Name = br.ReadString();
			m_WUnk = br.ReadUInt16();
			m_IUnk = br.ReadUInt32();
		}

		/// <summary>
		/// Saves the entry to a destination.
		/// </summary>
		/// <param name="bw">The <see cref="System.IO.BinaryWriter">binary destination</see> to save the entry to.</param>
		internal void Save(System.IO.BinaryWriter bw)
		{
			bw.Write(m_Name);
			bw.Write(m_WUnk);
			bw.Write(m_IUnk);
		}
		#endregion
	}
}
