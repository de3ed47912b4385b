/*
 * Holds one goal as a numeric GUID and a display name, which LifetimeGoal fills from XML and
 * writes back; both start as zero and an empty string.
 */
using RalroNo.DBPF.IO;

namespace RalroNo.Types.TS2
{
	/// <summary>
	/// Summary description for Goal.
	/// </summary>
	public class Goal
	{
		public Goal()
		{
			m_GUID = 0x00000000;
			m_Name = "";
			}
		
		private uint m_GUID;
		private string m_Name;
		
		public uint GUID
		{
			get
			{
				return m_GUID;
				}
			set
			{
				m_GUID = value;
				}
			}
		
		public string Name
		{
			get
			{
				return m_Name;
				}
			set
			{
				m_Name = value;
				}
			}
		
		}
}
