/*
 * Holds a binary record made of three lists of want records, a list of previous entries and a few
 * integer fields. Load has the base fill rawData, then Decode parses it into the fields. Save runs
 * Encode to rebuild rawData from the fields, unless raw bytes were set by hand, and then lets the
 * base write. Each collection reports changes through events that keep the stored counts in step
 * and mark the object dirty. Records below version 5 lack the lifetime wants and four integer
 * fields, and both directions skip them alike.
 */
using System;
using System.IO;
using System.Collections;
using RalroNo.DBPF;
using RalroNo.DBPF.IO;

namespace RalroNo.Types.TS2
{
	/// <summary>
	/// Want/Fears Data (WFR)
	/// </summary>
	public class WFR : RalroNo.DBPF.IO.Unknown, IDisposable, ICloneable, IFileStats, IRawData, ILoadable, ISavable
	{
		#region Private variables (properties)
		private int					m_wfrVersion;
		/// <summary>
		/// Encode writes these count fields rather than the collections' Count, so each must equal
		/// its collection's size; the CountChanged handlers below keep them equal.
		/// </summary>
		private int					m_wfrLifeWantsCount;
		private WFRWantRecordCollection m_wfrLifetimeWants;
		private int					m_wfrCurrWantsMax;
		private int					m_wfrCurrWantsCount;
		private WFRWantRecordCollection m_wfrCurrWants;
		private int					m_wfrCurrFearsMax;
		private int					m_wfrCurrFearsCount;
		private WFRWantRecordCollection m_wfrCurrFears;
		private int					m_wfrUnknown;
		private int					m_wfrPrevEntryHead;
		private uint				m_wfrMaxTimestamp;
		private int					m_wfrPreviousCount;
		private WFRPreviousEntryCollection m_wfrPreviousEntries;
		/// <summary>
		/// Bytes left after the last previous entry, stored one per element so Encode can append
		/// them unchanged and carry data this class does not parse through a round trip.
		/// </summary>
		private ArrayList				m_wfrGarbage;
        #endregion

		#region Constructor

		/// <summary>
		/// A default constructor
		/// </summary>
		public WFR()
		{
			m_wfrVersion		= 0;
			m_wfrLifeWantsCount = 0;
			m_wfrLifetimeWants  = new WFRWantRecordCollection();
			m_wfrCurrWantsMax	= 0;
			m_wfrCurrWantsCount	= 0;
			m_wfrCurrWants		= new WFRWantRecordCollection();
			m_wfrCurrFearsMax	= 0;
			m_wfrCurrFearsCount	= 0;
			m_wfrCurrFears		= new WFRWantRecordCollection();
			m_wfrUnknown		= 0;
			m_wfrPrevEntryHead  = 0;
			m_wfrMaxTimestamp   = 0;
			m_wfrPreviousCount  = 0;
			m_wfrPreviousEntries= new WFRPreviousEntryCollection();
			m_wfrGarbage		= new ArrayList();
			// Hooking all four collections here means a later add, remove or item edit updates the
			// matching count field and the dirty flag.
			m_wfrLifetimeWants.CountChanged += new EventHandler(lifeWants_CountChanged);
			m_wfrLifetimeWants.ItemChanged += new EventHandler(lifeWants_ItemChanged);
			m_wfrCurrWants.CountChanged += new EventHandler(currWants_CountChanged);
			m_wfrCurrWants.ItemChanged += new EventHandler(currWants_ItemChanged);
			m_wfrCurrFears.CountChanged += new EventHandler(currFears_CountChanged);
			m_wfrCurrFears.ItemChanged += new EventHandler(currFears_ItemChanged);
			m_wfrPreviousEntries.CountChanged += new EventHandler(prevEntries_CountChanged);
			m_wfrPreviousEntries.ItemChanged += new EventHandler(prevEntries_ItemChanged);
		}
		#endregion
													 
		#region Accessor methods
		
		public int Version
		{ 
			get {return m_wfrVersion;}
		}
		public WFRWantRecordCollection LifetimeWants
		{
			get {return m_wfrLifetimeWants;}
		}
		public int CurrWantsMax
		{
			get {return m_wfrCurrWantsMax;}
		}
		public WFRWantRecordCollection CurrWants
		{
			get {return m_wfrCurrWants;}
		}
		public int CurrFearsMax
		{
			get {return m_wfrCurrFearsMax;}
		}
		public WFRWantRecordCollection CurrFears
		{
			get {return m_wfrCurrFears;}
		}
		public int EP1Unknown
		{
			get {return m_wfrUnknown;}
		}
		public uint MaxTimestamp
		{
			get {return m_wfrMaxTimestamp;}
			// Setting the timestamp marks the object dirty; the other scalar fields have no
			// setters and change only through Decode.
			set {m_wfrMaxTimestamp = value; isDirty = true;}
		}
		public WFRPreviousEntryCollection PreviousEntries
		{
			get {return m_wfrPreviousEntries;}
		}

		#endregion

