/*
 * Holds a binary resource made of a HITHeader, a table of HITIndex records and one HITEntry for
 * each index. Decode loads the header, scans forward for a marker value, and reads index records
 * until a second marker. It then seeks to each index's Offset plus 16 to load that index's entry.
 * Encode writes the header, a four-character tag, and all entries, recording each start in the
 * index at the same position; it then writes the index table between two more tags. Because
 * indices and entries are paired by position, Encode needs at least as many indices as entries.
 */
using System;
using System.IO;

using RalroNo.DBPF;
using RalroNo.DBPF.IO;

namespace RalroNo.Types.TS2
{
	/// <summary>
	/// Class definition of the HIT Hit List file.
	/// </summary>
	public class HIT : Unknown, ILoadable, ISavable, IRawData, IFileStats, ICloneable, IDisposable
	{
		#region Attributes

		HITHeader m_header;
		HITIndexCollection m_indices;
		HITEntryCollection m_entries;

		#endregion

		#region Construction

		public HIT()
		{
            m_header = new HITHeader();
			m_indices = new HITIndexCollection();
			m_entries = new HITEntryCollection();

            // With these subscriptions, Add, Insert and Remove on either collection set isDirty.
            m_indices.CountChanged += new EventHandler(indices_CountChanged);
            m_indices.ItemChanged += new EventHandler(indices_ItemChanged);
            m_entries.CountChanged += new EventHandler(entries_CountChanged);
            m_entries.ItemChanged += new EventHandler(entries_ItemChanged);
		}

		#endregion

		#region Properties

        public HITHeader Header
		{
            get { return m_header; }
			set 
			{
                m_header = value;
				isDirty = true;
			}
		}

        public HITIndexCollection Indices
        {
            get { return m_indices; }
        }

        public HITEntryCollection Entries
        {
            get { return m_entries; }
        }
        #endregion

        #region Event Handling

        void indices_CountChanged(object sender, EventArgs e)
        {
            isDirty = true;
        }

        void indices_ItemChanged(object sender, EventArgs e)
        {
            isDirty = true;
        }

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
            // After disposal Indices and Entries return null, while the header is kept.
            if (disposing)
            {
                m_indices.Clear();
                m_indices = null;

                m_entries.Clear();
                m_entries = null;
            }
            base.Dispose(disposing);
        }

        #endregion

        #region ICloning Members

        public object Clone()
        {
            HIT clone = base.Clone() as HIT;
            clone.m_header = m_header;
            // The new index list holds the same HITIndex objects, so an Offset that Encode changes
            // on one copy is seen by the other.
            clone.m_indices = (HITIndexCollection)m_indices.Clone();
            clone.m_entries = (HITEntryCollection)m_entries.Clone();
            return clone;
        }

        #endregion

        #region IFile Members

        public bool IsDirty
		{
			get { return isDirty; }
			// Writes the field directly rather than through the base property.
			set { isDirty = value; }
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
			set { rawData = value; newRawData = true; isDirty = true; }
		}

		#endregion

		#region ILoadable Members
		public override void Load(string filename)
		{
			suppressLoadEvent = true;
			base.Load(filename);
			Decode();
			// suppressLoadEvent is cleared again before OnLoaded is raised.
			suppressLoadEvent = false;
			this.OnLoaded();
		}

		public override void Load(byte[] data)
		{
			suppressLoadEvent = true;
			base.Load(data);
			Decode();
			suppressLoadEvent = false;
			this.OnLoaded();
        }

        public override void Load(Stream stream, uint size)
        {
            suppressLoadEvent = true;
            base.Load(stream, size);
            Decode();
            suppressLoadEvent = false;
            this.OnLoaded();
        }
        #endregion

        #region ISavable Members

        public override void Save(string filename)
        {
            // Encode is skipped when RawData was assigned directly, so those bytes are written as
            // given.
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
            uint counter = 0;
            uint INDX;
            MemoryStream istream = new MemoryStream(rawData);
			BinaryReader reader = new BinaryReader(istream);

			// header
            m_header.Load(reader);
            // Skips the four bytes that follow the header without using them.
            reader.ReadInt32();
           // Sliding scan: each miss reads four bytes and steps back three, so reads start at
           // offsets 8, 9, 10 and so on until the marker value appears. If the stream has no
           // marker, ReadUInt32 throws EndOfStreamException at the end.
           while ((INDX = reader.ReadUInt32()) != 1347702341)
            {
                reader.BaseStream.Position-=3;
            }
            // Peeks four bytes. Unless they are the closing marker, it steps back four so that
            // HITIndex.Load reads the record from its first byte.
            while ((counter = reader.ReadUInt32()) != 1414415685)
            {
                reader.BaseStream.Position-=4;
                HITIndex index = new HITIndex();
                index.Load(reader);
                m_indices.Add(index);

            }
            for (int i = 0; i < m_indices.Count ;i++ )
            {
                // Offsets are stored 16 less than the absolute position, as Encode writes them, so
                // Offset 24 seeks to byte 40.
                reader.BaseStream.Position = m_indices[i].Offset + 16;
                HITEntry entry = new HITEntry();
                entry.Load(reader);
                m_entries.Add(entry);
            }
            // The Adds above set isDirty through the count events, so it is cleared to mark
            // freshly loaded data unchanged.
            isDirty = false;
		}

		private void Encode()
		{
            MemoryStream ostream = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(ostream);

            // header
            m_header.Save(writer);
 
            // prologue
            writer.Write("TRAX".ToCharArray());

            // data
            for (int i = 0; i < m_entries.Count; i++)
            {

                // Stores the entry's start minus 16 in the index at the same position, so an entry
                // starting at byte 40 stores 24; index i must exist for every entry i.
                m_indices[i].Offset = (uint)writer.BaseStream.Position - 16;
                m_entries[i].Save(writer);
            }
            // The index table follows the entries because its offsets are known only after the
            // entries are written.
            writer.Write("ENTP".ToCharArray());
            for (int i=0; i < m_indices.Count; i++)
            m_indices[i].Save(writer);

            // epilogue
            writer.Write("EENT".ToCharArray());
            // Flush pushes the buffered bytes into ostream before ToArray copies them.
            writer.Flush();
            rawData = ostream.ToArray();
        }
        #endregion

    }
}
