// Stands in for FSHLib's FSHImage: reads an FSH container ("SHPI" header, directory of named
// entries, entry records), decodes the bitmap entries into Bitmaps and writes the container back.
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace FSHLib
{
	public class FSHImage
	{
		private string m_dirId;
		private ArrayList m_names = new ArrayList();
		private ArrayList m_blocks = new ArrayList();
		private ArrayList m_bitmaps = new ArrayList();

		/// <summary>
		/// Layout: "SHPI", uint32 file size, uint32 entry count, 4-byte directory id, then per entry
		/// a 4-byte name and a uint32 offset. Each entry runs from its offset to the next one.
		/// </summary>
		public FSHImage(Stream stream)
		{
			BinaryReader br = new BinaryReader(stream);
			if (Encoding.ASCII.GetString(br.ReadBytes(4)) != "SHPI")
				throw new InvalidDataException("Not an FSH (SHPI) file.");
			br.ReadUInt32();
			int count = br.ReadInt32();
			m_dirId = Encoding.ASCII.GetString(br.ReadBytes(4));

			string[] names = new string[count];
			int[] offsets = new int[count];
			for (int i = 0; i < count; i++)
			{
				names[i] = Encoding.ASCII.GetString(br.ReadBytes(4));
				offsets[i] = br.ReadInt32();
			}

			long start = stream.Position - (16 + 8 * count);
			int length = (int)(stream.Length - start);
			stream.Position = start;
			byte[] data = br.ReadBytes(length);

			for (int i = 0; i < count; i++)
			{
				// An entry ends where the nearest entry after it begins, or at the end of the file.
				int end = data.Length;
				for (int j = 0; j < count; j++)
					if (offsets[j] > offsets[i] && offsets[j] < end)
						end = offsets[j];
				byte[] block = new byte[end - offsets[i]];
				Array.Copy(data, offsets[i], block, 0, block.Length);
				m_names.Add(names[i]);
				m_blocks.Add(block);
			}

			for (int i = 0; i < count; i++)
			{
				byte[] block = (byte[])m_blocks[i];
				if (Enum.IsDefined(typeof(FSHBmpType), (int)block[0]))
					m_bitmaps.Add(new BitmapItem(Decode(block), (FSHBmpType)block[0]));
			}
		}

		public ArrayList Bitmaps
		{
			get { return m_bitmaps; }
		}

		/// <summary>
		/// Writes the header and directory with the entries laid out one after another.
		/// </summary>
		public void Save(Stream stream)
		{
			BinaryWriter bw = new BinaryWriter(stream);
			int offset = 16 + 8 * m_blocks.Count;
			int size = offset;
			foreach (byte[] block in m_blocks)
				size += block.Length;

			bw.Write(Encoding.ASCII.GetBytes("SHPI"));
			bw.Write(size);
			bw.Write(m_blocks.Count);
			bw.Write(Encoding.ASCII.GetBytes(m_dirId));
			for (int i = 0; i < m_blocks.Count; i++)
			{
				bw.Write(Encoding.ASCII.GetBytes((string)m_names[i]));
				bw.Write(offset);
				offset += ((byte[])m_blocks[i]).Length;
			}
			foreach (byte[] block in m_blocks)
				bw.Write(block);
			bw.Flush();
		}

		/// <summary>
		/// Entry record: code byte, 3-byte offset of the next attached record (0 for none), uint16
		/// width and height, four uint16 values, then the pixels of the main image.
		/// </summary>
		private Bitmap Decode(byte[] b)
		{
			int w = BitConverter.ToUInt16(b, 4);
			int h = BitConverter.ToUInt16(b, 6);
			int[] px = new int[w * h];
			int p = 16;

			switch ((FSHBmpType)b[0])
			{
				case FSHBmpType.RASTER_32BIT:
					for (int i = 0; i < px.Length; i++, p += 4)
						px[i] = BitConverter.ToInt32(b, p);
					break;
				case FSHBmpType.RASTER_16BIT:
					for (int i = 0; i < px.Length; i++, p += 2)
						px[i] = From565(BitConverter.ToUInt16(b, p));
					break;
				case FSHBmpType.RASTER_16BIT_ALPHA:
					for (int i = 0; i < px.Length; i++, p += 2)
						px[i] = From1555(BitConverter.ToUInt16(b, p));
					break;
				case FSHBmpType.RASTER_16BIT_4x4:
					for (int i = 0; i < px.Length; i++, p += 2)
						px[i] = From4444(BitConverter.ToUInt16(b, p));
					break;
				case FSHBmpType.RASTER_8BIT:
				{
					int[] pal = FindPalette(b);
					for (int i = 0; i < px.Length; i++, p++)
						px[i] = pal[b[p]];
					break;
				}
				case FSHBmpType.DXT1:
				case FSHBmpType.DXT3:
					DecodeDXT(b, p, w, h, (FSHBmpType)b[0] == FSHBmpType.DXT3, px);
					break;
			}

			Bitmap bmp = new Bitmap(w, h, PixelFormat.Format32bppArgb);
			BitmapData bd = bmp.LockBits(new Rectangle(0, 0, w, h), ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
			for (int y = 0; y < h; y++)
				Marshal.Copy(px, y * w, new IntPtr(bd.Scan0.ToInt64() + (long)y * bd.Stride), w);
			bmp.UnlockBits(bd);
			return bmp;
		}

		/// <summary>
		/// The palette of an 8-bit entry: its own attached palette record, else the file's "!pal"
		/// entry, else a grey ramp.
		/// </summary>
		private int[] FindPalette(byte[] b)
		{
			int at = 0;
			int next = b[1] | (b[2] << 8) | (b[3] << 16);
			while (next != 0 && at + next + 16 <= b.Length)
			{
				at += next;
				if (IsPalette(b[at]))
					return ReadPalette(b, at);
				next = b[at + 1] | (b[at + 2] << 8) | (b[at + 3] << 16);
			}
			for (int i = 0; i < m_names.Count; i++)
			{
				byte[] block = (byte[])m_blocks[i];
				if ((string)m_names[i] == "!pal" && IsPalette(block[0]))
					return ReadPalette(block, 0);
			}
			int[] grey = new int[256];
			for (int i = 0; i < 256; i++)
				grey[i] = unchecked((int)0xFF000000) | (i << 16) | (i << 8) | i;
			return grey;
		}

		private static bool IsPalette(byte code)
		{
			return code == 0x22 || code == 0x24 || code == 0x29 || code == 0x2A || code == 0x2D;
		}

		/// <summary>
		/// Palette record: the width field holds the colour count. Codes: 0x2A 32-bit, 0x24 24-bit,
		/// 0x22 24-bit with 6 bits per colour, 0x2D 16-bit 1:5:5:5, 0x29 16-bit 5:6:5.
		/// </summary>
		private static int[] ReadPalette(byte[] b, int at)
		{
			int[] pal = new int[256];
			int n = Math.Min(256, (int)BitConverter.ToUInt16(b, at + 4));
			int p = at + 16;
			for (int i = 0; i < n; i++)
			{
				switch (b[at])
				{
					case 0x2A:
						pal[i] = BitConverter.ToInt32(b, p); p += 4;
						break;
					case 0x24:
						pal[i] = unchecked((int)0xFF000000) | (b[p + 2] << 16) | (b[p + 1] << 8) | b[p]; p += 3;
						break;
					case 0x22:
						pal[i] = unchecked((int)0xFF000000) | ((b[p + 2] << 2) << 16) | ((b[p + 1] << 2) << 8) | (b[p] << 2); p += 3;
						break;
					case 0x2D:
						pal[i] = From1555(BitConverter.ToUInt16(b, p)); p += 2;
						break;
					case 0x29:
						pal[i] = From565(BitConverter.ToUInt16(b, p)); p += 2;
						break;
				}
			}
			return pal;
		}

		private static int Argb(int a, int r, int g, int bl)
		{
			return (a << 24) | (r << 16) | (g << 8) | bl;
		}

		private static int From565(int c)
		{
			int r = (c >> 11) & 0x1F, g = (c >> 5) & 0x3F, bl = c & 0x1F;
			return Argb(255, (r << 3) | (r >> 2), (g << 2) | (g >> 4), (bl << 3) | (bl >> 2));
		}

		private static int From1555(int c)
		{
			int r = (c >> 10) & 0x1F, g = (c >> 5) & 0x1F, bl = c & 0x1F;
			return Argb((c & 0x8000) != 0 ? 255 : 0, (r << 3) | (r >> 2), (g << 3) | (g >> 2), (bl << 3) | (bl >> 2));
		}

		private static int From4444(int c)
		{
			return Argb(((c >> 12) & 0xF) * 17, ((c >> 8) & 0xF) * 17, ((c >> 4) & 0xF) * 17, (c & 0xF) * 17);
		}

		/// <summary>
		/// 4x4 blocks left to right, top to bottom. DXT1: two 5:6:5 colours and 2-bit indices
		/// (three colours and transparent when the first colour is not above the second). DXT3: 4-bit
		/// alpha for each pixel before a colour block that always uses four colours.
		/// </summary>
		private static void DecodeDXT(byte[] b, int p, int w, int h, bool dxt3, int[] px)
		{
			int[] col = new int[4];
			for (int by = 0; by < h; by += 4)
			{
				for (int bx = 0; bx < w; bx += 4)
				{
					ulong alpha = 0;
					if (dxt3)
					{
						alpha = BitConverter.ToUInt64(b, p);
						p += 8;
					}
					int c0 = BitConverter.ToUInt16(b, p), c1 = BitConverter.ToUInt16(b, p + 2);
					uint idx = BitConverter.ToUInt32(b, p + 4);
					p += 8;

					col[0] = From565(c0);
					col[1] = From565(c1);
					if (c0 > c1 || dxt3)
					{
						col[2] = Mix(col[0], col[1], 2, 1, 3);
						col[3] = Mix(col[0], col[1], 1, 2, 3);
					}
					else
					{
						col[2] = Mix(col[0], col[1], 1, 1, 2);
						col[3] = 0;
					}

					for (int i = 0; i < 16; i++)
					{
						int x = bx + (i & 3), y = by + (i >> 2);
						if (x >= w || y >= h)
							continue;
						int c = col[(idx >> (2 * i)) & 3];
						if (dxt3)
							c = (c & 0x00FFFFFF) | ((int)((alpha >> (4 * i)) & 0xF) * 17 << 24);
						px[y * w + x] = c;
					}
				}
			}
		}

		private static int Mix(int a, int b, int wa, int wb, int d)
		{
			int r = (((a >> 16) & 0xFF) * wa + ((b >> 16) & 0xFF) * wb) / d;
			int g = (((a >> 8) & 0xFF) * wa + ((b >> 8) & 0xFF) * wb) / d;
			int bl = ((a & 0xFF) * wa + (b & 0xFF) * wb) / d;
			return Argb(255, r, g, bl);
		}
	}
}
