/*
 * Reads a Targa image from a byte array into a 32-bit ARGB Bitmap and writes a Bitmap back as an
 * uncompressed Targa. Load parses the 18-byte header, the optional ID field and the colour map,
 * and keeps them all in fields. It then copies or run-length decodes the pixels into a buffer and
 * moves them into the locked bitmap, flipping rows when the image is stored bottom-up. Save writes
 * the remembered header, ID field and map, followed by the pixels. So Save on an instance that has
 * never loaded writes a header of zeros. Pixels are handled at 24 and 32 bits per pixel.
 */
#region Using Directives

using System;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;

#endregion

namespace RalroNo.Types.Global
{
	/// <summary>
	/// Summary description for Targa.
	/// </summary>
	internal class Targa
	{
		#region Fields / Attributes

		private Bitmap m_bitmap;
		
		// Header --> possible pieces of Interest!
		private byte m_typeIdent;		// length of the optional String field
		private byte m_typeMap;			// Type/Indication of ColorMap; 0 == None
		private byte m_typeCode;		// 1: Color-Map 2: Not! Color-Map 10: RLE Version of 2	
		private ushort m_mapOrigin;		// First ColorMapEntry
		private ushort m_mapLength;		// Lenght of ColorMap
		private byte m_mapEntrySize;	// Lenght of an ColorMapEntry in Bits
		private ushort m_imgX;			// Image Position X
		private ushort m_imgY;			// Image Position Y
		private int m_imgWidth;			// Width of Image
		private int m_imgHeight;		// Height of Clip
		private byte m_imgPixelSize;	// Color-Depth
		private byte m_imgDescriptor;	// Data-Flags in/verticaly
		// End: Header

		private byte[] m_IdentField;
		/// <summary>
		/// Kept only so Save can write it back unchanged.
		/// </summary>
		private byte[] m_ColorMap;

		/// <summary>
		/// Taken from bit 0x20 of the descriptor. When it is clear, rows are stored bottom row
		/// first.
		/// </summary>
		private bool m_imgOriginTop;

		#endregion

		#region Constructors

		public Targa() 
		{}
		#endregion

		#region Properties

		public Bitmap Image 
		{
			get {return this.m_bitmap;}
			set {this.m_bitmap = value;}
		}
		#endregion

		#region I/O

