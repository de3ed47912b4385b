/*
 * Reads and writes a transform node. The stream holds the base header, a string and two uints, an
 * embedded object-graph node, a counted list of UnkRep entries, a translation, a rotation
 * quaternion stored x, y, z, w, and a trailing int. Load skips the string and two uints, and Save
 * writes fixed values in their place. ShapeRefNodeBlock embeds one of these blocks.
 * UnkRepCollection is a typed CollectionBase list of UnkRep entries, and each UnkRep is a 6-byte
 * record.
 */
namespace RalroNo.Types.TS2.SceneGraph
{
	using System;
	using System.IO;

	/// <summary>
	/// TransformNode - 0x65246462
	/// </summary>
	public class TransformNodeBlock : RCOLBlock, IRCOLBlock
	{
		// Fields
		private ObjectGraphNodeBlock	m_ogNode;
		private UnkRepCollection		m_ueRepCol;
		private float					m_tranx;
		private float					m_trany;
		private float					m_tranz;
		private float					m_quatx;
		private float					m_quaty;
		private float					m_quatz;
		private float					m_quatw;
		private int						m_int1;

		// Constructor
		public TransformNodeBlock() : base(0x65246462)
		{
			m_ogNode = new ObjectGraphNodeBlock();
			m_ueRepCol = new UnkRepCollection();
			m_tranx = 0.0f;
			m_trany = 0.0f;
			m_tranz = 0.0f;
			m_quatx = 0.0f;
			m_quaty = 0.0f;
			m_quatz = 0.0f;
			// A block made by the constructor holds an all-zero quaternion, not the identity
			// (0,0,0,1).
			m_quatw = 0.0f;
			m_int1 = 0;
		}

		// Properties
		public ObjectGraphNodeBlock OGNode { get { return m_ogNode; } set { m_ogNode = value; } }
		public UnkRepCollection UnkReps { get { return m_ueRepCol; } set { m_ueRepCol = value; } }

		public float TransformX { get { return m_tranx; } set { m_tranx = value; } }
		public float TransformY { get { return m_trany; } set { m_trany = value; } }
		public float TransformZ	{ get { return m_tranz; } set { m_tranz = value; } }
		public float QuaternionX { get { return m_quatx; } set { m_quatx = value; } }
		public float QuaternionY { get { return m_quaty; } set { m_quaty = value; } }
		public float QuaternionZ { get { return m_quatz; } set { m_quatz = value; } }
		public float QuaternionW { get { return m_quatw; } set { m_quatw = value; } }

		public int Int1 { get { return m_int1; } set { m_int1 = value; } }

		// Methods
		public override void Load(BinaryReader br)
		{
			base.Load(br);
			
			// These three values are dropped. Save writes "cCompositionTreeNode", 0 and 0x0B in
			// their place, so the values read are not kept.
			br.ReadString();
			br.ReadUInt32();
			br.ReadUInt32();

			m_ogNode.Load(br);

			// Entries are appended to the existing collection; a count of zero leaves it
			// unchanged.
			uint count = br.ReadUInt32();

			for(uint i=0; i<count; i++)
			{
				UnkRep ur = new UnkRep();
				ur.Load(br);
				m_ueRepCol.Add(ur);
			}

			// The translation comes first, then the quaternion components in x, y, z, w order.
			m_tranx = br.ReadSingle();
			m_trany = br.ReadSingle();
			m_tranz = br.ReadSingle();
			m_quatx = br.ReadSingle();
			m_quaty = br.ReadSingle();
			m_quatz = br.ReadSingle();
			m_quatw = br.ReadSingle();

			m_int1 = br.ReadInt32();
		}

		public override void Save(BinaryWriter bw)
		{			
			base.Save(bw);
			
			bw.Write("cCompositionTreeNode");
			bw.Write((uint)0x00000000);
			bw.Write((uint)0x0000000B);

			m_ogNode.Save(bw);
			
			// The int count takes four bytes, and Load reads it back as a uint.
			bw.Write(m_ueRepCol.Count);
			foreach(UnkRep ur in m_ueRepCol)
				ur.Save(bw);

			bw.Write(m_tranx);
			bw.Write(m_trany);
			bw.Write(m_tranz);
			bw.Write(m_quatx);
			bw.Write(m_quaty);
			bw.Write(m_quatz);
			bw.Write(m_quatw);

			bw.Write(m_int1);
		}
	}

	/// <summary>
	/// Summary description for UnkRepCollection.
	/// </summary>
	public class UnkRepCollection : System.Collections.CollectionBase
	{
		public UnkRep this[int index]							{ get { return List[index] as UnkRep; } set { List[index] = value; } }
		public int		 Add(UnkRep item)						{ return List.Add(item); }
		public void		 Remove(UnkRep item)					{ List.Remove(item); }
		public void		 Insert(int index, UnkRep item)			{ List.Insert(index, item); }
		public int		 IndexOf(UnkRep item)					{ return List.IndexOf(item); }
		public bool		 Contains(UnkRep item)					{ return List.Contains(item); }
	}

	/// <summary>
	/// Summary description for UnkRep.
	/// </summary>
	public class UnkRep
	{
		private byte m_enabled;
		private byte m_depends;
		private uint m_dleIndex;

		// Constructor
		public UnkRep()
		{
			m_enabled = 0x00;
			m_depends = 0x00;
			m_dleIndex = 0x00000000;
		}				

		public byte Enabled			{ 
										get { return m_enabled; } 
										set { m_enabled = value; } 
									}
		public byte Depends			{ 
										get { return m_depends; } 
										set { m_depends = value; } 
									}
		public uint DLEIndex		{ 
										get { return m_dleIndex; } 
										set { m_dleIndex = value; } 
									}
        
		public void Load(BinaryReader br)
		{
			// Each entry takes 6 bytes: two single bytes and a four-byte index.
			m_enabled = br.ReadByte();
			m_depends = br.ReadByte();
			m_dleIndex = br.ReadUInt32();
		}

        public void Save(BinaryWriter bw)
		{
			bw.Write(m_enabled);
			bw.Write(m_depends);
			bw.Write(m_dleIndex);
		}
	}
}
