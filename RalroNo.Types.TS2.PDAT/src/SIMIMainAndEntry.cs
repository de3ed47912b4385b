/*
 * Two flat binary records are mapped field for field onto typed properties. Each record has a Load
 * that reads from a BinaryReader and a Save that writes to a BinaryWriter in exactly the same
 * order and widths. SIMIMain is versioned: the caller passes a ver number, and some groups of
 * 16-bit fields are present only when ver reaches 172, 173 or 177, so its length ranges from 126
 * to 148 bytes. SIMIEntry takes no version and always occupies 36 bytes. Neither class stores ver
 * or checks where the stream is, so the caller must position the reader at the record start and
 * pass Save the same ver the data was loaded with to keep the layout unchanged.
 */
using System;
using System.IO;

namespace RalroNo.Types.TS2
{
    /// <summary>
    /// Holds one versioned record as 64 numbered values: 16-bit fields prefixed W and 32-bit fields
    /// prefixed D or GUID. The numbers follow stream order, so a new field must be placed at the
    /// same position in the field list, in Load and in Save.
    /// </summary>
    public class SIMIMain
    {
        /// <summary>
        /// Every field is raw storage for a value moved by Load and Save; nothing in this class
        /// interprets, combines or range-checks them.
        /// </summary>
        private UInt16 m_WUnk1;
        private UInt16 m_WUnk2;
        private UInt16 m_WUnk3;
        private UInt16 m_WUnk4;
        private UInt16 m_WUnk5;
        private UInt16 m_WUnk6;
        private UInt16 m_WUnk7;
        private UInt16 m_WUnk8;
        private UInt16 m_WUnk9;
        private UInt16 m_WUnk10;
        private UInt16 m_WUnk11;
        private UInt16 m_WUnk12;
        private UInt16 m_WUnk13;
        private UInt16 m_WUnk14;
        private UInt16 m_WUnk15;
        private UInt16 m_WUnk16;
        private UInt16 m_WUnk17;
        private UInt16 m_WUnk18;
        private UInt16 m_WUnk19;
        private UInt16 m_WUnk20;
        private UInt16 m_WUnk21;
        private UInt16 m_WUnk22;
        private UInt16 m_WUnk23;
        private UInt16 m_WUnk24;
        private UInt16 m_WUnk25;
        private UInt32 m_DUnk26;
        private UInt32 m_DUnk27;
        private UInt16 m_WUnk28;
        private UInt32 m_DUnk29;
        private UInt32 m_DUnk30;
        private UInt32 m_DUnk31;
        private UInt16 m_WUnk32;
        private UInt16 m_WUnk33;
        private UInt16 m_WUnk34;
        private UInt16 m_WUnk35;
        private UInt16 m_WUnk36;
        private UInt16 m_WUnk37;
        private UInt16 m_WUnk38;
        private UInt16 m_WUnk39;
        private UInt16 m_WUnk40;
        private UInt16 m_WUnk41;
        private UInt16 m_WUnk42;
        private UInt16 m_WUnk43;
        private UInt16 m_WUnk44;
        private UInt16 m_WUnk45;
        private UInt16 m_WUnk46;
        private UInt16 m_WUnk47;
        private UInt16 m_WUnk48;
        private UInt16 m_WUnk49;
        private UInt16 m_WUnk50;
        private UInt16 m_WUnk51;
        private UInt32 m_DUnk52;
        private UInt32 m_DUnk53;
        private UInt32 m_GUID54;
        private UInt32 m_GUID55;
        private UInt32 m_DUnk56;
        private UInt16 m_WUnk57;
        private UInt16 m_WUnk58;
        private UInt16 m_WUnk59;
        private UInt16 m_WUnk60;
        private UInt16 m_WUnk61;
        private UInt16 m_WUnk62;
        private UInt16 m_WUnk63;
        private UInt16 m_WUnk64;

