/*
 * Reads and writes sector 2 in the same shape as sector 1: a 16-bit value, a 32-bit count, then
 * that many 124-byte TSU12S2Entry records, so two entries take 6 + 2 × 124 = 254 bytes. Load reads
 * the header before any entry because the count bounds the entry loop, and Save rewrites that
 * count from the collection. TSU12S2EntryCollection is a typed list over CollectionBase whose Add,
 * Insert and Remove each raise CountChanged after the change.
 */
using System;
using System.IO;

namespace RalroNo.Types.TS2
{
	/// <summary>
	/// TS2 Unknown U12 Sector 2
	/// </summary>
	public class TSU12S2
	{
		#region Attributes

		private Int16 m_unk1;
		private Int32 m_entrycount;
		private TSU12S2EntryCollection m_s2entries;

		#endregion
		public TSU12S2 ()
		{
			m_unk1 = 0;
			m_entrycount = 0;
			m_s2entries = new TSU12S2EntryCollection ();
		}
		#region attribute access

		public Int16 Unk1
		{
			get { return m_unk1; }
			set { m_unk1 = value; }
		}
		public Int32 EntryCount
		{
			get { return m_entrycount; }
			set { m_entrycount = value; }
		}
		public TSU12S2EntryCollection Entries
		{
			get { return m_s2entries; }
		}

		#endregion
		#region Loading/Saving

		/// <summary>
		/// Entries read here are added after any already present. A stream that ends early throws
		/// from BinaryReader, and the entries read before that point are kept.
		/// </summary>
		internal void Load (BinaryReader br)
		{
			m_unk1 = br.ReadInt16 ();
			m_entrycount = br.ReadInt32 ();
			for (int i = 0; i < m_entrycount; i++)
			{
				TSU12S2Entry e = new TSU12S2Entry ();
				e.Load (br);
				m_s2entries.Add (e);
			}
		}

		internal void Save (BinaryWriter bw)
		{
			bw.Write (m_unk1);
			// The header count comes from Entries.Count, and EntryCount is updated to match.
			m_entrycount = m_s2entries.Count;
			bw.Write (m_entrycount);
			for (int i = 0; i < m_s2entries.Count; i++)
			{
				TSU12S2Entry v = m_s2entries[i];
				v.Save (bw);
			}
		}
		#endregion
	}


	#region Collection template

	public class TSU12S2EntryCollection: System.Collections.CollectionBase, ICloneable
	{
		#region Contructors

		public TSU12S2EntryCollection ()
		{
			// empty constructor
		}
		#endregion

		#region Accessor

		public TSU12S2Entry this[int index]
		{
			get { return (base.List[index] as TSU12S2Entry); }
			set { base.List[index] = value; }
		}

		#endregion

		#region Public methods

		public int Add (TSU12S2Entry item)
		{
			int result = base.List.Add (item);
			OnCountChanged ();
			return result;
		}

		public bool Contains (TSU12S2Entry item) { return base.List.Contains (item); }
		public int IndexOf (TSU12S2Entry item) { return base.List.IndexOf (item); }

		/// <summary>
		/// Index may range from 0 to Count, where Count appends; outside that range the underlying
		/// list throws ArgumentOutOfRangeException.
		/// </summary>
		public void Insert (int index, TSU12S2Entry item)
		{
			base.List.Insert (index, item);
			OnCountChanged ();
		}

		public void Remove (TSU12S2Entry item)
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
		/// Makes a new list holding the same entry objects, so edits to an entry are seen through
		/// both collections.
		/// </summary>
		public object Clone ()
		{
			TSU12S2EntryCollection result = new TSU12S2EntryCollection ();
			for (int i = 0; i < base.List.Count; i++)
				result.Add (this[i]);
			return result;
		}

		#endregion
	}

	#endregion
}
