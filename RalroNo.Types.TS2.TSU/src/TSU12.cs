/*
 * Represents a binary resource as a version number followed by four sub-records, turning raw bytes
 * into these fields on load and back into bytes on save. Each Load overload lets the base class
 * fetch the bytes, then Decode fills the fields, and only after that is OnLoaded called. Each Save
 * overload rebuilds the bytes with Encode, unless raw bytes were assigned directly through
 * RawData. The property setters mark the object dirty.
 */
using System;
using System.IO;
using RalroNo.DBPF.IO;

namespace RalroNo.Types.TS2
{
    public class TSU12 : Unknown, ILoadable, ISavable, IRawData, IFileStats, ICloneable, IDisposable
    {
        private int m_version;
        private TSU12S1 m_s1;
        private TSU12S2 m_s2;
        private TSU12S3 m_s3;
        private TSU12S4 m_s4;

        #region Constructors
        public TSU12()
        {
            // Fresh sub-record instances and version 0 give Encode something to write even if
            // nothing was ever loaded.
            m_version = 0;
            m_s1 = new TSU12S1();
            m_s2 = new TSU12S2();
            m_s3 = new TSU12S3();
            m_s4 = new TSU12S4();
        }
        #endregion

        #region Properties
        public int Version
        {
            get { return m_version; }
            set
            {
                m_version = value;
                isDirty = true;
            }
        }
        public TSU12S1 S1
        {
            get { return m_s1; }
            set
            {
                m_s1 = value;
                isDirty = true;
            }
        }
        public TSU12S2 S2
        {
            get { return m_s2; }
            set
            {
                m_s2 = value;
                isDirty = true;
            }
        }
        public TSU12S3 S3
        {
            get { return m_s3; }
            set
            {
                m_s3 = value;
                isDirty = true;
            }
        }
        public TSU12S4 S4
        {
            get { return m_s4; }
            set
            {
                m_s4 = value;
                isDirty = true;
            }
        }
        #endregion

        #region Overrides

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // No managed objects to be disposed.
            }
            base.Dispose(disposing);
        }
        public object Clone()
        {
            // The base clone is taken first, and then the version and the four sub-record fields
            // are copied onto it.
            TSU12 clone = (TSU12)base.Clone();
            clone.m_version = m_version;
            clone.m_s1 = m_s1;
            clone.m_s2 = m_s2;
            clone.m_s3 = m_s3;
            clone.m_s4 = m_s4;

            return clone;
        }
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
            set
            {
                // Setting newRawData makes the next Save write these bytes unchanged instead of
                // re-encoding them from the fields.
                rawData = value;
                newRawData = true;
                isDirty = true;
            }
        }
        public override void Load(string filename)
        {
            // The flag is set around the base load and cleared before OnLoaded, so the
            // notification comes after Decode has filled the fields.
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
        public override void Save(string filename)
        {
            // Encode is skipped once RawData was assigned, because it would overwrite those bytes
            // with ones rebuilt from the fields.
            if (!newRawData)
                Encode();

            base.Save(filename);
        }
        public override byte[] Save()
        {
            if (!newRawData)
                Encode();

            // In this overload, OnSaved is called here after the base returns the bytes.
            byte[] data = base.Save();
            base.OnSaved();
            return data;
        }
        public override void Save(Stream stream)
        {
            if (!newRawData)
                Encode();

            base.Save(stream);
        }
        #endregion

        #region Private methods
        private void Decode()
        {
            // The version is read as a 4-byte little-endian Int32, and then each sub-record reads
            // from the same reader in turn. This order must mirror Encode. Bytes left after S4 are
            // ignored, and input that is too short makes BinaryReader throw EndOfStreamException.
            BinaryReader r = new BinaryReader(new MemoryStream(rawData));

            m_version = r.ReadInt32();

            m_s1.Load(r);
            m_s2.Load(r);
            m_s3.Load(r);
            m_s4.Load(r);
        }
        private void Encode()
        {
            // The write order matches Decode. For example, version 3 is written as the bytes 03 00
            // 00 00, before S1 through S4.
            MemoryStream s = new MemoryStream();
            BinaryWriter w = new BinaryWriter(s);

            w.Write(m_version);

            m_s1.Save(w);
            m_s2.Save(w);
            m_s3.Save(w);
            m_s4.Save(w);

            // Flush is needed so that any buffered bytes reach the MemoryStream before ToArray
            // copies its contents.
            w.Flush();
            rawData = s.ToArray();
        }
        #endregion
    }
}
