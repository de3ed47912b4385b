/*
 * Parses and rebuilds a text resource that starts with a [Broadcasts] line and a numbered list,
 * followed by bracketed sections that each become a MADHEntry. Decode checks the header, skips the
 * list up to the first empty line, then gathers each section's lines into one string for
 * MADHEntry.Load. Encode regenerates the numbered list from each entry's Broadcast value and then
 * lets each entry write its own section. Load and Save follow the same base-class sequence as the
 * other resource types, and collection events mark the object dirty.
 */
using System;
using System.IO;
using RalroNo.DBPF;
using RalroNo.DBPF.IO;

namespace RalroNo.Types.TS2
{
	public class MADH : Unknown, IDisposable, ICloneable
	{
		private MADHEntryCollection	m_entries;

		public MADH()
		{
			m_entries = new MADHEntryCollection();
			m_entries.CountChanged +=new EventHandler(entries_CountChanged);
			m_entries.ItemChanged  +=new EventHandler(entries_ItemChanged);
		}

		public MADHEntryCollection Entries
		{
			get
			{
				return m_entries;
			}
		}

		private void entries_CountChanged(object sender, EventArgs e)
		{
			isDirty = true;
		}

		private void entries_ItemChanged(object sender, EventArgs e)
		{
			isDirty = true;
		}

		public new void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing) 
			{
				m_entries.Clear();
				m_entries = null;
			}
			base.Dispose (disposing);
		}

		public new object Clone()
		{
			MADH newObj = (MADH)base.Clone();
			newObj.m_entries = (MADHEntryCollection)m_entries.Clone();
			return newObj;
		}

		public new bool IsDirty
		{
			get{return isDirty;}
			set{isDirty = value;}
		}

		public new bool IsLoaded
		{
			get{return isLoaded;}
		}

		public new bool IsNew
		{
			get{return isNew;}
			set{isNew = value;}
		}

		public new bool IsCompressed
		{
			get{return isCompressed;}
			set{isCompressed = value;}
		}

		public override byte [] RawData
		{
			get {return rawData;}
			set
			{
				rawData = value;
				newRawData = true;
				isDirty = true;
			}
		}

		public override void Load(string filename)
		{
			suppressLoadEvent = true;
			base.Load(filename);
			Decode();
			suppressLoadEvent = false;
			base.OnLoaded();
		}

		public override void Load(byte[] data)
		{
			suppressLoadEvent = true;
			base.Load(data);
			Decode();
			suppressLoadEvent = false;
			base.OnLoaded();
		}

		public override void Load(System.IO.Stream stream, uint size)
		{
			suppressLoadEvent = true;
			base.Load(stream,size);
			Decode();
			suppressLoadEvent = false;
			base.OnLoaded();
		}

		public override void Save(string filename)
		{
			if (!newRawData)
				Encode();
			base.Save (filename);
		}

		public override byte[] Save()
		{
			if (!newRawData)
				Encode();
			byte[] data = base.Save();
			base.OnSaved();
			return data;
		}

		public override void Save(System.IO.Stream stream)
		{
			if (!newRawData)
				Encode();
			base.Save (stream);
		}
		
		private void Decode()
		{
			StreamReader br = new StreamReader(new MemoryStream(rawData));
			
			/// [Broadcasts] on its own line
			string tmpStr = br.ReadLine();
			// A missing header stops loading with a DBPFException before any entry is read.
			if(!tmpStr.StartsWith("[Broadcasts]"))
				throw new DBPFException("Warning. This MADhandler has an invalid header section");

			/// Following lines state the number of the broadcast and its name
			string tmpLine;
			// The numbered list is not parsed. Its lines are read and dropped up to a blank line
			// or the end of the text, and Encode rebuilds the list from the entries.
			do
			{
				tmpLine = br.ReadLine();
			}
			while(tmpLine != null && tmpLine != "");

			tmpStr = string.Empty;
			string   entryStr = "";
			int entryStarted = 0;
			// Example: the lines [A], x=1, [B], y=2 give one entry of "[A]", a newline and "x=1"
			// inside this loop, and a second entry of "[B]", a newline and "y=2" after it. Blank
			// lines, and any text while no section is open, are dropped.
			while((tmpStr = br.ReadLine()) != null )
			{
				if(tmpStr.Length > 0)
				{
					if(!tmpStr.StartsWith("[") && entryStarted != 0)
						entryStr = entryStr + '\n' + tmpStr;
				
					if(tmpStr.StartsWith("["))
					{
						if(entryStarted == 1)
						{
							MADHEntry newEntry = new MADHEntry();
							newEntry.Load(entryStr);
							m_entries.Add(newEntry);
							// A closing "[/name]" line ends the section; any other header starts the next.
							if(tmpStr.StartsWith("[/"))
								entryStarted = 0;
							else
								entryStr = tmpStr;
						}
						else
						{
							entryStr = string.Empty;
							entryStr = tmpStr;
							entryStarted = 1;
						}
					}
				}
			}
			// The last open section has no following header to close it, so it is stored here.
			if(entryStarted == 1)
			{
				MADHEntry newEntry = new MADHEntry();
				newEntry.Load(entryStr);
				m_entries.Add(newEntry);
			}
			isDirty = false;
		}

		private void Encode()
		{
			MemoryStream ms = new MemoryStream();
			StreamWriter sw = new StreamWriter(ms);

			sw.WriteLine("[Broadcasts]");
			for(int i = 1; i <= m_entries.Count; i++)
			{
				MADHEntry tmpEntry = m_entries[i-1];
				// Numbering starts at 1, so entry index i-1 is written as line i; the first entry
				// becomes "1=" followed by its Broadcast.
				sw.WriteLine(i.ToString() + '=' + tmpEntry.Broadcast);
			}
			
			for(int i = 0; i < m_entries.Count; i++)
			{
				MADHEntry tmpEntry = m_entries[i];
				tmpEntry.Save(sw);
			}
			// StreamWriter buffers its output, so without Flush the ToArray call could miss the
			// tail of the text.
			sw.Flush();
			rawData = ms.ToArray();
		}
	}
}
