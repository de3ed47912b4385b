/*
 * Holds one 124-byte record of sector 2 and converts it to and from a stream: a byte, seven
 * floats, a byte, twenty floats, a byte, a 32-bit integer, two 16-bit integers, another 32-bit
 * integer and a final byte. Load and Save list the fields in one shared order with no padding.
 * Each Write overload is picked by the field's type, so every field keeps its width. The order in
 * the two methods must stay identical, or saved data would load into the wrong fields.
 */
using System;
using System.IO;

namespace RalroNo.Types.TS2
{
	/// <summary>
	/// TS2 Unknown U12 Sector 2 - Entry
	/// </summary>
	public class TSU12S2Entry
	{
		#region Attributes

		/// <summary>
		/// m_bunk1 sits at offset 0 and m_funk1 to m_funk7 at offsets 1 to 25. Because the single
		/// bytes sit between the float runs with no padding, m_bunk2 lands at offset 29 and the
		/// next float starts at 30.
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

		/// <summary>
		/// m_funk8 through m_funk27 form one unbroken run of 20 floats at offsets 30 to 109; the
		/// blank lines group them in fours only in the source.
		/// </summary>
		private float m_funk8;
		private float m_funk9;
		private float m_funk10;
		private float m_funk11;

		private float m_funk12;
		private float m_funk13;
		private float m_funk14;
		private float m_funk15;

		private float m_funk16;
		private float m_funk17;
		private float m_funk18;
		private float m_funk19;

		private float m_funk20;
		private float m_funk21;
		private float m_funk22;
		private float m_funk23;

		private float m_funk24;
		private float m_funk25;
		private float m_funk26;
		private float m_funk27;

		/// <summary>
		/// m_bunk3 at offset 110 starts the integer tail: m_iunk1 at 111, m_wunk1 and m_wunk2 at
		/// 115 and 117, m_iunk2 at 119, and m_bunk4 at 123, ending the record at 124.
		/// </summary>
		private byte m_bunk3;

		private Int32 m_iunk1;

		private Int16 m_wunk1;
		private Int16 m_wunk2;

		private Int32 m_iunk2;

		private byte m_bunk4;

		#endregion
		/// <summary>
		/// Every field starts at zero, so saving a new entry writes 124 zero bytes.
		/// </summary>
		public TSU12S2Entry ()
		{
			m_bunk1 = 0;
			m_bunk2 = 0;
			m_bunk3 = 0;
			m_bunk4 = 0;

			m_funk1 = 0.0F;
			m_funk2 = 0.0F;
			m_funk3 = 0.0F;
			m_funk4 = 0.0F;
			m_funk5 = 0.0F;
			m_funk6 = 0.0F;
			m_funk7 = 0.0F;
			m_funk8 = 0.0F;
			m_funk9 = 0.0F;
			m_funk10 = 0.0F;
			m_funk11 = 0.0F;
			m_funk12 = 0.0F;
			m_funk13 = 0.0F;
			m_funk14 = 0.0F;
			m_funk15 = 0.0F;
			m_funk16 = 0.0F;
			m_funk17 = 0.0F;
			m_funk18 = 0.0F;
			m_funk19 = 0.0F;
			m_funk20 = 0.0F;
			m_funk21 = 0.0F;
			m_funk22 = 0.0F;
			m_funk23 = 0.0F;
			m_funk24 = 0.0F;
			m_funk25 = 0.0F;
			m_funk26 = 0.0F;
			m_funk27 = 0.0F;

			m_iunk1 = 0;
			m_iunk2 = 0;

			m_wunk1 = 0;
			m_wunk2 = 0;
		}

		#region attribute access

		/// <summary>
		/// Every accessor of this entry is private, so code outside the class can neither read nor
		/// change these values; they pass only through Load and Save.
		/// </summary>
		private byte BUnk1
		{
			get { return m_bunk1; }
			set { m_bunk1 = value; }
		}
		private byte BUnk2
		{
			get { return m_bunk2; }
			set { m_bunk2 = value; }
		}
		private byte BUnk3
		{
			get { return m_bunk3; }
			set { m_bunk3 = value; }
		}
		private byte BUnk4
		{
			get { return m_bunk4; }
			set { m_bunk4 = value; }
		}
		private Int16 WUnk1
		{
			get { return m_wunk1; }
			set { m_wunk1 = value; }
		}
		private Int16 WUnk2
		{
			get { return m_wunk2; }
			set { m_wunk2 = value; }
		}
		private Int32 IUnk1
		{
			get { return m_iunk1; }
			set { m_iunk1 = value; }
		}
		private Int32 IUnk2
		{
			get { return m_iunk2; }
			set { m_iunk2 = value; }
		}
		private float FUnk1
		{
			get { return m_funk1; }
			set { m_funk1 = value; }
		}

		private float FUnk2
		{
			get { return m_funk2; }
			set { m_funk2 = value; }
		}

		private float FUnk3
		{
			get { return m_funk3; }
			set { m_funk3 = value; }
		}

		private float FUnk4
		{
			get { return m_funk4; }
			set { m_funk4 = value; }
		}