        /// <summary>
        /// The zero state matters for versioned data: Load skips the gated fields for older ver
        /// values, so on a fresh instance those fields stay zero, and Save at the same ver leaves
        /// them out again.
        /// </summary>
        public SIMIMain()
        {
            this.m_WUnk1 = 0;
            this.m_WUnk2 = 0;
            this.m_WUnk3 = 0;
            this.m_WUnk4 = 0;
            this.m_WUnk5 = 0;
            this.m_WUnk6 = 0;
            this.m_WUnk7 = 0;
            this.m_WUnk8 = 0;
            this.m_WUnk9 = 0;
            this.m_WUnk10 = 0;
            this.m_WUnk11 = 0;
            this.m_WUnk12 = 0;
            this.m_WUnk13 = 0;
            this.m_WUnk14 = 0;
            this.m_WUnk15 = 0;
            this.m_WUnk16 = 0;
            this.m_WUnk17 = 0;
            this.m_WUnk18 = 0;
            this.m_WUnk19 = 0;
            this.m_WUnk20 = 0;
            this.m_WUnk21 = 0;
            this.m_WUnk22 = 0;
            this.m_WUnk23 = 0;
            this.m_WUnk24 = 0;
            this.m_WUnk25 = 0;
            this.m_DUnk26 = 0;
            this.m_DUnk27 = 0;
            this.m_WUnk28 = 0;
            this.m_DUnk29 = 0;
            this.m_DUnk30 = 0;
            this.m_DUnk31 = 0;
            this.m_WUnk32 = 0;
            this.m_WUnk33 = 0;
            this.m_WUnk34 = 0;
            this.m_WUnk35 = 0;
            this.m_WUnk36 = 0;
            this.m_WUnk37 = 0;
            this.m_WUnk38 = 0;
            this.m_WUnk39 = 0;
            this.m_WUnk40 = 0;
            this.m_WUnk41 = 0;
            this.m_WUnk42 = 0;
            this.m_WUnk43 = 0;
            this.m_WUnk44 = 0;
            this.m_WUnk45 = 0;
            this.m_WUnk46 = 0;
            this.m_WUnk47 = 0;
            this.m_WUnk48 = 0;
            this.m_WUnk49 = 0;
            this.m_WUnk50 = 0;
            this.m_WUnk51 = 0;
            this.m_DUnk52 = 0;
            this.m_DUnk53 = 0;
            this.m_GUID54 = 0;
            this.m_GUID55 = 0;
            this.m_DUnk56 = 0;
            this.m_WUnk57 = 0;
            this.m_WUnk58 = 0;
            this.m_WUnk59 = 0;
            this.m_WUnk60 = 0;
            this.m_WUnk61 = 0;
            this.m_WUnk62 = 0;
            this.m_WUnk63 = 0;
            this.m_WUnk64 = 0;
        }

        /// <summary>
        /// Accessors pass values straight through with no checks, so any value set here is what
        /// Save emits. A value set on a gated field, such as WUnk49, is written only when Save is
        /// called with a ver that includes that field.
        /// </summary>
        public UInt16 WUnk1
        {
            get { return m_WUnk1; }
            set { m_WUnk1 = value; }
        }
        public UInt16 WUnk2
        {
            get { return m_WUnk2; }
            set { m_WUnk2 = value; }
        }
        public UInt16 WUnk3
        {
            get { return m_WUnk3; }
            set { m_WUnk3 = value; }
        }
        public UInt16 WUnk4
        {
            get { return m_WUnk4; }
            set { m_WUnk4 = value; }
        }
        public UInt16 WUnk5
        {
            get { return m_WUnk5; }
            set { m_WUnk5 = value; }
        }
        public UInt16 WUnk6
        {
            get { return m_WUnk6; }
            set { m_WUnk6 = value; }
        }
        public UInt16 WUnk7
        {
            get { return m_WUnk7; }
            set { m_WUnk7 = value; }
        }
        public UInt16 WUnk8
        {
            get { return m_WUnk8; }
            set { m_WUnk8 = value; }
        }

        public UInt16 WUnk9
        {
            get { return m_WUnk9; }
            set { m_WUnk9 = value; }
        }
        public UInt16 WUnk10
        {
            get { return m_WUnk10; }
            set { m_WUnk10 = value; }
        }
        public UInt16 WUnk11
        {
            get { return m_WUnk11; }
            set { m_WUnk11 = value; }
        }
        public UInt16 WUnk12
        {
            get { return m_WUnk12; }
            set { m_WUnk12 = value; }
        }
        public UInt16 WUnk13
        {
            get { return m_WUnk13; }
            set { m_WUnk13 = value; }
        }
        public UInt16 WUnk14
        {
            get { return m_WUnk14; }
            set { m_WUnk14 = value; }
        }

