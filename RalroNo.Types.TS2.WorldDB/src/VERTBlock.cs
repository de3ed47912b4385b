using System;
using System.Collections;
using System.IO;

namespace RalroNo.Types.TS2.WorldDB
{
	/// <summary>
	/// <para>Represents a VERT block of a WorldDB file entry.</para>
	/// </summary>
	public class VERTBlock : WDBBlock, IWDBBlock
	{
		#region Variables
		/// <summary>
		/// The count as last read or written. Save recomputes it from Entries.
		/// </summary>
		private int m_vertNumEntries;
		private VERTEntryCollection m_vertEntries;
		#endregion

		#region Constructors
		/// <summary>
		/// <para>Creates an instance of the VERT block.</para>
		/// </summary>
		public VERTBlock() : base(0xCB4387A1)
		{
			// The id passed to the base constructor is the key WDBClassFactory maps to VERTBlock;
			// the two must stay equal.
			m_vertNumEntries = 0;
			m_vertEntries = new VERTEntryCollection();
		}
		#endregion

		#region Properties
		/// <summary>
		/// <para>Gets a collection of VERT entries.</para>
		/// </summary>
		public VERTEntryCollection Entries
		{
			get { return m_vertEntries; }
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

			// A count of 0 or less reads no entries. Each entry takes 16 bytes, so a count of 3
			// consumes 48 bytes after this Int32. Entries are appended to any already present.
			m_vertNumEntries = br.ReadInt32();
			for (int i=0; i<m_vertNumEntries; i++)
			{
				VERTEntry ve = new VERTEntry();
				ve.Load(br);
				m_vertEntries.Add(ve);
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
			m_vertEntries.TrimToSize();
			// Taking the count from the collection keeps it equal to the number of entries written
			// below.
			m_vertNumEntries = m_vertEntries.Count;

			bw.Write(m_vertNumEntries);
			for (int i=0; i<m_vertEntries.Count; i++) m_vertEntries[i].Save(bw);
		}
		#endregion
	}

	/// <summary>
	/// <para>Represents a specialized collection of <see cref="VERTEntry">VERT entries</see>.</para>
	/// </summary>
	/// <remarks>
	/// <para>In order to take advantage of the collection, use the <see cref="VERTEntryCollection"/> instance contained in a 
	/// <see cref="VERTBlock"/>.</para>
	/// </remarks>
	public class VERTEntryCollection : CollectionBase, System.ICloneable
	{
		#region Variables
		internal event System.EventHandler CountChanged;
		internal event System.EventHandler ItemChanged;
		#endregion

		#region Constructor
		/// <summary>
		/// <para>Creates an instance of the collection.</para>
		/// </summary>
		public VERTEntryCollection() : base()
		{
		}
		#endregion

		#region Property
		/// <summary>
		/// <para>Allows access to the entries by their ordinal position.</para>
		/// </summary>
		public VERTEntry this[int index]
		{
			// The as cast yields null rather than throwing if a stored item is not a VERTEntry.
			get { return (List[index] as VERTEntry); }
			set { List[index] = value; }
		}
		#endregion

		#region Methods
		/// <summary>
		/// <para>Adds a VERT entry to the collection.</para>
		/// </summary>
		/// <param name="item">The <see cref="VERTEntry">VERT entry</see> to add.</param>
		public int Add(VERTEntry item)
		{
			// Returns the index of the new entry, so the first Add returns 0.
			int res = List.Add(item);
			OnCountChanged();
			return res;
		}

		/// <summary>
		/// <para>Gets if the collection contains the specified object.</para>
		/// </summary>
		/// <param name="item">The VERT entry to search for.</param>
		/// <returns>A <see cref="bool">boolean</see> on whether the object was found.</returns>
		public bool Contains(VERTEntry item)
		{
			// Matches by reference, since VERTEntry does not override Equals.
			return List.Contains(item);
		}

		/// <summary>
		/// <para>Gets the index of the specified VERT entry.</para>
		/// </summary>
		/// <param name="item">The VERT entry to search for.</param>
		/// <returns>The <see cref="int">index</see> of the VERT entry.</returns>
		public int IndexOf(VERTEntry item)
		{
			return List.IndexOf(item);
		}

