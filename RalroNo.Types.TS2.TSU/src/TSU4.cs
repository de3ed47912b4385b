/*
 * Models one resource of type 4, a 64-byte ASCII name followed by four 32-bit integers, 80 bytes
 * in all. Loading lets the base class read the raw bytes, Decode turns them into the fields, and
 * OnLoaded is raised last. Saving encodes the fields back into rawData unless newRawData is set,
 * then the base class writes the bytes. The property overrides, Clone and Dispose defer to the
 * base class.
 */
using RalroNo.DBPF.IO;
using System;
using System.IO;
using System.Text;

namespace RalroNo.Types.TS2
{
    /// <summary>
    /// This class refers to filetype 0x00000004: TS-Unknown-4
    /// </summary>
    public class TSU4 : Unknown
    {
        public TSU4() : base()
        {
            // initialise the extra vars for this type
            m_filename = "";
            m_unknown1 = 0;
            m_unknown2 = 0;
            m_unknown3 = 0;
            m_unknown4 = 0;
        }

        string m_filename;
        public string Filename
        {
            get { return m_filename; }
            set { m_filename = value; }
        }
        int m_unknown1;
        public int Unknown1
        {
            get { return m_unknown1; }
            set { m_unknown1 = value; }
        }
        int m_unknown2;
        public int Unknown2
        {
            get { return m_unknown2; }
            set { m_unknown2 = value; }
        }
        int m_unknown3;
        public int Unknown3
        {
            get { return m_unknown3; }
            set { m_unknown3 = value; }
        }
        int m_unknown4;
        public int Unknown4
        {
            get { return m_unknown4; }
            set { m_unknown4 = value; }
        }
        ////////////////////////////////////////////////////////////////////////////////////////
        #region Load, Save
        public override void Load(string filename)
        {
            // suppressLoadEvent is set across base.Load and Decode and cleared before OnLoaded, so
            // the one OnLoaded call here happens after Decode has filled the fields.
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
            // Skipped when newRawData is set, so the raw bytes held are written unchanged and
            // edits to the fields are not encoded.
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
            return (TSU4)base.Clone();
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
            // Reads in a fixed order with no length check: a body shorter than 80 bytes makes one
            // of the ReadInt32 calls throw EndOfStreamException after the fields read before it
            // were already overwritten.
            BinaryReader br = new BinaryReader(new MemoryStream(rawData));

            byte[] data = br.ReadBytes(64);
           // The name keeps its NUL padding; for example, a stored "speed" decodes as "speed"
           // followed by 59 '\0' characters.
           m_filename = System.Text.ASCIIEncoding.ASCII.GetString(data);
            m_unknown1 = br.ReadInt32();
            m_unknown2 = br.ReadInt32();
            m_unknown3 = br.ReadInt32();
            m_unknown4 = br.ReadInt32();
        }

        /// <summary>
        /// Encode data for saving.
        /// </summary>
        protected virtual void Encode()
        {
            MemoryStream memstream = new MemoryStream();
            BinaryWriter bw = new BinaryWriter(memstream);
            // PadRight fills with NULs up to 64 characters and Substring cuts longer names to 64,
            // so the name takes exactly 64 bytes and the integers start at offset 64.
            bw.Write(System.Text.Encoding.ASCII.GetBytes(m_filename.PadRight(64, '\0').Substring(0, 64)));
            bw.Write(m_unknown1);
            bw.Write(m_unknown2);
            bw.Write(m_unknown3);
            bw.Write(m_unknown4);
            bw.Flush();
            // The rebuilt body is 80 bytes: 64 for the name and 4 each for Unknown1 to Unknown4,
            // in that order.
            rawData = memstream.ToArray();
        }
        ////////////////////////////////////////////////////////////////////////////////////////
    }
}
