using System;

namespace RalroNo.Types.TS2
{
  /// <summary>
  /// Represents a Sim's skills from THE SIMS 2 data sub-systems.
  /// </summary>

  public class PDATSkills
  {
    /// <summary>
    /// The current value of the Cleaning skill.
    /// </summary>
    public UInt16 Cleaning;	//0x29
    /// <summary>
    /// The current value of the Cooking skill.
    /// </summary>
    public UInt16 Cooking;	//0x47
    /// <summary>
    /// The current value of the Charisma skill.
    /// </summary>
    public UInt16 Charisma;	//0x65
    /// <summary>
    /// The current value of the Mechanical skill.
    /// </summary>
    public UInt16 Mechanical;	//0x83
    /// <summary>
    /// The current value of the Creativity skill.
    /// </summary>
    public UInt16 Creativity;	//0xA1
    /// <summary>
    /// The current value of the Body skill.
    /// </summary>
    public UInt16 Body;	//0xBF
    /// <summary>
    /// The current value of the Logic skill.
    /// </summary>
    public UInt16 Logic;	//0xDD
    /// <summary>
    /// The current value of the Romance skill.
    /// </summary>
    public UInt16 Romance;	//0xFB

    /// <summary>
    /// Creates a new <see cref="PDATSkills"/> struct.
    /// </summary>
    public PDATSkills()
    {
      // All eight skills are UInt16 and start at zero. No upper skill limit is enforced here, so
      // any value up to 65535 can be stored.
      Cleaning =0;
      Cooking =0;
      Charisma =0;
      Mechanical =0;
      Creativity =0;
      Body =0;
      Logic =0;
      Romance =0;
    }

  }
}
