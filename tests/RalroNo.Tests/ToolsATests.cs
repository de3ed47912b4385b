using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using DraleRen.Forms;
using RalroNo.DBPF.IO;
using RalroNo.Plugins;
using RalroNo.Plugins.TS2;
using RalroNo.Plugins.TS2.SceneGraph.RCOLViewer;
using RalroNo.Types.TS2;
using PropertyCollection = RalroNo.Types.TS2.PropertyCollection;
using Property = RalroNo.Types.TS2.Property;
using RalroNo.Types.TS2.SceneGraph;
using Xunit;
using static RalroNo.Tests.Build;
using static RalroNo.Tests.Reflect;

namespace RalroNo.Tests
{
	/// <summary>TS2 tools and viewers: GMDC to OBJ export, Skin Fixer, Resource Tree,
	/// animation part viewers.</summary>
	public class ToolsATests : PackageTypeTests
	{
		// The plug-ins registered in the program's config\plugins.factory.xml.
		static PluginManager Plugins()
		{
			Build.UsePlugins();
			return PluginManager.Instance;
		}

		// A GMDC whose two groups share one linkage of three vertices, normals and UVs.
		static byte[] Gmdc()
		{
			object[] E(uint id, uint fmt, params float[] f)
			{
				List<object> e = new List<object> { 0u, id, 0u, fmt, 0u, (uint)(f.Length * 4) };
				foreach (float x in f) e.Add(x);
				e.Add(0u);
				return e.ToArray();
			}
			List<object> d = new List<object> { 0, 1, 0xAC4F8687u, "cGeometryDataContainer", 0xAC4F8687u, 4u,
				"cSGResource", 0u, 2u, "mesh", 3 };
			d.AddRange(E(0x5B830781, 2, 0, 0, 0, 1, 0, 0, 0, 1, 0));
			d.AddRange(E(0x3B83078B, 2, 0, 0, 1, 0, 0, 1, 0, 0, 1));
			d.AddRange(E(0xBB8307AB, 1, 0, 0, 1, 0, 0, 0.5f));
			d.AddRange(new object[] { 1, 3u, (ushort)0, (ushort)1, (ushort)2, 0u, 0u, 0u, 0u, 0u, 2 });
			foreach (string g in new[] { "top", "bottom" })
				d.AddRange(new object[] { 2u, 0u, g, 3u, (ushort)0, (ushort)1, (ushort)2, -1, 0u });
			d.AddRange(new object[] { 0u, 0u, 0u, 0 });
			return B(d.ToArray());
		}

		[Fact]
		public void ExportWritesTheMeshOfAGmdcEntryAsObjOffsettingEachGroupsIndices()
		{
			Unknown rcol = (Unknown)Open(0xAC4F8687, "GMDC", Gmdc());
			// The file list offers the export filters of the entry's TGI (FileBrowser.FindFilters).
			ArrayList stubs = Plugins().GetExportFilters("TS2", TGIEntry.Create(0xAC4F8687, 1, 2, 3));
			IRalroNoExportFilter filter = (IRalroNoExportFilter)((RalroNoPluginStub)Assert.Single(stubs)).PluginInst;
			string obj = Build.TempDir() + "mesh.obj";
			filter.ExportedFilenames = new[] { obj };	// the name ConfigureFilter takes from the save dialog
			filter.FilesToExport = new[] { rcol };
			Assert.Equal(FilterResult.Success, filter.Export());
			Assert.Equal(new[] { "# RalroNo GMDC to OBJ Exporter v0.1",
				"v 0 0 0", "v 1 0 0", "v 0 1 0", "v 0 0 0", "v 1 0 0", "v 0 1 0",
				"vt 0 0", "vt 1 0", "vt 0 0.5", "vt 0 0", "vt 1 0", "vt 0 0.5",
				"vn 0 0 1", "vn 0 0 1", "vn 0 0 1", "vn 0 0 1", "vn 0 0 1", "vn 0 0 1",
				"g top", "f 1/1/1 2/2/2 3/3/3", "g bottom", "f 4/4/4 5/5/5 6/6/6" }, File.ReadAllLines(obj));
		}

