using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using DraleRen.Forms;
using RalroNo.Apps;
using RalroNo.DBPF.IO;
using RalroNo.Support;
using Xunit;

namespace RalroNo.Tests
{
	/// <summary>
	/// File browser jobs of the main window: extract, insert, edit an index
	/// entry, filter/search/columns/layout, the hex editor menu and export through a filter
	/// plug-in. The window runs in an AppDomain whose base is the program folder; the dialogs a job
	/// opens are answered from a timer as a user would fill them.
	/// </summary>
	public class ExtractInsertJobsTests
	{
		const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

		public class Remote : MarshalByRefObject
		{
			frmRalroNo form;
			FileBrowser browser;
			ArrayList seen = new ArrayList();

			static object Get(object o, string name) { return o.GetType().GetField(name, Any).GetValue(o); }
			static void Set(object o, string name, object v) { o.GetType().GetField(name, Any).SetValue(o, v); }
			static object Call(object o, string name, params object[] args) { return o.GetType().GetMethod(name, Any).Invoke(o, args); }
			static Control Ctl(object o, string name) { return (Control)Get(o, name); }
			DatFile Dat { get { return (DatFile)Get(browser, "m_curDat"); } }
			ExtendedListView List { get { return (ExtendedListView)Get(browser, "listFiles2"); } }

			/// <summary>Answers the next window of type <paramref name="type"/> (by name) that opens.</summary>
			void Answer(string type, Action<Form> fill)
			{
				Timer t = new Timer();
				t.Interval = 100;
				t.Tick += delegate
				{
					foreach (Form f in Application.OpenForms)
						if ((f.GetType().Name == type || f.Text == type) && f.Visible)
						{
							t.Stop();
							seen.Add(type + ": " + f.Text);
							fill(f);
							return;
						}
				};
				t.Start();
			}

			/// <summary>Starts the window, opens the package into it and selects it in the namespace tree.</summary>
			public void Open(string package)
			{
				GlobalConfig cfg = new GlobalConfig();
				cfg.Load();
				cfg.UserName = "tester";
				cfg.UserPath = cfg.MainGamePath = Build.TempDir();
				cfg.Version = Application.ProductVersion;
				cfg.Save();
				form = new frmRalroNo();
				form.Show();
				Application.DoEvents();
				Call(form, "OpenFiles", new string[] { package }, "TS2");
				browser = (FileBrowser)Get(form, "usrBrowserFile");
				TreeView tree = (TreeView)Get(browser, "treeNamespace");
				tree.SelectedNode = tree.Nodes[0].Nodes[0];
				Application.DoEvents();
			}

			void Select(int i) { Build.GoToRow(List, i, false); }

			public string[] Entries()
			{
				ArrayList rows = new ArrayList();
				foreach (ExtendedListItem item in List.Items)
					rows.Add(item.SubItems[10].Value + " " + item.SubItems[11].Value + " " + item.SubItems[12].Value);
				return (string[])rows.ToArray(typeof(string));
			}

			public string[] Tags()
			{
				Call(browser, "mnuListExtractTags_Click", null, EventArgs.Empty);
				ArrayList tags = new ArrayList();
				foreach (ExtendedListItem item in List.Items)
					tags.Add(((string)item.SubItems[15].Value).TrimEnd('\0'));
				return (string[])tags.ToArray(typeof(string));
			}

			// Packages are written and read back in this domain, so the test runner's domain keeps no type factory of its own.
			public string Package(string dir) { return ExtractInsertJobsTests.Package(dir); }

			public uint SavedInstance(string path, int i)
			{
				DatFile dat = new DatFile();
				dat.Load(path);
				uint iid = dat.Index[i].TGI.InstanceID;
				dat.Close();
				return iid;
			}

			public string[] Seen() { return (string[])seen.ToArray(typeof(string)); }

			public uint TypeID(int i) { return Dat.Index[i].TGI.TypeID; }

