using System;

namespace RalroNo.Types.TS2
{
  /// <summary>
  /// Represents a Sim's "Aspiration Block" from THE SIMS 2 data sub-systems.
  /// </summary>

  public class PDATAspiration
  {
    /// <summary>
    /// Part of a data payload, consult the documentation for STR# 090001
    /// 
    /// Used in Activity Desire evaluation :
    ///  - AspirationID
    /// </summary>
    public UInt16 ID;
    // 0x29 | Golden Showcase | Short Value

    /// <summary>
    /// 
    /// Used in Activity Desire evaluation :
    ///  - AspirationMemoryBonus
    /// </summary>
    public UInt16 MemoryScore;
    // 0x47 | Pts. at last purchase | Short Value

    /// <summary>
    /// The current aspiration score of the Sim.
    /// </summary>
    public Int16 Score;
    // 0x71 | Long-Term Score | Short Value

    /// <summary>
    /// How much reward points are left to be given out on the current score threshold. 
    /// </summary>
    public UInt16 RewardPts;
    // 0x95 | Pts. to next level | Short Value

    public UInt16 Level;

    /// <summary>
    /// The amount of mood boost the Sim has based on their aspiration score.
    /// </summary>
    /// <remarks>
    /// USalways based on the sim's tree. If they change lifetimes, this is reset.
    /// </remarks>
    public UInt16 MoodBooster;


    /// <summary>
    /// Creates a new <see cref="PDATAspiration"/> struct.
    /// </summary>
    public PDATAspiration()
    {
      ID =0;
      MemoryScore =0;
      // Score is the only signed field in this block, so it can hold a negative aspiration score
      // down to -32768. The other fields are unsigned.
      Score =0;
      RewardPts =0;
      // Level is not derived from Score here, so changing Score alone leaves Level unchanged.
      Level =0;
      MoodBooster =0;
    }
  }
}
