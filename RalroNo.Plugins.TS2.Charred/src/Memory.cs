/*
 * Holds one record of fourteen values: an int index, two uint values (TokenID and SubjectGUID) and
 * eleven ushort values, each behind a plain get/set property that does no checking. Blank builds a
 * fresh instance with Index -1 and every other field 0. MemoryCollection.RemoveAt writes one of
 * these into the slot it frees at the end of its array.
 */
using System;
using System.Windows.Forms;

namespace RalroNo.Plugins.TS2.Charred
{
	public class Memory
	{
		/// <summary>
		/// Blank sets this to -1. MemoryCollection neither reads nor updates it, so it does not
		/// follow an item's position in the collection.
		/// </summary>
		private int m_index;

		private uint m_tokenID;

		private ushort m_display;

		private ushort m_unk1;

		private ushort m_unk2;

		private ushort m_unk3;

		private ushort m_ownerIID;

		private uint m_subjectGUID;

		private ushort m_unk4;

		private ushort m_unk5;

		private ushort m_unk6;

		private ushort m_unk7;

		private ushort m_unk8;

		private ushort m_subjectIID;

		public int Index { get { return this.m_index; } set { this.m_index = value; } }

		public uint TokenID { get { return this.m_tokenID; } set { this.m_tokenID = value; } }

		public ushort DisplayCode { get { return this.m_display; } set { this.m_display = value; } }

		public ushort Unk1 { get { return this.m_unk1; } set { this.m_unk1 = value; } }

		public ushort Unk2 { get { return this.m_unk2; } set { this.m_unk2 = value; } }

		public ushort Unk3 { get { return this.m_unk3; } set { this.m_unk3 = value; } }

		public ushort OwnerIID { get { return this.m_ownerIID; } set { this.m_ownerIID = value; } }

		public uint SubjectGUID { get { return this.m_subjectGUID; } set { this.m_subjectGUID = value; } }

		public ushort Unk4 { get { return this.m_unk4; } set { this.m_unk4 = value; } }

		public ushort Unk5 { get { return this.m_unk5; } set { this.m_unk5 = value; } }

		public ushort Unk6 { get { return this.m_unk6; } set { this.m_unk6 = value; } }

		public ushort Unk7 { get { return this.m_unk7; } set { this.m_unk7 = value; } }

		public ushort Unk8 { get { return this.m_unk8; } set { this.m_unk8 = value; } }

		public ushort SubjectIID { get { return this.m_subjectIID; } set { this.m_subjectIID = value; } }

		/// <summary>
		/// Each read returns a new object, so a caller can change the result without touching any
		/// other blank. The zero assignments repeat the defaults a new object already has; only
		/// Index differs from them.
		/// </summary>
		public static Memory Blank { 
			get {
				Memory memory = new Memory();
				memory.m_index = -1;
				memory.m_tokenID = 0;
				memory.m_display = 0;
				memory.m_unk1 = 0;
				memory.m_unk2 = 0;
				memory.m_unk3 = 0;
				memory.m_ownerIID = 0;
				memory.m_subjectGUID = 0;
				memory.m_unk4 = 0;
				memory.m_unk5 = 0;
				memory.m_unk6 = 0;
				memory.m_unk7 = 0;
				memory.m_unk8 = 0;
				memory.m_subjectIID = 0;
				return memory;
			}
		}
	}
}
