/*
 * Holds one variable-length binary route record and reads or writes it in a fixed field order.
 * SetType 0xFFFF selects a long form with a byte and six ushorts, and any other value selects a
 * single ushort. RouteType 2 appends four floats and two ushorts. Save follows the same branches
 * as Load, so a loaded record writes back with the same length and field order.
 */
using System.IO;

namespace RalroNo.Types.TS2
{
	public class ROARoute
	{
		uint m_RouteType;
		ushort m_WUnk1;
		ushort m_WUnk2;
		ushort m_WUnk3;
		ushort m_SetType;
		byte m_BUnk;
		ushort m_WUnk4;
		ushort m_WUnk5;
		ushort m_WUnk6;
		ushort m_WUnk7;
		ushort m_WUnk8;
		ushort m_WUnk9;
		float m_FUnk1;
		float m_FUnk2;
		float m_FUnk3;
		float m_FUnk4;
		ushort m_WUnk10;
		ushort m_WUnk11;
		public ROARoute()
		{
			m_RouteType = 0;
			m_WUnk1 = 0;
			m_WUnk2 = 0;
			m_WUnk3 = 0;
			m_SetType = 0;
			m_BUnk = 0;
			m_WUnk4 = 0;
			m_WUnk5 = 0;
			m_WUnk6 = 0;
			m_WUnk7 = 0;
			m_WUnk8 = 0;
			m_WUnk9 = 0;
			m_FUnk1 = 0f;
			m_FUnk2 = 0f;
			m_FUnk3 = 0f;
			m_FUnk4 = 0f;
			m_WUnk10 = 0;
			m_WUnk11 = 0;
		}

		public uint RouteType
		{
			get{ return m_RouteType;}
			set{ m_RouteType = value;}
		}
		public ushort WUnk1
		{
			get{ return m_WUnk1;}
			set{ m_WUnk1 = value;}
		}
		public ushort WUnk2
		{
			get{ return m_WUnk2;}
			set{ m_WUnk2 = value;}
		}
		public ushort WUnk3
		{
			get{ return m_WUnk3;}
			set{ m_WUnk3 = value;}
		}
		public ushort SetType
		{
			get{ return m_SetType;}
			set{ m_SetType = value;}
		}
		public byte BUnk
		{
			get{ return m_BUnk;}
			set{ m_BUnk = value;}
		}
		public ushort WUnk4
		{
			get{ return m_WUnk4;}
			set{ m_WUnk4 = value;}
		}
		public ushort WUnk5
		{
			get{ return m_WUnk5;}
			set{ m_WUnk5 = value;}
		}
		public ushort WUnk6
		{
			get{ return m_WUnk6;}
			set{ m_WUnk6 = value;}
		}
		public ushort WUnk7
		{
			get{ return m_WUnk7;}
			set{ m_WUnk7 = value;}
		}
		public ushort WUnk8
		{
			get{ return m_WUnk8;}
			set{ m_WUnk8 = value;}
		}
		public ushort WUnk9
		{
			get{ return m_WUnk9;}
			set{ m_WUnk9 = value;}
		}
		public float FUnk1
		{
			get{ return m_FUnk1;}
			set{ m_FUnk1 = value;}
		}
		public float FUnk2
		{
			get{ return m_FUnk2;}
			set{ m_FUnk2 = value;}
		}
		public float FUnk3
		{
			get{ return m_FUnk3;}
			set{ m_FUnk3 = value;}
		}
		public float FUnk4
		{
			get{ return m_FUnk4;}
			set{ m_FUnk4 = value;}
		}
		public ushort WUnk10
		{
			get{ return m_WUnk10;}
			set{ m_WUnk10 = value;}
		}
		public ushort WUnk11
		{
			get{ return m_WUnk11;}
			set{ m_WUnk11 = value;}
		}
		/// <summary>
		/// Reads 12 fixed bytes, which are one uint and four ushorts. It then reads 13 or 2 more
		/// bytes depending on SetType, and 20 more when RouteType is 2. For example, SetType 5 with
		/// RouteType 2 consumes 12+2+20 = 34 bytes. A stream that ends early makes BinaryReader
		/// throw EndOfStreamException.
		/// </summary>
		internal void Load(BinaryReader br)
		{
			m_RouteType = br.ReadUInt32();
			m_WUnk1 = br.ReadUInt16();
			m_WUnk2 = br.ReadUInt16();
			m_WUnk3 = br.ReadUInt16();
			m_SetType = br.ReadUInt16();
			// Only this exact value selects the long form. Otherwise only WUnk4 is read, and BUnk
			// and WUnk5 to WUnk9 are not reset, so they keep earlier values.
			if(m_SetType == 0xFFFF)
			{
				m_BUnk = br.ReadByte();
				m_WUnk4 = br.ReadUInt16();
				m_WUnk5 = br.ReadUInt16();
				m_WUnk6 = br.ReadUInt16();
				m_WUnk7 = br.ReadUInt16();
				m_WUnk8 = br.ReadUInt16();
				m_WUnk9 = br.ReadUInt16();
			}else
				m_WUnk4 = br.ReadUInt16();
			if(m_RouteType == 2)
			{
				m_FUnk1 = br.ReadSingle();
				m_FUnk2 = br.ReadSingle();
				m_FUnk3 = br.ReadSingle();
				m_FUnk4 = br.ReadSingle();
				m_WUnk10 = br.ReadUInt16();
				m_WUnk11 = br.ReadUInt16();
			}
		}
		/// <summary>
		/// Each Write overload emits the declared width of its field, so changing a field's type
		/// shifts the layout. Changing SetType or RouteType changes which fields are written, and a
		/// reader then expects the matching length.
		/// </summary>
		internal void Save(BinaryWriter bw)
		{
			bw.Write(m_RouteType);
			bw.Write(m_WUnk1);
			bw.Write(m_WUnk2);
			bw.Write(m_WUnk3);
			bw.Write(m_SetType);
			if(m_SetType == 0xFFFF)
			{
				bw.Write(m_BUnk);
				bw.Write(m_WUnk4);
				bw.Write(m_WUnk5);
				bw.Write(m_WUnk6);
				bw.Write(m_WUnk7);
				bw.Write(m_WUnk8);
				bw.Write(m_WUnk9);
			}else
				bw.Write(m_WUnk4);
			// When RouteType is not 2, the float fields and WUnk10 and WUnk11 are not written,
			// even if they hold values.
			if(m_RouteType == 2)
			{
				bw.Write(m_FUnk1);
				bw.Write(m_FUnk2);
				bw.Write(m_FUnk3);
				bw.Write(m_FUnk4);
				bw.Write(m_WUnk10);
				bw.Write(m_WUnk11);
			}
		}
	}
}
