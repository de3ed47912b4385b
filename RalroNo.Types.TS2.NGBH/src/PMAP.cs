/*
 * Turns a record's raw bytes, held by the base class Unknown, into a header plus a list of entries
 * and back. The header's Cnt gives the entry count: Decode reads that many entries, and Encode
 * sets Cnt from the list before writing. PMAP subscribes to its entry collection's events, so
 * adding, inserting or removing an entry rewrites Cnt and marks the record dirty. Each entry is
 * read and written with the header's ClassHandler, so the header is handled first. The two
 * collection classes are typed CollectionBase wrappers that raise CountChanged on Add, Insert and
 * Remove.
 */
#region Using Directives

using System;
using System.Collections;
using System.IO;
using RalroNo.DBPF;
using RalroNo.DBPF.IO;

#endregion

namespace RalroNo.Types.TS2
{
	public class PMAP : Unknown, IFileStats, IRawData
	{
		private PMAPHeader m_pmapHeader;
		private PMAPEntryCollection m_pmapEntries;

		public PMAP()
		{
			m_pmapHeader = new PMAPHeader();
			m_pmapEntries = new PMAPEntryCollection();

			m_pmapEntries.CountChanged += new EventHandler(entries_CountChanged);
			m_pmapEntries.ItemChanged += new EventHandler(entries_ItemChanged);
		}

		#region Attributes
		public PMAPHeader Header
		{
			get { return m_pmapHeader; }
			set { m_pmapHeader = value; isDirty = true; }
		}

		public PMAPEntryCollection Entries
		{
			get { return m_pmapEntries; }
		}

		private void entries_CountChanged(object sender, EventArgs e)
		{
			// The cast keeps only the low 8 bits, so 300 entries would leave Cnt at 44.
			m_pmapHeader.Cnt = (byte)(m_pmapEntries.Count);
			isDirty = true;
		}

		private void entries_ItemChanged(object sender, EventArgs e)
		{
			isDirty = true;
		}
		#endregion

		#region IDisposable Members
		public new void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				m_pmapEntries.Clear();
				// After disposal the Entries property returns null.
				m_pmapEntries = null;
			}

