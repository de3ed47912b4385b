/*
 * Holds four length-prefixed strings and reads or writes them in order, each as a 32-bit length
 * followed by that many characters.
 */
using System.IO;

namespace RalroNo.Types.TS2
{
    public class FACEEntry
	{
		#region Fields


        /// <summary>
        /// Each LenN holds the length last read or written; Save overwrites it from StrN, so a
        /// value set through LenN alone never reaches the output.
        /// </summary>
        private int m_Len1;
        private string m_Str1;
        private int m_Len2;
        private string m_Str2;
        private int m_Len3;
        private string m_Str3;
        private int m_Len4;
        private string m_Str4;

		#endregion Fields

		#region  Constructors

        public FACEEntry()
		{
            m_Len1 = 0;
            m_Str1 = "";
            m_Len2 = 0;
            m_Str2 = "";
            m_Len3 = 0;
            m_Str3 = "";
            m_Len4 = 0;
            m_Str4 = "";
		}

		#endregion

		#region Properties
        public int Len1
        {
            get { return m_Len1; }
            set { m_Len1 = value; }
        }
        public string Str1
        {
            get { return m_Str1; }
            set { m_Str1 = value; }
        }
        public int Len2
        {
            get { return m_Len2; }
            set { m_Len2 = value; }
        }
        public string Str2
        {
            get { return m_Str2; }
            set { m_Str2 = value; }
        }
        public int Len3
        {
            get { return m_Len3; }
            set { m_Len3 = value; }
        }
        public string Str3
        {
            get { return m_Str3; }
            set { m_Str3 = value; }
        }
        public int Len4
        {
            get { return m_Len4; }
            set { m_Len4 = value; }
        }
        public string Str4
        {
            get { return m_Str4; }
            set { m_Str4 = value; }
        }
		#endregion Properties

		#region Methods
		/// <summary>
		/// Reads each length, then that many characters with ReadChar, appending them to the
		/// current string. On a new entry the strings start empty, so they end up equal to the
		/// stored text. A length of zero or less reads nothing for that string.
		/// </summary>
		internal void Load(BinaryReader br)
		{

            this.m_Len1 = br.ReadInt32();
            for (int i = 0; i < this.m_Len1; i++)
                this.m_Str1 += br.ReadChar();
            this.m_Len2 = br.ReadInt32();
            for (int i = 0; i < this.m_Len2; i++)
                this.m_Str2 += br.ReadChar();
            this.m_Len3 = br.ReadInt32();
            for (int i = 0; i < this.m_Len3; i++)
                this.m_Str3 += br.ReadChar();
            this.m_Len4 = br.ReadInt32();
            for (int i = 0; i < this.m_Len4; i++)
                this.m_Str4 += br.ReadChar();            
        }

		/// <summary>
		/// Writes each string's Length as the prefix and its ASCII bytes after it; an empty string
		/// writes only the four-byte zero. Example: Str1 "ab" gives 02 00 00 00 61 62, and Len1
		/// becomes 2.
		/// </summary>
		internal void Save(BinaryWriter bw)
		{
            this.m_Len1 = this.m_Str1.Length;
            bw.Write(this.m_Len1);
            if (this.m_Len1 != 0)
                bw.Write(System.Text.Encoding.ASCII.GetBytes(this.m_Str1));

            this.m_Len2 = this.m_Str2.Length;
            bw.Write(this.m_Len2);
            if (this.m_Len2 != 0)
                bw.Write(System.Text.Encoding.ASCII.GetBytes(m_Str2));
            
            this.m_Len3 = this.m_Str3.Length;
            bw.Write(this.m_Len3);
            if (this.m_Len3 != 0)
                bw.Write(System.Text.Encoding.ASCII.GetBytes(this.m_Str3));

            this.m_Len4 = this.m_Str4.Length;
            bw.Write(this.m_Len4);
            if (this.m_Len4 != 0)
                bw.Write(System.Text.Encoding.ASCII.GetBytes(this.m_Str4));
        }

		#endregion Methods
	}
}
