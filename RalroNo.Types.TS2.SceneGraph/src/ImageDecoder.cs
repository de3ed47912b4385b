/*
 * Converts texture pixel data between raw byte arrays and 32-bit ARGB GDI+ bitmaps. It handles
 * block-compressed DXT1, DXT3 and DXT5 (format codes 4, 5 and 8) and uncompressed four-, three-
 * and one-byte formats (codes 1, 2, 3 and 6). Each public entry point locks the bitmap, takes a
 * raw pointer to its pixels and dispatches on the format code to a private routine that walks
 * pixels or 4x4 blocks. DXT decoding splits each block into an alpha part and a colour part;
 * encoding builds a colour matrix per block and packs alpha, then colour, through a BinaryWriter.
 * A format code that matches no case decodes no pixels and encodes no bytes.
 */
using System;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using RalroNo.DBPF;

namespace RalroNo.Types.TS2.SceneGraph
{
	/// <summary>
	/// Summary description for ImageDecoder.
	/// </summary>
	internal class ImageDecoder
	{
		/// <summary>
		/// item.Data must hold a byte array; an element whose Data is a string fails this cast.
		/// </summary>
		public static void DecodeDXT(ref Bitmap bmp, uint fmt, TXTRElement item)
		{
			byte[] raw = (byte[])item.Data;
			DecodeDXT(ref bmp, fmt, raw);
		}

		/// <summary>
		/// The bitmap's own bounds set the decoded size, so bmp must already be allocated at the
		/// level's dimensions. The block count comes from the data length: 8 bytes per DXT1 block
		/// and 16 per DXT3 or DXT5 block, so a 16x16 DXT1 level is 16 blocks in 128 bytes.
		/// </summary>
		public static unsafe void DecodeDXT(ref Bitmap bmp, uint fmt, byte[] raw)
		{
			GraphicsUnit unit = GraphicsUnit.Pixel;
			RectangleF rectf = bmp.GetBounds(ref unit);
			Rectangle rect = Rectangle.FromLTRB((int)rectf.Left, (int)rectf.Top, (int)rectf.Right, (int)rectf.Bottom);
			// Locking as Format32bppArgb gives 4 bytes per pixel in B, G, R, A memory order with
			// rows wid*4 bytes apart, which the offset arithmetic in DecodeDXTColor relies on.
			BitmapData data = bmp.LockBits(rect, ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);

			byte* pb = (byte*)data.Scan0.ToPointer();
			// Pinning raw keeps it in place while the decoders read through pr; an empty array
			// throws here at raw[0].
			fixed (byte* pr = &raw[0])
			{
				switch (fmt)
				{
					case 4:
					{
						int bcnt = raw.Length / 8;
						ImageDecoder.DecodeDXT1(pr, pb, bcnt, data.Width, data.Height);
						break;
					}
					case 5:
					{
						// DXT3 and DXT5 blocks put 8 alpha bytes before the same 8 colour bytes
						// that DXT1 uses.
						int bcnt = raw.Length / 16;
						ImageDecoder.DecodeDXT3(pr, pb, bcnt, data.Width, data.Height);
						break;
					}
					case 8:
					{
						int bcnt = raw.Length / 16;
						ImageDecoder.DecodeDXT5(pr, pb, bcnt, data.Width, data.Height);
						break;
					}
				}
			}

			bmp.UnlockBits(data);
		}

		/// <summary>
		/// DXT1 has no alpha section, so one all-opaque 4x4 table serves every block; only index 3
		/// in three-colour blocks overrides it with 0.
		/// </summary>
		private static unsafe void DecodeDXT1(byte* pr, byte* pb, int bcnt, int wid, int hgt)
		{
			byte[,] alpha = new byte[4,4];
			for (int j = 0; j < 4; j++)
				for (int i = 0; i < 4; i++)
					alpha[j,i] = 255;

			int bx = 0, by = 0;
			for (int i = 0; i < bcnt; i++)
			{
				ImageDecoder.DecodeDXTColor(pr, pb, bx, by, wid, hgt, alpha, true);
				pr += 8;
				bx += 4;
				// Blocks run left to right, then top to bottom: bx advances 4 pixels per block and
				// wraps to the next 4-row band when it reaches a multiple of the width, so width 8
				// gives blocks at x=0 and x=4 before moving down.
				if (bx % wid == 0)
				{
					bx = 0;
					by += 4;
				}
			}
		}

