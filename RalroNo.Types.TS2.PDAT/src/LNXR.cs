/*
 * Holds a resource made of a version, a list of keys, a list of MSTR entries and a list of data
 * records, and converts it between those fields and the raw byte array kept by the Unknown base.
 * Load fills rawData through the base, and Decode then parses it into the three collections. Save
 * runs Encode to rebuild rawData from the fields, unless raw bytes were assigned directly, and
 * then hands off to the base. Handlers on the collections keep the stored counts and the isDirty
 * flag in step with edits. One count field is shared by the key list and the data list.
 */
using System;
using System.IO;

namespace RalroNo.Types.TS2
{
    public class LNXR : RalroNo.DBPF.IO.Unknown, IDisposable, ICloneable, RalroNo.DBPF.IO.IFileStats, RalroNo.DBPF.IO.IRawData, RalroNo.DBPF.IO.ILoadable, RalroNo.DBPF.IO.ISavable
    {
        uint	m_lnxrVersion;
        /// <summary>
        /// Single count that is written in the header and that Decode uses for both the key list
        /// and the data list; the key and data count handlers each overwrite it with their own
        /// list's Count, so it follows whichever list changed last.
        /// </summary>
        int		m_lnxrCount1;
        LNXRKeyCollection
                m_lnxrKeys;
        /// <summary>
        /// Each terminator is kept as read and written back unchanged, so a load followed by a save
        /// reproduces it.
        /// </summary>
        uint	m_lnxrKeyTerm;
        /// <summary>
        /// Stored as a short because the format holds this count in two bytes; mstrs_CountChanged
        /// casts Count into it.
        /// </summary>
        short	m_lnxrMSTRCount;
        LNXRMstrCollection
                m_lnxrMstrs;
        uint	m_lnxrMstrTerm;
        LNXRDataCollection
                m_lnxrData;
        uint	m_lnxrDataTerm;

        #region Constructor
        public LNXR() : base()
        {
            m_lnxrVersion	= 0;
            m_lnxrCount1	= 0;
            m_lnxrKeys		= new LNXRKeyCollection();
            m_lnxrKeyTerm	= 0;
            m_lnxrMSTRCount	= 0;
            m_lnxrMstrs		= new LNXRMstrCollection();
            m_lnxrMstrTerm	= 0;
            m_lnxrData		= new LNXRDataCollection();
            m_lnxrDataTerm	= 0;

            // These subscriptions tie the collections to this object: count changes refresh the
            // stored counts, and every change marks the object dirty.
            m_lnxrKeys.CountChanged += new EventHandler(keys_CountChanged);
            m_lnxrKeys.ItemChanged	+= new EventHandler(keys_ItemChanged);
            m_lnxrMstrs.CountChanged+= new EventHandler(mstrs_CountChanged);
            m_lnxrMstrs.ItemChanged	+= new EventHandler(mstrs_ItemChanged);
            m_lnxrData.CountChanged	+= new EventHandler(data_CountChanged);
            m_lnxrData.ItemChanged	+= new EventHandler(data_ItemChanged);	
        }
        #endregion

        #region Properties
        public uint Version
        {
            get { return m_lnxrVersion;	}
            set { m_lnxrVersion = value; isDirty = true; }
        }
        /// <summary>
        /// list of LNXR Keys storing 'version' & 'full name' of meshes
        /// </summary>
        public LNXRKeyCollection Keys
        {
            get { return m_lnxrKeys; }
        }
        /// <summary>
        /// list of MSTR strings: the reference/dependency list
        /// </summary>
        public LNXRMstrCollection Mstrs
        {
            get { return m_lnxrMstrs; }
        }
        /// <summary>
        /// list of LNXR data: the mesh 'ref id', 'parent id', & 'flags'
        /// </summary>
        public LNXRDataCollection Data	
        {
            get { return m_lnxrData; }
        }
        #endregion

        #region Event handlers

        private void keys_CountChanged(object sender, EventArgs e) 
        {
            m_lnxrCount1 = m_lnxrKeys.Count;
            isDirty = true; 
        }
        private void keys_ItemChanged(object sender, EventArgs e) { isDirty = true; }

        private void mstrs_CountChanged(object sender, EventArgs e) 
        {
            // The cast wraps above 32767, e.g. 40000 entries store -25536, which Decode reads as a
            // negative count and so loads no MSTR entries.
            m_lnxrMSTRCount = (short)m_lnxrMstrs.Count;
            isDirty = true; 
        }
        private void mstrs_ItemChanged(object sender, EventArgs e)  { isDirty = true; }

        private void data_CountChanged(object sender, EventArgs e) 
        {
            m_lnxrCount1 = m_lnxrData.Count;
            isDirty = true; 
        }
        private void data_ItemChanged(object sender, EventArgs e)  { isDirty = true; }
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

        /// <summary>
        /// Clears and drops the three collections before the base releases its own state, so the
        /// collection properties return null afterwards.
        /// </summary>
        protected override void Dispose(bool disposing) 
		{

			if (disposing) 
			{
                m_lnxrKeys.Clear();
                m_lnxrKeys = null;
                m_lnxrMstrs.Clear();
                m_lnxrMstrs = null;
                m_lnxrData.Clear();
                m_lnxrData = null;
            }     
			
			base.Dispose(disposing);			
		}
        #endregion

