/*
 * Reads and writes one animatable world-database block as a fixed sequence: the shared WDBBlock
 * header, an ObjectBlock, an AnimatablePart1 record whose layout depends on the header version, a
 * 32-bit count, and then every byte left in the stream, kept as opaque trailing data.
 * AnimatableBlock.Load and Save set the order. AnimatablePart1's Load and Save are internal and
 * take the version as a parameter, so they are only reached through the block. The version comes
 * from the header, so the header must be read before the part, and the same Version must be in
 * place when saving for the bytes to match.
 */
using System;
using System.IO;
using RalroNo.DBPF.IO;

namespace RalroNo.Types.TS2.WorldDB
{
    /// <summary>
    /// Save writes fields in the same order Load reads them, so a block loaded and saved unchanged
    /// reproduces its header, parts, count and trailing bytes.
    /// </summary>
    public class AnimatableBlock : WDBBlock, IWDBBlock
    {
        #region Attributes

        /// <summary>
        /// Read and written immediately after the base header and before Part1; its own Load and
        /// Save define its bytes.
        /// </summary>
        private ObjectBlock m_ObjBlock;
        private AnimatablePart1 m_Part1;
        /// <summary>
        /// Written back exactly as stored; Save does not derive it from any collection.
        /// </summary>
        private int m_P2Count;
        /// <summary>
        /// Holds every byte after the count up to the end of the stream. It starts as an empty
        /// array so Save's Length test has something to check on a new block.
        /// </summary>
        private byte[] m_extraData;

        #endregion

        #region Constructor and Init code

        /// <summary>
        /// The ID passed to the base is only the starting value; WDBBlock.Load replaces it with the
        /// ID read from the stream.
        /// </summary>
        public AnimatableBlock() : base(0x7D4F2BB8)
        {
            m_ObjBlock = new ObjectBlock();
            m_Part1 = new AnimatablePart1();
            m_P2Count = 0;
            m_extraData = new byte[0];
        }
        
        #endregion

        #region Accessor methods
        
        public ObjectBlock ObjBlock
        {
            get { return m_ObjBlock; }
            set { m_ObjBlock = value; }
        }

        public AnimatablePart1 Part1
        {
            get { return m_Part1; }
            set { m_Part1 = value; }
        }

        public Int32 Part2Count
        {
            get { return m_P2Count; }
            set { m_P2Count = value; }
        }

        public byte[] ExtraData
        {
            get { return m_extraData; }
            set { m_extraData = value; }
        }

        #endregion

        #region IWDBBlock Members

        /// <summary>
        /// Order matters: the base header sets Version, which Part1.Load needs to choose its
        /// layout.
        /// </summary>
        public override void Load(BinaryReader br)
        {
            base.Load(br);
            m_ObjBlock.Load(br);
            m_Part1.Load(br, this.Version);
            m_P2Count = br.ReadInt32();

            // Counts bytes from the current position to the end of the underlying stream, so
            // everything after the count is taken as this block's trailing data. For example, a
            // 300-byte stream positioned at 260 gives 40 extra bytes.
            int remainder = (int)(br.BaseStream.Length - br.BaseStream.Position);
            // When nothing remains, m_extraData keeps its current value, which is the empty array
            // for a new block.
            if (remainder > 0)
            {
                m_extraData = new byte[remainder];
                m_extraData = br.ReadBytes(remainder);
            }
        }

        /// <summary>
        /// Mirrors Load: header, ObjBlock, Part1 with the current Version, the count, then the
        /// trailing bytes if there are any.
        /// </summary>
        public override void Save(BinaryWriter bw)
        {
            base.Save(bw);
            m_ObjBlock.Save(bw);
            m_Part1.Save(bw, this.Version);
            bw.Write(m_P2Count);
            // Trailing bytes are written raw with no length prefix, which is why Load recovers
            // them by reading to the end of the stream.
            if (m_extraData.Length > 0) bw.Write(m_extraData);
        }

        #endregion
    }

    /// <summary>
    /// Fixed-order record of floats and 32-bit unsigned values. Load and Save share the same
    /// sequence and the same two version checks, so a record saved with the version it was loaded
    /// with reproduces its bytes. That is 116 bytes for any version other than 14 or 16, 132 bytes
    /// for version 14 and 120 bytes for version 16.
    /// </summary>
    public class AnimatablePart1
    {
        #region Attributes

        private Single m_FUnk1;
        private UInt32 m_DUnk2;
        private Single m_FUnk3;
        private Single m_FUnk4;
        private Single m_FUnk5;
        private Single m_FUnk6;
        private Single m_FUnk7;
        private Single m_FUnk8;
        private Single m_FUnk9;
        private Single m_FUnk10;
        private Single m_FUnk11;
        private Single m_FUnk12;
        private UInt32 m_DUnk13;
        private UInt32 m_DUnk14;
        private Single m_FUnk15;
        private Single m_FUnk16;
        private UInt32 m_DUnk17;
        private UInt32 m_DUnk18;
        private UInt32 m_DUnk19;
        private UInt32 m_DUnk20;
        private UInt32 m_DUnk21;
        private UInt32 m_DUnk22;
        private UInt32 m_DUnk23;
        private UInt32 m_DUnk24;
        private Single m_FUnk25;
        /// <summary>
        /// Present in the stream only for version 16. For other versions it keeps whatever was last
        /// assigned and is neither read nor written.
        /// </summary>
        private UInt32 m_AnimID;
        private Single m_FUnk26;
        private Single m_FUnk27;
        private Single m_FUnk28;
        private Single m_FUnk29;
        private Single m_FUnk30;
        private Single m_FUnk31;
        private Single m_FUnk32;
        private Single m_FUnk33;

