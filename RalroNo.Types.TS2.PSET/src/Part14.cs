/*
 * Holds four unsigned integers, two floats and a nested Part14aCollection, and reads or writes
 * them in one fixed binary order. The six scalars take 24 bytes (16 for the uints, 8 for the
 * floats), and the collection's own Load or Save handles everything that follows them.
 */
using System.IO;

namespace RalroNo.Types.TS2
{
	public struct Part14
	{
		#region Member Variables
		private uint u1;
		private uint u2;
		private uint u3;
		private uint u4;
		private float u5;
		private float u6;
		private Part14aCollection p14a;
		#endregion

		#region Properties

		public uint U1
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

		public uint U2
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

		public uint U3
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

		public uint U4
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

		public Part14aCollection P14a
		{
			get
			{
				return p14a;
			}
			set
			{
				p14a = value;
			}
		}

		public static Part14 Blank
		{
			get
			{
				Part14 p = new Part14();
				// A default Part14 has a null p14a, and Save would then fail on p14a.Save, so
				// Blank creates an empty collection.
				p.p14a = new Part14aCollection();
				return p;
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

		internal void Load(System.IO.BinaryReader br)
		{
			u1 = br.ReadUInt32();
			u2 = br.ReadUInt32();
			u3 = br.ReadUInt32();
			u4 = br.ReadUInt32();
			u5 = br.ReadSingle();
			u6 = br.ReadSingle();

			// Any collection already held is dropped, and a new one reads the data that follows
			// the six scalars.
			p14a = new Part14aCollection();
			p14a.Load(br);
		}

		internal void Save(System.IO.BinaryWriter bw)
		{
			bw.Write(u1);
			bw.Write(u2);
			bw.Write(u3);
			bw.Write(u4);
			bw.Write(u5);
			bw.Write(u6);

			// This order must match Load field for field, or every value after the first mismatch
			// is read from the wrong bytes.
			p14a.Save(bw);
		}

		#endregion

	}
}
