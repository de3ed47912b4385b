/*
 * Reads and writes a light reference node block, registered under 0x253D2018. It is made of its
 * RCOLBlock header, an embedded RenderableNodeBlock and TransformNodeBlock, a ushort, a list of
 * strings with a count in front, and then a fixed tail of a uint, three bytes, an index and two
 * more bytes. Load and Save walk this layout in the same order, so every field must keep its
 * position for a round trip to reproduce the stream.
 */
#region Using Directives
using System;
using System.IO;
#endregion

namespace RalroNo.Types.TS2.SceneGraph
{
	/// <summary>
	/// 
	/// </summary>
	public class LightRefNodeBlock : RCOLBlock, IRCOLBlock
	{
		/// <summary>
		/// The renderable node has no setter, so callers can only change its contents, never
		/// replace it.
		/// </summary>
		private RenderableNodeBlock m_cRN;
		private TransformNodeBlock m_tNode;
		private ushort m_ushort1;
		/// <summary>
		/// Load adds strings to this collection without clearing it first, so it should be empty
		/// when Load is called.
		/// </summary>
		private StringCollection m_strColl;
		private uint m_uint1;
		private uint m_index;
		private byte m_b1,m_b2,m_b3,m_b4,m_b5;


		/// <summary>
		/// 
		/// </summary>
		public RenderableNodeBlock cRenderableNode
		{
			get
			{
				return m_cRN;
			}
		}

		/// <summary>
		/// 
		/// </summary>
		public TransformNodeBlock TNode
		{
			get
			{
				return m_tNode;
			}
			set
			{
				m_tNode = value;
			}
		}

		/// <summary>
		/// 
		/// </summary>
		public ushort UShort1
		{
			get
			{
				return m_ushort1;
			}
			set
			{
				m_ushort1 = value;
			}
		}

		/// <summary>
		/// 
		/// </summary>
		public StringCollection StrColl
		{
			get
			{
				return m_strColl;
			}
			set
			{
				m_strColl = value;
			}
		}

		/// <summary>
		/// 
		/// </summary>
		public uint UInt1
		{
			get
			{
				return m_uint1;
			}
			set
			{
				m_uint1 = value;
			}
		}


		/// <summary>
		/// 
		/// </summary>
		public byte B1
		{
			get
			{
				return m_b1;
			}
			set
			{
				m_b1 = value;
			}
		}

		/// <summary>
		/// 
		/// </summary>
		public byte B2
		{
			get
			{
				return m_b2;
			}
			set
			{
				m_b2 = value;
			}
		}

		/// <summary>
		/// 
		/// </summary>
		public byte B3
		{
			get
			{
				return m_b3;
			}
			set
			{
				m_b3 = value;
			}
		}

		/// <summary>
		/// 
		/// </summary>
		public uint Index
		{
			get
			{
				return m_index;
			}
			set
			{
				m_index = value;
			}
		}

		/// <summary>
		/// 
		/// </summary>
		public byte B4
		{
			get
			{
				return m_b4;
			}
			set
			{
				m_b4 = value;
			}
		}

		/// <summary>
		/// 
		/// </summary>
		public byte B5
		{
			get
			{
				return m_b5;
			}
			set
			{
				m_b5 = value;
			}
		}


		/// <summary>
		/// 
		/// </summary>
		public LightRefNodeBlock() : base(0x253D2018)
		{
			m_cRN = new RenderableNodeBlock();
			m_tNode = new TransformNodeBlock();
			m_ushort1 = 0;
			m_strColl = new StringCollection();
			m_uint1 = 0;
			m_b1 = m_b2 = m_b3 = m_b4 = m_b5 = 0;
			m_index = 0;
		}


		/// <summary>
		/// 
		/// </summary>
		/// <param name="br"></param>
		public override void Load(BinaryReader br)
		{
			base.Load(br);
			// The two embedded nodes are read in place, renderable first and then transform,
			// directly after this block's own header.
			m_cRN.Load(br);
			m_tNode.Load(br);
			m_ushort1 = br.ReadUInt16();
			// The count is read as a uint and then one length-prefixed string is read per entry. A
			// count of 0 reads no strings.
			uint count = br.ReadUInt32();
			
			for (uint i=0; i<count; i++)
			{
				string s = br.ReadString();
				m_strColl.Add(s);
			}
			
			// The tail after the strings is 4 + 3 + 4 + 2 = 13 bytes: a uint, three bytes, the
			// index, and two bytes.
			m_uint1 = br.ReadUInt32();
			m_b1 = br.ReadByte();
			m_b2 = br.ReadByte();
			m_b3 = br.ReadByte();
			m_index = br.ReadUInt32();
			m_b4 = br.ReadByte();
			m_b5 = br.ReadByte();
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="bw"></param>
		public override void Save(BinaryWriter bw)
		{
			base.Save (bw);
			m_cRN.Save(bw);
			m_tNode.Save(bw);
			bw.Write(m_ushort1);
			// Count is an int, but it is written in the same four bytes that Load reads as a uint.
			bw.Write(m_strColl.Count);

			foreach (string s in m_strColl) bw.Write(s);

			bw.Write(m_uint1);
			bw.Write(m_b1);
			bw.Write(m_b2);
			bw.Write(m_b3);
			bw.Write(m_index);
			bw.Write(m_b4);
			bw.Write(m_b5);
		}
	}
}