		/// <summary>
		/// <para>Inserts an entry at the specified ordinal position.</para>
		/// </summary>
		/// <param name="index">The <see cref="int">index</see> to insert the VERT entry at.</param>
		/// <param name="item">The VERT entry to insert.</param>
		public void Insert(int index, VERTEntry item)
		{
			List.Insert(index, item);
			OnCountChanged();
		}

		/// <summary>
		/// <para>Removes the specified VERT entry.</para>
		/// </summary>
		/// <param name="item">The VERT entry to remove.</param>
		public void Remove(VERTEntry item)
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
		/// <para>Invokes the VERTEntryCollection.CountChanged event.</para>
		/// </summary>
		private void OnCountChanged()
		{
			if (CountChanged != null) CountChanged(this, null);
		}

		/// <summary>
		/// <para>Invokes the VERTEntryCollection.ItemChanged event.</para>
		/// </summary>
		private void OnItemChanged()
		{
			if (ItemChanged != null) ItemChanged(this, null);
		}

		/// <summary>
		/// <para>Generates a new VERTEntryCollection that duplicates this collection.</para>
		/// </summary>
		/// <returns>A duplicate <see cref="VERTEntryCollection"/>.</returns>
		public object Clone() 
		{
			VERTEntryCollection clone = new VERTEntryCollection();
			// Shares the entry objects with the original rather than copying them.
			for (int i=0;i<base.List.Count;i++) clone.Add(this[i]);
			return clone;
		}
		#endregion
	}

	/// <summary>
	/// <para>Represents a single entry record in VERT blocks.</para>
	/// </summary>
	/// <remarks>
	/// <para>In order to take advantage of the entry, use the <see cref="VERTEntry"/> instance contained in a 
	/// <see cref="VERTBlock"/>.</para>
	/// </remarks>
	public class VERTEntry
	{
		#region Constructor
		/// <summary>
		/// <para>Creates an instance of the VERT entry.</para>
		/// </summary>
		public VERTEntry()
		{
			m_Unk1 = 0;
			m_Unk2 = 0f;
			m_Unk3 = 0f;
			m_Unk4 = 0x0;
		}
		#endregion

		#region Variables
		private int m_Unk1;
		private float m_Unk2;
		private float m_Unk3;
		private uint m_Unk4;
		#endregion

		#region Properties
		/// <summary>
		/// <para>Gets or sets the entry's unknown value #1.</para>
		/// </summary>
		public int Unk1
		{
			get { return m_Unk1; }
			set { m_Unk1 = value; }
		}

		/// <summary>
		/// <para>Gets or sets the entry's unknown value #2.</para>
		/// </summary>
		public float Unk2
		{
			get { return m_Unk2; }
			set { m_Unk2 = value; }
		}

		/// <summary>
		/// <para>Gets or sets the entry's unknown value #3.</para>
		/// </summary>
		public float Unk3
		{
			get { return m_Unk3; }
			set { m_Unk3 = value; }
		}

		/// <summary>
		/// <para>Gets or sets the entry's unknown value #4.</para>
		/// </summary>
		public uint Unk4
		{
			get { return m_Unk4; }
			set { m_Unk4 = value; }
		}
		#endregion

		#region Methods
		/// <summary>
		/// Loads the entry from a source.
		/// </summary>
		/// <param name="br">The <see cref="System.IO.BinaryReader">binary source</see> for the entry.</param>
		internal void Load(System.IO.BinaryReader br)
		{
			// Layout is an Int32, two 4-byte floats, then a UInt32, little-endian. Save writes the
			// same order.
			m_Unk1 = br.ReadInt32();
			m_Unk2 = br.ReadSingle();
			m_Unk3 = br.ReadSingle();
			m_Unk4 = br.ReadUInt32();
		}

		/// <summary>
		/// Saves the entry to a destination.
		/// </summary>
		/// <param name="bw">The <see cref="System.IO.BinaryWriter">binary destination</see> to save the entry to.</param>
		internal void Save(System.IO.BinaryWriter bw)
		{
			// The Write overload follows each field's type, so int, float and uint each write 4
			// bytes. Changing a field's type changes the bytes written.
			bw.Write(m_Unk1);
			bw.Write(m_Unk2);
			bw.Write(m_Unk3);
			bw.Write(m_Unk4);
		}
		#endregion
	}
}
