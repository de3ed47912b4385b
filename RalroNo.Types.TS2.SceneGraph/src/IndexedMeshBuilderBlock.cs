/*
 * Reads and writes a mesh builder block. After the base header and a nested geometry builder
 * block, it holds two lists of three-float records, one list of two-float records, three pairs of
 * float lists that share a count, a fixed table of 512 floats, a list of parts, two integers, four
 * more float lists and a description string. Load and Save walk these parts in the same order.
 * Load skips two stretches of the data: 48 bytes after the two-float list and 24 bytes before the
 * description. Save fills both from fixed values and current counts. The typed lists and the small
 * float records the block uses follow the block class.
 */
using System;
using System.IO;

namespace RalroNo.Types.TS2.SceneGraph
{
    public class IndexedMeshBuilderBlock : RCOLBlock, IRCOLBlock
    {
        private GeometryBuilderBlock m_cGB;
        private ThreeFloatsCollection m_3FloatsColl1;
        private ThreeFloatsCollection m_3FloatsColl2;
        private TwoFloatsCollection m_2FloatsColl;
        private FloatCollection m_floatColl1a;
        private FloatCollection m_floatColl1b;
        private FloatCollection m_floatColl2a;
        private FloatCollection m_floatColl2b;
        private FloatCollection m_floatColl3a;
        private FloatCollection m_floatColl3b;
        /// <summary>
        /// Load reads exactly 512 floats into this array and Save writes exactly 512, so an array
        /// set through FloatBlock needs at least 512 elements.
        /// </summary>
        private float[] m_floatBlock;
        private PartCollection m_parts;
        private uint m_unk1;
        private uint m_unk2;
        private FloatCollection m_floatColl4;
        private FloatCollection m_floatColl5;
        private FloatCollection m_floatColl6;
        private FloatCollection m_floatColl7;
        private string m_discription;

        public GeometryBuilderBlock cGeometryBuilder { get { return m_cGB; } }
        public ThreeFloatsCollection ThreeFloatsColl1 { get { return m_3FloatsColl1; } set { m_3FloatsColl1 = value; } }
        public ThreeFloatsCollection ThreeFloatsColl2 { get { return m_3FloatsColl2; } set { m_3FloatsColl2 = value; } }
        public TwoFloatsCollection TwoFloatsColl { get { return m_2FloatsColl; } set { m_2FloatsColl = value; } }
        public FloatCollection FloatColl1a { get { return m_floatColl1a; } set { m_floatColl1a = value; } }
        public FloatCollection FloatColl1b { get { return m_floatColl1b; } set { m_floatColl1b = value; } }
        public FloatCollection FloatColl2a { get { return m_floatColl2a; } set { m_floatColl2a = value; } }
        public FloatCollection FloatColl2b { get { return m_floatColl2b; } set { m_floatColl2b = value; } }
        public FloatCollection FloatColl3a { get { return m_floatColl3a; } set { m_floatColl3a = value; } }
        public FloatCollection FloatColl3b { get { return m_floatColl3b; } set { m_floatColl3b = value; } }
        public float[] FloatBlock { get { return m_floatBlock; } set { m_floatBlock = value; } }
        public PartCollection Parts { get { return m_parts; } set { m_parts = value; } }
        public uint Unk1 { get { return m_unk1; } set { m_unk1 = value; } }
        public uint Unk2 { get { return m_unk2; } set { m_unk2 = value; } }
        public FloatCollection FloatColl4 { get { return m_floatColl4; } set { m_floatColl4 = value; } }
        public FloatCollection FloatColl5 { get { return m_floatColl5; } set { m_floatColl5 = value; } }
        public FloatCollection FloatColl6 { get { return m_floatColl6; } set { m_floatColl6 = value; } }
        public FloatCollection FloatColl7 { get { return m_floatColl7; } set { m_floatColl7 = value; } }
        public string Discription { get { return m_discription; } set { m_discription = value; } }

        /// <summary>
        /// Every list starts empty and the float table starts as 512 zeros.
        /// </summary>
        public IndexedMeshBuilderBlock() : base(0x9BFFC10Du)
        {
            m_cGB = new GeometryBuilderBlock();
            m_3FloatsColl1 = new ThreeFloatsCollection();
            m_3FloatsColl2 = new ThreeFloatsCollection();
            m_2FloatsColl = new TwoFloatsCollection();
            m_floatColl1a = new FloatCollection();
            m_floatColl1b = new FloatCollection();
            m_floatColl2a = new FloatCollection();
            m_floatColl2b = new FloatCollection();
            m_floatColl3a = new FloatCollection();
            m_floatColl3b = new FloatCollection();
            m_floatBlock = new float[512];
            m_parts = new PartCollection();
            m_unk1 = 0;
            m_unk2 = 0;
            m_floatColl4 = new FloatCollection();
            m_floatColl5 = new FloatCollection();
            m_floatColl6 = new FloatCollection();
            m_floatColl7 = new FloatCollection();
            m_discription = string.Empty;
        }

