/*
 * Defines the entries of a name map and a list that holds them. Each NMAPEntry reads and writes
 * one record: two 32-bit IDs, a 32-bit name length and the name. NMAPEntryCollection raises
 * CountChanged on Add, Insert and Remove, and it can look an entry up by name.
 */
namespace RalroNo.Types.TS2
{
	using System;
	using System.Collections;
	using System.IO;
	using System.Runtime.CompilerServices;
	using System.Text;

	#region NMAP Entry Collection
	public class NMAPEntryCollection : CollectionBase, ICloneable
	{
		#region Events
		internal event EventHandler CountChanged;
		internal event EventHandler ItemChanged;
		#endregion

		#region Constructor
		public NMAPEntryCollection()
		{
		}
		#endregion

		#region Collection Item(s)
		public NMAPEntry this[int index] 
		{
			get 
			{ 
				return List[index] as NMAPEntry; 
			}
			set { List[index] = value; }
		}

		public int Add(NMAPEntry item) 
		{ 
			int result = List.Add(item);
			OnCountChanged();
			return result;
		}

		public bool Contains(NMAPEntry item) 
		{ 
			return List.Contains(item); 
		}

		public int IndexOf(NMAPEntry item) 
		{ 
			return List.IndexOf(item); 
		}

		public void Insert(int index, NMAPEntry item) 
		{ 
			List.Insert(index, item);
			OnCountChanged();
		}

		public void Remove(NMAPEntry item) 
		{ 
			List.Remove(item);
			OnCountChanged();
		}

		public void TrimToSize()
		{
			InnerList.Capacity = InnerList.Count;
		}
		#endregion

		#region Other methods
		public NMAPEntry Find(String name)
		{
			// Walks the list in order and returns the first entry whose Name matches by ordinal,
			// case-sensitive string equality, or null when none does.
			for (int i = 0; i < List.Count; ++i)
			{
				NMAPEntry thisEntry = List[i] as NMAPEntry;
				if (thisEntry.Name == name)
					return thisEntry;
			}
			return null;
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
		public object Clone()
		{
			NMAPEntryCollection c = new NMAPEntryCollection();
			// The new list shares the entry objects with this one rather than copying them.
			for (int i = 0; i < List.Count; ++i)
				c.Add(this[i]);
			return c;
		}
		#endregion
	}
	#endregion

	#region NMAP Entry
	public class NMAPEntry
	{
		private UInt32 m_GID;
		private UInt32 m_IID;
		/// <summary>
		/// Read from the record on Load; Save overwrites it with Name.Length, so a value set by
		/// hand is never written.
		/// </summary>
		private Int32 m_NameLength;
		private String m_Name;

		#region Constructors etc

		public NMAPEntry() : base()
		{
			m_GID = 0;
			m_IID = 0;
			m_NameLength = 0;
			m_Name = "";
		}

		public UInt32 GID
		{
			get { return m_GID; }
			set { m_GID = value; }
		}

		public UInt32 IID
		{
			get { return m_IID; }
			set { m_IID = value; }
		}

		public Int32 NameLength
		{
			get { return m_NameLength; }
			set { m_NameLength = value; }
		}

		public String Name
		{
			get { return m_Name; }
			set { m_Name = value; }
		}
		#endregion

		#region BinaryReader/Writer Methods
		internal void Load(BinaryReader br)
		{
			m_GID = br.ReadUInt32();
			m_IID = br.ReadUInt32();
			m_NameLength = br.ReadInt32();
			// One ReadChar per count is appended to the current name, so a count of zero or less
			// leaves it empty; for ASCII text each char takes one byte.
			for ( int i = 0; i < m_NameLength; ++i ) 
				m_Name += br.ReadChar();
		}

		internal void Save(BinaryWriter bw)
		{
			bw.Write(m_GID);
			bw.Write(m_IID);
			m_NameLength = m_Name.Length;
			bw.Write(m_NameLength);
			// Example: Name "abc" gives a 15-byte record: 4 + 4 + 4 bytes for the IDs and the
			// length, then 3 name bytes with no terminator.
			bw.Write(Encoding.ASCII.GetBytes(m_Name));
		}
		#endregion
	}
	#endregion
}
