/*
 * Holds a text resource whose first line must start with 'version 7', followed by two free header
 * strings, fourteen integer settings and a list of FSCEntry records, one for each remaining
 * non-empty line. Load has the base class fill rawData, and Decode then parses it line by line.
 * Save calls Encode to write the same layout back, unless raw bytes were assigned through RawData.
 * Each property setter and each count change in Entries sets isDirty. Decode resets the flag to
 * false once it has added the entries.
 */
using System;
using System.IO;

using RalroNo.DBPF;
using RalroNo.DBPF.IO;

namespace RalroNo.Types.TS2
{
    public class FSC : Unknown, ILoadable, ISavable, IRawData, IFileStats, ICloneable, IDisposable
	{
		#region Attributes

		/// <summary>
		/// Decode fills this from every non-empty line after the fourth; Encode writes each entry
		/// through FSCEntry.Save in list order.
		/// </summary>
		FSCEntryCollection m_entries;

        /// <summary>
        /// The second line of the text, kept and written back verbatim.
        /// </summary>
        string m_headerstring;
        /// <summary>
        /// The fourth line, read after the integer line and written back in the same place.
        /// </summary>
        string m_sheaderstring;

        /// <summary>
        /// The fourteen integers below fill tab-separated fields 0 to 13 of the third line in
        /// declaration order, from Volume at field 0 to DifY at field 13; Decode and Encode must
        /// keep the same order.
        /// </summary>
        int m_vol;
        int m_pri;
        int m_min;
        int m_max;
        int m_rows;
        int m_cols;
        int m_tempo;
        int m_bpb;
        int m_selx;
        int m_sely;
        int m_quanx;
        int m_quany;
        int m_difx;
        int m_dify;

        #endregion

        #region Construction

        public FSC()
        {
            m_entries = new FSCEntryCollection();

            m_headerstring = "";
            m_sheaderstring = "";

            m_vol = 0;
            m_pri = 0;
            m_min = 0;
            m_max = 0;
            m_rows = 0;
            m_cols = 0;
            m_tempo = 0;
            m_bpb = 0;
            m_sely = 0;
            m_selx = 0;
            m_quanx = 0;
            m_quany = 0;
            m_difx = 0;
            m_dify =0;

            // With these subscriptions, Add, Insert and Remove on Entries set isDirty, including
            // the Adds that Decode makes.
            m_entries.CountChanged += new EventHandler(entries_CountChanged);
            m_entries.ItemChanged += new EventHandler(entries_ItemChanged);
        }

        #endregion

        #region Properties
        
        public FSCEntryCollection Entries
        {
            get { return m_entries; }
        }

        /// <summary>
        /// This setter and those below store any int without checks and set isDirty, so the next
        /// Save re-encodes.
        /// </summary>
        public int Volume
		{
            get { return m_vol; }
			set
			{
                m_vol = value;
				isDirty = true;
			}
		}

