using RalroNo.Support.Collections;
using System.IO;
using System;
using System.Collections;
using System.Text;

namespace RalroNo.Types.TS2.SceneGraph
{
    #region ANIMBlock
    /// <summary>
    /// The ANIM block of an RCOL - holds the animation data as a set of embedded collections
    /// </summary>
    public class ANIMBlock : RCOLBlock, IRCOLBlock
    {
        #region Constants

        /// <summary>
        /// The value written in place of the useless octets
        /// </summary>
        public const uint filler = 297403888u;
        #endregion

        #region Private Fields

        /// <summary>
        /// Holds the scene graph resource header. Load reads it and Save writes it straight after
        /// the base block header.
        /// </summary>
        private SGResourceBlock m_sgRes;

        // size of the data following the resource block
        private uint m_dataSize;

        private short m_unk1;

        // number of entries in P1
        private short m_count1;

        // number of entries in P7
        private short m_count2;

        // length of the object modifier
        private byte m_mod2;

        private byte m_unk3;
        private byte m_unk4;
        private byte m_unk5;
        private byte m_unk6;

        // length of the object name
        private byte m_mod1;

        private float m_fl1;
        private float m_fl2;
        private float m_fl3;
        private float m_fl4;
        private float m_fl5;
        private float m_fl6;
        private float m_fl7;
        private float m_fl8;
        private float m_fl9;

        private string m_object1;
        private string m_objectmod;

        private ANIMP1Collection m_p1;
        private ANIMP7Collection m_p7;
        #endregion

        #region Properties

        /// <summary>
        /// The scene graph resource block
        /// </summary>
        public SGResourceBlock SGRes
        {
            get { return m_sgRes; }
            set { m_sgRes = value; }
        }

        public short Unk1
        {
            get { return m_unk1; }
            set { m_unk1 = value; }
        }

        public byte Unk3
        {
            get { return m_unk3; }
            set { m_unk3 = value; }
        }

        public byte Unk4
        {
            get { return m_unk4; }
            set { m_unk4 = value; }
        }

        public byte Unk5
        {
            get { return m_unk5; }
            set { m_unk5 = value; }
        }

        public byte Unk6
        {
            get { return m_unk6; }
            set { m_unk6 = value; }
        }

        public float Fl1
        {
            get { return m_fl1; }
            set { m_fl1 = value; }
        }

        public float Fl2
        {
            get { return m_fl2; }
            set { m_fl2 = value; }
        }

        public float Fl3
        {
            get { return m_fl3; }
            set { m_fl3 = value; }
        }

        public float Fl4
        {
            get { return m_fl4; }
            set { m_fl4 = value; }
        }

        public float Fl5
        {
            get { return m_fl5; }
            set { m_fl5 = value; }
        }

        public float Fl6
        {
            get { return m_fl6; }
            set { m_fl6 = value; }
        }

        public float Fl7
        {
            get { return m_fl7; }
            set { m_fl7 = value; }
        }

        public float Fl8
        {
            get { return m_fl8; }
            set { m_fl8 = value; }
        }

        public float Fl9
        {
            get { return m_fl9; }
            set { m_fl9 = value; }
        }

        /// <summary>
        /// The name of the animated object
        /// </summary>
        public string ObjectName
        {
            get { return m_object1; }
            set { m_object1 = value; }
        }

        /// <summary>
        /// The modifier of the animated object
        /// </summary>
        public string ObjectModifier
        {
            get { return m_objectmod; }
            set { m_objectmod = value; }
        }

        /// <summary>
        /// A collection reference to a collection of type P1
        /// </summary>
        public ANIMP1Collection P1
        {
            get { return m_p1; }
            set { m_p1 = value; }
        }

        /// <summary>
        /// A collection reference to a collection of type P7
        /// </summary>
        public ANIMP7Collection P7
        {
            get { return m_p7; }
            set { m_p7 = value; }
        }
        #endregion

        #region Methods and Functions

        /// <summary>
        /// Construct a new instance of the ANIM block
        /// </summary>
        public ANIMBlock() : base(0xFB00791E)
        {
            m_sgRes = new SGResourceBlock();
            m_p1 = new ANIMP1Collection();
            m_p7 = new ANIMP7Collection();
        }

