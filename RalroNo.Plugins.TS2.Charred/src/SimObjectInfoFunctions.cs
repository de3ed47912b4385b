/*
 * Wraps a sim's record, reached through the owner's m_pdat.Entry, in category objects for career,
 * personality, aspiration, interests and skills. CareerInfo copies its values into private fields
 * when built and writes them back only when Save is called. The other classes keep no copy: each
 * property getter and setter goes straight to the matching field of Entry, so a change is visible
 * at once and needs no save step. Every class holds the SimObject it was built with and reaches
 * the data through it on each use.
 */
namespace RalroNo.Plugins.TS2.Charred
{
	#region CareerInfo
	/// <summary>
	/// Career values are a snapshot taken in the constructor, so reading a property returns what
	/// Entry held then, not what it holds now.
	/// </summary>
	public class CareerInfo
	{
		/// <summary>
		/// The constructor runs Load at once, which dereferences m_owner.m_pdat.Entry.Career, so
		/// the owner and its m_pdat must already be set up before a CareerInfo is created.
		/// </summary>
		private SimObject m_owner;
		/// <summary>
		/// The first five fields mirror Career.Current; m_track holds that block's GUID.
		/// </summary>
		private uint m_track;
		private ushort m_level;
		private short m_performance;
		private ushort m_data;
		private ushort m_pto;
		/// <summary>
		/// These three fields mirror Career.Retired, keeping retirement data apart from the current
		/// job.
		/// </summary>
		private uint m_retiredTrack;
		private short m_retiredLevel;
		private ushort m_pension;

        internal CareerInfo(SimObject owner)
        {
			m_owner = owner;
			// Loading here is what fills the cache; without it every property would read zero
			// until something set it.
			Load();
        }

		/// <summary>
		/// Setters only change the cached field; nothing reaches Entry until Save runs.
		/// </summary>
		public uint Track { get { return m_track; } set { m_track = value; } }
		public ushort Level { get { return m_level; } set { m_level = value; } }
		public short Performance { get { return m_performance; } set { m_performance = value; } }
		public ushort Data { get { return m_data; } set { m_data = value; } }
		public ushort PTO { get { return m_pto; } set { m_pto = value; } }

		public uint RetiredTrack { get { return m_retiredTrack; } set { m_retiredTrack = value; } }
		public short RetiredLevel { get { return m_retiredLevel; } set { m_retiredLevel = value; } }
		public ushort Pension { get { return m_pension; } set { m_pension = value; } }

		#region Load/Save

		/// <summary>
		/// Copies all eight values out of Entry.Career in one pass. For example, if Current.Level
		/// is 3 here and other code later sets it to 4, Level still returns 3.
		/// </summary>
		private void Load()
		{
			m_track = m_owner.m_pdat.Entry.Career.Current.GUID;
			m_level = m_owner.m_pdat.Entry.Career.Current.Level;
			m_performance = m_owner.m_pdat.Entry.Career.Current.Performance;
			m_data = m_owner.m_pdat.Entry.Career.Current.JobData;
			m_pto = m_owner.m_pdat.Entry.Career.Current.PTO;

			m_retiredTrack = m_owner.m_pdat.Entry.Career.Retired.GUID;
			m_retiredLevel = m_owner.m_pdat.Entry.Career.Retired.Level;
			m_pension = m_owner.m_pdat.Entry.Career.Retired.Pension;
		}

		/// <summary>
		/// Writes all eight cached values back, including ones never changed, so it overwrites any
		/// edit made to Entry.Career since this object was built; in the example above, Save puts
		/// the 3 back over the 4.
		/// </summary>
		internal void Save()
		{
			m_owner.m_pdat.Entry.Career.Current.GUID = m_track;
			m_owner.m_pdat.Entry.Career.Current.Level = m_level;
			m_owner.m_pdat.Entry.Career.Current.Performance = m_performance;
			m_owner.m_pdat.Entry.Career.Current.JobData = m_data;
			m_owner.m_pdat.Entry.Career.Current.PTO = m_pto;

			m_owner.m_pdat.Entry.Career.Retired.GUID = m_retiredTrack;
			m_owner.m_pdat.Entry.Career.Retired.Level = m_retiredLevel;
			m_owner.m_pdat.Entry.Career.Retired.Pension = m_pension;
		}