		private static unsafe void DecodeDXT3(byte* pr, byte* pb, int bcnt, int wid, int hgt)
		{
			int bx = 0, by = 0;
			for (int i = 0; i < bcnt; i++)
			{
				byte[,] alpha;
				// The first 8 bytes hold sixteen explicit 4-bit alphas; pr then moves on to the
				// colour half.
				ImageDecoder.UnpackDXTFlatAlpha(pr, out alpha);
				pr += 8;

				ImageDecoder.DecodeDXTColor(pr, pb, bx, by, wid, hgt, alpha, false);
				pr += 8;

				bx += 4;
				if (bx % wid == 0)
				{
					bx = 0;
					by += 4;
				}
			}
		}

		private static unsafe void DecodeDXT5(byte* pr, byte* pb, int bcnt, int wid, int hgt)
		{
			int bx = 0, by = 0;
			for (int i = 0; i < bcnt; i++)
			{
				byte[,] alpha;
				// The first 8 bytes hold two alpha endpoints and sixteen 3-bit indices into the
				// table built from them.
				ImageDecoder.UnpackDXTAlpha(pr, out alpha);
				pr += 8;

				ImageDecoder.DecodeDXTColor(pr, pb, bx, by, wid, hgt, alpha, false);
				pr += 8;

				bx += 4;
				if (bx % wid == 0)
				{
					bx = 0;
					by += 4;
				}
			}
		}

		/// <summary>
		/// Decodes one 8-byte colour block into the 4x4 pixels whose top-left corner is (bx, by),
		/// taking each pixel's alpha from alpha[y,x]. Pixels at or past wid or hgt are skipped,
		/// which clips blocks for levels smaller than 4x4.
		/// </summary>
		private static unsafe void DecodeDXTColor(byte* pr, byte* pb, int bx, int by, int wid, int hgt, byte[,] alpha, bool dxt1)
		{
			uint color1, color2, color3, color4;
			ImageDecoder.UnpackDXTColors(pr, out color1, out color2, out color3, out color4, dxt1);

			// Byte 4 lands in the top 8 bits and byte 7 in the lowest 8, so taking two bits at a
			// time from the bottom starts on row 3; that is why y counts down from 3, and within
			// each byte the low bits go to x=0.
			uint pixel = 	(((uint)*(pr + 4)) << 24) +
							(((uint)*(pr + 5)) << 16) +
							(((uint)*(pr + 6)) << 8) +
							((uint)*(pr + 7));

			int i = 0;
			int ofs = 0;
			uint mask;
			for (int y = 3; y >= 0; y--)
			{
				// A clipped row still uses up its four 2-bit indices by advancing i by 4.
				if ((by + y < 0) || (by + y >= hgt)) { i += 4; continue; }
				for (int x = 0; x < 4; x++, i++)
				{
					// The inner loop still increments i for a skipped column, which keeps the
					// following indices aligned.
					if ((bx + x < 0) || (bx + x >= wid)) continue;
					mask = (pixel >> (i * 2)) & 3;
					// Example: with wid 8, a block at (4, 4) and pixel (1, 2), the offset is 6*32
					// + 16 + 4 = 212.
					ofs = ((by + y) * (wid * 4)) + ((bx * 4) + (x * 4));
					switch (mask)
					{
						case 0: ImageDecoder.WritePixel(pb, ofs, color1, alpha[y,x]); break;
						case 1: ImageDecoder.WritePixel(pb, ofs, color2, alpha[y,x]); break;
						case 2: ImageDecoder.WritePixel(pb, ofs, color3, alpha[y,x]); break;
						// In DXT1's three-colour mode, which sets color3's top byte, index 3 is
						// transparent.
						case 3: ImageDecoder.WritePixel(pb, ofs, color4, (color3 >> 24) != 0 ? (byte)0 : alpha[y,x]); break;
					}
				}		
			}
		}

		/// <summary>
		/// Reads the 8 alpha bytes as one 64-bit value in machine byte order and takes 4 bits per
		/// pixel in row-major order. Multiplying by 17 stretches 0..15 to 0..255, so 0xA becomes
		/// 170.
		/// </summary>
		private static unsafe void UnpackDXTFlatAlpha(byte* pr, out byte[,] alpha)
		{
			ulong* v = (ulong*)pr;
			ulong a = *v;
			alpha = new byte[4,4];

			int i = 0;
			for (int y = 0; y < 4; y++)
			{
				for (int x = 0; x < 4; x++)
				{
					byte alp = (byte)((a >> (i * 4)) & 0xF);
					alpha[y,x] = (byte)((alp * 17) & 0xFF);
					i++;
				}
			}
		}