        /// <summary>
        /// Loads the ANIM block from the pre-connected file system
        /// </summary>
        /// <param name="br">the BinaryReader representing the filesystem</param>
        public override void Load(BinaryReader br)
        {
            // Order matters here. The base header comes first, then the resource block, then the
            // animation header. Every later read depends on the counts read before it.
            base.Load(br);
            m_sgRes.Load(br);

            // The size is only read here. Save works out a new size itself and writes that
            // instead.
            m_dataSize = br.ReadUInt32();
            m_unk1 = br.ReadInt16();
            // These header counts control how many P1 and P7 entries are read below. Save writes
            // the real collection sizes in their place, so edits to the collections change the
            // counts on save.
            m_count1 = br.ReadInt16();
            m_count2 = br.ReadInt16();
            // The header holds the modifier length before the name length. Save writes both from
            // the string lengths, not from these stored bytes.
            m_mod2 = br.ReadByte();
            m_unk3 = br.ReadByte();
            m_unk4 = br.ReadByte();
            m_unk5 = br.ReadByte();
            m_unk6 = br.ReadByte();
            m_mod1 = br.ReadByte();

            // Four words are skipped and their values discarded. Save writes the filler constant
            // in their place.
            for (int i = 0; i < 4; i++)
                br.ReadUInt32();							// useless octets

            m_fl1 = br.ReadSingle();
            m_fl2 = br.ReadSingle();
            m_fl3 = br.ReadSingle();
            m_fl4 = br.ReadSingle();
            m_fl5 = br.ReadSingle();
            m_fl6 = br.ReadSingle();
            m_fl7 = br.ReadSingle();
            m_fl8 = br.ReadSingle();
            m_fl9 = br.ReadSingle();

            // The name and the modifier share one padded text area. Each string takes its length
            // plus one zero terminator, which gives the "+ 2".
            m_object1 = ZDSRead(br);
            m_objectmod = ZDSRead(br);
            // Example: a 5-character name and a 3-character modifier give 5 + 3 + 2 = 10 bytes.
            // Fill(10) then skips 2 more bytes, so the text area is 12 bytes.
            int textLength = m_object1.Length + m_objectmod.Length + 2;
            // The padding bytes are skipped without being checked, so any values there are
            // accepted.
            br.ReadBytes(Fill(textLength));
            textLength = 0;

            // When there are no P1 entries, the method returns before the P7 section. P1 and P7
            // keep whatever collections they held before the call.
            if (m_count1 == 0)
                return;

            // P1 entries
            m_p1 = new ANIMP1Collection();
            // All P1 records come first, before any of their strings. The names are read in a
            // separate pass afterwards, in the same index order.
            for (int p1Index = 0; p1Index < m_count1; p1Index++)
            {
                ANIMP1 p1 = new ANIMP1();
                p1.Load(br);
                m_p1.Add(p1);
            }

            // blend object names
            for (int p1Index = 0; p1Index < m_count1; p1Index++)
            {
                // There is one blend object name per P1 entry, in P1 order. Their combined length,
                // terminators included, decides the padding after them.
                m_p1[p1Index].BlendObject = ZDSRead(br);
                textLength += m_p1[p1Index].BlendObject.Length + 1;
            }
            // This padding is worked out from the blend names alone. The total is reset afterwards
            // so the transform names start a fresh sum.
            br.ReadBytes(Fill(textLength));
            textLength = 0;

            // P2 entries
            for (int p1Index = 0; p1Index < m_count1; p1Index++)
            {
                m_p1[p1Index].P2 = new ANIMP2Collection();
                // The P2 count comes from each P1 record. All P2 records for every P1 are read
                // before any transform name.
                for (short p2Index = 0; p2Index < m_p1[p1Index].Count; p2Index++)
                {
                    ANIMP2 p2 = new ANIMP2();
                    p2.Load(br);
                    m_p1[p1Index].P2.Add(p2);
                }
            }

            // transform names
            for (int p1Index = 0; p1Index < m_count1; p1Index++)
            {
                for (int p2Index = 0; p2Index < m_p1[p1Index].Count; p2Index++)
                {
                    // There is one transform name per P2 entry, in nested P1 then P2 order. They
                    // are padded as one text area.
                    m_p1[p1Index].P2[p2Index].Transforms = ZDSRead(br);
                    textLength += m_p1[p1Index].P2[p2Index].Transforms.Length + 1;
                }
            }
            br.ReadBytes(Fill(textLength));

            // P3 entries
            for (int p1Index = 0; p1Index < m_count1; p1Index++)
            {
                for (int p2Index = 0; p2Index < m_p1[p1Index].Count; p2Index++)
                {
                    ANIMP2 p2 = m_p1[p1Index].P2[p2Index];
                    p2.P3 = new ANIMP3Collection();
                    // The P3 count comes from the top three bits of the P2 word, so it is between
                    // 0 and 7.
                    uint p3Count = p2.Count;
                    for (uint p3Index = 0; p3Index < p3Count; p3Index++)
                    {
                        ANIMP3 p3 = new ANIMP3();
                        p3.Load(br);
                        p2.P3.Add(p3);
                    }
                }
            }

            // P4 entries
            for (int p1Index = 0; p1Index < m_count1; p1Index++)
            {
                for (int p2Index = 0; p2Index < m_p1[p1Index].Count; p2Index++)
                {
                    ANIMP3Collection p3Items = m_p1[p1Index].P2[p2Index].P3;
                    for (int p3Index = 0; p3Index < p3Items.Count; p3Index++)
                    {
                        ANIMP3 p3 = p3Items[p3Index];
                        ANIMP4Collection p4Items = new ANIMP4Collection();
                        for (int p4Index = 0; p4Index < p3.Count; p4Index++)
                        {
                            ANIMP4 p4 = new ANIMP4();
                            // Each P4 item holds as many 16-bit values as the Fields value of its
                            // P3. That number is decoded from the P3 flag bits, so P3 must be
                            // loaded first.
                            p4.Load(p3.Fields, br);
                            p4Items.Add(p4);
                        }
                        // The P4 list is built separately and then attached. The reference from
                        // p3Items and the local p3 point to the same item.
                        p3Items[p3Index].P4 = p4Items;
                    }
                }
            }

            // P5 entries
            for (int p1Index = 0; p1Index < m_p1.Count; p1Index++)
            {
                ANIMP5Collection p5Items = new ANIMP5Collection();
                // The P5 count is the byte stored in each P1 record. P5 entries for all P1 items
                // come after every P4 entry.
                for (int p5Index = 0; p5Index < m_p1[p1Index].P5Count; p5Index++)
                {
                    ANIMP5 p5 = new ANIMP5();
                    p5.Load(br);
                    p5Items.Add(p5);
                }
                m_p1[p1Index].P5 = p5Items;
            }

            // P6 entries
            for (int p1Index = 0; p1Index < m_p1.Count; p1Index++)
            {
                for (int p5Index = 0; p5Index < m_p1[p1Index].P5.Count; p5Index++)
                {
                    ANIMP6Collection p6Items = new ANIMP6Collection();
                    // The P6 count is read from each P5 record. P6 data follows all P5 records.
                    for (int p6Index = 0; p6Index < m_p1[p1Index].P5[p5Index].P6Count; p6Index++)
                    {
                        ANIMP6 p6 = new ANIMP6();
                        p6.Load(br);
                        p6Items.Add(p6);
                    }
                    m_p1[p1Index].P5[p5Index].P6 = p6Items;
                }
            }

            // P7 entries followed by their config strings
            m_p7 = new ANIMP7Collection();
            // The P7 records come first and all their config strings come after them. The two
            // loops must keep the same count and order.
            for (short p7Index = 0; p7Index < m_count2; p7Index++)
            {
                ANIMP7 p7 = new ANIMP7();
                p7.Load(br);
                m_p7.Add(p7);
            }
            for (short p7Index = 0; p7Index < m_count2; p7Index++)
                m_p7[p7Index].ConfigStr = ZDSRead(br);
        }

