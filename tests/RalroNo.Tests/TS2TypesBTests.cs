using System;
using System.IO;
using System.Reflection;
using System.Text;
using RalroNo.DBPF.IO;
using RalroNo.Types.TS2;
using RalroNo.Types.TS2.WorldDB;
using Xunit;

namespace RalroNo.Tests
{
	/// <summary>Loads resources through a package and the type factory, as the program does.</summary>
	public abstract class PackageTypeTests : IDisposable
	{
		// The factory is initialized once in the program; each test here starts a fresh one on the
		// program folder and drops it afterwards.
		static void NewFactory()
		{
			typeof(DatFileTypeClassFactory).GetField("m_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		}

		protected PackageTypeTests()
		{
			NewFactory();
			Build.UseTypeFactory();
		}

		public void Dispose()
		{
			NewFactory();
		}

		/// <summary>Writes a TS2 package with one resource of type <paramref name="tid"/>, reopens it and
		/// loads the entry as the program does (the type factory picks the class from filetypes.factory.xml).</summary>
		protected static object Open(uint tid, string typeName, byte[] data)
		{
			string path = Build.TempDir() + "types.package";
			DatFile dat = new DatFile();
			dat.GameName = "TS2";
			dat.Create(path, 1, 1, 2);
			Unknown u = Unknown.CreateInstance();
			u.RawData = data;
			dat.Add(u, TGIEntry.Create(tid, 1, 2, 3));
			dat.Save();
			dat.Close();

			dat.Load(path);
			Assert.Equal(typeName, dat.Index[0].TypeName);
			DatSubFile sub = dat.Files[0];
			sub.Load();
			dat.Close();
			return sub.FileObject;
		}

		/// <summary>Loads a format that no TGI map names straight from bytes.</summary>
		protected static T Load<T>(byte[] data) where T : Unknown, new()
		{
			T t = new T();
			t.Load(data);
			return t;
		}

		protected static void SavesBack(object o, byte[] data)
		{
			Assert.Equal(data, ((Unknown)o).Save());
		}

		protected static byte[] B(params object[] parts)
		{
			MemoryStream ms = new MemoryStream();
			BinaryWriter w = new BinaryWriter(ms);
			foreach (object p in parts)
			{
				if (p is byte[]) w.Write((byte[])p);
				else if (p is string) w.Write((string)p);
				else if (p is byte) w.Write((byte)p);
				else if (p is short) w.Write((short)p);
				else if (p is ushort) w.Write((ushort)p);
				else if (p is int) w.Write((int)p);
				else if (p is uint) w.Write((uint)p);
				else if (p is float) w.Write((float)p);
				else if (p is ulong) w.Write((ulong)p);
				else throw new ArgumentException(p.GetType().Name);
			}
			return ms.ToArray();
		}

		/// <summary>A 64-byte zero-padded name field.</summary>
		protected static byte[] N(string name)
		{
			byte[] b = new byte[64];
			A(name).CopyTo(b, 0);
			return b;
		}

		protected static byte[] A(string s)
		{
			return Encoding.ASCII.GetBytes(s);
		}
	}

	/// <summary>The TS2 type libraries Objects, CREG, TSU and WorldDB: each format loads from a package entry and saves back.</summary>
	public class TS2TypesBTests : PackageTypeTests
	{
		[Fact]
		public void ObjectFormatsLoadFromAPackageAndSaveBack()
		{
			byte[] d = B(N("consts"), (byte)2, (byte)0x80, (short)7, (short)-1);
			BCON bcon = (BCON)Open(0x42434F4E, "BCON", d);
			Assert.Equal(2, bcon.Entries.Count);
			Assert.Equal(-1, bcon.Entries[1].Value);
			SavesBack(bcon, d);
			// A removal the collection raises no event for still saves the new count.
			bcon.Entries.RemoveAt(0);
			Assert.Equal(1, Load<BCON>(bcon.Save()).Entries.Count);

			d = B(N("behaviour"), (ushort)0x8007, (ushort)1, (byte)0, (byte)2, (byte)1, (byte)0, 5, (ushort)0x0102, (short)-3, (short)-2, (byte)0, new byte[16]);
			BHAV bhav = (BHAV)Open(0x42484156, "BHAV", d);
			Assert.Equal(0x0102, bhav.Instructions[0].OpCode);
			Assert.Equal(-3, bhav.Instructions[0].GoOnTrue);
			SavesBack(bhav, d);
			// Bytes set by hand, as the hex editor sets them, are the bytes saved.
			byte[] e = (byte[])d.Clone();
			e[0] = (byte)'B';
			bhav.RawData = e;
			Assert.Equal(e, bhav.Save());
			// An instruction of signature 0x8000 carries 8 operands; saved under 0x8003 it carries 16.
			bhav = Load<BHAV>(B(N("behaviour"), (ushort)0x8000, (ushort)2, (byte)0, (byte)0, (byte)0, (byte)0, 0,
				(ushort)0x0102, (byte)1, (byte)2, new byte[8], (ushort)0x0103, (byte)1, (byte)2, new byte[8]));
			bhav.Header.Sig = 0x8003;
			Assert.Equal(0x0103, Load<BHAV>(bhav.Save()).Instructions[1].OpCode);
			// A signature no record layout belongs to is refused, as it is on loading.
			bhav.Header.Sig = 0;
			Assert.Throws<NotSupportedException>(() => bhav.Save());

			d = B(N("tree"), 0u, 0u, 0x54524545u, 0u, 0u, 100u, 50u, 1, 0x1234u,
				BlockType.Comment, (ushort)10, (ushort)10, (ushort)1, (ushort)2, (ushort)5, 0u, 0u, "note", 0u);
			ETREE tree = (ETREE)Open(0x54524545, "TREE", d);
			Assert.Equal(BlockType.Comment, tree.Nodes[0].BlockType);
			Assert.Equal("note", tree.Nodes[0].Name);
			SavesBack(tree, d);
			// Marking the tree as new leaves it loaded.
			tree.IsNew = true;
			Assert.True(tree.IsLoaded);

			d = B(N("wave"), A("snd"), (byte)0);
			FWave fwav = (FWave)Open(0x46574156, "FWAV", d);
			Assert.Equal("snd", fwav.SoundName);
			SavesBack(fwav, d);

			// A semi-global file stores the global name length-prefixed, any other a zero-ended one.
			d = B(N("semi global file"), "GlobalName");
			GLOB glob = (GLOB)Open(0x474C4F42, "GLOB", d);
			Assert.Equal("GlobalName", glob.GlobalName);
			SavesBack(glob, d);
			d = B(N("glob"), A("GlobalName"), (byte)0);
			glob = (GLOB)Open(0x474C4F42, "GLOB", d);
			Assert.Equal("GlobalName", glob.GlobalName);
			SavesBack(glob, d);

			d = A("reference");
			NREF nref = (NREF)Open(0x4E524546, "NREF", d);
			Assert.Equal("reference", nref.Name);
			SavesBack(nref, d);
			nref.RawData = A("other");
			Assert.Equal(A("other"), nref.Save());

			OBJD made = new OBJD();
			made.Filename = "chair";
			made.Data.GUID = 0x12345678;
			d = made.Save();
			OBJD objd = (OBJD)Open(OBJD.TypeID, "OBJD", d);
			Assert.Equal("chair", objd.Filename);
			Assert.Equal(0x12345678u, objd.Data.GUID);
			SavesBack(objd, d);

			d = B(N("slots"), 0x534C4F54u, 4u, 0u, 1, (short)3, 1f, 2f, 3f, 0, 0, 0, 0, 7);
			SLOT slot = (SLOT)Open(0x534C4F54, "SLOT", d);
			Assert.Equal(2f, slot.Entries[0].YOffset);
			Assert.Equal(7, slot.Entries[0].SlotTarget);
			SavesBack(slot, d);

			d = B(N("strings"), (ushort)0xFFFD, (ushort)2, (byte)1, A("Hi"), (byte)0, A("c"), (byte)0, (byte)1, A("Yo"), (byte)0, (byte)0);
			STRT strt = (STRT)Open(0x53545223, "STR#", d);
			Assert.Equal("Yo", strt.Languages[1].Items[1].Text);
			Assert.Equal("c", strt.Languages[1].Items[0].Comment);
			SavesBack(strt, d);
			d = B(N("strings"), (ushort)0xFFFF, (ushort)2, A("a"), (byte)0, A("b"), (byte)0);
			strt = (STRT)Open(0x53545223, "STR#", d);
			Assert.Equal("b", strt.Languages[0].Items[1].Text);
			SavesBack(strt, d);
			d = B(N("strings"), (ushort)0xFFFC, (byte)1, (ushort)1, (byte)1, "\u00e9t\u00e9", "c");
			strt = (STRT)Open(0x53545223, "STR#", d);
			Assert.Equal("\u00e9t\u00e9", strt.Languages[0].Items[0].Text);
			SavesBack(strt, d);

			d = B(N("params"), 0x54505250u, 0u, 0u, 1, 0, "arg", 0u, (byte)1, 0u, 0u);
			TPRP tprp = (TPRP)Open(0x54505250, "TPRP", d);
			Assert.Equal("arg", tprp.ParamLabels[0].Label);
			SavesBack(tprp, d);
			d = B(N("params"), 0x54505250u, 0u, 0u, 0, 0, 0u, 0u, 0u);
			SavesBack(Open(0x54505250, "TPRP", d), d);

			d = B(N("labels"), 0x5452434Eu, 0u, 0u, 1, 1u, 5u, "Max", (ushort)10, (ushort)0, (ushort)99);
			TRCN trcn = (TRCN)Open(0x5452434E, "TRCN", d);
			Assert.Equal("Max", trcn.Labels[0].Label);
			Assert.Equal(99, trcn.Labels[0].Max);
			SavesBack(trcn, d);

			d = B(N("pie menu"), (ushort)1, (ushort)0x21, (short)0x100, (short)0x101, 0, 0u, 3, 0, 0f, 50, -1);
			TTAB ttab = (TTAB)Open(0x54544142, "TTAB", d);
			Assert.Equal(0x100, ttab.Entries[0].ActionFunction);
			Assert.Equal(3, ttab.Entries[0].TTAsIndex);
			SavesBack(ttab, d);
		}

		[Fact]
		public void RouteAndNameFormatsLoadAndSaveBack()
		{
			// CREG: twelve bytes are a road lot record, anything else a list of routes.
			byte[] d = B(1u, 0x7Fu, (ushort)1, (ushort)2);
			CREG creg = (CREG)Open(0xCDB467B8, "CREG", d);
			Assert.Equal(0x7Fu, creg.GroupID);
			SavesBack(creg, d);
			d = B(1u, 1, 1u, 2u, 3u, 4u, 4, A("rout"));
			creg = (CREG)Open(0xCDB467B8, "CREG", d);
			Assert.Equal("rout", creg.Routes[0].Name);
			SavesBack(creg, d);

			d = B(1, 1u, 2u, 4, A("name"));
			NMAP nmap = (NMAP)Open(0x4E6D6150, "NMAP", d);
			Assert.Equal("name", nmap.Entries[0].Name);
			SavesBack(nmap, d);

			d = A("property table");
			PTBP ptbp = (PTBP)Open(0x50544250, "PTBP", d);
			Assert.Equal("property table", ptbp.Name);
			SavesBack(ptbp, d);

			// Formats without a type ID in the code load straight from bytes.
			d = B(1u, 1, (ushort)1, (ushort)2, 1u, 2u, 3u, 4u, 5u, 6u, 7u, 8u, (ushort)64, (ushort)32, (ushort)0, (ushort)0, new byte[60]);
			CIGE cige = Load<CIGE>(d);
			Assert.Equal(7u, cige.Entries[0].ImgIID);
			Assert.Equal(64, cige.Entries[0].ImgWidth);
			SavesBack(cige, d);

			d = B(5UL, 9UL);
			CRID crid = Load<CRID>(d);
			Assert.Equal(5UL, crid.CRC2);
			SavesBack(crid, d);

			d = B(N("route"), 0x524F4100u, 3u, "r", 1, 1u, (ushort)1, (ushort)2, (ushort)3, (ushort)0, (ushort)4);
			ROA roa = Load<ROA>(d);
			Assert.Equal(4, roa.Routes[0].WUnk4);
			SavesBack(roa, d);

			d = A("abc");
			SIG sig = Load<SIG>(d);
			Assert.Equal("abc", sig.Name);
			SavesBack(sig, d);

			d = B(1, 1, 4, A("pack"), 0, 7, 1, 0x55);
			TSPS tsps = Load<TSPS>(d);
			Assert.Equal("pack", tsps.Entries[0].PackageName);
			Assert.Equal(0x55, tsps.Entries[0].SubEntries[0].GroupID);
			SavesBack(tsps, d);

			// A handler list as MADH's encoder writes it, with no closing lines: each section is an
			// entry, and an edit saves.
			MADH madh = Load<MADH>(A("[Broadcasts]\n1=Wake\n2=Eat\n\n[Wake]\nIsGames=1\nFolder=f\nFile=x\n\n[Eat]\nFile=y\n"));
			Assert.Equal(new[] { "Wake", "Eat" }, new[] { madh.Entries[0].Broadcast, madh.Entries[1].Broadcast });
			Assert.Equal("x", madh.Entries[0].File);
			madh.Entries[1].File = "z";
			madh = Load<MADH>(madh.Save());
			Assert.Equal(2, madh.Entries.Count);
			Assert.Equal("z", madh.Entries[1].File);
			// A closing "[/name]" line ends its section.
			Assert.Equal(1, Load<MADH>(A("[Broadcasts]\n1=Wake\n\n[Wake]\nFile=x\n[/Wake]\n")).Entries.Count);
		}

		[Fact]
		public void TSUnknownFormatsLoadAndThoseWithAnEncoderSaveBack()
		{
			byte[] d = B(6, 1, 1, 1, 1f, 2f, 2, 3f, 4f, 3, 5f, 6f);
			TSU6 tsu6 = (TSU6)Open(6, "TSU6", d);
			Assert.Equal(6f, tsu6.Entries[0].SubEntries[2].FUnk2);
			SavesBack(tsu6, d);

			d = B(1, 1, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10);
			TSU17 tsu17 = (TSU17)Open(17, "TSU17", d);
			Assert.Equal(10, tsu17.Entries[0].IUnk10);
			SavesBack(tsu17, d);

			d = B(1, 1, 5, 6);
			TSU18 tsu18 = (TSU18)Open(18, "TSU18", d);
			Assert.Equal(5, tsu18.Entries[0].InstanceID);
			SavesBack(tsu18, d);

			d = B(1, 1, 9);
			TSU19 tsu19 = (TSU19)Open(19, "TSU19", d);
			Assert.Equal(9, tsu19.Entries[0].IUnk1);
			SavesBack(tsu19, d);

			// An edit is saved, with the name as a 64-byte field.
			TSU3 tsu3 = (TSU3)Open(3, "TSU3", B(N("three"), 3, 2, 9));
			Assert.Equal(2, tsu3.Version);
			tsu3.Version = 5;
			Assert.Equal(B(N("three"), 3, 5, 9), tsu3.Save());
			Assert.Equal(4, ((TSU4)Open(4, "TSU4", B(N("four"), 1, 2, 3, 4))).Unknown4);
			Assert.Equal(3, ((TSU5)Open(5, "TSU5", B(1, 2, 3))).Unk2);
			Assert.Equal(2, ((TSU7)Open(7, "TSU7", B((short)1, 2))).IUnk1);
			// TSU8 saves an edit with its 64-byte head and BUnk1 in place.
			TSU8 tsu8 = (TSU8)Open(8, "TSU8", B(N("head"), (byte)1, (byte)7, (byte)9, new byte[32], 1, 2, 3, (short)4));
			Assert.Equal(4, tsu8.Entries[0].WUnk1);
			tsu8.Entries[0].WUnk1 = 6;
			Assert.Equal(B(N("head"), (byte)1, (byte)7, (byte)9, new byte[32], 1, 2, 3, (short)6), tsu8.Save());
			Assert.Equal(7, ((TSU9)Open(9, "TSU9", B(7))).Version);
			TSU12 tsu12 = (TSU12)Open(12, "TSU12", B(1, (short)0, 0, (short)0, 0, (short)0, 0, (short)0, 1, (byte)1, new byte[28], (byte)2, 8, 1f));
			Assert.Equal(8, tsu12.S4.Entries[0].IUnk1);
			Assert.Equal(5, ((TSU13)Open(13, "TSU13", B(13, 1, 0, (short)5))).Unk1);
		}

		[Fact]
		public void WorldDatabaseAndStringMapLoadAndSaveBack()
		{
			byte[] d = B(N("wrld"), 0x49FF7D76u, 3u, "cWorldDB", 1u, 2u, 3u, 40u, 30u, 4u);
			WDB wdb = (WDB)Open(0x49FF7D76, "WorldDB", d);
			Assert.Equal("wrld", wdb.Filename);
			Assert.Equal(40u, Assert.IsType<WorldDBBlock>(wdb.Block).Width);
			SavesBack(wdb, d);
			// A block signature that no class maps to loads with the problem flagged.
			wdb = (WDB)Open(0x49FF7D76, "WorldDB", B(N("odd"), 0x12345678u, new byte[8]));
			Assert.True(wdb.problem);

			d = B(N("smap"), 0xCAC4FC40u, 1u, "names", 1, "Entry", (ushort)2, 3u);
			SMAP smap = (SMAP)Open(0xCAC4FC40, "SMAP", d);
			Assert.Equal("Entry", smap.Entries[0].Name);
			SavesBack(smap, d);

			// The same record read as a world database block.
			SMAPBlock block = Assert.IsType<SMAPBlock>(Load<WDB>(d).Block);
			Assert.Equal("names", block.Name);
		}
	}
}
