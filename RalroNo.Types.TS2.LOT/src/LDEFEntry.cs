/*
 * Holds a single float that Load reads and Save writes at the stream's current position, so each
 * entry takes exactly four bytes in the binary layout.
 */
using System.IO;

namespace RalroNo.Types.TS2
{
  public class LDEFEntry
  {
    #region Attributes

    private float m_FUnk;

    #endregion

    #region Method

    public LDEFEntry()
    {
      this.m_FUnk = 0;
    }

    #endregion

    #region Properties

    public float FUnk
    {
      get { return this.m_FUnk; }
      set { this.m_FUnk = value; }
    }

    #endregion

    #region Internal Stuff

    internal void Load(BinaryReader br)
    {
      this.m_FUnk = br.ReadSingle();
    }

    internal void Save(BinaryWriter bw)
    {
      bw.Write(this.m_FUnk);
    }

    #endregion
  }
}
