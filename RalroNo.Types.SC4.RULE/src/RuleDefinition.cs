/*
 * Parses one definition's text, as joined by RULE.Decode, line by line. The '1' line gives the
 * four edge values and each '2' line adds a RuleNBR. A '3' line gives an image to the definition
 * or to the last neighbor, depending on which kind of line came before it.
 */
using System;
using System.IO;
using System.Collections.Specialized;

namespace RalroNo.Types.SC4
{
	public class RuleDefinition 
	{
		private StringCollection m_comments;
		private bool m_enabled;
		private int m_west;
		private int m_north;
		private int m_east;
		private int m_south;
		private RuleNBRCollection m_nbr;
		private RuleImage m_image;

		/// <summary>
		/// enabled is stored as given; data must already have any leading ';' removed, since each
		/// line is classified by its first character.
		/// </summary>
		public RuleDefinition (string data, bool enabled)
		{
			m_comments = new StringCollection();
			m_nbr = new RuleNBRCollection();
			m_enabled = enabled;
			Load (data);
		}

		#region Comments
		public StringCollection Comments
		{
			get {	return m_comments;	}
		}
		#endregion
		
		public bool Enabled
		{
			get
			{
				return m_enabled;
			}
			set
			{
				m_enabled = value;
			}
		}
		
		public int West
		{
			get
			{
				return m_west;
			}
			set
			{
				m_west = value;
			}
		}
		public int North
		{
			get
			{
				return m_north;
			}
			set
			{
				m_north = value;
			}
		}
		public int East
		{
			get
			{
				return m_east;
			}
			set
			{
				m_east = value;
			}
		}
		public int South
		{
			get
			{
				return m_south;
			}
			set
			{
				m_south = value;
			}
		}

		public RuleNBRCollection Neighbors
		{
			get
			{
				return m_nbr;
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

		private void Load (string data)
		{
			StringReader sr = new StringReader (data);
			
			// control records whether the last tag line was '1' (1) or '2' (2), which decides
			// where a '3' line's image goes.
			int control = 0;
			RuleNBR rnbr = null;
			string temp = string.Empty;

			while ((temp = sr.ReadLine()) != null)
				switch (temp[0])
				{
						
					case '1':
						control = 1;
						// Field 0 is the tag, so "1,0,2,0,2" gives West 0, North 2, East 0 and
						// South 2.
						string[] vals = temp.Split(',');
						m_west = int.Parse (vals[1]);
						m_north = int.Parse (vals[2]);
						m_east = int.Parse (vals[3]);
						m_south = int.Parse (vals[4]);
						break;
					
					case '2':
						control = 2;
						rnbr = new RuleNBR(temp);
						m_nbr.Add (rnbr);
						break;
					
					case '3':
						// A '3' line before any '1' or '2' line is ignored.
						if (control == 1)
							m_image = new RuleImage (temp);
						else if (control == 2)
							rnbr.Image = new RuleImage (temp);
						break;
						
					default:
						break;
				}
		}
	}
}