		/// <summary>
		/// Builds the eight-entry alpha table. When a0 &gt; a1 the six other entries are evenly
		/// spaced between the endpoints, so a0=255 and a1=0 give values[2]=218; otherwise there are
		/// four in-between entries plus a fixed 0 and 255.
		/// </summary>
		private static unsafe void UnpackDXTAlpha(byte* pr, out byte[,] alpha)
		{
			alpha = new byte[4,4];
			byte a0 = *(pr);
			byte a1 = *(pr + 1);
			byte[] values = new byte[8];
			values[0] = a0;
			values[1] = a1;
			if (a0 > a1)
			{
				for (int k = 1; k < 7; k++)
					values[k + 1] = (byte)(((7 - k) * a0 + k * a1) / 7);
			}
			else
			{
				for (int k = 1; k < 5; k++)
					values[k + 1] = (byte)(((5 - k) * a0 + k * a1) / 5);
				values[6] = 0;
				values[7] = 255;
			}

			// Bytes 2 to 7 form a 48-bit little-endian number of sixteen 3-bit indices, with pixel
			// 0 in the lowest bits.
			ulong bits = 0;
			for (int k = 0; k < 6; k++)
				bits |= ((ulong)*(pr + 2 + k)) << (8 * k);

			int i = 0;
			for (int y = 0; y < 4; y++)
				for (int x = 0; x < 4; x++)
				{
					alpha[y,x] = values[(int)((bits >> (i * 3)) & 7)];
					i++;
				}
		}

		/// <summary>
		/// Expands the two little-endian RGB565 endpoints to 8 bits per channel. The factors 8.23
		/// and 4.05 scale 31 and 63 to just over 255, and the byte cast truncates, so red 16
		/// becomes 131.
		/// </summary>
		private static unsafe void UnpackDXTColors(byte* pr, out uint color1, out uint color2, out uint color3, out uint color4, bool dxt1)
		{
			ushort temp = *(pr);
			temp += (ushort)(*(pr + 1) << 8);
			ushort temp2 = *(pr + 2);
			temp2 += (ushort)(*(pr + 3) << 8);

			byte r0 = (byte)(((temp >> 11) & 0x1F) * 8.23);
			byte g0 = (byte)(((temp >> 5) & 0x3F) * 4.05);
			byte b0 = (byte)(((temp) & 0x1F) * 8.23);
			byte r1 = (byte)(((temp2 >> 11) & 0x1F) * 8.23);
			byte g1 = (byte)(((temp2 >> 5) & 0x3F) * 4.05);
			byte b1 = (byte)(((temp2) & 0x1F) * 8.23);

			// Colours are packed as 0x00RRGGBB, the layout WritePixel takes apart.
			color1 = ((uint)r0 << 16) + ((uint)g0 << 8) + b0;
			color2 = ((uint)r1 << 16) + ((uint)g1 << 8) + b1;

			// A DXT1 block whose first 565 value is below the second uses the midpoint as color3
			// and black as color4; equal values take the four-colour branch.
			if ((dxt1) && (temp < temp2))
			{
				color3 = (uint)((((r0 + r1) / 2 & 0xFF) << 16) + (((g0 + g1) / 2 & 0xFF) << 8) + ((b0 + b1) / 2 & 0xFF));
				color3 += 0xFF000000;
				color4 = 0;

			}
			else
			{
				// In four-colour mode color3 lies one third and color4 two thirds of the way from
				// the first endpoint to the second, using integer division per channel.
				color3 = (uint)((((2 * r0 + r1) / 3 & 0xFF) << 16) + (((2 * g0 + g1) / 3 & 0xFF) << 8) + ((2 * b0 + b1) / 3 & 0xFF));
				color4 = (uint)((((2 * r1 + r0) / 3 & 0xFF) << 16) + (((2 * g1 + g0) / 3 & 0xFF) << 8) + ((2 * b1 + b0) / 3 & 0xFF));
			}
		}

		/// <summary>
		/// Writes the low byte of color first, so 0x00RRGGBB fills the bitmap's B, G, R slots;
		/// color's top byte is ignored and alpha comes from the argument.
		/// </summary>
		private static unsafe void WritePixel(byte* pb, int ofs, uint color, byte alpha)
		{
			*(pb + ofs + 0) = (byte)(color);
			*(pb + ofs + 1) = (byte)(color >> 8);
			*(pb + ofs + 2) = (byte)(color >> 16);
			*(pb + ofs + 3) = alpha;
		}

		/// <summary>
		/// Passes the array from item.Data to the byte[] overload, which writes into that array in
		/// place.
		/// </summary>
		public static void EncodeDXT(Bitmap bmp, uint fmt, ref TXTRElement item)
		{
			EncodeDXT(bmp, fmt, (byte[])item.Data);
		}

