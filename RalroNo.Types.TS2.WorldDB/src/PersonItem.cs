/*
 * Holds one person item, a length-prefixed name string followed by a Single, and reads or writes
 * those two values in that order with a BinaryReader or BinaryWriter.
 */
using System.IO;

namespace RalroNo.Types.TS2.WorldDB
{
	public class PersonItem
	{
		string m_AnimName;
		float m_FUnk;

		public PersonItem()
		{
			m_AnimName = "";
			m_FUnk = 0;
		}

		public string AnimName
		{
			get { return m_AnimName; }
			set { m_AnimName = value; }
		}

		public float FUnk
		{
			get { return m_FUnk; }
			set { m_FUnk = value; }
		}

		#region Basic IoTypeHandler Methods
		// Actual Load/Save code
		internal void Load(BinaryReader br)
		{
			m_AnimName = br.ReadString();
			m_FUnk = br.ReadSingle();
		}

		internal void Save(BinaryWriter bw)
		{
			bw.Write(m_AnimName);
			bw.Write(m_FUnk);
		}
#endregion
	}
}
