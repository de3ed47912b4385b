/*
 * Reads and writes the header of a route payload, whose layout grows with ClassHandler. Values of
 * 4 and up add two 16-bit fields and one 32-bit field. Values of 5 and up add a 32-bit count
 * followed by that many 16-bit values, and every version ends with the 32-bit route count. Load
 * and Save follow the same field order.
 */
namespace RalroNo.Types.TS2
{
	using System;
	using System.IO;
	using RalroNo.DBPF.IO;

	public class ROAHeader
	{
		private UInt32 m_TypeHandler;
		private UInt32 m_ClassHandler;
		private String m_Name;
		private UInt16 m_WUnk1;
		private Int32 m_IUnk1;
		private UInt16 m_WUnk2;
		private Int32 m_IUnk2;
		private UInt16[] m_WArray;
		private Int32 m_NumRoutes;

		#region Constructor
		public ROAHeader() : base()
		{
			m_TypeHandler = 0;
			m_ClassHandler = 0;
			m_Name = "";
			m_WUnk1 = 0;
			m_IUnk1 = 0;
			m_WUnk2 = 0;
			m_IUnk2 = 0;
			m_WArray = new UInt16[0];
			m_NumRoutes = 0;
		}
		#endregion

		#region Properties
		public UInt32 TypeHandler
		{
			get {return m_TypeHandler;}
			set {m_TypeHandler = value;}
		}

		public UInt32 ClassHandler
		{
			get {return m_ClassHandler;}
			set {m_ClassHandler = value;}
		}

		public String Name
		{
			get {return m_Name;}
			set {m_Name = value;}
		}
	
		public UInt16 WUnk1
		{
			get {return m_WUnk1;}
			set {m_WUnk1 = value;}
		}
	
		public Int32 IUnk1
		{
			get {return m_IUnk1;}
			set {m_IUnk1 = value;}
		}

		public UInt16 WUnk2
		{
			get {return m_WUnk2;}
			set {m_WUnk2 = value;}
		}

		public Int32 IUnk2
		{
			get {return m_IUnk2;}
			set {m_IUnk2 = value;}
		}

		public UInt16[] WArray
		{
			get {return m_WArray;}
			set {m_WArray = value;}
		}

		public Int32 NumRoutes
		{
			get { return m_NumRoutes; }
			set { m_NumRoutes = value; }
		}
		#endregion

		#region BinaryReader/Writer Methods
		internal void Load(BinaryReader br)
		{
			// Header
			TypeHandler  = br.ReadUInt32();
			ClassHandler = br.ReadUInt32();

			// ReadString expects a 7-bit encoded length prefix and then the string bytes; names
			// under 128 bytes need one prefix byte.
			Name = br.ReadString();

			if( ClassHandler >= 4 )
			{
				WUnk1 = br.ReadUInt16();
				IUnk1 = br.ReadInt32();
				WUnk2 = br.ReadUInt16();
			}
			if( ClassHandler >= 5 )
			{
				IUnk2 = br.ReadInt32();
				if( IUnk2 > 0 )
				{
					// A count larger than the data left throws before any array is allocated.
					// Example: with 10 bytes remaining, at most 5 values may follow.
					if( IUnk2 > (br.BaseStream.Length - br.BaseStream.Position) / sizeof(UInt16) )
						throw new EndOfStreamException();
					WArray = new UInt16[IUnk2];
					for( int i = 0; i < IUnk2; i++ )
						WArray[i]= br.ReadUInt16();
				}
			}
			NumRoutes = br.ReadInt32();
		}

		internal void Save(BinaryWriter bw)
		{
			// Header
			bw.Write(TypeHandler);
			bw.Write(ClassHandler);

			bw.Write(Name);

			if( ClassHandler >= 4 )
			{
				bw.Write(WUnk1);
				bw.Write(IUnk1);
				bw.Write(WUnk2);
			}
			if( ClassHandler >= 5 )
			{
				bw.Write(IUnk2);
				if( IUnk2 > 0 )
				{
					// WArray must hold at least IUnk2 items here, because IUnk2, not the array's
					// length, sets how many are written.
					for( int i = 0; i < IUnk2; i++ )
						bw.Write(WArray[i]);
				}
			}
			bw.Write(NumRoutes);

		}
		#endregion
	}
}