		static string Skin(string dir, string file, uint age, uint category)
		{
			BPSET p = new BPSET();
			p.Properties.Add(new Property("name", file));
			p.Properties.Add(new Property("category", category));
			p.Properties.Add(new Property("override0subset", "body"));
			p.Properties.Add(new Property("age", age));
			Unknown u = Unknown.CreateInstance();
			u.RawData = p.Save();
			DatFile dat = new DatFile();
			dat.GameName = "TS2";
			dat.Create(dir + file + ".package", 1, 1, 2);
			dat.Add(u, TGIEntry.Create(0xEBCF3E27, 1, 2, 3));
			dat.Save();
			dat.Close();
			return dir + file + ".package";
		}

		static PropertyCollection Props(string path)
		{
			DatFile dat = new DatFile();
			dat.GameName = "TS2";
			dat.Load(path);
			DatSubFile sub = dat.Files[0];
			sub.Load();
			dat.Close();
			return ((BPSET)sub.FileObject).Properties;
		}

		// Runs the tool as Plugins > Tools does; once the dialog is up, picks the action, scans the
		// folder (the scan the Downloads choice runs), checks the categories and clicks Fix.
		static int RunFixer(string dir, int action, params int[] categories)
		{
			RalroNoPluginStub stub = null;
			foreach (RalroNoPluginStub t in Plugins().GetTools())
				if (t.PluginDesc.Name == "Skin Fixer") stub = t;
			SkinFixer fixer = (SkinFixer)stub.PluginInst;
			int listed = -1;
			fixer.Shown += delegate
			{
				((ComboBox)Get(fixer, "cboAction")).SelectedIndex = action;
				Call(fixer, "FindDirectorySkins", dir);
				listed = ((CheckedListBox)Get(fixer, "chklstSkins")).Items.Count;
				foreach (int c in categories) ((CheckedListBox)Get(fixer, "chklstCategories")).SetItemChecked(c, true);
				((TextBox)Get(fixer, "txtBackPath")).Text = Build.TempDir();
				((Button)Get(fixer, "btnFix")).PerformClick();
				fixer.Close();
			};
			Assert.Equal(ToolResult.Success, fixer.ConfigureTool());
			Assert.Equal(ToolResult.Canceled, fixer.ExecuteTool());
			return listed;
		}

		[Fact]
		public void SkinFixerMakesAdultSkinsAdultAndYoungAdultInTheScannedPackages()
		{
			string dir = Build.TempDir();
			string adult = Skin(dir, "adult", 8, 1), hair = Skin(dir, "hair", 8, 0x80), young = Skin(dir, "young", 64, 1);
			Assert.Equal(1, RunFixer(dir, 2));	// hair and skins of other ages are left alone
			PropertyCollection fixedProps = Props(adult);
			Assert.Equal(72u, fixedProps.Find("age").Data);
			Assert.Equal(0u, fixedProps.Find("product").Data);
			Assert.Equal(2u, fixedProps.Find("version").Data);
			Assert.Equal(8u, Props(hair).Find("age").Data);
			Assert.Equal(64u, Props(young).Find("age").Data);
		}

		[Fact]
		public void SkinFixerCategoriesReplaceTheClothingBitsSkippingBitFive()
		{
			string dir = Build.TempDir();
			string skin = Skin(dir, "skin", 64, 0x0421);
			Assert.Equal(1, RunFixer(dir, 4, 1, 6));	// Swimwear, Sportswear
			Assert.Equal(0x0482u, Props(skin).Find("category").Data);
			Assert.Null(Props(skin).Find("product"));
		}

