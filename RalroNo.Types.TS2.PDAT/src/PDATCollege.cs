using System;

namespace RalroNo.Types.TS2
{
	/// <summary>
	/// Represents a Sim's college data from THE SIMS 2 data sub-systems.
	/// </summary>

	public class PDATCollege
  {
    /// <summary>
    /// GUID of the class the Sim is currently assigned to.
    /// </summary>
    /// <remarks>
    /// TS2Base: Was a value of unknown origin "0xAEBB7BD6" with no effect in existing game assets.
    /// TS2FE: 0x00000000: When GRADUATED
    /// TS2FE: 0xAEBB7BD6: When UNDERGRAD
    /// TS2FE: 0xAEBB8C3B: When GRADUATED AND TENURE CHAIR
    /// </remarks>
    public UInt32 ClassGUID;
    /// <summary>
    /// Grade the Sim received on their last College assignment.
    /// </summary>
    /// <remarks>
    /// TS2FE: Grade + Extra.
    /// TS2Base: Grade + the age up timer.  Should only be applied when the sim is going from
    /// Adult to Elder or is a NEW ONE.
    /// </remarks>
    public UInt16 Grade;
    /// <summary>
    /// The number of days until the Sim's grade of their last College assignment is available.
    /// </summary>
    public UInt16 GradingTimeLeft;
    public UInt16 CurrSemester;
    public UInt16 Major;
    /// <summary>
    /// GPA is stored as a whole 16-bit number, so no fractional part can be held.
    /// </summary>
    public UInt16 GPA;

    /// <summary>
    /// Creates a new <see cref="PDATCollege"/> struct.
    /// </summary>
    public PDATCollege()
    {
      // Zero is the ClassGUID listed for a graduated Sim, so a new record starts in that state
      // rather than as an undergraduate.
      ClassGUID = 0;
      Grade =0;
      GradingTimeLeft =0;
      CurrSemester =0;
      Major =0;
      GPA =0;
    }

  }

  /// <summary>
  /// Represents a Sim's "Influence Block" from THE SIMS 2 data sub-systems.
  /// </summary>
  public class PDATInfluence
  {
    /// <summary>
    /// The popularity of the Sim.
    /// </summary>
    public UInt16 Level;
    /// <summary>
    /// Minimum influence the Sim must have to be candidate for a Election.
    /// </summary>
    public UInt16 Min;
    /// <summary>
    /// The Sim's current popularity score.
    /// </summary>
    public UInt16 Score;

    /// <summary>
    /// Creates a new <see cref="PDATInfluence"/> struct.
    /// </summary>
    public PDATInfluence()
    {
      // Level, Min and Score are independent values. Nothing here updates Level when Score crosses
      // Min.
      Level =0;
      Min = 0;
      Score =0;
    }

  }
}