        /// <summary>
        /// Saves the ANIM block to the pre-connected file system
        /// </summary>
        /// <param name="bw">the BinaryWriter representing the filesystem</param>
        public override void Save(BinaryWriter bw)
        {
            // Save writes the sections in the same order Load reads them. Any change to the order
            // has to be made in both methods.
            base.Save(bw);
            m_sgRes.Save(bw);

            // the data size is written once the rest of the block is known
            long sizePosition = bw.BaseStream.Position;
            bw.Write(0);

            bw.Write(m_unk1);
            // The counts are written from the current collection sizes, so adding or removing
            // entries stays in step. Casting to short keeps only the low 16 bits.
            bw.Write((short)m_p1.Count);
            bw.Write((short)m_p7.Count);
            // The byte casts keep only the low 8 bits of each length. Strings longer than 255
            // characters wrap in these header bytes while still being written in full below.
            bw.Write((byte)m_objectmod.Length);
            bw.Write(m_unk3);
            bw.Write(m_unk4);
            bw.Write(m_unk5);
            bw.Write(m_unk6);
            bw.Write((byte)m_object1.Length);

            // The four skipped header words are written as the filler constant, whatever values
            // were read.
            for (int i = 0; i < 4; i++)
                bw.Write(filler);							// useless octets

            bw.Write(m_fl1);
            bw.Write(m_fl2);
            bw.Write(m_fl3);
            bw.Write(m_fl4);
            bw.Write(m_fl5);
            bw.Write(m_fl6);
            bw.Write(m_fl7);
            bw.Write(m_fl8);
            bw.Write(m_fl9);

            ZDSWrite(m_object1, bw);
            ZDSWrite(m_objectmod, bw);
            // This uses the same sum as Load, each string plus its terminator. For Load to skip
            // the right padding, the lengths must match the bytes ZDSWrite outputs.
            int textLength = m_object1.Length + m_objectmod.Length + 2;
            WriteFillArray(textLength, bw);
            textLength = 0;

            // P1 entries
            for (int p1Index = 0; p1Index < m_p1.Count; p1Index++)
                m_p1[p1Index].Save(bw);

            // blend object names
            for (int p1Index = 0; p1Index < m_p1.Count; p1Index++)
            {
                ZDSWrite(m_p1[p1Index].BlendObject, bw);
                textLength += m_p1[p1Index].BlendObject.Length + 1;
            }
            // Padding for the blend names uses only their own total. The reset lets the transform
            // names start a new sum.
            WriteFillArray(textLength, bw);
            textLength = 0;

            // P2 entries
            for (int p1Index = 0; p1Index < m_p1.Count; p1Index++)
            {
                for (int p2Index = 0; p2Index < m_p1[p1Index].P2.Count; p2Index++)
                    m_p1[p1Index].P2[p2Index].Save(bw);
            }

            // transform names
            for (int p1Index = 0; p1Index < m_p1.Count; p1Index++)
            {
                for (int p2Index = 0; p2Index < m_p1[p1Index].P2.Count; p2Index++)
                {
                    ZDSWrite(m_p1[p1Index].P2[p2Index].Transforms, bw);
                    textLength += m_p1[p1Index].P2[p2Index].Transforms.Length + 1;
                }
            }
            WriteFillArray(textLength, bw);

            // P3 entries
            for (int p1Index = 0; p1Index < m_p1.Count; p1Index++)
            {
                for (int p2Index = 0; p2Index < m_p1[p1Index].P2.Count; p2Index++)
                {
                    ANIMP3Collection p3Items = m_p1[p1Index].P2[p2Index].P3;
                    for (int p3Index = 0; p3Index < p3Items.Count; p3Index++)
                        p3Items[p3Index].Save(bw);
                }
            }

            // P4 entries
            for (int p1Index = 0; p1Index < m_p1.Count; p1Index++)
            {
                for (int p2Index = 0; p2Index < m_p1[p1Index].P2.Count; p2Index++)
                {
                    ANIMP3Collection p3Items = m_p1[p1Index].P2[p2Index].P3;
                    for (int p3Index = 0; p3Index < p3Items.Count; p3Index++)
                    {
                        ANIMP4Collection p4Items = p3Items[p3Index].P4;
                        for (int p4Index = 0; p4Index < p4Items.Count; p4Index++)
                            p4Items[p4Index].Save(bw);
                    }
                }
            }

            // P5 entries
            for (int p1Index = 0; p1Index < m_p1.Count; p1Index++)
            {
                for (int p5Index = 0; p5Index < m_p1[p1Index].P5.Count; p5Index++)
                    m_p1[p1Index].P5[p5Index].Save(bw);
            }

            // P6 entries
            for (int p1Index = 0; p1Index < m_p1.Count; p1Index++)
            {
                for (int p5Index = 0; p5Index < m_p1[p1Index].P5.Count; p5Index++)
                {
                    ANIMP6Collection p6Items = m_p1[p1Index].P5[p5Index].P6;
                    for (int p6Index = 0; p6Index < p6Items.Count; p6Index++)
                        p6Items[p6Index].Save(bw);
                }
            }

            // P7 entries followed by their config strings, in the order Load reads them
            for (int p7Index = 0; p7Index < m_p7.Count; p7Index++)
                m_p7[p7Index].Save(bw);
            for (int p7Index = 0; p7Index < m_p7.Count; p7Index++)
                ZDSWrite(m_p7[p7Index].ConfigStr, bw);

            // The size covers everything from the start of the size field to the end of the block,
            // the 4-byte field included. For example, 100 bytes written after the field give 104.
            long endPosition = bw.BaseStream.Position;
            // Patching the size needs a seekable stream. The int casts limit positions to
            // int.MaxValue.
            bw.Seek((int)sizePosition, SeekOrigin.Begin);
            bw.Write((uint)(endPosition - sizePosition));
            // Returns to the end so that later writes follow this block.
            bw.Seek((int)endPosition, SeekOrigin.Begin);
        }

        /// <summary>
        /// Writes the padding bytes that follow a block of strings
        /// </summary>
        /// <param name="len">the length of the strings written</param>
        /// <param name="bw">the BinaryWriter representing the filesystem</param>
        private void WriteFillArray(int len, BinaryWriter bw)
        {
            // Padding bytes are filled with 0, 1, 2, ... Load skips them unread, so their values
            // are not checked.
            int fillLength = Fill(len);
            byte[] fillBytes = new byte[fillLength];
            for (byte i = 0; i < fillLength; i++)
                fillBytes[i] = i;
            bw.Write(fillBytes);
        }

