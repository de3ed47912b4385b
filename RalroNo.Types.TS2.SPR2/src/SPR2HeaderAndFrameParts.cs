/*
 * These classes parse and rewrite a sprite resource as a tree: header, frames, rows, segments,
 * pixels. SPR2Frame.Load reads its block offset and seeks from it. It then reads eight 16-bit
 * fields and keeps reading rows until it meets an end marker or the stream runs out. Rows and
 * segments each split a 16-bit header into a 3-bit format and a 13-bit count. The format decides
 * whether any data follows and how many bytes each pixel takes. Save walks the same tree in the
 * same order. The frame's block offset is written separately by SaveOffset, so the caller chooses
 * where offsets and frame bodies go.
 */
using System;
using System.IO;

namespace RalroNo.Types.TS2
{
	public class SPR2Header
	{
		private int m_ClassHandler;
		private int m_FrameCount;
		private int m_PaletteID;

		/// <summary>
		/// Creates a new SPR2Header.
		/// </summary>
		public SPR2Header()
		{
			m_ClassHandler	= 0;	//for OLD SPR2s, should equal 0xE0D0B0A0
			m_FrameCount	= 0;	//number of frames, 1+
			m_PaletteID		= 0;	//for NEW SPR2s, should equal 0xE0D0B0A0
		}
		public int ClassHandler
		{
			get
			{
				return m_ClassHandler;
			}
			set
			{
				m_ClassHandler = value;
			}
		}
		public int FrameCount
		{
			get
			{
				return m_FrameCount;
			}
			set
			{
				m_FrameCount = value;
			}
		}
		public int PaletteID
		{
			get
			{
				return m_PaletteID;
			}
			set
			{
				m_PaletteID = value;
			}
		}


		/// <summary>
		/// Reads three 32-bit ints in the order class handler, frame count, palette ID, which Save
		/// mirrors.
		/// </summary>
		internal void Load(BinaryReader br)
		{
			m_ClassHandler	= br.ReadInt32();
			m_FrameCount	= br.ReadInt32();
			m_PaletteID		= br.ReadInt32();
		}
		internal void Save(BinaryWriter bw)
		{
			bw.Write(m_ClassHandler);
			bw.Write(m_FrameCount);
			bw.Write(m_PaletteID);
		}
	}

	public class SPR2Frame
	{
		private int m_BlockOffset;
		private UInt16 m_Width;
		private UInt16 m_Height;
		private UInt16 m_Flags;
		private UInt16 m_Unk1;
		private UInt16 m_PaletteID;
		private UInt16 m_Transparent;
		private UInt16 m_Top;
		private UInt16 m_Left;
		private SPR2RowCollection m_Rows;

