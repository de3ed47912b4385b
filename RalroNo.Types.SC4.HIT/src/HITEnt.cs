/*
 * Holds one entry as two unsigned 32-bit values. Load returns a new instance read in the order
 * Unk1 then Unk2, and Save writes the given entry in that same order.
 */
namespace RalroNo.Types.SC4
{
	public class HITEnt
	{
		public uint Unk1;
		public uint Unk2;

		internal HIT m_owner;


		public HITEnt()
		{
			Unk1 = 0;
			Unk2 = 0;
		}


		public HITEnt Load(System.IO.BinaryReader br)
		{
			HITEnt ent = new HITEnt();
			ent.Unk1 = br.ReadUInt32();
			ent.Unk2 = br.ReadUInt32();
			return ent;
		}


		public void Save(System.IO.BinaryWriter bw, HITEnt ent)
		{
			bw.Write(ent.Unk1);
			bw.Write(ent.Unk2);
		}
	}
}
