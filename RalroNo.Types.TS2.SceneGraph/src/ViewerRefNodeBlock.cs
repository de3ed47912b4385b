/*
 * Reads and writes one scene-graph block as a fixed sequence of binary fields on top of the
 * RCOLBlock base. Load and Save walk the same order: the base data, a nested
 * ViewerRefNodeBaseBlock, a TransformNodeBlock, a 16-bit value, and a counted list of strings. A
 * fixed tail follows, made of nine unsigned integers and thirty-one floats, with one integer
 * placed between the second and third float. Every field is exposed as a property grouped for a
 * property grid, so edits made there go straight back out on the next Save. The two methods must
 * stay in lockstep, since any mismatch shifts every later field in the stream.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;

namespace RalroNo.Types.TS2.SceneGraph
{
	public class ViewerRefNodeBlock : RCOLBlock, IRCOLBlock
	{
		#region Attributes

		/// <summary>
		/// Assigned only in the constructor. Load and Save work on this same instance in place, and
		/// the read-only property below gives no way to replace it.
		/// </summary>
		private ViewerRefNodeBaseBlock m_cVRNB;
		/// <summary>
		/// Serialized right after the base block. Unlike that block, callers can swap this object
		/// through TNode before a Save.
		/// </summary>
		private TransformNodeBlock m_tNode;
		/// <summary>
		/// Written with the UInt16 overload, so it takes exactly 2 bytes; changing the field's type
		/// would change its width in the stream.
		/// </summary>
		private UInt16 m_unk1;
		/// <summary>
		/// Stored in the stream as a 4-byte count followed by that many length-prefixed strings.
		/// </summary>
		private StringCollection m_unk2;
		/// <summary>
		/// The integers are numbered by field, not by stream position: m_unkuint9 is read and
		/// written after m_unkf02, not after m_unkuint8.
		/// </summary>
		private UInt32 m_unkuint1;
		private UInt32 m_unkuint2;
		private UInt32 m_unkuint3;
		private UInt32 m_unkuint4;
		private UInt32 m_unkuint5;
		private UInt32 m_unkuint6;
        private UInt32 m_unkuint7;
        private UInt32 m_unkuint8;
        private UInt32 m_unkuint9;
		/// <summary>
		/// Thirty-one 4-byte floats. m_unkf01 and m_unkf02 come before m_unkuint9 in the stream,
		/// and the remaining twenty-nine follow it.
		/// </summary>
		private Single m_unkf01;
		private Single m_unkf02;
        private Single m_unkf03;
        private Single m_unkf04;
        private Single m_unkf05;
        private Single m_unkf06;
        private Single m_unkf07;
        private Single m_unkf08;
        private Single m_unkf09;
        private Single m_unkf10;
        private Single m_unkf11;
        private Single m_unkf12;
        private Single m_unkf13;
        private Single m_unkf14;
        private Single m_unkf15;
        private Single m_unkf16;
        private Single m_unkf17;
        private Single m_unkf18;
        private Single m_unkf19;
        private Single m_unkf20;
        private Single m_unkf21;
        private Single m_unkf22;
        private Single m_unkf23;
        private Single m_unkf24;
        private Single m_unkf25;
        private Single m_unkf26;
        private Single m_unkf27;
        private Single m_unkf28;
        private Single m_unkf29;
        private Single m_unkf30;
        private Single m_unkf31;

		#endregion

		#region Accessor methods

        /// <summary>
        /// Content visibility tells designer serialization to persist the nested block's own
        /// members. With no setter here, the block can only change through those members.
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

        /// <summary>
        /// Settable, so Save writes whatever TransformNodeBlock is held at that moment, and Load
        /// reads into the instance held when it runs.
        /// </summary>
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
        /// This property and the Unk properties after it are plain get/set pairs with no
        /// validation; a value set here is written back unchanged on the next Save.
        /// </summary>
        [Category("Extended")]
        public UInt16 Unk1
        {
            get { return m_unk1; }
            set { m_unk1 = value; }
        }

        [Category("Extended")]
        public StringCollection Unk2
        {
            get { return m_unk2; }
            set { m_unk2 = value; }
        }

        [Category("Extended")]
        public UInt32 UnkUInt1
        {
            get {return m_unkuint1;}
            set {m_unkuint1 = value;}
        }

        [Category("Extended")]
        public UInt32 UnkUInt2
        {
            get {return m_unkuint2;}
            set {m_unkuint2 = value;}
        }

        [Category("Extended")]
        public UInt32 UnkUInt3
        {
            get {return m_unkuint3;}
            set {m_unkuint3 = value;}
        }

        [Category("Extended")]
        public UInt32 UnkUInt4
        {
            get {return m_unkuint4;}
            set {m_unkuint4 = value;}
        }

        [Category("Extended")]
        public UInt32 UnkUInt5
        {
            get {return m_unkuint5;}
            set {m_unkuint5 = value;}
        }

        [Category("Extended")]
        public UInt32 UnkUInt6
        {
            get {return m_unkuint6;}
            set {m_unkuint6 = value;}
        }

        [Category("Extended")]
        public UInt32 UnkUInt7
        {
            get {return m_unkuint7;}
            set {m_unkuint7 = value;}
        }

        [Category("Extended")]
        public UInt32 UnkUInt8
        {
            get {return m_unkuint8;}
            set {m_unkuint8 = value;}
        }

        [Category("Extended")]
        public UInt32 UnkUInt9
        {
            get {return m_unkuint9;}
            set {m_unkuint9 = value;}
        }

        [Category("Extended")]
        public Single UnkFloat01
        {
            get {return m_unkf01;}
            set {m_unkf01 = value;}
        }

        [Category("Extended")]
        public Single UnkFloat02
        {
            get {return m_unkf02;}
            set {m_unkf02 = value;}
        }

        [Category("Extended")]
        public Single UnkFloat03
        {
            get {return m_unkf03;}
            set {m_unkf03 = value;}
        }

        [Category("Extended")]
        public Single UnkFloat04
        {
            get {return m_unkf04;}
            set {m_unkf04 = value;}
        }

        [Category("Extended")]
        public Single UnkFloat05
        {
            get {return m_unkf05;}
            set {m_unkf05 = value;}
        }

        [Category("Extended")]
        public Single UnkFloat06
        {
            get {return m_unkf06;}
            set {m_unkf06 = value;}
        }

        [Category("Extended")]
        public Single UnkFloat07
        {
            get {return m_unkf07;}
            set {m_unkf07 = value;}
        }

        [Category("Extended")]
        public Single UnkFloat08
        {
            get {return m_unkf08;}
            set {m_unkf08 = value;}
        }

        [Category("Extended")]
        public Single UnkFloat09
        {
            get {return m_unkf09;}
            set {m_unkf09 = value;}
        }

        [Category("Extended")]
        public Single UnkFloat10
        {
            get {return m_unkf10;}
            set {m_unkf10 = value;}
        }

        [Category("Extended")]
        public Single UnkFloat11
        {
            get {return m_unkf11;}
            set {m_unkf11 = value;}
        }

        [Category("Extended")]
        public Single UnkFloat12
        {
            get {return m_unkf12;}
            set {m_unkf12 = value;}
        }

        [Category("Extended")]
        public Single UnkFloat13
        {
            get {return m_unkf13;}
            set {m_unkf13 = value;}
        }

        [Category("Extended")]
        public Single UnkFloat14
        {
            get {return m_unkf14;}
            set {m_unkf14 = value;}
        }

        [Category("Extended")]
        public Single UnkFloat15
        {
            get {return m_unkf15;}
            set {m_unkf15 = value;}
        }

        [Category("Extended")]
        public Single UnkFloat16
        {
            get {return m_unkf16;}
            set {m_unkf16 = value;}
        }

        [Category("Extended")]
        public Single UnkFloat17
        {
            get {return m_unkf17;}
            set {m_unkf17 = value;}
        }

        [Category("Extended")]
        public Single UnkFloat18
        {
            get {return m_unkf18;}
            set {m_unkf18 = value;}
        }

        [Category("Extended")]
        public Single UnkFloat19
        {
            get {return m_unkf19;}
            set {m_unkf19 = value;}
        }

        [Category("Extended")]
        public Single UnkFloat20
        {
            get {return m_unkf20;}
            set {m_unkf20 = value;}
        }

        [Category("Extended")]
        public Single UnkFloat21
        {
            get {return m_unkf21;}
            set {m_unkf21 = value;}
        }

        [Category("Extended")]
        public Single UnkFloat22
        {
            get {return m_unkf22;}
            set {m_unkf22 = value;}
        }

        [Category("Extended")]
        public Single UnkFloat23
        {
            get {return m_unkf23;}
            set {m_unkf23 = value;}
        }

        [Category("Extended")]
        public Single UnkFloat24
        {
            get {return m_unkf24;}
            set {m_unkf24 = value;}
        }

        [Category("Extended")]
        public Single UnkFloat25
        {
            get {return m_unkf25;}
            set {m_unkf25 = value;}
        }

        [Category("Extended")]
        public Single UnkFloat26
        {
            get {return m_unkf26;}
            set {m_unkf26 = value;}
        }

        [Category("Extended")]
        public Single UnkFloat27
        {
            get {return m_unkf27;}
            set {m_unkf27 = value;}
        }

        [Category("Extended")]
        public Single UnkFloat28
        {
            get {return m_unkf28;}
            set {m_unkf28 = value;}
        }

        [Category("Extended")]
        public Single UnkFloat29
        {
            get {return m_unkf29;}
            set {m_unkf29 = value;}
        }

        [Category("Extended")]
        public Single UnkFloat30
        {
            get {return m_unkf30;}
            set {m_unkf30 = value;}
        }

        [Category("Extended")]
        public Single UnkFloat31
        {
            get {return m_unkf31;}
            set {m_unkf31 = value;}
        }
        
        #endregion

        /// <summary>
        /// Passes a fixed 32-bit constant to the RCOLBlock constructor. It creates the nested
        /// blocks and an empty string collection, so Save works on a new instance that was never
        /// loaded. The explicit zeroing matches the defaults the runtime would give anyway.
        /// </summary>
        public ViewerRefNodeBlock() : base(0xDCA76DBB)
        {
            m_cVRNB = new ViewerRefNodeBaseBlock();
            m_tNode = new TransformNodeBlock();
            m_unk1 = 0;
            m_unk2 = new StringCollection();
            m_unkuint1 = 0;
            m_unkuint2 = 0;
            m_unkuint3 = 0;
            m_unkuint4 = 0;
            m_unkuint5 = 0;
            m_unkuint6 = 0;
            m_unkuint7 = 0;
            m_unkuint8 = 0;
            m_unkuint9 = 0;
            m_unkf01 = 0.0f;
            m_unkf02 = 0.0f;
            m_unkf03 = 0.0f;
            m_unkf04 = 0.0f;
            m_unkf05 = 0.0f;
            m_unkf06 = 0.0f;
            m_unkf07 = 0.0f;
            m_unkf08 = 0.0f;
            m_unkf09 = 0.0f;
            m_unkf10 = 0.0f;
            m_unkf11 = 0.0f;
            m_unkf12 = 0.0f;
            m_unkf13 = 0.0f;
            m_unkf14 = 0.0f;
            m_unkf15 = 0.0f;
            m_unkf16 = 0.0f;
            m_unkf17 = 0.0f;
            m_unkf18 = 0.0f;
            m_unkf19 = 0.0f;
            m_unkf20 = 0.0f;
            m_unkf21 = 0.0f;
            m_unkf22 = 0.0f;
            m_unkf23 = 0.0f;
            m_unkf24 = 0.0f;
            m_unkf25 = 0.0f;
            m_unkf26 = 0.0f;
            m_unkf27 = 0.0f;
            m_unkf28 = 0.0f;
            m_unkf29 = 0.0f;
            m_unkf30 = 0.0f;
            m_unkf31 = 0.0f;
        }
        
        /// <summary>
        /// Consumes the block from the reader's current position. After the strings, the fixed tail
        /// is 160 bytes: eight integers (32), two floats (8), one integer (4) and twenty-nine
        /// floats (116). Reading past the end throws EndOfStreamException, and by then the fields
        /// read so far have already been overwritten.
        /// </summary>
        public override void Load(System.IO.BinaryReader br)
        {
            // The base data comes first in the stream, so it must be read before any field of this
            // class.
            base.Load(br);
            // The nested blocks read their own data in place, base block first, in the same order
            // Save writes them.
            m_cVRNB.Load(br);
            m_tNode.Load(br);
            m_unk1 = br.ReadUInt16();
            // Count of the strings that follow. With a UTF-8 reader, a count of 2 with "ab" and
            // "xyz" takes 4 bytes here. The strings then take 3 and 4 bytes, each being a one-byte
            // length prefix plus its characters.
            UInt32 lC = br.ReadUInt32();
            // A zero count skips the loop. Strings are appended to the collection, which the
            // constructor leaves empty, so one Load on a new block yields exactly lC entries.
            for (UInt32 i = 0; i < lC; i++)
            {
                string s = br.ReadString();
                m_unk2.Add(s);
            }
            // Eight integers, read in field order.
            m_unkuint1 = br.ReadUInt32();
            m_unkuint2 = br.ReadUInt32();
            m_unkuint3 = br.ReadUInt32();
            m_unkuint4 = br.ReadUInt32();
            m_unkuint5 = br.ReadUInt32();
            m_unkuint6 = br.ReadUInt32();
            m_unkuint7 = br.ReadUInt32();
            m_unkuint8 = br.ReadUInt32();
            // Two floats come before the ninth integer here, and Save must keep this interleaving.
            m_unkf01 = br.ReadSingle();
            m_unkf02 = br.ReadSingle();
            m_unkuint9 = br.ReadUInt32();
            // The remaining twenty-nine floats, m_unkf03 through m_unkf31, close the block.
            m_unkf03 = br.ReadSingle();
            m_unkf04 = br.ReadSingle();
            m_unkf05 = br.ReadSingle();
            m_unkf06 = br.ReadSingle();
            m_unkf07 = br.ReadSingle();
            m_unkf08 = br.ReadSingle();
            m_unkf09 = br.ReadSingle();
            m_unkf10 = br.ReadSingle();
            m_unkf11 = br.ReadSingle();
            m_unkf12 = br.ReadSingle();
            m_unkf13 = br.ReadSingle();
            m_unkf14 = br.ReadSingle();
            m_unkf15 = br.ReadSingle();
            m_unkf16 = br.ReadSingle();
            m_unkf17 = br.ReadSingle();
            m_unkf18 = br.ReadSingle();
            m_unkf19 = br.ReadSingle();
            m_unkf20 = br.ReadSingle();
            m_unkf21 = br.ReadSingle();
            m_unkf22 = br.ReadSingle();
            m_unkf23 = br.ReadSingle();
            m_unkf24 = br.ReadSingle();
            m_unkf25 = br.ReadSingle();
            m_unkf26 = br.ReadSingle();
            m_unkf27 = br.ReadSingle();
            m_unkf28 = br.ReadSingle();
            m_unkf29 = br.ReadSingle();
            m_unkf30 = br.ReadSingle();
            m_unkf31 = br.ReadSingle();
        }

        /// <summary>
        /// Writes fields in the same order Load reads them, each with the BinaryWriter overload for
        /// its declared type.
        /// </summary>
        public override void Save(System.IO.BinaryWriter bw)
        {
            // Base data first, then the nested blocks, matching Load.
            base.Save(bw);
            m_cVRNB.Save(bw);
            m_tNode.Save(bw);
            bw.Write(m_unk1);
            // Count is an Int32 and is written as 4 bytes, the same width Load reads back as a
            // UInt32.
            bw.Write(m_unk2.Count);
            // Write(string) emits the length prefix that BinaryReader.ReadString expects.
            foreach (string s in m_unk2)
                bw.Write(s);
            bw.Write(m_unkuint1);
            bw.Write(m_unkuint2);
            bw.Write(m_unkuint3);
            bw.Write(m_unkuint4);
            bw.Write(m_unkuint5);
            bw.Write(m_unkuint6);
            bw.Write(m_unkuint7);
            bw.Write(m_unkuint8);
            // m_unkf01 and m_unkf02 go out before m_unkuint9, keeping the interleaving Load
            // expects.
            bw.Write(m_unkf01);
            bw.Write(m_unkf02);
            bw.Write(m_unkuint9);
            // Twenty-nine floats end the block, 116 bytes in all.
            bw.Write(m_unkf03);
            bw.Write(m_unkf04);
            bw.Write(m_unkf05);
            bw.Write(m_unkf06);
            bw.Write(m_unkf07);
            bw.Write(m_unkf08);
            bw.Write(m_unkf09);
            bw.Write(m_unkf10);
            bw.Write(m_unkf11);
            bw.Write(m_unkf12);
            bw.Write(m_unkf13);
            bw.Write(m_unkf14);
            bw.Write(m_unkf15);
            bw.Write(m_unkf16);
            bw.Write(m_unkf17);
            bw.Write(m_unkf18);
            bw.Write(m_unkf19);
            bw.Write(m_unkf20);
            bw.Write(m_unkf21);
            bw.Write(m_unkf22);
            bw.Write(m_unkf23);
            bw.Write(m_unkf24);
            bw.Write(m_unkf25);
            bw.Write(m_unkf26);
            bw.Write(m_unkf27);
            bw.Write(m_unkf28);
            bw.Write(m_unkf29);
            bw.Write(m_unkf30);
            bw.Write(m_unkf31);
        }
    }
}
