/*
 * Holds one record: an int index, a uint TokenID and five ushort values, each behind a plain
 * get/set property with no checks. Blank builds a new Token with Index -1 and every other field 0.
 */
using System;
using System.Windows.Forms;

namespace RalroNo.Plugins.TS2.Charred
{
	public class Token
	{
		private int m_index;

		private uint m_tokenID;

		private ushort m_value;

		private ushort m_completed;

		private ushort m_unk1;

		private ushort m_unk2;

		private ushort m_unk3;

		public int Index { get { return this.m_index; } set { this.m_index = value; } }

		public uint TokenID { get { return this.m_tokenID; } set { this.m_tokenID = value; } }

		public ushort Value { get { return this.m_value; } set { this.m_value = value; } }

		public ushort Completed { get { return this.m_completed; } set { this.m_completed = value; } }

		public ushort Unk1 { get { return this.m_unk1; } set { this.m_unk1 = value; } }

		public ushort Unk2 { get { return this.m_unk2; } set { this.m_unk2 = value; } }

		public ushort Unk3 { get { return this.m_unk3; } set { this.m_unk3 = value; } }

		/// <summary>
		/// Returns a fresh object on every read, so changing one result never affects another. Only
		/// Index differs from the defaults.
		/// </summary>
		public static Token Blank { 
			get {
				Token token = new Token();
				token.m_index = -1;
				token.m_tokenID = 0;
				token.m_value = 0;
				token.m_completed = 0;
				token.m_unk1 = 0;
				token.m_unk2 = 0;
				token.m_unk3 = 0;
				return token;
			}
		}
	}
}
