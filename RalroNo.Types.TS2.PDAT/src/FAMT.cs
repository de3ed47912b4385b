/*
 * Reads and writes a binary family-ties record: an 8-byte header, then entries, each with a list
 * of ties to other sim IDs. FAMT.Decode parses rawData into the header and entry objects, and
 * Encode serializes them back to rawData before the base class saves it. Change events flow
 * upward, from tie collection to entry and from entry collection to FAMT. Along the way they keep
 * FAMTEntry.NumTies and FAMTHeader.Cnt equal to the live counts and mark the FAMT dirty.
 */
using System;
using System.Collections;
using System.IO;
using System.Resources;

namespace RalroNo.Types.TS2
{
	/// <summary>
	/// Typed list of entries that raises CountChanged after Add, Insert, Remove and Clear, so an
	/// owner can resync its stored count.
	/// </summary>
	public class FAMTEntryCollection: System.Collections.CollectionBase,ICloneable
	{
		internal event EventHandler CountChanged;
		internal event EventHandler ItemChanged;

		public FAMTEntryCollection()
		{
		}

		public FAMTEntry this[int index]
		{
			get { return List[index] as FAMTEntry; }
			set { List[index] = value; }
		}

		/// <summary>
		/// Raises CountChanged only after List.Add has stored the item, so handlers read the new
		/// Count.
		/// </summary>
		public int Add(FAMTEntry item)
		{
			int i = List.Add(item);
			OnCountChanged();
			return i;
		}

		public bool Contains(FAMTEntry item)
		{
			return List.Contains(item);
		}

		public int IndexOf(FAMTEntry item)
		{
			return List.IndexOf(item);
		}

		public void Insert(int index, FAMTEntry item)
		{
			List.Insert(index, item);
			OnCountChanged();
		}

		public void Remove(FAMTEntry item)
		{
			List.Remove(item);
			OnCountChanged();
		}

		protected override void OnClearComplete()
		{
			OnCountChanged();
		}

		/// <summary>
		/// CollectionBase calls this after removals made through its own RemoveAt as well as
		/// through Remove above, so those also reach CountChanged.
		/// </summary>
		protected override void OnRemoveComplete(int index, object value)
		{
			OnCountChanged();
		}

		public void TrimToSize()
		{
			InnerList.Capacity = InnerList.Count;
		}

		private void OnCountChanged()
		{
			if (CountChanged != null) CountChanged(this, null);
		}

		private void OnItemChanged()
		{
			if (ItemChanged != null) ItemChanged(this, null);
		}

		/// <summary>
		/// The copy holds the same FAMTEntry objects, not copies of them, and starts with no event
		/// handlers attached.
		/// </summary>
		public object Clone()
		{
			FAMTEntryCollection newColl = new FAMTEntryCollection();

			for (int i = 0; i < List.Count; i++)
				newColl.Add(this[i]);

			return newColl;
		}
	}

	/// <summary>
	/// Same pattern as FAMTEntryCollection, for ties.
	/// </summary>
	public class FAMTTieCollection: System.Collections.CollectionBase, ICloneable
	{
		internal event EventHandler CountChanged;
		internal event EventHandler ItemChanged;

		public FAMTTieCollection()
		{
		}

		public FAMTTie this[int index]
		{
			get { return List[index] as FAMTTie; }
			set { List[index] = value; }
		}

		public int Add(FAMTTie item)
		{
			int i = List.Add(item);
			OnCountChanged();
			return i;
		}

		public bool Contains(FAMTTie item)
		{
			return List.Contains(item);
		}

		public int IndexOf(FAMTTie item)
		{
			return List.IndexOf(item);
		}

		public void Insert(int index, FAMTTie item)
		{
			List.Insert(index, item);
			OnCountChanged();
		}

		public void Remove(FAMTTie item)
		{
			List.Remove(item);
			OnCountChanged();
		}

		protected override void OnClearComplete()
		{
			OnCountChanged();
		}

		protected override void OnRemoveComplete(int index, object value)
		{
			OnCountChanged();
		}

		public void TrimToSize()
		{
			InnerList.Capacity = InnerList.Count;
		}

