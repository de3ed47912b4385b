/*
 * Reads and writes one record: a GUID, a signed count, then that many two-byte TATTVal items. Cnt
 * follows Values.Count through the CountChanged handler and is set again in Save, so the count
 * written always matches the values written after it.
 */
using System;
using System.IO;

namespace RalroNo.Types.TS2
{
	/// <summary>
	/// Summary description for TATTEntry.
	/// </summary>
	public class TATTEntry
	{
		private uint m_GUID;
		private int m_Cnt;
		private TATTValCollection m_Values;

		public TATTEntry()
		{
			m_GUID		= 0;
			m_Cnt		= 0;
			m_Values	= new TATTValCollection();
			// Whenever the collection raises CountChanged, Cnt is reset to Values.Count.
			m_Values.CountChanged	+= new EventHandler(vals_CountChanged);
			m_Values.ItemChanged	+= new EventHandler(vals_ItemChanged);
		}

		public uint GUID
		{
			get{return m_GUID;}
			set{m_GUID = value;}
		}

		public int Cnt
		{
			get{return m_Cnt;}
			set{m_Cnt = value;}
		}

		public TATTValCollection Values
		{
			get	{ return m_Values;}
		}
	
	
		//////
		// misc
		/////
		
		internal void Load(System.IO.BinaryReader br)
		{
			m_GUID		= br.ReadUInt32();
			m_Cnt		= br.ReadInt32();
			
			// The loop bound is copied to a local because the CountChanged handler rewrites m_Cnt
			// if Add raises that event. For example, with Cnt 3 the loop still runs three times.
			int cnt		= m_Cnt;
			for(int i=0;i<cnt;i++)
			{
				TATTVal tv	= new TATTVal();
				tv.Load(br);
				m_Values.Add(tv);
			}
		}

		internal void Save(System.IO.BinaryWriter bw)
		{
			bw.Write(m_GUID);
			// Cnt is refreshed from Values.Count, so the written count matches the values that follow.
			m_Cnt		= m_Values.Count;
			bw.Write(m_Cnt);

			m_Values.TrimToSize();
			for(int i=0;i<m_Values.Count;i++)
				m_Values[i].Save(bw);
		}

		private void vals_CountChanged(object sender, EventArgs e)
		{
			m_Cnt		= m_Values.Count;
		}

		private void vals_ItemChanged(object sender, EventArgs e)
		{
			// Do Nothing
		}
	}
}
