using System.IO;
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

			// A DXT5 texture element keeps the type byte that precedes its data, and its alpha
			// (endpoints 255 and 0, every pixel index 1) decodes as fully transparent.
			d = B(0, 1, 0x1C4A276Cu, "cImageData", 0x1C4A276Cu, 8u, "cSGResource", 0u, 2u, "tex", 4u, 4u, 8u, 1u, 0f, 1u, 0u,
				(byte)0, 16, new byte[] { 255, 0, 0x49, 0x92, 0x24, 0x49, 0x92, 0x24 }, 0u, 0u, 0u, 0u);
			rcol = (RCOL)Open(0x1C4A276C, "TXTR", d);
			Assert.Equal(0, ((TXTRBlock)rcol.Blocks[0]).GetImage(0, 0).GetPixel(3, 3).A);
			SavesBack(rcol, d);
			// A DXT1 block whose first colour is below its second has three colours, and index 3 is transparent.
			d = B(0, 1, 0x1C4A276Cu, "cImageData", 0x1C4A276Cu, 8u, "cSGResource", 0u, 2u, "tex", 4u, 4u, 4u, 1u, 0f, 1u, 0u,
				(byte)0, 8, new byte[] { 0, 0, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF }, 0u, 0u, 0u, 0u);
			rcol = (RCOL)Open(0x1C4A276C, "TXTR", d);
			Assert.Equal(0, ((TXTRBlock)rcol.Blocks[0]).GetImage(0, 0).GetPixel(3, 3).A);
			// A block of an unknown kind saves the resource as it was loaded.
			d = B(0, 1, 0x12345678u, new byte[8]);
			SavesBack(Open(0xED534136, "LIFO", d), d);
		}

		static T Again<T>(T block) where T : RCOLBlock, new()
		{
			MemoryStream ms = new MemoryStream();
			block.Save(new BinaryWriter(ms));
			ms.Position = 0;
			T back = new T();
			back.Load(new BinaryReader(ms));
			Assert.Equal(ms.Length, ms.Position);
			return back;
		}

		[Fact]
		public void AnimationAndGeometryNodeBlocksLoadWhatTheySave()
		{
			ANIMBlock anim = new ANIMBlock();
			anim.ObjectName = "obj";
			anim.ObjectModifier = "";
			ANIMP1 p1 = new ANIMP1();
			p1.BlendObject = "blend";
			anim.P1.Add(p1);
			ANIMP7 p7 = new ANIMP7();
			p7.Unk2 = 5;
			p7.ConfigStr = "config";
			anim.P7.Add(p7);
			anim = Again(anim);
			Assert.Equal(5, anim.P7[0].Unk2);
			Assert.Equal("config", anim.P7[0].ConfigStr);

			GMNDBlock node = new GMNDBlock();
			node.Blocks.Add(new GMNDBlock());
			Assert.IsType<GMNDBlock>(Again(node).Blocks[0]);
		}
	}
}
