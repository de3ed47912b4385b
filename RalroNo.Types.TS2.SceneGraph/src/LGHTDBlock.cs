/*
 * A light block that is registered in RCOLFactory under 0xC9C81BA3, the same id its constructor
 * passes to LGHTBlock. It stores five floats after the shared light layout. Load and Save each
 * handle the base part first and then the floats, in the same order, so a loaded block writes back
 * the same float values.
 */
#region Using Directives

using System.IO;

#endregion

namespace RalroNo.Types.TS2.SceneGraph
{
	/// <summary>
	/// 
	/// </summary>
	public class LGHTDBlock : LGHTBlock, IRCOLBlock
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
		public LGHTDBlock() : base(0xC9C81BA3)
		{
		}

		/// <summary>
		/// 
		/// </summary>		
		/// <param name="br"></param>
		public override void Load(BinaryReader br)
		{
			// The base must be read first, because the five floats follow the light name in the
			// stream.
			base.Load (br);

			// The five single-precision reads take 20 bytes. A stream that ends early makes
			// BinaryReader throw EndOfStreamException here.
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

			// Uses the same order as Load, so Float1 through Float5 come back in the same slots
			// after a round trip.
			bw.Write(m_float1);
			bw.Write(m_float2);
			bw.Write(m_float3);
			bw.Write(m_float4);
			bw.Write(m_float5);
		}

	}
}
