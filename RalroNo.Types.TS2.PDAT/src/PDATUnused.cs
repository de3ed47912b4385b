using System;

namespace RalroNo.Types.TS2
{
  /// <summary>
  /// Represents an unused Sim's "PDAT Block" from THE SIMS 2 data sub-systems.
  /// </summary>
  /// <remarks>
  /// Not sure what the "PDAT Block" can be, so it is just used internally.
  /// </remarks>

  public class PDATUnused
  {
    /// <summary>
    /// Nothing is signed while the other six fields are unsigned. All seven are 16-bit, 14 bytes
    /// together.
    /// </summary>
    public Int16 Nothing;
    public UInt16 SkinColor;
    public UInt16 Private;
    public UInt16 Unused;
    public UInt16 GeneticsData1;
    public UInt16 GeneticsData2;
    public UInt16 GeneticsData3;

    /// <summary>
    /// Creates a new <see cref="PDATUnused"/> struct.
    /// </summary>
    public PDATUnused()
    {
      Nothing = 0;
      SkinColor = 0;
      Private = 0;
      Unused = 0;
      GeneticsData1 = 0;
      GeneticsData2 = 0;
      GeneticsData3 = 0;
    }

  }
}
