/*
 * Represents a record of three 16-bit values, a byte, a three-float collection, a float
 * collection, two floats and a length-prefixed description. Load reads and Save writes these in
 * one fixed order. The collections serialise themselves between the byte and the two floats.
 */
using System;
using System.IO;

namespace RalroNo.Types.TS2 {
    public struct Part9 {
        private UInt16 u1;
        private UInt16 u2;
        private UInt16 u3;
        private Byte u4;
        private ThreeFloatCollection tfc;
        private FloatCollection fc;
        private Single u5;
        private Single u6;
        private String desc;

        public UInt16 U1 { get { return u1; } set { u1 = value; } }
        public UInt16 U2 { get { return u2; } set { u2 = value; } }
        public UInt16 U3 { get { return u3; } set { u3 = value; } }
        public Byte U4 { get { return u4; } set { u4 = value; } }
        public ThreeFloatCollection Tfc { get { return tfc; } set { tfc = value; } }
        public FloatCollection Fc { get { return fc; } set { fc = value; } }
        public Single U5 { get { return u5; } set { u5 = value; } }
        public Single U6 { get { return u6; } set { u6 = value; } }
        public String Desc { get { return desc; } set { desc = value; } }
        /// <summary>
        /// Provides empty collections but leaves desc null, so Desc has to be set before Save.
        /// </summary>
        public static Part9 Blank {
            get {
                return new Part9 {
                    tfc = new ThreeFloatCollection(),
                    fc = new FloatCollection()
                };
            }
        }
        /// <summary>
        /// Reads 2+2+2+1 = 7 fixed bytes before the collections, then 8 bytes of floats and a
        /// four-byte length before the string.
        /// </summary>
        internal void Load(BinaryReader br) {
            this.u1 = br.ReadUInt16();
            this.u2 = br.ReadUInt16();
            this.u3 = br.ReadUInt16();
            this.u4 = br.ReadByte();
            this.tfc = new ThreeFloatCollection();
            this.tfc.Load(br);
            this.fc = new FloatCollection();
            this.fc.Load(br);
            this.u5 = br.ReadSingle();
            this.u6 = br.ReadSingle();
            int num = br.ReadInt32();
            this.desc = FX.GetString(br, num);
        }
        /// <summary>
        /// Uses the same field sequence as Load; u4 is a Byte, so Write emits one byte here,
        /// matching ReadByte.
        /// </summary>
        internal void Save(BinaryWriter bw) {
            bw.Write(this.u1);
            bw.Write(this.u2);
            bw.Write(this.u3);
            bw.Write(this.u4);
            this.tfc.Save(bw);
            this.fc.Save(bw);
            bw.Write(this.u5);
            bw.Write(this.u6);
            bw.Write(this.desc.Length);
            FX.PutString(bw, this.desc);
        }
    }
}