			base.Dispose(disposing);
		}
		#endregion

		#region ICloneable Members
		public new object Clone()
		{
			PMAP clone = (PMAP)base.Clone();
			clone.m_pmapHeader = this.m_pmapHeader;
			clone.m_pmapEntries = (PMAPEntryCollection)this.m_pmapEntries.Clone();

			return clone;
		}
		#endregion

		#region IFileStats Members
		public new bool IsDirty
		{
			get { return isDirty; }
			set { base.IsDirty = value; }
		}

		public bool IsLoaded
		{
			get { return isLoaded; }
		}

		public bool IsNew
		{
			get { return isNew; }
			set { this.isNew = value; }
		}

		public bool IsCompressed
		{
			get { return isCompressed; }
			set { this.isCompressed = value; }
		}
		#endregion

		#region IRawData Members
		public override byte[] RawData
		{
			get { return this.rawData; }
			set { this.rawData = value; this.newRawData = true; this.isDirty = true; }
		}
		#endregion

		#region ILoadable Members
		public override void Load(string filename)
		{
			suppressLoadEvent = true;
			base.Load(filename);
			Decode();
			suppressLoadEvent = false;

			base.OnLoaded();
		}

		public override void Load(byte[] data)
		{
			suppressLoadEvent = true;
			base.Load(data);
			Decode();
			suppressLoadEvent = false;

			base.OnLoaded();
		}

		public override void Load(Stream stream, uint size)
		{
			suppressLoadEvent = true;
			base.Load(stream, size);
			Decode();
			suppressLoadEvent = false;

			base.OnLoaded();
		}
		#endregion

		#region ISavable Members
		public override void Save(string filename)
		{
			if (!newRawData)
				Encode();
			base.Save(filename);
		}

		public override byte[] Save()
		{
			if (!newRawData)
				Encode();
			byte[] data = base.Save();
			base.OnSaved();
			return data;
		}

		public override void Save(Stream stream)
		{
			if (!newRawData)
				Encode();
			base.Save(stream);
		}
		#endregion

		private void Decode()
		{
			// Data under 20 bytes is not parsed; the header and entries keep their prior contents.
			if (rawData != null && rawData.Length >= (1 * 20))
			{
				var mReader = new BinaryReader(new MemoryStream(rawData));

				m_pmapHeader.Load(mReader);
				// The count is copied before the loop because each Add raises CountChanged, which
				// rewrites Header.Cnt to the running count; testing a < Header.Cnt directly would
				// stop after the first entry, once Cnt had become 1.
				var mCnt = m_pmapHeader.Cnt;
				// Clear is inherited and raises no CountChanged, so Cnt keeps the value just
				// loaded.
				m_pmapEntries.Clear();
				for (int a = 0; a < mCnt; a++)
				{
					var pmEntry = new PMAPEntry();
					pmEntry.Load(mReader, m_pmapHeader.ClassHandler);
					m_pmapEntries.Add(pmEntry);
				}
			}

			// Must come after the loop, since each Add marked the record dirty.
			isDirty = false;
		}

		private void Encode()
		{
            // A header whose TypeHandler lacks the expected value is rejected before anything is
            // written.
            if (m_pmapHeader.TypeHandler != 0x8CC0A14B)
            {
                throw new NullReferenceException("Invalid header detected.");
            }

            var mStream = new MemoryStream();
            var mWriter = new BinaryWriter(mStream);
            // Set again so the written count matches the entries that follow, even if Cnt was
            // assigned directly.
            m_pmapHeader.Cnt = (byte)(m_pmapEntries.Count);
            m_pmapHeader.Save(mWriter);

			// Only lowers the list's capacity; the output bytes do not depend on it.
			m_pmapEntries.TrimToSize();
			for (int a = 0; a < m_pmapEntries.Count; a++)
			{
				m_pmapEntries[a].Save(mWriter, m_pmapHeader.ClassHandler);
			}

			rawData = mStream.ToArray();
		}
	}

	/// <summary>
	/// Typed list of PMAPEntry items. Add, Insert and Remove raise CountChanged after the change;
	/// the indexer setter and the inherited Clear raise nothing, so replacing an item in place does
	/// not mark the owner dirty.
	/// </summary>
	public class PMAPEntryCollection : CollectionBase, ICloneable
	{
		internal event EventHandler CountChanged;
		internal event EventHandler ItemChanged;

		public PMAPEntryCollection()
		{
		}

		public PMAPEntry this[int index]
		{
			get { return (PMAPEntry)(this.List[index]); }
			set { this.List[index] = value; }
		}

		public int Add(PMAPEntry item)
		{
			int i = this.List.Add(item);
			OnCountChanged();
			return i;
		}

		public bool Contains(PMAPEntry item)
		{
			return this.List.Contains(item);
		}

		public int IndexOf(PMAPEntry item)
		{
			return this.List.IndexOf(item);
		}

		public void Insert(int index, PMAPEntry item)
		{
			this.List.Insert(index, item);
			OnCountChanged();
		}

		public void Remove(PMAPEntry item)
		{
			this.List.Remove(item);
			OnCountChanged();
		}

		public void TrimToSize()
		{
			this.InnerList.Capacity = this.InnerList.Count;
		}

		private void OnCountChanged()
		{
			if (CountChanged != null)
			{
				CountChanged(this, null);
			}
		}

		private void OnItemChanged()
		{
			if (ItemChanged != null)
			{
				ItemChanged(this, null);
			}
		}

		#region ICloneable Members
		/// <summary>
		/// Fills the copy through Add, so it gets the same items in the same order; the new
		/// collection has no subscribers yet, so its CountChanged calls reach no one.
		/// </summary>
		public object Clone()
		{
			PMAPEntryCollection clone = new PMAPEntryCollection();

			for (int a = 0; a < this.List.Count; a++)
			{
				clone.Add(this[a]);
			}

			return clone;
		}
		#endregion
	}

	/// <summary>
	/// Same pattern as PMAPEntryCollection, for PMAPRef items.
	/// </summary>
	public class PMAPRefCollection : CollectionBase, ICloneable
	{
		internal event EventHandler CountChanged;
		internal event EventHandler ItemChanged;

		public PMAPRefCollection()
		{
		}

		public PMAPRef this[int index]
		{
			get { return (PMAPRef)(this.List[index]); }
			set { this.List[index] = value; }
		}

		public int Add(PMAPRef item)
		{
			int i = this.List.Add(item);
			OnCountChanged();
			return i;
		}

		public bool Contains(PMAPRef item)
		{
			return this.List.Contains(item);
		}

		public int IndexOf(PMAPRef item)
		{
			return this.List.IndexOf(item);
		}

		public void Insert(int index, PMAPRef item)
		{
			this.List.Insert(index, item);
			OnCountChanged();
		}

		public void Remove(PMAPRef item)
		{
			this.List.Remove(item);
			OnCountChanged();
		}

		public void TrimToSize()
		{
			this.InnerList.Capacity = this.InnerList.Count;
		}

		private void OnCountChanged()
		{
			if (CountChanged != null)
			{
				CountChanged(this, null);
			}
		}

		private void OnItemChanged()
		{
			if (ItemChanged != null)
			{
				ItemChanged(this, null);
			}
		}

		#region ICloneable Members
		public object Clone()
		{
			PMAPRefCollection clone = new PMAPRefCollection();

			for (int a = 0; a < this.List.Count; a++)
			{
				clone.Add(this[a]);
			}

			return clone;
		}
		#endregion
	}
}