		/// <summary>
		/// Creates a new SPR2Frame.
		/// </summary>
		public SPR2Frame()
		{
			m_BlockOffset	= 0;
			m_Width			= 0;
			m_Height		= 0;
			m_Flags			= 0;
			m_Unk1			= 0;
			m_PaletteID		= 0;
			m_Transparent	= 0;		//color that signals transparency, usually 40
			m_Top			= 0;
			m_Left			= 0;

			m_Rows = new SPR2RowCollection();
		}
		public int BlockOffset
		{
			get
			{
				return m_BlockOffset;
			}
			set
			{
				m_BlockOffset = value;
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
		public UInt16 Flags
		{
			get
			{
				return m_Flags;
			}
			set
			{
				m_Flags = value;
			}
		}
		public UInt16 Unk1
		{
			get
			{
				return m_Unk1;
			}
			set
			{
				m_Unk1 = value;
			}
		}
		public UInt16 PaletteID
		{
			get
			{
				return m_PaletteID;
			}
			set
			{
				m_PaletteID = value;
			}
		}
		public UInt16 Transparent
		{
			get
			{
				return m_Transparent;
			}
			set
			{
				m_Transparent = value;
			}
		}
		public UInt16 Top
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
		public UInt16 Left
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
		public SPR2RowCollection Rows
		{
			get
			{
				return m_Rows;
			}
		}


		internal void Load(BinaryReader br)
		{
			m_BlockOffset	= br.ReadInt32();
			// The seek is absolute from the start of the stream: an offset of 0x10 moves to
			// position 0x50, whatever position the offset was read from.
			br.BaseStream.Position = m_BlockOffset + 0x40; //new spr2s start here, old ones don't use the offset

			m_Width			= br.ReadUInt16();
			m_Height		= br.ReadUInt16();
			m_Flags			= br.ReadUInt16();
			m_Unk1			= br.ReadUInt16();
			m_PaletteID		= br.ReadUInt16();
			m_Transparent	= br.ReadUInt16();
			m_Top			= br.ReadUInt16();
			m_Left			= br.ReadUInt16();

			//up to here, same for old and new spr2s.

			//get the rows
			do
			{
				SPR2Row tmpRow = new SPR2Row();
				tmpRow.Load(br);
				m_Rows.Add(tmpRow);
				// A row header of exactly 0xA000 (format 5, zero count) ends the frame. The loop
				// also stops once fewer than two bytes remain, because it checks Position < Length
				// - 1.
				if (tmpRow.Header == 0xA000)
					break;
			} while (br.BaseStream.Position < br.BaseStream.Length - 1);
		}
		/// <summary>
		/// Writes fields and rows but not the block offset, which SaveOffset writes wherever the
		/// caller places it.
		/// </summary>
		internal void Save(BinaryWriter bw)
		{
			bw.Write(m_Width);
			bw.Write(m_Height);
			bw.Write(m_Flags);
			bw.Write(m_Unk1);
			bw.Write(m_PaletteID);
			bw.Write(m_Transparent);
			bw.Write(m_Top);
			bw.Write(m_Left);
			m_Rows.TrimToSize();
			for (int i = 0; i < m_Rows.Count; i++)
				m_Rows[i].Save(bw);
		}
		internal void SaveOffset(BinaryWriter bw)
		{
			bw.Write(m_BlockOffset);
		}
	}

	public class SPR2Row
	{
		private UInt16 m_Header;
		private SPR2SegmentCollection m_Segments;

		/// <summary>
		/// Creates a new SPR2Row.
		/// </summary>
		public SPR2Row()
		{
			m_Header = 0;
			m_Segments = new SPR2SegmentCollection();
		}
		public UInt16 Header
		{
			get
			{
				return m_Header;
			}
			set
			{
				m_Header = value;
			}
		}
		public SPR2SegmentCollection Segments
		{
			get
			{
				return m_Segments;
			}
		}

		internal void Load(BinaryReader br)
		{
			m_Header = br.ReadUInt16();
			// The top 3 bits give the format (0–7) and the low 13 bits a byte count of up to 8191.
			// For example, header 0x2010 gives format 1 and count 16.
			UInt16 rowFormat	= (UInt16)((m_Header & 0xE000)	/ 0x2000);
			UInt16 byteCount	= (UInt16)(m_Header & 0x1FFF);

			// Rows of format 4 or 5 consist only of their header and hold no segments.
			if ((rowFormat == 4) || (rowFormat == 5))
				return;


			//get the segments
			long endPos = br.BaseStream.Position - 2 + byteCount;
			// The byte count includes the 2 header bytes already read, so the end is the header's
			// start plus the count. With count 16, segments are read from the next 14 bytes.
			while (br.BaseStream.Position < endPos)
			{
				SPR2Segment tmpSegment = new SPR2Segment();
				tmpSegment.Load(br);
				m_Segments.Add(tmpSegment);
			}
		}
		internal void Save(BinaryWriter bw)
		{
			bw.Write(m_Header);
			m_Segments.TrimToSize();
			for (int i = 0; i < m_Segments.Count; i++)
				m_Segments[i].Save(bw);
		}
	}

	public class SPR2Segment
	{
		private UInt16 m_Header;
		private SPR2PixelCollection m_Pixels;
		private UInt16 m_format;
		private UInt16 m_count;
		private bool m_useAlign;

		/// <summary>
		/// Creates a new SPR2Segment.
		/// </summary>
		public SPR2Segment()
		{
			m_Header = 0;		//segment header. first 3 bits - format, last 13 bits - count.
			m_Pixels = new SPR2PixelCollection();

			m_format = 0;	//format of following pixels
			m_count = 0;	//number of pixels to follow
			m_useAlign = false;
		}
		public UInt16 Header
		{
			get
			{
				return m_Header;
			}
			set
			{
				m_Header = value;
			}
		}        public SPR2PixelCollection Pixels
		{
			get
			{
				return m_Pixels;
			}
		}

		internal void Load(BinaryReader br)
		{
			m_Header = br.ReadUInt16();
			// Same bit split as a row header, but here the count is a number of pixels, not bytes.
			// Format 3 returns without reading pixels.
			m_format	= (UInt16)((m_Header & 0xE000)	/ 0x2000);
			m_count	= (UInt16)(m_Header & 0x1FFF);
			if (m_format == 0x03) //COLORTABLE!
				return;

			for (int i = 0; i < m_count; i++)
			{
				SPR2Pixel tmpPixel = new SPR2Pixel();
				tmpPixel.Load(br, m_format);
				m_Pixels.Add(tmpPixel);
			}
			
			switch(m_format)
			{
				case 0x02:
					// Format 2 pixels take 3 bytes each. An odd total is followed by one padding
					// byte, so the segment ends on an even boundary. For example, 5 pixels use 15
					// bytes plus 1 pad byte, and m_useAlign is set so Save writes a pad back.
					// Format 1 uses 2 bytes per pixel and is never padded.
					int bytesIWant = m_count * 3;
					if(bytesIWant % 2 > 0)
					{
						m_useAlign = true;
						byte extraByte = br.ReadByte();
					}
					break;
				case 0x06:
					// Format 6 pixels take 1 byte each, so any odd count (such as 3) gets a pad
					// byte.
					int bytesIWant2 = m_count * 1; 
					if(bytesIWant2 % 2 > 0)
					{
						m_useAlign = true;
						byte extraByte2 = br.ReadByte();
					}
					break;
			}
		}
		internal void Save(BinaryWriter bw)
		{
			bw.Write(m_Header);
			m_Pixels.TrimToSize();
			for (int i = 0; i < m_Pixels.Count; i++)
				m_Pixels[i].Save(bw, m_format);
			// The pad written is always 0xB0, whatever byte was read at that place.
			if (m_useAlign)
				bw.Write((byte)0xB0);
		}
	}
	public class SPR2Pixel
	{
		private byte m_Color;
		private byte m_ZBuffer;
		private byte m_Alpha;

		/// <summary>
		/// Creates a new SPR2Pixel.
		/// </summary>
		public SPR2Pixel()
		{
			m_Color = 0;
			m_ZBuffer = 0;
			m_Alpha = 0;
		}
		public byte Color
		{
			get
			{
				return m_Color;
			}
			set
			{
				m_Color = value;
			}
		}
		public byte ZBuffer
		{
			get
			{
				return m_ZBuffer;
			}
			set
			{
				m_ZBuffer = value;
			}
		}
		public byte Alpha
		{
			get
			{
				return m_Alpha;
			}
			set
			{
				m_Alpha = value;
			}
		}

		/// <summary>
		/// Bytes per pixel depend on format: format 1 reads z then color, format 2 reads z, color
		/// and alpha, and format 6 reads color only. Any other format reads nothing, and Save
		/// writes the same layout, so the same format must be passed to both.
		/// </summary>
		internal void Load(BinaryReader br, UInt16 format)
		{
			switch(format)
			{
				case (0x1):
					m_ZBuffer = br.ReadByte();
					m_Color = br.ReadByte();
					break;
				case(0x2):
					m_ZBuffer = br.ReadByte();
					m_Color = br.ReadByte();
					m_Alpha = br.ReadByte();
					break;
				case(0x6):
					m_Color = br.ReadByte();
					break;
				default:
					break;
			}
		}
		internal void Save(BinaryWriter bw, UInt16 format)
		{
			switch(format)
			{
				case(0x1):
					bw.Write(m_ZBuffer);
					bw.Write(m_Color);
					break;
				case(0x2):
					bw.Write(m_ZBuffer);
					bw.Write(m_Color);
					bw.Write(m_Alpha);
					break;
				case(0x6):
					bw.Write(m_Color);
					break;
			}
		}
	}
}
