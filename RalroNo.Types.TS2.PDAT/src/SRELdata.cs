/*
 * Reads and writes one count-prefixed record: a version word, a count, then up to twelve 4-byte
 * slots whose presence depends on the count, so Load consumes 8 + 4 × min(count, 12) bytes. Load
 * keeps the stored version and count as found. Save first adjusts both: it forces the version to 2
 * and raises a count below 5 to either 3 or 5. As a result, Save changes the object's Version and
 * Cnt, and its output can differ in length from what Load consumed.
 */
using System;
using System.IO;

namespace RalroNo.Types.TS2
{
    /// <summary>
    /// The CharacterRelationshipData class
    /// </summary>
    public class SRELdata
    {
        #region Attributes
        /// <summary>
        /// Load reads Version but does not check it; Save overwrites it with 2 before writing.
        /// </summary>
        private UInt32 m_Version;
        /// <summary>
        /// Cnt counts 4-byte slots after the header, not fields: slot 2 packs RelationType,
        /// FamilyType and RelationIsPositive into one slot.
        /// </summary>
        private UInt32 m_Cnt;
        private Int32 m_DailyScore;
        private byte m_RelationType;
        private byte m_FamilyType;
        private Int16 m_RelationIsPositive;
        private Int32 m_LifetimeScore;
        private Int32 m_FamilyRelType;
        private Int32 m_IUnk1;
        private Int32 m_IUnk2;
        private Int32 m_IUnk3;
        private Int32 m_IUnk4;
        private Int32 m_IUnk5;
        private Int32 m_IUnk6;
        private Int32 m_IUnk7;
        private Int32 m_IUnk8;
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the SRELdata class.
        /// </summary>
        public SRELdata()
        {
            this.m_Version = 0;
            this.m_Cnt = 0;
            this.m_DailyScore = 0;
            this.m_RelationType = 0;
            this.m_FamilyType = 0;
            this.m_RelationIsPositive = 0;
            this.m_LifetimeScore = 0;
            this.m_FamilyRelType = 0;
            this.m_IUnk1 = 0;
            this.m_IUnk2 = 0;
            this.m_IUnk3 = 0;
            this.m_IUnk4 = 0;
            this.m_IUnk5 = 0;
            this.m_IUnk6 = 0;
            this.m_IUnk7 = 0;
            this.m_IUnk8 = 0;
        }
        #endregion
        #region Accessors
        public UInt32 Version
        {
            get { return m_Version; }
            set { m_Version = value; }
        }
        public UInt32 Cnt
        {
            get { return m_Cnt; }
            set { m_Cnt = value; }
        }
        public Int32 DailyScore
        {
            get { return m_DailyScore; }
            set { m_DailyScore = value; }
        }
        public byte RelationType
        {
            get { return m_RelationType; }
            set { m_RelationType = value; }
        }
        public byte FamilyType
        {
            get { return m_FamilyType; }
            set { m_FamilyType = value; }
        }
        public Int16 RelationIsPositive
        {
            get { return m_RelationIsPositive; }
            set { m_RelationIsPositive = value; }
        }

        public Int32 LifetimeScore
        {
            get { return m_LifetimeScore; }
            set { m_LifetimeScore = value; }
        }
        public Int32 FamilyRelType
        {
            get { return m_FamilyRelType; }
            set { m_FamilyRelType = value; }
        }
        public Int32 IUnk1
        {
            get { return m_IUnk1; }
            set { m_IUnk1 = value; }
        }
        public Int32 IUnk2
        {
            get { return m_IUnk2; }
            set { m_IUnk2 = value; }
        }
        public Int32 IUnk3
        {
            get { return m_IUnk3; }
            set { m_IUnk3 = value; }
        }

        public Int32 IUnk4
        {
            get { return m_IUnk4; }
            set { m_IUnk4 = value; }
        }
        public Int32 IUnk5
        {
            get { return m_IUnk5; }
            set { m_IUnk5 = value; }
        }
        public Int32 IUnk6
        {
            get { return m_IUnk6; }
            set { m_IUnk6 = value; }
        }
        public Int32 IUnk7
        {
            get { return m_IUnk7; }
            set { m_IUnk7 = value; }
        }
        public Int32 IUnk8
        {
            get { return m_IUnk8; }
            set { m_IUnk8 = value; }
        }
        #endregion

