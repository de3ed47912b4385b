/*
 * Holds an image block, registered under 0xED534136: a resource header with a file name, a width,
 * a height, a format code and a raw pixel buffer with a length prefix. Load and Save go through
 * these fields in that order. GetImage(uint) turns the buffer into a 32-bit ARGB Bitmap through
 * ImageDecoder, choosing the decoder by format code. GetImage() works out a format code from the
 * buffer length, the dimensions, the resource file name and the first bytes, then calls
 * GetImage(uint).
 */
#region Using Directives
using System;
using System.IO;
using System.Drawing;
#endregion

namespace RalroNo.Types.TS2.SceneGraph
{
	/// <summary>
	/// 
	/// </summary>
	public class LIFOBlock : RCOLBlock, IRCOLBlock
	{

		private SGResourceBlock m_sgRes;
		private int m_wid, m_hgt;
		/// <summary>
		/// m_fmt is read and written but not consulted by either GetImage. GetImage() works out its
		/// own code.
		/// </summary>
		private uint m_fmt;
		private byte[] m_rawData;
		
		/// <summary>
		/// 
		/// </summary>
		public SGResourceBlock SGRes
		{
			get
			{
				return m_sgRes;
			}
			set
			{
				m_sgRes = value;
			}
		}

		/// <summary>
		/// 
		/// </summary>
		public int Wid
		{
			get
			{
				return m_wid;
			}
			set
			{
				m_wid = value;
			}
		}

		/// <summary>
		/// 
		/// </summary>
		public int Hgt
		{
			get
			{
				return m_hgt;
			}
			set
			{
				m_hgt = value;
			}
		}

		/// <summary>
		/// 
		/// </summary>
		public uint Fmt
		{
			get
			{
				return m_fmt;
			}
			set
			{
				m_fmt = value;
			}
		}
		
		/// <summary>
		/// 
		/// </summary>
		public byte[] RawData
		{
			get
			{
				return m_rawData;
			}
			set
			{
				m_rawData = value;
			}
		}


		/// <summary>
		/// 
		/// </summary>
		public LIFOBlock() : base(0xED534136)
		{
			m_sgRes = new SGResourceBlock();
			m_wid = m_hgt = 0;
			// The buffer starts empty rather than null, so Save can write a length of 0 on a block
			// that was never loaded.
			m_rawData = new byte[0];
		}


		/// <summary>
		/// 
		/// </summary>
		/// <param name="br"></param>
		public override void Load(BinaryReader br)
		{
			base.Load(br);
			m_sgRes.Load(br);
			m_wid = br.ReadInt32();
			m_hgt = br.ReadInt32();
  		m_fmt = br.ReadUInt32();

    		// The length is checked before any bytes are read. Example: with 100 bytes left in a
    		// seekable stream, a rawLen of 200 throws EndOfStreamException instead of reading a
    		// short buffer. Values above int.MaxValue are also rejected, because ReadBytes takes
    		// an int.
    		uint rawLen = br.ReadUInt32();
    		if (rawLen > int.MaxValue || (br.BaseStream.CanSeek && rawLen > br.BaseStream.Length - br.BaseStream.Position))
    			throw new EndOfStreamException();
    		m_rawData = br.ReadBytes((int)rawLen);
		}

		
		/// <summary>
		/// 
		/// </summary>
		/// <param name="bw"></param>
		public override void Save(BinaryWriter bw)
		{
			base.Save (bw);
			m_sgRes.Save(bw);
			bw.Write(m_wid);
			bw.Write(m_hgt);
			bw.Write(m_fmt);
			// The length is written as a uint before the bytes, which matches the prefix that Load
			// reads.
			bw.Write((uint)m_rawData.Length);
			bw.Write(m_rawData);
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="format"></param>
    		/// <returns></returns>
		public Bitmap GetImage(uint format)
    		{
			// The bitmap is created from Wid and Hgt, and the decoder then fills it in through the
			// ref parameter.
			Bitmap br = new Bitmap(this.Wid, this.Hgt, System.Drawing.Imaging.PixelFormat.Format32bppArgb);

			// Codes 4, 5 and 8 go to DecodeDXT, and codes 1, 2, 3, 6 and 9 go to DecodeARGB. The
			// code is passed on to the decoder as well.
			switch (format)
			{
				case 4:
				case 5:
				case 8:
					ImageDecoder.DecodeDXT(ref br, format, this.m_rawData);
					break;

				case 1:
				case 2:
				case 3:
				case 6:
				case 9:
					ImageDecoder.DecodeARGB(ref br, format, this.m_rawData);
					break;

				default:
					// Any other code gives null, so callers must check for it.
					return null;
			}

			return br;
		}

		/// <summary>
		/// 
		/// </summary>
    		/// <returns></returns>
		public Bitmap GetImage()	
		{
			// Try to guess the type of texture
			int fullLength = m_rawData.Length;

			// These reads overlap (bytes 0–1, 2–5, 4–7 and 6–9), so rawData must be at least 10
			// bytes long or BitConverter throws.
			ushort firstPtr = BitConverter.ToUInt16(m_rawData, 0);
			uint secondPtr = BitConverter.ToUInt32(m_rawData, 2);
			uint thirdPtr = BitConverter.ToUInt32(m_rawData, 4);
			uint fourthPtr = BitConverter.ToUInt32(m_rawData, 6);

			uint finalFormat = 0;

			// Example: for a 64×64 image, 16384 bytes gives code 1 and 12288 bytes gives code 2.
			// Exactly 4096 bytes is the one-byte-per-pixel case handled below. Any other length
			// gives code 4.
			if (fullLength == (4*m_wid*m_hgt))
			{
				finalFormat = 1;
			}
			else
			if (fullLength == (3*m_wid*m_hgt))
			{
				finalFormat = 2;
			}
			else
			if (fullLength == (m_wid*m_hgt))
			{
				// In the one-byte-per-pixel case, a file name containing "bump" (the match is
				// case-sensitive) gives code 6. Otherwise, a nonzero first ushort followed by
				// three zero uints gives code 8, and anything else gives code 5.
				if (m_sgRes.Filename.IndexOf("bump") > -1)
					finalFormat = 6;
				else if (firstPtr != 0 && secondPtr == 0 && thirdPtr == 0 && fourthPtr == 0)
					finalFormat = 8;
				else finalFormat = 5;
			}
			else
			{
				finalFormat = 4;
			}


			return GetImage(finalFormat);
		}
	}
}
