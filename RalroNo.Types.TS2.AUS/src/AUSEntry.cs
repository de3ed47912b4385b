using System.IO;
using System.Collections.Specialized;

using RalroNo;

namespace RalroNo.Types.TS2
{
	/// <summary>
	/// Holds the sound list as one string per text line, in file order.
	/// </summary>
	public class AUSEntry
	{
		StringCollection m_AUSdata;

		# region Constructors

		public AUSEntry() 
		{
			m_AUSdata = new StringCollection();
		}

		# endregion

		# region Properties

		// The AUS file is just a gigantic string, so there is no need to break it down into
		// individual variables for decode/encode purposes. I will compile this into a string collection
		// object when I load the raw data. 

		public StringCollection AUSLine
		{
			get{ return m_AUSdata; }
			set{ m_AUSdata = value; }
		}

		# endregion

		# region Internal Methods

		/// <summary>
		/// Appends to whatever is already held, so loading twice duplicates the lines. ReadLine
		/// splits on \r, \n or \r\n, and a trailing newline adds no empty entry.
		/// </summary>
		internal void Load(string data)
		{
			StringReader rdr = new StringReader( data );
			string str = string.Empty;
			while ( (str = rdr.ReadLine() ) != null)
				m_AUSdata.Add( str );
		}

		/// <summary>
		/// Writes each line with the writer's own newline, so the line endings may differ from
		/// those that were loaded.
		/// </summary>
		internal void Save( StreamWriter sw )
		{
            for (int i = 0; i < m_AUSdata.Count; i++)
                sw.WriteLine( m_AUSdata[i] );
		}

		# endregion
	}
}