		/// <summary>
		/// Width and height must be multiples of 4; any other size, or a null bitmap, throws.
		/// Blocks are written to a memory stream and then copied over raw. raw's length caps the
		/// copy, so output beyond it is dropped and any bytes past the output keep their old
		/// values.
		/// </summary>
		public static unsafe void EncodeDXT(Bitmap bmp, uint fmt, byte[] raw)
		{
			MemoryStream fs = new MemoryStream();
			BinaryWriter bw = new BinaryWriter(fs);

			//encode each block by row
			if ((bmp != null) && (bmp.Width % 4 == 0) && (bmp.Height % 4 == 0))
			{
				GraphicsUnit unit = GraphicsUnit.Pixel;
				RectangleF rectf = bmp.GetBounds(ref unit);
				Rectangle rect = Rectangle.FromLTRB((int)rectf.Left, (int)rectf.Top, (int)rectf.Right, (int)rectf.Bottom);
				BitmapData data = bmp.LockBits(rect, ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);

				byte* pb = (byte*)data.Scan0.ToPointer();
				switch (fmt)
				{
					case 4:	ImageDecoder.EncodeDXT1(pb, bw, data.Width, data.Height); break;
					case 5: ImageDecoder.EncodeDXT3(pb, bw, data.Width, data.Height); break;
					case 8: ImageDecoder.EncodeDXT5(pb, bw, data.Width, data.Height); break;
				}

				bmp.UnlockBits(data);

				// Closing flushes the writer; MemoryStream.ToArray still works on the closed
				// stream.
				bw.Close();

				byte[] encoded = fs.ToArray();
				Array.Copy(encoded, raw, Math.Min(encoded.Length, raw.Length));
			}
			else throw new Exception("Invalid bitmap size. Cannot encode images that are not multiples of 4 in width/height.");
		}

		/// <summary>
		/// Walks the bitmap one 4-row band at a time: pb is reset to the band's first row, then
		/// moves 16 bytes (four pixels) per block. This produces blocks in the same order
		/// DecodeDXT1 reads them.
		/// </summary>
		private static unsafe void EncodeDXT1(byte* pb, BinaryWriter bw, int wid, int hgt)
		{
			byte *original = pb;
			for (int by = 0; by < hgt; by += 4)
			{
				pb = original + (by * (wid * 4));
				for (int bx = 0; bx < wid; bx += 4)
				{
					int[,] mat = ImageDecoder.BuildColorMatrix(pb, wid);
					ImageDecoder.PackDXTColorBlock(bw, wid, hgt, mat);

					pb += 16;
				}
			}
		}

		/// <summary>
		/// Uses the same block walk as EncodeDXT1, but writes each block's 8-byte explicit alpha
		/// section before its colour section, the order DecodeDXT3 reads.
		/// </summary>
		private static unsafe void EncodeDXT3(byte* pb, BinaryWriter bw, int wid, int hgt)
		{
			byte *original = pb;
			for (int by = 0; by < hgt; by += 4)
			{
				pb = original + (by * (wid * 4));
				for (int bx = 0; bx < wid; bx += 4)
				{
					int[,] mat = ImageDecoder.BuildColorMatrix(pb, wid);
					ImageDecoder.PackDXTFlatAlphaBlock(bw, wid, hgt, mat);
					ImageDecoder.PackDXTColorBlock(bw, wid, hgt, mat);

					pb += 16;
				}
			}
		}

		/// <summary>
		/// Uses the same block walk as EncodeDXT1, but writes each block's 8-byte interpolated
		/// alpha section before its colour section, the order DecodeDXT5 reads.
		/// </summary>
		private static unsafe void EncodeDXT5(byte* pb, BinaryWriter bw, int wid, int hgt)
		{
			byte *original = pb;
			for (int by = 0; by < hgt; by += 4)
			{
				pb = original + (by * (wid * 4));
				for (int bx = 0; bx < wid; bx += 4)
				{
					int[,] mat = ImageDecoder.BuildColorMatrix(pb, wid);
					ImageDecoder.PackDXTInterpolatedAlphaBlock(bw, wid, hgt, mat);
					ImageDecoder.PackDXTColorBlock(bw, wid, hgt, mat);

					pb += 16;
				}
			}
		}

