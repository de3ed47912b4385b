using System;
using System.IO;

namespace RalroNo.Types.TS2
{
	#region Collection Classes
	/// <summary>
	/// Simple collection class used to store WFRWantRecord objects.
	/// Other data types are defined later on in this file.
	/// </summary>
	public class WFRWantRecordCollection:System.Collections.CollectionBase,ICloneable
	{
		/// <summary>
		/// Both events are raised with null EventArgs. CountChanged fires after Add, Insert and
		/// Remove.
		/// </summary>
		internal event EventHandler CountChanged;
		internal event EventHandler ItemChanged;

		/// <summary>
		/// Constructor.
		/// </summary>
		public WFRWantRecordCollection()
		{
		}

		#region Housekeeping
		/// <summary>
		/// Indexer method - lets the object be accessed like an array.
		/// </summary>
		public WFRWantRecord this[int index]
		{
			get{return (List[index] as WFRWantRecord);}
			set{List[index]=value; this.OnItemChanged();}
		}
		/// <summary>
		/// Add a record to the database.
		/// </summary>
		public int Add(WFRWantRecord item)
		{
			int ret = List.Add(item);
			this.OnCountChanged();
			return ret;
		}
		/// <summary>
		/// Does a specified record exist in the database?
		/// </summary>
		public bool Contains(WFRWantRecord item)
		{
			return List.Contains(item);
		}
		/// <summary>
		/// Return the record index of a specified database entry.
		/// </summary>
		public int IndexOf(WFRWantRecord item)
		{
			return List.IndexOf(item);
		}
		/// <summary>
		/// Explicit record insertion.
		/// </summary>
		public void Insert(int index,WFRWantRecord item)
		{
			List.Insert(index,item);
			this.OnCountChanged();
		}
		/// <summary>
		/// Remove a record from the database, using a direct comparison.
		/// </summary>
		public void Remove(WFRWantRecord item)
		{
			List.Remove(item);
			this.OnCountChanged();
		}

		protected override void OnClearComplete()
		{
			this.OnCountChanged();
		}

		protected override void OnRemoveComplete(int index, object value)
		{
			this.OnCountChanged();
		}
		/// <summary>
		/// Minimise the amount of space for this structure in memory.
		/// </summary>
		public void TrimToSize()
		{
			this.InnerList.Capacity=this.InnerList.Count;
		}

		private void OnCountChanged()
		{
			if (CountChanged != null) CountChanged(this,null);
		}
		private void OnItemChanged()
		{
			if (ItemChanged != null) ItemChanged(this,null);
		}

		/// <summary>
		/// Cloning method.
		/// </summary>
		public object Clone()
		{
			WFRWantRecordCollection rec = new WFRWantRecordCollection();
			// The new collection holds the same record objects, so editing a record through the
			// clone also changes it here.
			for (int i=0;i<this.List.Count;i++) rec.Add(this[i]);
			return rec;
		}
		#endregion
	}

	/// <summary>
	/// Simple collection class used to store WFRPreviousEntry objects.
	/// Other data types are defined later on in this file.
	/// </summary>
	public class WFRPreviousEntryCollection:System.Collections.CollectionBase,ICloneable
	{
		internal event EventHandler CountChanged;
		internal event EventHandler ItemChanged;

		/// <summary>
		/// Constructor.
		/// </summary>
		public WFRPreviousEntryCollection()
		{
		}

		#region Housekeeping
		/// <summary>
		/// Indexer method - lets the object be accessed like an array.
		/// </summary>
		public WFRPreviousEntry this[int index]
		{
			get{return (List[index] as WFRPreviousEntry);}
			set{List[index]=value; this.OnItemChanged();}
		}
		/// <summary>
		/// Add a record to the database.
		/// </summary>
		public int Add(WFRPreviousEntry item)
		{
			int ret = List.Add(item);
			this.OnCountChanged();
			return ret;
		}
		/// <summary>
		/// Does a specified record exist in the database?
		/// </summary>
		public bool Contains(WFRPreviousEntry item)
		{
			return List.Contains(item);
		}
		/// <summary>
		/// Return the record index of a specified database entry.
		/// </summary>
		public int IndexOf(WFRPreviousEntry item)
		{
			return List.IndexOf(item);
		}
		/// <summary>
		/// Explicit record insertion.
		/// </summary>
		public void Insert(int index,WFRPreviousEntry item)
		{
			List.Insert(index,item);
			this.OnCountChanged();
		}
		/// <summary>
		/// Remove a record from the database, using a direct comparison.
		/// </summary>
		public void Remove(WFRPreviousEntry item)
		{
			List.Remove(item);
			this.OnCountChanged();
		}

