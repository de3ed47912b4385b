/*
 * Reads and writes a run of fixed-size fields, then a length-prefixed texture string, then one
 * trailing byte, with Load and Save using the same order. The fixed part is three uint32 values
 * and a float (16 bytes) plus one byte, 17 bytes in all. An empty texture adds only a zero Int32
 * and the final byte, 22 bytes in total. Save takes the length prefix from Texture itself, so
 * TextureLen only mirrors the last read or write.
 */
using System.Text;
using System.IO;

namespace RalroNo.Types.TS2
{
  public class LDEFFooter
  {
    #region Attributes

    private uint m_IUnk1;
    private uint m_IUnk2;
    private float m_FUnk;
    private uint m_IUnk3;
    private byte m_BUnk1;
    private int m_TextureLen;
    private string m_Texture;
    private byte m_BUnk2;

    #endregion

    #region Method

    public LDEFFooter()
    {
      this.m_IUnk1 = 0;
      this.m_IUnk2 = 0;
      this.m_FUnk = 0;
      this.m_IUnk3 = 0;
      this.m_BUnk1 = 0;
      this.m_TextureLen = 0;
      this.m_Texture = "";
      this.m_BUnk2 = 0;
    }

    #endregion

    #region Properties

    public uint IUnk1
    {
      get { return this.m_IUnk1; }
      set { this.m_IUnk1 = value; }
    }

    public uint IUnk2
    {
      get { return this.m_IUnk2; }
      set { this.m_IUnk2 = value; }
    }

    public float FUnk
    {
      get { return this.m_FUnk; }
      set { this.m_FUnk = value; }
    }

    public uint IUnk3
    {
      get { return this.m_IUnk3; }
      set { this.m_IUnk3 = value; }
    }

    public byte BUnk1
    {
      get { return this.m_BUnk1; }
      set { this.m_BUnk1 = value; }
    }

    public int TextureLen
    {
      get { return this.m_TextureLen; }
      set { this.m_TextureLen = value; }
    }

    public string Texture
    {
      get { return this.m_Texture; }
      set { this.m_Texture = value; }
    }

    public byte BUnk2
    {
      get { return this.m_BUnk2; }
      set { this.m_BUnk2 = value; }
    }

    #endregion

    #region Internal Stuff

    internal void Load(BinaryReader br)
    {
      this.m_IUnk1 = br.ReadUInt32();
      this.m_IUnk2 = br.ReadUInt32();
      this.m_FUnk = br.ReadSingle();
      this.m_IUnk3 = br.ReadUInt32();
      this.m_BUnk1 = br.ReadByte();
      this.m_TextureLen = br.ReadInt32();
      // Appends to the current Texture, so Load expects a fresh object whose Texture is still
      // empty; each ReadChar takes one character in the reader's encoding, which is one byte for
      // ASCII text.
      for (int i = 0; i < this.m_TextureLen; i++)
      {
        this.m_Texture += br.ReadChar();
      }

      this.m_BUnk2 = br.ReadByte();
    }

    internal void Save(BinaryWriter bw)
    {
      bw.Write(this.m_IUnk1);
      bw.Write(this.m_IUnk2);
      bw.Write(this.m_FUnk);
      bw.Write(this.m_IUnk3);
      bw.Write(this.m_BUnk1);
      // Replaces any TextureLen the caller set so the prefix always equals the character count;
      // Texture must not be null here.
      this.m_TextureLen = this.m_Texture.Length;
      bw.Write(this.m_TextureLen);
      if (this.m_TextureLen != 0)
      {
        bw.Write(Encoding.ASCII.GetBytes(this.m_Texture));
      }
      bw.Write(this.m_BUnk2);
    }

    #endregion
  }
}
