/*
 * Holds an audio script resource as a script type string plus an ordered list of AUSEntry blocks,
 * and converts between them and the raw bytes kept by the Unknown base class. Load has the base
 * class fill rawData, then Decode splits the text into blocks marked by _line_ and _end_line_
 * lines. Save runs Encode to rebuild rawData, unless raw bytes were assigned directly through
 * RawData. Setting ScriptType, or a count change in Entries reported through handlers wired in the
 * constructor, sets the shared isDirty flag.
 */
using System;
using System.IO;

using RalroNo.DBPF;
using RalroNo.DBPF.IO;

namespace RalroNo.Types.TS2
{
    /// <summary>
    /// Class definition of the AUS Audio Scripting file.
    /// </summary>
    public class AUS : Unknown, ILoadable, ISavable, IRawData, IFileStats, ICloneable, IDisposable
	{
		#region Attributes

		/// <summary>
		/// Taken from the first decoded line; Encode writes it as the first line and as the suffix
		/// of every block marker.
		/// </summary>
		string m_scriptType;
        AUSEntryCollection m_entries;

        #endregion

        #region Construction

        public AUS()
        {
            m_scriptType = "";
            m_entries = new AUSEntryCollection();
            // With these subscriptions, Add, Insert and Remove on Entries mark this file dirty.
            m_entries.CountChanged += new EventHandler(entries_CountChanged);
            m_entries.ItemChanged += new EventHandler(entries_ItemChanged);
        }

        #endregion

        #region IDispose Implementation

        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// After disposal Entries returns null.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                m_entries.Clear();
                m_entries = null;
            }
            base.Dispose(disposing);
        }

        #endregion

        #region ICloning Members

        public override object Clone()
        {
            AUS clone = base.Clone() as AUS;
            clone.m_scriptType = m_scriptType;
            // The new collection holds the same AUSEntry objects, so the entries are shared with
            // the clone; only the list itself is new.
            clone.m_entries = (AUSEntryCollection)m_entries.Clone();
            return clone;
        }

        #endregion

        #region Properties

		public string ScriptType
		{
			get { return m_scriptType; }
			set
			{
				m_scriptType = value;
				isDirty = true;
			}
		}

        public AUSEntryCollection Entries
        {
            get { return m_entries; }
        }

        #endregion

        #region Event Handling

        void entries_CountChanged(object sender, EventArgs e)
        {
            isDirty = true;
        }

        void entries_ItemChanged(object sender, EventArgs e)
        {
            isDirty = true;
        }

        #endregion

        #region IFile Members

        public bool IsDirty
		{
			get { return isDirty; }
			set { base.IsDirty = value; }
		}

		public bool IsLoaded
		{
			get { return isLoaded; }
		}

		public bool IsNew
		{
			get { return isNew; }
			set { isNew = value; }
		}

		public bool IsCompressed
		{
			get { return isCompressed; }
			set { isCompressed = value; }
		}

		public override byte[] RawData
		{
			get { return rawData; }
			// Assigning raw bytes sets newRawData, so every Save overload skips Encode and writes
			// these bytes unchanged.
			set { rawData = value; newRawData = true; isDirty = true; }
		}

		#endregion

		#region ILoadable Members

		public override void Load(string filename)
		{
			suppressLoadEvent = true;
			base.Load(filename);
			Decode();
			OnLoaded();
		}

		public override void Load(byte[] data)
		{
			suppressLoadEvent = true;
			base.Load(data);
			Decode();
			OnLoaded();
		}

		public override void Load(Stream stream, uint size)
		{
			suppressLoadEvent = true;
			base.Load(stream, size);
			Decode();
			OnLoaded();
		}

		#endregion

		#region ISavable Members

		public override void Save(string filename)
		{
			// Encode rebuilds rawData from ScriptType and Entries before the base class writes it.
			if (!newRawData)
				Encode();
			base.Save(filename);
		}

		public override byte[] Save()
		{
			if (!newRawData)
				Encode();
			// Of the three overloads, only this one raises OnSaved.
			byte[] data = base.Save();
			OnSaved();
			return data;
		}

		public override void Save(Stream stream)
		{
			if (!newRawData)
				Encode();
			base.Save(stream);
		}

		#endregion

		#region Data IO

		protected virtual void Decode()
		{
			MemoryStream istream = new MemoryStream(rawData);
			StreamReader reader = new StreamReader(istream);
			string line = reader.ReadLine();
            // Drops the first four characters of the line, so a first line 'abcdXYZ' gives 'XYZ';
            // a line shorter than four characters throws.
            m_scriptType = line.Substring(4);
            string str = string.Empty;
            string scr = "";
            int pass = 0;
            // The text must contain a line exactly equal to '_end'; at end of stream ReadLine
            // returns null, and str.Length then throws.
            while ((str = reader.ReadLine()) != "_end")
            {
                if (str.Length > 0)
                {
                    // Other lines are appended only while a block is open (pass is 1); lines
                    // outside a marker pair are dropped.
                    if ((!str.StartsWith("_line_")) && (!str.StartsWith("_end_line")))
                        if (pass!=0 )
                        scr +="\n" + str;
                    // The block text starts with the marker itself: '_line_0_X', 'a', 'b',
                    // '_end_line_0_X' hands '_line_0_X\na\nb' to AUSEntry.Load.
                    if (str.StartsWith("_line_"))
                    {
                        scr = string.Empty;
                        scr = str;
                        pass = 1;
                    }
                    // The closing marker is not appended; it turns the gathered text into one
                    // entry and closes the block.
                    if (str.StartsWith("_end_line_"))
                    {
                        AUSEntry entry = new AUSEntry();
                        entry.Load(scr);
                        m_entries.Add(entry);
                        pass = 0;
                    }
                }
                }
            }

		protected virtual void Encode()
		{
			MemoryStream ostream = new MemoryStream();
			StreamWriter writer = new StreamWriter(ostream);

			// header
            writer.WriteLine(m_scriptType);

			// data
			for (int i=0; i<m_entries.Count; i++)
			{
				AUSEntry entry = m_entries[i];
                // One empty line comes before the first entry and two come between entries.
                if(i!=0) writer.WriteLine();
                writer.WriteLine();
                // Markers carry the entry position and the script type, so entry 2 with type 'X'
                // is wrapped in '_line_2_X' and '_end_line_2_X'.
                writer.WriteLine("_line_" + i + "_" + m_scriptType);
				entry.Save(writer);
                writer.WriteLine("_end_line_" + i + "_" + m_scriptType);
            }

            // This line ends Decode's loop; the return line after it is never read back.
            writer.WriteLine("_end");
            writer.WriteLine('\t' + "return");
            // Flush moves the buffered text into ostream before ToArray reads it.
            writer.Flush();
            
			// data size
			byte[] buffer = ostream.ToArray();
			// Prefixes the text with its byte length as a 4-byte int in the machine's byte order:
			// a 100-byte text gives 104 bytes of rawData, the first four holding 100.
			byte[] size = BitConverter.GetBytes(buffer.Length);
			rawData = new byte[buffer.Length + size.Length];
			Array.Copy(size, 0, rawData, 0, 4);
			Array.Copy(buffer, 0, rawData, 4, buffer.Length);
		}

		#endregion
	}
}