		public Bitmap Load(ref byte[] data)
		{
			// The header fields add up to 18 bytes: 1+1+1+2+2+1+2+2+2+2+1+1.
			int pos = 0;
			// Load the Header
			this.m_typeIdent = data[pos++];
			this.m_typeMap = data[pos++];
			this.m_typeCode = data[pos++];

			this.m_mapOrigin = BitConverter.ToUInt16(data, pos);
			pos += 2;
			this.m_mapLength = BitConverter.ToUInt16(data, pos);
			pos += 2;
			this.m_mapEntrySize = data[pos++];
			this.m_imgX = BitConverter.ToUInt16(data, pos);
			pos += 2;
			this.m_imgY = BitConverter.ToUInt16(data, pos);
			pos += 2;
			this.m_imgWidth = BitConverter.ToUInt16(data, pos);
			pos += 2;
			this.m_imgHeight = BitConverter.ToUInt16(data, pos);
			pos += 2;
			this.m_imgPixelSize = data[pos++];
			this.m_imgDescriptor = data[pos++];

			this.m_imgOriginTop = (this.m_imgDescriptor & 0x20) == 0x20;

			int i;
			if (this.m_typeIdent > 0) 
			{
				this.m_IdentField = new byte[this.m_typeIdent];
				for (i=0; i<this.m_typeIdent; i++)
					this.m_IdentField[i] = data[pos++];
			}

			int one, colormapsize;
			if (this.m_typeMap > 0) 
			{
				// Map size in bytes is entries times bytes per entry, using integer division. For
				// example, 256 entries of 24 bits give 768 bytes.
				one = this.m_mapLength * (this.m_mapEntrySize/8);
				this.m_ColorMap = new byte[one];
				for (colormapsize=0; colormapsize<one; colormapsize++)
					this.m_ColorMap[colormapsize] = data[pos++];
			}

			///////////////////////////////////////////////////////////
			PixelFormat pxFmt = PixelFormat.Format32bppArgb;
			// The bitmap is always 32bpp ARGB, whatever the source depth.
			this.m_bitmap = new Bitmap(m_imgWidth, m_imgHeight, pxFmt);
			GraphicsUnit unit = GraphicsUnit.Pixel;
			RectangleF r = this.m_bitmap.GetBounds(ref unit);
			Rectangle rr = Rectangle.FromLTRB((int)r.Left, (int)r.Top, (int)r.Right, (int)r.Bottom);

			BitmapData bpdata = this.m_bitmap.LockBits(rr, ImageLockMode.ReadWrite, pxFmt);
			///////////////////////////////////////////////////////////
				
			try {
				///////////////////////////////////////////////////////////
				byte[] imgData = new byte[0];
				// Sized width times height times bytes per pixel. For example, a 4x2 image at 24
				// bits gets 24 bytes.
				switch(this.m_imgPixelSize) 
				{
					case 32: imgData = new byte[bpdata.Height * bpdata.Width * 4]; break;
					case 24: imgData = new byte[bpdata.Height * bpdata.Width * 3]; break;
					case 16: imgData = new byte[bpdata.Height * bpdata.Width * 2]; break;
				}

				#region RLE Decoder
				int ii = 0;
				byte first;
				int k, kk;

				if (this.m_typeCode == 10) 
				{
					switch(this.m_imgPixelSize) 
					{
						case 32: 
						{
							// Stops when the input runs out or the buffer is full. A run that
							// overshoots the buffer throws and is caught below.
							while (pos < data.Length && ii < imgData.Length)
							{
								first = data[pos++];
								// With the high bit set, the low 7 bits plus one give a repeat
								// count for the single pixel that follows. For example, 0x83
								// writes the next 4 bytes 4 times and then skips past them.
								if ((first & 128) == 128) 
								{
									k = (first - 128) + 1;
									for (kk = 0; kk < k; kk++) 
									{
										imgData[ii] = data[pos];
										imgData[ii+1]=data[pos+1];  
										imgData[ii+2]=data[pos+2];  
										imgData[ii+3]=data[pos+3];  
   										ii += 4;
									}
									pos += 4;
								} 
								else 
								{
									// Otherwise it is a raw packet of first+1 literal pixels. For
									// example, 0x02 copies 3 pixels.
									k = (int)first + 1;
									for (kk = 0; kk < k; kk++) 
									{
										imgData[ii] = data[pos];
										imgData[ii+1]=data[pos+1];  
										imgData[ii+2]=data[pos+2];  
										imgData[ii+3]=data[pos+3];  
										pos += 4;
										ii += 4;
									}
								}
							}
						} break;

						case 24: 
						{
							while (pos < data.Length && ii < imgData.Length)
							{
								first = data[pos++];
								if ((first & 128) == 128) 
								{
									k = (first - 128) + 1;
									for (kk = 0; kk < k; kk++) 
									{
										imgData[ii] = data[pos];
										imgData[ii+1]=data[pos+1];  
										imgData[ii+2]=data[pos+2];  
										ii += 3;
									}
									pos += 3;
								} 
								else 
								{
									k = (int)first + 1;
									for (kk = 0; kk < k; kk++) 
									{
										imgData[ii] = data[pos];
										imgData[ii+1]=data[pos+1];  
										imgData[ii+2]=data[pos+2];  
										pos += 3;
										ii += 3;
									}
								}
							}
						} break;

						case 16: break;
					}	// for case 10
				}
				else
				{
					// Uncompressed data is copied in one block. Input shorter than the buffer
					// throws, which is caught below.
					Array.Copy(
						data, 
						pos, 
						imgData, 
						0,  
						imgData.Length);
				}
				#endregion
				
				unsafe 
				{
					byte* scan0 = (byte*)bpdata.Scan0;

					ii = 0;
					if (!this.m_imgOriginTop) 
					{
						// Starts at the last row. At 32bpp a row is exactly width times 4 bytes,
						// which is what this offset assumes.
						scan0 += bpdata.Height * (bpdata.Width * 4) - (bpdata.Width * 4);
						switch(this.m_imgPixelSize) 
						{
							case 32:
							{
								for(int y = 0; y < bpdata.Height; y++) 
								{
									for(int x = 0; x < bpdata.Width; x++) 
									{
										// Targa stores pixels as B, G, R, A, the same byte order
										// GDI+ uses for 32bpp ARGB in memory, so bytes copy
										// straight across.
										scan0[0] = imgData[ii];
										scan0[1] = imgData[ii+1];
										scan0[2] = imgData[ii+2];
										scan0[3] = imgData[ii+3];
										ii += 4;
										scan0 += 4;
									}
									// After a row the pointer sits at the start of the next row,
									// so it moves back two rows. For example, at width 10 that is
									// +40 across, then -80.
									scan0 -= bpdata.Width * 8;
								}
							} break;

							case 24:
							{
								for(int y=0;y<bpdata.Height;y++) 
								{
									for(int x=0;x<bpdata.Width;x++) 
									{
										scan0[0] = imgData[ii];
										scan0[1] = imgData[ii+1];
										scan0[2] = imgData[ii+2];
										// Pixels without alpha are made fully opaque.
										scan0[3] = (byte)0xFF;
										ii += 3;
										scan0 += 4;
									}
									scan0 -= bpdata.Width * 8;
								}
							} break;

							case 16: break;
						}
					}
					else 
					{
						switch(this.m_imgPixelSize) 
						{
							case 32: 
							{
								for(int y = 0; y < bpdata.Height; y++) 
								{
									for(int x = 0; x < bpdata.Width; x++) 
									{
										scan0[0] = imgData[ii];
										scan0[1] = imgData[ii+1];
										scan0[2] = imgData[ii+2];
										scan0[3] = imgData[ii+3];
										ii += 4;
										scan0 += 4;
									}
								}
							} break;

							case 24: 
							{
								for(int y = 0; y < bpdata.Height; y++) 
								{
									for(int x = 0; x < bpdata.Width; x++) 
									{
										scan0[0] = imgData[ii];
										scan0[1] = imgData[ii+1];
										scan0[2] = imgData[ii+2];
										scan0[3] = (byte)0xFF;
										ii += 3;
										scan0 += 4;
									}
								}
							} break;

							case 16: break;
						}
					}
				}
				this.m_bitmap.UnlockBits(bpdata);
				return this.m_bitmap;
			} 
			catch(Exception err) 
			{
				// The bits are unlocked on failure too, and Load then returns null.
				this.m_bitmap.UnlockBits(bpdata);
				System.Diagnostics.Debug.WriteLine(err.Message);
				System.Diagnostics.Debug.WriteLine(err.StackTrace);
			}
			return null;
		}

