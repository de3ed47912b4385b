/*
 * Holds three floats and moves them to and from a binary stream, with Load and Save sharing one
 * fixed order so a saved value reads back unchanged.
 */
using System.IO;

namespace RalroNo.Types.TS2
{
	/// <summary>
	/// Three consecutive 32-bit floats, 12 bytes, in the order Float1, Float2, Float3.
	/// </summary>
	public struct ThreeFloat
	{
		#region Member Variables
		private float m_float1;
		private float m_float2;
		private float m_float3;
		#endregion

		#region Properties
		public float Float1
		{
			get
			{
				return m_float1;
			}
			set
			{
				m_float1 = value;
			}
		}

		public float Float2
		{
			get
			{
				return m_float2;
			}
			set
			{
				m_float2 = value;
			}
		}

		public float Float3
		{
			get
			{
				return m_float3;
			}
			set
			{
				m_float3 = value;
			}
		}

		/// <summary>
		/// Default struct, so all three values are 0.0.
		/// </summary>
		public static ThreeFloat Blank
		{
			get
			{
				return new ThreeFloat();
			}
		}
		#endregion

		#region Constructors / Destructors		
		#endregion

		#region Public Methods
		#endregion

		#region Private Methods
		#endregion

		#region Import Export Methods

		/// <summary>
		/// Advances the reader 12 bytes; as a struct method it fills only the variable it is called
		/// on, not the source of a copy.
		/// </summary>
		internal void Load(System.IO.BinaryReader br)
		{
			m_float1 = br.ReadSingle();
			m_float2 = br.ReadSingle();
			m_float3 = br.ReadSingle();
		}

		/// <summary>
		/// BinaryWriter writes each float as four little-endian bytes.
		/// </summary>
		internal void Save(System.IO.BinaryWriter bw)
		{
			bw.Write(m_float1);
			bw.Write(m_float2);
			bw.Write(m_float3);
		}
		#endregion
	}
}
