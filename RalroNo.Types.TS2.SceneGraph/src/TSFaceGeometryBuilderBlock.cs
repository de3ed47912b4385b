/*
 * Reads and writes a face geometry builder: the base header, an embedded geometry builder, three
 * scalars, and then exactly ten TSFBGData records with no count stored in the stream. Each
 * TSFBGData holds two scalars and two counted lists of ThreeFloats, read and written in the same
 * order.
 */
namespace RalroNo.Types.TS2.SceneGraph
{
	using System;
	using System.IO;

	/// <summary>
	/// TSFaceGeometryBuilder - 0x2B70B86E
	/// </summary>
	public class TSFaceGeometryBuilderBlock : RCOLBlock, IRCOLBlock
	{
		// Fields
		GeometryBuilderBlock m_cGB;

		uint					m_unk1;
		byte					m_unk2;
		uint					m_unk3;

		TSFBGData[]				m_dataArray;

		// Constructor
		public TSFaceGeometryBuilderBlock() : base(0x2B70B86E)
		{
			m_cGB = new GeometryBuilderBlock();
			m_unk1 = 0;
			m_unk2 = 0;
			m_unk3 = 0;
			// There are ten slots to match the fixed record count; Load creates every element.
			m_dataArray = new TSFBGData[10];
		}

		// Properties
		public GeometryBuilderBlock cGeometryBuilder { get { return m_cGB; } }

		public uint Unk1 { get { return m_unk1; } set { m_unk1 = value; } }
		public byte Unk2 { get { return m_unk2; } set { m_unk2 = value; } }
		public uint Unk3 { get { return m_unk3; } set { m_unk3 = value; } }

		public TSFBGData[] DataArray { get { return m_dataArray; } set { m_dataArray = value; } }

		// Methods
		public override void Load(BinaryReader br)
		{			
			base.Load(br);

			m_cGB.Load(br);

			m_unk1 = br.ReadUInt32();
			m_unk2 = br.ReadByte();
			m_unk3 = br.ReadUInt32();

			// The record count is never read from the stream and is always ten. Save also loops
			// exactly ten times, whatever length DataArray has.
			for(int i=0; i<10; i++)
			{
				m_dataArray[i] = new TSFBGData();
				m_dataArray[i].Load(br);
			}
		}

		public override void Save(BinaryWriter bw)
		{
			base.Save(bw);

			m_cGB.Save(bw);

			bw.Write(m_unk1);
			bw.Write(m_unk2);
			bw.Write(m_unk3);

			for(int i=0; i<10; i++)
				m_dataArray[i].Save(bw);
		}
	}

	/// <summary>
	/// TSFBGData - list
	/// </summary>
	public class TSFBGData
	{
		private ushort					m_unk1;
		private uint					m_unk2;
		private ThreeFloatsCollection	m_unkReps1;
		private ThreeFloatsCollection	m_unkReps2;

		// Constructor
		public TSFBGData()
		{
			m_unk1 = 0x0000;
			m_unk2 = 0x00000000;
			m_unkReps1 = new ThreeFloatsCollection();
			m_unkReps2 = new ThreeFloatsCollection();
		}

		// Properties
		public ushort					Unk1 { get { return m_unk1; } set { m_unk1 = value; } }
		public uint						Unk2 { get { return m_unk2; } set { m_unk2 = value; } }

		public ThreeFloatsCollection UnkReps1 { get { return m_unkReps1; } set { m_unkReps1 = value; } }
		public ThreeFloatsCollection UnkReps2 { get { return m_unkReps2; } set { m_unkReps2 = value; } }
        
		public void Load(BinaryReader br)
		{
			m_unk1 = br.ReadUInt16();
			m_unk2 = br.ReadUInt32();

			// Each list is preceded by its own uint count. Every ThreeFloats reads its own fields
			// through its Load.
			uint count = br.ReadUInt32();
			for(uint i=0; i<count; i++)
			{
				ThreeFloats tf = new ThreeFloats();
				tf.Load(br);
				m_unkReps1.Add(tf);
			}

			count = br.ReadUInt32();
			for(uint i=0; i<count; i++)
			{
				ThreeFloats tf = new ThreeFloats();
				tf.Load(br);
				m_unkReps2.Add(tf);
			}
		}

        public void Save(BinaryWriter bw)
		{
		bw.Write(m_unk1);
		bw.Write(m_unk2);

		// The count is cast to uint to match the ReadUInt32 in Load.
		bw.Write((uint)m_unkReps1.Count);
		foreach (ThreeFloats dle in m_unkReps1)
			dle.Save(bw);

		bw.Write((uint)m_unkReps2.Count);
		foreach (ThreeFloats dle in m_unkReps2)
			dle.Save(bw);
		}
	}
}