		#endregion
	}
	#endregion
	#region PersonalityInfo
	/// <summary>
	/// Each property forwards to Entry on every get and set, so it never holds stale data and has
	/// no Save.
	/// </summary>
	public class PersonalityInfo
	{
		private SimObject m_owner;

		/// <summary>
		/// Only stores the owner; m_pdat is not touched until a property is used.
		/// </summary>
		internal PersonalityInfo(SimObject owner)
		{ m_owner = owner; }

		/// <summary>
		/// Each trait comes as a pair: the Genetic property maps to Personality.Genetic and the
		/// Current property to Personality.Current, and the two are read and written separately.
		/// </summary>
		public ushort NeatGenetic
		{
			get { return m_owner.m_pdat.Entry.Personality.Genetic.Neat; }
			set { m_owner.m_pdat.Entry.Personality.Genetic.Neat = value; }
		}
		public ushort NeatCurrent
		{
			get { return m_owner.m_pdat.Entry.Personality.Current.Neat; }
			set { m_owner.m_pdat.Entry.Personality.Current.Neat = value; }
		}
		public ushort OutgoingGenetic
		{
			get { return m_owner.m_pdat.Entry.Personality.Genetic.Outgoing; }
			set { m_owner.m_pdat.Entry.Personality.Genetic.Outgoing = value; }
		}
		public ushort OutgoingCurrent
		{
			get { return m_owner.m_pdat.Entry.Personality.Current.Outgoing; }
			set { m_owner.m_pdat.Entry.Personality.Current.Outgoing = value; }
		}
		public ushort ActiveGenetic
		{
			get { return m_owner.m_pdat.Entry.Personality.Genetic.Active; }
			set { m_owner.m_pdat.Entry.Personality.Genetic.Active = value; }
		}
		public ushort ActiveCurrent
		{
			get { return m_owner.m_pdat.Entry.Personality.Current.Active; }
			set { m_owner.m_pdat.Entry.Personality.Current.Active = value; }
		}
		public ushort PlayfulGenetic
		{
			get { return m_owner.m_pdat.Entry.Personality.Genetic.Playful; }
			set { m_owner.m_pdat.Entry.Personality.Genetic.Playful = value; }
		}
		public ushort PlayfulCurrent
		{
			get { return m_owner.m_pdat.Entry.Personality.Current.Playful; }
			set { m_owner.m_pdat.Entry.Personality.Current.Playful = value; }
		}
		public ushort NiceGenetic
		{
			get { return m_owner.m_pdat.Entry.Personality.Genetic.Nice; }
			set { m_owner.m_pdat.Entry.Personality.Genetic.Nice = value; }
		}
		public ushort NiceCurrent
		{
			get { return m_owner.m_pdat.Entry.Personality.Current.Nice; }
			set { m_owner.m_pdat.Entry.Personality.Current.Nice = value; }
		}