		private float FUnk5
		{
			get { return m_funk5; }
			set { m_funk5 = value; }
		}


		private float FUnk6
		{
			get { return m_funk6; }
			set { m_funk6 = value; }
		}


		private float FUnk7
		{
			get { return m_funk7; }
			set { m_funk7 = value; }
		}


		private float FUnk8
		{
			get { return m_funk8; }
			set { m_funk8 = value; }
		}

		private float FUnk9
		{
			get { return m_funk9; }
			set { m_funk9 = value; }
		}
		private float FUnk10
		{
			get { return m_funk10; }
			set { m_funk10 = value; }
		}
		private float FUnk11
		{
			get { return m_funk11; }
			set { m_funk11 = value; }
		}
		private float FUnk12
		{
			get { return m_funk12; }
			set { m_funk12 = value; }
		}
		private float FUnk13
		{
			get { return m_funk13; }
			set { m_funk13 = value; }
		}
		private float FUnk14
		{
			get { return m_funk14; }
			set { m_funk14 = value; }
		}
		private float FUnk15
		{
			get { return m_funk15; }
			set { m_funk15 = value; }
		}
		private float FUnk16
		{
			get { return m_funk16; }
			set { m_funk16 = value; }
		}
		private float FUnk17
		{
			get { return m_funk17; }
			set { m_funk17 = value; }
		}
		private float FUnk18
		{
			get { return m_funk18; }
			set { m_funk18 = value; }
		}
		private float FUnk19
		{
			get { return m_funk19; }
			set { m_funk19 = value; }
		}
		private float FUnk20
		{
			get { return m_funk20; }
			set { m_funk20 = value; }
		}
		private float FUnk21
		{
			get { return m_funk21; }
			set { m_funk21 = value; }
		}
		private float FUnk22
		{
			get { return m_funk22; }
			set { m_funk22 = value; }
		}
		private float FUnk23
		{
			get { return m_funk23; }
			set { m_funk23 = value; }
		}
		private float FUnk24
		{
			get { return m_funk24; }
			set { m_funk24 = value; }
		}
		private float FUnk25
		{
			get { return m_funk25; }
			set { m_funk25 = value; }
		}
		private float FUnk26
		{
			get { return m_funk26; }
			set { m_funk26 = value; }
		}
		private float FUnk27
		{
			get { return m_funk27; }
			set { m_funk27 = value; }
		}




		#endregion

		#region Loading/Saving

		/// <summary>
		/// Reads exactly 1 + 28 + 1 + 80 + 1 + 4 + 2 + 2 + 4 + 1 = 124 bytes, little-endian as
		/// BinaryReader reads. If the stream ends early it throws EndOfStreamException, with the
		/// fields read before that point already replaced.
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
			m_funk9 = br.ReadSingle ();
			m_funk10 = br.ReadSingle ();
			m_funk11 = br.ReadSingle ();
			m_funk12 = br.ReadSingle ();
			m_funk13 = br.ReadSingle ();
			m_funk14 = br.ReadSingle ();
			m_funk15 = br.ReadSingle ();
			m_funk16 = br.ReadSingle ();
			m_funk17 = br.ReadSingle ();
			m_funk18 = br.ReadSingle ();
			m_funk19 = br.ReadSingle ();
			m_funk20 = br.ReadSingle ();
			m_funk21 = br.ReadSingle ();
			m_funk22 = br.ReadSingle ();
			m_funk23 = br.ReadSingle ();
			m_funk24 = br.ReadSingle ();
			m_funk25 = br.ReadSingle ();
			m_funk26 = br.ReadSingle ();
			m_funk27 = br.ReadSingle ();
			m_bunk3 = br.ReadByte ();
			m_iunk1 = br.ReadInt32 ();
			m_wunk1 = br.ReadInt16 ();
			m_wunk2 = br.ReadInt16 ();
			m_iunk2 = br.ReadInt32 ();
			m_bunk4 = br.ReadByte ();
		}

		/// <summary>
		/// Writes the same 124 bytes in the same order. The Int16 and byte fields go through their
		/// own Write overloads, so they stay two and one bytes wide rather than widening to four.
		/// </summary>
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
			bw.Write (m_funk9);
			bw.Write (m_funk10);
			bw.Write (m_funk11);
			bw.Write (m_funk12);
			bw.Write (m_funk13);
			bw.Write (m_funk14);
			bw.Write (m_funk15);
			bw.Write (m_funk16);
			bw.Write (m_funk17);
			bw.Write (m_funk18);
			bw.Write (m_funk19);
			bw.Write (m_funk20);
			bw.Write (m_funk21);
			bw.Write (m_funk22);
			bw.Write (m_funk23);
			bw.Write (m_funk24);
			bw.Write (m_funk25);
			bw.Write (m_funk26);
			bw.Write (m_funk27);
			bw.Write (m_bunk3);
			bw.Write (m_iunk1);
			bw.Write (m_wunk1);
			bw.Write (m_wunk2);
			bw.Write (m_iunk2);
			bw.Write (m_bunk4);
		}
		#endregion
	}
}