		/// <summary>
		/// Reduces each alpha to 4 bits with ac*15/255, so 255 becomes 15 and 128 becomes 7. It
		/// packs one little-endian ushort per row with x=0 in the low nibble, the layout
		/// UnpackDXTFlatAlpha reads back.
		/// </summary>
		private static void PackDXTFlatAlphaBlock(BinaryWriter bw, int wid, int hgt, int[,] alphas)
		{
			//do each row at a time
			for (int by = 0; by < 4; by++)
			{
				ushort av = 0;
				for (int bx = 0; bx < 4; bx++)
				{
					// alphas is indexed [column, row], as BuildColorMatrix fills it, and each int
					// is ARGB, so the top byte is alpha.
					byte ac = (byte)((alphas[bx,by] >> 24) & 0xFF);
					ac = (byte)((ac * 15) / 255);

					av |= (ushort)((ac & 0xF) << (bx * 4));
				}

				bw.Write(av);
			}
		}

		/// <summary>
		/// After the first pass values[0] holds the block's highest alpha and values[1] its lowest.
		/// The six entries in between are then filled with the formula UnpackDXTAlpha uses when a0
		/// &gt; a1.
		/// </summary>
		private static void PackDXTInterpolatedAlphaBlock(BinaryWriter bw, int wid, int hgt, int[,] alphas)
		{
			byte[] values = new byte[8];
			values[0] = 0;
			values[1] = 255;
			byte curr;
			for (int by = 0; by < 4; by++)
			{
				for (int bx = 0; bx < 4; bx++)
				{
					curr = (byte)((alphas[bx,by] >> 24) & 0xFF);
					if (curr > values[0]) values[0] = curr;
					if (curr < values[1]) values[1] = curr;
				}
			}

			// When every alpha is equal, all entries match, so every index is 0, and the decoder's
			// other table mode still maps index 0 back to that alpha.
			values[2] = (byte)((6 * values[0] + (values[1]) * 1) / 7);
			values[3] = (byte)((5 * values[0] + (values[1]) * 2) / 7);
			values[4] = (byte)((4 * values[0] + (values[1]) * 3) / 7);
			values[5] = (byte)((3 * values[0] + (values[1]) * 4) / 7);
			values[6] = (byte)((2 * values[0] + (values[1]) * 5) / 7);
			values[7] = (byte)((1 * values[0] + (values[1]) * 6) / 7);

			ulong bits = 0;
			byte alpha;
			int importance;
			int currImportance;
			byte bestIndex;
			for (int by = 0; by < 4; by++)
			{
				for (int bx = 0; bx < 4; bx++)
				{
					alpha = (byte)((alphas[bx,by] >> 24) & 0xFF);
					bestIndex = 0;
					importance = Int32.MaxValue;
					// Picks the entry with the smallest absolute difference; on a tie the lower
					// index wins.
					for (int i = 0; i < 8; i++)
					{
						currImportance = Math.Abs(alpha - values[i]);
						if (currImportance < importance)
						{
							importance = Math.Abs(alpha - values[i]);
							bestIndex = (byte)i;
						}
					}
					// Indices go in row-major order, 3 bits each, with pixel 0 in the lowest bits.
					bits |= ((ulong)bestIndex) << (3 * (by * 4 + bx));
				}
			}

			ushort lower = (ushort)((bits >> 32) & 0xFFFF);
			uint upper = (uint)(bits & 0xFFFFFFFF);

			// Writing the low 32 bits before the next 16 gives the 6-byte little-endian index
			// field that UnpackDXTAlpha rebuilds from bytes 2 to 7.
			bw.Write(values[0]);
			bw.Write(values[1]);
			bw.Write(upper);
			bw.Write(lower);
		}

