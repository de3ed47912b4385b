/*
 * Contract for a block that reads and writes itself through binary streams.
 */
using System.IO;

namespace RalroNo.Types.TS2.WorldDB
{
	public interface IWDBBlock
	{
		void Load(BinaryReader br);
		void Save(BinaryWriter bw);
	}
}
