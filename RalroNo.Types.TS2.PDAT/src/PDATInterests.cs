using System;

namespace RalroNo.Types.TS2
{
  /// <summary>
  /// Represents a Sim's "Interests Block" from THE SIMS 2 data sub-systems.
  /// </summary>

  public class PDATInterests
  {
    /// <summary>
    /// How interested or turned off the Sim is with Politics.
    /// </summary>
    public UInt16 Politics;
    /// <summary>
    /// How interested or turned off the Sim is with Making Money.
    /// </summary>
    public UInt16 Money;
    /// <summary>
    /// How interested or turned off the Sim is with the Environment.
    /// </summary>
    public UInt16 Environment;
    /// <summary>
    /// How interested or turned off the Sim is with Crime.
    /// </summary>
    public UInt16 Crime;
    /// <summary>
    /// How interested or turned off the Sim is with the Arts.
    /// </summary>
    public UInt16 Entertainment;
    /// <summary>
    /// How interested or turned off the Sim is with Theater.
    /// </summary>
    public UInt16 Culture;
    /// <summary>
    /// How interested or turned off the Sim is with Cooking and Food.
    /// </summary>
    public UInt16 Food;
    /// <summary>
    /// How interested or turned off the Sim is with Health.
    /// </summary>
    public UInt16 Health;
    /// <summary>
    /// How interested or turned off the Sim is with Style and Fashion.
    /// </summary>
    public UInt16 Fashion;
    /// <summary>
    /// How interested or turned off the Sim is with Sports.
    /// </summary>
    public UInt16 Sports;
    /// <summary>
    /// How interested or turned off the Sim is with the Paranormal.
    /// </summary>
    public UInt16 Paranormal;
    /// <summary>
    /// How interested or turned off the Sim is with Travel.
    /// </summary>
    public UInt16 Travel;
    /// <summary>
    /// How interested or turned off the Sim is with Work.
    /// </summary>
    public UInt16 Work;
    /// <summary>
    /// How interested or turned off the Sim is with Weather.
    /// </summary>
    public UInt16 Weather;
    /// <summary>
    /// How interested or turned off the Sim is with Animals.
    /// </summary>
    public UInt16 Animals;
    /// <summary>
    /// How interested or turned off the Sim is with School.
    /// </summary>
    public UInt16 School;
    /// <summary>
    /// How interested or turned off the Sim is with Kid stuff.
    /// </summary>
    public UInt16 Toys;
    /// <summary>
    /// How interested or turned off the Sim is with Space Aliens.
    /// </summary>
    /// <remarks>
    /// TS2 Base: used to be SciFi
    /// TS2 EF:   10/01/2005 - offical flag, Space Aliens
    ///           20/01/2005 - offical flag, NonSim Commitment, Female Male Difference
    /// </remarks>
    public UInt16 SciFi;		// ts2f
    /// <remarks>
    /// SimSociety's computation appears to favor a low value when evaluating social-levels
    /// on account of comparing these values against more active aspirations.
    /// </remarks>
    public UInt16 ChildLifeScore;	// ts2f
    /// <summary>
    /// Like ChildLifeScore, these three are unsigned 16-bit fields marked ts2f. There is one field
    /// for each later life stage.
    /// </summary>
    public UInt16 TeenLifeScore;		// ts2f
    public UInt16 AdultLifeScore;	// ts2f
    public UInt16 ElderLifeScore;	// ts2f
    /// <summary>
    /// From the Hobby section of the Scorecard
    /// How interested or uninterested the sim is in exercise
    /// </summary>
    public UInt16 hdExercise;
    /// <summary>
    /// From the Hobby section of the Scorecard
    /// How interested or uninterested the sim is in food
    /// </summary>
    public UInt16 hdFood;
    /// <summary>
    /// From the Hobby section of the Scorecard
    /// How interested or uninterested the sim is in parties
    /// </summary>
    public UInt16 hdParties;
    /// <summary>
    /// From the Hobby section of the Scorecard
    /// How interested or uninterested the sim is in style
    /// </summary>
    public UInt16 hdStyle;
    /// <summary>
    /// Unlike every other field here, these are 64-bit: eight bytes each and 24 bytes together.
    /// Code that copies this block field by field must keep the wider type.
    /// </summary>
    public UInt64 UnusedBlock1;
    public UInt64 UnusedBlock2;
    public UInt64 UnusedBlock3;

    /// <summary>
    /// Creates a new <see cref="PDATInterests"/> struct.
    /// </summary>
    public PDATInterests()
    {
      // The four life-stage scores and the four hd fields are not assigned below. They still start
      // at zero, because C# zeroes every field before the constructor body runs.
      Politics =0;
      Money =0;
      Environment =0;
      Crime =0;
      Entertainment =0;
      Culture =0;
      Food =0;
      Health =0;
      Fashion =0;
      Sports =0;
      Paranormal =0;
      Travel =0;
      Work =0;
      Weather =0;
      Animals =0;
      School =0;
      Toys =0;
      SciFi =0;
      UnusedBlock1 =0;
      UnusedBlock2 =0;
      UnusedBlock3 =0;
    }

  }
 }
