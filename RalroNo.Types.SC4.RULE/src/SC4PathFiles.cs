/*
 * Defines the text records of a path file and their line-by-line Load and Save, one value per
 * line. SC4PathHeader reads the title and counts, and its Version selects optional lines.
 * SC4PathEntry holds the four fields shared by SC4PathMovement and SC4PathStop, which add their
 * own lines before or after those fields. SC4PathCoord reads one "x,y,z" line. The header passed
 * to an entry's Load and Save decides which optional lines are present.
 */
using System;
using System.Globalization;
using System.IO;

namespace RalroNo.Types.SC4
{
	//This bit of code enables us to access the SC4 paths info....

	#region		SC4 PATH HEADER
	public class SC4PathHeader
	{
		private string m_version;
		private int m_movementcount;
		private int m_stopcount;
		private int m_variance;
		
		public SC4PathHeader()
		{
			m_version = "";
			m_movementcount = 0;
			m_stopcount = 0;
			m_variance = 0;
		}

		public string Version
		{
			get
			{
				return m_version;
			}
			set
			{
				m_version = value;
			}
		}
		public int MovementCount
		{
			get
			{
				return m_movementcount;
			}
			set
			{
				m_movementcount = value;
			}
		}
		public int StopCount
		{
			get
			{
				return m_stopcount;
			}
			set
			{
				m_stopcount = value;
			}
		}
		public int Variance
		{
			get
			{
				return m_variance;
			}
			set
			{
				m_variance = value;
			}
		}

		/// <summary>
		/// Expects "SC4PATHS", the version, the movement count, the stop count unless the version
		/// is "1.0", and the variance, each on its own line; any other first line throws. Version
		/// "1.0" gives StopCount 0.
		/// </summary>
		internal void Load (StreamReader sr)
		{
			string temp = sr.ReadLine();
			
			if (temp == "SC4PATHS")
			{
				m_version =			sr.ReadLine ();
				m_movementcount =	int.Parse (sr.ReadLine ());
				if(m_version != "1.0")
					m_stopcount =	int.Parse (sr.ReadLine ());
				else
					m_stopcount =	0;
				m_variance =		int.Parse (sr.ReadLine ());
			}
			else
				throw new Exception("Pathing Title not present. Invalid Path File");
		}

		/// <summary>
		/// Mirrors Load; Version must match what Load will expect, since "1.0" omits the stop count
		/// line.
		/// </summary>
		internal void Save (StreamWriter sw)
		{
			sw.WriteLine ("SC4PATHS");
			sw.WriteLine (m_version);
			sw.WriteLine (Convert.ToString (m_movementcount));
			if(m_version != "1.0")
				sw.WriteLine (Convert.ToString (m_stopcount));
			sw.WriteLine (Convert.ToString (m_variance));
		}
	}
	#endregion
	
	#region		SC4 PATH ENTRY
	public class SC4PathEntry
	{
		private TransitType m_transittype;
		private int m_pathclass;
		private PathSide m_entryside;
		private PathSide m_exitside;
		/// <summary>
		/// Movements fill this from their coordinate lines, and stops from their single coordinate
		/// line.
		/// </summary>
		internal SC4PathCoordCollection m_coords;
		
		public SC4PathEntry()
		{
			// Entries start with transit type 0, class 0 and both sides East.
			m_transittype = 0;
			m_pathclass = 0;
			m_entryside = PathSide.East;
			m_exitside = PathSide.East;
			m_coords =  new SC4PathCoordCollection();
		}

