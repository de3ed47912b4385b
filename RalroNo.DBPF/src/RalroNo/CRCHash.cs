/*
 * Four static checksum routines. GenerateCRC32 is the usual reflected, table-driven CRC-32 with a
 * final inversion. GenerateCRC32_TS2 processes bits MSB-first with the plain polynomial and no
 * final inversion. The two CRC24 methods are table-driven and bitwise forms of the same MSB-first
 * 24-bit CRC. Each lookup table is built on the first call that needs it and is then shared.
 */
using System;

namespace RalroNo
{
	/// <summary>
	/// CRC32 and CRC24 checksum routines.
	/// </summary>
	public class CRCHash
	{
		#region CRC32 Declarations
		/// <summary>
		/// CRC32 constants: CRC32_POLY is the reflected polynomial of GenerateCRC32, CRC32_POLY_TS2
		/// the plain one of GenerateCRC32_TS2.
		/// </summary>
		private static uint CRC32_INIT = 0xffffffff;
		private static uint CRC32_POLY = 0xEDB88320;
		private static uint CRC32_POLY_TS2 = 0x04C11DB7;
		private static uint[] crcTable32;
		#endregion 
		
		#region CRC24 Declarations
		private static uint CRC24_INIT = 0xB704CE;
		private static uint CRC24_POLY = 0x1864CFB;
		private static uint[] crcTable24;
		#endregion

		/// <summary>
		/// For the ASCII input "123456789" this returns 0xCBF43926.
		/// </summary>
		public static uint GenerateCRC32(byte[] data)
		{
			if(crcTable32 == null || crcTable32.Length == 0)
				GenerateTable32();
			
			uint crc = CRC32_INIT;
			{
				uint i;
				for(int b = 0; b < data.Length; b++)
				{
					i = data[b];
					// Each byte is folded in least-significant bit first through one table lookup.
					crc = ((crc >> 8) & 0x00FFFFFF) ^ crcTable32[(crc ^ i) & 0xff];
				}
			}

			return crc ^ 0xffffffff;
		}

		/// <summary>
		/// Generate a CRC32 hash according to the methods used in TS2 archives.
		/// </summary>
		public static uint GenerateCRC32_TS2(byte[] data)
		{
			int i;
			uint mask, Byte, msb;
			uint crc = CRC32_INIT;
			for(i = 0; i < data.Length; i++)
			{
				Byte = data[i];
				for(mask = 0x80; mask > 0; mask >>= 1)
				{
					// Merging the input bit into the outgoing top bit is equivalent to XORing each
					// byte into the register's top before shifting.
					msb = crc & 0x80000000;
					crc <<= 1;
					if((Byte & mask) > 0)
						msb ^= 0x80000000;
					if(msb > 0)
						crc ^= CRC32_POLY_TS2;
				}
			}
			return crc;
		}

		private static void GenerateTable32()
		{
			crcTable32 = new uint[256];

			uint craft;
			for(int i = 0; i < 256; i++)
			{
				craft = (uint)i;
				for(int n = 8; n > 0; n--)
					if((craft & 1) != 0)
						craft = (craft >> 1) ^ CRC32_POLY;
					else
						craft >>= 1;
				crcTable32[i] = craft;
			}
		}

		/// <summary>
		/// Generate 24bit LUT values
		/// </summary>
		private static void GenerateTable24()
		{
			crcTable24 = new uint[256];

			uint byt;
			for(int i = 0; i < 256; i++)
			{
				// The byte goes in bits 16-23 and is shifted 8 times, and bit 24 is cleared by the
				// polynomial's top bit whenever it appears.
				byt = (uint)i<<16;
				for(int j = 0; j < 8; j++)
				{
					byt = byt << 1;
					if((byt & 0x1000000) != 0) 
						byt ^= CRC24_POLY;
				}
				crcTable24[i] = byt;
			}
		}

		/// <summary>
		/// Generate a 24bit CRC value
		/// </summary>
		public static uint GenerateCRC24_LUA(byte[] data)
		{
			if(crcTable24 == null || crcTable24.Length == 0)
				GenerateTable24();

			uint crc = CRC24_INIT;
			{
				uint lcrc;
				int index;
				for(int i = 0; i < data.Length; i++)
				{
					lcrc = data[i];
					index = ((int)crc>>16 ^ (int)lcrc)&(0xFF);
					// Bits shifted above bit 23 never reach the index, which masks bits 16-23, and
					// the final mask removes them.
					crc = (crc << 8) ^ crcTable24[index];
				}
			}
			return crc & 0x00FFFFFF;
		}

		/// <summary>
		/// This is the bitwise form of GenerateCRC24_LUA and returns the same value for the same
		/// input, without needing a table.
		/// </summary>
		public static uint GenerateCRC24_TS2(byte[] data)
		{
			uint crc = CRC24_INIT;

			for(int i = 0; i < data.Length; i++)
			{
				crc ^= (uint)data[i]<<16;
				for(int j = 0; j < 8; j++)
				{
					crc <<= 1;
					if((crc & 0x1000000) != 0)
						crc ^= CRC24_POLY;
				}
			}
			return crc & 0x00FFFFFF;
		}
	}
}
