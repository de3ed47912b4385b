/*
 * Holds one fixed 38-byte record of sector 1 and converts it to and from a stream: a byte, seven
 * floats, a byte, a float and a 32-bit integer. Each field has a public get/set property. Load and
 * Save walk the fields in the same order, so a saved entry reads back to the same values.
 */
using System;
using System.IO;

namespace RalroNo.Types.TS2
{
	/// <summary>
	/// TS2 Unknown U12 Sector 1 - Entry
	/// </summary>
	public class TSU12S1Entry
	{
		#region Attributes

		/// <summary>
		/// Offsets in the record are m_bunk1 at 0, m_funk1 to m_funk7 at 1 to 25, m_bunk2 at 29,
		/// m_funk8 at 30 and m_iunk1 at 34; there is no padding, so the floats sit at unaligned
		/// offsets.
		/// </summary>
		private byte m_bunk1;

		private float m_funk1;
		private float m_funk2;
		private float m_funk3;
		private float m_funk4;
		private float m_funk5;
		private float m_funk6;
		private float m_funk7;

		private byte m_bunk2;

		private float m_funk8;

		private Int32 m_iunk1;

		#endregion
		public TSU12S1Entry ()
		{
			m_bunk1 = 0;
			m_bunk2 = 0;

			m_funk1 = 0.0F;
			m_funk2 = 0.0F;
			m_funk3 = 0.0F;
			m_funk4 = 0.0F;
			m_funk5 = 0.0F;
			m_funk6 = 0.0F;
			m_funk7 = 0.0F;
			m_funk8 = 0.0F;

			m_iunk1 = 0;

		}

		#region attribute access
		public byte BUnk1
		{
			get { return m_bunk1; }
			set { m_bunk1 = value; }
		}

		public byte BUnk2
		{
			get { return m_bunk2; }
			set { m_bunk2 = value; }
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

		public float FUnk3
		{
			get { return m_funk3; }
			set { m_funk3 = value; }
		}

		public float FUnk4
		{
			get { return m_funk4; }
			set { m_funk4 = value; }
		}

		public float FUnk5
		{
			get { return m_funk5; }
			set { m_funk5 = value; }
		}


		public float FUnk6
		{
			get { return m_funk6; }
			set { m_funk6 = value; }
		}


		public float FUnk7
		{
			get { return m_funk7; }
			set { m_funk7 = value; }
		}


		public float FUnk8
		{
			get { return m_funk8; }
			set { m_funk8 = value; }
		}

		public Int32 IUnk1
		{
			get { return m_iunk1; }
			set { m_iunk1 = value; }
		}


		#endregion

		#region Loading/Saving

		/// <summary>
		/// Reads 1 + 28 + 1 + 4 + 4 = 38 bytes. A stream with fewer left throws
		/// EndOfStreamException after the fields read so far have already been overwritten.
		/// </summary>
		internal void Load (BinaryReader br)
		{
			m_bunk1 = br.ReadByte ();
			m_funk1 = br.ReadSingle ();
			m_funk2 = br.ReadSingle ();
			m_funk3 = br.ReadSingle ();
			m_funk4 = br.ReadSingle ();
			m_funk5 = br.ReadSingle ();
			m_funk6 = br.ReadSingle ();
			m_funk7 = br.ReadSingle ();
			m_bunk2 = br.ReadByte ();
			m_funk8 = br.ReadSingle ();
			m_iunk1 = br.ReadInt32 ();
		}

		internal void Save (BinaryWriter bw)
		{
			bw.Write (m_bunk1);
			bw.Write (m_funk1);
			bw.Write (m_funk2);
			bw.Write (m_funk3);
			bw.Write (m_funk4);
			bw.Write (m_funk5);
			bw.Write (m_funk6);
			bw.Write (m_funk7);
			bw.Write (m_bunk2);
			bw.Write (m_funk8);
			bw.Write (m_iunk1);
		}
		#endregion
	}
}
