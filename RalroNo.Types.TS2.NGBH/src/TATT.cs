/*
 * Turns a record's raw bytes, held by the base class Unknown, into a filename, a header and the
 * entries the header counts, and back. The filename fills a fixed 0x40-byte field at the start;
 * the header follows, then each entry in turn. Load overloads let the base read the bytes and then
 * Decode them, and Save overloads run Encode first unless bytes were set through RawData. TATT
 * listens to its entry collection so that adding, inserting or removing entries rewrites the
 * header's Cnt and marks the record dirty.
 */
#region Using Directives

using System;
using System.Collections;
using System.Text;
using System.IO;
using RalroNo.DBPF;
using RalroNo.DBPF.IO;

#endregion

namespace RalroNo.Types.TS2
{
	public class TATT : Unknown, IFileTypeFilename, IFileStats, IRawData
	{
		private string m_tattFilename;
		private TATTHeader m_tattHeader;
		private TATTEntryCollection m_tattEntries;

		public TATT()
		{
			m_tattFilename = "";
			m_tattHeader = new TATTHeader();
			m_tattEntries = new TATTEntryCollection();

			m_tattEntries.CountChanged += new EventHandler(entries_CountChanged);
			m_tattEntries.ItemChanged += new EventHandler(entries_ItemChanged);
		}

		#region Attributes
		public TATTHeader Header
		{
			get { return m_tattHeader; }
			set { m_tattHeader = value; isDirty = true; }
		}

		public TATTEntryCollection Entries
		{
			get { return m_tattEntries; }
		}

		private void entries_CountChanged(object sender, EventArgs e)
		{
			// Only the low 8 bits are kept, so 256 entries store a Cnt of 0.
			m_tattHeader.Cnt = (byte)(m_tattEntries.Count);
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
				m_tattEntries.Clear();
				// After disposal the Entries property returns null.
				m_tattEntries = null;
			}

			base.Dispose(disposing);
		}
		#endregion

		#region ICloneable Members
		public new object Clone()
		{
			TATT clone = (TATT)base.Clone();
			clone.m_tattFilename = this.m_tattFilename;
			clone.m_tattHeader = this.m_tattHeader;
			clone.m_tattEntries = (TATTEntryCollection)this.m_tattEntries.Clone();

			return clone;
		}
		#endregion

		#region IFileTypeFilename Members
		public string Filename
		{
			get { return m_tattFilename; }
			// Encode writes this into a field of exactly 0x40 bytes, zero padded.
			set { m_tattFilename = value; isDirty = true; }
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
            // Data under 16 bytes is not parsed and every field keeps its prior value.
            if (rawData != null && rawData.Length >= 16)
            {
                var mReader = new BinaryReader(new MemoryStream(rawData));

                // The field is read as a fixed 0x40 bytes, and ASCII decoding keeps trailing zero
                // bytes as '\0' characters, so after a full read the string is 64 characters long,
                // not the length of the visible name.
                byte[] filename = mReader.ReadBytes(0x40);
                m_tattFilename = Encoding.ASCII.GetString(filename);

                m_tattHeader.Load(mReader);
                // Copied before the loop because each Add below raises CountChanged and rewrites
                // Header.Cnt to the running count.
                var mCnt = m_tattHeader.Cnt;
                m_tattEntries.Clear();
                for (int a = 0; a < mCnt; a++)
                {
                    var ta = new TATTEntry();

                    ta.Load(mReader);
                    m_tattEntries.Add(ta);
                }
            }

			// Placed after the loop, since every Add marked the record dirty.
			isDirty = false;
		}

		private void Encode()
		{
            // A header without the expected TypeHandler value is rejected before any bytes are
            // written.
            if (m_tattHeader.TypeHandler != 0x54415454)
            {
                throw new NullReferenceException("No valid header detected.");
            }

            var mStream = new MemoryStream();
            var mWriter = new BinaryWriter(mStream);

            // An empty name writes nothing here, and the padding below supplies all 0x40 bytes.
            if ((m_tattFilename.Length != 0) && (m_tattFilename != null))
            {
                mWriter.Write(Encoding.ASCII.GetBytes(m_tattFilename));
            }
			// Pads the field to exactly 0x40 bytes: a name "abc" gives 3 bytes plus 61 zeros,
			// while a name read by Decode, already 64 characters long, gets no padding.
			var null_filename = new byte[0x40 - m_tattFilename.Length];
			mWriter.Write(null_filename);

			// Reset from the list so the written count equals the number of entries written after
			// the header.
			m_tattHeader.Cnt = (byte)(m_tattEntries.Count);
			m_tattHeader.Save(mWriter);

			m_tattEntries.TrimToSize();
			for (int a = 0; a < m_tattEntries.Count; a++)
			{
				m_tattEntries[a].Save(mWriter);
			}

			rawData = mStream.ToArray();
		}
	}

	/// <summary>
	/// Typed list of TATTEntry items. Add, Insert and Remove raise CountChanged, which TATT uses to
	/// update the header count, while the indexer setter and the inherited Clear raise nothing.
	/// </summary>
	public class TATTEntryCollection : CollectionBase, ICloneable
	{
		internal event EventHandler CountChanged;
		internal event EventHandler ItemChanged;

		public TATTEntryCollection()
		{
		}

		public TATTEntry this[int index]
		{
			get { return (TATTEntry)(this.List[index]); }
			set { this.List[index] = value; }
		}

		public int Add(TATTEntry item)
		{
			int i = this.List.Add(item);
			OnCountChanged();
			return i;
		}

		public bool Contains(TATTEntry item)
		{
			return this.List.Contains(item);
		}

		public int IndexOf(TATTEntry item)
		{
			return this.List.IndexOf(item);
		}

		public void Insert(int index, TATTEntry item)
		{
			this.List.Insert(index, item);
			OnCountChanged();
		}

		public void Remove(TATTEntry item)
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
		/// Copies the items in order through Add; the new collection starts without subscribers, so
		/// those CountChanged calls reach no one.
		/// </summary>
		public object Clone()
		{
			TATTEntryCollection clone = new TATTEntryCollection();

			for (int a = 0; a < this.List.Count; a++)
			{
				clone.Add(this[a]);
			}

			return clone;
		}
		#endregion
	}

	/// <summary>
	/// Typed list of TATTVal items built on the same pattern: operations that change the count
	/// raise CountChanged, while the indexer setter and the inherited Clear do not.
	/// </summary>
	public class TATTValCollection : CollectionBase, ICloneable
	{
		internal event EventHandler CountChanged;
		internal event EventHandler ItemChanged;

		public TATTValCollection()
		{
		}

		public TATTVal this[int index]
		{
			get { return (TATTVal)(this.List[index]); }
			set { this.List[index] = value; }
		}

		public int Add(TATTVal item)
		{
			int i = this.List.Add(item);
			OnCountChanged();
			return i;
		}

		public bool Contains(TATTVal item)
		{
			return this.List.Contains(item);
		}

		public int IndexOf(TATTVal item)
		{
			return this.List.IndexOf(item);
		}

		public void Insert(int index, TATTVal item)
		{
			this.List.Insert(index, item);
			OnCountChanged();
		}

		public void Remove(TATTVal item)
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
		/// The copy is filled in order through Add, which raises CountChanged on a collection that
		/// has no subscribers yet.
		/// </summary>
		public object Clone()
		{
			TATTValCollection clone = new TATTValCollection();

			for (int a = 0; a < this.List.Count; a++)
			{
				clone.Add(this[a]);
			}

			return clone;
		}
		#endregion
	}
}
