/*
 * Reads and writes a shape block as one fixed sequence: the base header, an embedded scene-graph
 * resource, an object-graph node, a version-gated list of uints, a version-gated list of geometry
 * nodes, and a list of materials. The inherited m_version is checked after base.Load. It decides
 * which of the middle lists appear in the stream. Load and Save for each helper class handle the
 * same fields in the same order. Where Load discards header values, Save writes fixed values in
 * their place.
 */
namespace RalroNo.Types.TS2.SceneGraph
{
	using System;
	using System.IO;
	using System.Collections;

	/// <summary>
	/// SHPEBlock - 0x1F7D5E37
	/// </summary>
	public class SHPEBlock : RCOLBlock, IRCOLBlock
	{
		// Fields
		private SGResourceBlock		m_sgRes;
		private ObjectGraphNodeBlock m_ognBlock;
		private uint[]				m_unkDW1;
		private ArrayList			m_reps1;
		private ArrayList			m_reps2;
		private ArrayList			m_reps;

		// Constructors
		public SHPEBlock() : base(0xFC6EB1F7)
		{
		m_sgRes = new SGResourceBlock();
		m_ognBlock = new ObjectGraphNodeBlock();
		m_unkDW1 = new uint[0];
		m_reps1 = new ArrayList();
		m_reps2 = new ArrayList();
		m_reps = new ArrayList();
		}

		// Properties
		public SGResourceBlock SGRes { get { return m_sgRes; } set { m_sgRes = value; } }
		public ObjectGraphNodeBlock OGNode { get { return m_ognBlock; } set { m_ognBlock = value; } }
		public uint[] UnkDW1 { get { return m_unkDW1; } set { m_unkDW1 = value; } }
		public ArrayList GeometryNodes1 { get { return m_reps1; } set { m_reps1 = value; } }
		public ArrayList GeometryNodes2 { get { return m_reps2; } set { m_reps2 = value; } }
		public ArrayList Materials { get { return m_reps; } set { m_reps = value; } }

		// Methods
		public override void Load(BinaryReader br) 
		{
			base.Load(br);

			m_sgRes.Load(br);
			// The type string is read and thrown away, and Save always writes "cReferentNode"
			// here, so any other string in the input is not kept.
			br.ReadString(); // file ref type -> still always loaded even in ts2

			// Both values are discarded; Save writes 0 and 1 in their place.
			br.ReadUInt32(); // numReps
			br.ReadUInt32(); // unk?

			m_ognBlock.Load(br);

			int num;

			// Version 7 passes this test and the next one, so it carries both the uint list and
			// the SHPEGeometryNode1 list; version 6 carries only the SHPEGeometryNode1 list.
			if (m_version > 6)
			{
				num = br.ReadInt32();
				m_unkDW1 = new uint[num];
				for (int i = 0; i < num; i++)
					m_unkDW1[i] = br.ReadUInt32();
			}

			if (((m_version == 6) || (m_version == 7)))
			{
				num = br.ReadInt32();
				for (int i = 0; i < num; i++)
				{
					SHPEGeometryNode1 sgn = new SHPEGeometryNode1();
					sgn.Load(br);
					m_reps1.Add(sgn);
				}
			}

			if (m_version >= 8)
			{
				num = br.ReadInt32();
				for(int i=0; i<num; i++)
				{
					SHPEGeometryNode2 sgn = new SHPEGeometryNode2();
					sgn.Load(br);
					m_reps2.Add(sgn);
				}
			}

			// The material list is present in every version and always comes last.
			num = br.ReadInt32();
			for (int i = 0; i < num; i++)
			{
				SHPEMaterial mat = new SHPEMaterial();
				mat.Load(br);
				m_reps.Add(mat);
			}
		}

		public override void Save(BinaryWriter bw)
		{
			base.Save(bw);

			m_sgRes.Save(bw);
			bw.Write("cReferentNode"); // fileRefType
			bw.Write(0); // numReps
			bw.Write((uint)0x00000001); // unk?

			m_ognBlock.Save(bw);

			if (m_version > 6)
			{
				bw.Write(m_unkDW1.Length);
				foreach (uint dw in m_unkDW1)
					bw.Write(dw);
			}

			if (((m_version == 6) || (m_version == 7)))
			{
				// The count is written as a uint, while Load reads it as an Int32; both take four
				// bytes, so counts below 2^31 read back unchanged.
				bw.Write((uint)m_reps1.Count);
				foreach (SHPEGeometryNode1 sg in m_reps1)
					sg.Save(bw);
			}

			if (m_version == 8)
			{
				bw.Write((uint)m_reps2.Count);
				foreach (SHPEGeometryNode2 sg in m_reps2)
					sg.Save(bw);
			}

			bw.Write((uint)m_reps.Count);
			foreach (SHPEMaterial m in m_reps)
				m.Save(bw);
		}
	}