        #endregion

        #region Constructor and Init code

        /// <summary>
        /// Zeroes every field, so values absent from a given version's layout read as 0 after Load.
        /// </summary>
        public AnimatablePart1()
        {
            m_FUnk1 = 0;
            m_DUnk2 = 0;
            m_FUnk3 = 0;
            m_FUnk4 = 0;
            m_FUnk5 = 0;
            m_FUnk6 = 0;
            m_FUnk7 = 0;
            m_FUnk8 = 0;
            m_FUnk9 = 0;
            m_FUnk10 = 0;
            m_FUnk11 = 0;
            m_FUnk12 = 0;
            m_DUnk13 = 0;
            m_DUnk14 = 0;
            m_FUnk15 = 0;
            m_FUnk16 = 0;
            m_DUnk17 = 0;
            m_DUnk18 = 0;
            m_DUnk19 = 0;
            m_DUnk20 = 0;
            m_DUnk21 = 0;
            m_DUnk22 = 0;
            m_DUnk23 = 0;
            m_DUnk24 = 0;
            m_FUnk25 = 0;
            m_AnimID = 0;
            m_FUnk26 = 0;
            m_FUnk27 = 0;
            m_FUnk28 = 0;
            m_FUnk29 = 0;
            m_FUnk30 = 0;
            m_FUnk31 = 0;
            m_FUnk32 = 0;
            m_FUnk33 = 0;
        }

        #endregion

        #region Accessor methods
        
        public Single FUnk1
        {
            get { return m_FUnk1; }
            set { m_FUnk1 = value; }
        }

        public UInt32 DUnk2
        {
            get { return m_DUnk2; }
            set { m_DUnk2 = value; }
        }

        public Single FUnk3
        {
            get { return m_FUnk3; }
            set { m_FUnk3 = value; }
        }

        public Single FUnk4
        {
            get { return m_FUnk4; }
            set { m_FUnk4 = value; }
        }

        public Single FUnk5
        {
            get { return m_FUnk5; }
            set { m_FUnk5 = value; }
        }

        public Single FUnk6
        {
            get { return m_FUnk6; }
            set { m_FUnk6 = value; }
        }

        public Single FUnk7
        {
            get { return m_FUnk7; }
            set { m_FUnk7 = value; }
        }

        public Single FUnk8
        {
            get { return m_FUnk8; }
            set { m_FUnk8 = value; }
        }

        public Single FUnk9
        {
            get { return m_FUnk9; }
            set { m_FUnk9 = value; }
        }

        public Single FUnk10
        {
            get { return m_FUnk10; }
            set { m_FUnk10 = value; }
        }

        public Single FUnk11
        {
            get { return m_FUnk11; }
            set { m_FUnk11 = value; }
        }

        public Single FUnk12
        {
            get { return m_FUnk12; }
            set { m_FUnk12 = value; }
        }

        public UInt32 DUnk13
        {
            get { return m_DUnk13; }
            set { m_DUnk13 = value; }
        }

        public UInt32 DUnk14
        {
            get { return m_DUnk14; }
            set { m_DUnk14 = value; }
        }

        public Single FUnk15
        {
            get { return m_FUnk15; }
            set { m_FUnk15 = value; }
        }

        public Single FUnk16
        {
            get { return m_FUnk16; }
            set { m_FUnk16 = value; }
        }

        public UInt32 DUnk17
        {
            get { return m_DUnk17; }
            set { m_DUnk17 = value; }
        }

        public UInt32 DUnk18
        {
            get { return m_DUnk18; }
            set { m_DUnk18 = value; }
        }

        public UInt32 DUnk19
        {
            get { return m_DUnk19; }
            set { m_DUnk19 = value; }
        }

        public UInt32 DUnk20
        {
            get { return m_DUnk20; }
            set { m_DUnk20 = value; }
        }

        public UInt32 DUnk21
        {
            get { return m_DUnk21; }
            set { m_DUnk21 = value; }
        }

        public UInt32 DUnk22
        {
            get { return m_DUnk22; }
            set { m_DUnk22 = value; }
        }

        public UInt32 DUnk23
        {
            get { return m_DUnk23; }
            set { m_DUnk23 = value; }
        }

        public UInt32 DUnk24
        {
            get { return m_DUnk24; }
            set { m_DUnk24 = value; }
        }

        public Single FUnk25
        {
            get { return m_FUnk25; }
            set { m_FUnk25 = value; }
        }

