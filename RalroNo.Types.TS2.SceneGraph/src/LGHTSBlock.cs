/*
 * A light block that is registered in RCOLClassFactory under 0xC9C81BAD, the same id its
 * constructor passes to LGHTBlock. It carries nine floats after the shared light layout, the most
 * of the light blocks shown here. Load and Save first call the base to handle the header, the two
 * resources, the graph node and the name, then read or write the nine floats in one fixed order.
 */
#region Using Directives

using System.IO;

#endregion

namespace RalroNo.Types.TS2.SceneGraph
{
	/// <summary>
	/// 
	/// </summary>
	public class LGHTSBlock : LGHTBlock, IRCOLBlock
	{
		/// <summary>
		/// The nine float fields are known only by their position in the stream. Float1 is the
		/// first value after the light name and Float9 is the last.
		/// </summary>
		private float m_float1;
		private float m_float2;
		private float m_float3;
		private float m_float4;
		private float m_float5;
		private float m_float6;
		private float m_float7;
		private float m_float8;
		private float m_float9;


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
		public float Float8
		{
			get { return m_float8; }
			set { m_float8 = value; }
		}

		/// <summary>
		/// 
		/// </summary>
		public float Float9
		{
			get { return m_float9; }
			set { m_float9 = value; }
		}


		/// <summary>
		/// 
		/// </summary>
		public LGHTSBlock() : base(0xC9C81BAD)
		{
		}

		/// <summary>
		/// 
		/// </summary>		
		/// <param name="br"></param>
		public override void Load(BinaryReader br)
		{
			// Calling base.Load first places the reader just past the light name, which is where
			// these floats begin.
			base.Load (br);

			// The nine floats of four bytes each take 36 bytes. If the stream ends before all of
			// them are read, BinaryReader throws EndOfStreamException and the remaining fields
			// keep their earlier values.
			m_float1 = br.ReadSingle();
			m_float2 = br.ReadSingle();
			m_float3 = br.ReadSingle();
			m_float4 = br.ReadSingle();
			m_float5 = br.ReadSingle();
			m_float6 = br.ReadSingle();
			m_float7 = br.ReadSingle();
			m_float8 = br.ReadSingle();
			m_float9 = br.ReadSingle();
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="bw"></param>
		public override void Save(BinaryWriter bw)
		{
			base.Save (bw);

			// The write order matches Load, so each float goes back to the same position it was
			// read from.
			bw.Write(m_float1);
			bw.Write(m_float2);
			bw.Write(m_float3);
			bw.Write(m_float4);
			bw.Write(m_float5);
			bw.Write(m_float6);
			bw.Write(m_float7);
			bw.Write(m_float8);
			bw.Write(m_float9);
		}

	}
}
