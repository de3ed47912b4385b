/*
 * Reads and writes a shape reference node: the base header, an embedded renderable node and
 * transform node, a few scalars with a category string, a counted list of ShapeRef entries, a
 * counted uint list, a string list for version 21 only, a counted byte list and a trailing uint.
 * ShapeCollection is a typed CollectionBase that holds the ShapeRef entries in file order. Load
 * and Save follow the same field order, so any change to one needs the same change to the other.
 */
namespace RalroNo.Types.TS2.SceneGraph
{
	using System;
	using System.IO;
	using System.Collections;

	/// <summary>
	/// ShapeRefNodeBlock - 0x65245517
	/// </summary>
	public class ShapeRefNodeBlock : RCOLBlock, IRCOLBlock
	{
		// Fields
		private RenderableNodeBlock		m_cRN;

		private ushort					m_unk1;
		private uint					m_unk2;
		private string					m_catagory;
		private uint					m_unk3;
		private byte					m_unk4;
		private TransformNodeBlock		m_tNode;
		private uint					m_unk5;
		private ShapeCollection			m_shapes;

		private uint					m_unk6;
		private UIntCollection			m_repCol2;
		private StringCollection		m_blendList;
		private ByteCollection			m_repCol4;
        
		// Constructor
		public ShapeRefNodeBlock() : base(0x65245517)
		{
			m_cRN = new RenderableNodeBlock();

			m_unk1 = 0x0001;
			m_unk2 = 1;
			m_catagory = "";
			m_unk3 = 0;
			m_unk4 = 0;
			m_tNode = new TransformNodeBlock();
			m_unk5 = 0;
			m_shapes = new ShapeCollection();

			m_unk6 = 0xFFFFFFFF;
			m_repCol2 = new UIntCollection();
			m_blendList = new StringCollection();
			m_repCol4 = new ByteCollection();
		}

		// Properties
		public RenderableNodeBlock cRenderableNode { get { return m_cRN; } }

		public TransformNodeBlock	TNode		{ get { return m_tNode; } set { m_tNode = value; } }
 		public ushort				Unk1		{ get { return m_unk1; } set { m_unk1 = value; } }
		public uint					Unk2		{ get { return m_unk2; } set { m_unk2 = value; } }
		public string				Catagory	{ get { return m_catagory; } set { m_catagory = value; } }
		public uint					Unk3		{ get { return m_unk3; } set { m_unk3 = value; } }
		public byte					Unk4		{ get { return m_unk4; } set { m_unk4 = value; } }
		public ShapeCollection		Shapes		{ get { return m_shapes; } set { m_shapes = value; } }		
		public uint					Unk5		{ get { return m_unk5; } set { m_unk5 = value; } }
		public UIntCollection		RepCol2		{ get { return m_repCol2; } set { m_repCol2 = value; } }
		public StringCollection		BlendList	{ get { return m_blendList; } set { m_blendList = value; } }
		public ByteCollection		RepCol4		{ get { return m_repCol4; } set { m_repCol4 = value; } }
		public uint					Unk6		{ get { return m_unk6; } set { m_unk6 = value; } }

		// Methods
		public override void Load(BinaryReader br)
		{
			base.Load(br);

			// The renderable node comes before the transform node in the stream, even though the
			// fields are declared in the other order.
			m_cRN.Load(br);
			m_tNode.Load(br);

			m_unk1 = br.ReadUInt16();
			m_unk2 = br.ReadUInt32();
			m_catagory = br.ReadString();
			m_unk3 = br.ReadUInt32();
			m_unk4 = br.ReadByte();

			// Entries are appended to whatever the collection already holds, so Load expects a
			// freshly constructed block. A count of zero adds nothing.
			uint count = br.ReadUInt32();
			for(uint i=0; i<count; i++)
			{
				ShapeRef sr = new ShapeRef();
				sr.Load(br);
				m_shapes.Add(sr);
			}

			m_unk5 = br.ReadUInt32();

			count = br.ReadUInt32();
			for(uint i=0; i<count; i++)
			{
				uint unk = br.ReadUInt32();
				m_repCol2.Add(unk);
			}

			// The string list has no count of its own and reuses the uint-list count. For example,
			// a count of 3 reads three uints and then three strings.
			if(m_version == 21)
				for(uint i=0; i<count; i++)
				{
					string unk = br.ReadString();
					m_blendList.Add(unk);
				}

			count = br.ReadUInt32();
			for(uint i=0; i<count; i++)
			{
				byte unk = br.ReadByte();
				m_repCol4.Add(unk);
			}

			m_unk6 = br.ReadUInt32();
		}

		public override void Save(BinaryWriter bw)
		{			
			base.Save(bw);

			m_cRN.Save(bw);
			m_tNode.Save(bw);

			bw.Write(m_unk1);
			bw.Write(m_unk2);
			bw.Write(m_catagory);
			bw.Write(m_unk3);
			bw.Write(m_unk4);

			// Count is an int written as four bytes, and Load reads it back as a uint.
			bw.Write(m_shapes.Count);
			foreach(ShapeRef sr in m_shapes)
				sr.Save(bw);

			bw.Write(m_unk5);

			bw.Write(m_repCol2.Count);
			foreach(uint unk in m_repCol2)
				bw.Write(unk);

			// No count is written here, because the reader takes one string per RepCol2 entry. For
			// version 21, BlendList must therefore hold exactly as many items as RepCol2.
			if(m_version == 21)
				foreach(string unk in m_blendList)
					bw.Write(unk);

			bw.Write(m_repCol4.Count);
			foreach(byte unk in m_repCol4)
				bw.Write(unk);

			bw.Write(m_unk6);
		}
	}

	/// <summary>
	/// Summary description for ShapeCollection.
	/// </summary>
	public class ShapeCollection : CollectionBase
	{
		public ShapeRef this[int index]							{ get { return List[index] as ShapeRef; } set { List[index] = value; } }
		public int		 Add(ShapeRef item)						{ return List.Add(item); }
		public void		 Remove(ShapeRef item)					{ List.Remove(item); }
		public void		 Insert(int index, ShapeRef item)		{ List.Insert(index, item); }
		public int		 IndexOf(ShapeRef item)					{ return List.IndexOf(item); }
		public bool		 Contains(ShapeRef item)				{ return List.Contains(item); }
	}

	/// <summary>
	/// Summary description for ShapeRef.
	/// </summary>
	public class ShapeRef
	{
		private byte m_enabled;
		private byte m_dependant;
		private uint m_index;

		// Constructor
		public ShapeRef()
		{
			m_enabled = 0x00;
			m_dependant = 0x00;
			m_index = 0x00000000;
		}				

		public byte Enabled
										{ 
											get { return m_enabled; } 
											set { m_enabled = value; } 
										}
		public byte Dependant			{ 
											get { return m_dependant; } 
											set { m_dependant = value; } 
										}
		public uint ShapeIndex			{ 
											get { return m_index; } 
											set { m_index = value; } 
										}
        
		public void Load(BinaryReader br)
		{
			// Each ShapeRef takes 6 bytes: two single bytes and a four-byte index.
			m_enabled = br.ReadByte();
			m_dependant = br.ReadByte();
			m_index = br.ReadUInt32();
		}

        public void Save(BinaryWriter bw)
		{
			bw.Write(m_enabled);
			bw.Write(m_dependant);
			bw.Write(m_index);
		}
	}
}