			/// <summary>Extract All from the file list's menu, or with <paramref name="tree"/> from the namespace tree's (on the package node).</summary>
			public void ExtractAll(string dir, int selected, bool typeFoldersAndBatch, bool tree = false)
			{
				Select(selected);
				Answer("ExtractAll", delegate(Form f)
				{
					Ctl(f, "txtOutput").Text = dir;
					((CheckBox)Ctl(f, "chkSaveTGI")).Checked = true;
					((RadioButton)Ctl(f, "rdoSubdirTID")).Checked = typeFoldersAndBatch;
					((CheckBox)Ctl(f, "chkSaveBatch")).Checked = typeFoldersAndBatch;
					((Button)Ctl(f, "btnExport")).PerformClick();
				});
				Answer("ErrorListing", delegate(Form f) { f.Close(); });
				Call(browser, tree ? "mnuNamespacesExtractAll_Click" : "mnuListExtractAll_Click", null, EventArgs.Empty);
			}

			public void ExtractMarked(string dir)
			{
				Select(0); Call(browser, "mnuListMarkMARK_Click", null, EventArgs.Empty);
				Select(2); Call(browser, "mnuListMarkMARK_Click", null, EventArgs.Empty);
				Answer("ExtractFiles", delegate(Form f)
				{
					Ctl(f, "txtOutputPath").Text = dir;
					((CheckBox)Ctl(f, "chkDecompAll")).Checked = true;
					((Button)Ctl(f, "btnExport")).PerformClick();
				});
				Call(browser, "mnuListExtractFiles_Click", null, EventArgs.Empty);
			}

			public void Insert(string[] files, bool overwrite, string batch = "")
			{
				Answer("InsertFiles", delegate(Form f)
				{
					Set(f, "m_indivFiles", files);
					Ctl(f, "txtBatch").Text = batch;
					((CheckBox)Ctl(f, "chkSelUseTGIFiles")).Checked = true;
					((RadioButton)Ctl(f, batch != "" ? "rdoBatchCompInBatch" : "rdoBatchCompAll")).Checked = true;
					((CheckBox)Ctl(f, "chkOverwrite")).Checked = overwrite;
					((Button)Ctl(f, "btnInsert")).PerformClick();
				});
				if (files == null)
					Answer("MessageBoxForm", delegate(Form f) { f.Close(); });
				Call(browser, "mnuListInsert_Click", null, EventArgs.Empty);
			}

			/// <summary>Index entries of the current package: TGI, compressed, deleted.</summary>
			public string[] Index()
			{
				ArrayList rows = new ArrayList();
				foreach (DatIndexEntry e in Dat.Index)
					rows.Add(e.TGI.InstanceID.ToString("X") + (e.Compressed ? " c" : "") + (e.Deleted ? " d" : ""));
				return (string[])rows.ToArray(typeof(string));
			}

			public void EditInstance(int i, string instance)
			{
				Select(i);
				Answer("EditIndexEntry", delegate(Form f)
				{
					((TextBox[])Get(f, "txtIDs"))[2].Text = instance;
					f.AcceptButton.PerformClick();
				});
				Call(browser, "mnuListEditIndex_Click", null, EventArgs.Empty);
				Call(browser, "mnuListRefresh_Click", null, EventArgs.Empty);
				browser.SaveCurrent();
			}

			/// <summary>Opens the Filter (or Search) window, fills the instance box (or criteria), applies it, then clears it.</summary>
			public string[][] FilterThenClear(bool search, string value)
			{
				string[][] lists = new string[2][];
				if (search) browser.SearchFiles(); else browser.FilterFiles();
				Application.DoEvents();
				foreach (Form f in Application.OpenForms)
					if (f.GetType().Name == (search ? "FileBrowserSearch" : "FileBrowserFilter"))
					{
						if (search)
							Ctl(f, "txtCriteria").Text = value;
						else
						{
							((CheckBox[])Get(f, "chkUse"))[2].Checked = true;
							((TextBox[])Get(f, "txtID1"))[2].Text = value;
						}
						Call(f, "btnApply_Click", null, EventArgs.Empty);
						lists[0] = Entries();
						Call(f, "btnClear_Click", null, EventArgs.Empty);
						lists[1] = Entries();
						f.Close();
						break;
					}
				return lists;
			}