        /// <summary>
        /// Load only appends to the lists, so entries left from an earlier Load, or set through the
        /// properties, stay ahead of the new ones.
        /// </summary>
        public override void Load(BinaryReader br)
        {
            base.Load(br);
            m_cGB.Load(br);

            // Each list is a 32-bit count followed by that many records. A ThreeFloats record
            // takes 12 bytes and a TwoFloats record takes 8.
            uint colCount = br.ReadUInt32();
            for (uint i = 0; i < colCount; i++)
            {
                ThreeFloats val = new ThreeFloats();
                val.Load(br);
                m_3FloatsColl1.Add(val);
            }
            colCount = br.ReadUInt32();
            for (uint i = 0; i < colCount; i++)
            {
                ThreeFloats val = new ThreeFloats();
                val.Load(br);
                m_3FloatsColl2.Add(val);
            }
            colCount = br.ReadUInt32();
            for (uint i = 0; i < colCount; i++)
            {
                TwoFloats val = new TwoFloats();
                val.Load(br);
                m_2FloatsColl.Add(val);
            }

            // The next 48 bytes are passed over without being stored, which needs a seekable
            // stream. Save writes twelve 32-bit values in their place.
            br.BaseStream.Seek(48, SeekOrigin.Current);

            // One count serves both lists of the pair: all the 'a' values come first, then the
            // same number of 'b' values. With a count of 3 that is 6 floats, or 24 bytes.
            colCount = br.ReadUInt32();
            for (uint i = 0; i < colCount; i++)
            {
                float vala = br.ReadSingle();
                m_floatColl1a.Add(vala);
            }
            for (uint i = 0; i < colCount; i++)
            {
                float valb = br.ReadSingle();
                m_floatColl1b.Add(valb);
            }
            colCount = br.ReadUInt32();
            for (uint i = 0; i < colCount; i++)
            {
                float vala = br.ReadSingle();
                m_floatColl2a.Add(vala);
            }
            for (uint i = 0; i < colCount; i++)
            {
                float valb = br.ReadSingle();
                m_floatColl2b.Add(valb);
            }
            colCount = br.ReadUInt32();
            for (uint i = 0; i < colCount; i++)
            {
                float vala = br.ReadSingle();
                m_floatColl3a.Add(vala);
            }
            for (uint i = 0; i < colCount; i++)
            {
                float valb = br.ReadSingle();
                m_floatColl3b.Add(valb);
            }

            // The float table has no count in the data; it is always 512 floats, or 2048 bytes.
            for (int i = 0; i < 512; i++)
            {
                m_floatBlock[i] = br.ReadSingle();
            }

            // Each Part reads its own layout through Part.Load.
            colCount = br.ReadUInt32();
            for (uint i = 0; i < colCount; i++)
            {
                Part val = new Part();
                val.Load(br);
                m_parts.Add(val);
            }

            m_unk1 = br.ReadUInt32();
            m_unk2 = br.ReadUInt32();

            // Each of the last four float lists carries its own count.
            colCount = br.ReadUInt32();
            for (uint i = 0; i < colCount; i++)
            {
                float val = br.ReadSingle();
                m_floatColl4.Add(val);
            }
            colCount = br.ReadUInt32();
            for (uint i = 0; i < colCount; i++)
            {
                float val = br.ReadSingle();
                m_floatColl5.Add(val);
            }
            colCount = br.ReadUInt32();
            for (uint i = 0; i < colCount; i++)
            {
                float val = br.ReadSingle();
                m_floatColl6.Add(val);
            }
            colCount = br.ReadUInt32();
            for (uint i = 0; i < colCount; i++)
            {
                float val = br.ReadSingle();
                m_floatColl7.Add(val);
            }

            // Another 24 bytes are passed over before the length-prefixed description; Save writes
            // six 32-bit values there.
            br.BaseStream.Seek(24, SeekOrigin.Current);
            m_discription = br.ReadString();
        }

