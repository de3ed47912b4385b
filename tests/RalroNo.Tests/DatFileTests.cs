/*
 * Exercises DatFile against packages written here, most of them through Build.MakePackage with its
 * plain, compressed and BCON entries. Bytes reads an entry through its sub-file as unparsed data.
 * The reload test checks the index version, entry sizes, compression flags, the directory record
 * and that each entry's bytes come back unchanged. Other tests cover the type factory naming and
 * wrapping a PNG entry, DBPFException on non-package and truncated input, how Find treats criteria
 * flags, and the search tree's type filter.
 */
using System;
using System.IO;
using System.Reflection;
using System.Drawing;
using System.Drawing.Imaging;
using System.Text;
using RalroNo.DBPF;
using RalroNo.DBPF.IO;
using Xunit;
using static RalroNo.Tests.Build;

namespace RalroNo.Tests
{
	public class DatFileTests
	{
		static byte[] Bytes(DatFile dat, DatIndexEntry entry)
		{
			DatSubFile sub = dat.Files[entry.SubFileID];
			sub.LoadUnknown();
			return ((Unknown)sub.FileObject).RawData;
		}

		[Theory]
		[InlineData(0)]
		[InlineData(1)]
		public void CreatedPackageReloadsWithSameEntriesSizesAndBytes(int minor)
		{
			string path = MakePackage(Build.TempDir() + "test.package", minor);
			DatFile dat = new DatFile();
			dat.Load(path);

			Assert.True(dat.IsLoaded);
			Assert.Equal(DatFileStates.Open, dat.State);
			Assert.Equal(minor, dat.Index.VerMinor);
			Assert.Equal(4, dat.Index.Count);		// three resources and the directory
			DatIndexEntry first = dat.Index[0], packed = dat.Index[1];
			// MakePackage gives the plain entry resource ID 0x44, but only a minor-1 index keeps
			// it; with minor 0 it reloads as 0.
			Assert.Equal(TGIEntry.Create(0x11, 0x22, 0x33, minor == 1 ? 0x44u : 0u), first.TGI);
			Assert.Equal((uint)Plain.Length, first.Size);
			Assert.False(first.Compressed);
			Assert.Equal(Plain, Bytes(dat, first));

			Assert.True(packed.Compressed);
			// RealSize is the uncompressed length: 18 characters repeated 50 times, 900 bytes. The
			// stored Size must be smaller.
			Assert.Equal((uint)Compressible.Length, packed.RealSize);
			Assert.True(packed.Size < packed.RealSize);
			// The directory holds one record per compressed entry, and here only the second entry
			// is compressed.
			Assert.Equal(1, dat.Directory.Count);
			Assert.Equal(packed.TGI, dat.Directory[0].TGI);
			Assert.Equal(Compressible, Bytes(dat, packed));
			Assert.Same(dat, dat.Files[packed.SubFileID].ParentDatFile);
			// A cloned index entry still resolves to the very same sub-file object of its package.
			Assert.Same(dat.Files[packed.SubFileID], ((DatIndexEntry)packed.Clone()).GetSubFile());
			dat.Close();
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
			Add(dat, 0x856DDBAC, 1, 2, png.ToArray());
			dat.Save();
			dat.Close();

			dat.Load(path);
			// The name "PNG" and the wrapper class come from the factory's configuration for this
			// type ID, not from the package.
			Assert.Equal("PNG", dat.Index[0].TypeName);
			DatSubFile sub = dat.Files[0];
			Assert.Equal("RalroNo.Types.Global.ImageWrapper", sub.FileTypeDesc.ClassName);
			sub.Load();
			Assert.Equal("RalroNo.Types.Global.ImageWrapper", sub.FileObject.GetType().FullName);
			// A height of 3 shows the 2x3 bitmap was actually decoded.
			Assert.Equal(3, ((Bitmap)sub.FileObject.GetType().GetProperty("WrappedImage").GetValue(sub.FileObject, null)).Height);
			// An image that can't be encoded in its format fails the save, rather than saving the old bytes.
			sub.FileObject.GetType().GetProperty("Format").SetValue(sub.FileObject, ImageFormat.Icon, null);
			Assert.Throws<ArgumentException>(() => ((Unknown)sub.FileObject).Save());
			dat.Close();
		}

		[Fact]
		public void NonDbpfOrTruncatedFileRaisesDbpfException()
		{
			string dir = Build.TempDir();
			// 200 bytes of text carry no package header, so the load fails and leaves the file in
			// the Errored state.
			File.WriteAllBytes(dir + "text.package", Encoding.ASCII.GetBytes(new string('x', 200)));
			DatFile dat = new DatFile();
			Assert.Throws<DBPFException>(() => dat.Load(dir + "text.package"));
			Assert.Equal(DatFileStates.Errored, dat.State);

			byte[] whole = File.ReadAllBytes(MakePackage(dir + "test.package", 0));
			// Dropping the last 30 bytes cuts into the package's tail, which must also fail rather
			// than load partially.
			byte[] cut = new byte[whole.Length - 30];
			Array.Copy(whole, cut, cut.Length);
			Assert.Throws<DBPFException>(() => new DatFile().Load(cut));
			Assert.Throws<DBPFException>(() => new DatFile().Load(new byte[40]));
		}

		[Fact]
		public void FindTakesSetFlagsAsEqualAndClearFlagsAsAny()
		{
			DatFile dat = new DatFile();
			dat.Load(MakePackage(Build.TempDir() + "test.package"));
			// Empty criteria set no flags, so all four entries match, the directory included.
			Assert.Equal(4, dat.Find(DatFindFileCriteria.Empty).Count);
			// With only the ResourceID flag set, the other fields are ignored and the plain entry
			// is found by its 0x44.
			Assert.Equal(0x44u, dat.FindFirst(DatFindFileCriteria.ByTGIRCombo(0, 0, 0, 0x44, TGIMethodFlags.ResourceID)).TGI.ResourceID);
			Assert.True(dat.FindFirst(DatFindFileCriteria.ByTGI(0x11, 0x22, 0x34)).Compressed);
			// The type matches, but group 0x66 does not, and both flags are set, so nothing is
			// found.
			Assert.Equal(0, dat.Find(DatFindFileCriteria.ByTGIRCombo(0x11, 0x66, 0, 0, TGIMethodFlags.TypeID | TGIMethodFlags.GroupID)).Count);
			dat.Close();
		}

		[Fact]
		public void SearchTreeFilterKeepsOnlyEntriesOfTheFilteredIds()
		{
			DatFile dat = new DatFile();
			dat.Load(MakePackage(Build.TempDir() + "test.package"));
			DatSearchTree tree = new DatSearchTree();
			// Only the two entries of type 0x11 pass the filter; the BCON and the directory are
			// left out, so the unfiltered Find below returns 2.
			tree.SetFilter(TGIEntry.Create(0x11, 0, 0, 0), TGIMethodFlags.TypeID);
			tree.Add(dat);
			Assert.Equal(2, tree.Find(TGIEntry.Empty, 0).Count);
			dat.Close();
		}
	}
}
