/*
 * POSIHeader and POSIComment turn fixed binary records into editable properties and write them
 * back. POSIHeader holds four 32-bit fields. POSIComment holds five 16-bit fields followed by
 * zero-terminated text. Each Load reads fields in the same order that the matching Save writes
 * them, so both methods must change together to keep a load/save round trip stable.
 */
using System;
using System.IO;

namespace RalroNo.Types.TS2
{
	public class POSIHeader
	{
		private uint m_Unk;
		private int m_NumEntries;
		private int m_NumNodes;
		private int m_NumGotos;

		/// <summary>
		/// Creates a new POSIHeader.
		/// </summary>
		public POSIHeader()
		{
			m_Unk = 0;
			m_NumEntries = 0;
			m_NumNodes = 0;
			m_NumGotos = 0;
		}
		public uint Unk
		{
			get
			{
				return m_Unk;
			}
			set
			{
				m_Unk = value;
			}
		}
		public int NumEntries
		{
			get
			{
				return m_NumEntries;
			}
			set
			{
				m_NumEntries = value;
			}
		}
		public int NumNodes
		{
			get
			{
				return m_NumNodes;
			}
			set
			{
				m_NumNodes = value;
			}
		}
		public int NumGotos
		{
			get
			{
				return m_NumGotos;
			}
			set
			{
				m_NumGotos = value;
			}
		}

		/// <summary>
		/// Reads 16 bytes: one unsigned int, then three signed ints, little-endian as BinaryReader
		/// reads them. Save writes them in this order, so the two must stay in step.
		/// </summary>
		internal void Load(BinaryReader br)
		{
			m_Unk = br.ReadUInt32();
			m_NumEntries = br.ReadInt32();
			m_NumNodes = br.ReadInt32();
			m_NumGotos = br.ReadInt32();
		}
		internal void Save(BinaryWriter bw)
		{
			bw.Write(m_Unk);
			bw.Write(m_NumEntries);
			bw.Write(m_NumNodes);
			bw.Write(m_NumGotos);
		}
	}

	public class POSIComment
	{
		private UInt16 m_Attach;
		private Int16 m_Left;
		private Int16 m_Top;
		private UInt16 m_Width;
		private UInt16 m_Height;
		private string m_Text;

		/// <summary>
		/// Creates a new POSIComment.
		/// </summary>
		public POSIComment()
		{
			m_Attach = 0;
			m_Left = 0;
			m_Top = 0;
			m_Width = 0;
			m_Height = 0;
			m_Text = "";
		}
		public UInt16 Attach
		{
			get
			{
				return m_Attach;
			}
			set
			{
				m_Attach = value;
			}
		}
		public Int16 Left
		{
			get
			{
				return m_Left;
			}
			set
			{
				m_Left = value;
			}
		}
		public Int16 Top
		{
			get
			{
				return m_Top;
			}
			set
			{
				m_Top = value;
			}
		}
		public UInt16 Width
		{
			get
			{
				return m_Width;
			}
			set
			{
				m_Width = value;
			}
		}
		public UInt16 Height
		{
			get
			{
				return m_Height;
			}
			set
			{
				m_Height = value;
			}
		}
		public string Text
		{
			get
			{
				return m_Text;
			}
			set
			{
				m_Text = value;
			}
		}


		/// <summary>
		/// Reads 10 bytes of fixed fields, then the text one byte at a time until a zero byte. Each
		/// byte becomes one char, and the zero terminator is consumed but not stored.
		/// </summary>
		internal void Load(BinaryReader br)
		{
			m_Attach	= br.ReadUInt16();
			m_Left		= br.ReadInt16();
			m_Top		= br.ReadInt16();
			m_Width		= br.ReadUInt16();
			m_Height	= br.ReadUInt16();

			byte currentByte = br.ReadByte();
			while (currentByte != 0)
			{
				m_Text += (char)currentByte;
				currentByte = br.ReadByte();
			}
		}
		internal void Save(BinaryWriter bw)
		{
			bw.Write(m_Attach);
			bw.Write(m_Left);
			bw.Write(m_Top);
			bw.Write(m_Width);
			bw.Write(m_Height);
			// Null or empty text writes no text bytes, only the terminator, which Load reads back
			// as empty text.
			if (m_Text != null && m_Text.Length > 0)
				bw.Write(System.Text.Encoding.ASCII.GetBytes(m_Text));
			byte nullByte = 0;
			bw.Write(nullByte);
		}
	}
}
