/*
 * Wraps a Part6aCollection between a leading 16-bit value and a trailing 32-bit value. The
 * collection's own Load and Save handle its contents in the stream between the two integers.
 */
using System;
using System.IO;

namespace RalroNo.Types.TS2 {
    public struct Part6 {
        private UInt16 u1;
        private Part6aCollection p6a;
        private UInt32 u2;

        public UInt16 U1 { get { return u1; } set { u1 = value; } }
        public Part6aCollection P6a { get { return p6a; } set { p6a = value; } }
        public UInt32 U2 { get { return u2; } set { u2 = value; } }
        public static Part6 Blank {
            get {
                return new Part6 {
                    p6a = new Part6aCollection()
                };
            }
        }
        /// <summary>
        /// A fresh collection is created each time, so loading replaces any earlier entries.
        /// </summary>
        internal void Load(BinaryReader br) {
            this.u1 = br.ReadUInt16();
            this.p6a = new Part6aCollection();
            this.p6a.Load(br);
            this.u2 = br.ReadUInt32();
        }
        internal void Save(BinaryWriter bw) {
            bw.Write(this.u1);
            this.p6a.Save(bw);
            bw.Write(this.u2);
        }
    }
}
