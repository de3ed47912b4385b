/*
 * Wraps one float that Load reads and Save writes as four bytes, so each entry takes exactly four
 * bytes in the stream.
 */
using System.IO;

namespace RalroNo.Types.TS2
{
	public class LOTEntry
	{
		#region Attributes

		private float m_Value;

		#endregion

		#region Method

		public LOTEntry()
		{
			this.m_Value = 0;
		}

		#endregion

		#region Properties

		public float Value
		{
			get { return this.m_Value; }
			set { this.m_Value = value; }
		}

		#endregion

		#region Internal Stuff

		internal void Load(BinaryReader br)
		{
            this.m_Value = br.ReadSingle();
		}
		
		internal void Save(BinaryWriter bw)
		{
			bw.Write(this.m_Value);
		}
		
		#endregion
	}
}
