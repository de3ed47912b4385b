/*
 * Reads and writes sector 3: a 16-bit value, a 32-bit count, then that many TSU12S3Entry records,
 * each reading and writing its own bytes through the shared reader or writer. The entries live in
 * TSU12S3EntryCollection, a typed list over CollectionBase that raises CountChanged from Add,
 * Insert and Remove.
 */
using System;
using System.IO;

namespace RalroNo.Types.TS2
{
	/// <summary>
	/// TS2 Unknown U12 Sector 3
	/// </summary>
	public class TSU12S3
	{
		#region Attributes

		private Int16 m_unk1;
		private Int32 m_entrycount;
		private TSU12S3EntryCollection m_s3entries;

		#endregion
		public TSU12S3 ()
		{
			m_unk1 = 0;
			m_entrycount = 0;
			m_s3entries = new TSU12S3EntryCollection ();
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
		public TSU12S3EntryCollection Entries
		{
			get { return m_s3entries; }
		}

		#endregion
		#region Loading/Saving

		/// <summary>
		/// Adds to whatever Entries already holds, without clearing it. With a count of 0, or a
		/// negative one, the loop runs no times and only the 6 header bytes are consumed.
		/// </summary>
		internal void Load (BinaryReader br)
		{
			m_unk1 = br.ReadInt16 ();
			m_entrycount = br.ReadInt32 ();
			for (int i = 0; i < m_entrycount; i++)
			{
				TSU12S3Entry e = new TSU12S3Entry ();
				e.Load (br);
				m_s3entries.Add (e);
			}
		}

		internal void Save (BinaryWriter bw)
		{
			bw.Write (m_unk1);
			// The header count comes from Entries.Count, and EntryCount is updated to match.
			m_entrycount = m_s3entries.Count;
			bw.Write (m_entrycount);
			for (int i = 0; i < m_s3entries.Count; i++)
			{
				TSU12S3Entry v = m_s3entries[i];
				v.Save (bw);
			}
		}

		#endregion
	}

	#region Collection template

	public class TSU12S3EntryCollection: System.Collections.CollectionBase, ICloneable
	{
		#region Contructors

		public TSU12S3EntryCollection ()
		{
			// empty constructor
		}
		#endregion

		#region Accessor

		/// <summary>
		/// The getter casts with as, so it returns null rather than throwing if a stored item is
		/// not a TSU12S3Entry.
		/// </summary>
		public TSU12S3Entry this[int index]
		{
			get { return (base.List[index] as TSU12S3Entry); }
			set { base.List[index] = value; }
		}

		#endregion

		#region Public methods

		public int Add (TSU12S3Entry item)
		{
			int result = base.List.Add (item);
			OnCountChanged ();
			return result;
		}

		public bool Contains (TSU12S3Entry item) { return base.List.Contains (item); }
		public int IndexOf (TSU12S3Entry item) { return base.List.IndexOf (item); }

		public void Insert (int index, TSU12S3Entry item)
		{
			base.List.Insert (index, item);
			OnCountChanged ();
		}

		public void Remove (TSU12S3Entry item)
		{
			base.List.Remove (item);
			OnCountChanged ();
		}

		/// <summary>
		/// Drops spare capacity only: Count is unchanged and no event is raised.
		/// </summary>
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
		/// The copy shares its TSU12S3Entry objects with this collection; only the list itself is
		/// new.
		/// </summary>
		public object Clone ()
		{
			TSU12S3EntryCollection result = new TSU12S3EntryCollection ();
			for (int i = 0; i < base.List.Count; i++)
				result.Add (this[i]);
			return result;
		}

		#endregion
	}
	#endregion
}
