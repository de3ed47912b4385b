using System;

namespace RalroNo.Types.TS2
{
  /// <summary>
  /// Represents a Sim's "School Block" from THE SIMS 2 data sub-systems.
  /// </summary>

  public class PDATSchool
	{
		/// <summary>
		/// The type of school the Sim is attending.
		/// </summary>
		/// <remarks>
		/// 0 -> Not Attending School
		/// 1 -> Grade School
		/// 2 -> High School
		/// </remarks>
		public UInt32 Type;
		/// <summary>
		/// The grade the Sim received on their last school assignment.
		/// </summary>
		public UInt16 Grade;

		/// <summary>
		/// Creates a new <see cref="PDATSchool"/> struct.
		/// </summary>
		public PDATSchool()
		{
			// Type is 32-bit although only 0, 1 and 2 are listed. Zero is the not-attending state.
			Type = 0;
			Grade = 0;
		}

	}
}
