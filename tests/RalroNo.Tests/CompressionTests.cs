/*
 * Round-trips repetitive text through the QFS compressor, requiring a shorter output and a
 * decompression that restores the exact bytes.
 */
using System.Text;
using RalroNo.DBPF;
using Xunit;

namespace RalroNo.Tests
{
	public class CompressionTests
	{
		[Fact]
		public void QfsCompressedDataDecompressesToTheSameBytes()
		{
			byte[] data = Encoding.ASCII.GetBytes(new StringBuilder().Insert(0, "DBPF package resource text, ", 40).ToString());
			byte[] packed = Compression.Comp(data, true);
			Assert.True(packed.Length < data.Length);
			Assert.Equal(data, Compression.Decomp(packed));
		}
	}
}
