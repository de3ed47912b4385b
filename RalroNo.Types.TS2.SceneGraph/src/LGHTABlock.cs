/*
 * A light block that is registered in RCOLClassFactory under 0xC9C81B9B, the same id this
 * constructor passes to LGHTBlock. It keeps the shared light layout from LGHTBlock and adds five
 * floats. Load and Save first handle the base fields, then the floats, in the same fixed order.
 */
#region Using Directives

using System.IO;

#endregion

namespace RalroNo.Types.TS2.SceneGraph
{
	/// <summary>
	/// 
	/// </summary>
	public class LGHTABlock : LGHTBlock, IRCOLBlock
	{
		private float m_float1;
		private float m_float2;
		private float m_float3;
		private float m_float4;
		private float m_float5;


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
		public LGHTABlock() : base(0xC9C81B9B)
		{
		}

		/// <summary>
		/// 
		/// </summary>		
		/// <param name="br"></param>
		public override void Load(BinaryReader br)
		{
			// The base part comes first, so the five floats sit after the light name in the
			// stream.
			base.Load (br);

			// Each float is four bytes, so this block adds 5 × 4 = 20 bytes after the base data.
			m_float1 = br.ReadSingle();
			m_float2 = br.ReadSingle();
			m_float3 = br.ReadSingle();
			m_float4 = br.ReadSingle();
			m_float5 = br.ReadSingle();
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="bw"></param>
		public override void Save(BinaryWriter bw)
		{
			base.Save (bw);

			// Save must use the same float order as Load, or the values will change places on a
			// round trip.
			bw.Write(m_float1);
			bw.Write(m_float2);
			bw.Write(m_float3);
			bw.Write(m_float4);
			bw.Write(m_float5);
		}

	}
}