		protected override void OnClearComplete()
		{
			this.OnCountChanged();
		}

		protected override void OnRemoveComplete(int index, object value)
		{
			this.OnCountChanged();
		}
		/// <summary>
		/// Minimise the amount of space for this structure in memory.
		/// </summary>
		public void TrimToSize()
		{
			this.InnerList.Capacity=this.InnerList.Count;
		}

		private void OnCountChanged()
		{
			if (CountChanged != null) CountChanged(this,null);
		}
		private void OnItemChanged()
		{
			if (ItemChanged != null) ItemChanged(this,null);
		}

		/// <summary>
		/// Cloning method.
		/// </summary>
		public object Clone()
		{
			WFRPreviousEntryCollection rec = new WFRPreviousEntryCollection();
			for (int i=0;i<this.List.Count;i++) rec.Add(this[i]);
			return rec;
		}
		#endregion
	}
	#endregion

	/// <summary>
	/// Storage object for one previous want entry.
	/// </summary>
	public class WFRPreviousEntry
	{
		//members
		private uint m_WantID;
		private int m_Cnt;
		private WFRWantRecordCollection m_WantRecord;

		/// <summary>
		/// Constructor.
		/// </summary>
		public WFRPreviousEntry()
		{
			//set defaults
			m_WantID = 0;
			m_Cnt = 0;
			m_WantRecord = new WFRWantRecordCollection();
		}

		#region Properties
		/// <summary>
		/// Property - Want ID number.
		/// </summary>
		public uint WantID
		{
			get{return m_WantID;}
			set {m_WantID = value;}
		}
		/// <summary>
		/// Property - Record counter.
		/// </summary>
		public int Cnt
		{
			get{return m_Cnt;}
			set {m_Cnt = value;}
		}
		/// <summary>
		/// Want records.
		/// </summary>
		public WFRWantRecordCollection WantRecord
		{
			get{return m_WantRecord;}
		}
		#endregion

		#region File IO
		internal void Load(BinaryReader br,int ver)
		{
			//load values from file stream
			m_WantID=br.ReadUInt32();
			m_Cnt=br.ReadInt32();
			// Records are added to the existing collection, so Load should run on a fresh entry. A
			// count of zero or less reads no records.
			for(int i=0;i<m_Cnt;i++)
			{
				WFRWantRecord want = new WFRWantRecord();
				want.Load(br,ver);
				m_WantRecord.Add(want);
			}
		}

		internal void Save(BinaryWriter bw,int ver)
		{
			//save values to file stream
			bw.Write(m_WantID);
			// Load reads this many records back, so Cnt is set from WantRecord.Count before it is
			// written.
			m_Cnt = m_WantRecord.Count;
			bw.Write(m_Cnt);
			// Capacity is set to Count before writing. This does not change what gets written.
			m_WantRecord.TrimToSize();
			for (int i = 0;i<m_WantRecord.Count;i++)
			{
				m_WantRecord[i].Save(bw, ver);
			}
		}
		#endregion
	}

	/// <summary>
	/// Storage object for one want record.
	/// </summary>
	public class WFRWantRecord
	{
		//members
		private int m_Version;
		private short m_SimID;
		private uint m_WantID;
		private byte m_ObjType;
		private uint m_WantParam;
		private short m_CompletionParam;
		private int m_Timestamp;
		private int m_AspirationPoints;
		private int m_InfluencePts;
		private byte m_Weight;

		/// <summary>
		/// Constructor.
		/// </summary>
		public WFRWantRecord()
		{
			//set defaults
			m_Version=0;
			m_SimID=0;
			m_WantID=0;
			m_ObjType=0;
			m_WantParam=0;
			m_CompletionParam=0;
			m_Timestamp=0;
			m_AspirationPoints=0;
			m_InfluencePts=0;
			m_Weight=0;
		}

