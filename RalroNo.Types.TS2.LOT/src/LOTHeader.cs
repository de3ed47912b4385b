/*
 * Reads and writes a header of fixed-width fields in one order shared by Load and Save: an Int16
 * version, two Int32 values, three single bytes and a final Int32. Nothing in it is
 * length-prefixed, so every header takes exactly 2 + 4 + 4 + 1 + 1 + 1 + 4 = 17 bytes.
 */
using System;
using System.IO;

namespace RalroNo.Types.TS2
{
  public class LOTHeader
  {
    #region Attributes

    private short m_Version;
    private int m_Unk1;
    private int m_Unk2;
    private byte m_LotType;
    private byte m_Unk3;
    private byte m_Unk4;
    private int m_Unk5;

    #endregion

    #region Method

    public LOTHeader()
    {
      this.m_Version = 0;
      this.m_Unk1 = 0;
      this.m_Unk2 = 0;
      this.m_LotType = 0;
      this.m_Unk3 = 0;
      this.m_Unk4 = 0;
      this.m_Unk5 = 0;
    }

    #endregion

    #region Properties

    public short Version
    {
      get { return this.m_Version; }
      set { this.m_Version = value; }
    }

    public int Unk1
    {
      get { return this.m_Unk1; }
      set { this.m_Unk1 = value; }
    }

    public int Unk2
    {
      get { return this.m_Unk2; }
      set { this.m_Unk2 = value; }
    }

    public byte LotType
    {
      get { return this.m_LotType; }
      set { this.m_LotType = value; }
    }

    public byte Unk3
    {
      get { return this.m_Unk3; }
      set { this.m_Unk3 = value; }
    }

    public byte Unk4
    {
      get { return this.m_Unk4; }
      set { this.m_Unk4 = value; }
    }

    public int Unk5
    {
      get { return this.m_Unk5; }
      set { this.m_Unk5 = value; }
    }

    #endregion

    #region Internal Stuff

    internal void Load(BinaryReader br)
		{
            m_Version = br.ReadInt16();
            m_Unk1 = br.ReadInt32();
            m_Unk2 = br.ReadInt32();
            m_LotType = br.ReadByte();
            m_Unk3 = br.ReadByte();
            m_Unk4 = br.ReadByte();
            m_Unk5 = br.ReadInt32();
		}
		
		internal void Save(BinaryWriter bw)
		{
			// Each Write overload is chosen by the field's declared type, so the short writes two
			// bytes and each byte field writes one. Changing a field's type changes the layout and
			// no longer matches data written with the old one.
			bw.Write(this.m_Version);
			bw.Write(this.m_Unk1);
			bw.Write(this.m_Unk2);
			bw.Write(this.m_LotType);
			bw.Write(this.m_Unk3);
			bw.Write(this.m_Unk4);
			bw.Write(this.m_Unk5);
		}
		
		#endregion
	}
}