			/// <summary>Column headers menu More...: hides the first column; then the four layouts.</summary>
			public string[] ColumnsAndLayouts()
			{
				ArrayList facts = new ArrayList();
				Answer("FileBrowserListHeaders", delegate(Form f)
				{
					((CheckedListBox)Ctl(f, "chkColumns")).SetItemChecked(0, false);
					f.AcceptButton.PerformClick();
				});
				Call(browser, "mnuListHeaderMore_Click", null, EventArgs.Empty);
				facts.Add("first column visible " + List.Columns[0].Visible);
				foreach (string item in new string[] { "VerticalLeft", "VerticalRight", "HorizontalBottom", "HorizontalTop" })
				{
					Call(form, "mnuToolsLayout" + item + "_Click", null, EventArgs.Empty);
					facts.Add(item + " " + Ctl(browser, "pnlFiles").Dock);
				}
				return (string[])facts.ToArray(typeof(string));
			}

			public string[] Hex(int i)
			{
				ArrayList facts = new ArrayList();
				Select(i);
				HexEd hex = (HexEd)Get(browser, "hexEd");
				Call(browser, "mnuHexCheckpoint_Click", null, EventArgs.Empty);
				ArrayList points = (ArrayList)Get(browser, "hexCheckpoints");
				facts.Add("checkpoint " + File.Exists(AppDomain.CurrentDomain.BaseDirectory + "temp/" + points[0]));
				byte[] data = new byte[hex.DataLength];
				hex.Save(data, 0, data.Length);
				data[0] = (byte)'X';
				hex.Load(data);
				Answer("HexRollbackList", delegate(Form f) { f.AcceptButton.PerformClick(); });
				Call(browser, "mnuHexRollback_Click", null, EventArgs.Empty);
				hex.Save(data, 0, data.Length);
				facts.Add("rolled back " + (char)data[0]);
				data[0] = (byte)'Y';
				hex.Load(data);
				Answer("MessageBoxForm", delegate(Form f) { f.DialogResult = DialogResult.Yes; });
				Call(browser, "mnuHexSave_Click", null, EventArgs.Empty);
				DatSubFile sub = (DatSubFile)Get(browser, "m_curFile");
				facts.Add("entry " + (char)((IRawData)sub.FileObject).RawData[0]);
				Answer("HexEditorDisplayRange", delegate(Form f) { f.AcceptButton.PerformClick(); });
				Call(browser, "mnuSetDisplayRange_Click", null, EventArgs.Empty);
				Call(browser, "mnuHexAddressing_Click", null, EventArgs.Empty);
				((NumericUpDown)Get(browser, "numByteWidth")).Value = 8;
				facts.Add("range " + hex.DisplayStart + "-" + hex.DisplayEnd + " rows " + hex.HexRowAddresses + " width " + hex.ByteWidth);
				return (string[])facts.ToArray(typeof(string));
			}

			/// <summary>Exports entry <paramref name="i"/> through the first filter of the Export submenu, saving to <paramref name="file"/>.</summary>
			public string[] Export(int i, string file)
			{
				Select(i);
				MenuItem export = (MenuItem)Get(browser, "mnuListExport");
				ArrayList facts = new ArrayList();
				foreach (MenuItem m in export.MenuItems) facts.Add("filter: " + m.Text);
				Answer("Choose .obj file name", delegate(Form f)
				{
					foreach (Control c in f.Controls)
						if (c is ComboBox && ((ComboBox)c).DropDownStyle == ComboBoxStyle.DropDown)
							c.Text = file;	// the file name box
					foreach (Control c in f.Controls)
						if (c is Button && c.Text == "Save")
							((Button)c).PerformClick();
				});
				export.MenuItems[0].PerformClick();
				return (string[])facts.ToArray(typeof(string));
			}
		}

		static Remote In()
		{
			AppDomainSetup setup = new AppDomainSetup();
			setup.ApplicationBase = Build.Dir;
			setup.ConfigurationFile = Build.Dir + "RalroNo.Apps.exe.config";
			AppDomain domain = AppDomain.CreateDomain("RalroNo.Apps", null, setup);
			return (Remote)domain.CreateInstanceFromAndUnwrap(typeof(Remote).Assembly.Location, typeof(Remote).FullName);
		}