        internal void Load(BinaryReader br)
        {
            this.m_Version = br.ReadUInt32();
            this.m_Cnt = br.ReadUInt32();
            // Each gate reads one slot only when Cnt reaches it, and fields for slots beyond Cnt
            // keep their earlier values. For example, Cnt 3 reads DailyScore, the packed slot and
            // LifetimeScore, 20 bytes including the header.
            if (this.m_Cnt >= 1)
                this.m_DailyScore = br.ReadInt32();
            if (this.m_Cnt >= 2)
            {
                // Two single bytes and a 16-bit value make up slot 2, so it is 4 bytes like every
                // other slot.
                this.m_RelationType = br.ReadByte();
                this.m_FamilyType = br.ReadByte();
                this.m_RelationIsPositive = br.ReadInt16();
            }
            if (this.m_Cnt >= 3)
                this.m_LifetimeScore = br.ReadInt32();
            if (this.m_Cnt >= 4)
                this.m_FamilyRelType = br.ReadInt32();
            if (this.m_Cnt >= 5)
                this.m_IUnk1 = br.ReadInt32();
            if (this.m_Cnt >= 6)
                this.m_IUnk2 = br.ReadInt32();
            if (this.m_Cnt >= 7)
                this.m_IUnk3 = br.ReadInt32();
            if (this.m_Cnt >= 8)
                this.m_IUnk4 = br.ReadInt32();
            if (this.m_Cnt >= 9)
                this.m_IUnk5 = br.ReadInt32();
            if (this.m_Cnt >= 10)
                this.m_IUnk6 = br.ReadInt32();
            if (this.m_Cnt >= 11)
                this.m_IUnk7 = br.ReadInt32();
            if (this.m_Cnt >= 12)
                this.m_IUnk8 = br.ReadInt32();
        }

        /// <summary>
        /// Adjusts Version and Cnt on the object itself, then writes the header and the slots Cnt
        /// calls for.
        /// </summary>
        internal void Save(BinaryWriter bw)
        {
            if (this.m_Version != 2)
                this.m_Version = 2;

            bw.Write(this.m_Version);

            // The else pairs with the inner if: a count below 5 becomes 5 when bit 0x40 of
            // FamilyType is set and 3 otherwise, while counts of 5 or more pass unchanged.
            // Example: Cnt 4 with FamilyType 0x01 becomes 3, so FamilyRelType is not written; Cnt
            // 0 with FamilyType 0x40 becomes 5, so FamilyRelType and IUnk1 are written with their
            // current values.
            if (this.m_Cnt < 5)
                if ((this.m_FamilyType & 0x40) == 0x40)
                    this.m_Cnt = 5;
                else
                    this.m_Cnt = 3;
            bw.Write(this.m_Cnt);

            // The first three slots are written without gates; this matches the adjusted count,
            // which is at least 3 at this point.
            bw.Write(this.m_DailyScore);
            bw.Write(this.m_RelationType);
            bw.Write(this.m_FamilyType);
            bw.Write(this.m_RelationIsPositive);
            bw.Write(this.m_LifetimeScore);

            if (this.m_Cnt >= 4)
                bw.Write(this.m_FamilyRelType);
            if (this.m_Cnt >= 5)
                bw.Write(this.m_IUnk1);
            if (this.m_Cnt >= 6)
                bw.Write(this.m_IUnk2);
            if (this.m_Cnt >= 7)
                bw.Write(this.m_IUnk3);
            if (this.m_Cnt >= 8)
                bw.Write(this.m_IUnk4);
            if (this.m_Cnt >= 9)
                bw.Write(this.m_IUnk5);
            if (this.m_Cnt >= 10)
                bw.Write(this.m_IUnk6);
            if (this.m_Cnt >= 11)
                bw.Write(this.m_IUnk7);
            if (this.m_Cnt >= 12)
                bw.Write(this.m_IUnk8);
        }
    }
}