		/// <summary>
		/// Chooses a minimum and a maximum endpoint from the block and writes them as RGB565. It
		/// then writes one byte of 2-bit table indices per row.
		/// </summary>
		private static void PackDXTColorBlock(BinaryWriter bw, int wid, int hgt, int[,] colors)
		{
			Color[] minMax = new Color[4];
			minMax[0] = Color.White;
			minMax[1] = Color.Black;
			//first find min max colors in block
			for (int by = 0; by < 4; by++)
			{
				for (int bx = 0; bx < 4; bx++)
				{
					// MinColor and MaxColor compare the packed ARGB ints as signed numbers, so
					// opaque pixels are ordered by red, then green, then blue.
					Color currColor = Color.FromArgb(colors[bx,by]);

					MinColor(ref minMax[0], currColor);
					MaxColor(ref minMax[1], currColor);
				}
			}

			//set the block colors
			if (minMax[0].ToArgb() <= minMax[1].ToArgb())
			{
				// Entries 2 and 3 complete the four-colour table that GetNearestTableColor chooses
				// from.
				minMax[2] = ImageDecoder.MixColors(minMax[0], minMax[1], (double)(1f/2), (double)(1f/2));
				minMax[3] = Color.Black;
			}
			else
			{
				minMax[2] = ImageDecoder.MixColors(minMax[0], minMax[1], 2.0/3, 1.0/3);
				minMax[3] = ImageDecoder.MixColors(minMax[0], minMax[1], 1.0/3, 2.0/3);
			}

			//pack the colors for the colorblock
			bw.Write(ImageDecoder.ReduceTo565(minMax[0]));
			bw.Write(ImageDecoder.ReduceTo565(minMax[1]));

			//now pack the index data in a bit table
			for (int by = 0; by < 4; by++)
			{
				// Looping x from 3 down to 0 while shifting left leaves x=0 in the lowest two
				// bits, and rows are written top first, which is the layout DecodeDXTColor reads.
				int packed_colors = 0x00000000;
				for (int bx = 3; bx >= 0; bx--)
				{
					packed_colors <<= 2;						
					packed_colors |= (ImageDecoder.GetNearestTableColor(minMax, Color.FromArgb(colors[bx,by])) & 0x3);
				}
						
				bw.Write((byte)packed_colors);
			}
		}

		/// <summary>
		/// Reads the 4x4 block starting at pb into mat[x, y]. After each row, ofs skips the
		/// remaining wid*4 - 16 bytes to reach the block's next row. On a little-endian machine
		/// each int comes out as 0xAARRGGBB, the form Color.FromArgb takes.
		/// </summary>
		private static unsafe int[,] BuildColorMatrix(byte* pb, int wid)
		{
			int[,] mat = new int[4,4];

			int ofs = 0;
			for (int by = 0; by < 4; by++)
			{
				for (int bx = 0; bx < 4; bx++)
				{
					mat[bx,by] = *((int *)(pb + ofs));
					ofs += 4;
				}

				ofs += (wid * 4) - (4 * 4);
			}

			return mat;
		}

		private static void MinColor(ref Color color1, Color color2)
		{
			if (color1.ToArgb() > color2.ToArgb()) color1 = color2;
		}

		private static void MaxColor(ref Color color1, Color color2)
		{
			if (color1.ToArgb() < color2.ToArgb()) color1 = color2;
		}

		/// <summary>
		/// Convert.ToByte rounds to the nearest integer with halves going to even, so 255*0.5 +
		/// 0*0.5 = 127.5 becomes 128; the result is always opaque.
		/// </summary>
		private static Color MixColors(Color color1, Color color2, double factor1, double factor2)
		{
			byte r = Convert.ToByte((double)(color1.R * factor1 + color2.R * factor2));
			byte g = Convert.ToByte((double)(color1.G * factor1 + color2.G * factor2));
			byte b = Convert.ToByte((double)(color1.B * factor1 + color2.B * factor2));
			return Color.FromArgb(255, r, g, b);
		}

		/// <summary>
		/// Scales each channel down and packs red into bits 11-15, green into 5-10 and blue into
		/// 0-4, so (255, 128, 0) gives 31, 31, 0 and 0xFBE0. The short cast keeps those 16 bits for
		/// BinaryWriter.
		/// </summary>
		private static short ReduceTo565(Color col)
		{
			int color = 0x00000000;
			color = ((int)(col.R) * 31 / 255 & 0x1F);
			color <<= 6;
			color |= ((int)(col.G) * 63 / 255 & 0x3F);
			color <<= 5;
			color |= ((int)(col.B) * 31 / 255 & 0x1F);
			return (short)color;
		}

		/// <summary>
		/// Returns the index of the table colour with the smallest squared RGB distance, ignoring
		/// alpha; on a tie the lower index wins.
		/// </summary>
		private static int GetNearestTableColor(Color[] colorSet, Color color)
		{
			double best_dist = Double.MaxValue;
			int nearIndex = 0;
			for (int j=0; j<4; j++)
			{
				double currDistance = ImageDecoder.ColorDistance(colorSet[j], color);
				if (currDistance < best_dist)
				{
					best_dist = currDistance;
					nearIndex = j;
				}
		    }

		    return (nearIndex & 0x3);
		}

		private static double ColorDistance(Color table, Color test)
		{
			return 	Math.Pow((table.R - test.R), 2) + 
					Math.Pow((table.G - test.G), 2) + 
					Math.Pow((table.B - test.B), 2);
		}