        public UInt32 AnimID
        {
            get { return m_AnimID; }
            set { m_AnimID = value; }
        }

        public Single FUnk27
        {
            get { return m_FUnk27; }
            set { m_FUnk27 = value; }
        }

        public Single FUnk28
        {
            get { return m_FUnk28; }
            set { m_FUnk28 = value; }
        }

        public Single FUnk29
        {
            get { return m_FUnk29; }
            set { m_FUnk29 = value; }
        }

        public Single FUnk30
        {
            get { return m_FUnk30; }
            set { m_FUnk30 = value; }
        }

        public Single FUnk31
        {
            get { return m_FUnk31; }
            set { m_FUnk31 = value; }
        }

        public Single FUnk32
        {
            get { return m_FUnk32; }
            set { m_FUnk32 = value; }
        }

        public Single FUnk33
        {
            get { return m_FUnk33; }
            set { m_FUnk33 = value; }
        }

        #endregion

        #region Internal methods

        /// <summary>
        /// Reads fields in declaration order. The only version-dependent pieces are the four values
        /// after DUnk18 and AnimID after FUnk25.
        /// </summary>
        internal void Load(BinaryReader br, UInt32 version)
        {
            m_FUnk1 = br.ReadSingle();
            m_DUnk2 = br.ReadUInt32();
            m_FUnk3 = br.ReadSingle();
            m_FUnk4 = br.ReadSingle();
            m_FUnk5 = br.ReadSingle();
            m_FUnk6 = br.ReadSingle();
            m_FUnk7 = br.ReadSingle();
            m_FUnk8 = br.ReadSingle();
            m_FUnk9 = br.ReadSingle();
            m_FUnk10 = br.ReadSingle();
            m_FUnk11 = br.ReadSingle();
            m_FUnk12 = br.ReadSingle();
            m_DUnk13 = br.ReadUInt32();
            m_DUnk14 = br.ReadUInt32();
            m_FUnk15 = br.ReadSingle();
            m_FUnk16 = br.ReadSingle();
            m_DUnk17 = br.ReadUInt32();
            m_DUnk18 = br.ReadUInt32();
            // Version 14 adds 16 bytes here (DUnk19 to DUnk22). For any other version these fields
            // keep their previous values.
            if (version == 14)
            {
                m_DUnk19 = br.ReadUInt32();
                m_DUnk20 = br.ReadUInt32();
                m_DUnk21 = br.ReadUInt32();
                m_DUnk22 = br.ReadUInt32();
            }
            m_DUnk23 = br.ReadUInt32();
            m_DUnk24 = br.ReadUInt32();
            m_FUnk25 = br.ReadSingle();
            // Version 16 adds 4 bytes for AnimID. A version cannot equal both 14 and 16, so no
            // layout holds both optional groups.
            if (version == 16) m_AnimID = br.ReadUInt32();
            m_FUnk26 = br.ReadSingle();
            m_FUnk27 = br.ReadSingle();
            m_FUnk28 = br.ReadSingle();
            m_FUnk29 = br.ReadSingle();
            m_FUnk30 = br.ReadSingle();
            m_FUnk31 = br.ReadSingle();
            m_FUnk32 = br.ReadSingle();
            m_FUnk33 = br.ReadSingle();
        }

        /// <summary>
        /// Must be given the same version used for Load, or the optional groups are added or
        /// dropped and the output length changes. For example, a version 14 record saved as 16
        /// shrinks from 132 to 120 bytes.
        /// </summary>
        internal void Save(BinaryWriter bw, UInt32 version)
        {
            bw.Write(m_FUnk1);
            bw.Write(m_DUnk2);
            bw.Write(m_FUnk3);
            bw.Write(m_FUnk4);
            bw.Write(m_FUnk5);
            bw.Write(m_FUnk6);
            bw.Write(m_FUnk7);
            bw.Write(m_FUnk8);
            bw.Write(m_FUnk9);
            bw.Write(m_FUnk10);
            bw.Write(m_FUnk11);
            bw.Write(m_FUnk12);
            bw.Write(m_DUnk13);
            bw.Write(m_DUnk14);
            bw.Write(m_FUnk15);
            bw.Write(m_FUnk16);
            bw.Write(m_DUnk17);
            bw.Write(m_DUnk18);
            // Same condition as Load, keeping the written layout equal to the read one.
            if (version == 14)
            {
                bw.Write(m_DUnk19);
                bw.Write(m_DUnk20);
                bw.Write(m_DUnk21);
                bw.Write(m_DUnk22);
            }
            bw.Write(m_DUnk23);
            bw.Write(m_DUnk24);
            bw.Write(m_FUnk25);
            if (version == 16) bw.Write(m_AnimID);
            bw.Write(m_FUnk26);
            bw.Write(m_FUnk27);
            bw.Write(m_FUnk28);
            bw.Write(m_FUnk29);
            bw.Write(m_FUnk30);
            bw.Write(m_FUnk31);
            bw.Write(m_FUnk32);
            bw.Write(m_FUnk33);
        }

        #endregion
    }
}
