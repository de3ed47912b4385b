using System;

namespace RalroNo.Types.TS2
{
  /// <summary>
  /// Represents a Sim's "Personality Block" from THE SIMS 2 data sub-systems.
  /// </summary>

  public class PDATPersonalitySet
  {
    /// <summary>
    /// Personality values of the Sim's current Personality.
    /// </summary>
    public PDATPersonality Current;
    /// <summary>
    /// Genetic personality values of the Sim.
    /// </summary>
    public PDATPersonality Genetic;

    /// <summary>
    /// Identifing value of the Zodiac Sign of the Sim.
    /// </summary>
    public UInt16 ZodiacSign;

    /// <summary>
    /// Creates a new <see cref="PDATPersonalitySet"/> struct.
    /// </summary>
    public PDATPersonalitySet()
    {
      // Each set gets its own instance, so editing Current never changes Genetic. Pointing both at
      // one object would tie the two sets together.
      Current = new PDATPersonality();
      Genetic = new PDATPersonality();
      ZodiacSign = 0;
    }
  }

  /// <summary>
  /// Represents a Sim's Personality from THE SIMS 2 data sub-systems.
  /// </summary>

  public class PDATPersonality
  {
    /// <summary>
    /// Primarily, the amount of energy a Sim recovers from napping and they do a variety of things faster and burn more energy doing them (exercising and so forth) .
    /// </summary>
    public UInt16 Active;
    /// <summary>
    /// Affects whether they are friendly or rude.
    /// </summary>
    public UInt16 Nice;
    /// <summary>
    /// Obsessed with cleanliness or a slob and do things that need cleaning extremely quickly.
    /// </summary>
    public UInt16 Neat;
    /// <summary>
    /// How much Outgoing Sims like being social, how popular they are, and how much they dislike having alone time.
    /// </summary>
    public UInt16 Outgoing;
    /// <summary>
    /// Playfulness determines how whether they act like a Grandma or a small child.
    /// </summary>
    public UInt16 Playful;

    /// <summary>
    /// Creates a new <see cref="PDATPersonality"/> struct.
    /// </summary>
    public PDATPersonality()
    {
      // Each trait is an unsigned 16-bit value, so it can hold 0 to 65535. No narrower range is
      // enforced here.
      Active = 0;
      Nice = 0;
      Neat = 0;
      Outgoing = 0;
      Playful = 0;
    }

  }
 }
