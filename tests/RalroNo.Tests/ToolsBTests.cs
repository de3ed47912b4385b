/*
 * Drives three TS2 tools end to end through their forms: the installer wizard, the skin manager
 * browser and the hair toner. Package and Set write property-set packages, and OpenSkins loads
 * them into a namespace collection. The tools get that collection or a file list, their controls
 * are set and clicked, and the results are read back from the written packages, the built
 * installer or the tree view. AnsweringMessageBoxes answers any modal message box a click raises,
 * so each click returns without a user.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using RalroNo.DBPF.IO;
using RalroNo.Plugins;
using RalroNo.Plugins.TS2;
using RalroNo.Plugins.TS2.S2CIP;
using RalroNo.Types.TS2;
using Xunit;
using static RalroNo.Tests.Build;

namespace RalroNo.Tests
{
	/// <summary>
	/// Does not derive from PackageTypeTests, so the type factory is not reset before or after each
	/// test here.
	/// </summary>
	public class ToolsBTests
	{
		/// <summary>Runs action while a timer answers the message boxes it shows (any open form but except): No where
		/// asked, else OK.</summary>
		static void AnsweringMessageBoxes(Form except, Action action)
		{
			// A Windows Forms timer ticks through the UI message loop, so it still fires while a
			// modal message box inside action is pumping messages.
			Timer t = new Timer();
			t.Interval = 200;
			t.Tick += delegate
			{
				foreach (Form f in Application.OpenForms)
					if (f != except && !(f is PopupProgress))
					{
						Button press = null;
						// The first button found is the default pick, and a later one labelled No
						// (with ampersand shortcuts stripped) replaces it. A Yes/No box is
						// therefore answered No, and a box with one button gets that button.
						foreach (Control c in f.Controls)
							if (c is Button && (press == null || c.Text.Replace("&", "") == "No"))
								press = (Button)c;
						// Only one form is answered per tick, so a second box waits for the next
						// tick, 200 ms later.
						if (press != null) { press.PerformClick(); return; }
					}
			};
			t.Start();
			action();
			// Disposing stops the timer, so it cannot press buttons on forms shown after action
			// has returned.
			t.Dispose();
		}

		/// <summary>The wizard as the program runs it (BasePath is the program folder, with its temp folder), its
		/// steps filled with the given files (a FileItem each, installed into dest) and the installer's path.</summary>
		static S2CIPGenerator Wizard(string dir, string target, params string[] files)
		{
			// The temp folder under the base path is created before the generator is configured on
			// that path.
			Directory.CreateDirectory(dir + "temp");
			S2CIPGenerator gen = new S2CIPGenerator();
			gen.BasePath = dir;
			Assert.Equal(ToolResult.Success, gen.ConfigureTool());
			gen.Show();
			Find<TextBox>(gen, "txtName").Text = "Pack";
			Find<TextBox>(gen, "txtAuthor").Text = "Me";
			foreach (string file in files)
			{
				FileItem item = new FileItem();
				item.srcPath = file;
				item.dstPath = dir + "dest";
				item.isRequired = true;
				ListViewItem lvi = new ListViewItem(Path.GetFileName(file));
				lvi.Tag = item;
				// Each list item carries its FileItem in Tag, which is how step 2 holds the files
				// to pack.
				Find<Step2>(gen, "step2").Files.Add(lvi);
			}
			Find<TextBox>(gen, "txtTarget").Text = target;
			// The compile click runs with message boxes answered, so a refusal, such as the
			// duplicate-name one below, closes instead of blocking the test.
			AnsweringMessageBoxes(gen, () => Find<Button>(gen, "btnCompile").PerformClick());
			gen.Close();
			return gen;
		}

		[Fact]
		public void WizardBuildsAnInstallerThatUnpacksItsFilesToTheirDestination()
		{
			string dir = Build.TempDir();
			File.WriteAllBytes(dir + "a.package", new byte[] { 1, 2, 3, 3, 3, 3, 3, 3, 9 });
			File.WriteAllText(dir + "b.txt", "hello hello hello");
			// A listed file that is gone keeps its record but has nothing to unpack.
			Wizard(dir, dir + "Pack.exe", dir + "a.package", dir + "b.txt", dir + "gone.txt");
			// After compiling, the intermediate resources file in temp no longer exists.
			Assert.False(File.Exists(dir + "temp/RalroNo.S2CIPInstaller.resources"));

			// The built executable is loaded as an assembly and its form is created by type name.
			// Its title is made from the package name Pack set in the wizard.
			Form installer = (Form)Assembly.LoadFrom(dir + "Pack.exe").CreateInstance("RalroNo.S2CIPInstaller");
			Assert.Equal("Pack Installer", installer.Text);
			// Install is called by reflection, with no click on the installer's form, and it
			// writes each packed file under dest.
			installer.GetType().GetMethod("Install").Invoke(installer, null);
			Assert.Equal(File.ReadAllBytes(dir + "a.package"), File.ReadAllBytes(dir + "dest/a.package"));
			Assert.Equal("hello hello hello", File.ReadAllText(dir + "dest/b.txt"));
			Assert.False(File.Exists(dir + "dest/gone.txt"));

			// Two files of one name from different folders are refused with a message.
			Directory.CreateDirectory(dir + "sub");
			File.WriteAllText(dir + "sub/b.txt", "other");
			Wizard(dir, dir + "Twice.exe", dir + "b.txt", dir + "sub/b.txt");
			Assert.False(File.Exists(dir + "Twice.exe"));
		}

		[Fact]
		public void WizardWithNoFilesBuildsNoInstaller()
		{
			string dir = Build.TempDir();
			// Called with no files, the wizard still compiles but produces no executable.
			Wizard(dir, dir + "Empty.exe");
			Assert.False(File.Exists(dir + "Empty.exe"));
		}

		/// <summary>Writes a TS2 package of binary property sets, each given as type id, group, instance and
		/// name/value pairs.</summary>
		static string Package(string path, params object[][] sets)
		{
			DatFile dat = new DatFile();
			dat.GameName = "TS2";
			dat.Create(path, 1, 1, 2);
			foreach (object[] set in sets)
			{
				BPSET pset = new BPSET();
				// From index 3 on, entries come in name/value pairs. For Set(tid, gid, iid,
				// "name", "Tan") the loop adds one property at i = 3 and stops at i = 5.
				for (int i = 3; i < set.Length; i += 2)
					pset.Properties.Add(new Property((string)set[i], set[i + 1]));
				Unknown raw = Unknown.CreateInstance();
				raw.RawData = pset.Save();
				// The resource part of each TGI is 0, the value the Props lookup below also uses.
				dat.Add(raw, TGIEntry.Create((uint)set[0], (uint)set[1], (uint)set[2], 0));
			}
			dat.Save();
			dat.Close();
			return path;
		}

		static object[] Set(uint tid, uint gid, uint iid, params object[] props)
		{
			object[] set = new object[3 + props.Length];
			set[0] = tid; set[1] = gid; set[2] = iid;
			props.CopyTo(set, 3);
			return set;
		}

		const string Brown = "00000002-0000-0000-0000-000000000000", Blond = "00000003-0000-0000-0000-000000000000";

		/// <summary>A package with a custom hair tone (brown bucket) and its skin tone section in group 1, a
		/// second hair tone in group 2 and an eyebrow overlay, opened in a namespace as the program does.</summary>
		static DatNamespaceCollection OpenSkins(string dir)
		{
			UseProgramFolder();
			// The section's hairtone value ht-custom equals the first tone's family, which is what
			// nests "Skin: MyHairAdult" under "Hairtone: ht-custom" in the tree checked below.
			Package(dir + "hair.package",
				Set(0x8C1580B5, 1, 1, "family", "ht-custom", "proxy", Brown, "name", "MyHair"),
				Set(0xEBCF3E27, 1, 2, "family", "fam1", "hairtone", "ht-custom", "name", "MyHairAdult", "flags", 0u),
				Set(0x8C1580B5, 2, 1, "family", "other", "proxy", Blond, "name", "Other"),
				Set(0x2C1FD8A1, 3, 1, "bin", 3u, "family", "brows", "name", "Arch"));
			DatNamespaceCollection spaces = new DatNamespaceCollection();
			spaces.Create().Load(dir + "hair.package", "TS2");
			return spaces;
		}

		static TreeNode Node(TreeNodeCollection nodes, params string[] path)
		{
			TreeNode found = null;
			foreach (string text in path)
			{
				found = null;
				foreach (TreeNode n in nodes)
					if (n.Text == text)
						found = n;
				// A missing step fails with its own text, so the message names the level where the
				// path broke.
				Assert.True(found != null, "no node " + text);
				nodes = found.Nodes;
			}
			return found;
		}

		[Fact]
		public void SkinManagerListsTheTonesAndOverlaysOfTheOpenPackagesAndTheGameSkinsAndShowsOne()
		{
			string dir = Build.TempDir();
			DatNamespaceCollection spaces = OpenSkins(dir);
			// The game folder stand-in: the install folder the registry gives, with its core skins.
			Directory.CreateDirectory(dir + "game/TSData/Res/Catalog/Skins");
			Package(dir + "game/TSData/Res/Catalog/Skins/Skins.package", Set(0x4C158081, 5, 1, "family", "skins", "name", "Tan"));
			Registry.CurrentUser.CreateSubKey("Software\\DraleRen\\RalroNo").Close();
			RegistryKey game = Registry.LocalMachine.OpenSubKey("SOFTWARE\\EA GAMES\\The Sims 2", true);
			// hadKey records whether the game key already existed, so the finally block deletes
			// only a key this test created.
			bool hadKey = game != null;
			if (!hadKey)
				game = Registry.LocalMachine.CreateSubKey("SOFTWARE\\EA GAMES\\The Sims 2");
			object oldDir = game.GetValue("Install Dir"), oldName = game.GetValue("DisplayName");
			// Install Dir points the manager at the folder that holds the Skins.package written
			// above.
			game.SetValue("Install Dir", dir + "game");
			game.SetValue("DisplayName", "The Sims 2");

			Form host = new Form();
			SkinManager browser = new SkinManager();
			browser.Dock = DockStyle.Fill;
			host.Controls.Add(browser);
			host.Show();
			browser.AllNamespaces = spaces;
			browser.BasePath = Build.Dir;
			try
			{
				foreach (DraleRen.Forms.CommandBarItem item in browser.BrowserToolBar.Items)
					if (item.Text == "Open All Core Hairtones")
						AnsweringMessageBoxes(host, () => typeof(DraleRen.Forms.CommandBarItem).GetMethod("PerformClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(item, null));
			}
			finally
			{
				if (oldDir != null) game.SetValue("Install Dir", oldDir);
				if (oldName != null) game.SetValue("DisplayName", oldName);
				game.Close();
				if (!hadKey)
				{
					Registry.LocalMachine.DeleteSubKeyTree("SOFTWARE\\EA GAMES\\The Sims 2");
					// The parent EA GAMES key is removed as well, but only when nothing else is
					// left under it.
					if (Registry.LocalMachine.OpenSubKey("SOFTWARE\\EA GAMES").SubKeyCount == 0)
						Registry.LocalMachine.DeleteSubKey("SOFTWARE\\EA GAMES");
				}
			}

			TreeView tree = Find<TreeView>(browser, "tvHair");
			Node(tree.Nodes, "Hair Tones", "Hair", "2: Brown Hair (Excludes Elder)", "Hairtone: ht-custom", "Family: fam1", "Skin: MyHairAdult");
			Node(tree.Nodes, "Facial Overlays", "Eyebrows", "Family: brows", "Arch (Texture)");
			TreeNode tan = Node(tree.Nodes, "Skin Tones", "Family: skins", "Tan");
			tree.SelectedNode = tan;
			// The label shows the entry's type name followed by its TGI, with the resource part 0
			// as Package wrote it.
			Assert.Equal(((DatIndexEntry)tan.Tag).TypeName + " File TGIR: " + TGIEntry.Create(0x4C158081, 5, 1, 0).ToString(true), Find<Label>(browser, "lblTGI").Text);
			host.Close();
			foreach (DatNamespace ns in spaces)
				ns.CloseAll();
		}

		[Fact]
		public void HairTonerPutsTheChosenHairTonesInOneFamilyUnderTheirBucketsAndSaves()
		{
			string dir = Build.TempDir();
			DatNamespaceCollection spaces = OpenSkins(dir);
			// An elder variant in the hair's group, and a set after it.
			foreach (string name in new[] { "MyHairElder_grey", "MyHairTeen" })
			{
				BPSET variant = new BPSET();
				variant.Properties.Add(new Property("name", name));
				variant.Properties.Add(new Property("flags", 0u));
				// The instance is the name's length, 16 for the elder variant and 10 for the teen.
				// The checks below look the variants up by these numbers.
				spaces[0].DatFiles[0].Add(variant, TGIEntry.Create(0xEBCF3E27, 1, (uint)name.Length, 0));
			}
			HairGeneticizer toner = new HairGeneticizer();
			toner.AllNamespaces = spaces;
			Assert.Equal(ToolResult.Success, toner.ConfigureTool());
			toner.Show();
			ListView list = Find<ListView>(toner, "lvHairtones");
			Assert.Equal(new[] { "MyHair", "Other" }, new[] { list.Items[0].SubItems[1].Text, list.Items[1].SubItems[1].Text });
			// Checking a radio while one row is selected gives that colour to the selected tone
			// only: MyHair gets Blond and Other gets Red.
			list.Items[0].Selected = true;
			Find<RadioButton>(toner, "rdoBlond").Checked = true;
			list.Items[0].Selected = false;
			list.Items[1].Selected = true;
			Find<RadioButton>(toner, "rdoRed").Checked = true;
			Find<TextBox>(toner, "txtFamily").Text = "fam-new";
			Find<Button>(toner, "btnTonify").PerformClick();
			toner.Close();
			// The namespaces are closed before the package is reopened from disk, so the checks
			// read what was saved.
			foreach (DatNamespace ns in spaces)
				ns.CloseAll();

			DatFile back = new DatFile();
			back.GameName = "TS2";
			back.Load(dir + "hair.package");
			// With no instance given, Props matches type and group only, so section is the first
			// 0xEBCF3E27 entry in group 1, MyHairAdult.
			PropertyCollection hair = Props(back, 0x8C1580B5, 1), section = Props(back, 0xEBCF3E27, 1), other = Props(back, 0x8C1580B5, 2);
			Assert.Equal(new object[] { Blond, "fam-new", "Blond" }, new[] { hair["proxy"].Data, hair["family"].Data, hair["name"].Data });
			Assert.Equal(new object[] { Blond, "fam-new" }, new[] { section["hairtone"].Data, section["family"].Data });
			PropertyCollection elder = Props(back, 0xEBCF3E27, 1, 16), teen = Props(back, 0xEBCF3E27, 1, 10);
			// The elder variant gets a hairtone value of its own and flags 1, while the teen
			// variant takes the plain Blond value and keeps flags 0.
			Assert.Equal(new object[] { "00000005-0000-0000-0000-000000000000", 1u }, new[] { elder["hairtone"].Data, elder["flags"].Data });
			Assert.Equal(new object[] { Blond, 0u }, new[] { teen["hairtone"].Data, teen["flags"].Data });
			Assert.Equal(new object[] { "00000004-0000-0000-0000-000000000000", "fam-new", "Red" }, new[] { other["proxy"].Data, other["family"].Data, other["name"].Data });
			back.Close();
		}

		static PropertyCollection Props(DatFile dat, uint tid, uint gid, uint iid = 0)
		{
			// An iid of 0 leaves InstanceID out of the flags, so the instance is ignored; any
			// other iid must match as well.
			DatIndexEntry ie = dat.FindFirst(DatFindFileCriteria.ByTGIRCombo(tid, gid, iid, 0, TGIMethodFlags.TypeID | TGIMethodFlags.GroupID | (iid == 0 ? 0 : TGIMethodFlags.InstanceID)));
			// SubFileID links the index entry to its subfile in Files, which is then loaded to
			// read its properties.
			DatSubFile sub = dat.Files[ie.SubFileID];
			sub.Load();
			return ((BasePSET)sub.FileObject).Properties;
		}
	}
}