		#region Event handling methods
		/// <summary>
		/// Count handlers copy the new Count into the field Encode writes; item handlers only mark
		/// the object dirty.
		/// </summary>
		private void lifeWants_CountChanged(object sender, EventArgs e)
		{m_wfrLifeWantsCount = m_wfrLifetimeWants.Count; isDirty = true;}
		private void lifeWants_ItemChanged(object sender, EventArgs e)
		{isDirty = true;}
		private void currWants_CountChanged(object sender, EventArgs e)
		{m_wfrCurrWantsCount = m_wfrCurrWants.Count; isDirty = true;}
		private void currWants_ItemChanged(object sender, EventArgs e)
		{isDirty = true;}
		private void currFears_CountChanged(object sender, EventArgs e)
		{m_wfrCurrFearsCount = m_wfrCurrFears.Count; isDirty = true;}
		private void currFears_ItemChanged(object sender, EventArgs e)
		{isDirty = true;}
		private void prevEntries_CountChanged(object sender, EventArgs e)
		{m_wfrPreviousCount = m_wfrPreviousEntries.Count; isDirty = true;}
		private void prevEntries_ItemChanged(object sender, EventArgs e)
		{isDirty = true;}
		#endregion

		#region Implementation of IDisposable
		/// <summary>
		/// Standard Dispose method for any IDisposeable implemenetation. 
		/// Any non-managed code should be dereferenced here.
		/// </summary>
		public void Dispose()
		{
			// Do *not* change this code. Put cleanup code in Dispose(bool disposing) below.
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		/// <summary>
		/// After disposing, the four collection fields are null, so their accessors return null and
		/// Encode would throw.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// dispose of managed resources here
				m_wfrLifetimeWants.Clear();
				m_wfrLifetimeWants = null;
				m_wfrCurrWants.Clear();
				m_wfrCurrWants = null;
				m_wfrCurrFears.Clear();
				m_wfrCurrFears = null;
				m_wfrPreviousEntries.Clear();
				m_wfrPreviousEntries = null;
			}
			//dispose unmanaged resources
			base.Dispose(disposing);
		}
		#endregion
								   
		#region ICloneable Members
		
		public object Clone()
		{
			// The three want lists and the previous entries are duplicated through their own
			// Clone, and the integer fields are copied across.
			WFR newWFR = (WFR)base.Clone();
			newWFR.m_wfrVersion			= m_wfrVersion;
			newWFR.m_wfrLifeWantsCount	= m_wfrLifeWantsCount;
			newWFR.m_wfrLifetimeWants	= (WFRWantRecordCollection)m_wfrLifetimeWants.Clone();
			newWFR.m_wfrCurrWantsMax	= m_wfrCurrWantsMax;
			newWFR.m_wfrCurrWantsCount	= m_wfrCurrWantsCount;
			newWFR.m_wfrCurrWants		= (WFRWantRecordCollection)m_wfrCurrWants.Clone();
			newWFR.m_wfrCurrFearsMax	= m_wfrCurrFearsMax;
			newWFR.m_wfrCurrFearsCount	= m_wfrCurrFearsCount;
			newWFR.m_wfrCurrFears		= (WFRWantRecordCollection)m_wfrCurrFears.Clone();
			newWFR.m_wfrPrevEntryHead	= m_wfrPrevEntryHead;
			newWFR.m_wfrMaxTimestamp	= m_wfrMaxTimestamp;
			newWFR.m_wfrPreviousCount	= m_wfrPreviousCount;
			newWFR.m_wfrPreviousEntries = (WFRPreviousEntryCollection)m_wfrPreviousEntries.Clone();
			newWFR.m_wfrGarbage			= m_wfrGarbage;
			return newWFR;
		}
		#endregion
		 
		#region Unknown members

		public new bool IsDirty
		{
			get {return isDirty;}
			// The getter reads the protected field, but the setter goes through the base property,
			// so whatever that property does on set still applies.
			set {base.IsDirty = value;}
		}
		public new bool IsLoaded
		{
			get {return isLoaded;}
		}
		public new bool IsNew
		{
			get {return isNew;}
			set {isNew = value;}
		}
		public new bool IsCompressed
		{
			get {return isCompressed;}
			set {isCompressed = value;}
		}

		public override byte[] RawData
        {
            get { return rawData; }
            // Setting newRawData makes every Save overload skip Encode and write these bytes as
            // given, even if fields change afterwards.
            set { rawData = value; newRawData = true; isDirty = true; }
        }

