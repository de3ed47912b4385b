/*
 * Holds one 12-byte record, a 32-bit integer and then two 32-bit floats, written back in the order
 * they are read.
 */
using System.IO;

namespace RalroNo.Types.TS2
{
	public class TSU6SubEntry
	{
		public TSU6SubEntry()
		{
			// clear all the values out to 0
			m_iunk1 = 0;
			m_funk1 = 0;
			m_funk2 = 0;
		}

		private int m_iunk1;
		private float m_funk1;
		private float m_funk2;

		public int IUnk1
		{
			get { return m_iunk1; }
			set { m_iunk1 = value; }
		}

		public float FUnk1
		{
			get { return m_funk1; }
			set { m_funk1 = value; }
		}

		public float FUnk2
		{
			get { return m_funk2; }
			set { m_funk2 = value; }
		}

		/// <summary>
		/// Advances the reader by exactly 12 bytes, leaving it at the start of whatever follows.
		/// </summary>
		internal void Load(BinaryReader br)
		{
			// 1 integer, 2 floats
			m_iunk1 = br.ReadInt32();
			m_funk1 = br.ReadSingle();
			m_funk2 = br.ReadSingle();
		}

		internal void Save(BinaryWriter bw)
		{
			// 1 integer, 2 floats
			bw.Write(m_iunk1);
			bw.Write(m_funk1);
			bw.Write(m_funk2);
		}
	}
}
