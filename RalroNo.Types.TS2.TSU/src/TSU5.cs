/*
 * Models one resource of type 5 whose body is three 32-bit integers, a version first and then two
 * values, 12 bytes in all. Each Load overload has the base class take in the raw bytes, parses
 * them with Decode and only then calls OnLoaded. Each Save overload re-encodes the three fields
 * into rawData unless newRawData is set, and then lets the base class write it out. The remaining
 * overrides forward to the base class unchanged.
 */
using RalroNo.DBPF.IO;
using System;
using System.IO;

namespace RalroNo.Types.TS2
{
    /// <summary>
    /// This class refers to filetype 0x00000005: TS-Unknown-5
    /// 
    /// Known filenames: PSHP          TS-Unknown-0x00000005.dat.0x00000005
    ///                  speed_control TS-Unknown-0x00000005.dat.0x00000005
    /// 
    /// Known versions:  0x00000001
    /// </summary>
    public class TSU5 : Unknown
    {
        public TSU5() : base()
        {
            // initialise the extra vars for this type
            m_version = 0;
            m_unk1 = 0;
            m_unk2 = 0;
        }

        int m_version;
        public int Version
        {
            get { return m_version; }
            set { m_version = value; }
        }
        int m_unk1;
        public int Unk1
        {
            get { return m_unk1; }
            set { m_unk1 = value; }
        }
        int m_unk2;
        public int Unk2
        {
            get { return m_unk2; }
            set { m_unk2 = value; }
        }
        ////////////////////////////////////////////////////////////////////////////////////////
        #region Load, Save
        public override void Load(string filename)
        {
            // suppressLoadEvent is true for the whole of base.Load and Decode and false again
            // before OnLoaded, which is called once the fields are set; the other two Load
            // overloads use the same order.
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
            // With newRawData set, the bytes already in rawData are written, and Version, Unk1 and
            // Unk2 are not encoded.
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
            return (TSU5)base.Clone();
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
            // Only the first 12 bytes are read; any bytes after them are dropped the next time
            // Encode rebuilds rawData. A body under 12 bytes makes a ReadInt32 throw
            // EndOfStreamException.
            BinaryReader br = new BinaryReader(new MemoryStream(rawData));
            // Version is read like the other fields and is not checked, so any value is accepted.
            m_version = br.ReadInt32();
            m_unk1 = br.ReadInt32();
            m_unk2 = br.ReadInt32();
        }

        /// <summary>
        /// Encode data for saving.
        /// </summary>
        protected virtual void Encode()
        {
            MemoryStream memstream = new MemoryStream();
            BinaryWriter bw = new BinaryWriter(memstream);
            bw.Write(m_version);
            bw.Write(m_unk1);
            bw.Write(m_unk2);
            bw.Flush();
            // The body written back is always 12 bytes, version first, in BinaryWriter's
            // little-endian order; for example, version 1 is stored as the bytes 01 00 00 00.
            rawData = memstream.ToArray();
        }
        ////////////////////////////////////////////////////////////////////////////////////////
    }
}
