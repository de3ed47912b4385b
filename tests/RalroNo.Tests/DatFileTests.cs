using System;
using System.IO;
using System.Reflection;
using System.Drawing;
using System.Drawing.Imaging;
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

		[Fact]
		public void OpenedPackageFindsReadsMarksDeletesPurgesAndSavesAs()
		{
			string dir = Build.TempDir();
			DatFile dat = new DatFile();
			dat.Load(MakePackage(dir, 1));

			Assert.Equal(2, dat.Find(DatFindFileCriteria.ByTGIRCombo(0x11, 0, 0, 0, TGIMethodFlags.TypeID)).Count);
			Assert.Equal(1, dat.Find(DatFindFileCriteria.ByTGIRCombo(0, 0x66, 0, 0, TGIMethodFlags.GroupID)).Count);
			Assert.Equal(2, dat.Find(DatFindFileCriteria.ByTGIRCombo(0, 0, 0x33, 0, TGIMethodFlags.InstanceID)).Count);
			DatIndexEntry found = dat.FindFirst(DatFindFileCriteria.ByTGI(0x55, 0x66, 0x33));
			Assert.Equal(Small, Bytes(dat, found));

			dat.Mark(found.SubFileID);
			dat.Mark(0);
			dat.Unmark(0);
			dat.DeleteMarked();
			Assert.True(dat.Index[found.SubFileID].Deleted);
			Assert.False(dat.Index[0].Deleted);
			dat.PurgeDeleted();
			Assert.Equal(3, dat.Index.Count);
			Assert.Equal(DatIndexEntry.Empty, dat.FindFirst(DatFindFileCriteria.ByTGI(0x55, 0x66, 0x33)));

			dat.Save(dir + "other.package", true);
			dat.Close();
			Assert.Equal(dir + "other.package", dat.Path);
			DatFile other = new DatFile();
			other.Load(dir + "other.package");
			Assert.Equal(3, other.Index.Count);
			Assert.Equal(Text, Bytes(other, other.FindFirst(DatFindFileCriteria.ByTGI(0x11, 0x22, 0x34))));
			other.Close();
		}

		[Fact]
		public void TypeFactoryGivesAnEntryTheTypeNameAndClassOfTheConfiguredLibrary()
		{
			// The factory reads config\ and types\ under its base path (the program folder).
			Build.UseTypeFactory();
			MemoryStream png = new MemoryStream();
			new Bitmap(2, 3).Save(png, ImageFormat.Png);
			string path = Build.TempDir() + "image.package";
			DatFile dat = new DatFile();
			dat.GameName = "TS2";
			dat.Create(path, 1, 1, 2);
			dat.Add(Resource(png.ToArray(), false), TGIEntry.Create(0x856DDBAC, 1, 2, 3));
			dat.Save();
			dat.Close();

			dat.Load(path);
			Assert.Equal("PNG", dat.Index[0].TypeName);
			DatSubFile sub = dat.Files[0];
			Assert.Equal("RalroNo.Types.Global.ImageWrapper", sub.FileTypeDesc.ClassName);
			sub.Load();
			Assert.Equal("RalroNo.Types.Global.ImageWrapper", sub.FileObject.GetType().FullName);
			Assert.Equal(3, ((Bitmap)sub.FileObject.GetType().GetProperty("WrappedImage").GetValue(sub.FileObject, null)).Height);
			dat.Close();
		}

		[Fact]
		public void NonDbpfOrTruncatedFileRaisesDbpfException()
		{
			string dir = Build.TempDir();
			File.WriteAllBytes(dir + "text.package", Encoding.ASCII.GetBytes(new string('x', 200)));
			DatFile dat = new DatFile();
			Assert.Throws<DBPFException>(() => dat.Load(dir + "text.package"));
			Assert.Equal(DatFileStates.Errored, dat.State);

			byte[] whole = File.ReadAllBytes(MakePackage(dir, 0));
			byte[] cut = new byte[whole.Length - 30];
			Array.Copy(whole, cut, cut.Length);
			Assert.Throws<DBPFException>(() => new DatFile().Load(cut));
			Assert.Throws<DBPFException>(() => new DatFile().Load(new byte[40]));
		}

		[Fact]
		public void FindTakesSetFlagsAsEqualAndClearFlagsAsAny()
		{
			DatFile dat = new DatFile();
			dat.Load(MakePackage(Build.TempDir(), 1));
			Assert.Equal(4, dat.Find(DatFindFileCriteria.Empty).Count);
			Assert.Equal(0x44u, dat.FindFirst(DatFindFileCriteria.ByTGIRCombo(0, 0, 0, 0x44, TGIMethodFlags.ResourceID)).TGI.ResourceID);
			Assert.Equal(0, dat.Find(DatFindFileCriteria.ByTGIRCombo(0x11, 0x66, 0, 0, TGIMethodFlags.TypeID | TGIMethodFlags.GroupID)).Count);
			dat.Close();
		}

		[Fact]
		public void SearchTreeFilterKeepsOnlyEntriesOfTheFilteredIds()
		{
			DatFile dat = new DatFile();
			dat.Load(MakePackage(Build.TempDir(), 1));
			DatSearchTree tree = new DatSearchTree();
			tree.SetFilter(TGIEntry.Create(0x11, 0, 0, 0), TGIMethodFlags.TypeID);
			tree.Add(dat);
			Assert.Equal(2, tree.Find(TGIEntry.Empty, 0).Count);
			dat.Close();
		}
	}
}
