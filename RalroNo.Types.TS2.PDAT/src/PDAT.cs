/*
 * Holds a resource made of a header, one entry, a list of relation records and a trailing
 * life-status byte, and converts it to and from the raw byte array of the Unknown base. Load reads
 * rawData through the base and Decode parses it, with the header's FileClass choosing the entry
 * layout. Save runs Encode to rebuild rawData unless raw bytes were assigned directly. A handler
 * on the relation list keeps Entry.NumSimRelations equal to the list's count, and Decode uses that
 * count to know how many relations to read.
 */
using System;
using System.IO;
using RalroNo.DBPF;
using RalroNo.DBPF.IO;

namespace RalroNo.Types.TS2
{
    public class PDAT : RalroNo.DBPF.IO.Unknown, IDisposable, ICloneable, IFileStats, IRawData, ILoadable, ISavable
    {
        PDATHeader			m_pdatHeader;
        PDATEntry			m_pdatEntry;
        PDATRelCollection	m_pdatRelations;
        /// <summary>
        /// Last byte of the encoded data, read and written after the relations.
        /// </summary>
        byte				m_pdatLifeStatus;

        /// <summary>
        /// File classes of the header (Header.FileClass); the entry layout gains fields from EP1 on.
        /// </summary>
        public enum TYPE : uint
        {
            Game = 0x20,
            EP1 = 0x22
        }

        #region Constructor
        public PDAT() : base()
        {
            m_pdatHeader		= new PDATHeader();
            m_pdatEntry			= new PDATEntry();
            m_pdatRelations		= new PDATRelCollection();
            m_pdatLifeStatus	= 0;

            // The count handler keeps Entry.NumSimRelations matching the list; both handlers mark
            // the object dirty.
            m_pdatRelations.CountChanged	+= new EventHandler(entries_CountChanged);
            m_pdatRelations.ItemChanged		+= new EventHandler(entries_ItemChanged);	
        }
        #endregion

        #region Properties
        public PDATHeader Header
        {
            get { return m_pdatHeader; }
            // Replacing Header or Entry swaps the object that Decode and Encode use, and the
            // relation count handler writes into whichever Entry is current.
            set { m_pdatHeader = value; isDirty = true; }
        }
        public PDATEntry Entry
        {
            get { return m_pdatEntry; }
            set { m_pdatEntry = value; isDirty = true; }
        }
        public PDATRelCollection Relations
        {
            get { return m_pdatRelations; }
        }
        public byte LifeStatus
        {
            get { return m_pdatLifeStatus; }
            set { m_pdatLifeStatus = value; isDirty = true; }
        }
        #endregion

        #region Event handlers
        private void entries_CountChanged(object sender, EventArgs e) 
        {
            // Update relations count
            m_pdatEntry.NumSimRelations = (uint)m_pdatRelations.Count;
            isDirty = true; 
        }
        private void entries_ItemChanged(object sender, EventArgs e) { isDirty = true; }
        #endregion

        #region Destructor

        public void Dispose() 
		{
			// Take this object off the finalization queue
			// and prevent finalization code 
			// from executing a second time.
			Dispose(true);
			GC.SuppressFinalize(this);
        }

		protected override void Dispose(bool disposing) 
		{

			// Clears and drops the relation list before the base releases its state, so Relations
			// returns null afterwards.
			if (disposing) 
			{
				// Clear all items
                m_pdatRelations.Clear();
                m_pdatRelations = null;
            }     
			
			base.Dispose(disposing);			
		}
		
		#endregion

        #region ICloneable Members

        public new object Clone()
        {
            PDAT _pdat = (PDAT)base.Clone();
            // Header and entry are assigned as they are rather than cloned, while the relation
            // list gets its own Clone result.
            _pdat.m_pdatHeader		= m_pdatHeader;
            _pdat.m_pdatEntry		= m_pdatEntry;
            _pdat.m_pdatRelations	= (PDATRelCollection)m_pdatRelations.Clone();
            _pdat.m_pdatLifeStatus	= m_pdatLifeStatus;
            return _pdat;
        }

        #endregion