		private void OnCountChanged()
		{
			if (CountChanged != null) CountChanged(this, null);
		}

		private void OnItemChanged()
		{
			if (ItemChanged != null) ItemChanged(this, null);
		}

		public object Clone()
		{
			FAMTTieCollection newColl = new FAMTTieCollection();

			for (int i = 0; i < List.Count; i++)
				newColl.Add(this[i]);

			return newColl;
		}
	}

	public class FAMTHeader
	{
		private uint m_Format;
		private int m_Cnt;

		public FAMTHeader()
		{
			m_Format = 0;
			m_Cnt = 0;
		}
		
		public uint Format
		{
			get { return m_Format; }
			set { m_Format = value; }
		}
		
		public int Cnt
		{
			get { return m_Cnt; }
			set { m_Cnt = value; }
		}

		/// <summary>
		/// Format and Cnt are read as two little-endian 4-byte values, which is why Decode needs at
		/// least 8 bytes.
		/// </summary>
		internal void Load(System.IO.BinaryReader br)
		{
			m_Format = br.ReadUInt32();
			m_Cnt = br.ReadInt32();
		}

		internal void Save(System.IO.BinaryWriter bw)
		{
			bw.Write(m_Format);
			bw.Write(m_Cnt);
		}
	}

	public class FAMTEntry
	{
		private ushort m_SimID;
		private uint m_Version;
		private int m_NumTies;
		private FAMTTieCollection m_Ties;

		/// <summary>
		/// Receives IsDirty whenever this entry's ties change, so parent must be non-null before
		/// any tie is added, including during Load.
		/// </summary>
		private FAMT m_parent;

		public FAMTEntry(FAMT parent)
		{
			m_SimID = 0;
			m_Version = 0;
			m_NumTies = 0;
			m_Ties = new FAMTTieCollection();
			m_Ties.CountChanged +=new EventHandler(ties_CountChanged);
			m_Ties.ItemChanged +=new EventHandler(ties_ItemChanged);
			
			m_parent = parent;
		}
		
		public ushort SimID
		{
			get { return m_SimID; }
			set { m_SimID = value; }
		}
			
		public uint Version
		{
			get { return m_Version; }
			set { m_Version = value; }
		}

		/// <summary>
		/// Read-only, so it can only follow Ties.Count through ties_CountChanged.
		/// </summary>
		public int NumTies
		{
			get { return m_NumTies; }
		}

		public FAMTTieCollection Ties
		{
			get { return m_Ties; }
		}

		internal void Load(System.IO.BinaryReader br)
		{
			m_SimID = br.ReadUInt16();
			m_Version = br.ReadUInt32();
			// The loop bound is cached in c because each m_Ties.Add below overwrites m_NumTies
			// with the running count.
			int c = m_NumTies = br.ReadInt32();

			for (int i = 0; i < c; i++)
			{
				FAMTTie item = new FAMTTie();
				item.Load(br);
				m_Ties.Add(item);
			}
		}

		internal void Save(System.IO.BinaryWriter bw)
		{
			bw.Write(m_SimID);
			bw.Write(m_Version);
			// m_NumTies equals Ties.Count after every change of count, because
			// ties_CountChanged recomputes it. An entry takes 10 bytes plus 6 per tie, so 3 ties
			// make 28 bytes.
			bw.Write(m_NumTies);
			m_Ties.TrimToSize();
			
			for (int i = 0; i < m_Ties.Count; i++)
				m_Ties[i].Save(bw);
		}

		/// <summary>
		/// Also runs during Load, so loading marks the parent dirty until FAMT.Decode resets it.
		/// </summary>
		private void ties_CountChanged(object sender, EventArgs e)
		{
			m_NumTies = m_Ties.Count;
			m_parent.IsDirty = true;
		}

		private void ties_ItemChanged(object sender, EventArgs e)
		{
			m_parent.IsDirty = true;
		}
	}

	/// <summary>
	/// One tie is 6 bytes on disk: a 4-byte Type, then a 2-byte SimID.
	/// </summary>
	public class FAMTTie
	{
		private uint m_Type;
		private ushort m_SimID;