        /// <summary>
        /// Calculates the number of padding bytes that follow a block of strings
        /// </summary>
        /// <param name="len">the length of the strings</param>
        /// <returns>the number of padding bytes</returns>
        private int Fill(int len)
        {
            // Even lengths are padded to the next multiple of 4. Odd lengths are padded to the
            // next value that is 2 more than a multiple of 4. Examples: 6 gives 2 (total 8), 8
            // gives 0, 5 gives 1 (total 6), 7 gives 3 (total 10), 1 gives 1 (total 2). The result
            // is always between 0 and 3.
            bool odd = (len & 1) == 1;
            int fillLength = (4 - len) & 3;
            if (odd)
                fillLength += 2;
            return fillLength & 3;
        }

        /// <summary>
        /// Reads a zero terminated string
        /// </summary>
        /// <param name="br">the BinaryReader representing the filesystem</param>
        /// <returns>the string read</returns>
        private string ZDSRead(BinaryReader br)
        {
            StringBuilder text = new StringBuilder();
            // Reading stops at a zero byte or when the stream position reaches its length. The
            // terminator is consumed and not stored.
            for (byte value = br.ReadByte(); value != 0 && br.BaseStream.Position < br.BaseStream.Length; value = br.ReadByte())
                text.Append(Convert.ToChar(value));
            return text.ToString();
        }

        /// <summary>
        /// Writes a zero terminated string
        /// </summary>
        /// <param name="st">the string to write</param>
        /// <param name="bw">the BinaryWriter representing the filesystem</param>
        private void ZDSWrite(string st, BinaryWriter bw)
        {
            // With ASCII encoding, characters outside the ASCII range are written as '?'. Only
            // ASCII text round-trips to the same bytes.
            Encoding encoding = Encoding.ASCII;
            byte[] bytes = encoding.GetBytes(st);
            bw.Write(bytes);
            // The zero terminator accounts for the "+ 1" in every text length sum.
            bw.Write((byte)0);
        }
        #endregion
    }
    #endregion

    #region ANIMP1
    /// <summary>
    /// A class that represents a block of P1 data
    /// </summary>
    public class ANIMP1
    {
        #region Private Fields

        private short m_unk1;

        //number of entries in P2
        private short m_count;

        //number of entries in P5
        private byte m_count2;

        private byte m_unk2;

        private short m_unk3;
        
        private string m_blendobject;

        //List of data
        private ANIMP2Collection m_p2 = null;

        //List of Embedded P5 Collections
        private ANIMP5Collection m_p5 = null;
        #endregion

        #region Properties

        /// <summary>
        /// An unknown short
        /// </summary>
        public short Unk1
        {
            get { return m_unk1; }
            set { m_unk1 = value; }
        }

        /// <summary>
        /// The number of P2 entires
        /// </summary>
        public short Count
        {
            get
            {
                return m_count;
            }
            set { m_count = value; }
        }

        /// <summary>
        /// The number of P5 entries
        /// </summary>
        public byte P5Count
        {
            get { return m_count2; }
            set { m_count2 = value; }
        }

        /// <summary>
        /// An unknown byte
        /// </summary>
        public byte Unk2
        {
            get { return m_unk2; }
            set { m_unk2 = value; }
        }

        /// <summary>
        /// An unknown short
        /// </summary>
        public short Unk3
        {
            get { return m_unk3; }
            set { m_unk3 = value; }
        }

        /// <summary>
        /// A collection reference to a collection of type P2
        /// </summary>
        public ANIMP2Collection P2
        {
            get { return m_p2; }
            set { m_p2 = value; }
        }

        /// <summary>
        /// The name of the Blend Object
        /// </summary>
        public string BlendObject
        {
            get { return m_blendobject; }
            set { m_blendobject = value; }
        }

        /// <summary>
        /// A collection reference to a collection of type P5
        /// </summary>
        public ANIMP5Collection P5
        {
            get { return m_p5; }
            set { m_p5 = value; }
        }
        #endregion

        #region Methods and Functions

        /// <summary>
        /// construct a new instance of this object 
        /// </summary>
        public ANIMP1() 
        {
            m_p2 = new ANIMP2Collection();
            m_p5 = new ANIMP5Collection();
        }

        /// <summary>
        /// Loads the data from the pre-connected file system into the ANIMP1 Collection
        /// </summary>
        /// <param name="br">the BinaryReader representing the filesystem</param>
        public void Load(BinaryReader br)
        {
            // A P1 record is 24 bytes: two skipped words, short, short, byte, byte, short, then
            // three skipped words.
            uint filler = br.ReadUInt32();					// useless octets
            uint filler2 = br.ReadUInt32();					// useless octets

            m_unk1 = br.ReadInt16();
            // This P2 count is only used while loading. Save writes the P2 collection size
            // instead.
            m_count = br.ReadInt16();
            // The P5 count is one byte, so at most 255 P5 entries can be saved. Save casts to
            // byte.
            m_count2 = br.ReadByte();
            m_unk2 = br.ReadByte();
            m_unk3 = br.ReadInt16();

            uint filler3 = br.ReadUInt32();					// useless octets
            uint filler4 = br.ReadUInt32();					// useless octets
            uint filler5 = br.ReadUInt32();					// useless octets
        }

        /// <summary>
        /// Saves the data from the pre-connected file system into the ANIMP1 Collection
        /// </summary>
        /// <param name="bw">the BinaryWriter representing the filesystem</param>
        public void Save(BinaryWriter bw)
        {
            // The skipped words are written as the filler constant. Their original values are not
            // kept.
            bw.Write(ANIMBlock.filler);
            bw.Write(ANIMBlock.filler);
            bw.Write(m_unk1);
            bw.Write((short)m_p2.Count);
            // P5 must be set before saving. The constructor sets it to an empty collection and
            // ANIMBlock.Load replaces it.
            bw.Write((byte)m_p5.Count);
            bw.Write(m_unk2);
            bw.Write(m_unk3);
            bw.Write(ANIMBlock.filler);
            bw.Write(ANIMBlock.filler);
            bw.Write(ANIMBlock.filler);
        }
        #endregion

    }

