/*
 * Reads and writes a binary record laid out as a 64-byte header kept as is, a version byte, one
 * more byte, a run of entries and, for version 4 only, a six-byte trailer. Each Load overload
 * fills rawData through the base class, then Decode parses it into the fields and the entry
 * collection. Each Save overload first runs Encode to rebuild rawData from those fields, unless
 * RawData was assigned directly. Property setters and collection events mark the record dirty.
 */
using System;
using System.IO;

using RalroNo.DBPF;
using RalroNo.DBPF.IO;

namespace RalroNo.Types.TS2 {
    public class TSU8 : Unknown {
        #region Attributes
        TSU8EntryCollection m_entries;
        internal byte m_version;
        byte m_bunk1;
        /// <summary>
        /// Set from the data length in Decode, and afterwards kept equal to m_entries.Count by
        /// entries_CountChanged.
        /// </summary>
        int m_entrycount;
        byte m_endb1;
        int m_endi1;
        byte m_endb2;

        #endregion

        public TSU8() {
            m_entries = new TSU8EntryCollection();
            m_version = 0;
            m_bunk1 = 0;
            m_entrycount = 0;
            m_endb1 = 0;
            m_endi1 = 0;
            m_endb2 = 0;

            // Hooking both events means edits made through Entries mark the record dirty, just as
            // the property setters do.
            m_entries.CountChanged +=new EventHandler(entries_CountChanged);
            m_entries.ItemChanged +=new EventHandler(entries_ItemChanged);
        }

        #region Unknown Variables
        public TSU8EntryCollection Entries {
            get { return m_entries; }
        }

        public byte Version {
            get { return m_version; }
            set { m_version = value; isDirty = true; }
        }

        public byte BUnk1 {
            get { return m_bunk1; }
            set { m_bunk1 = value; isDirty = true; }
        }

        public byte EndB1 {
            get { return m_endb1; }
            set { m_endb1 = value; isDirty = true; }
        }

        public byte EndB2 {
            get { return m_endb2; }
            set { m_endb2 = value; isDirty = true; }
        }

        public Int32 EndI1 {
            get { return m_endi1; }
            set { m_endi1 = value; isDirty = true; }
        }
        #endregion

        #region Unknown Methods
        private void entries_CountChanged(object sender, EventArgs e) {
            m_entrycount = m_entries.Count;
            isDirty = true;
        }

        private void entries_ItemChanged(object sender, EventArgs e) { isDirty = true; }

        /// <summary>
        /// Hides the base Dispose so the override below runs with disposing true, clearing the
        /// entries before the base cleanup.
        /// </summary>
        public new void Dispose() {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected override void Dispose(bool disposing) {
            if(disposing) {
                m_entries.Clear();
                m_entries = null;
            }
            base.Dispose (disposing);
        }

        public new object Clone() {
            TSU8 unkn = (TSU8)base.Clone();
            unkn.m_version = m_version;
            unkn.m_bunk1 = m_bunk1;
            unkn.m_entrycount = m_entrycount;
            unkn.m_endb1 = m_endb1;
            unkn.m_endi1 = m_endi1;
            unkn.m_endb2 = m_endb2;

            // The clone gets its own collection object rather than sharing this record's list.
            unkn.m_entries = (TSU8EntryCollection)m_entries.Clone();
            return unkn;
        }

        #endregion

        #region AHandlerElement Implementation
        public new bool IsDirty { get { return isDirty; } set { base.IsDirty = value; } }

        public new bool IsLoaded { get { return isLoaded; } }
        public new bool IsNew { get { return base.IsNew; } set { base.IsNew = value; } }
        public new bool IsCompressed { get { return isCompressed; } set { isCompressed = value; } }

        public override byte[] RawData {
            get { return rawData; }
            set {
                rawData = value;
                // With this flag set, every Save overload skips Encode, so bytes assigned here are
                // saved as given instead of being rebuilt from the fields.
                newRawData = true;
                isDirty = true;
            }
        }
        #endregion

        #region IPackedFile Members
        public override void Load(string filename) {
            // OnLoaded is raised by hand only after Decode has filled the fields, so the base load
            // raises no event while the fields are still empty.
            suppressLoadEvent = true;
            base.Load(filename);
            Decode();
            OnLoaded();
        }

        public override void Load(byte[] data) {
            suppressLoadEvent = true;
            base.Load(data);
            Decode();
            OnLoaded();
        }

        public override void Load(Stream stream, uint size) {
            suppressLoadEvent = true;
            base.Load(stream, size);
            Decode();
            OnLoaded();
        }

        public override void Save(string filename) {
            // Unless RawData was set by hand, the record is encoded before the base save runs;
            // OnSaved is raised after it.
            if (!newRawData)
                Encode();
            base.Save(filename);
        }

        public override byte[] Save() {
            if (!newRawData)
                Encode();
            byte[] data = base.Save();
            OnSaved();
            return data;
        }

        public override void Save(Stream stream) {
            if (!newRawData)
                Encode();
            base.Save(stream);
        }
        #endregion

        #region Unknown File Format Functions
        private void Decode() {
            BinaryReader br = new BinaryReader(new MemoryStream(rawData));
            // The 64-byte header is not parsed; Encode copies it back from rawData unchanged.
            br.ReadBytes(64);
            m_version = br.ReadByte();
            m_bunk1 = br.ReadByte();

            if(m_version == 1) {
                // 66 is the header plus the two single bytes, and 47 is the per-entry size for
                // version 1. For example, a 160-byte record gives (160 - 66) / 47 = 2 entries;
                // integer division drops any leftover bytes.
                m_entrycount = ((int)br.BaseStream.Length - 66) / 47;
                for(int i = 0; i < m_entrycount; i++) {
                    TSU8Entry addEntry = new TSU8Entry();
                    addEntry.Load(br, m_version);
                    m_entries.Add(addEntry);
                }
            }
            if(m_version == 4) {
                // 72 is the 66 leading bytes plus the six trailer bytes read below (1 + 4 + 1),
                // and 43 is the per-entry size for version 4. For example, 201 bytes gives (201 -
                // 72) / 43 = 3 entries. For any version other than 1 or 4, no entries or trailer
                // are read.
                m_entrycount = ((int)br.BaseStream.Length - 72) / 43;
                for(int i = 0; i < m_entrycount; i++) {
                    TSU8Entry addEntry = new TSU8Entry();
                    addEntry.Load(br, m_version);
                    m_entries.Add(addEntry);
                }
                m_endb1 = br.ReadByte();
                m_endi1 = br.ReadInt32();
                m_endb2 = br.ReadByte();
            }
        }

        private void Encode() {
            MemoryStream ms = new MemoryStream();
            BinaryWriter bw = new BinaryWriter(ms);
            // The old header is reused when at least 64 bytes exist; a record with no earlier data
            // gets a zero-filled header instead.
            if(rawData != null && rawData.Length >= 64)
                bw.Write(rawData, 0, 64);
            else
                bw.Write(new byte[64]);
            bw.Write(m_version);
            bw.Write(m_bunk1);

            for(int i = 0; i < m_entries.Count; i++)
                m_entries[i].Save(bw, m_version);

            // This mirrors Decode: only version 4 writes the trailer bytes.
            if(m_version == 4) {
                bw.Write(m_endb1);
                bw.Write(m_endi1);
                bw.Write(m_endb2);
            }
            bw.Flush();
            rawData = ms.ToArray();
        }
        #endregion
    }
}
