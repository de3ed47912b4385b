/*
 * Reads and writes a fixed-size block: the base WDBBlock data followed by six unsigned 32-bit
 * values (24 bytes), with Width and Height fourth and fifth.
 */
using System.IO;
using System.ComponentModel;

namespace RalroNo.Types.TS2.WorldDB
{
	#region WDB
	/// <summary>
	/// Description of WDB.
	/// </summary>
	public class WorldDBBlock : WDBBlock, IWDBBlock
	{
		private uint m_wdbUnk1;
		private uint m_wdbUnk2;
		private uint m_wdbUnk3;
		private uint m_wdbWidth;
		private uint m_wdbHeight;
		private uint m_wdbUnk4;
		
		public WorldDBBlock() : base(0x49FF7D76)
		{
			m_wdbUnk1 = 0;
			m_wdbUnk2 = 0;
			m_wdbUnk3 = 0;
			m_wdbWidth = 0;
			m_wdbHeight = 0;
			m_wdbUnk4 = 0;
		}
		
		public uint Unk1
		{
			get { return m_wdbUnk1; }
			set { m_wdbUnk1 = value; }
		}
		
		public uint Unk2
		{
			get { return m_wdbUnk2; }
			set { m_wdbUnk2 = value; }
		}
		
		public uint Unk3
		{
			get { return m_wdbUnk3; }
			set { m_wdbUnk3 = value; }
		}
		
		public uint Width
		{
			get { return m_wdbWidth; }
			set { m_wdbWidth = value; }
		}
		
		public uint Height
		{
			get { return m_wdbHeight; }
			set { m_wdbHeight = value; }
		}
		
		public uint Unk4
		{
			get { return m_wdbUnk4; }
			set { m_wdbUnk4 = value; }
		}
		
		/// <summary>
		/// Reads in declaration order right after the base data, and Save writes the same order.
		/// Moving a field in one method shifts every later offset unless the other method moves it
		/// too.
		/// </summary>
		public override void Load(BinaryReader br)
		{
			base.Load(br);
			m_wdbUnk1 = br.ReadUInt32();
			m_wdbUnk2 = br.ReadUInt32();
			m_wdbUnk3 = br.ReadUInt32();
			m_wdbWidth = br.ReadUInt32();
			m_wdbHeight = br.ReadUInt32();
			m_wdbUnk4 = br.ReadUInt32();
		}
		
		public override void Save(BinaryWriter bw)
		{
			base.Save(bw);
			bw.Write(m_wdbUnk1);
			bw.Write(m_wdbUnk2);
			bw.Write(m_wdbUnk3);
			bw.Write(m_wdbWidth);
			bw.Write(m_wdbHeight);
			bw.Write(m_wdbUnk4);
		}
	}

	#endregion
}