		/// <summary>
		/// The gender preferences, fitness preference and Gender are taken from Entry itself, not
		/// from its Personality block; the two gender preferences are signed.
		/// </summary>
		public short PrefMale
		{
			get { return m_owner.m_pdat.Entry.GenderPref_M; }
			set { m_owner.m_pdat.Entry.GenderPref_M = value; }
		}
		public short PrefFemale
		{
			get { return m_owner.m_pdat.Entry.GenderPref_F; }
			set { m_owner.m_pdat.Entry.GenderPref_F = value; }
		}
		public ushort PrefFitness
		{
			get { return m_owner.m_pdat.Entry.FitnessPreference; }
			set { m_owner.m_pdat.Entry.FitnessPreference = value; }
		}
		public ushort Gender
		{
			get { return m_owner.m_pdat.Entry.Gender; }
			set { m_owner.m_pdat.Entry.Gender = value; }
		}
		public ushort Zodiac
		{
			// Zodiac is the one value here, besides the trait pairs, that lives in the Personality
			// block.
			get { return m_owner.m_pdat.Entry.Personality.ZodiacSign; }
			set { m_owner.m_pdat.Entry.Personality.ZodiacSign = value; }
		}
	}
	#endregion
	#region AspirationInfo
	/// <summary>
	/// Forwards every access to Entry.Aspiration or Entry.Influence with no caching.
	/// </summary>
	public class AspirationInfo
	{
		private SimObject m_owner;

		internal AspirationInfo(SimObject owner)
		{ m_owner = owner; }

		/// <summary>
		/// Type maps to the aspiration's ID field.
		/// </summary>
		public ushort Type
		{
			get { return m_owner.m_pdat.Entry.Aspiration.ID; }
			set { m_owner.m_pdat.Entry.Aspiration.ID = value; }
		}
		/// <summary>
		/// Score is signed, unlike the other aspiration values.
		/// </summary>
		public short Score
		{
			get { return m_owner.m_pdat.Entry.Aspiration.Score; }
			set { m_owner.m_pdat.Entry.Aspiration.Score = value; }
		}
		/// <summary>
		/// Lifetime maps to the aspiration's Level field.
		/// </summary>
		public ushort Lifetime
		{
			get { return m_owner.m_pdat.Entry.Aspiration.Level; }
			set { m_owner.m_pdat.Entry.Aspiration.Level = value; }
		}
		public ushort RewardPoints
		{
			get { return m_owner.m_pdat.Entry.Aspiration.RewardPts; }
			set { m_owner.m_pdat.Entry.Aspiration.RewardPts = value; }
		}

		/// <summary>
		/// Influence values come from a separate Entry.Influence block, not from Aspiration.
		/// </summary>
		public ushort InfluenceLevel
		{
			get { return m_owner.m_pdat.Entry.Influence.Level; }
			set { m_owner.m_pdat.Entry.Influence.Level = value; }
		}
		public ushort InfluenceScore
		{
			get { return m_owner.m_pdat.Entry.Influence.Score; }
			set { m_owner.m_pdat.Entry.Influence.Score = value; }
		}
	}
	#endregion
	#region InterestInfo
	/// <summary>
	/// Eighteen pass-through properties, each mapped one to one onto the same-named field of
	/// Entry.Interests; setting one changes Entry at once.
	/// </summary>
	public class InterestInfo
	{
		private SimObject m_owner;

		internal InterestInfo(SimObject owner)
		{ m_owner = owner; }

