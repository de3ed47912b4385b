using RalroNo.Types.TS2.SceneGraph;
using Xunit;

namespace RalroNo.Tests
{
	/// <summary>The TS2 scenegraph type library: an RCOL resource loads from a package entry and saves back.</summary>
	public class TS2SceneGraphTests : PackageTypeTests
	{
		[Fact]
		public void SceneGraphResourceLoadsItsLinksAndBlocksAndSavesBack()
		{
			byte[] d = B(1, 1u, 2u, 0x1C4A276Cu, 1, 0xED534136u,
				"cLevelInfo", 0xED534136u, 7u, "cSGResource", 0u, 2u, "lifo_name", 2, 2, 1u, 4u, new byte[] { 1, 2, 3, 4 });
			RCOL rcol = (RCOL)Open(0xED534136, "LIFO", d);
			Assert.Equal(0x1C4A276Cu, rcol.FileLinks[0].TypeID);
			LIFOBlock lifo = Assert.IsType<LIFOBlock>(rcol.Blocks[0]);
			Assert.Equal("lifo_name", lifo.SGRes.Filename);
			Assert.Equal(2, lifo.Wid);
			SavesBack(rcol, d);
		}
	}
}
