namespace RalroNo.Plugins.TS2.Charred
{
	/// <summary>
	/// Allows retrieval and setting of class information for a given Semester.
	/// </summary>
	public class Semester
	{
		private string m_name;
		private int m_hoursStart;
		private int m_hoursEnd;
		private int m_gradingTC;
		/// <summary>The name of the Semester - the lists are windows 1252, not unicode.</summary>
		public string ClassName
		{
			get{ return m_name; }
			set{ m_name = value; }
		}
		/// <summary>Required Time Cost to begin gaining Credit Hours in this Semester.</summary>
		/// <remarks>Corresponds to BCON[0].</remarks>
		public int StartHour
		{
			get{ return m_hoursStart; }
			set{ m_hoursStart = value; }
		}
		/// <summary>Required Time Cost to complete the Semester and gain the Credit Hours.</summary>
		/// <remarks>Corresponds to BCON[1] + BCON[0].</remarks>
		public int EndHour
		{
			get{ return m_hoursEnd; }
			set{ m_hoursEnd = value; }
		}
		/// <summary>The TC of the Credit Hours granted upon completing the Semester.</summary>
		/// <remarks>Corresponds to BCON[2].</remarks>
		public int GradingTC
		{
			get{ return m_gradingTC; }
			set{ m_gradingTC = value; }
		}
		/// <summary>Returns a blank Semester object with proper defaults.</summary>
		public static Semester Blank
		{
			get
			{
				// Each read creates a new instance, so callers can change it without affecting
				// other Semesters. A plain new Semester() would leave ClassName null instead of
				// empty.
				Semester sBlank = new Semester();
				sBlank.m_name = "";
				sBlank.m_hoursStart = 0;
				sBlank.m_hoursEnd = 0;
				sBlank.m_gradingTC = 0;
				return sBlank;
			}
		}
	}
}
