/*
 * Represents a fixed 22-byte record of four 32-bit integers, a 16-bit integer and a float.
 */
using System;
using System.IO;

namespace RalroNo.Types.TS2 {
    /// <summary>
    /// Fields are declared out of numeric order, but the stream layout is set only by Load and
    /// Save, which use u1 to u6 in order.
    /// </summary>
    public struct Part7 {
        private UInt32 u1;
        private UInt32 u3;
        private UInt32 u5;
        private UInt32 u6;
        private UInt16 u2;
        private Single u4;

        public UInt32 U1 { get { return u1; } set { u1 = value; } }
        public UInt32 U3 { get { return u3; } set { u3 = value; } }
        public UInt32 U5 { get { return u5; } set { u5 = value; } }
        public UInt32 U6 { get { return u6; } set { u6 = value; } }
        public UInt16 U2 { get { return u2; } set { u2 = value; } }
        public Single U4 { get { return u4; } set { u4 = value; } }
        public static Part7 Blank {
            get {
                return new Part7();
            }
        }
        /// <summary>
        /// Reads 4 + 2 + 4 + 4 + 4 + 4 = 22 bytes.
        /// </summary>
        internal void Load(BinaryReader br) {
            this.u1 = br.ReadUInt32();
            this.u2 = br.ReadUInt16();
            this.u3 = br.ReadUInt32();
            this.u4 = br.ReadSingle();
            this.u5 = br.ReadUInt32();
            this.u6 = br.ReadUInt32();
        }
        /// <summary>
        /// Must keep the same sequence as Load, not the declaration order above.
        /// </summary>
        internal void Save(BinaryWriter bw) {
            bw.Write(this.u1);
            bw.Write(this.u2);
            bw.Write(this.u3);
            bw.Write(this.u4);
            bw.Write(this.u5);
            bw.Write(this.u6);
        }
    }
}