		/// <summary>A TS2 package: two text resources (the first compressed), a GMDC and a BCON.</summary>
		static string Package(string dir)
		{
			string path = dir + "jobs.package";
			DatFile dat = new DatFile();
			dat.GameName = "TS2";
			dat.Create(path, 1, 1, 2);
			Unknown u = Unknown.CreateInstance();
			u.RawData = Encoding.ASCII.GetBytes(new string('f', 400));	// compressed above 256 bytes
			u.IsCompressed = true;
			dat.Add(u, TGIEntry.Create(0x12345678, 0x22, 0x33, 0));
			u = Unknown.CreateInstance();
			u.RawData = Encoding.ASCII.GetBytes("second text");
			dat.Add(u, TGIEntry.Create(0x12345678, 0x22, 0x44, 0));
			u = Unknown.CreateInstance();
			u.RawData = (byte[])typeof(ToolsATests).GetMethod("Gmdc", Any).Invoke(null, null);
			dat.Add(u, TGIEntry.Create(0xAC4F8687, 1, 2, 3));
			u = Unknown.CreateInstance();
			u.RawData = new byte[68];	// a BCON named "consts" with one constant
			Encoding.ASCII.GetBytes("consts").CopyTo(u.RawData, 0);
			u.RawData[64] = 1;
			u.RawData[65] = 0x80;
			dat.Add(u, TGIEntry.Create(0x42434F4E, 1, 0x77, 0));
			dat.Save();
			dat.Close();
			return path;
		}

		static Remote Started(out string dir)
		{
			dir = Build.TempDir();
			Remote r = In();
			r.Open(r.Package(dir));
			return r;
		}

		[Fact]
		public void ExtractAllWritesTheSelectedEntryAndExtractFilesTheMarkedOnes()
		{
			string dir;
			Remote r = Started(out dir);
			Assert.Equal(new[] { "33 c", "44", "2", "77", "286B1F03" }, r.Index());	// and the directory of compressed entries
			r.ExtractAll(dir + "all", 1, true);
			// Only the selected entry, in its type's folder, named by its type and TGI, with a .tgi file and the batch file.
			string file = Assert.Single(Directory.GetFiles(dir + "all", "*", SearchOption.AllDirectories), f => !f.EndsWith(".tgi") && !f.EndsWith(".xml"));
			Assert.EndsWith("/12345678/12345678_00000022_00000044", file);
			Assert.Equal("second text", File.ReadAllText(file));
			Assert.True(File.Exists(file + ".tgi"));
			Assert.Contains("compress=\"false\"", File.ReadAllText(Assert.Single(Directory.GetFiles(dir + "all", "batch_*.xml"))));

			r.ExtractAll(dir + "tree", 1, true, true);
			Assert.Equal(File.ReadAllText(file), File.ReadAllText(file.Replace("/all/", "/tree/")));

			// The marked entries, decompressed.
			Directory.CreateDirectory(dir + "marked");
			r.ExtractMarked(dir + "marked");
			string[] files = Directory.GetFiles(dir + "marked");
			Assert.Equal(3, files.Length);	// and the batch file
			Assert.Equal(new string('f', 400), File.ReadAllText(Assert.Single(files, f => f.EndsWith("12345678_00000022_00000033"))));

			// Into a folder that is not there: nothing is written and the errors are listed.
			r.ExtractAll(dir + "none/x", 0, false);
			Assert.False(Directory.Exists(dir + "none/x"));
			Assert.Contains("ErrorListing: Errors encountered during extraction", r.Seen());
			Assert.Equal(new[] { "", "", "", "consts", "" }, r.Tags());	// Extract Tags: the BCON's name

			// Export files: choosing a subfolder option keeps the marked files chosen.
			ExtractFiles dlg = new ExtractFiles();
			((RadioButton)typeof(ExtractFiles).GetField("rdoSubdirTID", Any).GetValue(dlg)).Checked = true;
			Assert.True(dlg.ExportMarked && dlg.DirsForTypes);
		}

