using System;

namespace RalroNo.Types.TS2
{
  /// <summary>
  /// Represents a Sim's life stage from THE SIMS 2 data sub-systems.
  /// </summary>

  public class PDATLifeStage
	{
		/// <summary>
		/// Sim's current life stage.
		/// </summary>
		/// <remarks>
		/// Be careful, life stages can be different before and after loading an existing NHood in TS2 Play.
		/// </remarks>
		public UInt16 Current;
		/// <summary>
		/// TS2FE: Evaluates to 1 if the sim is a "Young Adult" life stage.
		/// </summary>
		/// <remarks>
		/// TS2Base: Appears to be the model to jump too when a sim ->ages up.
		/// </remarks>
		public UInt16 EP1_IsYoungAdult;
		/// <summary>
		/// Number of days remaining in the sim's current life stage.
		/// </summary>
		public UInt16 DaysRemaining;
		/// <summary>
		/// Total duration (in days) of the Sim's current life stage.
		/// </summary>
		public UInt16 Duration;
		/// <summary>
		/// Time (in days) spent at the previous life stage.
		/// </summary>
		public UInt16 DaysInPrevious;

		/// <summary>
		/// Creates a new <see cref="PDATLifeStage"/> struct.
		/// </summary>
		public PDATLifeStage()
		{
			// Every field starts at zero, which is also the language default for UInt16. No field
			// is derived from another, so DaysRemaining is not recomputed when Duration changes.
			Current =0;
			EP1_IsYoungAdult =0;
			DaysRemaining =0;
			Duration =0;
			DaysInPrevious =0;
		}

  }
 }