    /// <summary>
    /// Collection of P1 items
    /// </summary>
    public class ANIMP1Collection : CollectionBase, ICloneable
    {
        #region Properties
        /// <summary>
        /// index accessor into the collection of ANIMP1 objects
        /// </summary>
        public ANIMP1 this[int index]
        {
            get
            {
                return ((ANIMP1)List[index]);
            }
            set
            {
                List[index] = value;
            }
        }
        #endregion
        
        #region Methods and Functions

        /// <summary>
        /// Add an item to this collection
        /// </summary>
        /// <param name="value">The ANIMP1 item to add</param>
        /// <returns>index of new entry in the Collection</returns>
        public int Add(ANIMP1 value)
        {
            return (List.Add(value));
        }

        /// <summary>
        /// Index a particular value within this collection
        /// </summary>
        /// <param name="value">the item to find</param>
        /// <returns>The index of that item within the collection</returns>
        public int IndexOf(ANIMP1 value)
        {
            return (List.IndexOf(value));
        }

        /// <summary>
        /// Inserts an item into a particular index of this collection
        /// </summary>
        /// <param name="index">the index to insert at</param>
        /// <param name="value">the value to be added to the collection</param>
        public void Insert(int index, ANIMP1 value)
        {
            List.Insert(index, value);
        }

        /// <summary>
        /// Used to remove an object from the collection
        /// </summary>
        /// <param name="value">the object to remove</param>
        public void Remove(ANIMP1 value)
        {
            List.Remove(value);
        }

        /// <summary>
        /// Used to see if an object is contained within the collection
        /// </summary>
        /// <param name="value">the obect to find</param>
        /// <returns>TRUE if the object is present</returns>
        public bool Contains(ANIMP1 value)
        {
            return (List.Contains(value));
        }

        /// <summary>
        /// Copies the items of the collection into an array
        /// </summary>
        /// <param name="array">the destination array</param>
        /// <param name="index">the index to write too</param>
        public void CopyTo(ANIMP1[] array, int index)
        {
            List.CopyTo(array, index);
        }

        object System.ICloneable.Clone()
        {
            return null;
        }

        /// <summary>
        /// Method used to clone the Collection
        /// </summary>
        /// <returns>A new instance of the ANIMP1Collection</returns>
        public ANIMP1Collection Clone()
        {
            // Clone makes a new list holding the same item references, so the items themselves are
            // shared, not copied.
            ANIMP1Collection anim1c = new ANIMP1Collection();

            foreach (ANIMP1 item in List)
                anim1c.Add(item);

            return anim1c;
        }
        #endregion

    }
    #endregion

    #region ANIMP2
    /// <summary>
    /// Class used to define a P2 object
    /// </summary>
    public class ANIMP2
    {
        #region Private Fields

        private uint m_unk1;
        private uint m_unk2;
        private byte m_count;
        private string m_transforms;

        //collection of embedded P3 Collections
        private ANIMP3Collection m_p3 = null;
        #endregion

        #region Properties

        /// <summary>
        /// An unknown value
        /// </summary>
        public uint Unk1
        {
            get { return m_unk1; }
            set { m_unk1 = value; }
        }

        /// <summary>
        /// An unknown value - the top 3 bits hold the number of rows in P3 and are stripped on load
        /// </summary>
        public uint Unk2
        {
            get { return m_unk2; }
            set { m_unk2 = value; }
        }

        /// <summary>
        /// The number of P3 entries
        /// </summary>
        public byte Count
        {
            get { return m_count; }
            set { m_count = value; }
        }

        /// <summary>
        /// The name of the transforms
        /// </summary>
        public string Transforms
        {
            get { return m_transforms; }
            set { m_transforms = value; }
        }

        /// <summary>
        /// a collection of embedded P3 Collections
        /// </summary>
        public ANIMP3Collection P3
        {
            get { return m_p3; }
            set { m_p3 = value; }
        }
        #endregion

        #region Methods and Functions

        /// <summary>
        /// Construct a new instance of the ANIMP2 object
        /// </summary>
        public ANIMP2()
        {
            m_p3 = new ANIMP3Collection();
        }

        /// <summary>
        /// Load the P2 object from the files system as defined by the BinaryReader
        /// </summary>
        /// <param name="br">the BinaryReader which represents the filesystem</param>
        public void Load(BinaryReader br)
        {
            // A P2 record is six 4-byte words. Words 0, 1, 3 and 5 are skipped, word 2 is Unk1,
            // and word 4 packs the P3 count with Unk2.
            uint filler = br.ReadUInt32();					// useless octets
            uint filler2 = br.ReadUInt32();					// useless octets

            m_unk1 = br.ReadUInt32();

            uint filler3 = br.ReadUInt32();					// useless octets

            m_unk2 = br.ReadUInt32();

            uint filler4 = br.ReadUInt32();					// useless octets

            // The top 3 bits give the P3 count (0 to 7) and the low 29 bits are kept as Unk2. For
            // example, 0x40000005 gives count 2 and Unk2 5.
            m_count = (byte)(m_unk2 >> 29);
            m_unk2 &= (uint)0x1FFFFFFF;
        }

        /// <summary>
        /// Save the P2 object to the files system as defined by the BinaryWriter
        /// </summary>
        /// <param name="bw">he BinaryReader which represents the filesystem</param>
        public void Save(BinaryWriter bw)
        {
            bw.Write(ANIMBlock.filler);						// useless octets
            bw.Write(ANIMBlock.filler);						// useless octets

            bw.Write(m_unk1);

            bw.Write(ANIMBlock.filler);						// useless octets

            //calculate for last 4 bytes which encodes the count in the top 3 bits and then the unk2
            uint tmp = (uint)m_p3.Count;
            tmp <<= 29;
            // mask off
            m_unk2 &= (uint)0x1FFFFFFF; ;
            // This updates m_unk2 in place, so after saving, Unk2 holds the packed word including
            // the count.
            m_unk2 |= tmp;

            bw.Write(m_unk2);

            bw.Write(ANIMBlock.filler);						// useless octets

        }
        #endregion

    }

    /// <summary>
    /// Strongly type collection of P2 objects
    /// </summary>
    public class ANIMP2Collection : CollectionBase, ICloneable
    {
        #region Properties
        /// <summary>
        /// Index Accessor to this colletion
        /// </summary>
        public ANIMP2 this[int index]
        {
            get
            {
                return ((ANIMP2)List[index]);
            }
            set
            {
                List[index] = value;
            }
        }