        public int Priority
		{
            get { return m_pri; }
            set
            {
                m_pri = value;
                isDirty = true;
            }
        }
        public int MinTracks
        {
            get { return m_min; }
            set
            {
                m_min = value;
                isDirty = true;
            }
        }
        public int MaxTracks
        {
            get { return m_max; }
            set
            {
                m_max = value;
                isDirty = true;
            }
        }
        public int Rows
        {
            get { return m_rows; }
            set
            {
                m_rows = value;
                isDirty = true;
            }
        }
        public int Columns
        {
            get { return m_cols; }
            set
            {
                m_cols = value;
                isDirty = true;
            }
        }
        public int Tempo
        {
            get { return m_tempo; }
            set
            {
                m_tempo = value;
                isDirty = true;
            }
        }
        public int BeatsPerBar
        {
            get { return m_bpb; }
            set
            {
                m_bpb = value;
                isDirty = true;
            }
        }
        public int SelX
        {
            get { return m_selx; }
            set
            {
                m_selx = value;
                isDirty = true;
            }
        }
        public int SelY
        {
            get { return m_sely; }
            set
            {
                m_sely = value;
                isDirty = true;
            }
        }
        public int QuanX
        {
            get { return m_quanx; }
            set
            {
                m_quanx = value;
                isDirty = true;
            }
        }
        public int QuanY
        {
            get { return m_quany; }
            set
            {
                m_quany = value;
                isDirty = true;
            }
        }
        public int DifX
        {
            get { return m_difx; }
            set
            {
                m_difx = value;
                isDirty = true;
            }
        }
        public int DifY
        {
            get { return m_dify; }
            set
            {
                m_dify = value;
                isDirty = true;
            }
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

        #region IDispose Implementation

        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        protected override void Dispose(bool disposing)
        {
            // After disposal Entries returns null.
            if (disposing)
            {
                m_entries.Clear();
                m_entries = null;
            }
            base.Dispose(disposing);
        }

        #endregion

        #region ICloning Members

        /// <summary>
        /// Copies each scalar field by hand. The entry list is rebuilt with the same FSCEntry
        /// objects, so the entries are shared with the clone.
        /// </summary>
        public object Clone()
        {
            FSC clone = base.Clone() as FSC;
            clone.m_headerstring = m_headerstring;
            clone.m_sheaderstring = m_sheaderstring;
            clone.m_vol = m_vol;
            clone.m_pri = m_pri;
            clone.m_min = m_min;
            clone.m_max = m_max;
            clone.m_rows = m_rows;
            clone.m_cols = m_cols;
            clone.m_tempo = m_tempo;
            clone.m_bpb = m_bpb;
            clone.m_selx = m_selx;
            clone.m_sely = m_sely;
            clone.m_quanx = m_quanx;
            clone.m_quany = m_quany;
            clone.m_difx = m_difx;
            clone.m_dify = m_dify;
            clone.m_entries = (FSCEntryCollection)m_entries.Clone();

            return clone;
        }

        #endregion

        #region IFile Members

        public bool IsDirty
        {
            get { return isDirty; }
            // Writes through the base property, while the getter reads the field.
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
            // Setting raw bytes sets newRawData, so every Save overload skips Encode and keeps
            // these bytes as given.
            set { rawData = value; newRawData = true; isDirty = true; }
        }

        #endregion

        #region ILoadable Members

        public override void Load(string filename)
        {
            // suppressLoadEvent is set before the base load, and OnLoaded is raised only after
            // Decode has parsed rawData.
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
            // Encode regenerates rawData from the fields and Entries unless RawData was assigned
            // directly.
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

        private void Decode()

        {

            MemoryStream istream = new MemoryStream(rawData);

            StreamReader reader = new StreamReader(istream);

            string line = reader.ReadLine();

            // Any other first line throws DBPFException before any field is changed.
            if (!line.StartsWith("version 7")) throw new DBPFException("Warning. This Freshness Score is of invalid version");

            m_headerstring=reader.ReadLine();
            line = reader.ReadLine();
            // Trim removes the leading tab that Encode writes, so '\t5\t2\t...' becomes
            // '5\t2\t...' and field 0 is Volume. Fewer than fourteen fields throws
            // IndexOutOfRangeException. A non-numeric or empty field, as from two tabs in a row,
            // throws FormatException, and any earlier fields stay assigned.
            line = line.Trim();
            string[] vals = line.Split('\t');
            m_vol = Int32.Parse(vals[0]);
            m_pri = Int32.Parse(vals[1]);
            m_min = Int32.Parse(vals[2]);
            m_max = Int32.Parse(vals[3]);
            m_rows = Int32.Parse(vals[4]);
            m_cols = Int32.Parse(vals[5]);
            m_tempo = Int32.Parse(vals[6]);
            m_bpb = Int32.Parse(vals[7]);
            m_selx = Int32.Parse(vals[8]);
            m_sely = Int32.Parse(vals[9]);
            m_quanx = Int32.Parse(vals[10]);
            m_quany = Int32.Parse(vals[11]);
            m_difx = Int32.Parse(vals[12]);
            m_dify = Int32.Parse(vals[13]);
            // Read only after the integer line, so it must be the fourth line.
            m_sheaderstring = reader.ReadLine();

            line = string.Empty;
            // Clear does not raise CountChanged, but each Add below does.
            m_entries.Clear();

            // Each remaining non-empty line becomes one FSCEntry; reading stops at end of stream,
            // not at a marker.
            while ((line = reader.ReadLine()) != null)
            {
                if (line.Length > 0)
                {

                    FSCEntry entry = new FSCEntry();

                    entry.Load(line);

                    m_entries.Add(entry);
                }

            }
            // The Adds above set isDirty through CountChanged, so it is cleared here to mark
            // freshly loaded data unchanged.
            isDirty = false;

        }
 
        /// <summary>
        /// Writes the four header lines and then the entries in the order Decode reads them; no
        /// length prefix is added, so rawData holds only the text bytes.
        /// </summary>
        private void Encode() 
        {
            MemoryStream ostream = new MemoryStream();
            StreamWriter writer = new StreamWriter(ostream);
            writer.WriteLine("version 7");
            writer.WriteLine(m_headerstring);
            // A tab precedes each value, including the first, so the line starts with the tab that
            // Decode trims off.
            writer.WriteLine('\t' + m_vol.ToString() + '\t' + m_pri.ToString() + '\t' +  m_min.ToString() + '\t' + m_max.ToString() + '\t'
                + m_rows.ToString() + '\t' + m_cols.ToString() + '\t' + m_tempo.ToString() + '\t' + m_bpb.ToString() + '\t' + m_selx.ToString()
                + '\t' + m_sely.ToString() + '\t' + m_quanx.ToString() + '\t' + m_quany.ToString() + '\t' + m_difx.ToString() + '\t' + m_dify.ToString());
            writer.WriteLine(m_sheaderstring);

            for (int i = 0; i < m_entries.Count; i++)
            {

                FSCEntry entry = m_entries[i];

                entry.Save(writer);

            }
            // Flush moves the buffered text into ostream before ToArray copies it.
            writer.Flush();
            rawData = ostream.ToArray();

        }

        #endregion
    }
}
