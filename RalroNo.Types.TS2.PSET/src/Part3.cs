/*
 * Represents a large record: two leading integers, a length-prefixed description, then a 16-bit
 * value and a run of nineteen four-byte values mixing unsigned integers and floats. Load reads and
 * Save writes the fields strictly in numeric order, u1 through u22. Each field's declared type
 * decides how many bytes it takes, so the two methods must stay in lockstep. Apart from the
 * description, every value has a fixed width.
 */
using System;
using System.IO;

namespace RalroNo.Types.TS2 {
    public struct Part3 {
        private UInt16 u1;
        private UInt32 u2;
        /// <summary>
        /// The only variable-length field; because it follows u2, the offset of every later field
        /// depends on its length.
        /// </summary>
        private String desc;
        private UInt16 u3;
        private Single u4;
        private UInt32 u5;
        private Single u6;
        private UInt32 u7;
        private Single u8;
        private UInt32 u9;
        private Single u10;
        private UInt32 u11;
        private Single u12;
        private Single u13;
        private Single u14;
        private UInt32 u15;
        private Single u16;
        private UInt32 u17;
        private Single u18;
        private Single u19;
        private Single u20;
        private UInt32 u21;
        private UInt32 u22;

        public UInt16 U1 { get { return u1; } set { u1 = value; } }
        public UInt32 U2 { get { return u2; } set { u2 = value; } }
        public String Desc { get { return desc; } set { desc = value; } }
        public UInt16 U3 { get { return u3; } set { u3 = value; } }
        public Single U4 { get { return u4; } set { u4 = value; } }
        public UInt32 U5 { get { return u5; } set { u5 = value; } }
        public Single U6 { get { return u6; } set { u6 = value; } }
        public UInt32 U7 { get { return u7; } set { u7 = value; } }
        public Single U8 { get { return u8; } set { u8 = value; } }
        public UInt32 U9 { get { return u9; } set { u9 = value; } }
        public Single U10 { get { return u10; } set { u10 = value; } }
        public UInt32 U11 { get { return u11; } set { u11 = value; } }
        public Single U12 { get { return u12; } set { u12 = value; } }
        public Single U13 { get { return u13; } set { u13 = value; } }
        public Single U14 { get { return u14; } set { u14 = value; } }
        public UInt32 U15 { get { return u15; } set { u15 = value; } }
        public Single U16 { get { return u16; } set { u16 = value; } }
        public UInt32 U17 { get { return u17; } set { u17 = value; } }
        public Single U18 { get { return u18; } set { u18 = value; } }
        public Single U19 { get { return u19; } set { u19 = value; } }
        public Single U20 { get { return u20; } set { u20 = value; } }
        public UInt32 U21 { get { return u21; } set { u21 = value; } }
        public UInt32 U22 { get { return u22; } set { u22 = value; } }
        /// <summary>
        /// Returns all-zero numbers and a null desc, so Desc must be assigned before Save is
        /// called.
        /// </summary>
        public static Part3 Blank {
            get {
                return new Part3();
            }
        }
        /// <summary>
        /// Consumes 88 fixed bytes plus the string: 2 (u1) + 4 (u2) + 4 (length) + 2 (u3) + 19 × 4
        /// for u4 to u22 = 88. Because Part3 is a struct, calling this on a copy fills only that
        /// copy.
        /// </summary>
        internal void Load(BinaryReader br) {
            this.u1 = br.ReadUInt16();
            this.u2 = br.ReadUInt32();
            // Read as a signed Int32 and passed straight to FX.GetString, with no range check
            // here.
            int length = br.ReadInt32();
            this.desc = FX.GetString(br, length);
            this.u3 = br.ReadUInt16();
            this.u4 = br.ReadSingle();
            this.u5 = br.ReadUInt32();
            this.u6 = br.ReadSingle();
            this.u7 = br.ReadUInt32();
            this.u8 = br.ReadSingle();
            this.u9 = br.ReadUInt32();
            this.u10 = br.ReadSingle();
            this.u11 = br.ReadUInt32();
            this.u12 = br.ReadSingle();
            this.u13 = br.ReadSingle();
            this.u14 = br.ReadSingle();
            this.u15 = br.ReadUInt32();
            this.u16 = br.ReadSingle();
            this.u17 = br.ReadUInt32();
            this.u18 = br.ReadSingle();
            this.u19 = br.ReadSingle();
            this.u20 = br.ReadSingle();
            this.u21 = br.ReadUInt32();
            this.u22 = br.ReadUInt32();
        }
        /// <summary>
        /// Writes in the same order Load reads. Each Write overload is chosen by the field's
        /// declared type, so changing a field from UInt16 to UInt32 would shift every later offset
        /// by two bytes.
        /// </summary>
        internal void Save(BinaryWriter bw) {
            bw.Write(this.u1);
            bw.Write(this.u2);
            // Length is an int, so this emits the four-byte prefix Load reads before the string.
            bw.Write(this.desc.Length);
            FX.PutString(bw, this.desc);
            bw.Write(this.u3);
            bw.Write(this.u4);
            bw.Write(this.u5);
            bw.Write(this.u6);
            bw.Write(this.u7);
            bw.Write(this.u8);
            bw.Write(this.u9);
            bw.Write(this.u10);
            bw.Write(this.u11);
            bw.Write(this.u12);
            bw.Write(this.u13);
            bw.Write(this.u14);
            bw.Write(this.u15);
            bw.Write(this.u16);
            bw.Write(this.u17);
            bw.Write(this.u18);
            bw.Write(this.u19);
            bw.Write(this.u20);
            bw.Write(this.u21);
            bw.Write(this.u22);
        }
    }
}