        #endregion

        #region Methods and Functions

        /// <summary>
        /// Add an item to the collection
        /// </summary>
        /// <param name="value">the object to add</param>
        /// <returns>The new index of this object</returns>
        public int Add(ANIMP2 value)
        {
            return (List.Add(value));
        }

        /// <summary>
        /// Index a particular item within this collection
        /// </summary>
        /// <param name="value">the item to find</param>
        /// <returns>the index of the item if it is present</returns>
        public int IndexOf(ANIMP2 value)
        {
            return (List.IndexOf(value));
        }

        /// <summary>
        /// Insert an ANIMP2 into this collection at the desgugnated index
        /// </summary>
        /// <param name="index">the index to insert the collection at</param>
        /// <param name="value">the value to be added to the collection</param>
        public void Insert(int index, ANIMP2 value)
        {
            List.Insert(index, value);
        }

        /// <summary>
        /// Used to remove an object from the collection
        /// </summary>
        /// <param name="value">the value to remove</param>
        public void Remove(ANIMP2 value)
        {
            List.Remove(value);
        }

        /// <summary>
        /// Used to see if an object is contained within the collection
        /// </summary>
        /// <param name="value">the obect to find</param>
        /// <returns>TRUE if the object is present</returns>
        public bool Contains(ANIMP2 value)
        {
            return (List.Contains(value));
        }

        /// <summary>
        /// Copy the collection of ANIMP2 objects into an array
        /// </summary>
        /// <param name="array">the destination array</param>
        /// <param name="index">the index to write too</param>
        public void CopyTo(ANIMP2[] array, int index)
        {
            List.CopyTo(array, index);
        }

        object System.ICloneable.Clone()
        {
            return null;
        }

        /// <summary>
        /// Clones this collection
        /// </summary>
        /// <returns>a copy of this ANIMP2Collection</returns>
        public ANIMP2Collection Clone()
        {
            ANIMP2Collection anim1c = new ANIMP2Collection();

            foreach (ANIMP2 item in List)
                anim1c.Add(item);

            return anim1c;
        }
        #endregion

    }
    #endregion

    #region ANIMP3
    /// <summary>
    /// Class which represent a P3 structure
    /// </summary>
    public class ANIMP3
    {
        #region Private Field

        /// <summary>
        /// Count of P4 entries
        /// </summary>
        private short m_count;

        private ushort m_unk2;

        private short m_fields;

        // An unknown 2 bit field
        private byte m_unkNib;
        #endregion

        #region Embedded object

        private ANIMP4Collection m_p4 = null;
        #endregion

        #region Properties

        /// <summary>
        /// The count of P4 items
        /// </summary>
        public short Count
        {
            get { return m_count; }
            set { m_count = value; }
        }

        /// <summary>
        /// We don't have a set use for this yet.
        /// </summary>
        public ushort Unk
        {
            get { return m_unk2; }
            set { m_unk2 = value; }
        }

        /// <summary>
        /// The embedded collection of P4 items
        /// </summary>
        public ANIMP4Collection P4
        {
            get { return m_p4; }
            set { m_p4 = value; }
        }

        /// <summary>
        /// The number of values in each P4 item
        /// </summary>
        public short Fields
        {
            get { return m_fields; }
            set { m_fields = value; }
        }

        public byte UnkNib
        {
            get { return m_unkNib; }
            set { m_unkNib = value; }
        }

        #endregion

        #region Methods and Functions

        /// <summary>
        /// Construct a new instance of the ANIMP3 type
        /// </summary>
        public ANIMP3()
        {
            m_p4 = new ANIMP4Collection();
        }

        /// <summary>
        /// Load the P3 item from the valid file system handle as represented by the BinaryReader
        /// </summary>
        /// <param name="br">the Binary Reader for the filesystem</param>
        public void Load(BinaryReader br)
        {
            // A P3 record is 8 bytes: the P4 count, a 16-bit flag word, then a skipped word.
            m_count = br.ReadInt16();
            m_unk2 = br.ReadUInt16();
            // Bits 0 to 1 code the base value count: 0 means 1, 1 means 3, 2 means 4.
            switch (m_unk2 & 0x3)
            {
                case 0x0:
                    m_fields = 1;
                    break;
                case 0x1:
                    m_fields = 3;
                    break;
                case 0x2:
                    m_fields = 4;
                    break;
            }

            // Bit 4 adds one more value, so Fields can be 1 to 5.
            if ((m_unk2 & 0x10) != 0)
                m_fields++;

            // Bits 2 to 3 are kept as UnkNib.
            m_unkNib = (byte)((m_unk2 >> 2) & 3);

            // we strip the ones that have been processed=> m_fields, bit 4 and m_UnkNib
            m_unk2 = (ushort)(m_unk2 >> 5);

            // Only the low 5 bits are decoded. The rest is shifted down into Unk. For example,
            // 0x0031 gives Fields 3 + 1 = 4, UnkNib 0 and Unk 1.
            uint filler = br.ReadUInt32();					// useless octets
        }

        /// <summary>
        /// Save the P3 item against the valid file system handle as represented by the BinaryWriter
        /// </summary>
        /// <param name="bw">the Binary Writer for the filesystem</param>
        public void Save(BinaryWriter bw)
        {
            bw.Write(m_count);

            ushort tmp = m_unk2;
            tmp = (ushort)(tmp << 5);

            // Save rebuilds the flag word from Fields. It uses bit 4 only for 2 or 5, so 4 is
            // written as code 2 rather than 3 with bit 4.
            short fields = m_fields;
            if ((fields == 2) || (fields == 5))
            {
                tmp |= 0x10;
                fields--;
            }
            // UnkNib is shifted into bits 2 to 3 without masking, so values above 3 spill into bit
            // 4 and above.
            tmp |= (ushort)(m_unkNib << 2);
            // After the bit 4 adjustment only 1, 3 or 4 can be coded. Any other Fields value
            // throws, and nothing of the record has been written except the count.
            switch (fields)
            {
                case 0x1:
                    break;
                case 0x3:
                    tmp |= 1;
                    break;
                case 0x4:
                    tmp |= 2;
                    break;
                default:
                    throw new Exception("The Number of fields in part 4 must be between 1 and 5");
            }

            bw.Write(tmp);
            bw.Write(ANIMBlock.filler);						// useless octets
        }
        #endregion

    }

