/*
 * Represents a fixed-size 18-byte record: a 16-bit value, a 32-bit value, two floats and another
 * 32-bit value, read and written by Load and Save in that order.
 */
using System;
using System.IO;

namespace RalroNo.Types.TS2 {
    public struct Part12 {
        private UInt16 u1;
        private UInt32 u2;
        private Single u3;
        private Single u4;
        private UInt32 u5;

        public UInt16 U1 { get { return u1; } set { u1 = value; } }
        public UInt32 U2 { get { return u2; } set { u2 = value; } }
        public Single U3 { get { return u3; } set { u3 = value; } }
        public Single U4 { get { return u4; } set { u4 = value; } }
        public UInt32 U5 { get { return u5; } set { u5 = value; } }
        public static Part12 Blank {
            get {
                return new Part12();
            }
        }
        /// <summary>
        /// Reads 2 + 4 + 4 + 4 + 4 = 18 bytes; there is no length field, so the record size never
        /// varies.
        /// </summary>
        internal void Load(BinaryReader br) {
            this.u1 = br.ReadUInt16();
            this.u2 = br.ReadUInt32();
            this.u3 = br.ReadSingle();
            this.u4 = br.ReadSingle();
            this.u5 = br.ReadUInt32();
        }
        internal void Save(BinaryWriter bw) {
            bw.Write(this.u1);
            bw.Write(this.u2);
            bw.Write(this.u3);
            bw.Write(this.u4);
            bw.Write(this.u5);
        }
    }
}