		public TransitType TransitType
		{
			get
			{
				return m_transittype;
			}
			set
			{
				m_transittype = value;
			}
		}
		public int PathClass 
		{
			get
			{
				return m_pathclass;
			}
			set
			{
				m_pathclass = value;
			}
		}
		public PathSide EntrySide
		{
			get
			{
				return m_entryside;
			}
			set
			{
				m_entryside = value;
			}
		}
		public PathSide ExitSide
		{
			get
			{
				return m_exitside;
			}
			set
			{
				m_exitside = value;
			}
		}
		public SC4PathCoordCollection Coords
		{
			get
			{
				return m_coords;
			}
		}
		/// <summary>
		/// Reads four integer lines in order: transit type, path class, entry side and exit side.
		/// The casts do not check range, so a side value such as 7 is kept as an undefined PathSide
		/// and written back as 7.
		/// </summary>
		public virtual void Load (StreamReader sr, SC4PathHeader header)
		{
			string tempstore = sr.ReadLine();
			m_transittype = (TransitType) int.Parse(tempstore);
			tempstore = sr.ReadLine();
			m_pathclass = int.Parse(tempstore);
			tempstore = sr.ReadLine();
			m_entryside = (PathSide)int.Parse (tempstore);
			tempstore = sr.ReadLine();
			m_exitside = (PathSide) int.Parse (tempstore);
		}
		public virtual void Save (StreamWriter sw, SC4PathHeader header)
		{
			sw.WriteLine (Convert.ToString((int)m_transittype));
			sw.WriteLine (Convert.ToString(m_pathclass));
			sw.WriteLine (Convert.ToString((int)m_entryside));
			sw.WriteLine (Convert.ToString((int)m_exitside));
		}

	}
	#endregion
	
	#region		SC4 PATH MOVEMENT
	public class SC4PathMovement : SC4PathEntry
	{
		private int m_junctionkey;
		private int m_coordinatecount;
		private string m_pathname;
		
		public SC4PathMovement()
		{
			m_junctionkey = 0;
			m_coordinatecount = 0;
			m_pathname = "";
		}

		public string PathName
		{
			get
			{
				return m_pathname;
			}
			set
			{
				m_pathname = value;
			}
		}
		public int JunctionKey 
		{
			get
			{
				return m_junctionkey;
			}
			set
			{
				m_junctionkey = value;
			}
		}
		public int CoordinateCount 
		{
			get
			{
				return m_coordinatecount;
			}
			set
			{
				m_coordinatecount = value;
			}
		}
		/// <summary>
		/// A line starting with '-' before the shared fields is a path name and is kept whole, dash
		/// included.
		/// </summary>
		public override void Load(StreamReader sr, SC4PathHeader header)
		{
			//this bit of code loads up the movements....
			char tempstore = (char)sr.Peek();
			if(tempstore == '-')
			{
				m_pathname = sr.ReadLine();
				base.Load (sr, header);
			}
			else
			{
				base.Load (sr, header);
			}
			// Only version "1.2" has a junction key line; other versions go straight to the
			// coordinate count.
			if(header.Version == "1.2")
				m_junctionkey = int.Parse (sr.ReadLine());
			// The count line is followed by that many coordinate lines; for example, "2" is
			// followed by two "x,y,z" lines.
			m_coordinatecount = int.Parse (sr.ReadLine());
			for(int i = 0; i < m_coordinatecount; i++)
			{
				SC4PathCoord temp = new SC4PathCoord();
				temp.Load (sr);
				m_coords.Add (temp);
			}
		}
		/// <summary>
		/// Writes the name only when it is non-empty. Load treats only a line with a leading '-' as
		/// a name, so PathName must start with '-' to be read back as a name.
		/// </summary>
		public override void Save(StreamWriter sw, SC4PathHeader header)
		{
			if (m_pathname != "")
			{
				sw.WriteLine (m_pathname);
			}
			base.Save (sw, header);
			if(header.Version == "1.2")
				sw.WriteLine(Convert.ToString (m_junctionkey));
			sw.WriteLine(Convert.ToString(m_coordinatecount));
			// Writes CoordinateCount coordinates from Coords; the count is not derived from
			// Coords, so it must not exceed Coords.Count.
			for(int i = 0; i < m_coordinatecount; i++)
			{
				SC4PathCoord temp = m_coords[i];
				temp.Save (sw);
			}
			
		}
	}
	#endregion
	
