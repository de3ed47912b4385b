/*
 * Holds seven floats and reads or writes them, u1 to u7, as 28 consecutive bytes, four per value.
 * BinaryReader and BinaryWriter use little-endian order, so the layout does not depend on the
 * machine. Load and Save use the same order, so a value saved and then loaded comes back
 * unchanged.
 */
using System.IO;

namespace RalroNo.Types.TS2
{
	public struct SevenFloat
	{
		#region Member Variables
		private float u1;
		private float u2;
		private float u3;
		private float u4;
		private float u5;
		private float u6;
		private float u7;
		#endregion

		#region Properties
		public float U1
		{
			get
			{
				return u1;
			}
			set
			{
				u1 = value;
			}
		}

		public float U2
		{
			get
			{
				return u2;
			}
			set
			{
				u2 = value;
			}
		}

		public float U3
		{
			get
			{
				return u3;
			}
			set
			{
				u3 = value;
			}
		}

		public float U4
		{
			get
			{
				return u4;
			}
			set
			{
				u4 = value;
			}
		}

		public float U5
		{
			get
			{
				return u5;
			}
			set
			{
				u5 = value;
			}
		}

		public float U6
		{
			get
			{
				return u6;
			}
			set
			{
				u6 = value;
			}
		}

		public float U7
		{
			get
			{
				return u7;
			}
			set
			{
				u7 = value;
			}
		}

		public static SevenFloat Blank
		{
			get
			{
				// Every field of this Blank is 0.0f, the default of a new struct.
				return new SevenFloat();
			}
		}
		#endregion

		#region Constructors / Destructors		
		#endregion

		#region Public Methods
		#endregion

		#region Private Methods
		#endregion

		#region Import Export Methods

		/// <summary>
		/// This reads exactly 28 bytes; if fewer remain, BinaryReader throws EndOfStreamException,
		/// and the fields read before that point keep their new values.
		/// </summary>
		internal void Load(System.IO.BinaryReader br)
		{
			u1 = br.ReadSingle();
			u2 = br.ReadSingle();
			u3 = br.ReadSingle();
			u4 = br.ReadSingle();
			u5 = br.ReadSingle();
			u6 = br.ReadSingle();
			u7 = br.ReadSingle();
		}

		internal void Save(System.IO.BinaryWriter bw)
		{
			bw.Write(u1);
			bw.Write(u2);
			bw.Write(u3);
			bw.Write(u4);
			bw.Write(u5);
			bw.Write(u6);
			bw.Write(u7);
		}
		#endregion
	}
}
