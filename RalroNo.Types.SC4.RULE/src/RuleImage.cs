/*
 * Holds one image reference parsed from a comma-separated line whose first field is a tag and is
 * skipped.
 */
using System;

namespace RalroNo.Types.SC4
{
	public class RuleImage 
	{
		private int m_location;
		private string m_imageiid;
		private int m_rotate;
		private int m_flip;

		public RuleImage (string data)
		{
			// "3,0,abc,1,0" gives ILocation 0, ImageIID "abc", Rotation 1 and Mirror 0; the id
			// stays a string, and the other fields must parse as integers.
			string[] vals = data.Split(',');
			
			m_location =	int.Parse (vals[1]);
			m_imageiid =	vals[2];
			m_rotate =		int.Parse (vals[3]);
			m_flip =		int.Parse (vals[4]);
		}


		public int ILocation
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

		public string ImageIID
		{
			get 
			{
				return m_imageiid;
			}
			set
			{
				m_imageiid = value;
			}
		}

		public int Rotation
		{
			get 
			{
				return m_rotate;
			}
			set
			{
				m_rotate = value;
			}
		}

		public int Mirror
		{
			get 
			{
				return m_flip;
			}
			set
			{
				m_flip = value;
			}
		}
	}
}