        #region IFileStats Members
        public new bool IsDirty 
        { 
            get { return isDirty; }
            set { base.IsDirty = value; }
        }
        public bool IsLoaded 
        {
            get { return this.isLoaded; }
        }
        public bool IsNew
        {
            get { return this.isNew; }
            set { this.isNew = value; }
        }
        public bool IsCompressed 
        { 
            get { return this.isCompressed; }
            set { this.isCompressed = value; }
        }
        #endregion

        #region IRawData Members
        public override byte[] RawData 
        { 
            get { return this.rawData; }
            set
            {
                // Setting newRawData makes every Save skip Encode, so these bytes are written as
                // given, without the version check in Encode.
                this.rawData = value;	
                this.newRawData = true;
                isDirty = true;
            }
        }
        #endregion

        #region ILoadable Members

        public override void Load(string filename)
        {
            // suppressLoadEvent stays true through base.Load and Decode, and OnLoaded is called
            // only once the fields are decoded.
            this.suppressLoadEvent = true;	
            base.Load (filename);	
            this.Decode();
            this.suppressLoadEvent = false;
            base.OnLoaded();
        }
        
        public override void Load(byte[] data)
        {
            this.suppressLoadEvent = true;	
            base.Load (data);
            this.Decode();
            this.suppressLoadEvent = false;
            base.OnLoaded();
        }
        
        public override void Load(Stream stream, uint size)
        {
            this.suppressLoadEvent = true;	
            base.Load (stream, size);	
            this.Decode();
            this.suppressLoadEvent = false;
            base.OnLoaded();
        }

        #endregion

        #region ISavable Members
        
        public override void Save (string filename)
        {
            // Encode runs first so the base writes bytes built from the current fields, and it
            // throws before OnSaved if the version is not 112.
            // Bytes set by hand through RawData are written as they are.
            if (!this.newRawData)
                this.Encode();	
            base.Save (filename);
        }

        public override byte[] Save ()
        {
            if (!this.newRawData)
                this.Encode();	
            byte[] data = base.Save();
            // Of the three Save overloads, only this one calls OnSaved in this class.
            base.OnSaved();
            return data;
        }

        public override void Save (Stream stream)
        {
            if (!this.newRawData)
                this.Encode();	
            base.Save(stream);
        }

        #endregion

        #region Decode/Encode
        void Decode()	
        {
            // A null buffer or one under 364 bytes leaves every field unchanged.
            if (rawData != null && rawData.Length >= 364)
            {
                BinaryReader r = new BinaryReader(new MemoryStream(this.rawData));
                // The header is read first because Entry.Load needs its FileClass to pick the
                // entry layout.
                m_pdatHeader.Load(r);

                // we only support PDAT v112 for now
                m_pdatEntry.Load(r, m_pdatHeader.FileClass);

                // PDAT relations
                int count = (int)m_pdatEntry.NumSimRelations;
                // The count comes from the entry just read; a value above int.MaxValue turns
                // negative in the cast, e.g. 0x80000000 gives -2147483648, and then no relations
                // are read.
                for (int i = 0; i < count; i++)
                {
                    PDATRel _rel = new PDATRel();
                    _rel.Load(r);
                    m_pdatRelations.Add(_rel);
                }
                
                // The byte after the last relation is taken as the life status.
                m_pdatLifeStatus = r.ReadByte();

                // Clearing the flag here undoes any isDirty that the relation handlers set while
                // items were added.
                isDirty = false;
            }
        }
        
        void Encode()	
        {
            // Only header version 112 is written. Any other version makes every Save that encodes throw
            // before OnSaved and before anything reaches the base.
            if (m_pdatHeader.Version != 112u)
                throw new NullReferenceException("File is not of type PDAT.");

            MemoryStream s = new MemoryStream();
            BinaryWriter w = new BinaryWriter(s);

            m_pdatHeader.Save(w);
            // The entry is written with the same FileClass that selects its layout on read. For
            // the output to decode back, NumSimRelations must equal Relations.Count, and the count
            // handler keeps them equal as the list changes.
            m_pdatEntry.Save(w, m_pdatHeader.FileClass);

            // PDAT relations
            m_pdatRelations.TrimToSize();
            for (int i = 0; i < m_pdatRelations.Count; i++)
                m_pdatRelations[i].Save(w);

            w.Write(m_pdatLifeStatus);

            // The encoded bytes replace rawData, which the base Save then writes.
            this.rawData = s.ToArray();
        }
        #endregion
    }
}