		/// <summary>
		/// The load event is held back while the base reads the bytes and Decode runs, and is
		/// raised once the fields are filled; the other two Load overloads follow the same order.
		/// </summary>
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
		public override void Save(string filename)
		{
			// Encode runs first so that rawData holds the current fields before the base writes it
			// out.
			// Bytes set by hand through RawData are written as they are.
			if (!newRawData)
				Encode();
			base.Save(filename);
		}
		public override byte[] Save()
		{
			if (!newRawData)
				Encode();
			// The saved notification is raised below, after the base has written, so the base's
			// own one is suppressed.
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

		#region Private methods

		private void Decode()
		{
			// 24 bytes is six 4-byte integers, the smallest version 4 record: version, current
			// wants count, fears count, head, timestamp and previous count, with all counts zero.
			// Null or shorter data leaves every field as it was.
			if (rawData != null && rawData.Length >= 24)
			{
				MemoryStream stream = new MemoryStream(rawData);
				BinaryReader reader = new BinaryReader(stream);
				int count = 0;
				m_wfrVersion = reader.ReadInt32();
				// Only version 5 and later carry the lifetime wants list and the current wants
				// maximum; a version 4 record goes straight from the version to the current wants
				// count.
				if (m_wfrVersion >= 5)
				{
					count = m_wfrLifeWantsCount = reader.ReadInt32();
					for (int i=0; i<count; i++)
					{
						WFRWantRecord wr = new WFRWantRecord();
						wr.Load(reader, m_wfrVersion);
						m_wfrLifetimeWants.Add(wr);
					}	
					m_wfrCurrWantsMax = reader.ReadInt32();
				}
				count = m_wfrCurrWantsCount = reader.ReadInt32();
				for (int i=0; i<count; i++)
				{
					WFRWantRecord wr = new WFRWantRecord();
					wr.Load(reader, m_wfrVersion);
					m_wfrCurrWants.Add(wr);
				}
				// From version 5 on, a maximum precedes the fears count and an extra integer
				// follows the fears list.
				if (m_wfrVersion >= 5) m_wfrCurrFearsMax = reader.ReadInt32();
				count = m_wfrCurrFearsCount= reader.ReadInt32();
				for (int i=0; i<count; i++)
				{
					WFRWantRecord wr = new WFRWantRecord();
					wr.Load(reader, m_wfrVersion);
					m_wfrCurrFears.Add(wr);
				}
				if (m_wfrVersion >= 5) m_wfrUnknown = reader.ReadInt32();
				m_wfrPrevEntryHead = reader.ReadInt32();
				m_wfrMaxTimestamp  = reader.ReadUInt32();
				count = m_wfrPreviousCount = reader.ReadInt32();
				for (int i=0; i<count; i++)
				{
					WFRPreviousEntry pe = new WFRPreviousEntry();
					pe.Load(reader, m_wfrVersion);
					m_wfrPreviousEntries.Add(pe);
				}
				
				// Whatever remains after the parsed fields is kept byte by byte; if the record
				// ends exactly after the last previous entry, the list stays empty.
				while (reader.BaseStream.Position < reader.BaseStream.Length)
					m_wfrGarbage.Add(reader.ReadByte());

				// Adding items above can run the CountChanged handlers, which set isDirty; it is
				// cleared here so a freshly decoded object reads as unchanged.
				isDirty = false;
			}
		}

		/// <summary>
		/// Writes the fields in the same order and under the same version tests as Decode. For
		/// example, a version 4 record with two current wants and nothing else encodes as the
		/// version, 2, the two records, 0, head, timestamp and 0.
		/// </summary>
		private void Encode()
		{
			MemoryStream stream = new MemoryStream();
			BinaryWriter writer = new BinaryWriter(stream);
			writer.Write(m_wfrVersion);
			if (m_wfrVersion >= 5)
			{
				writer.Write(m_wfrLifeWantsCount);
				m_wfrLifetimeWants.TrimToSize();
				for (int i=0; i<m_wfrLifetimeWants.Count; i++)
					m_wfrLifetimeWants[i].Save(writer, m_wfrVersion);
				writer.Write(m_wfrCurrWantsMax);
			}
			writer.Write(m_wfrCurrWantsCount);
			m_wfrCurrWants.TrimToSize();
			for (int i=0; i<m_wfrCurrWants.Count; i++)
				m_wfrCurrWants[i].Save(writer, m_wfrVersion);
			if (m_wfrVersion >= 5) writer.Write(m_wfrCurrFearsMax);
			writer.Write(m_wfrCurrFearsCount);
			m_wfrCurrFears.TrimToSize();
			for (int i=0; i<m_wfrCurrFears.Count; i++)
				m_wfrCurrFears[i].Save(writer, m_wfrVersion);
			if (m_wfrVersion >= 5) writer.Write(m_wfrUnknown);
			writer.Write(m_wfrPrevEntryHead);
			writer.Write(m_wfrMaxTimestamp);
			writer.Write(m_wfrPreviousCount);
			m_wfrPreviousEntries.TrimToSize();
			for (int i=0; i<m_wfrPreviousEntries.Count; i++)
				m_wfrPreviousEntries[i].Save(writer, m_wfrVersion);
			// The trailing bytes kept by Decode go last, after the previous entries, so they end
			// up where they were read from.
			byte[] remaining = new byte[m_wfrGarbage.Count];
			m_wfrGarbage.CopyTo(remaining);
			writer.Write(remaining);
			rawData = stream.ToArray();
		}

		#endregion
	}
}
