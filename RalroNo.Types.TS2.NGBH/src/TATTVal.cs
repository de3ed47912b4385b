/*
 * Wraps one unsigned 16-bit value, read and written as two bytes with no version or count, so the
 * values in a TATTEntry sit back to back.
 */
using System.IO;

namespace RalroNo.Types.TS2
{
	/// <summary>
	/// Summary description for TATTVal.
	/// </summary>
	public class TATTVal
	{
		private ushort m_WUnk;

		public TATTVal()
		{
			m_WUnk = 0;
		}

		public ushort WUnk
		{
			get{return m_WUnk;}
			set{m_WUnk = value;}
		}
	
	
		//////
		// misc
		/////
		
		internal void Load(System.IO.BinaryReader br)
		{
			m_WUnk		= br.ReadUInt16();
		}

		internal void Save(System.IO.BinaryWriter bw)
		{
			bw.Write(m_WUnk);
		}
	}
}
