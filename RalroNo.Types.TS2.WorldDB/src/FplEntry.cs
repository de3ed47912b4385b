/*
 * Holds one fixed-size record of four values and reads or writes it with a BinaryReader or
 * BinaryWriter in one fixed order: an Int32, two Singles and a UInt32, 16 bytes in all.
 */
using System.IO;

namespace RalroNo.Types.TS2.WorldDB
{
	public class FPLEntry
	{
		int			m_Unk1;
		float		m_Unk2;
		float		m_Unk3;
		uint		m_Unk4;

		public FPLEntry()
		{
			m_Unk1					= 0;
			m_Unk2					= 0;
			m_Unk3					= 0;
			m_Unk4					= 0;
		}

		public int Unk1
		{
			get { return m_Unk1; }
			set { m_Unk1 = value; }
		}

		public float Unk2
		{
			get { return m_Unk2; }
			set { m_Unk2 = value; }
		}

		public float Unk3
		{
			get { return m_Unk3; }
			set { m_Unk3 = value; }
		}

		public uint Unk4
		{
			get { return m_Unk4; }
			set { m_Unk4 = value; }
		}

		#region Basic IoTypeHandler Methods
		// Actual Load/Save code
		internal void Load(BinaryReader br)
		{
			// read n all
			m_Unk1 = br.ReadInt32();
			// Save must write the fields in this same order, or a saved record will not load back.
			m_Unk2 = br.ReadSingle();
			m_Unk3 = br.ReadSingle();
			m_Unk4 = br.ReadUInt32();
		}

		internal void Save(BinaryWriter bw)
		{
			// write n all
			bw.Write(m_Unk1);
			bw.Write(m_Unk2);
			bw.Write(m_Unk3);
			bw.Write(m_Unk4);
		}
#endregion
	}
}
