/*
 * WDBBlock subtype that passes its own type constant to the base and adds no data of its own: Load
 * and Save only run the base code.
 */
using System.IO;
using RalroNo.DBPF;

namespace RalroNo.Types.TS2.WorldDB
{
	public class LocomotableBlock : WDBBlock, IWDBBlock
	{
		#region Constructor
		// internally known raw data
		public LocomotableBlock() : base(0xFD4F2EC7)
		{
		}
		#endregion

		#region IWDBBlock Methods
		public override void Load(BinaryReader br)
		{
			base.Load (br);
		}

		public override void Save(BinaryWriter bw)
		{
			base.Save(bw);
		}
		#endregion
	}
}
