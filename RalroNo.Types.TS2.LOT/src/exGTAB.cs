/*
 * Reads and writes a 16-byte header of three unsigned 32-bit values and a signed 32-bit Cnt, plus
 * 8-byte entries of two unsigned values, all in field order through BinaryReader and BinaryWriter.
 * GTABEntryCollection stores the entries on top of CollectionBase and raises CountChanged after
 * its typed Add, Insert and Remove.
 */
using System;
using System.IO;
using System.Collections;

namespace RalroNo.Types.TS2
{
	#region GTABEntryCollection

	public class GTABEntryCollection : CollectionBase, ICloneable
	{
		public GTABEntryCollection()
		{
		}

		public GTABEntry this[int index]
		{
			get
			{
				// The as cast yields null rather than throwing when something other than a
				// GTABEntry was stored through the untyped IList interface.
				return base.List[index] as GTABEntry;
			}
			set
			{
				base.List[index] = value;
			}
		}

		public int Add(GTABEntry item)
		{
			int ret;
			ret = base.List.Add(item);
			OnCountChanged();
			return ret;
		}

		public bool Contains(GTABEntry item)
		{
			return base.List.Contains(item);
		}

		public int IndexOf(GTABEntry item)
		{
			return base.List.IndexOf(item);
		}

		public void Insert(int index,GTABEntry item)
		{
			base.List.Insert(index,item);
			OnCountChanged();
		}

		public void Remove(GTABEntry item)
		{
			base.List.Remove(item);
			OnCountChanged();
		}
	
		public void TrimToSize()
		{
			// Shrinks the backing ArrayList's capacity to its current count.
			this.InnerList.Capacity = this.InnerList.Count;
		}

		internal event System.EventHandler CountChanged;
		private void OnCountChanged()
		{
			if(CountChanged != null)
				CountChanged(this,null);
		}

		internal event System.EventHandler ItemChanged;
		private void OnItemChanged()
		{
			if(ItemChanged != null)
				ItemChanged(this,null);
		}

		#region ICloneable Members

		/// <summary>
		/// Shallow copy: the same GTABEntry objects are added to a new collection, whose
		/// CountChanged has no subscribers yet.
		/// </summary>
		public object Clone()
		{
			GTABEntryCollection ret = new GTABEntryCollection();
			for(int x=0;x<List.Count;x++)
				ret.Add(this[x]);
			return ret;
		}

		#endregion
	}
	
	#endregion

	#region GTABHeader

	public class GTABHeader
	{		
		private uint m_TypeHandler;
		public uint TypeHandler
		{
			get
			{return m_TypeHandler;}
			set
			{m_TypeHandler = value;}
		}
        
		private uint m_ClassHandler;
		public uint ClassHandler
		{
			get
			{return m_ClassHandler;}
			set
			{m_ClassHandler = value;}
		}
        
		private uint m_Subclass;
		public uint Subclass
		{
			get
			{return m_Subclass;}
			set
			{m_Subclass = value;}
		}

		/// <summary>
		/// Save writes Cnt exactly as stored; nothing here recomputes it from a collection, unlike
		/// the string length prefixes in the DESC saves.
		/// </summary>
		private int m_Cnt;
		public int Cnt
		{
			get
			{return m_Cnt;}
			set
			{m_Cnt = value;}
		}

		public GTABHeader()
		{
			m_TypeHandler = 0;
			m_ClassHandler = 0;
			m_Subclass = 0;
			m_Cnt = 0;
		}
		
		internal void Load(BinaryReader br)
		{
			m_TypeHandler = br.ReadUInt32();
			m_ClassHandler = br.ReadUInt32();
			m_Subclass = br.ReadUInt32();
			m_Cnt = br.ReadInt32();		
		}

		internal void Save(BinaryWriter bw)
		{
			bw.Write(m_TypeHandler);
			bw.Write(m_ClassHandler);
			bw.Write(m_Subclass);
			bw.Write(m_Cnt);
		}
	}

	#endregion

	#region GTABEntry

	/// <summary>
	/// Eight bytes: Unk1 then Unk2, read and written in that order.
	/// </summary>
	public class GTABEntry
	{
		private uint m_Unk1;
		public uint Unk1
		{
			get
			{return m_Unk1;}
			set
			{m_Unk1 = value;}
		}
        
		private uint m_Unk2;
		public uint Unk2
		{
			get
			{return m_Unk2;}
			set
			{m_Unk2 = value;}
		}

		public GTABEntry()
		{
			m_Unk1 = 0;
			m_Unk2 = 0;
		}

		
		internal void Load(BinaryReader br)
		{
			m_Unk1 = br.ReadUInt32();
			m_Unk2 = br.ReadUInt32();		
		}

		internal void Save(BinaryWriter bw)
		{
			bw.Write(m_Unk1);
			bw.Write(m_Unk2);
		}
	}

	#endregion

}
