/*
 * Holds one list record of two unsigned values, two length-prefixed names and two more unsigned
 * values, read and written in that fixed order.
 */
using System.IO;

namespace RalroNo.Types.TS2
{
    public class FACEList
	{
		#region Fields

        private uint m_Unk1;
        private uint m_Unk2;
        /// <summary>
        /// StrLen1 and StrLen2 are overwritten from the name lengths on Save, so they matter only
        /// as a record of what Load read.
        /// </summary>
        private int m_StrLen1;
        private string m_Name1;
        private int m_StrLen2;
        private string m_Name2;
        private uint m_Unk3;
        private uint m_Unk4;
		#endregion Fields

		#region  Constructors

        public FACEList()
        {
            m_Unk1 = 0;
            m_Unk2 = 0;
            m_StrLen1 = 0;
            m_Name1 = "";
            m_StrLen2 = 0;
            m_Name2 = "";
            m_Unk3 = 0;
            m_Unk4 = 0;
 		}

		#endregion

		#region Properties
        public uint Unk1
        {
            get { return m_Unk1; }
            set { m_Unk1 = value; }
        }
        public uint Unk2
        {
            get { return m_Unk2; }
            set { m_Unk2 = value; }
        }
        public int StrLen1
        {
            get { return m_StrLen1; }
            set { m_StrLen1 = value; }
        }
        public string Name1
        {
            get { return m_Name1; }
            set { m_Name1 = value; }
        }
        public int StrLen2
        {
            get { return m_StrLen2; }
            set { m_StrLen2 = value; }
        }
        public string Name2
        {
            get { return m_Name2; }
            set { m_Name2 = value; }
        }
        public uint Unk3
        {
            get { return m_Unk3; }
            set { m_Unk3 = value; }
        }
        public uint Unk4
        {
            get { return m_Unk4; }
            set { m_Unk4 = value; }
        }
		#endregion Properties

		#region Methods
        /// <summary>
        /// Reads in the order Save writes. Names are built by appending ReadChar results to the
        /// current value, which is empty on a new instance. With both names empty a record takes 24
        /// bytes, six 4-byte integers.
        /// </summary>
        internal void Load(BinaryReader br)
        {
            this.m_Unk1 = br.ReadUInt32();
            this.m_Unk2 = br.ReadUInt32();
            this.m_StrLen1 = br.ReadInt32();
            for (int i = 0; i < this.m_StrLen1; i++)
                this.m_Name1 += br.ReadChar();
            this.m_StrLen2 = br.ReadInt32();
            for (int i = 0; i < this.m_StrLen2; i++)
                this.m_Name2 += br.ReadChar();
            this.m_Unk3 = br.ReadUInt32();
            this.m_Unk4 = br.ReadUInt32();

        }

        /// <summary>
        /// Each name is written as its Length and then its ASCII bytes, with nothing after an empty
        /// name. Example: Name1 "x" puts 01 00 00 00 78 between Unk2 and the second name's length.
        /// </summary>
        internal void Save(BinaryWriter bw)
        {
            bw.Write(this.m_Unk1);
            bw.Write(this.m_Unk2);

            this.m_StrLen1 = this.m_Name1.Length;
            bw.Write(this.m_StrLen1);
            if (this.m_StrLen1 != 0)
                bw.Write(System.Text.Encoding.ASCII.GetBytes(this.m_Name1));

            this.m_StrLen2 = this.m_Name2.Length;
            bw.Write(this.m_StrLen2);
            if (this.m_StrLen2 != 0)
                bw.Write(System.Text.Encoding.ASCII.GetBytes(m_Name2));

            bw.Write(this.m_Unk3);
            bw.Write(this.m_Unk4);

        }

		#endregion Methods
	}
}
