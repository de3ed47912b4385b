/*
 * Comp turns a byte array into a QFS stream, and Decomp turns such a stream back into bytes. Comp
 * writes a header (0x10 0xFB and a 24-bit big-endian uncompressed length), then a series of
 * control codes. Each code carries a run of literal bytes, a back-reference into earlier output,
 * or both. Matches are found through hash chains keyed on the next two input bytes. Decomp reads
 * the header, which may sit after a 4-byte length prefix, and replays the codes into a buffer of
 * the declared size until it meets an end code of 0xFC or above. Every copy goes through
 * CheckRange, which throws DBPFException when a copy would leave its array.
 */
using System;

namespace RalroNo.DBPF
{
	/// <summary>
	/// A set of QFS compression and decompression methods.
	/// </summary>
	public class Compression
	{
		/// <summary>
		/// Compress a QFS stream using the proper algorithms to choose the correct
		/// section to compress and in what manner, and return the compressed stream
		/// </summary>
		/// <param name="data">The data to be compressed</param>
		/// <param name="incLen">Whether or not to include the length bytes at the beginning</param>
		/// <returns>The compressed stream or null</returns>
		public static byte[] Comp(byte[] data, bool incLen)
		{
			// WINDOW is the farthest back-reference the 4-byte code can express, since its 17
			// offset bits hold offset-1 up to 0x1FFFF. MAXCHNLEN caps how many candidates are
			// tried at each position.
			const int WINDOW = 131072;
			const int WMASK = WINDOW-1;
			const int MAXCHNLEN = 50;

			int outInd = 0;
			byte[] pad0, indat;
			int inLen, byte1, byte2, byte3;

			// For each pair of consecutive byte values, copyord1 holds the most recent position
			// where that pair starts, or -1. wrIndex links each position (mod WINDOW) to the
			// previous position with the same pair, which forms the match chains.
			int[,] copyord1 = new int[256,256];
			int[] wrIndex = new int[WINDOW];
			for(byte1 = 0; byte1 < 256; byte1++)
				for(byte2 = 0; byte2 < 256; byte2++)
					copyord1[(byte)byte1,(byte)byte2] = -1;

			int copylen, copyofs = 0, numPlain;
			for(byte3 = 0; byte3 < WINDOW; byte3++)
				wrIndex[byte3] = -1;

			inLen = data.Length;
			// The 1028 zero bytes of padding let the pair lookup at byte1+1 and match comparisons
			// of up to 1028 bytes run past the input's end without leaving the array.
			indat = new byte[inLen+1028];
			Array.Copy(data, 0, indat, 0, inLen);
			// Leaves room for literal expansion: a run of at most 112 literals costs one control
			// byte.
			pad0 = new byte[inLen + inLen / 8 + 16];
			pad0[0] = 0x10;
			pad0[1] = 0xFB;
			// Length is stored big-endian in three bytes, e.g. 70000 = 0x011170 gives 01 11 70.
			pad0[2] = (byte)(inLen >> 16);
			pad0[3] = (byte)((inLen >> 8) & 0xFF);
			pad0[4] = (byte)(inLen & 0xFF);
			outInd = 5;
			byte1 = 0;
			int lastEnc = 0;
			while(byte1 < inLen)
			{
				// The position is linked into its chain before the skip below, so bytes inside an
				// already-encoded match still serve as later candidates.
				int chn = copyord1[(long)indat[byte1], (long)indat[byte1+1]];
				int tmpPath = wrIndex[byte1 & WMASK] = chn;
				copyord1[(long)indat[byte1], (long)indat[byte1+1]] = byte1;
				if(byte1 < lastEnc)
				{
					byte1++;
					continue;
				}
				int chnCount = 0;
				copylen = 0;
				// Walks the chain from newest to oldest candidate and stops when a candidate falls
				// outside the window.
				while(tmpPath >= 0 && (byte1 - tmpPath)< WINDOW && (chnCount++ < MAXCHNLEN))
				{
					int i;
					// The comparison starts at 2 because chain members share the same first two
					// bytes by construction.
					for(i = 2; (indat[byte1+i] == indat[tmpPath+i] && i < 1028); i++);
					if(i > copylen)
					{
						copylen = i;
						copyofs = byte1 - tmpPath;
					}
					tmpPath = wrIndex[tmpPath & WMASK];
				}
				if(copylen > (inLen - byte1))
					copylen = byte1 - inLen;
				// Short matches are dropped because each longer-offset code would cost as many
				// bytes as it saves. A length of 3 needs an offset of at most 1024, and a length
				// of 4 needs at most 16384.
				if(copylen <= 2)
					copylen = 0;
				if(copylen == 3)
					if(copyofs > 1024)
						copylen = 0;
				if(copylen == 4)
					if(copyofs > 16384)
						copylen = 0;
				if(copylen > 0)
				{
					// Pending literals are flushed in multiples of 4 through 0xE0+n codes until at
					// most 3 remain, and those ride in the copy code's low bits. For example, 13
					// pending gives numPlain 2, code 0xE2, 12 bytes, and 1 left over.
					while(byte1 - lastEnc >= 4)
					{
						numPlain = (byte1 - lastEnc) / 4 - 1;
						if(numPlain > 27)
							numPlain = 27;
						pad0[outInd++] = (byte)(224 + numPlain);
						numPlain = 4 * numPlain + 4;
						Array.Copy(indat, lastEnc, pad0, outInd, numPlain);
						lastEnc += numPlain;
						outInd += numPlain;
					}
					numPlain = byte1 - lastEnc;
					if(copylen <= 10 && copyofs <= 1024)
					{
						// In the 2-byte code, bits 5-6 hold the high bits of offset-1, bits 2-4
						// hold length-3, and bits 0-1 hold the literal count. For length 5, offset
						// 300 and 1 literal, the bytes are 0x29 0x2B.
						pad0[outInd++] = (byte)(((copyofs - 1 >> 8 << 5) + ((copylen - 3) << 2) + numPlain));
						pad0[outInd++] = (byte)(copyofs - 1 & 0xFF);
						while(numPlain-- > 0)
							pad0[outInd++] = indat[lastEnc++];
						lastEnc+=copylen;
					}
					else if(copylen <= 67 && copyofs <= 16384)
					{
						// In the 3-byte code, the first byte is 0x80+length-4, up to 0xBF for
						// length 67. The second byte holds the literal count in its top two bits
						// and the top 6 bits of offset-1. The third byte holds the low byte.
						pad0[outInd++] = (byte)(128 + (copylen - 4));
						pad0[outInd++] = (byte)((numPlain << 6) + (copyofs - 1 >> 8));
						pad0[outInd++] = (byte)(copyofs - 1 & 0xFF);
						while(numPlain-- > 0)
							pad0[outInd++] = indat[lastEnc++];
						lastEnc+=copylen;
					}
					else if(copylen <= 1028 && copyofs < WINDOW)
					{
						// In the 4-byte code, the first byte sets bit 4 from offset bit 16, bits
						// 2-3 from the high bits of length-5, and the literal count. Three bytes
						// follow: the middle and low bytes of the offset, then the low byte of
						// length-5.
						copyofs--;
						pad0[outInd++] = (byte)(192 + (copyofs >> 16 << 4) + (copylen - 5 >> 8 << 2) + numPlain);
						pad0[outInd++] = (byte)(copyofs >> 8 & 0xFF);
						pad0[outInd++] = (byte)(copyofs & 0xFF);
						pad0[outInd++] = (byte)(copylen - 5 & 0xFF);
						while(numPlain-- > 0)
							pad0[outInd++] = indat[lastEnc++];
						lastEnc+=copylen;
					}
				}
				byte1++;
			}
			byte1 = inLen;
			// Trailing literals are flushed the same way, and the last 0–3 bytes go in the end
			// code 0xFC+n.
			while(byte1 - lastEnc >= 4)
			{
				numPlain = (byte1 - lastEnc) / 4 - 1;
				if(numPlain > 27)
					numPlain = 27;
				pad0[outInd++] = (byte)(224 + numPlain);
				numPlain = 4 * numPlain + 4;
				Array.Copy(indat, lastEnc, pad0, outInd, numPlain);
				lastEnc += numPlain;
				outInd += numPlain;
			}
			numPlain = byte1 - lastEnc;
			pad0[outInd++] = (byte)(252 + numPlain);
			while(numPlain-- > 0)
				pad0[outInd++] = indat[lastEnc++];
			byte[] padding = new byte[outInd];
			Array.Copy(pad0, 0, padding, 0, outInd);
			pad0 = padding;
			
			// Prepends the total length, including these 4 bytes, in the machine's byte order.
			// Decomp recognises this layout by finding the magic at offset 4.
			if(incLen)
			{
				padding = new byte[pad0.Length + 4];
				Array.Copy(pad0, 0, padding, 4, pad0.Length);
				byte[] lenarray = BitConverter.GetBytes(padding.Length);
				padding[0] = lenarray[0];
				padding[1] = lenarray[1];
				padding[2] = lenarray[2];
				padding[3] = lenarray[3];
				pad0 = padding;
			}
			return pad0;
		}
		
