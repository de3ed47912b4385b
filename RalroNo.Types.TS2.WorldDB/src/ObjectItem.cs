/*
 * Holds one item as a pair of length-prefixed strings, a long and a short name, plus a UInt32 that
 * is read and written only when isInner is false. ObjectEntry uses the inner form and
 * ObjectBlock's section C the outer one, so Load and Save must get the same flag.
 */
using System.IO;

namespace RalroNo.Types.TS2.WorldDB
{
	public class ObjectItem
	{
		string			m_LongName;
		string			m_ShortName;
		uint			m_Unk;

		public ObjectItem()
		{
			m_LongName			= "";
			m_ShortName			= "";
			m_Unk				= 0;
		}

		public string LongName
		{
			get { return m_LongName; }
			set { m_LongName = value; }
		}

		public string ShortName
		{
			get { return m_ShortName; }
			set { m_ShortName = value; }
		}

		public uint Unk
		{
			get { return m_Unk; }
			set { m_Unk = value; }
		}

		#region Basic IoTypeHandler Methods
		// Actual Load/Save code
		internal void Load(BinaryReader br, bool isInner)
		{
			m_LongName = br.ReadString();
			m_ShortName = br.ReadString();
			if (!isInner)
				m_Unk = br.ReadUInt32();
		}

		internal void Save(BinaryWriter bw, bool isInner)
		{
			bw.Write(m_LongName);
			bw.Write(m_ShortName);
			if (!isInner)
				bw.Write(m_Unk);
		}
#endregion
	}
}