		public FAMTTie()
		{
			m_Type = 0;
			m_SimID = 0;
		}

		public uint Type
		{
			get { return m_Type; }
			set { m_Type = value; }
		}
		
		public ushort SimID
		{
			get { return m_SimID; }
			set { m_SimID = value; }
		}

		internal void Load(System.IO.BinaryReader br)
		{
			m_Type = br.ReadUInt32();
			m_SimID = br.ReadUInt16();
		}

		internal void Save(System.IO.BinaryWriter bw)
		{
			bw.Write(m_Type);
			bw.Write(m_SimID);
		}
	}

	/// <summary>
	/// Family ties: an 8-byte FAMTHeader, then Header.Cnt FAMTEntry records.
	/// </summary>
	public class FAMT : RalroNo.DBPF.IO.Unknown
	{
		private FAMTHeader m_famtHeader;
		private FAMTEntryCollection m_famtEntries;

		public FAMT() : base()
		{
			m_famtHeader = new FAMTHeader();
			m_famtEntries = new FAMTEntryCollection();
			// Keeps Header.Cnt equal to Entries.Count, so Encode writes a count that matches the
			// entries that follow it.
			m_famtEntries.CountChanged += new EventHandler(entries_CountChanged);
			m_famtEntries.ItemChanged += new EventHandler(entries_ItemChanged);
		}

		public FAMTHeader Header
		{
			get { return m_famtHeader; }
		}

		public FAMTEntryCollection Entries
		{
			get { return m_famtEntries; }
		}

		private void entries_CountChanged(object sender, EventArgs e)
		{
			m_famtHeader.Cnt = m_famtEntries.Count;
			this.isDirty = true;
		}

		private void entries_ItemChanged(object sender, EventArgs e)
		{
			this.isDirty = true;
		}

		/// <summary>
		/// Load events are suppressed while the base class fills rawData and Decode builds the
		/// objects, then OnLoaded is raised once the objects are ready.
		/// </summary>
		public override void Load(string filename)
		{
			this.suppressLoadEvent = true;
			base.Load(filename);
			Decode();
			this.suppressLoadEvent = false;
			base.OnLoaded();
		}

		public override void Load(byte[] data)
		{
			this.suppressLoadEvent = true;
			base.Load(data);
			Decode();
			this.suppressLoadEvent = false;
			base.OnLoaded();
		}

		public override void Load(Stream stream, uint size)
		{
			this.suppressLoadEvent = true;
			base.Load(stream, size);
			Decode();
			this.suppressLoadEvent = false;
			base.OnLoaded();
		}

		/// <summary>
		/// Objects are re-encoded into rawData unless newRawData says rawData was replaced
		/// directly.
		/// </summary>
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

		private void Decode()
		{
			// Shorter data leaves the header and entries as they were.
			if ((rawData != null) && (rawData.Length >= 8))
			{
				BinaryReader br = new BinaryReader(new MemoryStream(rawData));

				m_famtHeader.Load(br);

				// Cached for the same reason as in FAMTEntry.Load: each Add fires
				// entries_CountChanged, which rewrites Header.Cnt to 1, 2, and so on.
				int cnt = m_famtHeader.Cnt;
				for (int i = 0; i < cnt; i++)
				{
					FAMTEntry entry = new FAMTEntry(this);
					entry.Load(br);
					m_famtEntries.Add(entry);
				}
				// Cleared because the Add calls above set isDirty, though nothing has been edited
				// yet.
				isDirty = false;
			}
		}

		/// <summary>
		/// With two entries holding 1 and 3 ties, the output is 8 + (10 + 6) + (10 + 18) = 52
		/// bytes. Neither TrimToSize call changes the bytes written.
		/// </summary>
		private void Encode()
		{
			MemoryStream ms = new MemoryStream();
			BinaryWriter bw = new BinaryWriter(ms);

			m_famtHeader.Save(bw);

			m_famtEntries.TrimToSize();
			for (int i = 0; i < m_famtEntries.Count; i++)
				m_famtEntries[i].Save(bw);

			rawData = ms.ToArray();
		}
	}
}
