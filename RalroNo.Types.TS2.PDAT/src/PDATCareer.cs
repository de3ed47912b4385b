using System;

namespace RalroNo.Types.TS2
{
  /// <summary>
  /// Represents a Sim's "Career Block" from THE SIMS 2 data sub-systems.
  /// </summary>

  public class PDATCareer
  {
    /// <summary>
    /// The Sim's current career at the office.
    /// </summary>
    public PDATCurrentCareer Current;
    /// <summary>
    /// The Sim's career to date at the office.
    /// </summary>
    public PDATRetiredCareer Retired;

    /// <summary>
    /// Creates a new <see cref="PDATCareer"/> struct.
    /// </summary>
    public PDATCareer()
    {
      // Current and Retired each get their own instance, so editing the current job never alters
      // the retired record.
      Current = new PDATCurrentCareer();
      Retired = new PDATRetiredCareer();
    }

  }

  /// <summary>
  /// Represents a Sim's current career from THE SIMS 2 data sub-systems.
  /// </summary>

  public class PDATCurrentCareer
  {
    /// <summary>
    /// GUID of the Sim's current of career.
    /// </summary>
    public UInt32 GUID;
    /// <summary>
    /// Unsigned here, while PDATRetiredCareer keeps Level as a signed Int16. Values above 32767 do
    /// not carry across without changing sign.
    /// </summary>
    public UInt16 Level;
    /// <summary>
    /// Signed, so job performance can go below zero.
    /// </summary>
    public Int16 Performance;
    /// <summary>
    /// Job Data
    /// BYTE 1 + BYTE 2:
    /// Job Level
    /// 
    /// Byte 3
    /// Only Blaws Use 0x04 on this byte
    /// Spoons use 0x00, since Levels 6 and 7 don't exist
    /// 
    /// byte 4
    /// -
    /// </summary>
    public UInt16 JobData;
    /// <summary>
    /// Remaining Vacation Days.
    /// </summary>
    public UInt16 PTO;

    /// <summary>
    /// Creates a new <see cref="PDATCurrentCareer"/> struct.
    /// </summary>
    public PDATCurrentCareer()
    {
      GUID =0;
      Level =0;
      Performance =0;
      JobData =0;
      PTO =0;
    }

  }

  /// <summary>
  /// Represents uncleared career data of a Sim from THE SIMS 2 data sub-systems.
  /// </summary>

  public class PDATRetiredCareer
  {
    /// <summary>
    /// GUID identifying the career of the Sim.
    /// </summary>
    public UInt32 GUID;
    /// <summary>
    /// Signed, unlike PDATCurrentCareer.Level, so copying a current level into this field needs an
    /// explicit cast.
    /// </summary>
    public Int16 Level;
    public UInt16 Pension;

    /// <summary>
    /// Creates a new <see cref="PDATRetiredCareer"/> struct.
    /// </summary>
    public PDATRetiredCareer()
    {
      GUID = 0;
      Level = 0;
      Pension = 0;
    }

  }
 }
