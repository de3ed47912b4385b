using System;

namespace RalroNo.Types.TS2
{
	/// <summary>
	/// Represents a Sim's "Motive Decay Block" from THE SIMS 2 data sub-systems.
	/// </summary>

	public class PDATMotiveDecay
	{
		/// <summary>
		/// The Motive Decays change based on the Sim's current state ("Standard", "Away" or "Static").
		/// </summary>
		public UInt16 IsStatic;
		/// <summary>
		/// How quickly a Sim's hunger decreases over the course of a day.
		/// </summary>
		public Int16 Hunger;
		/// <summary>
		/// How quickly a Sim's comfort decreases over the course of a day.
		/// </summary>
		public Int16 Comfort;
		/// <summary>
		/// How quickly a Sim's bladder decreases over the course of a day.
		/// </summary>
		public Int16 Bladder;
		/// <summary>
		/// How quickly a Sim's energy decreases over the course of a day.
		/// </summary>
		public Int16 Energy;
		/// <summary>
		/// How quickly a Sim's hygiene decreases over the course of a day.
		/// </summary>
		public Int16 Hygiene;
		/// <summary>
		/// How quickly a Sim's Family Social decreases over the course of a day. Only applies to Sims that are currently friends.
		/// </summary>
		public Int16 SocialFamily;
		/// <summary>
		/// How quickly a Sim's Regular Social decreases over the course of a day.
		/// </summary>
		public Int16 Social;
		/// <summary>
		/// How quickly a Sim's fun decreases over the course of a day.
		/// </summary>
		public Int16 Fun;

		/// <summary>
		/// The number of "ticks" the Motive Decays values are absent from the Sim's mood computation.
		/// </summary>
		/// <remarks>
		/// If the Game's "Realtime" clock embedded in the ralroNo.dll were "ticking" away 60 times per game minute,
		/// this would evaluate to 1 real-world second per game minute.  (One tick per displayed game "minute.")
		/// 
		/// Representing over 24 hours, the original 4294967295 value was over 100% effective unnecessary.
		/// Fiddling with this value in the original single digits appears to negate effects applied to Sim's motives
		/// making this parameter an important key to determining MotiveDecay payload/evaluation in the mood computation.
		/// Obviously this has some important issues with "Away" and "Sleeping" Sims also.
		/// </remarks>
		public UInt16 MotivesNotInMood;
		/// <summary>
		/// Unsigned, like IsStatic and MotivesNotInMood, and unlike the signed decay rates above.
		/// </summary>
		public UInt16 EnvScoreOverride;

		/// <summary>
		/// Creates a new <see cref="PDATMotiveDecay"/> struct.
		/// </summary>
		public PDATMotiveDecay()
		{
			// The eight decay rates are signed Int16, so a rate may be negative, from -32768 to
			// 32767. The flag and tick fields are unsigned.
			IsStatic =0;
			Hunger =0;
			Comfort =0;
			Bladder =0;
			Energy =0;
			Hygiene =0;
			SocialFamily =0;
			Social =0;
			Fun =0;
			// As a UInt16, this field holds at most 65535 ticks. Any larger count cannot be stored
			// here.
			MotivesNotInMood =0;
			EnvScoreOverride =0;
		}
	}

}
