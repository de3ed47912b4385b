/*
 * Stores a name and a description and serializes both with BinaryReader.ReadString and
 * BinaryWriter.Write(string). Each string is prefixed with its encoded byte length as a 7-bit
 * variable-length integer, so the two can sit back to back; Save needs both strings to be
 * non-null.
 */
using System.IO;

namespace RalroNo.Types.TS2
{
	public class LOTText
	{
		#region Attributes

		private string m_Name;
		private string m_Description;

		#endregion

		#region Method

		public LOTText()
		{
			this.m_Name = "";
			this.m_Description = "";
		}

		#endregion

		#region Properties

		public string Name
		{
			get { return this.m_Name; }
			set { this.m_Name = value; }
		}

		public string Description
		{
			get { return this.m_Description; }
			set { this.m_Description = value; }
		}

		#endregion

		#region Internal Stuff

		internal void Load(BinaryReader br)
		{
            this.m_Name = br.ReadString();
            this.m_Description = br.ReadString();
		}
		
		internal void Save(BinaryWriter bw)
		{
			bw.Write(this.m_Name);
			bw.Write(this.m_Description);
		}
		
		#endregion
	}
}
