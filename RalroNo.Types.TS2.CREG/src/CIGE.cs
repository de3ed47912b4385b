/*
 * Holds a resource made of a 32-bit version, an entry count and a list of CIGEEntry records, and
 * converts it between raw bytes and fields. Load has the base class fill rawData and then Decode
 * parses it. Save rebuilds rawData with Encode, unless RawData was assigned directly, and then
 * hands off to the base saver. The entry collection's events keep the cached count in step and
 * mark the object dirty on Add, Insert and Remove. Decode infers whether entries carry a resource
 * id, and Encode reuses that choice.
 */
using System;
using System.IO;
using RalroNo.DBPF;
using RalroNo.DBPF.IO;

namespace RalroNo.Types.TS2
{
	public class CIGE : Unknown, IFileStats, IDisposable, ICloneable
	{
		private UInt32							m_cigeVersion;
		private Int32							m_cigeNumEntries;
		private CIGEEntryCollection		m_cigeEntries;
		/// <summary>
		/// Set only by Decode from the per-entry byte size. A new object keeps false, so Encode
		/// writes entries without resource ids until a file that has them is loaded.
		/// </summary>
		private bool							m_cigeHasRID;


		public CIGE()
		{
			m_cigeVersion = 0;
			m_cigeNumEntries = 0;

			m_cigeEntries = new CIGEEntryCollection();
			// Collection edits reach this object only through these handlers, which refresh the
			// cached count and set isDirty.
			m_cigeEntries.CountChanged +=new EventHandler(entries_CountChanged);
			m_cigeEntries.ItemChanged  +=new EventHandler(entries_ItemChanged);
			m_cigeHasRID = false;
		}

		public uint Version
		{
			get
			{
				return m_cigeVersion;
			}
			set
			{
				m_cigeVersion = value;
				isDirty = true;
			}
		}

		public CIGEEntryCollection Entries
		{
			get
			{
				return m_cigeEntries;
			}
		}

		private void entries_CountChanged(object sender, EventArgs e)
		{
			m_cigeNumEntries = m_cigeEntries.Count;
			isDirty = true;
		}

		private void entries_ItemChanged(object sender, EventArgs e)
		{
			isDirty = true;
		}

		public new void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing) 
			{
				m_cigeEntries.Clear();
				m_cigeEntries = null;
			}
			base.Dispose (disposing);
		}

		public new object Clone()
		{
			CIGE newObj = (CIGE)base.Clone();
			newObj.m_cigeVersion = m_cigeVersion;
			newObj.m_cigeNumEntries = m_cigeNumEntries;
			newObj.m_cigeEntries = (CIGEEntryCollection)m_cigeEntries.Clone();
			newObj.m_cigeHasRID = m_cigeHasRID;
			return newObj;
		}

		public new bool IsDirty
		{
			get{return isDirty;}
			set{isDirty = value;}
		}

		public new bool IsLoaded
		{
			get{return isLoaded;}
		}

		public new bool IsNew
		{
			get{return isNew;}
			set{isNew = value;}
		}

		public new bool IsCompressed
		{
			get{return isCompressed;}
			set{isCompressed = value;}
		}

		public override byte [] RawData
		{
			get {return rawData;}
			set
			{
				rawData = value;
				newRawData = true;
				isDirty = true;
			}
		}

		public override void Load(string filename)
		{
			suppressLoadEvent = true;
			base.Load(filename);
			Decode();
			suppressLoadEvent = false;
			// OnLoaded is raised here, after Decode and with suppressLoadEvent cleared, so
			// listeners see the parsed fields rather than only raw bytes.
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

		public override void Load(System.IO.Stream stream, uint size)
		{
			suppressLoadEvent = true;
			base.Load(stream,size);
			Decode();
			suppressLoadEvent = false;
			base.OnLoaded();
		}

		public override void Save(string filename)
		{
			// Encode must run first so rawData holds the current fields before the base save runs.
			// Bytes set by hand through RawData are written as they are.
			if (!newRawData)
				Encode();
			base.Save (filename);
		}

		public override byte[] Save()
		{
			if (!newRawData)
				Encode();
			byte[] data = base.Save();
			base.OnSaved();
			return data;
		}

		public override void Save(System.IO.Stream stream)
		{
			if (!newRawData)
				Encode();
			base.Save (stream);
		}

		private void Decode()
		{
			if(rawData != null)
			{			
				BinaryReader br = new BinaryReader(new MemoryStream(rawData));
				//First four bytes specify file version
				m_cigeVersion = br.ReadUInt32();
				//Next four bytes specify the number of entries.
				int tmpNumEntries = m_cigeNumEntries = br.ReadInt32();
				//Discern the presence of resource ids based on size
				int entrySize = (m_cigeNumEntries != 0) ? ((rawData.Length - 8) / m_cigeNumEntries) : 0;
				// Example: two entries in 216 bytes give (216 - 8) / 2 = 104, which selects the
				// layout with resource ids. Any other quotient, or a count of zero (entrySize 0),
				// selects the layout without them.
				if(entrySize == 104) m_cigeHasRID = true;
				else m_cigeHasRID = false;

				// Clearing first makes a reload replace the entries rather than append to them.
				// Each Add then fires CountChanged, which resyncs m_cigeNumEntries.
				m_cigeEntries.Clear();
				for(int i=0;i<tmpNumEntries;i++)
				{
					CIGEEntry newEntry = new CIGEEntry();
					newEntry.Load(br, m_cigeHasRID);
					m_cigeEntries.Add(newEntry);
				}
			}
			// Also reached when rawData is null, which leaves the earlier field values in place
			// but still reports the object clean.
			isDirty = false;
		}

		private void Encode()
		{
			MemoryStream ms = new MemoryStream();
			BinaryWriter bw = new BinaryWriter(ms);

			bw.Write(m_cigeVersion);
			// The count written comes from the live collection, so any Add, Insert or Remove since
			// the last decode is reflected in the header.
			m_cigeEntries.TrimToSize();
			m_cigeNumEntries = m_cigeEntries.Count;
			bw.Write(m_cigeNumEntries);
			for(int i=0; i<m_cigeEntries.Count; i++)
				m_cigeEntries[i].Save(bw, m_cigeHasRID);
			rawData = ms.ToArray();
		}
	}
}
