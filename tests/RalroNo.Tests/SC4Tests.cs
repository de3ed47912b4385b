/*
 * Tests the SC4 type library and its viewer plug-ins. Small byte builders produce resource data,
 * and the type classes must load it and save it back byte for byte. The later tests write those
 * bytes as entries of a package on disk and reopen it through a DatNamespace. They then take the
 * viewer or browser the plug-in manager offers for the entry and inspect its controls by name.
 * Those tests call UseProgramFolder first, so the type factory and plug-in manager read the
 * build's config and plug-ins, and each one closes its namespace when it is done.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using RalroNo.DBPF.IO;
using RalroNo.Plugins;
using RalroNo.Support.XML;
using RalroNo.Types.SC4;
using Xunit;
using static RalroNo.Tests.Build;

namespace RalroNo.Tests
{
	public class SC4Tests
	{
		/// <summary>
		/// Runs the callback over a fresh MemoryStream and returns what it wrote; the Flush comes
		/// before ToArray so that bytes still held by the BinaryWriter reach the stream.
		/// BinaryWriter writes little-endian.
		/// </summary>
		static byte[] Bytes(Action<BinaryWriter> write)
		{
			MemoryStream ms = new MemoryStream();
			BinaryWriter bw = new BinaryWriter(ms);
			write(bw);
			bw.Flush();
			return ms.ToArray();
		}

		/// <summary>An exemplar (or cohort) with a name (0x20, string) and a type (0x10, uint32).</summary>
		static byte[] ExemplarBytes(bool cohort, string name, uint type)
		{
			return Bytes(bw =>
			{
				// The two signatures differ only in their first letter; Exemplar.IsCohort is
				// checked against this in the round-trip test.
				bw.Write(Encoding.ASCII.GetBytes(cohort ? "CQZB1###" : "EQZB1###"));
				bw.Write(0u); bw.Write(0u); bw.Write(0u);
				// The property count of 2 matches the two property records that follow: the name
				// record with id 0x20, then the type record with id 0x10.
				bw.Write(2);
				bw.Write(0x20u); bw.Write((ushort)0x0C00); bw.Write((ushort)0x80); bw.Write((byte)0);
				// The name is an int length followed by raw ASCII. It is not written with
				// BinaryWriter.Write(string), whose length prefix is a variable-length count.
				bw.Write(name.Length); bw.Write(Encoding.ASCII.GetBytes(name));
				bw.Write(0x10u); bw.Write((ushort)0x0300); bw.Write((ushort)0); bw.Write((byte)0); bw.Write(type);
			});
		}

		/// <summary>An FSH file with one 8x4 DXT1 entry: left block red (four-colour block), right block a blue row over
		/// transparent rows (three-colour block).</summary>
		static byte[] FshBytes()
		{
			return Bytes(bw =>
			{
				// The total size is the 16-byte header, one 8-byte directory entry, a 16-byte
				// entry header and 16 bytes of DXT1 data (two 8-byte blocks for the 8x4 image),
				// which makes 56; the entry count is 1.
				bw.Write(Encoding.ASCII.GetBytes("SHPI")); bw.Write(16 + 8 + 16 + 16); bw.Write(1); bw.Write(Encoding.ASCII.GetBytes("G264"));
				// The directory entry gives offset 24, just past the 16-byte header and this
				// 8-byte entry.
				bw.Write(Encoding.ASCII.GetBytes("0000")); bw.Write(24);
				bw.Write(0x60); bw.Write((ushort)8); bw.Write((ushort)4); bw.Write(new byte[8]);
				// Left block: colour0 0xF800 is above colour1 0x001F, so the block has four
				// colours, and its indices are all 0, so every pixel is red.
				bw.Write((ushort)0xF800); bw.Write((ushort)0x001F); bw.Write(0u);
				// Right block: colour0 0 is below colour1 0x001F, so it has three colours and
				// index 3 is transparent. The index bytes 55 FF FF FF give the top row index 1
				// (blue) and the other three rows index 3.
				bw.Write((ushort)0x0000); bw.Write((ushort)0x001F); bw.Write(0xFFFFFF55u);
			});
		}

		/// <summary>
		/// This fills the property-name table, which is what lets an exemplar property such as id
		/// 0x20 report the name "Exemplar Name".
		/// </summary>
		static void LoadExemplarProperties()
		{
			ExemplarProps.Instance.Load(Build.Dir + "config/plugins/SC4ExemplarProperties.xml");
		}

		[Fact]
		public void RuleLibraryStxrRoundTrips()
		{
			// A 64-byte zero-padded name, two uint fields, the entry count 2, then four uint
			// values; Save must give back exactly these bytes.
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

			// A section title, then two definitions: both land in the section's first set.
			RULE rule = new RULE();
			rule.Load(Encoding.ASCII.GetBytes("#rules\n;Roads\n1,0,1,0,1\n1,1,0,1,0\n"));
			Assert.Equal(2, rule.Sections[0].Sets[0].Definitions.Count);
		}

		[Fact]
		public void HitLibraryHlsRoundTripsAndHitLoads()
		{
			// Two shorts, a count of 2, then two uint values, which Save must reproduce.
			byte[] data = Bytes(bw => { bw.Write((short)1); bw.Write((short)2); bw.Write(2); bw.Write(7u); bw.Write(9u); });
			HLS hls = new HLS();
			hls.Load(data);
			Assert.Equal(data, hls.Save());

			HIT hit = new HIT();
			// The three bytes after the second "HIT!" marker must come back as TrackData.
			hit.Load(Bytes(bw => { bw.Write(Encoding.ASCII.GetBytes("HIT!")); bw.Write(1u); bw.Write(3u); bw.Write(Encoding.ASCII.GetBytes("HIT!")); bw.Write(new byte[] { 5, 7, 12 }); bw.Write(0u); }));
			Assert.Equal(new byte[] { 5, 7, 12 }, hit.TrackData);
		}

		[Fact]
		public void ExemplarLoadsNamedPropertiesAndRoundTrips()
		{
			// This runs first so that Properties[0].Name resolves from the loaded table.
			LoadExemplarProperties();
			byte[] data = ExemplarBytes(true, "Park", 0x21);
			Exemplar ex = new Exemplar();
			ex.Load(data);
			Assert.True(ex.IsCohort);
			Assert.Equal("Park", ex.Name);
			Assert.Equal(0x21u, ex.ExemplarType);
			Assert.Equal("Exemplar Name", ex.Properties[0].Name);
			Assert.Equal(data, ex.Save());

			// A text-form exemplar with no properties must also save back unchanged.
			byte[] text = Encoding.ASCII.GetBytes("EQZT1###\n");
			Exemplar textEx = new Exemplar();
			textEx.Load(text);
			Assert.Equal(text, textEx.Save());
		}

		[Fact]
		public void FshThreeColourDxt1BlockDecodesTransparentAndTheFileRoundTrips()
		{
			byte[] data = FshBytes();
			FSH fsh = new FSH();
			fsh.Load(data);
			FSHLib.BitmapItem item = (FSHLib.BitmapItem)fsh.BaseFSH.Bitmaps[0];
			Assert.Equal(FSHLib.FSHBmpType.DXT1, item.BmpType);
			Assert.Equal(new Size(8, 4), item.Bitmap.Size);
			// Pixel (4,0) is the first column of the right block, in its blue top row; pixel (5,2)
			// lies in one of its transparent rows.
			Assert.Equal(Color.FromArgb(255, 0, 0, 255).ToArgb(), item.Bitmap.GetPixel(4, 0).ToArgb());
			Assert.Equal(0, item.Bitmap.GetPixel(5, 2).A);
			Assert.Equal(data, fsh.Save());
		}

		[Fact]
		public void RgvwRoundTrips()
		{
			// Built in code rather than from bytes; the saved bytes, loaded and saved again, must
			// be identical.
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
			// Neighbour connections and what follows them are kept whole.
			byte[] more = new byte[data.Length + 8];
			data.CopyTo(more, 0);
			// The byte four from the old end is set to 1 and eight bytes are appended; after a
			// load, Save must return the longer buffer unchanged.
			more[data.Length - 4] = 1;
			more[data.Length] = 0x2A;
			back = new RGVW();
			back.Load(more);
			Assert.Equal(more, back.Save());
		}

		/// <summary>The type factory and plug-in manager read build/config and load from build/types and build/plugins.</summary>
		static void UseProgramFolder()
		{
			Build.UseProgramFolder();
			LoadExemplarProperties();
		}

		/// <summary>Writes an SC4 package with the given (type id, bytes) resources and opens it in a namespace, as the program does.</summary>
		static DatNamespace Open(params object[] resources)
		{
			// The resources come in pairs, a uint type ID and then its bytes. Each gets group
			// 0x1000 and instance i+1, so the first pair gets instance 1 and the second gets 3.
			string path = Build.TempDir() + "city.sc4";
			DatFile dat = new DatFile();
			dat.GameName = "SC4";
			dat.Create(path, 1, 0, 0);
			for (int i = 0; i < resources.Length; i += 2)
			{
				Unknown u = Unknown.CreateInstance();
				u.RawData = (byte[])resources[i + 1];
				dat.Add(u, TGIEntry.Create((uint)resources[i], 0x1000, (uint)(i + 1), 0));
			}
			dat.Save();
			dat.Close();
			DatNamespace ns = new DatNamespace();
			// Reopening the saved file builds the index and file objects that viewers and browsers
			// read.
			ns.Load(path, "SC4");
			return ns;
		}

		/// <summary>The viewer tab the program builds for an entry: the viewer of that class, given the selected file.</summary>
		static Control View(DatFile dat, int index, string className)
		{
			// From the viewers offered for the entry's TGI, the one with the matching class name
			// is handed the entry's file by its SubFileID and returned as a Control. If none
			// matches, the exception names the class.
			foreach (RalroNoPluginStub stub in PluginManager.Instance.GetViewers("SC4", dat.Index[index].TGI))
				if (stub.PluginDesc.ClassName == className)
				{
					((IRalroNoViewer)stub.PluginInst).SelectedFile = dat.Files[dat.Index[index].SubFileID];
					return (Control)stub.PluginInst;
				}
			throw new Exception("No viewer " + className);
		}

		[Fact]
		public void SelectingAnExemplarShowsItsPropertiesInTheExemplarViewer()
		{
			UseProgramFolder();
			DatNamespace ns = Open(0x6534284Au, ExemplarBytes(false, "R$_House", 2));
			ListView props = Find<ListView>(View(ns.DatFiles[0], 0, "RalroNo.Plugins.SC4.ExemplarViewer"), "lstProps");
			// The two rows are the exemplar's two properties. The name's value is in SubItems[3],
			// and SubItems[1] shows the second property's id as eight hex digits.
			Assert.Equal(2, props.Items.Count);
			Assert.Equal("Exemplar Name", props.Items[0].Text);
			Assert.Equal("R$_House", props.Items[0].SubItems[3].Text);
			Assert.Equal("0x00000010", props.Items[1].SubItems[1].Text);
			ns.CloseAll();
		}

		[Fact]
		public void ExemplarBrowserListsExemplarsAndCohortsOfOpenPackagesAndShowsTheSelectedOne()
		{
			UseProgramFolder();
			// One package holds both an exemplar and a cohort, so both trees of the browser have
			// something to list.
			DatNamespace ns = Open(0x6534284Au, ExemplarBytes(false, "R$_House", 2), 0x05342861u, ExemplarBytes(true, "IR Farms", 0x30));
			RalroNoPluginStub stub = null;
			foreach (RalroNoPluginStub s in PluginManager.Instance.GetBrowsers())
				if (s.PluginDesc.ClassName == "RalroNo.Plugins.SC4.ExemplarBrowser") stub = s;
			IRalroNoPlugin plugin = (IRalroNoPlugin)stub.PluginInst;
			DatNamespaceCollection spaces = new DatNamespaceCollection();
			spaces.Add(ns);
			// This is set before InitBrowser, so initialisation runs with the package opened by
			// this test.
			plugin.AllNamespaces = spaces;
			Assert.Equal(BrowserInitState.Success, ((IRalroNoBrowser)plugin).InitBrowser());

			Control browser = (Control)plugin;
			TreeView exemplars = Find<TreeView>(browser, "treeExemplars"), cohorts = Find<TreeView>(browser, "treeCohorts");
			// The exemplar tree nests root, then its first child, then the group holding the
			// house. The cohort tree puts "Industry Resource" at index 12 under its root.
			TreeNode buildings = exemplars.Nodes[0].Nodes[0].Nodes[1];
			Assert.Equal("Buildings R$", buildings.Text);
			Assert.Equal("R$_House", buildings.Nodes[0].Text);
			TreeNode farms = cohorts.Nodes[0].Nodes[12];
			Assert.Equal("Industry Resource", farms.Text);
			Assert.Equal("IR Farms", farms.Nodes[0].Text);

			// Selecting a node in either tree refills the one lstProps list with that exemplar's
			// properties.
			exemplars.SelectedNode = buildings.Nodes[0];
			Assert.Equal("R$_House", Find<ListView>(browser, "lstProps").Items[0].SubItems[3].Text);
			cohorts.SelectedNode = farms.Nodes[0];
			Assert.Equal("IR Farms", Find<ListView>(browser, "lstProps").Items[0].SubItems[3].Text);
			ns.CloseAll();
		}

		[Fact]
		public void FshEntryShowsItsBitmapInTheFshViewer()
		{
			UseProgramFolder();
			DatNamespace ns = Open(0x7AB50E44u, FshBytes());
			Control viewer = View(ns.DatFiles[0], 0, "RalroNo.Plugins.SC4.FSHViewer");
			Bitmap shown = (Bitmap)Find<DraleRen.Forms.ImageViewer>(viewer, "imgViewer").Image;
			// Pixel (0,0) lies in the left block, which has four colours and decodes as opaque
			// red.
			Assert.Equal(Color.FromArgb(255, 255, 0, 0).ToArgb(), shown.GetPixel(0, 0).ToArgb());
			Assert.Equal("Image Type: DXT1", Find<Label>(viewer, "lblImageType").Text);
			ns.CloseAll();
		}

		[Fact]
		public void LtextEditedInTheViewerIsSavedWithThePackageAndReadsBack()
		{
			UseProgramFolder();
			byte[] text = Encoding.Unicode.GetBytes("Old");
			byte[] data = new byte[4 + text.Length];
			// Bytes 0 and 3 of the four-byte prefix are set, and the UTF-16 text follows.
			data[0] = 3; data[3] = 0x10; text.CopyTo(data, 4);
			DatNamespace ns = Open(0x2026960Bu, data);
			DatFile dat = ns.DatFiles[0];
			Control viewer = View(dat, 0, "RalroNo.Plugins.SC4.LTEXTViewer");
			Find<TextBox>(viewer, "txtData").Text = "New text";
			// The button stores the edit in the file object, and dat.Save writes the package. The
			// path is read before CloseAll, and a fresh DatFile then reads the text back from
			// disk.
			Find<Button>(viewer, "btnSave").PerformClick();
			dat.Save();
			string path = dat.Path;
			ns.CloseAll();

			DatFile back = new DatFile();
			back.GameName = "SC4";
			back.Load(path);
			back.Files[0].Load();
			Assert.Equal("New text", ((LTEXT)back.Files[0].FileObject).Data);
			back.Close();
		}

		/// <summary>Stepping the FSH viewer's spinner shows the bitmap of the number shown; a number past the
		/// last bitmap goes back to the first.</summary>
		[Fact]
		public void FshViewerSpinnerShowsTheBitmapOfItsNumber()
		{
			UseProgramFolder();
			// Three 1x1 32-bit bitmaps: red, green, blue.
			int[] colours = { Color.Red.ToArgb(), Color.Lime.ToArgb(), Color.Blue.ToArgb() };
			DatNamespace ns = Open(0x7AB50E44u, Bytes(bw =>
			{
				// The size is the 16-byte header, three 8-byte directory entries and three 20-byte
				// entries (a 16-byte entry header plus one 4-byte pixel), which comes to 100.
				bw.Write(Encoding.ASCII.GetBytes("SHPI")); bw.Write(16 + 3 * 8 + 3 * 20); bw.Write(3); bw.Write(Encoding.ASCII.GetBytes("G264"));
				// Entry i starts at 40 + 20i, so the offsets are 40, 60 and 80.
				for (int i = 0; i < 3; i++) { bw.Write(Encoding.ASCII.GetBytes("000" + i)); bw.Write(16 + 3 * 8 + i * 20); }
				// Each entry is 1x1 with eight zero bytes after its size, then its colour as one
				// ARGB int.
				foreach (int colour in colours) { bw.Write(0x7D); bw.Write((ushort)1); bw.Write((ushort)1); bw.Write(new byte[8]); bw.Write(colour); }
			}));
			Control viewer = View(ns.DatFiles[0], 0, "RalroNo.Plugins.SC4.FSHViewer");
			NumericUpDown spinner = Find<NumericUpDown>(viewer, "numBitmapIndex");
			DraleRen.Forms.ImageViewer image = Find<DraleRen.Forms.ImageViewer>(viewer, "imgViewer");
			// Each UpButton raises the spinner by one and the viewer swaps in that bitmap: value 1
			// shows green and value 2 shows blue.
			spinner.UpButton();
			Assert.Equal(colours[1], ((Bitmap)image.Image).GetPixel(0, 0).ToArgb());
			spinner.UpButton();
			Assert.Equal(colours[2], ((Bitmap)image.Image).GetPixel(0, 0).ToArgb());
			spinner.UpButton();
			Assert.Equal(1, spinner.Value);
			Assert.Equal(colours[0], ((Bitmap)image.Image).GetPixel(0, 0).ToArgb());
			ns.CloseAll();
		}
	}
}