		/// <summary>
		/// item.Data must hold a byte array; an element whose Data is a string fails this cast.
		/// </summary>
		public static void DecodeARGB(ref Bitmap bmp, uint fmt, TXTRElement item)
		{
			byte[] raw = (byte[])item.Data;
			DecodeARGB(ref bmp, fmt, raw);
		}

		/// <summary>
		/// Maps the format to source bytes per pixel (4 for 1, 3 for 2, 1 for 3 and 6) and rejects
		/// data shorter than width*height pixels of that size. The product is computed in long so
		/// it cannot overflow; a 256x256 format-2 image needs 196608 bytes.
		/// </summary>
		public static unsafe void DecodeARGB(ref Bitmap bmp, uint fmt, byte[] raw)
		{
			int bytesPerPixel = 0;
			switch (fmt)
			{
				case 1: bytesPerPixel = 4; break;
				case 2: bytesPerPixel = 3; break;
				case 3:
				case 6: bytesPerPixel = 1; break;
			}
			if ((long)raw.Length < (long)bmp.Width * (long)bmp.Height * bytesPerPixel)
				throw new Exception("Invalid texture data. The data is too short for a " + bmp.Width + "x" + bmp.Height + " image.");

			GraphicsUnit unit = GraphicsUnit.Pixel;
			RectangleF rectf = bmp.GetBounds(ref unit);
			Rectangle rect = Rectangle.FromLTRB((int)rectf.Left, (int)rectf.Top, (int)rectf.Right, (int)rectf.Bottom);
			BitmapData data = bmp.LockBits(rect, ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);

			byte* pb = (byte*)data.Scan0.ToPointer();
			fixed (byte* pr = &raw[0])
			{
				switch (fmt)
				{
					case 1:
					{
						ImageDecoder.DecodeARGBColors(pr, pb, data.Width, data.Height);
						break;
					}
					case 2:
					{
						ImageDecoder.DecodeRGBColors(pr, pb, data.Width, data.Height);
						break;
					}
					// Format 3 keeps its byte as alpha only: pixels are first written as opaque
					// grey, then AverageColorToAlpha turns each into black with that grey as
					// alpha, so 200 becomes (0, 0, 0, 200).
					case 3:
					{
						ImageDecoder.DecodeGrayscaleColor(pr, pb, data.Width, data.Height);

						//average each pixel and set as alpha
						pb = (byte*)data.Scan0.ToPointer();
						ImageDecoder.AverageColorToAlpha(pb, data.Width, data.Height);
						break;
					}
					case 6:
					{
						ImageDecoder.DecodeGrayscaleColor(pr, pb, data.Width, data.Height);
						break;
					}
				}
			}

			bmp.UnlockBits(data);
		}

		/// <summary>
		/// Sets each pixel's colour bytes to 0 and its alpha to the integer mean of the old three
		/// colour bytes.
		/// </summary>
		private static unsafe void AverageColorToAlpha(byte* pb, int wid, int hgt)
		{
			byte r, g, b;
			for (int j = 0; j < hgt; j++)
			{
				for (int i = 0; i < wid; i++)
				{
					r = *(pb + 0);
					g = *(pb + 1);
					b = *(pb + 2);

					*(pb + 0) = *(pb + 1) = *(pb + 2) = 0x00;
					*(pb + 3) = (byte)((r + g + b) / 3);

					pb += 4;
				}
			}
		}

		/// <summary>
		/// Copies each 4-byte pixel unchanged, so the raw data must already be in the bitmap's B,
		/// G, R, A memory order; EncodeARGBColor writes the same order back.
		/// </summary>
		private static unsafe void DecodeARGBColors(byte* pr, byte* pb, int wid, int hgt)
		{
			//read RGBA channels and copy to corresponding alphas
			byte r, g, b, a;
			for (int j = 0; j < hgt; j++)
			{
				for (int i = 0; i < wid; i++)
				{
					r = *(pr + 0);
					g = *(pr + 1);
					b = *(pr + 2);
					a = *(pr + 3);

					*(pb + 0) = r;
					*(pb + 1) = g;
					*(pb + 2) = b;
					*(pb + 3) = a;

					pr += 4;
					pb += 4;
				}
			}
		}

		/// <summary>
		/// Reverses each 3-byte source pixel into the B, G, R memory slots and sets alpha to 255,
		/// the inverse of EncodeRGBColor.
		/// </summary>
		private static unsafe void DecodeRGBColors(byte* pr, byte* pb, int wid, int hgt)
		{
			//read RGB channels, flip R & B and copy to corresponding alphas
			byte r, g, b;
			for (int j = 0; j < hgt; j++)
			{
				for (int i = 0; i < wid; i++)
				{
					r = *(pr + 0);
					g = *(pr + 1);
					b = *(pr + 2);

					*(pb + 0) = b;
					*(pb + 1) = g;
					*(pb + 2) = r;
					*(pb + 3) = 0xFF;

					pr += 3;
					pb += 4;
				}
			}
		}

