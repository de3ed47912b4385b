/*
 * Reads and writes sector 1 as a 16-bit value, a 32-bit entry count and then that many 38-byte
 * TSU12S1Entry records back to back, so three entries span 6 + 3 × 38 = 120 bytes. Load creates
 * each entry and lets it read its own bytes. Save writes the header with the count taken from the
 * collection, then passes the writer to each entry in index order. TSU12S1EntryCollection stores
 * the entries and raises CountChanged from Add, Insert and Remove.
 */
using System;
using System.IO;

namespace RalroNo.Types.TS2
{
	/// <summary>
	/// TS2 Unknown U12 Sector 1
	/// </summary>
	public class TSU12S1
	{
		#region Attributes

		private Int16 m_unk1;
		private Int32 m_entrycount;
		private TSU12S1EntryCollection m_s1entries;

		#endregion
		public TSU12S1 ()
		{
			m_unk1 = 0;
			m_entrycount = 0;
			m_s1entries = new TSU12S1EntryCollection ();
		}

		#region attribute access

		public Int16 Unk1
		{
			get { return m_unk1; }
			set { m_unk1 = value; }
		}
		/// <summary>
		/// Holds the count last read by Load or last written by Save; setting it changes neither
		/// Entries nor what Save writes.
		/// </summary>
		public Int32 EntryCount
		{
			get { return m_entrycount; }
			set { m_entrycount = value; }
		}
		public TSU12S1EntryCollection Entries
		{
			get { return m_s1entries; }
		}

		#endregion

		#region Loading/Saving

		/// <summary>
		/// Appends to Entries without clearing it, so it expects a fresh instance; a count of zero
		/// or less reads no entries.
		/// </summary>
		internal void Load (BinaryReader br)
		{
			m_unk1 = br.ReadInt16 ();
			m_entrycount = br.ReadInt32 ();
			for (int i = 0; i < m_entrycount; i++)
			{
				TSU12S1Entry e = new TSU12S1Entry ();
				e.Load (br);
				m_s1entries.Add (e);
			}
		}

		internal void Save (BinaryWriter bw)
		{
			bw.Write (m_unk1);
			// The header count comes from Entries.Count, and EntryCount is updated to match.
			m_entrycount = m_s1entries.Count;
			bw.Write (m_entrycount);
			for (int i = 0; i < m_s1entries.Count; i++)
			{
				TSU12S1Entry v = m_s1entries[i];
				v.Save (bw);
			}
		}
		#endregion
	}
	#region Collection template

	public class TSU12S1EntryCollection: System.Collections.CollectionBase, ICloneable
	{
		#region Contructors

		public TSU12S1EntryCollection ()
		{
			// empty constructor
		}
		#endregion

		#region Accessor

		public TSU12S1Entry this[int index]
		{
			get { return (base.List[index] as TSU12S1Entry); }
			set { base.List[index] = value; }
		}

		#endregion

		#region Public methods

		public int Add (TSU12S1Entry item)
		{
			int result = base.List.Add (item);
			OnCountChanged ();
			return result;
		}

		public bool Contains (TSU12S1Entry item) { return base.List.Contains (item); }
		public int IndexOf (TSU12S1Entry item) { return base.List.IndexOf (item); }

		public void Insert (int index, TSU12S1Entry item)
		{
			base.List.Insert (index, item);
			OnCountChanged ();
		}

		public void Remove (TSU12S1Entry item)
		{
			base.List.Remove (item);
			OnCountChanged ();
		}

		public void TrimToSize ()
		{
			base.InnerList.Capacity = base.InnerList.Count;
		}
		#endregion

		#region Event handling

		internal event EventHandler CountChanged;
		internal event EventHandler ItemChanged;

		private void OnCountChanged ()
		{
			if (CountChanged != null)
				CountChanged (this, null);
		}

		private void OnItemChanged ()
		{
			if (ItemChanged != null)
				ItemChanged (this, null);
		}
		#endregion

		#region ICloneable methods

		/// <summary>
		/// Copies the list only: both collections then hold the same entry objects, so a change to
		/// one entry shows in both.
		/// </summary>
		public object Clone ()
		{
			TSU12S1EntryCollection result = new TSU12S1EntryCollection ();
			for (int i = 0; i < base.List.Count; i++)
				result.Add (this[i]);
			return result;
		}

		#endregion
	}
	#endregion
}
