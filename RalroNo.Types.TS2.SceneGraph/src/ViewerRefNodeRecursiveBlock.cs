/*
 * Reads and writes another scene-graph block on top of RCOLBlock, sharing the leading layout of
 * ViewerRefNodeBlock. That layout is the base data, a nested ViewerRefNodeBaseBlock, a
 * TransformNodeBlock, a 16-bit value and a counted string list. A tail of mixed-width fields
 * follows, including one more length-prefixed string and two single bytes. Load and Save visit the
 * fields in the same order, and here the field numbering matches their order in the stream.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;

namespace RalroNo.Types.TS2.SceneGraph
{
	public class ViewerRefNodeRecursiveBlock : RCOLBlock, IRCOLBlock
	{
		#region Attributes

		/// <summary>
		/// Assigned only in the constructor and filled in place by Load.
		/// </summary>
		private ViewerRefNodeBaseBlock m_cVRNB;
		private TransformNodeBlock m_tNode;
		/// <summary>
		/// Each field's declared type sets its width in the stream, because Save picks the
		/// BinaryWriter overload by type: UInt16 is 2 bytes, byte is 1, and UInt32 and Single are
		/// 4.
		/// </summary>
		private UInt16 m_unk01;
        private StringCollection m_unk02;
        private UInt32 m_unk03;
        private UInt16 m_unk04;
        /// <summary>
        /// The only variable-width value in the tail. The constructor sets it to String.Empty so a
        /// Save before any Load has a string to write.
        /// </summary>
        private string m_unk05;
        private byte m_unk06;
        private UInt16 m_unk07;
        private UInt32 m_unk08;
        private UInt32 m_unk09;
        private Single m_unk10;
        private UInt32 m_unk11;
        private UInt32 m_unk12;
        private UInt32 m_unk13;
        private byte m_unk14;
        private UInt32 m_unk15;
        private UInt32 m_unk16;
        private Single m_unk17;
        private UInt32 m_unk18;
        private UInt32 m_unk19;
        private UInt32 m_unk20;
        private Single m_unk21;
        private UInt32 m_unk22;
        private UInt32 m_unk23;
        #endregion
        #region Accessors

        /// <summary>
        /// Content visibility makes designer serialization persist the nested block's members; the
        /// property itself has no setter.
        /// </summary>
        [
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
        Description("The base block definition"),
        Category("Extended")
        ]
        public ViewerRefNodeBaseBlock cViewerRefNodeBase
        {
            get { return m_cVRNB; }
        }

        [
        Description("Transform Node"),
        Category("Extended")
        ]
        public TransformNodeBlock TNode
        {
            get { return m_tNode; }
            set { m_tNode = value;}
        }

        /// <summary>
        /// This property and the following Unk properties are unchecked get/set pairs; what is set
        /// here is written unchanged by the next Save.
        /// </summary>
        [Category("Extended")]
        public UInt16 Unk01
        {
            get { return m_unk01; }
            set { m_unk01 = value; }
        }

        [Category("Extended")]
        public StringCollection Unk02
        {
            get { return m_unk02; }
            set { m_unk02 = value; }
        }

        [Category("Extended")]
        public UInt32 Unk03
        {
            get {return m_unk03;}
            set {m_unk03 = value;}
        }

        [Category("Extended")]
        public UInt16 Unk04
        {
            get {return m_unk04;}
            set {m_unk04 = value;}
        }

        [Category("Extended")]
        public string Unk05
        {
            get {return m_unk05;}
            set {m_unk05 = value;}
        }

        [Category("Extended")]
        public byte Unk06
        {
            get {return m_unk06;}
            set {m_unk06 = value;}
        }

        [Category("Extended")]
        public UInt16 Unk07
        {
            get {return m_unk07;}
            set {m_unk07 = value;}
        }

        [Category("Extended")]
        public UInt32 Unk08
        {
            get {return m_unk08;}
            set {m_unk08 = value;}
        }

        [Category("Extended")]
        public UInt32 Unk09
        {
            get {return m_unk09;}
            set {m_unk09 = value;}
        }

        [Category("Extended")]
        public Single Unk10
        {
            get {return m_unk10;}
            set {m_unk10 = value;}
        }

        [Category("Extended")]
        public UInt32 Unk11
        {
            get {return m_unk11;}
            set {m_unk11 = value;}
        }

        [Category("Extended")]
        public UInt32 Unk12
        {
            get {return m_unk12;}
            set {m_unk12 = value;}
        }

        [Category("Extended")]
        public UInt32 Unk13
        {
            get {return m_unk13;}
            set {m_unk13 = value;}
        }

        [Category("Extended")]
        public byte Unk14
        {
            get {return m_unk14;}
            set {m_unk14 = value;}
        }

        [Category("Extended")]
        public UInt32 Unk15
        {
            get {return m_unk15;}
            set {m_unk15 = value;}
        }

        [Category("Extended")]
        public UInt32 Unk16
        {
            get {return m_unk16;}
            set {m_unk16 = value;}
        }

        [Category("Extended")]
        public Single Unk17
        {
            get {return m_unk17;}
            set {m_unk17 = value;}
        }

        [Category("Extended")]
        public UInt32 Unk18
        {
            get {return m_unk18;}
            set {m_unk18 = value;}
        }

        [Category("Extended")]
        public UInt32 Unk19
        {
            get {return m_unk19;}
            set {m_unk19 = value;}
        }

        [Category("Extended")]
        public UInt32 Unk20
        {
            get {return m_unk20;}
            set {m_unk20 = value;}
        }

        [Category("Extended")]
        public Single Unk21
        {
            get {return m_unk21;}
            set {m_unk21 = value;}
        }

        [Category("Extended")]
        public UInt32 Unk22
        {
            get {return m_unk22;}
            set {m_unk22 = value;}
        }

        [Category("Extended")]
        public UInt32 Unk23
        {
            get {return m_unk23;}
            set {m_unk23 = value;}
        }

        #endregion
        
        /// <summary>
        /// Passes a fixed 32-bit constant to the RCOLBlock constructor. It creates the nested
        /// blocks, an empty collection and an empty string, so Save can run on an instance that was
        /// never loaded.
        /// </summary>
        public ViewerRefNodeRecursiveBlock() : base(0x0C152B8Eu)
        {
            m_cVRNB = new ViewerRefNodeBaseBlock();
            m_tNode = new TransformNodeBlock();
            m_unk01 = 0;
            m_unk02 = new StringCollection();
            m_unk03 = 0;
            m_unk04 = 0;
            m_unk05 = String.Empty;
            m_unk06 = 0;
            m_unk07 = 0;
            m_unk08 = 0;
            m_unk09 = 0;
            m_unk10 = 0.0f;
            m_unk11 = 0;
            m_unk12 = 0;
            m_unk13 = 0;
            m_unk14 = 0;
            m_unk15 = 0;
            m_unk16 = 0;
            m_unk17 = 0.0f;
            m_unk18 = 0;
            m_unk19 = 0;
            m_unk20 = 0;
            m_unk21 = 0.0f;
            m_unk22 = 0;
            m_unk23 = 0;
        }
        
        /// <summary>
        /// Reads from the reader's current position. Leaving out the string m_unk05, the tail after
        /// the string list is 70 bytes: thirteen 4-byte integers (52), three floats (12), two
        /// 16-bit values (4) and two bytes (2).
        /// </summary>
        public override void Load(System.IO.BinaryReader br)
        {
            // Base data, then the nested blocks, must be read before this class's own fields,
            // matching Save.
            base.Load(br);
            m_cVRNB.Load(br);
            m_tNode.Load(br);
            m_unk01 = br.ReadUInt16();
            // Count of strings. Zero skips the loop, and the strings are appended to the
            // collection, which is empty on a new block.
            UInt32 lC = br.ReadUInt32();
            for (UInt32 i = 0; i < lC; i++)
            {
                string s = br.ReadString();
                m_unk02.Add(s);
            }
            m_unk03 = br.ReadUInt32();
            // These three take 2 bytes, a length prefix plus characters, and 1 byte, so changing
            // any of their types shifts every field after them.
            m_unk04 = br.ReadUInt16();
            m_unk05 = br.ReadString();
            m_unk06 = br.ReadByte();
            m_unk07 = br.ReadUInt16();
            m_unk08 = br.ReadUInt32();
            m_unk09 = br.ReadUInt32();
            m_unk10 = br.ReadSingle();
            m_unk11 = br.ReadUInt32();
            m_unk12 = br.ReadUInt32();
            m_unk13 = br.ReadUInt32();
            m_unk14 = br.ReadByte();
            m_unk15 = br.ReadUInt32();
            m_unk16 = br.ReadUInt32();
            m_unk17 = br.ReadSingle();
            m_unk18 = br.ReadUInt32();
            m_unk19 = br.ReadUInt32();
            m_unk20 = br.ReadUInt32();
            m_unk21 = br.ReadSingle();
            m_unk22 = br.ReadUInt32();
            m_unk23 = br.ReadUInt32();
       } 

        /// <summary>
        /// Writes each field in Load's order with the overload for its declared type.
        /// </summary>
        public override void Save(System.IO.BinaryWriter bw)
        {
            base.Save(bw);
            m_cVRNB.Save(bw);
            m_tNode.Save(bw);
            bw.Write(m_unk01);
            // The Int32 Count is written as 4 bytes, the width Load reads back as a UInt32.
            bw.Write(m_unk02.Count);
            foreach (string s in m_unk02)
                bw.Write(s);
            bw.Write(m_unk03);
            bw.Write(m_unk04);
            // Write(string) emits the same length prefix that ReadString consumes.
            bw.Write(m_unk05);
            bw.Write(m_unk06);
            bw.Write(m_unk07);
            bw.Write(m_unk08);
            bw.Write(m_unk09);
            bw.Write(m_unk10);
            bw.Write(m_unk11);
            bw.Write(m_unk12);
            bw.Write(m_unk13);
            bw.Write(m_unk14);
            bw.Write(m_unk15);
            bw.Write(m_unk16);
            bw.Write(m_unk17);
            bw.Write(m_unk18);
            bw.Write(m_unk19);
            bw.Write(m_unk20);
            bw.Write(m_unk21);
            bw.Write(m_unk22);
            bw.Write(m_unk23);
        }
    }
}