	#region		SC4 PATH STOP
	public class SC4PathStop : SC4PathEntry
	{
		private StopType m_stoptype;
		private string m_pathname;
		public SC4PathStop()
		{
			m_stoptype = 0;
			m_pathname = "";
		}

		public string PathName
		{
			get
			{
				return m_pathname;
			}
			set
			{
				m_pathname = value;
			}
		}
		public StopType StopType
		{
			get
			{
				return m_stoptype;
			}
			set
			{
				m_stoptype = value;
			}
		}
		
		/// <summary>
		/// A stop puts its optional '-' name line and its stop type line before the shared fields,
		/// then has exactly one coordinate line.
		/// </summary>
		public override void Load(StreamReader sr, SC4PathHeader header)
		{
			string tempstore = Convert.ToString((char)sr.Peek());
			if(tempstore.Substring (0, 1) == "-")
			{
				m_pathname = sr.ReadLine();
				m_stoptype = (StopType) int.Parse (sr.ReadLine());
			}
			else
				m_stoptype = (StopType) int.Parse (sr.ReadLine());
			
			base.Load (sr, header);
			
			SC4PathCoord temp = new SC4PathCoord();
			temp.Load (sr);
			m_coords.Add(temp);
		}
		public override void Save (StreamWriter sw, SC4PathHeader header)
		{
			if (m_pathname != "")
			{
				sw.WriteLine (Convert.ToString(m_pathname));
			}
			sw.WriteLine (Convert.ToString((int)m_stoptype));
			base.Save(sw, header);
			// Writes every coordinate in Coords while Load reads one, so a stop must hold exactly
			// one coordinate to be read back the same.
			for(int i = 0; i < m_coords.Count; i++)
			{
				m_coords[i].Save (sw);
			}
			
		}
	}
	#endregion
	
	#region		SC4 PATH COORD
	public class SC4PathCoord
	{
		private float m_xval;
		private float m_yval;
		private float m_zval;
		
		public SC4PathCoord()
		{
			m_xval = 0.0f;
			m_yval = 0.0f;
			m_zval = 0.0f;
		}
		public float XVal
		{
			get
			{
				return m_xval;
			}
			set
			{
				m_xval = value;
			}
		}
		public float YVal
		{
			get
			{
				return m_yval;
			}
			set
			{
				m_yval = value;
			}
		}
		public float ZVal
		{
			get
			{
				return m_zval;
			}
			set
			{
				m_zval = value;
			}
		}
		
		/// <summary>
		/// Expects "x,y,z" on one line. Parsing uses the invariant culture, so the decimal
		/// separator is always a period.
		/// </summary>
		internal void Load(StreamReader sr)
		{
			// Fewer than three fields throws IndexOutOfRangeException; fields after the third are
			// ignored.
			string data = sr.ReadLine();
			string[] splitdata = data.Split (',');
			m_xval = float.Parse (splitdata[0], CultureInfo.InvariantCulture);
			m_yval = float.Parse (splitdata[1], CultureInfo.InvariantCulture);
			m_zval = float.Parse (splitdata[2], CultureInfo.InvariantCulture);
		}
		internal void Save (StreamWriter sw)
		{
			string temp;
			// Formatting also uses the invariant culture, so the decimal separator does not
			// follow the machine's settings.
			string xval = Convert.ToString (m_xval, CultureInfo.InvariantCulture);
			string yval = Convert.ToString (m_yval, CultureInfo.InvariantCulture);
			string zval = Convert.ToString (m_zval, CultureInfo.InvariantCulture);
			temp = xval + "," + yval + "," + zval;
			sw.WriteLine (temp);
		}
	}
	#endregion
	
	/// <summary>
	/// Side values as stored in the integer entry and exit side lines.
	/// </summary>
	public enum PathSide : int
	{
		East = 0,
		South = 1,
		West = 2,
		North = 3,
		PathEnd = 255
	}
}