        public UInt16 WUnk15
        {
            get { return m_WUnk15; }
            set { m_WUnk15 = value; }
        }
        public UInt16 WUnk16
        {
            get { return m_WUnk16; }
            set { m_WUnk16 = value; }
        }
        public UInt16 WUnk17
        {
            get { return m_WUnk17; }
            set { m_WUnk17 = value; }
        }
        public UInt16 WUnk18
        {
            get { return m_WUnk18; }
            set { m_WUnk18 = value; }
        }
        public UInt16 WUnk19
        {
            get { return m_WUnk19; }
            set { m_WUnk19 = value; }
        }
        public UInt16 WUnk20
        {
            get { return m_WUnk20; }
            set { m_WUnk20 = value; }
        }

        public UInt16 WUnk21
        {
            get { return m_WUnk21; }
            set { m_WUnk21 = value; }
        }
        public UInt16 WUnk22
        {
            get { return m_WUnk22; }
            set { m_WUnk22 = value; }
        }
        public UInt16 WUnk23
        {
            get { return m_WUnk23; }
            set { m_WUnk23 = value; }
        }
        public UInt16 WUnk24
        {
            get { return m_WUnk24; }
            set { m_WUnk24 = value; }
        }
        public UInt16 WUnk25
        {
            get { return m_WUnk25; }
            set { m_WUnk25 = value; }
        }
        public UInt32 DUnk26
        {
            get { return m_DUnk26; }
            set { m_DUnk26 = value; }
        }

        public UInt32 DUnk27
        {
            get { return m_DUnk27; }
            set { m_DUnk27 = value; }
        }
        public UInt16 WUnk28
        {
            get { return m_WUnk28; }
            set { m_WUnk28 = value; }
        }
        public UInt32 DUnk29
        {
            get { return m_DUnk29; }
            set { m_DUnk29 = value; }
        }
        public UInt32 DUnk30
        {
            get { return m_DUnk30; }
            set { m_DUnk30 = value; }
        }
        public UInt32 DUnk31
        {
            get { return m_DUnk31; }
            set { m_DUnk31 = value; }
        }

        public UInt16 WUnk32
        {
            get { return m_WUnk32; }
            set { m_WUnk32 = value; }
        }
        public UInt16 WUnk33
        {
            get { return m_WUnk33; }
            set { m_WUnk33 = value; }
        }
        public UInt16 WUnk34
        {
            get { return m_WUnk34; }
            set { m_WUnk34 = value; }
        }
        public UInt16 WUnk35
        {
            get { return m_WUnk35; }
            set { m_WUnk35 = value; }
        }
        public UInt16 WUnk36
        {
            get { return m_WUnk36; }
            set { m_WUnk36 = value; }
        }
        public UInt16 WUnk37
        {
            get { return m_WUnk37; }
            set { m_WUnk37 = value; }
        }
        public UInt16 WUnk38
        {
            get { return m_WUnk38; }
            set { m_WUnk38 = value; }
        }

        public UInt16 WUnk39
        {
            get { return m_WUnk39; }
            set { m_WUnk39 = value; }
        }
        public UInt16 WUnk40
        {
            get { return m_WUnk40; }
            set { m_WUnk40 = value; }
        }
        public UInt16 WUnk41
        {
            get { return m_WUnk41; }
            set { m_WUnk41 = value; }
        }
        public UInt16 WUnk42
        {
            get { return m_WUnk42; }
            set { m_WUnk42 = value; }
        }
        public UInt16 WUnk43
        {
            get { return m_WUnk43; }
            set { m_WUnk43 = value; }
        }
        public UInt16 WUnk44
        {
            get { return m_WUnk44; }
            set { m_WUnk44 = value; }
        }

        public UInt16 WUnk45
        {
            get { return m_WUnk45; }
            set { m_WUnk45 = value; }
        }
        public UInt16 WUnk46
        {
            get { return m_WUnk46; }
            set { m_WUnk46 = value; }
        }
        public UInt16 WUnk47
        {
            get { return m_WUnk47; }
            set { m_WUnk47 = value; }
        }
        public UInt16 WUnk48
        {
            get { return m_WUnk48; }
            set { m_WUnk48 = value; }
        }
        public UInt16 WUnk49
        {
            get { return m_WUnk49; }
            set { m_WUnk49 = value; }
        }
        public UInt16 WUnk50
        {
            get { return m_WUnk50; }
            set { m_WUnk50 = value; }
        }
        public UInt16 WUnk51
        {
            get { return m_WUnk51; }
            set { m_WUnk51 = value; }
        }
        public UInt32 DUnk52
        {
            get { return m_DUnk52; }
            set { m_DUnk52 = value; }
        }

