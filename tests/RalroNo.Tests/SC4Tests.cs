using System;
using System.Drawing;
using System.IO;
using System.Text;
using RalroNo.Support.XML;
using RalroNo.Types.SC4;
using Xunit;

namespace RalroNo.Tests
{
	public class SC4Tests
	{
		static byte[] Bytes(Action<BinaryWriter> write)
		{
			MemoryStream ms = new MemoryStream();
			BinaryWriter bw = new BinaryWriter(ms);
			write(bw);
			bw.Flush();
			return ms.ToArray();
		}

		/// <summary>An exemplar (or cohort) with a name (0x20, string) and a type (0x10, uint32).</summary>
		internal static byte[] ExemplarBytes(bool cohort, string name, uint type)
		{
			return Bytes(bw =>
			{
				bw.Write(Encoding.ASCII.GetBytes(cohort ? "CQZB1###" : "EQZB1###"));
				bw.Write(0u); bw.Write(0u); bw.Write(0u);
				bw.Write(2);
				bw.Write(0x20u); bw.Write((ushort)0x0C00); bw.Write((ushort)0x80); bw.Write((byte)0);
				bw.Write(name.Length); bw.Write(Encoding.ASCII.GetBytes(name));
				bw.Write(0x10u); bw.Write((ushort)0x0300); bw.Write((ushort)0); bw.Write((byte)0); bw.Write(type);
			});
		}

		/// <summary>An FSH file with one 8x4 DXT1 entry: left block red, right block blue over black.</summary>
		internal static byte[] FshBytes()
		{
			return Bytes(bw =>
			{
				bw.Write(Encoding.ASCII.GetBytes("SHPI")); bw.Write(16 + 8 + 16 + 16); bw.Write(1); bw.Write(Encoding.ASCII.GetBytes("G264"));
				bw.Write(Encoding.ASCII.GetBytes("0000")); bw.Write(24);
				bw.Write(0x60); bw.Write((ushort)8); bw.Write((ushort)4); bw.Write(new byte[8]);
				bw.Write((ushort)0xF800); bw.Write((ushort)0x001F); bw.Write(0u);
				bw.Write((ushort)0x001F); bw.Write((ushort)0x0000); bw.Write(0x55555500u);
			});
		}

		internal static void LoadExemplarProperties()
		{
			ExemplarProps.Instance.Load(Build.Dir + "config/plugins/SC4ExemplarProperties.xml");
		}

		[Fact]
		public void RuleLibraryStxrRoundTrips()
		{
			byte[] data = Bytes(bw =>
			{
				byte[] name = new byte[64];
				Encoding.ASCII.GetBytes("Paths").CopyTo(name, 0);
				bw.Write(name); bw.Write(0x12345678u); bw.Write(0xFFE00000u); bw.Write(2);
				bw.Write(1u); bw.Write(2u); bw.Write(3u); bw.Write(4u);
			});
			STXR stxr = new STXR();
			stxr.Load(data);
			Assert.Equal(2, stxr.Entries.Count);
			Assert.Equal(data, stxr.Save());
		}

		[Fact]
		public void HitLibraryHlsRoundTripsAndHitLoads()
		{
			byte[] data = Bytes(bw => { bw.Write((short)1); bw.Write((short)2); bw.Write(2); bw.Write(7u); bw.Write(9u); });
			HLS hls = new HLS();
			hls.Load(data);
			Assert.Equal(data, hls.Save());

			HIT hit = new HIT();
			hit.Load(Bytes(bw => { bw.Write(Encoding.ASCII.GetBytes("HIT!")); bw.Write(1u); bw.Write(3u); bw.Write(Encoding.ASCII.GetBytes("HIT!")); bw.Write(new byte[] { 5, 7, 12 }); bw.Write(0u); }));
			Assert.Equal(new byte[] { 5, 7, 12 }, hit.TrackData);
		}

		[Fact]
		public void ExemplarLoadsNamedPropertiesAndRoundTrips()
		{
			LoadExemplarProperties();
			byte[] data = ExemplarBytes(true, "Park", 0x21);
			Exemplar ex = new Exemplar();
			ex.Load(data);
			Assert.True(ex.IsCohort);
			Assert.Equal("Park", ex.Name);
			Assert.Equal(0x21u, ex.ExemplarType);
			Assert.Equal("Exemplar Name", ex.Properties[0].Name);
			Assert.Equal(data, ex.Save());
		}

		[Fact]
		public void LtextEditedSavesAndReadsBack()
		{
			LTEXT text = new LTEXT();
			text.Load(Bytes(bw => { bw.Write((short)2); bw.Write((short)0x1000); bw.Write(Encoding.Unicode.GetBytes("Hi")); }));
			Assert.Equal("Hi", text.Data);
			text.Data = "Grüße";
			LTEXT back = new LTEXT();
			back.Load(text.Save());
			Assert.Equal("Grüße", back.Data);
			Assert.Equal(5, back.Length);
		}

		[Fact]
		public void FshEntryDecodesToItsBitmapAndRoundTrips()
		{
			byte[] data = FshBytes();
			FSH fsh = new FSH();
			fsh.Load(data);
			FSHLib.BitmapItem item = (FSHLib.BitmapItem)fsh.BaseFSH.Bitmaps[0];
			Assert.Equal(FSHLib.FSHBmpType.DXT1, item.BmpType);
			Assert.Equal(new Size(8, 4), item.Bitmap.Size);
			Assert.Equal(Color.FromArgb(255, 255, 0, 0).ToArgb(), item.Bitmap.GetPixel(1, 1).ToArgb());
			Assert.Equal(Color.FromArgb(255, 0, 0, 0).ToArgb(), item.Bitmap.GetPixel(4, 1).ToArgb());
			Assert.Equal(Color.FromArgb(255, 0, 0, 255).ToArgb(), item.Bitmap.GetPixel(4, 0).ToArgb());
			Assert.Equal(data, fsh.Save());
		}

		[Fact]
		public void RgvwRoundTrips()
		{
			RGVW city = new RGVW();
			city.CityInfo.CityName = "Alpha";
			city.CityInfo.UnusedCityName = "Beta";
			city.Unknowns2.Unk6 = 6;
			city.Populations2.Add(new RGVWGroupPopulation(0x1010, 500));
			byte[] data = city.Save();
			RGVW back = new RGVW();
			back.Load(data);
			Assert.Equal("Beta", back.CityInfo.UnusedCityName);
			Assert.Equal(500u, back.Populations2[0].Population);
			Assert.Equal(data, back.Save());
		}
	}
}