        public override void Save(BinaryWriter bw)
        {
            base.Save(bw);
            m_cGB.Save(bw);
            // Save writes each Count as a 32-bit int where Load read a uint; both take 4 bytes.
            bw.Write(m_3FloatsColl1.Count);
            foreach (ThreeFloats val in m_3FloatsColl1) val.Save(bw);
            bw.Write(m_3FloatsColl2.Count);
            foreach (ThreeFloats val in m_3FloatsColl2) val.Save(bw);
            bw.Write(m_2FloatsColl.Count);
            foreach (TwoFloats val in m_2FloatsColl) val.Save(bw);
            // Twelve 4-byte values fill the 48 bytes Load skips: five zeros, the count of the
            // first three-float list, 65, and five more zeros. These are set here, not copied from
            // the loaded data.
            bw.Write(0);
            bw.Write(0);
            bw.Write(0);
            bw.Write(0);
            bw.Write(0);
            bw.Write(m_3FloatsColl1.Count);
            bw.Write(65);
            bw.Write(0);
            bw.Write(0);
            bw.Write(0);
            bw.Write(0);
            bw.Write(0);
            // Only the 'a' list's count is written, and the 'b' list follows with no count of its
            // own. Each 'b' list must therefore hold as many items as its 'a' list for the data to
            // load back the same.
            bw.Write(m_floatColl1a.Count);
            foreach (float val in m_floatColl1a) bw.Write(val);
            foreach (float val in m_floatColl1b) bw.Write(val);
            bw.Write(m_floatColl2a.Count);
            foreach (float val in m_floatColl2a) bw.Write(val);
            foreach (float val in m_floatColl2b) bw.Write(val);
            bw.Write(m_floatColl3a.Count);
            foreach (float val in m_floatColl3a) bw.Write(val);
            foreach (float val in m_floatColl3b) bw.Write(val);
            // Only indices 0 to 511 are written: a longer array is cut, and a shorter one throws.
            for (int i = 0; i < 512; i++) bw.Write(m_floatBlock[i]);
            bw.Write(m_parts.Count);
            foreach (Part val in m_parts) val.Save(bw);
            bw.Write(m_unk1);
            bw.Write(m_unk2);
            bw.Write(m_floatColl4.Count);
            foreach (float val in m_floatColl4) bw.Write(val);
            bw.Write(m_floatColl5.Count);
            foreach (float val in m_floatColl5) bw.Write(val);
            bw.Write(m_floatColl6.Count);
            foreach (float val in m_floatColl6) bw.Write(val);
            bw.Write(m_floatColl7.Count);
            foreach (float val in m_floatColl7) bw.Write(val);
            // Six 4-byte values fill the 24 bytes Load skips: 1, three zeros, the count of
            // FloatColl7, and 1.
            bw.Write(1);
            bw.Write(0);
            bw.Write(0);
            bw.Write(0);
            bw.Write(m_floatColl7.Count);
            bw.Write(1);
            bw.Write(m_discription);
        }
    }

    /// <summary>
    /// Typed wrapper over the non-generic list inside CollectionBase; Add returns the index of the
    /// new item.
    /// </summary>
    public class ThreeFloatsCollection : System.Collections.CollectionBase
    {
        public ThreeFloatsCollection()
            : base()
        {
        }

        /// <summary>
        /// The getter uses 'as', so an item of another type comes back as null instead of throwing.
        /// </summary>
        public ThreeFloats this[int index]
        {
            get { return (List[index] as ThreeFloats); }
            set { List[index] = value; }
        }

        public int Add(ThreeFloats item)
        {
            return List.Add(item);
        }

        public void Remove(ThreeFloats item)
        {
            List.Remove(item);
        }

        public void Insert(int index, ThreeFloats item)
        {
            List.Insert(index, item);
        }

        public int IndexOf(ThreeFloats item)
        {
            return List.IndexOf(item);
        }

        public bool Contains(ThreeFloats item)
        {
            return List.Contains(item);
        }
    }

    /// <summary>
    /// A plain record of three floats, 12 bytes in the data, read and written in the order Float1,
    /// Float2, Float3.
    /// </summary>
    public class ThreeFloats
    {
        private float m_float1;
        private float m_float2;
        private float m_float3;

        public float Float1 { get { return m_float1; } set { m_float1 = value; } }
        public float Float2 { get { return m_float2; } set { m_float2 = value; } }
        public float Float3 { get { return m_float3; } set { m_float3 = value; } }

        public ThreeFloats()
        {
            m_float1 = 0;
            m_float2 = 0;
            m_float3 = 0;
        }

        public void Load(BinaryReader br)
        {
            m_float1 = br.ReadSingle();
            m_float2 = br.ReadSingle();
            m_float3 = br.ReadSingle();
        }

        public void Save(BinaryWriter bw)
        {
            bw.Write(m_float1);
            bw.Write(m_float2);
            bw.Write(m_float3);
        }
    }

    /// <summary>
    /// Same typed-list pattern as ThreeFloatsCollection, holding TwoFloats.
    /// </summary>
    public class TwoFloatsCollection : System.Collections.CollectionBase
    {
        public TwoFloatsCollection()
            : base()
        {
        }

        public TwoFloats this[int index]
        {
            get { return (List[index] as TwoFloats); }
            set { List[index] = value; }
        }

        public int Add(TwoFloats item)
        {
            return List.Add(item);
        }

        public void Remove(TwoFloats item)
        {
            List.Remove(item);
        }

        public void Insert(int index, TwoFloats item)
        {
            List.Insert(index, item);
        }

        public int IndexOf(TwoFloats item)
        {
            return List.IndexOf(item);
        }

        public bool Contains(TwoFloats item)
        {
            return List.Contains(item);
        }
    }

    /// <summary>
    /// A plain record of two floats, 8 bytes in the data, read and written in the order Float1,
    /// Float2.
    /// </summary>
    public class TwoFloats
    {
        private float m_float1;
        private float m_float2;

        public float Float1 { get { return m_float1; } set { m_float1 = value; } }
        public float Float2 { get { return m_float2; } set { m_float2 = value; } }

        public TwoFloats()
        {
            m_float1 = 0;
            m_float2 = 0;
        }

        public void Load(BinaryReader br)
        {
            m_float1 = br.ReadSingle();
            m_float2 = br.ReadSingle();
        }

        public void Save(BinaryWriter bw)
        {
            bw.Write(m_float1);
            bw.Write(m_float2);
        }
    }
}
