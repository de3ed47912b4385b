using System;

namespace RalroNo.Types.TS2
{
	/// <summary>
	/// Represents dating-related data of a Sim from THE SIMS 2 data sub-systems.
	/// </summary>

	public class PDATDating
	{
		/// <summary>
		/// The bitflags reporesenting the Sim's traits.
		/// </summary>
		/// <remarks>
		/// Same as $game/NHood/Individual/Aging.SIMS2/ClassID=133950863/subNo=07/PDAT0081/PersonalityData1, but read in the game.
		/// </remarks>
		public UInt32 Traits;
		/// <summary>
		/// The bitflags representing the Sim's turn ons.
		/// </summary>
		public UInt32 TurnOns;
		/// <summary>
		/// The bitflags representing the Sim's turn offs.
		/// </summary>
		public UInt32 TurnOffs;
		/// <summary>
		/// Identifies what Species the Sim is likely to have feel of them.
		/// ID of the likeable species.
		/// </summary>
		public UInt16 Species;
		/// <summary>
		/// ID of a Dating Timer currently in use.
		/// </summary>
		/// <remarks>
		/// The ID of the autonomous timer running when the sim is on a date
		/// (or taking a shower).
		/// </remarks>
		public UInt16 CountdownTimerID;

		/// <summary>
		/// The number of days the aphrodisiac perfume is active for the user.
		/// </summary>
		public UInt16 PerfumeDuration;
		/// <summary>
		/// The number of days the Sim has been dating.
		/// </summary>
		public UInt16 DateTimer;
		/// <summary>
		/// The Sim's current date score.
		/// </summary>
		/// <remarks>
		/// The date score which is used to normalize aspirations (so a sim
		/// with super-hot date on a date will get the same aspiration benefit
		/// as a non-good looking girl.)
		/// </remarks>
		public UInt16 DateScore;
		/// <summary>
		/// Number of Sims the Sim is considering a date out of.
		/// </summary>
		/// <remarks>
		/// TS2Base: The amount of Sims the sim is considering for a date at an given point in time.
		/// </remarks>
		public UInt16 DateUnlockCount;

		/// <summary>
		/// The number of days the love potion effect will last (finite timer).
		/// </summary>
		public UInt16 LovePotionDuration;
		/// <summary>
		/// Locks the aspiration score awarded by date at 30, rather than modified by date score
		/// setting dating aspiration. Used for "seduce" aspiration missions instead of "easy"
		/// </summary>
		public UInt16 AspScoreLock;
		/// <summary>
		/// ID of the Sim you want to date.
		/// </summary>
		public UInt16 DateNeighborID;

		/// <summary>
		/// Creates a new <see cref="PDATDating"/> struct.
		/// </summary>
		public PDATDating()
		{
			// Traits, TurnOns and TurnOffs are 32-bit flag sets, so each can hold up to 32
			// independent flags. Zero means no flag is set.
			Traits =0;
			TurnOns =0;
			TurnOffs =0;
			Species =0;
			CountdownTimerID =0;
			PerfumeDuration =0;
			// The durations and timers all start at zero. Nothing in this class counts them down.
			DateTimer =0;
			DateScore =0;
			DateUnlockCount =0;
			LovePotionDuration =0;
			AspScoreLock =0;
			// DateNeighborID is 16-bit, unlike the 32-bit RelationID in PDATRel.
			DateNeighborID =0;
		}

	}
 }
