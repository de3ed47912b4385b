/*
 * Holds one neighbor entry of a rule definition, parsed from a comma-separated line with a tag in
 * field 0.
 */
using System;

namespace RalroNo.Types.SC4
{
	public class RuleNBR 
	{
		private int m_location;
		private int m_nbrwest;
		private int m_nbrnorth;
		private int m_nbreast;
		private int m_nbrsouth;
		private RuleImage m_image;
		
		public RuleNBR(string data)
		{
			// Fields 1 to 5 are the location and the west, north, east and south values. Fewer
			// than six fields throws IndexOutOfRangeException, and non-integers throw
			// FormatException. Image stays null until RuleDefinition.Load sets it from a following
			// '3' line.
			string[] vals = data.Split(',');
			m_location =	int.Parse (vals[1]);
			m_nbrwest =		int.Parse (vals[2]);
			m_nbrnorth =	int.Parse (vals[3]);
			m_nbreast =		int.Parse (vals[4]);
			m_nbrsouth =	int.Parse (vals[5]);
		}
		
		public int Location
		{
			get
			{
				return m_location;
			}
			set
			{
				m_location = value;
			}
		}
		public int NBRWest
		{
			get
			{
				return m_nbrwest;
			}
			set
			{
				m_nbrwest = value;
			}
		}
		public int NBRNorth
		{
			get
			{
				return m_nbrnorth;
			}
			set
			{
				m_nbrnorth = value;
			}
		}
		public int NBREast
		{
			get
			{
				return m_nbreast;
			}
			set
			{
				m_nbreast = value;
			}
		}
		public int NBRSouth
		{
			get
			{
				return m_nbrsouth;
			}
			set
			{
				m_nbrsouth = value;
			}
		}
		
		public RuleImage Image
		{
			get
			{
				return m_image;
			}
			set
			{
				m_image = value;
			}
		}
	}
}
