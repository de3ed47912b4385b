/*
 * Holds one fixed record of the set: a 16-bit value, a length-prefixed string, then five floats.
 * Load and Save read and write these in that exact order on a binary stream.
 */
using System;
using System.IO;

namespace RalroNo.Types.TS2 {
    public struct Part10 {
        private UInt16 u1;
        private String cres;
        private Single u2;
        private Single u3;
        private Single u4;
        private Single u5;
        private Single u6;

        public UInt16 U1 { get { return u1; } set { u1 = value; } }
        public String Cres { get { return cres; } set { cres = value; } }
        public Single U2 { get { return u2; } set { u2 = value; } }
        public Single U3 { get { return u3; } set { u3 = value; } }
        public Single U4 { get { return u4; } set { u4 = value; } }
        public Single U5 { get { return u5; } set { u5 = value; } }
        public Single U6 { get { return u6; } set { u6 = value; } }
        public static Part10 Blank {
            get {
                return new Part10();
            }
        }
        /// <summary>
        /// Consumes 26 bytes plus whatever FX.GetString reads for the string: 2 for u1, a 4-byte
        /// length, then 5 four-byte floats.
        /// </summary>
        internal void Load(BinaryReader br) {
            this.u1 = br.ReadUInt16();
            int length = br.ReadInt32();
            this.cres = FX.GetString(br, length);
            this.u2 = br.ReadSingle();
            this.u3 = br.ReadSingle();
            this.u4 = br.ReadSingle();
            this.u5 = br.ReadSingle();
            this.u6 = br.ReadSingle();
        }
        /// <summary>
        /// Must write fields in the order Load reads them. Cres must be set first, because Blank
        /// leaves it null and its Length is read here.
        /// </summary>
        internal void Save(BinaryWriter bw) {
            bw.Write(this.u1);
            bw.Write(this.cres.Length);
            FX.PutString(bw, this.cres);
            bw.Write(this.u2);
            bw.Write(this.u3);
            bw.Write(this.u4);
            bw.Write(this.u5);
            bw.Write(this.u6);
        }
    }
}
