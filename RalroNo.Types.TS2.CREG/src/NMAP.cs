/*
 * Keeps a list of name-map entries parsed from raw bytes and turns the list back into bytes before
 * the base class writes it. Load runs the base load, then Decode reads a 32-bit count and that
 * many NMAPEntry records into the collection. Save runs Encode to rebuild rawData from the
 * collection, unless raw bytes were set through RawData. The collection's CountChanged event keeps
 * m_nmapCount and the dirty flag in step with edits.
 */
namespace RalroNo.Types.TS2
{
	using System;
	using System.IO;
	using System.Runtime.CompilerServices;
	using RalroNo.DBPF.IO;

	public class NMAP : RalroNo.DBPF.IO.Unknown, IDisposable, ICloneable, IFileStats, IRawData, ILoadable, ISavable
	{
		/// <summary>
		/// Entry count as last read, encoded or reported by the collection; Encode rewrites it from
		/// Entries before writing.
		/// </summary>
		private int m_nmapCount;
		private NMAPEntryCollection m_nmapEntries;

		#region Contructors etc
		public NMAP() : base()
		{
			m_nmapCount = 0;
			m_nmapEntries = new NMAPEntryCollection();
			m_nmapEntries.CountChanged += new EventHandler(entries_CountChanged);
			m_nmapEntries.ItemChanged += new EventHandler(entries_ItemChanged);
		}

		public NMAPEntryCollection Entries
		{
			get { return m_nmapEntries; }
		}
		#endregion

		#region Event Handling
		private void entries_CountChanged(object sender, EventArgs e)
		{
			m_nmapCount = m_nmapEntries.Count;
			isDirty = true;
		}

		private void entries_ItemChanged(object sender, EventArgs e)
		{
			isDirty = true;
		}
		#endregion

		#region IDisposable methods
		/// <summary>
		/// After disposal Entries returns null, so the object must not be used again.
		/// </summary>
		public new void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				m_nmapEntries.Clear();
				m_nmapEntries = null;
			}
			base.Dispose(disposing);
		}
		#endregion

		#region ICloneable methods
		public new object Clone()
		{
			NMAP nmapClone = (NMAP)base.Clone();
			nmapClone.m_nmapCount = this.m_nmapCount;
			// The clone gets its own list, but the NMAPEntry objects in it are shared with this
			// instance.
			nmapClone.m_nmapEntries = (NMAPEntryCollection)m_nmapEntries.Clone();
			return nmapClone;
		}
		#endregion

		#region IFileStats Members
		public bool IsDirty
		{
			get
			{
				return isDirty;
			}
			set
			{
				isDirty = value;
			}
		}

		public bool IsLoaded
		{
            get
			{
				return isLoaded;
			}
		}

		public bool IsNew
		{
			get
			{
				return isNew;
			}
			set
			{
				isNew = value;
			}
		}

		public bool IsCompressed
		{
			get
			{
				return isCompressed;
			}
			set
			{
				isCompressed = value;
			}
		}
		#endregion

		#region IRawData Members
		public override byte[] RawData
		{
			get
			{
				return rawData;
			}
			set
			{
				rawData = value;
				newRawData = true;
				isDirty = true;
			}
		}
		#endregion

		#region ILoadable Members
		public override void Load(string filename)
		{
			// Decode parses rawData, so it runs after base.Load, and OnLoaded is raised only after
			// the entries are filled.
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
			// Encode must run before the base write so rawData holds the current entries.
			// Bytes set by hand through RawData are written as they are.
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
			// Check there's something to decode
			if ( rawData != null && rawData.Length >= 4 )
			{
				BinaryReader br = new BinaryReader(new MemoryStream(rawData));
				// Example: bytes 02 00 00 00 at the start give a count of 2, and two entry records
				// are read after them; a count of zero or less reads none.
				Int32 count = m_nmapCount = br.ReadInt32();

				for ( int i = 0; i < count; ++i )
				{
					NMAPEntry nmapEntry = new NMAPEntry();
					nmapEntry.Load(br);
					m_nmapEntries.Add(nmapEntry);
				}
			}
			// Reset last because each Add above sets isDirty through entries_CountChanged.
			isDirty = false;
		}

		private void Encode()
		{
			MemoryStream ms = new MemoryStream();
			BinaryWriter bw = new BinaryWriter(ms);

			// Ensure collection is as small as poss
			m_nmapEntries.TrimToSize();
			m_nmapCount = m_nmapEntries.Count;

			// Write out the collection stats
			bw.Write(m_nmapCount);

			// Write out each found entry
			for (int i = 0; i < m_nmapEntries.Count; ++i)
				m_nmapEntries[i].Save(bw);

			// The layout is the 4-byte count followed by each entry's record in list order.
			rawData = ms.ToArray();
		}
	}
}