        public UInt32 DUnk53
        {
            get { return m_DUnk53; }
            set { m_DUnk53 = value; }
        }
        public UInt32 GUID54
        {
            get { return m_GUID54; }
            set { m_GUID54 = value; }
        }
        public UInt32 GUID55
        {
            get { return m_GUID55; }
            set { m_GUID55 = value; }
        }
        public UInt32 DUnk56
        {
            get { return m_DUnk56; }
            set { m_DUnk56 = value; }
        }

        public UInt16 WUnk57
        {
            get { return m_WUnk57; }
            set { m_WUnk57 = value; }
        }
        public UInt16 WUnk58
        {
            get { return m_WUnk58; }
            set { m_WUnk58 = value; }
        }
        public UInt16 WUnk59
        {
            get { return m_WUnk59; }
            set { m_WUnk59 = value; }
        }
        public UInt16 WUnk60
        {
            get { return m_WUnk60; }
            set { m_WUnk60 = value; }
        }
        public UInt16 WUnk61
        {
            get { return m_WUnk61; }
            set { m_WUnk61 = value; }
        }
        public UInt16 WUnk62
        {
            get { return m_WUnk62; }
            set { m_WUnk62 = value; }
        }
        public UInt16 WUnk63
        {
            get { return m_WUnk63; }
            set { m_WUnk63 = value; }
        }
        public UInt16 WUnk64
        {
            get { return m_WUnk64; }
            set { m_WUnk64 = value; }
        }
        /// <summary>
        /// Reads the record in stream order and advances br by 126 to 148 bytes depending on ver.
        /// For example, ver 171 reads 126 bytes, ver 172 reads 142, ver 173 to 176 read 146, and
        /// ver 177 or later read 148. Fields skipped for a low ver keep whatever value they held
        /// before the call. If the stream ends early, BinaryReader throws EndOfStreamException, and
        /// the fields read before that point are already overwritten.
        /// </summary>
        internal void Load(BinaryReader br, UInt32 ver)
        {
            // The first 25 values are consecutive 16-bit little-endian reads, 50 bytes in all.
            this.m_WUnk1 = br.ReadUInt16();
            this.m_WUnk2 = br.ReadUInt16();
            this.m_WUnk3 = br.ReadUInt16();
            this.m_WUnk4 = br.ReadUInt16();
            this.m_WUnk5 = br.ReadUInt16();
            this.m_WUnk6 = br.ReadUInt16();
            this.m_WUnk7 = br.ReadUInt16();
            this.m_WUnk8 = br.ReadUInt16();
            this.m_WUnk9 = br.ReadUInt16();
            this.m_WUnk10 = br.ReadUInt16();
            this.m_WUnk11 = br.ReadUInt16();
            this.m_WUnk12 = br.ReadUInt16();
            this.m_WUnk13 = br.ReadUInt16();
            this.m_WUnk14 = br.ReadUInt16();
            this.m_WUnk15 = br.ReadUInt16();
            this.m_WUnk16 = br.ReadUInt16();
            this.m_WUnk17 = br.ReadUInt16();
            this.m_WUnk18 = br.ReadUInt16();
            this.m_WUnk19 = br.ReadUInt16();
            this.m_WUnk20 = br.ReadUInt16();
            this.m_WUnk21 = br.ReadUInt16();
            this.m_WUnk22 = br.ReadUInt16();
            this.m_WUnk23 = br.ReadUInt16();
            this.m_WUnk24 = br.ReadUInt16();
            this.m_WUnk25 = br.ReadUInt16();
            // Widths now alternate: two 32-bit values, one 16-bit value, then three 32-bit values,
            // 22 bytes together. Reading any of them with the wrong width would shift every later
            // field.
            this.m_DUnk26 = br.ReadUInt32();
            this.m_DUnk27 = br.ReadUInt32();
            this.m_WUnk28 = br.ReadUInt16();
            this.m_DUnk29 = br.ReadUInt32();
            this.m_DUnk30 = br.ReadUInt32();
            this.m_DUnk31 = br.ReadUInt32();
            this.m_WUnk32 = br.ReadUInt16();
            this.m_WUnk33 = br.ReadUInt16();
            this.m_WUnk34 = br.ReadUInt16();
            this.m_WUnk35 = br.ReadUInt16();
            this.m_WUnk36 = br.ReadUInt16();
            this.m_WUnk37 = br.ReadUInt16();
            this.m_WUnk38 = br.ReadUInt16();
            this.m_WUnk39 = br.ReadUInt16();
            this.m_WUnk40 = br.ReadUInt16();
            this.m_WUnk41 = br.ReadUInt16();
            // Six extra 16-bit values, 12 bytes, exist only from ver 172 on; below that, WUnk48
            // follows WUnk41 directly.
            if (ver >= 172)
            {
                this.m_WUnk42 = br.ReadUInt16();
                this.m_WUnk43 = br.ReadUInt16();
                this.m_WUnk44 = br.ReadUInt16();
                this.m_WUnk45 = br.ReadUInt16();
                this.m_WUnk46 = br.ReadUInt16();
                this.m_WUnk47 = br.ReadUInt16();
            }
            // WUnk48 sits between the gated groups and is read for every ver.
            this.m_WUnk48 = br.ReadUInt16();
            // WUnk49 alone has a higher threshold of 177, so data at ver 172 to 176 carries both
            // 172 groups but not this field.
            if (ver >= 177)
                this.m_WUnk49 = br.ReadUInt16();
            // A second ver 172 block follows WUnk48 and WUnk49, so the 172 fields are not
            // contiguous; both blocks must keep the same threshold as the matching blocks in Save.
            if (ver >= 172)
            {
                this.m_WUnk50 = br.ReadUInt16();
                this.m_WUnk51 = br.ReadUInt16();
            }
            // Five 32-bit values, 20 bytes, are read for every ver; GUID54 and GUID55 are read the
            // same way as the others, as plain UInt32.
            this.m_DUnk52 = br.ReadUInt32();
            this.m_DUnk53 = br.ReadUInt32();
            this.m_GUID54 = br.ReadUInt32();
            this.m_GUID55 = br.ReadUInt32();
            this.m_DUnk56 = br.ReadUInt32();
            this.m_WUnk57 = br.ReadUInt16();
            this.m_WUnk58 = br.ReadUInt16();
            this.m_WUnk59 = br.ReadUInt16();
            this.m_WUnk60 = br.ReadUInt16();
            this.m_WUnk61 = br.ReadUInt16();
            this.m_WUnk62 = br.ReadUInt16();
            // The final two 16-bit values appear from ver 173 on, which is why ver 172 data is 4
            // bytes shorter than ver 173 data.
            if (ver >= 173)
            {
                this.m_WUnk63 = br.ReadUInt16();
                this.m_WUnk64 = br.ReadUInt16();
            }
        }