		public ushort Politics
		{
			get { return m_owner.m_pdat.Entry.Interests.Politics; }
			set { m_owner.m_pdat.Entry.Interests.Politics = value; }
		}
		public ushort Money
		{
			get { return m_owner.m_pdat.Entry.Interests.Money; }
			set { m_owner.m_pdat.Entry.Interests.Money = value; }
		}
		public ushort Environment
		{
			get { return m_owner.m_pdat.Entry.Interests.Environment; }
			set { m_owner.m_pdat.Entry.Interests.Environment = value; }
		}
		public ushort Crime
		{
			get { return m_owner.m_pdat.Entry.Interests.Crime; }
			set { m_owner.m_pdat.Entry.Interests.Crime = value; }
		}
		public ushort Entertainment
		{
			get { return m_owner.m_pdat.Entry.Interests.Entertainment; }
			set { m_owner.m_pdat.Entry.Interests.Entertainment = value; }
		}
		public ushort Culture
		{
			get { return m_owner.m_pdat.Entry.Interests.Culture; }
			set { m_owner.m_pdat.Entry.Interests.Culture = value; }
		}
		public ushort Food
		{
			get { return m_owner.m_pdat.Entry.Interests.Food; }
			set { m_owner.m_pdat.Entry.Interests.Food = value; }
		}
		public ushort Health
		{
			get { return m_owner.m_pdat.Entry.Interests.Health; }
			set { m_owner.m_pdat.Entry.Interests.Health = value; }
		}
		public ushort Fashion
		{
			get { return m_owner.m_pdat.Entry.Interests.Fashion; }
			set { m_owner.m_pdat.Entry.Interests.Fashion = value; }
		}
		public ushort Sports
		{
			get { return m_owner.m_pdat.Entry.Interests.Sports; }
			set { m_owner.m_pdat.Entry.Interests.Sports = value; }
		}
		public ushort Paranormal
		{
			get { return m_owner.m_pdat.Entry.Interests.Paranormal; }
			set { m_owner.m_pdat.Entry.Interests.Paranormal = value; }
		}
		public ushort Travel
		{
			get { return m_owner.m_pdat.Entry.Interests.Travel; }
			set { m_owner.m_pdat.Entry.Interests.Travel = value; }
		}
		public ushort Work
		{
			get { return m_owner.m_pdat.Entry.Interests.Work; }
			set { m_owner.m_pdat.Entry.Interests.Work = value; }
		}
		public ushort Weather
		{
			get { return m_owner.m_pdat.Entry.Interests.Weather; }
			set { m_owner.m_pdat.Entry.Interests.Weather = value; }
		}
		public ushort Animals
		{
			get { return m_owner.m_pdat.Entry.Interests.Animals; }
			set { m_owner.m_pdat.Entry.Interests.Animals = value; }
		}
		public ushort School
		{
			get { return m_owner.m_pdat.Entry.Interests.School; }
			set { m_owner.m_pdat.Entry.Interests.School = value; }
		}
		public ushort Toys
		{
			get { return m_owner.m_pdat.Entry.Interests.Toys; }
			set { m_owner.m_pdat.Entry.Interests.Toys = value; }
		}
		public ushort SciFi
		{
			get { return m_owner.m_pdat.Entry.Interests.SciFi; }
			set { m_owner.m_pdat.Entry.Interests.SciFi = value; }
		}
	}
	#endregion
	#region SkillInfo
	/// <summary>
	/// Seven pass-through properties, each mapped onto the same-named field of Entry.Skills and
	/// read or written at the moment of access.
	/// </summary>
	public class SkillInfo
	{
		private SimObject m_owner;

		internal SkillInfo(SimObject owner)
		{ m_owner = owner; }

		public ushort Cooking
		{
			get { return m_owner.m_pdat.Entry.Skills.Cooking; }
			set { m_owner.m_pdat.Entry.Skills.Cooking = value; }
		}
		public ushort Mechanical
		{
			get { return m_owner.m_pdat.Entry.Skills.Mechanical; }
			set { m_owner.m_pdat.Entry.Skills.Mechanical = value; }
		}
		public ushort Charisma
		{
			get { return m_owner.m_pdat.Entry.Skills.Charisma; }
			set { m_owner.m_pdat.Entry.Skills.Charisma = value; }
		}
		public ushort Body
		{
			get { return m_owner.m_pdat.Entry.Skills.Body; }
			set { m_owner.m_pdat.Entry.Skills.Body = value; }
		}
		public ushort Logic
		{
			get { return m_owner.m_pdat.Entry.Skills.Logic; }
			set { m_owner.m_pdat.Entry.Skills.Logic = value; }
		}
		public ushort Creativity
		{
			get { return m_owner.m_pdat.Entry.Skills.Creativity; }
			set { m_owner.m_pdat.Entry.Skills.Creativity = value; }
		}
		public ushort Cleaning
		{
			get { return m_owner.m_pdat.Entry.Skills.Cleaning; }
			set { m_owner.m_pdat.Entry.Skills.Cleaning = value; }
		}

		private void Load()
		{
		}
	}
	#endregion
}
