/*
 * Serializes a header of fixed-size fields followed by two length-prefixed name strings, and Load
 * and Save walk the same order: two uint16, two int32 lot dimensions, three bytes, one uint32,
 * then Name1 and Name2. The fixed part is 2+2+4+4+1+1+1+4 = 19 bytes. Each name is an Int32
 * character count followed by one ASCII byte per character. For example, Name1 "Lot" with an empty
 * Name2 gives 19 + 4 + 3 + 4 = 30 bytes.
 */
using System.Text;
using System.IO;

namespace RalroNo.Types.TS2
{
  public class LDEFHeader
  {
    #region Attributes

    private ushort m_WUnk1;
    private ushort m_WUnk2;
    private int m_LotWidth;
    private int m_LotDepth;
    private byte m_LotType;
    private byte m_BUnk1;
    private byte m_BUnk2;
    private uint m_IUnk;
    private int m_Name1Len;
    private string m_Name1;
    private int m_Name2Len;
    private string m_Name2;

    #endregion

    #region Method

    public LDEFHeader()
    {
      this.m_WUnk1 = 0;
      this.m_WUnk2 = 0;
      this.m_LotWidth = 0;
      this.m_LotDepth = 0;
      this.m_LotType = 0;
      this.m_BUnk1 = 0;
      this.m_BUnk2 = 0;
      this.m_IUnk = 0;
      this.m_Name1Len = 0;
      this.m_Name1 = "";
      this.m_Name2Len = 0;
      this.m_Name2 = "";
    }

    #endregion

    #region Properties

    public ushort WUnk1
    {
      get { return this.m_WUnk1; }
      set { this.m_WUnk1 = value; }
    }

    public ushort WUnk2
    {
      get { return this.m_WUnk2; }
      set { this.m_WUnk2 = value; }
    }

    public int LotWidth
    {
      get { return this.m_LotWidth; }
      set { this.m_LotWidth = value; }
    }

    public int LotDepth
    {
      get { return this.m_LotDepth; }
      set { this.m_LotDepth = value; }
    }

    public byte LotType
    {
      get { return this.m_LotType; }
      set { this.m_LotType = value; }
    }

    public byte BUnk1
    {
      get { return this.m_BUnk1; }
      set { this.m_BUnk1 = value; }
    }

    public byte BUnk2
    {
      get { return this.m_BUnk2; }
      set { this.m_BUnk2 = value; }
    }

    public uint IUnk
    {
      get { return this.m_IUnk; }
      set { this.m_IUnk = value; }
    }

    public int Name1Len
    {
      get { return this.m_Name1Len; }
      set { this.m_Name1Len = value; }
    }

    public string Name1
    {
      get { return this.m_Name1; }
      set { this.m_Name1 = value; }
    }

    public int Name2Len
    {
      get { return this.m_Name2Len; }
      set { this.m_Name2Len = value; }
    }

    public string Name2
    {
      get { return this.m_Name2; }
      set { this.m_Name2 = value; }
    }

    #endregion

    #region Internal Stuff

    internal void Load(BinaryReader br)
    {
      this.m_WUnk1 = br.ReadUInt16();
      this.m_WUnk2 = br.ReadUInt16();
      this.m_LotWidth = br.ReadInt32();
      this.m_LotDepth = br.ReadInt32();
      this.m_LotType = br.ReadByte();
      this.m_BUnk1 = br.ReadByte();
      this.m_BUnk2 = br.ReadByte();
      this.m_IUnk = br.ReadUInt32();
      this.m_Name1Len = br.ReadInt32();
      // Concatenates onto the existing Name1, so loading expects a freshly built header whose
      // names are still empty; a zero or negative count reads no characters.
      for (int i = 0; i < this.m_Name1Len; i++)
      {
        this.m_Name1 += br.ReadChar();
      }

      // Name2's prefix starts right after Name1's last character, so a Name1 count that doesn't
      // match the data shifts this read and every later one.
      this.m_Name2Len = br.ReadInt32();
      for (int i = 0; i < this.m_Name2Len; i++)
      {
        this.m_Name2 += br.ReadChar();
      }
    }

    internal void Save(BinaryWriter bw)
    {
      bw.Write(this.m_WUnk1);
      bw.Write(this.m_WUnk2);
      bw.Write(this.m_LotWidth);
      bw.Write(this.m_LotDepth);
      bw.Write(this.m_LotType);
      bw.Write(this.m_BUnk1);
      bw.Write(this.m_BUnk2);
      bw.Write(this.m_IUnk);

      // Replaces the stored Name1Len with the real length before writing, so a value set through
      // Name1Len has no effect on save; Name1 must not be null.
      this.m_Name1Len = this.m_Name1.Length;
      bw.Write(this.m_Name1Len);
      if (this.m_Name1Len != 0)
      {
        // When the length is zero, only the four-byte zero prefix is written, which Load reads
        // back as an empty name.
        bw.Write(Encoding.ASCII.GetBytes(this.m_Name1));
      }

      this.m_Name2Len = this.m_Name2.Length;
      bw.Write(this.m_Name2Len);
      if (this.m_Name2Len != 0)
      {
        bw.Write(Encoding.ASCII.GetBytes(this.m_Name2));
      }
    }

    #endregion
  }
}