        #region ICloneable Members

        public new object Clone()
        {
            // base.Clone supplies the copy of the base state; each of the three collections is
            // replaced with its own Clone result rather than shared, and the counts and
            // terminators are copied alongside.
            LNXR _lnxr	= (LNXR)base.Clone();
            _lnxr.m_lnxrVersion = m_lnxrVersion;
            _lnxr.m_lnxrCount1	= m_lnxrCount1;
            _lnxr.m_lnxrKeys	= (LNXRKeyCollection)m_lnxrKeys.Clone();
            _lnxr.m_lnxrKeyTerm	= m_lnxrKeyTerm;
            _lnxr.m_lnxrMSTRCount=m_lnxrMSTRCount;
            _lnxr.m_lnxrMstrs	= (LNXRMstrCollection)m_lnxrMstrs.Clone();
            _lnxr.m_lnxrMstrTerm= m_lnxrMstrTerm;
            _lnxr.m_lnxrData	= (LNXRDataCollection)m_lnxrData.Clone();
            _lnxr.m_lnxrDataTerm= m_lnxrDataTerm;
            return _lnxr;
        }

        #endregion

        #region IFileStats Members
        /// <summary>
        /// Reads the isDirty field directly but writes through base.IsDirty.
        /// </summary>
        public bool IsDirty 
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
                // given and later field edits are not encoded into them.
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
            // Encode runs first so the base writes bytes built from the current fields.
            // Bytes set by hand through RawData are written as they are.
            if (!this.newRawData)
                this.Encode();	
            base.Save (filename);
        }

        public override byte[] Save ()
        {
            if (!this.newRawData)
                this.Encode();	
            // Of the three Save overloads, only this one calls OnSaved in this class, after
            // base.Save has produced the bytes.
            byte[] data = base.Save();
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
            // A null buffer or one under 8 bytes leaves every field as it was. Eight bytes only
            // cover the version and the count, so a longer body that stops short makes the reader
            // throw partway through.
            if (rawData != null && rawData.Length >= 8)
            {
                BinaryReader r	= new BinaryReader(new MemoryStream(this.rawData));

                // LNXR file header
                m_lnxrVersion = r.ReadUInt32();
                // Layout read here: version (4 bytes), count (4), keys, key terminator (4), MSTR
                // count (2), MSTR entries, MSTR terminator (4), data records, data terminator (4);
                // this one count is reused for the data records.
                int count = m_lnxrCount1 = r.ReadInt32();

                // LXNR keys
                for (int i = 0; i < count; i++)
                {
                    LNXRKey _key = new LNXRKey();
                    _key.Load(r);
                    m_lnxrKeys.Add(_key);
                }
                m_lnxrKeyTerm = r.ReadUInt32();

                // LNXR Mstrs
                count = m_lnxrMSTRCount = r.ReadInt16();

                // MSTR Mstrs
                for (int i = 0; i < count; i++)
                {
                    LNXRMstr _mstr = new LNXRMstr();
                    _mstr.Load(r);
                    m_lnxrMstrs.Add(_mstr);
                }
                m_lnxrMstrTerm = r.ReadUInt32();

                // LNXR DATA
                count = m_lnxrCount1;

                // LNXR DATA
                for (int i = 0; i < count; i++)
                {
                    LNXRData _data = new LNXRData();
                    _data.Load(r);
                    m_lnxrData.Add(_data);
                }
                m_lnxrDataTerm = r.ReadUInt32();
                
                // Clearing the flag here undoes any isDirty that the collection handlers set while
                // items were added, so a freshly decoded object starts clean.
                isDirty = false;
            }
        }

        void Encode()	
        {
            MemoryStream s	= new MemoryStream();
            BinaryWriter w	= new BinaryWriter(s);

            // LNXR file header
            w.Write(m_lnxrVersion);
            // The stored count is written here, not m_lnxrKeys.Count, while every key and every
            // data record is written below, so the output decodes back to the same lists only when
            // both lists hold exactly this many items.
            w.Write(m_lnxrCount1);

            // LXNR keys
            m_lnxrKeys.TrimToSize();
            for (int i = 0; i < m_lnxrKeys.Count; i++)
                m_lnxrKeys[i].Save(w);
            w.Write(m_lnxrKeyTerm);

            // LNXR Mstrs
            w.Write(m_lnxrMSTRCount);

            // MSTR Mstrs
            m_lnxrMstrs.TrimToSize();
            for (int i = 0; i < m_lnxrMstrs.Count; i++)
                m_lnxrMstrs[i].Save(w);
            w.Write(m_lnxrMstrTerm);

            // LNXR DATA
            m_lnxrData.TrimToSize();
            for (int i = 0; i < m_lnxrData.Count; i++)
                m_lnxrData[i].Save(w);
            w.Write(m_lnxrDataTerm);

            // The encoded bytes replace rawData, which the base Save then writes.
            this.rawData = s.ToArray();
        }
        #endregion
    }
}