		[Fact]
		public void InsertAddsFilesUnderTheirTgiFilesAndOverwriteDeletesTheOldEntry()
		{
			string dir;
			Remote r = Started(out dir);
			File.WriteAllText(dir + "new.bin", new string('n', 300));
			File.WriteAllText(dir + "new.bin.tgi", "0x12345678\n0x00000022\n0x00000055\n0x00000000\n");
			r.Insert(new[] { dir + "new.bin" }, false);
			Assert.Equal(new[] { "33 c", "44", "2", "77", "286B1F03", "55 c" }, r.Index());
			r.Insert(new[] { dir + "new.bin" }, false);	// already there: not inserted again
			Assert.Equal(6, r.Index().Length);
			r.Insert(new[] { dir + "new.bin" }, true);
			Assert.Equal(new[] { "33 c", "44", "2", "77", "286B1F03", "55 c d", "55 c" }, r.Index());
			// A batch file (as Extract writes it) gives the TGI and compression of each file.
			File.WriteAllText(dir + "batch.xml", "<batch><file compress='false' path='" + dir + "new.bin'><tgi type='1' group='2' instance='99'/></file></batch>");
			r.Insert(null, false, dir + "batch.xml");
			Assert.Equal("99", r.Index()[7]);
			r.Insert(null, false);	// no files chosen: the dialog's message, nothing inserted
			Assert.Contains("MessageBoxForm: ", r.Seen());
			// No .tgi file: the type ID comes from the extension (on by default).
			File.WriteAllBytes(dir + "image.png", new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G', 13, 10, 26, 10 });
			r.Insert(new[] { dir + "image.png" }, false);
			Assert.Equal(0x856DDBACu, r.TypeID(8));
		}

		[Fact]
		public void EditIndexEntryChangesTheTgiInTheListAndTheSavedPackage()
		{
			string dir;
			Remote r = Started(out dir);
			r.EditInstance(1, "0x00000066");
			Assert.Contains("0x12345678 0x00000022 0x00000066", r.Entries());
			Assert.Equal(0x66u, r.SavedInstance(dir + "jobs.package", 1));
		}

		[Fact]
		public void FilterAndSearchNarrowTheListAndClearingShowsAllAgain()
		{
			string dir;
			Remote r = Started(out dir);
			string[] all = r.Entries();
			Assert.Equal(5, all.Length);	// and the directory of compressed entries
			string[][] filtered = r.FilterThenClear(false, "44");
			Assert.Equal(new[] { "0x12345678 0x00000022 0x00000044" }, filtered[0]);
			Assert.Equal(all, filtered[1]);
			Assert.Equal(all, r.FilterThenClear(false, "")[1]);	// an empty filter keeps every entry
			string[][] found = r.FilterThenClear(true, "second");
			Assert.Equal(new[] { "0x12345678 0x00000022 0x00000044" }, found[0]);
			Assert.Equal(all, found[1]);
		}

		[Fact]
		public void ColumnsMoreHidesAColumnAndLayoutsDockTheFileList()
		{
			string dir;
			Remote r = Started(out dir);
			Assert.Equal(new[] { "first column visible False", "VerticalLeft Right", "VerticalRight Left", "HorizontalBottom Top", "HorizontalTop Bottom" },
				r.ColumnsAndLayouts());
		}

		[Fact]
		public void HexMenuCheckpointsRollsBackAndSavesIntoTheEntry()
		{
			string dir;
			Remote r = Started(out dir);
			Assert.Equal(new[] { "checkpoint True", "rolled back s", "entry Y", "range 0-10 rows True width 8" }, r.Hex(1));
		}

		[Fact]
		public void ExportWritesTheGmdcEntryThroughTheFilterOfTheExportMenu()
		{
			string dir;
			Remote r = Started(out dir);
			Assert.Equal(new[] { "filter: Geometry Mesh to OBJ Export Filter" }, r.Export(2, dir + "mesh.obj"));
			Assert.Contains("g top", File.ReadAllLines(dir + "mesh.obj"));
		}
	}
}
