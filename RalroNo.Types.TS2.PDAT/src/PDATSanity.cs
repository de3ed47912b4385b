using System;

namespace RalroNo.Types.TS2
{
  /// <summary>
  /// Represents a Sim's "Sanity Block" from THE SIMS 2 data sub-systems.
  /// </summary>

  public class PDATSanity
  {
    /// <summary>
    /// The amount of "hue" shifting applied to the Sim sprite on the left of the UI.
    /// </summary>
    /// <remarks>
    /// Boasts an unknown use in UserData, but is relatively easy to track from a Script POV.
    /// Used mostly in conjunction with other EP1 params.
    /// </remarks>
    public UInt16 BalanceLeft;
    /// <summary>
    /// The amount of "hue" shifting applied to the Sim sprite on the right of the UI.
    /// </summary>
    /// <remarks>
    /// Boasts an unknown use in UserData, but is relatively easy to track from a Script POV.
    /// Used mostly in conjunction with other EP1 params.
    /// </remarks>
    public UInt16 BalanceRight;

    /// <summary>
    /// The Index which marks the different categories of personality-memories.
    /// </summary>
    /// <remarks>
    /// Associated usage: (Dec 11 2007) XnView HEX
    /// PDATSanity[TimeOutPDATSanity] is the memory used to track both
    /// PersonalityIndex and MoodIndex.  
    /// Time-out applies to the overall mood system ie Environment... and limits individual effects
    /// by a tenth of the time-out.
    /// </remarks>
    public UInt16 PersonalityIndex;
    /// <summary>
    /// Used in conjunction with PersonalityIndex, this value determines the weight
    /// of the memory in relation to the Sim's personality.
    /// </summary>
    public UInt16 PersonalityWeight;

    /// <summary>
    /// The Index which marks the different categories of mood-memories.
    /// </summary>
    public UInt16 MoodIndex;
    /// <summary>
    /// Used in conjunction with MoodIndex, this value determines the weight
    /// of the memory in relation to the Sim's current mood.
    /// </summary>
    public UInt16 MoodWeight;

    /// <summary>
    /// Creates a new <see cref="PDATSanity"/> struct.
    /// </summary>
    public PDATSanity()
    {
      // Every field starts at zero. The indexes and weights work in pairs: PersonalityIndex goes
      // with PersonalityWeight, and MoodIndex goes with MoodWeight. Changing one half of a pair
      // without the other leaves a weight attached to a different category.
      BalanceLeft =0;
      BalanceRight =0;
      PersonalityIndex =0;
      PersonalityWeight =0;
      MoodIndex =0;
      MoodWeight =0;
    }

  }
 }
