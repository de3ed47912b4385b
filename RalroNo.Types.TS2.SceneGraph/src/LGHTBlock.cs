/*
 * Abstract base for the light blocks. It reads and writes the layout they share: the RCOLBlock
 * header, two SGResourceBlocks, an ObjectGraphNodeBlock and a light name, with a class-name string
 * and two 32-bit values before each of the three sub-blocks. Each subclass passes its own block id
 * to the constructor. After calling base Load or Save, a subclass reads or writes its own floats.
 */
#region Using Directives

using System.IO;

#endregion

namespace RalroNo.Types.TS2.SceneGraph
{
	/// <summary>
	/// 
	/// </summary>
	public abstract class LGHTBlock : RCOLBlock, IRCOLBlock
	{
		private SGResourceBlock m_sgRes1;
		private SGResourceBlock m_sgRes2;
		private ObjectGraphNodeBlock m_ognBlock;
		private string m_lghtName;

		/// <summary>
		/// 
		/// </summary>
		public SGResourceBlock SGRes1
		{
			get
			{
				return m_sgRes1;
			}
			set
			{
				m_sgRes1 = value;
			}
		}

		/// <summary>
		/// 
		/// </summary>
		public SGResourceBlock SGRes2
		{
			get
			{
				return m_sgRes2;
			}
			set
			{
				m_sgRes2 = value;
			}
		}

		/// <summary>
		/// 
		/// </summary>
		public ObjectGraphNodeBlock OGNode
		{
			get
			{
				return m_ognBlock;
			}
			set
			{
				m_ognBlock = value;
			}
		}

		/// <summary>
		/// 
		/// </summary>
		public string LightName
		{
			get { return m_lghtName; }
			set { m_lghtName = value; }
		}


		/// <summary>
		/// 
		/// </summary>
		/// <param name="blockid"></param>
		public LGHTBlock(uint blockid) : base(blockid)
		{
			// The sub-blocks are created here so that Load can fill them in place, and so a block
			// that was never loaded can still be saved.
			m_sgRes1 = new SGResourceBlock();
			m_sgRes2 = new SGResourceBlock();
			m_ognBlock = new ObjectGraphNodeBlock();
		}


		/// <summary>
		/// 
		/// </summary>
		/// <param name="br"></param>
		public override void Load(BinaryReader br)
		{
			base.Load (br);

			// 1
			br.ReadString();
			// The header before each sub-block (a string, an index and a type id) is read and then
			// discarded. Save writes fixed values in its place, so whatever was read here is not
			// kept on a round trip.
			br.ReadUInt32(); // index
			br.ReadUInt32(); // typeID
		
			m_sgRes1.Load(br);

			// 2
			br.ReadString();
			br.ReadUInt32(); // index
			br.ReadUInt32(); // typeID
		
			m_sgRes2.Load(br);

			// 3
			br.ReadString();
			br.ReadUInt32(); // index
			br.ReadUInt32(); // typeID
		
			// The object graph node reads its own version from its header. Whether it then reads a
			// name string depends on that version, so the light name's position depends on it too.
			m_ognBlock.Load(br);

			m_lghtName = br.ReadString();
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="bw"></param>
		public override void Save(BinaryWriter bw)
		{
			base.Save (bw);


			// These header values are written no matter what Load found. Writing 0 and 1 as int or
			// as uint gives the same four bytes.
			bw.Write("cStandardLightBase");
			bw.Write((uint)0); // index
			bw.Write((uint)11); // typeid

			m_sgRes1.Save(bw);

			bw.Write("cLightT");
			bw.Write((int)0); // index
			bw.Write((int)1); // typeid

			m_sgRes2.Save(bw);

			bw.Write("cReferentNode");
			bw.Write((int)0); // index
			bw.Write((int)1); // typeid

			m_ognBlock.Save(bw);

			// The light name comes last in the base layout, so subclass data follows it.
			bw.Write(m_lghtName);
		}
	}
}
