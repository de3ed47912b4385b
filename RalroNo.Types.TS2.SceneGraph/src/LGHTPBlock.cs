/*
 * A light block that is registered in RCOLClassFactory under 0xC9C81BA9, which is the id this
 * constructor passes to LGHTBlock. It adds seven floats after the shared light layout. Load and
 * Save first call the base to handle the resources, the graph node and the name. Then they read or
 * write the floats in a fixed order.
 */
#region Using Directives

using System.IO;

#endregion

namespace RalroNo.Types.TS2.SceneGraph
{
	/// <summary>
	/// 
	/// </summary>
	public class LGHTPBlock : LGHTBlock, IRCOLBlock
	{
		/// <summary>
		/// The seven float fields are stored in stream order, and only the position of each tells
		/// them apart.
		/// </summary>
		private float m_float1;
		private float m_float2;
		private float m_float3;
		private float m_float4;
		private float m_float5;
		private float m_float6;
		private float m_float7;


		/// <summary>
		/// 
		/// </summary>
		public float Float1
		{
			get { return m_float1; }
			set { m_float1 = value; }
		}

		/// <summary>
		/// 
		/// </summary>
		public float Float2
		{
			get { return m_float2; }
			set { m_float2 = value; }
		}

		/// <summary>
		/// 
		/// </summary>
		public float Float3
		{
			get { return m_float3; }
			set { m_float3 = value; }
		}

		/// <summary>
		/// 
		/// </summary>
		public float Float4
		{
			get { return m_float4; }
			set { m_float4 = value; }
		}

		/// <summary>
		/// 
		/// </summary>
		public float Float5
		{
			get { return m_float5; }
			set { m_float5 = value; }
		}

		/// <summary>
		/// 
		/// </summary>
		public float Float6
		{
			get { return m_float6; }
			set { m_float6 = value; }
		}

		/// <summary>
		/// 
		/// </summary>
		public float Float7
		{
			get { return m_float7; }
			set { m_float7 = value; }
		}


		/// <summary>
		/// 
		/// </summary>
		public LGHTPBlock() : base(0xC9C81BA9)
		{
		}

		/// <summary>
		/// 
		/// </summary>		
		/// <param name="br"></param>
		public override void Load(BinaryReader br)
		{
			// The base part comes first, because the floats follow the light name in the stream.
			base.Load (br);

			// Seven floats of four bytes each add 28 bytes, 8 more than the five-float light
			// blocks. If fewer bytes remain, BinaryReader throws EndOfStreamException.
			m_float1 = br.ReadSingle();
			m_float2 = br.ReadSingle();
			m_float3 = br.ReadSingle();
			m_float4 = br.ReadSingle();
			m_float5 = br.ReadSingle();
			m_float6 = br.ReadSingle();
			m_float7 = br.ReadSingle();
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="bw"></param>
		public override void Save(BinaryWriter bw)
		{
			base.Save (bw);

			// The order matches Load exactly, so a loaded block saves back the same float values
			// in the same slots.
			bw.Write(m_float1);
			bw.Write(m_float2);
			bw.Write(m_float3);
			bw.Write(m_float4);
			bw.Write(m_float5);
			bw.Write(m_float6);
			bw.Write(m_float7);
		}

	}
}
