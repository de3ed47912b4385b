/*
 * Reads and writes a run of PMAPRef records, passing the version number on to each record to
 * decide its size; Refs holds the records.
 */
using System;
using System.IO;

namespace RalroNo.Types.TS2
{
	/// <summary>
	/// Summary description for PMAPEntry.
	/// </summary>
	public class PMAPEntry
	{
		private PMAPRefCollection m_Refs;


		public PMAPEntry()
		{
			m_Refs		= new PMAPRefCollection();
		}

		public PMAPRefCollection Refs
		{
			get	{ return m_Refs;}
		}
	
	
		//////
		// misc
		/////
		
		internal void Load(System.IO.BinaryReader br, UInt32 ver)
		{
			// Load always reads nine records and appends them without clearing Refs, so a second
			// Load on the same object leaves eighteen.
			for(int i=0;i<9;i++)
			{
				PMAPRef ent = new PMAPRef();
				ent.Load(br, ver);
				m_Refs.Add(ent);
			}
		}

		internal void Save(System.IO.BinaryWriter bw, UInt32 ver)
		{
			m_Refs.TrimToSize();
			// No count comes before the records, and Load reads nine back, so the output reads
			// back the same way only when Refs holds nine.
			for(int i=0;i<m_Refs.Count;i++)
				m_Refs[i].Save(bw, ver);
		}
	}
}
