/*
 * Reads and writes one entry from a reader or writer owned by the caller, with the field order set
 * by a version number. Versions 1 and 4 are handled. For any other version, Load and Save do
 * nothing and leave the stream where it was. Load and Save list the fields in the same order, so a
 * value read under one version is written back to the same byte position under that version.
 */
using System.IO;
using RalroNo.DBPF;
using RalroNo.DBPF.IO;

namespace RalroNo.Types.TS2
{
	public class TSU8Entry
	{
		private int m_iunk1;
		private int m_iunk2;
		private int m_iunk3;
		private int m_iunk4;
		private float m_funk1;
		private float m_funk2;
		private float m_funk3;
		private float m_funk4;
		private float m_funk5;
		private float m_funk6;
		private float m_funk7;
		private float m_funk8;
		private byte m_bunk1;
		private byte m_bunk2;
		private byte m_bunk3;
		private short m_wunk1;

		public TSU8Entry()
		{
			this.m_iunk1 = 0;
			this.m_iunk2 = 0;
			this.m_iunk3 = 0;
			this.m_iunk4 = 0;

			this.m_funk1 = 0;
			this.m_funk7 = 0;
			this.m_funk8 = 0;
			this.m_funk2 = 0;
			this.m_funk3 = 0;
			this.m_funk4 = 0;
			this.m_funk5 = 0;
			this.m_funk6 = 0;

			this.m_bunk1 = 0;
			this.m_bunk2 = 0;
			this.m_bunk3 = 0;
			this.m_wunk1 = 0;
		}

		public int IUnk1
		{
			get
			{
				return this.m_iunk1;
			}
			set
			{
				this.m_iunk1 = value;
			}
		}

		public int IUnk2
		{
			get
			{
				return this.m_iunk2;
			}
			set
			{
				this.m_iunk2 = value;
			}
		}

		public int IUnk3
		{
			get
			{
				return this.m_iunk3;
			}
			set
			{
				this.m_iunk3 = value;
			}
		}

		public int IUnk4
		{
			get
			{
				return this.m_iunk4;
			}
			set
			{
				this.m_iunk4 = value;
			}
		}

		public float FUnk1
		{
			get
			{
				return this.m_funk1;
			}
			set
			{
				this.m_funk1 = value;
			}
		}

		public float FUnk2
		{
			get
			{
				return this.m_funk2;
			}
			set
			{
				this.m_funk2 = value;
			}
		}

		public float FUnk3
		{
			get
			{
				return this.m_funk3;
			}
			set
			{
				this.m_funk3 = value;
			}
		}

		public float FUnk4
		{
			get
			{
				return this.m_funk4;
			}
			set
			{
				this.m_funk4 = value;
			}
		}

		public float FUnk5
		{
			get
			{
				return this.m_funk5;
			}
			set
			{
				this.m_funk5 = value;
			}
		}

		public float FUnk6
		{
			get
			{
				return this.m_funk6;
			}
			set
			{
				this.m_funk6 = value;
			}
		}

		public float FUnk7
		{
			get
			{
				return this.m_funk7;
			}
			set
			{
				this.m_funk7 = value;
			}
		}

		public float FUnk8
		{
			get
			{
				return this.m_funk8;
			}
			set
			{
				this.m_funk8 = value;
			}
		}

		public byte BUnk1
		{
			get
			{
				return this.m_bunk1;
			}
			set
			{
				this.m_bunk1 = value;
			}
		}

		public byte BUnk2
		{
			get
			{
				return this.m_bunk2;
			}
			set
			{
				this.m_bunk2 = value;
			}
		}

		public byte BUnk3
		{
			get
			{
				return this.m_bunk3;
			}
			set
			{
				this.m_bunk3 = value;
			}
		}

		public short WUnk1
		{
			get
			{
				return this.m_wunk1;
			}
			set
			{
				this.m_wunk1 = value;
			}
		}



		/// <summary>
		/// Version 1 takes 47 bytes: a byte, eight floats (32), three ints (12) and a short.
		/// Version 4 takes 43 bytes: three bytes, five ints... rather four ints (16) and six floats
		/// (24), interleaved as listed. The caller must pass the version that matches the stream,
		/// because a wrong version reads the right number of bytes into the wrong fields, or reads
		/// nothing.
		/// </summary>
		internal void Load(BinaryReader br, int version)
		{
			// Version 1 does not touch BUnk2, BUnk3 or IUnk4, so these keep their earlier values
			// (zero from the constructor) and are not written back under version 1.
			if (version == 1)
			{
				m_bunk1 = br.ReadByte();
				m_funk1 = br.ReadSingle();
				m_funk2 = br.ReadSingle();
				m_funk3 = br.ReadSingle();
				m_funk4 = br.ReadSingle();
				m_funk5 = br.ReadSingle();
				m_funk6 = br.ReadSingle();
				m_funk7 = br.ReadSingle();
				m_funk8 = br.ReadSingle();
				m_iunk1 = br.ReadInt32();
				m_iunk2 = br.ReadInt32();
				m_iunk3 = br.ReadInt32();
				m_wunk1 = br.ReadInt16();
			}
			// Version 4 does not touch FUnk7, FUnk8 or WUnk1, so these keep their earlier values
			// and are not written under version 4.
			if (version == 4)
			{
				m_bunk1 = br.ReadByte();
				m_iunk1 = br.ReadInt32();
				m_bunk2 = br.ReadByte();
				m_funk1 = br.ReadSingle();
				m_iunk2 = br.ReadInt32();
				m_bunk3 = br.ReadByte();
				m_funk2 = br.ReadSingle();
				m_funk3 = br.ReadSingle();
				m_funk4 = br.ReadSingle();
				m_funk5 = br.ReadSingle();
				m_funk6 = br.ReadSingle();
				m_iunk3 = br.ReadInt32();
				m_iunk4 = br.ReadInt32();
			}
		}

		/// <summary>
		/// The field order must stay in step with Load for each version. If the two drift apart, a
		/// saved entry reads back into shifted fields, and every entry after it in the same stream
		/// is misaligned as well.
		/// </summary>
		internal void Save(BinaryWriter bw, int version)
		{
			if (version == 1)
			{
				bw.Write(m_bunk1);
				bw.Write(m_funk1);
				bw.Write(m_funk2);
				bw.Write(m_funk3);
				bw.Write(m_funk4);
				bw.Write(m_funk5);
				bw.Write(m_funk6);
				bw.Write(m_funk7);
				bw.Write(m_funk8);
				bw.Write(m_iunk1);
				bw.Write(m_iunk2);
				bw.Write(m_iunk3);
				bw.Write(m_wunk1);
			}
			if (version == 4)
			{
				bw.Write(m_bunk1);
				bw.Write(m_iunk1);
				bw.Write(m_bunk2);
				bw.Write(m_funk1);
				bw.Write(m_iunk2);
				bw.Write(m_bunk3);
				bw.Write(m_funk2);
				bw.Write(m_funk3);
				bw.Write(m_funk4);
				bw.Write(m_funk5);
				bw.Write(m_funk6);
				bw.Write(m_iunk3);
				bw.Write(m_iunk4);
			}
		}
	}
}
