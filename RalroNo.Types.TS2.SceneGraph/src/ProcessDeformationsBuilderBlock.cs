/*
 * A block with id 0x5CE7E026. It holds an embedded GeometryBuilderBlock, a link to another
 * resource stored as group, instance and type, two bytes and a mesh index. Load and Save read and
 * write these fields in the same order, after the RCOLBlock header.
 */
#region Using Directives

using System.IO;
using RalroNo.DBPF.IO;

#endregion

namespace RalroNo.Types.TS2.SceneGraph
{
	/// <summary>
	/// 
	/// </summary>
	public class ProcessDeformationsBuilderBlock : RCOLBlock, IRCOLBlock
	{
		/// <summary>
		/// This link is rebuilt on every Load with a resource id of 0, because the stream holds
		/// only group, instance and type.
		/// </summary>
		private TGIEntry m_GMDCLink;
		private GeometryBuilderBlock m_cGB;
		private byte m_enabled;
		private byte m_meshType;
		private uint m_meshIndex;


		/// <summary>
		/// 
		/// </summary>
		public TGIEntry GMDCLink
		{
			get { return m_GMDCLink; }
			set { m_GMDCLink = value; }
		}

		/// <summary>
		/// 
		/// </summary>
		public GeometryBuilderBlock cGeometryBuilder
		{
			get { return m_cGB; }
			set { m_cGB = value; }
		}

		/// <summary>
		/// 
		/// </summary>
		public byte MeshType
		{
			get
			{
				return m_meshType;
			}
			set
			{
				m_meshType = value;
			}
		}

		/// <summary>
		/// 
		/// </summary>
		public byte Enabled
		{
			get
			{
				return m_enabled;
			}
			set
			{
				m_enabled = value;
			}
		}

		/// <summary>
		/// 
		/// </summary>
		public uint MeshIndex
		{
			get
			{
				return m_meshIndex;
			}
			set
			{
				m_meshIndex = value;
			}
		}


		/// <summary>
		/// 
		/// </summary>
		public ProcessDeformationsBuilderBlock() : base(0x5CE7E026)
		{
			m_cGB = new GeometryBuilderBlock();
			m_GMDCLink = TGIEntry.Empty;
			// A new block starts with enabled and mesh type both set to 1 and mesh index set to 0.
			m_enabled = 1;
			m_meshType = 1;
			m_meshIndex = 0;
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="br"></param>			
		public override void Load(BinaryReader br)
		{
			base.Load (br);
			m_cGB.Load(br);

			// The link is stored in the stream as group, instance and type. TGIEntry.Create takes
			// type first, which is why the arguments are reordered below.
			uint g = br.ReadUInt32();
			uint i = br.ReadUInt32();
			uint t = br.ReadUInt32();

			m_GMDCLink = TGIEntry.Create(t, g, i, 0);
			// The mesh type byte comes before the enabled byte in the stream, the reverse of the
			// order the fields are declared in.
			m_meshType = br.ReadByte();
			m_enabled = br.ReadByte();
			m_meshIndex = br.ReadUInt32();
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="bw"></param>
		public override void Save(BinaryWriter bw)
		{
			base.Save (bw);
			m_cGB.Save(bw);
			// Writes group, instance and type in the same order Load reads them. The link's
			// resource id is not written.
			bw.Write(m_GMDCLink.GroupID);
			bw.Write(m_GMDCLink.InstanceID);
			bw.Write(m_GMDCLink.TypeID);
			bw.Write(m_meshType);
			bw.Write(m_enabled);
			bw.Write(m_meshIndex);
		}
	}
}
