/*
 * Represents a pair of floats followed by a description, stored as a four-byte Int32 length plus
 * the string handled by FX, read and written in that order.
 */
using System;
using System.IO;

namespace RalroNo.Types.TS2 {
    public struct Part6a {
        private Single u1;
        private Single u2;
        private String desc;

        public Single U1 { get { return u1; } set { u1 = value; } }
        public Single U2 { get { return u2; } set { u2 = value; } }
        public String Desc { get { return desc; } set { desc = value; } }
        public static Part6a Blank {
            get {
                return new Part6a();
            }
        }
        internal void Load(BinaryReader br) {
            this.u1 = br.ReadSingle();
            this.u2 = br.ReadSingle();
            int length = br.ReadInt32();
            this.desc = FX.GetString(br, length);
        }
        /// <summary>
        /// Desc must not be null, since its Length is read here; Blank leaves it null.
        /// </summary>
        internal void Save(BinaryWriter bw) {
            bw.Write(this.u1);
            bw.Write(this.u2);
            bw.Write(this.desc.Length);
            FX.PutString(bw, this.desc);
        }
    }
}