	/// <summary>
	/// SHPEGeometryNode1 used in FSH + spore shape packed files (0x06, 0x07)
	/// </summary>
	public class SHPEGeometryNode1
	{
		// Fields
		private uint			m_type;
		private byte			m_enab;				// enabled?
		private byte			m_gmndmesh;			// byte from GMND? or styff above meshpointer?
		private uint			m_index;			// index to geom (instance #)

		// Constructors
		public SHPEGeometryNode1()
		{
			m_type = 0x00000000;
			m_enab = 0x01;
			m_gmndmesh = 0x01;
			m_index = 0x00000000;
		}

		// Properties
		public uint Type { get { return m_type; } set { m_type = value; } }
		public byte Enab { get { return m_enab; } set { m_enab = value; } }
		public byte GMNDMesh { get { return m_gmndmesh; } set { m_gmndmesh = value; } }
		public uint Index { get { return m_index; } set { m_index = value; } }

		// Methods
		public void Load(BinaryReader br)
		{
			// Each node takes 10 bytes: a four-byte type, two single bytes, then a four-byte
			// index.
			m_type = br.ReadUInt32();
			m_enab = br.ReadByte();
			m_gmndmesh = br.ReadByte();
			m_index = br.ReadUInt32();
		}

		public void Save(BinaryWriter bw)
		{
			bw.Write(m_type);
			bw.Write(m_enab);
			bw.Write(m_gmndmesh);
			bw.Write(m_index);
		}
	}

	/// <summary>
	/// SHPEGeometryNode2 used in simeisle or later shape format (0x08)
	/// </summary>
	public class SHPEGeometryNode2
	{
		// Fields
		private uint			m_unk1;
		private byte			m_unk2;
		private string			m_name;

		// Constructors
		public SHPEGeometryNode2()
		{
			m_unk1 = 0x00000000;
			m_unk2 = 0x01; // I'm guessing 0x01 is enabled 0x00 = disabled
			m_name = string.Empty;
		}

		// Properties
		public uint Unk1 { get { return m_unk1; } set { m_unk1 = value; } }
		public byte Unk2 { get { return m_unk2; } set { m_unk2 = value; } }
		public string Name { get { return m_name; } set { m_name = value; } }

		// Methods
		public void Load(BinaryReader br)
		{
			// Five fixed bytes are followed by a length-prefixed string in BinaryReader's
			// 7-bit-encoded format.
			m_unk1 = br.ReadUInt32();
			m_unk2 = br.ReadByte();
			m_name = br.ReadString();
		}

		public void Save(BinaryWriter bw)
		{
			bw.Write(m_unk1);
			bw.Write(m_unk2);
			bw.Write(m_name);
		}
	}

	/// <summary>
	/// SHPEMaterial - Cast Material
	/// </summary>
	public class SHPEMaterial
	{
		// Fields
		private string m_type;
		private string m_fileref;
		private uint m_unk1;
		private byte m_unk2;
		private uint m_unk3;

		// Constructor
		public SHPEMaterial()
		{
			m_type = string.Empty;
			m_fileref = string.Empty;
			m_unk1 = 0x00000000;
			m_unk2 = 0x00;
			m_unk3 = 0x00000000;
		}

		// Properties
		public string Type { get { return m_type; } set { m_type = value; } }
		public string Fileref { get { return m_fileref; } set { m_fileref = value; } }
		public uint Unk1 { get { return m_unk1; } set { m_unk1 = value; } }
		public byte Unk2 { get { return m_unk2; } set { m_unk2 = value; } }
		public uint Unk3 { get { return m_unk3; } set { m_unk3 = value; } }

		// Methods
		public void Load(BinaryReader br)
		{
			// Two length-prefixed strings come first, then 9 fixed bytes (uint, byte, uint).
			m_type = br.ReadString();
			m_fileref = br.ReadString();
			m_unk1 = br.ReadUInt32();
			m_unk2 = br.ReadByte();
			m_unk3 = br.ReadUInt32();
		}

		public void Save(BinaryWriter bw)
		{
			bw.Write(m_type);
			bw.Write(m_fileref);
			bw.Write(m_unk1);
			bw.Write(m_unk2);
			bw.Write(m_unk3);
		}
	}
}
