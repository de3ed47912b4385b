/*
 * Models one resource of type 3 whose body is a 64-byte ASCII name followed by three 32-bit
 * integers, 76 bytes in all. Each Load overload lets the base class take in the raw bytes, then
 * Decode parses them into the fields, and OnLoaded runs only after the fields are set. Each Save
 * overload first rebuilds rawData from the fields with Encode unless newRawData is set, then hands
 * the bytes to the base class. The property, Clone and Dispose overrides only forward to the base.
 */
using RalroNo.DBPF.IO;
using System;
using System.IO;
using System.Text;

namespace RalroNo.Types.TS2
{
    /// <summary>
    /// This class refers to filetype 0x00000003: TS-Unknown-3
    /// </summary>
    public class TSU3 : Unknown
    {
        public TSU3() : base()
        {
            // initialise the extra vars for this type
            m_filename = "";
            m_typeid = 0;
            m_version = 0;
            m_unknown = 0;
        }

        string m_filename;
        public string Filename
        {
            get { return m_filename; }
            set { m_filename = value; }
        }
        /// <summary>
        /// TypeID has no setter, so only Decode can change it, and Encode writes back whatever
        /// value was read.
        /// </summary>
        int m_typeid;
        public int TypeID
        {
            get { return m_typeid; }
        }
        int m_version;
        public int Version
        {
            get { return m_version; }
            set { m_version = value; }
        }
        int m_unknown;
        public int Unknown
        {
            get { return m_unknown; }
            set { m_unknown = value; }
        }
        ////////////////////////////////////////////////////////////////////////////////////////
        #region Load, Save
        public override void Load(string filename)
        {
            // The flag stays set while the base loads and Decode runs, and it is cleared before
            // OnLoaded, so the loaded notification here comes after the fields hold decoded
            // values.
            suppressLoadEvent = true;
            base.Load(filename);
            Decode();
            suppressLoadEvent = false;
            OnLoaded();
        }
        public override void Load(byte[] data)
        {
            suppressLoadEvent = true;
            base.Load(data);
            Decode();
            suppressLoadEvent = false;
            OnLoaded();
        }
        public override void Load(Stream stream, uint size)
        {
            suppressLoadEvent = true;
            base.Load(stream, size);
            Decode();
            suppressLoadEvent = false;
            OnLoaded();
        }
        public override void Save(string filename)
        {
            // When newRawData is set, the raw bytes already held are saved as they are, and
            // changes to the fields are not encoded.
            if (!newRawData)
                Encode();
            base.Save(filename);
        }
        public override byte[] Save()
        {
            if (!newRawData)
                Encode();
            return base.Save();
        }
        public override void Save(Stream stream)
        {
            if (!newRawData)
                Encode();
            base.Save(stream);
        }
        #endregion /Load, Save
        ////////////////////////////////////////////////////////////////////////////////////////
        #region Properties

        public override byte[] RawData
        {
            get { return base.RawData; }
            set { base.RawData = value; }        }
        public override bool IsNew
        {
            get { return base.IsNew; }
            set { base.IsNew = value; }
        }
        public override bool IsLoaded
        {
            get { return base.IsLoaded; }
        }
        public override bool IsCompressed
        {
            get { return base.IsCompressed; }
            set { base.IsCompressed = value; }
        }
        public override bool IsDirty
        {
            get { return base.IsDirty; }
        }
        #endregion /Properties
        ////////////////////////////////////////////////////////////////////////////////////////
        #region ICloneable Members
        public override object Clone()
        {
            return (TSU3)base.Clone();
        }
        #endregion /ICloneable Members
        ////////////////////////////////////////////////////////////////////////////////////////
        #region IDisposable Members
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }
        #endregion IDisposable Members
        ////////////////////////////////////////////////////////////////////////////////////////
        protected virtual void Decode()
        {
            // ReadBytes returns fewer bytes at the end of the data without failing, but a
            // ReadInt32 that runs past the end throws EndOfStreamException, so a body under 76
            // bytes fails here.
            BinaryReader br = new BinaryReader(new MemoryStream(rawData));

            byte[] data = br.ReadBytes(64);
           // Trailing NUL padding stays in the string, so a stored name "abc" decodes to 64
           // characters; Encode writes those same 64 bytes back.
           m_filename = System.Text.ASCIIEncoding.ASCII.GetString(data);
            m_typeid = br.ReadInt32();
            m_version = br.ReadInt32();
            m_unknown = br.ReadInt32();
        }

        /// <summary>
        /// Encode data for saving.
        /// </summary>
        protected virtual void Encode()
        {
            // Encoding.ASCII stores any non-ASCII character of the name as '?', one byte per
            // character, so the name still fills exactly 64 bytes.
            MemoryStream memstream = new MemoryStream();
            BinaryWriter bw = new BinaryWriter(memstream);
            // The name is NUL-padded to 64 bytes; longer names are cut to 64.
            bw.Write(Encoding.ASCII.GetBytes(m_filename.PadRight(64, '\0').Substring(0, 64)));
            bw.Write(m_typeid);
            bw.Write(m_version);
            bw.Write(m_unknown);
            bw.Flush();
            // rawData is replaced with the encoded body: 64 name bytes plus 12 bytes for the three
            // integers, 76 in all.
            rawData = memstream.ToArray();
        }
        ////////////////////////////////////////////////////////////////////////////////////////
    }
}