        /// <summary>
        /// Writes the fields in the order and widths Load reads them, with the same ver gates, so
        /// loading and saving at one ver reproduces the byte layout. Saving at a higher ver than
        /// the data was loaded with also writes the fields Load skipped, using their current values
        /// (zero on a fresh instance). Saving at a lower ver leaves fields out.
        /// </summary>
        internal void Save(BinaryWriter bw, UInt32 ver)
        {
            // BinaryWriter.Write picks its overload from the field type, so each value's written
            // width comes from its declaration: changing a field from UInt16 to UInt32 changes the
            // output layout with no other edit.
            bw.Write(this.m_WUnk1);
            bw.Write(this.m_WUnk2);
            bw.Write(this.m_WUnk3);
            bw.Write(this.m_WUnk4);
            bw.Write(this.m_WUnk5);
            bw.Write(this.m_WUnk6);
            bw.Write(this.m_WUnk7);
            bw.Write(this.m_WUnk8);
            bw.Write(this.m_WUnk9);
            bw.Write(this.m_WUnk10);
            bw.Write(this.m_WUnk11);
            bw.Write(this.m_WUnk12);
            bw.Write(this.m_WUnk13);
            bw.Write(this.m_WUnk14);
            bw.Write(this.m_WUnk15);
            bw.Write(this.m_WUnk16);
            bw.Write(this.m_WUnk17);
            bw.Write(this.m_WUnk18);
            bw.Write(this.m_WUnk19);
            bw.Write(this.m_WUnk20);
            bw.Write(this.m_WUnk21);
            bw.Write(this.m_WUnk22);
            bw.Write(this.m_WUnk23);
            bw.Write(this.m_WUnk24);
            bw.Write(this.m_WUnk25);
            bw.Write(this.m_DUnk26);
            bw.Write(this.m_DUnk27);
            bw.Write(this.m_WUnk28);
            bw.Write(this.m_DUnk29);
            bw.Write(this.m_DUnk30);
            bw.Write(this.m_DUnk31);
            bw.Write(this.m_WUnk32);
            bw.Write(this.m_WUnk33);
            bw.Write(this.m_WUnk34);
            bw.Write(this.m_WUnk35);
            bw.Write(this.m_WUnk36);
            bw.Write(this.m_WUnk37);
            bw.Write(this.m_WUnk38);
            bw.Write(this.m_WUnk39);
            bw.Write(this.m_WUnk40);
            bw.Write(this.m_WUnk41);
            // Same threshold as the Load block at WUnk42; the two must change together, or a later
            // load will misread every following field.
            if (ver >= 172)
            {
                bw.Write(this.m_WUnk42);
                bw.Write(this.m_WUnk43);
                bw.Write(this.m_WUnk44);
                bw.Write(this.m_WUnk45);
                bw.Write(this.m_WUnk46);
                bw.Write(this.m_WUnk47);
            }
            bw.Write(this.m_WUnk48);
            // Written from ver 177 on only, mirroring Load.
            if (ver >= 177)
                bw.Write(this.m_WUnk49);
            // The second 172 block, placed after WUnk49 as in Load.
            if (ver >= 172)
            {
                bw.Write(this.m_WUnk50);
                bw.Write(this.m_WUnk51);
            }
            bw.Write(this.m_DUnk52);
            bw.Write(this.m_DUnk53);
            bw.Write(this.m_GUID54);
            bw.Write(this.m_GUID55);
            bw.Write(this.m_DUnk56);
            bw.Write(this.m_WUnk57);
            bw.Write(this.m_WUnk58);
            bw.Write(this.m_WUnk59);
            bw.Write(this.m_WUnk60);
            bw.Write(this.m_WUnk61);
            bw.Write(this.m_WUnk62);
            // From ver 173 on, the two trailing values add 4 bytes, so ver 177 output is 148 bytes
            // and ver 171 output is 126 bytes.
            if (ver >= 173)
            {
                bw.Write(this.m_WUnk63);
                bw.Write(this.m_WUnk64);
            }
        }
    }