		/// <summary>
		/// Spreads each source byte over the B, G and R slots with full alpha.
		/// </summary>
		private static unsafe void DecodeGrayscaleColor(byte* pr, byte* pb, int wid, int hgt)
		{
			//copy to color channels and all alphas are 255
			byte gray;
			for (int j = 0; j < hgt; j++)
			{
				for (int i = 0; i < wid; i++)
				{
					gray = *(pr + 0);

					*(pb + 0) = gray;
					*(pb + 1) = gray;
					*(pb + 2) = gray;
					*(pb + 3) = 0xFF;

					pr += 1;
					pb += 4;
				}
			}
		}

		/// <summary>
		/// Unlike EncodeDXT, this replaces item.Data with a new array sized to the output, so the
		/// bitmap may be any size.
		/// </summary>
		public static unsafe void EncodeARGB(Bitmap bmp, uint fmt, ref TXTRElement item)
		{
			MemoryStream fs = new MemoryStream();
			BinaryWriter bw = new BinaryWriter(fs);

			GraphicsUnit unit = GraphicsUnit.Pixel;
			RectangleF rectf = bmp.GetBounds(ref unit);
			Rectangle rect = Rectangle.FromLTRB((int)rectf.Left, (int)rectf.Top, (int)rectf.Right, (int)rectf.Bottom);
			BitmapData data = bmp.LockBits(rect, ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);

			byte* pb = (byte*)data.Scan0.ToPointer();
			switch (fmt)
			{
				case 1:
				{
					ImageDecoder.EncodeARGBColor(pb, bw, bmp.Width, bmp.Height);
					break;
				}
				case 2:
				{
					ImageDecoder.EncodeRGBColor(pb, bw, bmp.Width, bmp.Height);
					break;
				}
				case 3:
				{
					// Format 3 takes each pixel's alpha byte (pb + 3) and format 6 its first
					// colour byte, matching where DecodeARGB put the grey value for each format.
					ImageDecoder.EncodeGrayscaleColor(pb + 3, bw, bmp.Width, bmp.Height);
					break;
				}
				case 6:
				{
					ImageDecoder.EncodeGrayscaleColor(pb, bw, bmp.Width, bmp.Height);
					break;
				}
			}

			bmp.UnlockBits(data);

			//need to update associated TXTR item
			item.Data = fs.ToArray();
		}

		/// <summary>
		/// Writes each pixel's 4 bytes in memory order, pb+0 first, which mirrors DecodeARGBColors.
		/// </summary>
		private static unsafe void EncodeARGBColor(byte* pb, BinaryWriter bw, int wid, int hgt)
		{
			//write RGBA channels in order
			byte r, g, b, a;
			for (int j = 0; j < hgt; j++)
			{
				for (int i = 0; i < wid; i++)
				{
					a = *(pb + 3);
					b = *(pb + 2);
					g = *(pb + 1);
					r = *(pb + 0);

					bw.Write(r);
					bw.Write(g);
					bw.Write(b);
					bw.Write(a);

					pb += 4;
				}
			}
		}

		/// <summary>
		/// Writes bytes 2, 1, 0 of each pixel and drops alpha, which mirrors DecodeRGBColors.
		/// </summary>
		private static unsafe void EncodeRGBColor(byte* pb, BinaryWriter bw, int wid, int hgt)
		{
			//write RGB channels, flip R & B
			byte r, g, b;
			for (int j = 0; j < hgt; j++)
			{
				for (int i = 0; i < wid; i++)
				{
					b = *(pb + 2);
					g = *(pb + 1);
					r = *(pb + 0);

					bw.Write(b);
					bw.Write(g);
					bw.Write(r);

					pb += 4;
				}
			}
		}

		/// <summary>
		/// Writes one byte per pixel and steps 4 bytes, so the caller's starting offset chooses the
		/// channel.
		/// </summary>
		private static unsafe void EncodeGrayscaleColor(byte* pb, BinaryWriter bw, int wid, int hgt)
		{
			//write each 32-bit pixel as 8-bit
			for (int j = 0; j < hgt; j++)
			{
				for (int i = 0; i < wid; i++)
				{
					bw.Write(*pb);

					pb += 4;
				}
			}
		}
	}
}
