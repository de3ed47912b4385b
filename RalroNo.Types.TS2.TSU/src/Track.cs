/*
 * Holds a pair of 32-bit integers, an instance ID and then a resource ID, 8 bytes on disk, loaded
 * and saved in that same order.
 */
using System.IO;

namespace RalroNo.Types.TS2
{
	public class Track
	{
		public Track()
		{
			// clear all the public values out to 0 or null
			m_instanceid = 0;
			m_resourceid = 0;
		}

		public int m_instanceid;
		public int m_resourceid;

		public int InstanceID
		{
			get { return m_instanceid; }
			set { m_instanceid = value; }
		}

		public int ResourceID
		{
			get { return m_resourceid; }
			set { m_resourceid = value; }
		}

		internal void Load(BinaryReader br)
		{
			// The field order here must match Save.
			m_instanceid = br.ReadInt32();
			m_resourceid = br.ReadInt32();
		}

		internal void Save(BinaryWriter bw)
		{
			// 2 integers
			bw.Write(m_instanceid);
			bw.Write(m_resourceid);
		}
	}
}