    /// <summary>
    /// A fixed, unversioned record of 15 values totalling 36 bytes: a signed 32-bit value, an
    /// unsigned 32-bit value, six 16-bit values, another 32-bit value and six more 16-bit values.
    /// Load and Save take no version, so every entry uses this one layout.
    /// </summary>
    public class SIMIEntry
    {
        #region Attributes
        /// <summary>
        /// The only signed field in this file; it is read with ReadInt32 and written through the
        /// int overload, so negative values round-trip.
        /// </summary>
        private int m_DUnk1;
        private UInt32 m_DUnk2;
        private UInt16 m_WUnk3;
        private UInt16 m_WUnk4;
        private UInt16 m_WUnk5;
        private UInt16 m_WUnk6;
        private UInt16 m_WUnk7;
        private UInt16 m_WUnk8;
        private UInt32 m_DUnk9;
        private UInt16 m_WUnk10;
        private UInt16 m_WUnk11;
        private UInt16 m_WUnk12;
        private UInt16 m_WUnk13;
        private UInt16 m_WUnk14;
        private UInt16 m_WUnk15;
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the SIMIEntry class.
        /// </summary>
        public SIMIEntry()
        {
            // This all-zero state is what Save writes for an entry that was never loaded or
            // assigned.
            this.m_DUnk1 = 0;
            this.m_DUnk2 = 0;
            this.m_WUnk3 = 0;
            this.m_WUnk4 = 0;
            this.m_WUnk5 = 0;
            this.m_WUnk6 = 0;
            this.m_WUnk7 = 0;
            this.m_WUnk8 = 0;
            this.m_DUnk9 = 0;
            this.m_WUnk10 = 0;
            this.m_WUnk11 = 0;
            this.m_WUnk12 = 0;
            this.m_WUnk13 = 0;
            this.m_WUnk14 = 0;
            this.m_WUnk15 = 0;
        }
        #endregion
        #region Accessors
        public int DUnk1
        {
            get { return m_DUnk1; }
            set { m_DUnk1 = value; }
        }
        public UInt32 DUnk2
        {
            get { return m_DUnk2; }
            set { m_DUnk2 = value; }
        }
        public UInt16 WUnk3
        {
            get { return m_WUnk3; }
            set { m_WUnk3 = value; }
        }
        public UInt16 WUnk4
        {
            get { return m_WUnk4; }
            set { m_WUnk4 = value; }
        }
        public UInt16 WUnk5
        {
            get { return m_WUnk5; }
            set { m_WUnk5 = value; }
        }
        public UInt16 WUnk6
        {
            get { return m_WUnk6; }
            set { m_WUnk6 = value; }
        }

