/*
 * Holds one bracketed section of an INI-style text block: a header name and the IsGames, Folder
 * and File keys. Load parses the section from a string, and Save writes it back in the same
 * layout.
 */
using System;

namespace RalroNo.Types.TS2
{
	public class MADHEntry
	{
		private string m_broadcast;
		private int m_isgames;
		private string m_folder;
		private string m_file;
		public MADHEntry()
		{
			m_broadcast = "";
			m_isgames = 0;
			m_folder = "";
			m_file = "";
		}
		public string Broadcast
		{
			get{return m_broadcast;}
			set{m_broadcast = value;}
		}
		public int IsGames
		{
			get{return m_isgames;}
			set{m_isgames = value;}
		}
		public string Folder
		{
			get{return m_folder;}
			set{m_folder = value;}
		}
		public string File
		{
			get{return m_file;}
			set{m_file = value;}
		}
		/// <summary>
		/// Scans every line, so if a key appears more than once the last one wins. Keys missing
		/// from data keep their current values. Int32.Parse throws FormatException if the IsGames
		/// value is not an integer.
		/// </summary>
		internal void Load(string data)
		{
			System.IO.StringReader reader= new System.IO.StringReader(data);
			string line=string.Empty;
			while((line = reader.ReadLine()) != null)
			{
				if(line.StartsWith("["))
				{
					// Drops the first and last characters, so "[News]" gives "News". The last
					// character is dropped whether or not it is "]".
					line = line.Substring(1,line.Length-2);
					m_broadcast = line;
				}
				if(line.StartsWith("IsGames="))
					m_isgames = Int32.Parse(line.Substring(8));
				if(line.StartsWith("Folder="))
					m_folder = line.Substring(7);
				if(line.StartsWith("File="))
					m_file = line.Substring(5);
			}
		}
		internal void Save(System.IO.StreamWriter sw)
		{
			// The blank line separates this section from whatever the writer already holds.
			sw.WriteLine();
			sw.WriteLine("["+m_broadcast+"]");
			sw.WriteLine("IsGames="+m_isgames.ToString());
			sw.WriteLine("Folder="+m_folder);
			sw.WriteLine("File="+m_file);
		}
	}
}