		public void Save(Stream stream, Bitmap bmp)
		{
			// The writer is not closed, so the caller's stream stays open for reading back.
			BinaryWriter bw = new BinaryWriter(stream);

			// write out the header
			bw.Write(m_typeIdent);
			bw.Write(m_typeMap);
			// The type is always 2, uncompressed, even for an image that was loaded with
			// run-length encoding.
			bw.Write((byte)2);
			bw.Write(m_mapOrigin);
			bw.Write(m_mapLength);
			bw.Write(m_mapEntrySize);
			bw.Write(m_imgX);
			bw.Write(m_imgY);
			bw.Write((ushort)m_imgWidth);
			bw.Write((ushort)m_imgHeight);
			bw.Write(m_imgPixelSize == 32 ? (byte)32 : (byte)24);
			// At 24 bits the low four descriptor bits, which Targa uses for the alpha bit count,
			// are cleared.
			bw.Write(m_imgPixelSize == 32 ? m_imgDescriptor : (byte)(m_imgDescriptor & 0xF0));
				
			// write out the content chunk
			if (this.m_typeIdent > 0)
				bw.Write(this.m_IdentField);

			if (this.m_typeMap > 0) 
				bw.Write(this.m_ColorMap);

			PixelFormat pxFmt = PixelFormat.Format32bppArgb;
			GraphicsUnit unit = GraphicsUnit.Pixel;
			RectangleF r = bmp.GetBounds(ref unit);
			Rectangle rr = Rectangle.FromLTRB((int)r.Left, (int)r.Top, (int)r.Right, (int)r.Bottom);

			// Locking as 32bpp ARGB gives the 4-bytes-per-pixel layout the loops below expect,
			// whatever the bitmap's own format.
			BitmapData bpdata = bmp.LockBits(
				rr, 
				ImageLockMode.ReadOnly,
				pxFmt);

			unsafe 
			{
				byte* scan0 = (byte*)bpdata.Scan0;

				if (!this.m_imgOriginTop) 
				{
					// Rows are written in the order they were loaded, so a load and save keep the
					// image's orientation.
					scan0 += bpdata.Height * (bpdata.Width * 4) - (bpdata.Width * 4);
					if (this.m_imgPixelSize == 32) 
					{
						for(int y=0;y<bpdata.Height;y++) 
						{
							for(int x=0;x<bpdata.Width;x++) 
							{
								bw.Write(scan0[0]);
								bw.Write(scan0[1]);
								bw.Write(scan0[2]);
								bw.Write(scan0[3]);
								scan0 += 4;
							}
							scan0 -= bpdata.Width * 8;
						}
					}
					else 
					{
						for(int y=0;y<bpdata.Height;y++) 
						{
							for(int x=0;x<bpdata.Width;x++) 
							{
								// At 24 bits the alpha byte of each pixel is dropped.
								bw.Write(scan0[0]);
								bw.Write(scan0[1]);
								bw.Write(scan0[2]);
								scan0 += 4;
							}
							scan0 -= bpdata.Width * 8;
						}
					}
				}
				else 
				{
					if (this.m_imgPixelSize == 32) 
					{
						for(int y=0;y<bpdata.Height;y++) 
						{
							for(int x=0;x<bpdata.Width;x++) 
							{
								bw.Write(scan0[0]);
								bw.Write(scan0[1]);
								bw.Write(scan0[2]);
								bw.Write(scan0[3]);
								scan0 += 4;
							}
						}
					} 
					else 
					{
						for(int y=0;y<bpdata.Height;y++) 
						{
							for(int x=0;x<bpdata.Width;x++) 
							{
								bw.Write(scan0[0]);
								bw.Write(scan0[1]);
								bw.Write(scan0[2]);
								scan0 += 4;
							}
						}
					}
				}
			}
			bmp.UnlockBits(bpdata);
		}
		#endregion
	} // class
} // namespace