		[Fact]
		public void ResourceTreeDrawsTheChainOfACres()
		{
			// cResourceNode -> rep to block 1 (a transform whose graph node extends block 2, a data list).
			byte[] d = B(0, 3, 0xE519C933u, 0x65246462u, 0x6A836D56u,
				"cResourceNode", 0xE519C933u, 7u, (byte)1, "cSGResource", 0u, 2u, "chair_cres",
				"cCompositionTreeNode", 0u, 11u, "cObjectGraphNode", 0u, 4u, 0u, "chair",
				1u, (ushort)1, 1u, (byte)0, 0u,
				"cTransformNode", 0x65246462u, 7u, "cCompositionTreeNode", 0u, 11u,
				"cObjectGraphNode", 0u, 4u, 1u, (byte)1, (byte)0, 2u, "joint", 0u, 0f, 0f, 0f, 0f, 0f, 0f, 1f, 0,
				"cDataListExtension", 0x6A836D56u, 10u, "cExtension", 0u, 3u, (byte)2, "tag", 5u);
			DatNamespace ns = Package(0xE519C933u, d);
			// F5 expands the whole chain; clicked all over (the view may have moved), its nodes answer from the top down.
			DiagramMapper chain = Find<DiagramMapper>(View(ns, 0xE519C933, "RalroNo.Plugins.TS2.ResourceTree"), "dmChain");
			Call(chain, "OnKeyUp", new KeyEventArgs(Keys.F5));
			List<string> clicked = new List<string>();
			chain.NodeClick += delegate(object s, NodeClickEventArgs e) { if (!clicked.Contains(e.node.Text)) clicked.Add(e.node.Text); };
			for (int y = -chain.Height; y < chain.Height * 2; y += 4)
				for (int x = -chain.Width; x < chain.Width * 2; x += 8)
					Call(chain, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
			Assert.Equal(new[] { "chair_cres", "#1: (joint)", "joint", "#2, tag" }, clicked);
			ns.CloseAll();
		}

		[Fact]
		public void AnimationPartViewersShowThePartsValues()
		{
			ANIMP2 p2 = new ANIMP2();
			p2.Transforms = "root_rot";
			p2.Unk1 = 10;
			ANIMP2Viewer v2 = new ANIMP2Viewer();
			v2.Populate(p2);
			Assert.Equal("root_rot", ((TextBox)Get(v2, "txtTransforms")).Text);
			Assert.Equal("0000000A", ((TextBox)Get(v2, "txtUnk1Hex")).Text);
			// Text that is no number is not stored, and the edits after it still are.
			((TextBox)Get(v2, "txtUnk1Dec")).Text = "-";
			((TextBox)Get(v2, "txtUnk2Dec")).Text = "x";
			((TextBox)Get(v2, "txtUnk1Dec")).Text = "12";
			((TextBox)Get(v2, "txtUnk2Dec")).Text = "7";
			Assert.Equal(new uint[] { 12, 7 }, new uint[] { p2.Unk1, p2.Unk2 });
			// So is hex or binary text that is no such number, in both pairs of boxes.
			((TextBox)Get(v2, "txtUnk1Hex")).Text = "G";
			((TextBox)Get(v2, "txtUnk1Bin")).Text = "2";
			((TextBox)Get(v2, "txtUnk2Hex")).Text = "123456789";
			((TextBox)Get(v2, "txtUnk2Bin")).Text = new string('1', 33);
			((TextBox)Get(v2, "txtUnk1Bin")).Text = "101";
			Assert.Equal(new uint[] { 5, 7 }, new uint[] { p2.Unk1, p2.Unk2 });

			ANIMP3 p3 = new ANIMP3();
			p3.UnkNib = 5;
			ANIMP3Viewer v3 = new ANIMP3Viewer();
			v3.Populate(p3);
			Assert.Equal("00000101", ((TextBox)Get(v3, "txtUnk3Bin")).Text);

			// Packed halves: sign, 4-bit exponent, 11-bit mantissa; exponent 0 is normalised.
			ANIMP4 p4 = new ANIMP4();
			foreach (ushort v in new ushort[] { 0x3800, 0xB800, 0x0001, 0x0000 }) p4.Values.Add(v);
			ANIMP4Viewer v4 = new ANIMP4Viewer();
			v4.Populate(p4);
			ListBox dec = (ListBox)Get(v4, "lstValsDec");
			Assert.Equal(new object[] { 1f.ToString(), (-1f).ToString(), ((float)Math.Pow(2, -17)).ToString(), "0" },
				new ArrayList(dec.Items).ToArray());
			Assert.Equal("B800", ((ListBox)Get(v4, "lstValsHex")).Items[1]);
			p4 = new ANIMP4();
			p4.Values.Add((ushort)0x0403);	// exponent 0, mantissa bits 10, 1 and 0
			v4.Populate(p4);
			Assert.Equal(((float)(0x403 * Math.Pow(2, -17))).ToString(), dec.Items[0]);
		}
	}
}
