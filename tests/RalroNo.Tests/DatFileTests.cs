using System;
using System.IO;
using System.Text;
using RalroNo.DBPF;
using RalroNo.DBPF.IO;
using Xunit;

namespace RalroNo.Tests
{
	public class DatFileTests
	{
		static readonly byte[] Small = Encoding.ASCII.GetBytes("a small raw resource");
		static readonly byte[] Text = Encoding.ASCII.GetBytes(new StringBuilder().Insert(0, "compressible resource text, ", 60).ToString());

		static Unknown Resource(byte[] data, bool compressed)
		{
			Unknown u = Unknown.CreateInstance();
			u.RawData = data;
			u.IsCompressed = compressed;
			return u;
		}

		static byte[] Bytes(DatFile dat, DatIndexEntry entry)
		{
			DatSubFile sub = dat.Files[entry.SubFileID];
			sub.LoadUnknown();
			return ((Unknown)sub.FileObject).RawData;
		}

		/// <summary>A package of three resources (one compressed) written through DatFile.</summary>
		static string MakePackage(string dir, int minor)
		{
			string path = dir + "test.package";
			DatFile dat = new DatFile();
			if (minor == 1) dat.Create(path, 1, 1, 2); else dat.Create(path, 1, 0, 0);
			dat.Add(Resource(Small, false), TGIEntry.Create(0x11, 0x22, 0x33, 0x44));
			dat.Add(Resource(Text, true), TGIEntry.Create(0x11, 0x22, 0x34, 0));
			dat.Add(Resource(Small, false), TGIEntry.Create(0x55, 0x66, 0x33, 0));
			dat.Save();
			dat.Close();
			return path;
		}

		[Theory]
		[InlineData(0)]
		[InlineData(1)]
		public void CreatedPackageReloadsWithSameEntriesSizesAndBytes(int minor)
		{
			string path = MakePackage(Build.TempDir(), minor);
			DatFile dat = new DatFile();
			dat.Load(path);

			Assert.True(dat.IsLoaded);
			Assert.Equal(DatFileStates.Open, dat.State);
			Assert.Equal(minor, dat.Index.VerMinor);
			Assert.Equal(4, dat.Index.Count);		// three resources and the directory
			DatIndexEntry first = dat.Index[0], packed = dat.Index[1];
			Assert.Equal(TGIEntry.Create(0x11, 0x22, 0x33, minor == 1 ? 0x44u : 0u), first.TGI);
			Assert.Equal((uint)Small.Length, first.Size);
			Assert.False(first.Compressed);
			Assert.Equal(Small, Bytes(dat, first));

			Assert.True(packed.Compressed);
			Assert.Equal((uint)Text.Length, packed.RealSize);
			Assert.True(packed.Size < packed.RealSize);
			Assert.Equal(1, dat.Directory.Count);
			Assert.Equal(packed.TGI, dat.Directory[0].TGI);
			Assert.Equal(Text, Bytes(dat, packed));
			Assert.Same(dat, dat.Files[packed.SubFileID].ParentDatFile);
			dat.Close();
		}
	}
}
