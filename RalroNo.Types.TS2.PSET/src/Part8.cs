/*
 * Represents the largest composite record here: three 16-bit values, two floats, a float
 * collection, a three-float collection, a float, a byte, seven more float collections, a six-byte
 * block and a length-prefixed description. Load and Save walk these in the same order and let each
 * collection read or write itself in turn. The float collections must therefore be processed in
 * fc1 to fc8 order, with tfc between fc1 and fc2. Only the collections and the description vary in
 * size; everything else is fixed width.
 */
using System;
using System.IO;

namespace RalroNo.Types.TS2 {
    public struct Part8 {
        private UInt16 u1;
        private UInt16 u2;
        private UInt16 u3;
        private Single u4;
        private Single u5;
        private FloatCollection fc1;
        private ThreeFloatCollection tfc;
        private Single u6;
        private Byte u7;
        private FloatCollection fc2;
        private FloatCollection fc3;
        private FloatCollection fc4;
        private FloatCollection fc5;
        private FloatCollection fc6;
        private FloatCollection fc7;
        private FloatCollection fc8;
        /// <summary>
        /// Expected to hold exactly six bytes: Load reads six and Save writes the whole array, so
        /// any other length shifts the description on the next load.
        /// </summary>
        private Byte[] ba1;
        private String desc;

        public UInt16 U1 { get { return u1; } set { u1 = value; } }
        public UInt16 U2 { get { return u2; } set { u2 = value; } }
        public UInt16 U3 { get { return u3; } set { u3 = value; } }
        public Single U4 { get { return u4; } set { u4 = value; } }
        public Single U5 { get { return u5; } set { u5 = value; } }
        public FloatCollection Fc1 { get { return fc1; } set { fc1 = value; } }
        public ThreeFloatCollection Tfc { get { return tfc; } set { tfc = value; } }
        public Single U6 { get { return u6; } set { u6 = value; } }
        public Byte U7 { get { return u7; } set { u7 = value; } }
        public FloatCollection Fc2 { get { return fc2; } set { fc2 = value; } }
        public FloatCollection Fc3 { get { return fc3; } set { fc3 = value; } }
        public FloatCollection Fc4 { get { return fc4; } set { fc4 = value; } }
        public FloatCollection Fc5 { get { return fc5; } set { fc5 = value; } }
        public FloatCollection Fc6 { get { return fc6; } set { fc6 = value; } }
        public FloatCollection Fc7 { get { return fc7; } set { fc7 = value; } }
        public FloatCollection Fc8 { get { return fc8; } set { fc8 = value; } }
        public Byte[] Ba1 { get { return ba1; } set { ba1 = value; } }
        public String Desc { get { return desc; } set { desc = value; } }
        /// <summary>
        /// Creates every collection and a six-byte zeroed ba1 so Save can run on a blank record
        /// once desc is set; desc alone is left null.
        /// </summary>
        public static Part8 Blank {
            get {
                Part8 part8 = new Part8();
                part8.fc1 = new FloatCollection();
                part8.fc2 = new FloatCollection();
                part8.fc3 = new FloatCollection();
                part8.fc4 = new FloatCollection();
                part8.fc5 = new FloatCollection();
                part8.fc6 = new FloatCollection();
                part8.fc7 = new FloatCollection();
                part8.fc8 = new FloatCollection();
                part8.ba1 = new Byte[6];
                part8.ba1.Initialize();
                part8.tfc = new ThreeFloatCollection();
                return part8;
            }
        }
        /// <summary>
        /// Before the first collection this reads 2+2+2+4+4 = 14 bytes; after tfc come a 4-byte
        /// float and a single byte.
        /// </summary>
        internal void Load(BinaryReader br) {
            this.u1 = br.ReadUInt16();
            this.u2 = br.ReadUInt16();
            this.u3 = br.ReadUInt16();
            this.u4 = br.ReadSingle();
            this.u5 = br.ReadSingle();
            this.fc1 = new FloatCollection();
            this.fc1.Load(br);
            this.tfc = new ThreeFloatCollection();
            this.tfc.Load(br);
            this.u6 = br.ReadSingle();
            this.u7 = br.ReadByte();
            this.fc2 = new FloatCollection();
            this.fc2.Load(br);
            this.fc3 = new FloatCollection();
            this.fc3.Load(br);
            this.fc4 = new FloatCollection();
            this.fc4.Load(br);
            this.fc5 = new FloatCollection();
            this.fc5.Load(br);
            this.fc6 = new FloatCollection();
            this.fc6.Load(br);
            this.fc7 = new FloatCollection();
            this.fc7.Load(br);
            this.fc8 = new FloatCollection();
            this.fc8.Load(br);
            // ReadBytes returns fewer than six bytes if the stream ends early, so ba1 can be
            // shorter after a truncated read.
            this.ba1 = br.ReadBytes(6);
            // Length prefix for desc, read as a signed Int32 just before the string.
            int num = br.ReadInt32();
            this.desc = FX.GetString(br, num);
        }
        /// <summary>
        /// Must match Load step for step; reordering any collection here changes which collection
        /// its data lands in on reload.
        /// </summary>
        internal void Save(BinaryWriter bw) {
            bw.Write(this.u1);
            bw.Write(this.u2);
            bw.Write(this.u3);
            bw.Write(this.u4);
            bw.Write(this.u5);
            this.fc1.Save(bw);
            this.tfc.Save(bw);
            bw.Write(this.u6);
            bw.Write(this.u7);
            this.fc2.Save(bw);
            this.fc3.Save(bw);
            this.fc4.Save(bw);
            this.fc5.Save(bw);
            this.fc6.Save(bw);
            this.fc7.Save(bw);
            this.fc8.Save(bw);
            bw.Write(this.ba1);
            bw.Write(this.desc.Length);
            FX.PutString(bw, this.desc);
        }
    }
}
