/*
 * Holds the mip-level elements of one texture and converts them to and from a stream and bitmaps.
 * Load reads a version-dependent number of elements, each either length-prefixed pixel bytes or a
 * string, followed by a trailer, and Save writes the same layout back. GetImage sizes and decodes
 * one level through ImageDecoder, using the parent block's width, height and format, and SetImage
 * encodes one; UpdateTexture scales a full-size bitmap into each level. The last element is the
 * full-size level.
 */
using System;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using System.Collections;
using RalroNo.DBPF;

namespace RalroNo.Types.TS2.SceneGraph
{
	/// <summary>
	/// Summary description for TXTRItem.
	/// </summary>
	public class TXTRItem
	{
		private uint m_mipCount;
		private uint m_version;
		private TXTRBlock m_parent;

		/// <summary>
		/// The number of elements Load read and Save writes. Only Load sets it, so Save on an item
		/// that was never loaded writes no elements.
		/// </summary>
		private uint m_intCount;
		private ArrayList m_items;

		private uint m_unk1;
		private uint m_creator;
		private uint m_unk2;

		public TXTRItem(uint mipCount, uint version, TXTRBlock parent)
		{
			m_mipCount = mipCount;
			m_version = version;

			m_items = new ArrayList();

			m_parent = parent;
		}

		public ArrayList Items { get { return m_items; } }

		public uint Unknown1 { get { return m_unk1; } set { m_unk1 = value; } }
		public uint CreatorID { get { return m_creator; } set { m_creator = value; } }
		public uint Unknown2 { get { return m_unk2; } set { m_unk2 = value; } }

		public Bitmap GetImage(int mip)
		{
			Bitmap bmp;

			PixelFormat fmt = PixelFormat.Format32bppArgb;

			int wid = (int)m_parent.Width;
			int hgt = (int)m_parent.Height;
			int levels = m_items.Count;
			int fullId = mip+1;
			// Level size follows list position: the last element is full size and each step back
			// halves it, so 256x256 with 9 elements gives 64x64 for mip 6. Sizes never drop below
			// 1.
			for (int i = levels; i > fullId; i--)
			{
				wid /= 2;
				hgt /= 2;
			}
			wid = Math.Max(1, wid);
			hgt = Math.Max(1, hgt);

			TXTRElement item = (TXTRElement)m_items[mip];
			if (item.DataType == 0)
			{
				bmp = new Bitmap(wid, hgt, fmt);
				// An element that already holds an Image returns that bitmap instead of being
				// decoded.
				if (item.Image == null)
				{
					//decode image
					//fmt decides which format the data is in
					switch (m_parent.Format)
					{
						case 0x04: //DXT1
						case 0x05: //DXT3
						case 0x08: //DXT5
						{
							ImageDecoder.DecodeDXT(ref bmp, m_parent.Format, item);
							break;
						}
						case 0x01: //ARGB
						case 0x02: //RGB
						case 0x03: //Grayscale
						case 0x06: //LTEX
						case 0x09: //INTZ
						{
							ImageDecoder.DecodeARGB(ref bmp, m_parent.Format, item);
							break;
						}
					}
				}
				else
				{
					bmp = item.Image;
				}
				return bmp;
			}
			else
			{
				//specular XNormal items are not decoded
				return null;
			}
		}

		/// <summary>
		/// For the DXT formats the bitmap's sides must be multiples of 4, and the encoded bytes
		/// overwrite the element's existing array; the other formats replace the array.
		/// </summary>
		public void SetImage(int mip, Bitmap bmp)
		{
			TXTRElement item = (TXTRElement)m_items[mip];

			//fmt decides which format to encode as
			switch (m_parent.Format)
			{
				case 0x04: //DXT1
				case 0x05: //DXT3
				case 0x08: //DXT5
				{
					ImageDecoder.EncodeDXT(bmp, m_parent.Format, ref item);
					break;
				}
				case 0x01: //ARGB
				case 0x02: //RGB
				case 0x03: //Grayscale
				case 0x06: //LTEX
				case 0x09: //INTZ
				{
					ImageDecoder.EncodeARGB(bmp, m_parent.Format, ref item);
					break;
				}
			}

			// The encoders take item by ref, so storing it back puts the value they left in item
			// into the list.
			m_items[mip] = item;
		}

		public void UpdateTexture(Bitmap bmp)
		{
			if ((bmp.Width != m_parent.Width) || (bmp.Height != m_parent.Height))
			{
				throw new Exception("The bitmap is not the correct size. It must be " + m_parent.Width + "x" + m_parent.Height + " pixels.");
			}

			// Walks the elements front to back while mipIndex counts down from the last, so step k
			// writes a copy scaled by 1/2^k into element Count-1-k. The full-size bitmap therefore
			// goes to the last element, which matches GetImage's sizing.
			int mipIndex = m_items.Count - 1;
			double factor = 1.0;
			foreach (TXTRElement txtrItem in m_items)
			{
				if (txtrItem.DataType == 0)
				{
					this.SetImage(mipIndex, new Bitmap(bmp, (int)(bmp.Width * factor), (int)(bmp.Height * factor)));
				}

				mipIndex--;

				factor /= 2.0;
			}
		}

		public void Load(BinaryReader br)
		{
			// Versions 7 and 8 take the element count from the mip count, and version 9 reads it
			// from the stream. Any other version leaves it at 0, so no elements and no trailer are
			// read.
			if (m_version == 0x07 || m_version == 0x08)
			{
				m_intCount = m_mipCount;
			}
			else if (m_version == 0x09)
			{
				m_intCount = br.ReadUInt32();
			}
			for (int i = 0; i < m_intCount; i++)
			{
				TXTRElement item = new TXTRElement();
				item.DataType = br.ReadByte();
				// Type 0 is a 32-bit byte count followed by the pixel bytes; any other type is a
				// BinaryReader length-prefixed string.
				if (item.DataType == 0)
				{
					//raw texture data, so determine # bytes to expect
					int rawBytes = br.ReadInt32();
					byte[] raw = br.ReadBytes(rawBytes);
					item.Data = raw;
				}
				else
				{
					string specXNorm = br.ReadString();
					item.Data = specXNorm;
				}

				m_items.Add(item);
			}
			if (m_version == 0x07)
			{
				m_unk1 = br.ReadUInt32();
			}
			else if (m_version == 0x08 || m_version == 0x09)
			{
				m_creator = br.ReadUInt32();
				m_unk2 = br.ReadUInt32();
			}
		}

		public void Save(BinaryWriter bw)
		{
			// The count goes into the stream only for version 9, matching Load; the loop writes
			// m_intCount elements, not the list's own count.
			if (m_version == 0x07 || m_version == 0x08)
			{
			}
			else if (m_version == 0x09)
			{
				bw.Write(m_intCount);
			}
			for (int i = 0; i < m_intCount; i++)
			{
				TXTRElement item = (TXTRElement)m_items[i];
				bw.Write(item.DataType);
				if (item.DataType == 0)
				{
					byte[] txtr = (byte[])item.Data;
					bw.Write((uint)txtr.Length);
					bw.Write(txtr);
				}
				else
				{
					string specXNorm = (string)item.Data;
					bw.Write(specXNorm);
				}
			}
			if (m_version == 0x07)
			{
				bw.Write(m_unk1);
			}
			else if (m_version == 0x08 || m_version == 0x09)
			{
				bw.Write(m_creator);
				bw.Write(m_unk2);
			}
		}
	}
}