        public UInt16 WUnk7
        {
            get { return m_WUnk7; }
            set { m_WUnk7 = value; }
        }
        public UInt16 WUnk8
        {
            get { return m_WUnk8; }
            set { m_WUnk8 = value; }
        }
        public UInt32 DUnk9
        {
            get { return m_DUnk9; }
            set { m_DUnk9 = value; }
        }
        public UInt16 WUnk10
        {
            get { return m_WUnk10; }
            set { m_WUnk10 = value; }
        }
        public UInt16 WUnk11
        {
            get { return m_WUnk11; }
            set { m_WUnk11 = value; }
        }

        public UInt16 WUnk12
        {
            get { return m_WUnk12; }
            set { m_WUnk12 = value; }
        }
        public UInt16 WUnk13
        {
            get { return m_WUnk13; }
            set { m_WUnk13 = value; }
        }
        public UInt16 WUnk14
        {
            get { return m_WUnk14; }
            set { m_WUnk14 = value; }
        }

        public UInt16 WUnk15
        {
            get { return m_WUnk15; }
            set { m_WUnk15 = value; }
        }
        #endregion

        /// <summary>
        /// Reads exactly 36 bytes with no version or count check. On a short stream, BinaryReader
        /// throws EndOfStreamException after the fields before the missing bytes are already set.
        /// </summary>
        internal void Load(BinaryReader br)
        {
            this.m_DUnk1 = br.ReadInt32();
            this.m_DUnk2 = br.ReadUInt32();
            this.m_WUnk3 = br.ReadUInt16();
            this.m_WUnk4 = br.ReadUInt16();
            this.m_WUnk5 = br.ReadUInt16();
            this.m_WUnk6 = br.ReadUInt16();
            this.m_WUnk7 = br.ReadUInt16();
            this.m_WUnk8 = br.ReadUInt16();
            // DUnk9 breaks the run of 16-bit values: it is 4 bytes at offset 20 from the entry
            // start (4 + 4 + 6 × 2), and WUnk10 to WUnk15 fill offsets 24 to 35.
            this.m_DUnk9 = br.ReadUInt32();
            this.m_WUnk10 = br.ReadUInt16();
            this.m_WUnk11 = br.ReadUInt16();
            this.m_WUnk12 = br.ReadUInt16();
            this.m_WUnk13 = br.ReadUInt16();
            this.m_WUnk14 = br.ReadUInt16();
            this.m_WUnk15 = br.ReadUInt16();
        }

        /// <summary>
        /// Writes the same 36 bytes in Load's order and emits property values as they are, so an
        /// entry saved straight after Load reproduces its input bytes.
        /// </summary>
        internal void Save(BinaryWriter bw)
        {
            // The int overload writes DUnk1 as a signed 32-bit value, matching ReadInt32 in Load.
            bw.Write(this.m_DUnk1);
            bw.Write(this.m_DUnk2);
            bw.Write(this.m_WUnk3);
            bw.Write(this.m_WUnk4);
            bw.Write(this.m_WUnk5);
            bw.Write(this.m_WUnk6);
            bw.Write(this.m_WUnk7);
            bw.Write(this.m_WUnk8);
            bw.Write(this.m_DUnk9);
            bw.Write(this.m_WUnk10);
            bw.Write(this.m_WUnk11);
            bw.Write(this.m_WUnk12);
            bw.Write(this.m_WUnk13);
            bw.Write(this.m_WUnk14);
            bw.Write(this.m_WUnk15);
        }
    }
}