    /// <summary>
    /// Collection class for the P3 items
    /// </summary>
    public class ANIMP3Collection : CollectionBase, ICloneable
    {
        #region Properties

        /// <summary>
        /// Index accessor into thsi collection
        /// </summary>
        public ANIMP3 this[int index]
        {
            get
            {
                return ((ANIMP3)List[index]);
            }
            set
            {
                List[index] = value;
            }
        }

        #endregion

        #region Methods and Functions

        /// <summary>
        /// The the P3 item to this collection
        /// </summary>
        /// <param name="value">The item to add</param>
        /// <returns>the index of the item in the collection</returns>
        public int Add(ANIMP3 value)
        {
            return (List.Add(value));
        }
        /// <summary>
        /// Index a particular object definition
        /// </summary>
        /// <param name="value">the value to find</param>
        /// <returns>the index of the item if it is found</returns>
        public int IndexOf(ANIMP3 value)
        {
            return (List.IndexOf(value));
        }
        /// <summary>
        /// Insert a P3 object into the correction 
        /// </summary>
        /// <param name="index">the index at which to insert</param>
        /// <param name="value">the avlue to be added to the collection</param>
        public void Insert(int index, ANIMP3 value)
        {
            List.Insert(index, value);
        }
        /// <summary>
        /// Used to remove an object from the collection
        /// </summary>
        /// <param name="value">The item to remove</param>
        public void Remove(ANIMP3 value)
        {
            List.Remove(value);
        }
        /// <summary>
        /// Used to see if an object is contained within the collection
        /// </summary>
        /// <param name="value">the item ot find</param>
        /// <returns>TRUE if the item is contained within the collection</returns>
        public bool Contains(ANIMP3 value)
        {
            return (List.Contains(value));
        }

        /// <summary>
        /// Copies the items of the collection into an array
        /// </summary>
        /// <param name="array">the destination array</param>
        /// <param name="index">the index to write too</param>
        public void CopyTo(ANIMP3[] array, int index)
        {
            List.CopyTo(array, index);
        }

        // explicitely implement the ICloneable interface

        object System.ICloneable.Clone()
        {

            return null;
        }


        /// <summary>
        /// Clones this collection and returns the clone
        /// </summary>
        /// <returns></returns>
        public ANIMP3Collection Clone()
        {
            ANIMP3Collection anim1c = new ANIMP3Collection();

            foreach (ANIMP3 item in List)
                anim1c.Add(item);

            return anim1c;
        }

        #endregion

    }
    #endregion

    #region ANIMP4
    /// <summary>
    /// A class for the P4
    /// </summary>
    public class ANIMP4
    {
        #region Private Field
        private UShortList m_values;
        #endregion

        #region Properties
        public UShortList Values
        {
            get { return m_values; }
        }
        #endregion

        #region Methods and Functions

        /// <summary>
        /// Values starts empty, and Load replaces it with a new list.
        /// </summary>
        public ANIMP4() { m_values = new UShortList(); }

        /// <summary>
        /// Load method for this object type
        /// </summary>
        /// <param name="count">the number of items to load - note that we do not have to have this many fields in the subsequent animation block so we have to acclimatise.</param>
        /// <param name="br">The already configured Binary Reader</param>
        public void Load(int count, BinaryReader br)
        {
            m_values = new UShortList();
            for (int i = 0; i < count; i++)
            {
                ushort b = br.ReadUInt16();
                m_values.Add(b);
            }

        }

        /// <summary>
        /// Save method for this object type
        /// </summary>
        /// <param name="bw">The already configured Binary Reader</param>
        public void Save(BinaryWriter bw)
        {
            // Writes every stored value. The file keeps its layout only if the list length matches
            // Fields of the owning P3.
            for (int i = 0; i < m_values.Count; i++)
            {
                bw.Write(m_values[i]);
            }

        }
        #endregion

    }

    /// <summary>
    /// Collection class to maintain P4 items
    /// </summary>
    public class ANIMP4Collection : CollectionBase, ICloneable
    {
        #region Properties

        public ANIMP4 this[int index]
        {
            get
            {
                return ((ANIMP4)List[index]);
            }
            set
            {
                List[index] = value;
            }
        }

        #endregion

        #region Methods and Functions

        public int Add(ANIMP4 value) { return (List.Add(value)); }
        public int IndexOf(ANIMP4 value) { return (List.IndexOf(value)); }
        public void Insert(int index, ANIMP4 value) { List.Insert(index, value); }
        public void Remove(ANIMP4 value) { List.Remove(value); }
        public bool Contains(ANIMP4 value) { return (List.Contains(value)); }
        public void CopyTo(ANIMP4[] array, int index) { List.CopyTo(array, index); }

        // explicitely implement the ICloneable interface

        object System.ICloneable.Clone()
        {

            return null;
        }



        /// <summary>
        /// Clones this collection 
        /// </summary>
        /// <returns></returns>
        public ANIMP4Collection Clone()
        {
            ANIMP4Collection anim1c = new ANIMP4Collection();

            foreach (ANIMP4 item in List)
                anim1c.Add(item);

            return anim1c;
        }

        #endregion
    }
    #endregion

    #region ANIMP5
    /// <summary>
    /// A P5 record holds a P6 count and a fixed run of unknown floats and bytes. They are read and
    /// written in the same order so a file is saved back unchanged, apart from the skipped words.
    /// </summary>
    public class ANIMP5
    {
        #region Private Fields
        private short m_p6Count;

        private ushort m_unk01;
        private float m_unk02;
        private byte m_unk03;
        private float m_unk04;
        private byte m_unk05;
        private float m_unk06;
        private float m_unk07;
        private byte m_unk08;
        private float m_unk09;
        private byte m_unk10;
        private float m_unk11;
        private byte m_unk12;
        private float m_unk13;
        private byte m_unk14;
        private float m_unk15;
        private byte m_unk16;
        private float m_unk17;
        private byte m_unk18;
        private float m_unk19;
        private byte m_unk20;
        private float m_unk21;
        private byte m_unk22;
        #endregion

        #region Embedded Object
        private ANIMP6Collection m_p6 = null;
        #endregion