		#region Properties
		/// <summary>
		/// Property - Version.
		/// </summary>
		public int Version
		{
			get{return m_Version;}
			set {m_Version = value;}
		}
		/// <summary>
		/// Property - SimID.
		/// </summary>
		public short SimID
		{
			get{return m_SimID;}
			set {m_SimID = value;}
		}
		/// <summary>
		/// Property - Want ID number.
		/// </summary>
		public uint WantID
		{
			get{return m_WantID;}
			set {m_WantID = value;}
		}
		/// <summary>
		/// Property - Object type.
		/// </summary>
		public byte ObjType
		{
			get{return m_ObjType;}
			set {m_ObjType = value;}
		}
		/// <summary>
		/// Property - Want paramater.
		/// </summary>
		public uint WantParam
		{
			get{return m_WantParam;}
			set {m_WantParam = value;}
		}
		/// <summary>
		/// Property - Completion Parameter.
		/// </summary>
		public short CompletionParam
		{
			get{return m_CompletionParam;}
			set {m_CompletionParam = value;}
		}
		/// <summary>
		/// Property - Timestamp.
		/// </summary>
		public int Timestamp
		{
			get{return m_Timestamp;}
			set {m_Timestamp = value;}
		}
		/// <summary>
		/// Property - Aspiration points.
		/// </summary>
		public int AspirationPoints
		{
			get{return m_AspirationPoints;}
			set {m_AspirationPoints = value;}
		}
		/// <summary>
		/// Property - Influence points.
		/// </summary>
		public int InfluencePts
		{
			get{return m_InfluencePts;}
			set {m_InfluencePts = value;}
		}
		/// <summary>
		/// Property - Weight/Priority.
		/// </summary>
		public byte Weight
		{
			get{return m_Weight;}
			set {m_Weight = value;}
		}
		#endregion

		#region File IO
		/// <summary>
		/// Fields are read in a fixed order that Save mirrors exactly. Change both together.
		/// </summary>
		internal void Load(BinaryReader br,int ver)
		{
			//load values from file stream
			m_Version=br.ReadInt32();
			m_SimID=br.ReadInt16();
			m_WantID=br.ReadUInt32();
			m_ObjType=br.ReadByte();
			// ObjType decides how wide WantParam is in the stream: type 0 has none, types 1 and 4
			// two bytes, types 2, 3 and 5 four bytes. Save must use the same widths, or every
			// later field is read at the wrong offset.
			switch (m_ObjType)
			{
				case 0:
					break;
				case 1:
					// This checks the record's own Version from the stream, not the ver argument.
					// A type 1 record below version 8 stores no parameter and keeps WantParam at
					// 0.
					if (m_Version>=8)
						m_WantParam=(uint)br.ReadInt16();
					break;
				case 4:
					// The signed read sign-extends, so 0xFFFF gives -1 and then 4294967295. Save
					// casts back to short and writes 0xFFFF again.
					m_WantParam=(uint)br.ReadInt16();
					break;
				case 2:
				case 3:
				case 5:
					m_WantParam=br.ReadUInt32();
					break;
				// An unknown type stops the load partway through the record, because the parameter
				// width can't be known.
				default:
					throw new NotSupportedException("Invalid Object Type detected.");
			}
			m_CompletionParam=br.ReadInt16();
			m_Timestamp=br.ReadInt32();
			m_AspirationPoints=br.ReadInt32();
			// InfluencePts exists only when the caller's ver is 5 or more. Otherwise it keeps its
			// default of 0.
			if (ver>=5) m_InfluencePts=br.ReadInt32();
			m_Weight=br.ReadByte();
		}

		/// <summary>
		/// Writes the fields in the same order and with the same ObjType and version rules as Load,
		/// so a loaded record saves back byte for byte.
		/// </summary>
		internal void Save(BinaryWriter bw,int ver)
		{
			//save values to file stream
			bw.Write(m_Version);
			bw.Write(m_SimID);
			bw.Write(m_WantID);
			bw.Write(m_ObjType);
			switch (m_ObjType)
			{
				case 0:
					break;
				case 1:
					// Only the low 16 bits are written, so a WantParam above 65535 does not come
					// back the same after a save and load.
					if (m_Version>=8) bw.Write((short)m_WantParam);
					break;
				case 4:
					bw.Write((short)m_WantParam);
					break;
				case 2:
				case 3:
				case 5:
					bw.Write(m_WantParam);
					break;
				default:
					throw new NotSupportedException("Invalid Object Type detected.");
			}
			bw.Write(m_CompletionParam);
			bw.Write(m_Timestamp);
			bw.Write(m_AspirationPoints);
			if (ver>=5) bw.Write(m_InfluencePts);
			bw.Write(m_Weight);
		}
		#endregion
	}
}