		public static byte[] Decomp(byte[] data)
		{
			int MagicNum, uSize, offset;
			int indOut = 0;
			
			byte[] output;
			byte inbyte;
			CheckRange(0, 5, data.Length);
			// The first byte's low bit is masked out, so 0x11 0xFB also matches. That bit selects
			// the longer header below.
			MagicNum = (data[0] & 0xFE) * 0x100 + data[1];
			int pad = 0;
			if(MagicNum != 0x10FB)
			{
				CheckRange(0, 6, data.Length);
				MagicNum = (data[4] & 0xFE) * 0x100 + data[5];
				if(MagicNum != 0x10FB)
					throw new NotSupportedException("The pack code is incorrect. This is either not a QFS file, or is of an unknown type.");
				pad = 4;
				CheckRange(0, 9, data.Length);
			}
			
			// This 24-bit big-endian size fixes the output buffer, and every write is checked
			// against it.
			uSize = (data[2 + pad] << 16) + (data[3 + pad] << 8) + data[4 + pad];
			offset = 5 + pad;
			indOut = 0;
			// With the low flag bit set, the stream body starts at offset 8 after any length prefix instead.
			if((data[pad] & 0x1) > 0)
				offset = 8 + pad;
			
			try
			{
				output = new byte[uSize];
				// byte2 and byte3 fall back to 0 near the end of the data, and each branch checks
				// the real bounds before using them.
				while(offset < data.Length && data[offset] < 0xFC)
				{
					inbyte = data[offset];
					int byte2 = offset + 1 < data.Length ? data[offset + 1] : 0;
					int byte3 = offset + 2 < data.Length ? data[offset + 2] : 0;
					// The 2-byte code copies 0–3 literals, then 3–10 bytes from up to 1024 back.
					// The bytes 0x29 0x2B give 1 literal, length 5 and offset 300.
					if((inbyte & 0x80) == 0)
					{
						CheckRange(offset, 2, data.Length);
						int numPlain = inbyte & 0x3;
						int plainOfs = indOut;
						offset+=2;
						int offsetSrc = offset;
						CheckRange(offsetSrc, numPlain, data.Length);
						CheckRange(plainOfs, numPlain, output.Length);
						indOut += numPlain;
						offset += numPlain;
						while(numPlain-- > 0)
							output[plainOfs++] = data[offsetSrc++];
						numPlain = ((inbyte & 0x1C) >> 2) + 3;
						int numCopy = ((inbyte >> 5) << 8) + byte2 + 1;
						plainOfs = indOut;
						offsetSrc = plainOfs - numCopy;
						CheckRange(offsetSrc, numPlain, output.Length);
						CheckRange(plainOfs, numPlain, output.Length);
						indOut += numPlain;
						// Copying byte by byte lets an offset shorter than the length repeat
						// recent output. For example, offset 1 with length 5 writes the same byte
						// five times.
						while(numPlain-- > 0)
							output[plainOfs++] = output[offsetSrc++];
					}
					else if((inbyte & 0x40) == 0)
					{
						// The 3-byte code takes its literal count from byte2's top bits, with
						// length 4–67 and offset up to 16384.
						CheckRange(offset, 3, data.Length);
						int numPlain = (byte2 >> 6) & 0x3;
						int plainOfs = indOut;
						int offsetSrc = offset + 3;
						CheckRange(offsetSrc, numPlain, data.Length);
						CheckRange(plainOfs, numPlain, output.Length);
						offset += numPlain + 3;
						indOut += numPlain;
						while(numPlain-- > 0)
							output[plainOfs++] = data[offsetSrc++];
						numPlain = (inbyte & 0x3F) + 4;
						int numCopy = ((byte2 & 0x3F) << 8) + byte3 + 1;
						plainOfs = indOut;
						offsetSrc = plainOfs - numCopy;
						CheckRange(offsetSrc, numPlain, output.Length);
						CheckRange(plainOfs, numPlain, output.Length);
						indOut += numPlain;
						while(numPlain-- > 0)
							output[plainOfs++] = output[offsetSrc++];
					}
					else if((inbyte & 0x20) == 0)
					{
						// The 4-byte code has length 5–1028, and inbyte bit 4 becomes offset bit
						// 16.
						CheckRange(offset, 4, data.Length);
						int byte4 = data[offset+3];
						int numPlain = inbyte & 0x3;
						int plainOfs = indOut;
						int offsetSrc = offset + 4;
						CheckRange(offsetSrc, numPlain, data.Length);
						CheckRange(plainOfs, numPlain, output.Length);
						offset += numPlain + 4;
						indOut += numPlain;
						while(numPlain-- > 0)
							output[plainOfs++] = data[offsetSrc++];
						numPlain = ((inbyte >> 2) & 0x3) * 0x100 + byte4 + 5;
						int numCopy = ((inbyte & 0x10) << 12) + (0x100 * byte2) + byte3 + 1;
						plainOfs = indOut;
						offsetSrc = plainOfs - numCopy;
						CheckRange(offsetSrc, numPlain, output.Length);
						CheckRange(plainOfs, numPlain, output.Length);
						indOut += numPlain;
						while(numPlain-- > 0)
							output[plainOfs++] = output[offsetSrc++];
					}
					else
					{
						// Codes 0xE0–0xFB are pure literal runs of 4 to 112 bytes.
						int numPlain = ((inbyte & 0x1F) << 2) + 4;
						int plainOfs = indOut;
						int offsetSrc = offset + 1;
						CheckRange(offsetSrc, numPlain, data.Length);
						CheckRange(plainOfs, numPlain, output.Length);
						offset += numPlain + 1;
						indOut += numPlain;
						while(numPlain-- > 0)
							output[plainOfs++] = data[offsetSrc++];
					}
				}
				// The end code's low two bits give 0–3 final literals, which are skipped once the
				// output is full.
				if(offset < data.Length && indOut < uSize)
				{
					int plainOfs = indOut;
					int offsetSrc = offset + 1;
					int numPlain = (data[offset] & 3);
					CheckRange(offsetSrc, numPlain, data.Length);
					CheckRange(plainOfs, numPlain, output.Length);
					Array.Copy(data, offsetSrc, output, plainOfs, numPlain);
				}
			}
			catch(OutOfMemoryException)
			{
				// A declared size too large to allocate yields null rather than an exception.
				output = null;
			}
			return output;
		}

		private static void CheckRange(int start, int count, int length)
		{
			// The check is written as start > length - count so that start + count cannot
			// overflow.
			if(start < 0 || count < 0 || start > length - count)
				throw new DBPFException("The compressed data is corrupt or truncated.");
		}
	}
}
