/*
 * Wraps a relationship resource around a decoded SRELdata object held in Data. Each Load overload
 * lets the base class read the raw bytes with its load event held back, decodes them into Data,
 * and only then raises the event. Each Save overload first encodes Data back into rawData unless
 * newRawData is set, then passes control to the base save.
 */
using System;
using System.IO;
using RalroNo.DBPF;
using RalroNo.DBPF.IO;

namespace RalroNo.Types.TS2
{
    /// <summary>
    /// Relationship resource that keeps its decoded form in Data and rebuilds the raw bytes from it
    /// on every save, unless raw bytes were set by hand through RawData.
    /// </summary>
    public class SREL: Unknown
    {
        public const uint TypeID = 0xCC364C2A;

        /// <summary>
        /// Created empty in the constructor so Decode has an object to fill on the first load.
        /// </summary>
        SRELdata m_srelData;

        public SREL():base()
        {
            m_srelData = new SRELdata();
        }

        public SRELdata Data
        {
            get { return m_srelData; }
            set { m_srelData = value; isDirty = true; }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {

            }
            base.Dispose(disposing);
        }

        public new object Clone()
        {
            SREL ft = (SREL)base.Clone();			// start with base-class copy
            ft.m_srelData = m_srelData;
            return ft;
        }

        public new bool IsDirty
        {
            get { return isDirty; }
            set { base.IsDirty = value; }
        }

        public new bool IsLoaded
        {
            get { return isLoaded; }
        }

        public new bool IsNew
        {
            get { return isNew; }
            set { isNew = value; }
        }

        public new bool IsCompressed
        {
            get { return isCompressed; }
            set { isCompressed = value; }
        }


        public override byte[] RawData
        {
            get { return rawData; }
            // Setting raw bytes raises newRawData, which makes every Save overload skip Encode and
            // write these bytes instead of the contents of Data.
            set { rawData = value; newRawData = true; isDirty = true; }
        }

        public override void Load(string filename)
        {
            // The base load event is held back until Decode has filled Data, so handlers never see
            // a loaded resource with empty Data; if Decode throws, the flag stays set and OnLoaded
            // is not called.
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

        public override void Load(Stream stream, uint size)
        {
            suppressLoadEvent = true;
            base.Load(stream, size);
            Decode();
            suppressLoadEvent = false;
            base.OnLoaded();
        }

        public override void Save(String filename)
        {
            // Encode must run before base.Save so the written bytes reflect any edits made through
            // Data.
            // Bytes set by hand through RawData are written as they are.
            if (!newRawData)
                Encode();
            base.Save(filename);
            return;
        }

        public override byte[] Save()
        {
            if (!newRawData)
                Encode();
            byte[] data = base.Save();
            // Unlike the other two Save overloads, this one raises OnSaved itself after the base
            // save returns.
            base.OnSaved();
            return data;
        }

        public override void Save(Stream stream)
        {
            if (!newRawData)
                Encode();
            base.Save(stream);
        }

        void Decode()
        {
            // Missing bytes or fewer than 8 bytes are rejected with NotSupportedException before
            // any reading; a 6-byte resource throws, while 8 bytes go on to SRELdata.Load.
            if (rawData != null && rawData.Length >= 8)
            {
                BinaryReader br = new BinaryReader(new MemoryStream(rawData));
                m_srelData.Load(br);
            }
            else
                throw new NotSupportedException("invalid file length detected.");

        }
        void Encode()
        {
            MemoryStream ms = new MemoryStream();
            BinaryWriter bw = new BinaryWriter(ms);
            m_srelData.Save(bw);
            // ToArray copies only the bytes written, not the stream's spare capacity, so rawData
            // is exactly the encoded length.
            rawData = ms.ToArray();
        }
    }

}