        #region Properties
        public ANIMP6Collection P6
        {
            get
            {
                return m_p6;
            }
            set
            {
                m_p6 = value;
            }
        }

        public short P6Count
        {
            get
            {
                return m_p6Count;
            }
            set { m_p6Count = value; }
        }

        public ushort Unk01
        {
            get { return m_unk01; }
            set { m_unk01 = value; }
        }
        public float Unk02
        {
            get { return m_unk02; }
            set { m_unk02 = value; }
        }
        public byte Unk03
        {
            get { return m_unk03; }
            set { m_unk03 = value; }
        }
        public float Unk04
        {
            get { return m_unk04; }
            set { m_unk04 = value; }
        }
        public byte Unk05
        {
            get { return m_unk05; }
            set { m_unk05 = value; }
        }
        public float Unk06
        {
            get { return m_unk06; }
            set { m_unk06 = value; }
        }
        public float Unk07
        {
            get { return m_unk07; }
            set { m_unk07 = value; }
        }
        public byte Unk08
        {
            get { return m_unk08; }
            set { m_unk08 = value; }
        }
        public float Unk09
        {
            get { return m_unk09; }
            set { m_unk09 = value; }
        }
        public byte Unk10
        {
            get { return m_unk10; }
            set { m_unk10 = value; }
        }
        public float Unk11
        {
            get { return m_unk11; }
            set { m_unk11 = value; }
        }
        public byte Unk12
        {
            get { return m_unk12; }
            set { m_unk12 = value; }
        }
        public float Unk13
        {
            get { return m_unk13; }
            set { m_unk13 = value; }
        }
        public byte Unk14
        {
            get { return m_unk14; }
            set { m_unk14 = value; }
        }
        public float Unk15
        {
            get { return m_unk15; }
            set { m_unk15 = value; }
        }
        public byte Unk16
        {
            get { return m_unk16; }
            set { m_unk16 = value; }
        }
        public float Unk17
        {
            get { return m_unk17; }
            set { m_unk17 = value; }
        }
        public byte Unk18
        {
            get { return m_unk18; }
            set { m_unk18 = value; }
        }
        public float Unk19
        {
            get { return m_unk19; }
            set { m_unk19 = value; }
        }
        public byte Unk20
        {
            get { return m_unk20; }
            set { m_unk20 = value; }
        }
        public float Unk21
        {
            get { return m_unk21; }
            set { m_unk21 = value; }
        }
        public byte Unk22
        {
            get { return m_unk22; }
            set { m_unk22 = value; }
        }
        #endregion

        #region Methods and Functions


        /// <summary>
        /// Constructor
        /// </summary>
        public ANIMP5()
        {
            m_p6 = new ANIMP6Collection();
        }

        /// <summary>
        /// Loads the P5 Object from the current file system handler
        /// </summary>
        /// <param name="br">the File System handler</param>
        public void Load(BinaryReader br)
        {
            // The layout is two skipped words, a ushort, a short P6 count, then the fields in the
            // order listed, then one skipped word. The single bytes between the floats mean the
            // floats are not 4-byte aligned.
            uint filler = br.ReadUInt32();					// useless octets
            uint filler2 = br.ReadUInt32();					// useless octets

            m_unk01 = br.ReadUInt16();
            // The P6 count is only used while loading. Save writes the P6 collection size.
            m_p6Count = br.ReadInt16();
            m_unk02 = br.ReadSingle();
            m_unk03 = br.ReadByte();
            m_unk04 = br.ReadSingle();
            m_unk05 = br.ReadByte();
            m_unk06 = br.ReadSingle();
            m_unk07 = br.ReadSingle();
            m_unk08 = br.ReadByte();
            m_unk09 = br.ReadSingle();
            m_unk10 = br.ReadByte();
            m_unk11 = br.ReadSingle();
            m_unk12 = br.ReadByte();
            m_unk13 = br.ReadSingle();
            m_unk14 = br.ReadByte();
            m_unk15 = br.ReadSingle();
            m_unk16 = br.ReadByte();
            m_unk17 = br.ReadSingle();
            m_unk18 = br.ReadByte();
            m_unk19 = br.ReadSingle();
            m_unk20 = br.ReadByte();
            m_unk21 = br.ReadSingle();
            m_unk22 = br.ReadByte();

            uint filler3 = br.ReadUInt32();					// useless octets
        }

        /// <summary>
        /// Saves the P5 Object to the current file system handler
        /// </summary>
        /// <param name="bw">the File System handler</param>
        public void Save(BinaryWriter bw)
        {
            bw.Write(ANIMBlock.filler);						// useless octets
            bw.Write(ANIMBlock.filler);						// useless octets

            bw.Write(m_unk01);
            // The P6 count is written from the collection, so P6 must not be null when saving. The
            // constructor sets it to an empty collection.
            bw.Write((short)m_p6.Count);
            bw.Write(m_unk02);
            bw.Write(m_unk03);
            bw.Write(m_unk04);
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

            bw.Write(ANIMBlock.filler);						// useless octets
        }
        #endregion

    }

    /// <summary>
    /// Collection class for P5 Collections
    /// </summary>
    public class ANIMP5Collection : CollectionBase, ICloneable
    {
        #region Properties

        public ANIMP5 this[int index]
        {
            get
            {
                return ((ANIMP5)List[index]);
            }
            set
            {
                List[index] = value;
            }
        }

        #endregion

        #region Methods and Functions

        public int Add(ANIMP5 value) { return (List.Add(value)); }
        public int IndexOf(ANIMP5 value) { return (List.IndexOf(value)); }
        public void Insert(int index, ANIMP5 value) { List.Insert(index, value); }
        public void Remove(ANIMP5 value) { List.Remove(value); }
        public bool Contains(ANIMP5 value) { return (List.Contains(value)); }
        public void CopyTo(ANIMP5[] array, int index) { List.CopyTo(array, index); }

        // explicitely implement the ICloneable interface

        object System.ICloneable.Clone()
        {

            return null;
        }



        /// <summary>
        /// Clones this collection 
        /// </summary>
        /// <returns></returns>
        public ANIMP5Collection Clone()
        {
            ANIMP5Collection anim1c = new ANIMP5Collection();

            foreach (ANIMP5 item in List)
                anim1c.Add(item);

            return anim1c;
        }

        #endregion

    }
    #endregion
}
