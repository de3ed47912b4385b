/*
 * Drives the program's windows and services by reaching private fields and handlers through the
 * Get and Call helpers, and checks what a user would see or what lands on disk. Remote methods run
 * in a domain obtained through In<Remote> for a given folder: Build.Dir for jobs that only read,
 * ProgramCopy() for jobs that write config or plugins. Modal dialogs are answered by a Windows
 * Forms Timer whose Tick scans Application.OpenForms; because that timer fires through the message
 * loop, it also fires inside a dialog's modal loop on the same thread. Scripting, command-line
 * merge and recent-file list tests run in the test domain on temp files.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using RalroNo.Apps;
using RalroNo.Apps.Configuration;
using RalroNo.Apps.Options;
using RalroNo.DBPF.IO;
using RalroNo.Plugins;
using RalroNo.Services;
using Xunit;
using static RalroNo.Tests.Build;
using static RalroNo.Tests.Reflect;

namespace RalroNo.Tests
{
	/// <summary>
	/// The program's other jobs (plug-in manager, scripting, options, error reporting, command
	/// line, config). Jobs that read or write the program folder run in an AppDomain whose base
	/// is a temp copy of it, so build/ and its config stay as built.
	/// </summary>
	public class ProgramJobsTests
	{
		/// <summary>
		/// Each method sets up whatever it needs itself, because it runs in a fresh domain, and
		/// returns plain strings so the results cross back by value.
		/// </summary>
		public class Remote : MarshalByRefObject
		{
			/// <summary>Plugins > Manager: the rows of each kind, then Properties of the first viewer.</summary>
			public string[] PluginManagerWindow()
			{
				PluginManager.Instance.Initialize();
				PluginManagerTool.Open();
				// Open leaves the window in the static m_plgMgr field, which is read back with the
				// Any binding flags.
				PluginManagerTool tool = (PluginManagerTool)typeof(PluginManagerTool).GetField("m_plgMgr", Any).GetValue(null);
				ComboBox kind = (ComboBox)Get(tool, "cboPluginType");
				ListView list = (ListView)Get(tool, "lstPlugins");
				ArrayList facts = new ArrayList();
				// Each row is prefixed with the combo's own text, so the assertions name kinds by
				// their label rather than by index; sub-item 3 holds the library file.
				foreach (int k in new int[] { 0, 1, 3, 5 })
				{
					kind.SelectedIndex = k;
					foreach (ListViewItem row in list.Items)
						facts.Add(kind.Text + ": " + row.Text + " | " + row.SubItems[3].Text);
				}
				// Back to index 0, the kind whose rows are searched for "Exemplar Viewer"; the
				// row's Tag carries the stub that Populate shows.
				kind.SelectedIndex = 0;
				PluginProperties props = new PluginProperties();
				foreach (ListViewItem row in list.Items)
					if (row.Text == "Exemplar Viewer")
						props.Populate((RalroNoPluginStub)row.Tag);
				ListView map = (ListView)Get(props, "lstTypeMap");
				// With the expected values this gives "Exemplar Viewer Viewer SC4 05342861 Any":
				// name, type label, game, then the two columns of the first type-map row; if no
				// row matched, Items[0] throws.
				facts.Add("properties: " + ((Label)Get(props, "lblName")).Text + " " + ((Label)Get(props, "lblPluginType")).Text + " " + ((Label)Get(props, "lblGamename")).Text
					+ " " + map.Items[0].Text + " " + map.Items[0].SubItems[1].Text);
				tool.Close();
				return (string[])facts.ToArray(typeof(string));
			}

			/// <summary>The sidebar's browser item clicked in the main window: what is in front, and the tool bar bands.</summary>
			public string[] SidebarBrowser(string name)
			{
				PluginManager.Instance.Initialize();
				frmRalroNo form = new frmRalroNo();
				// Fills the first sideBar band with items that the click loop below searches by
				// text.
				Call(form, "PopulateBrowserPlugins");
				DraleRen.Forms.SideBar.SideBar bar = (DraleRen.Forms.SideBar.SideBar)Get(form, "sideBar");
				foreach (DraleRen.Forms.SideBar.SideBarItem item in bar.Bands[0].Items)
					if (item.Text == name)
						Call(form, "pluginBrowser_Click", null, new DraleRen.Forms.SideBar.SideBarClickEventArgs(item));
				Control front = ((Panel)Get(form, "pnlMain")).Controls[0];
				// This cast throws if the click did not put a browser control in front of pnlMain.
				IRalroNoBrowser browser = (IRalroNoBrowser)front;
				ArrayList facts = new ArrayList();
				facts.Add(front.GetType().FullName + " " + front.Dock);
				foreach (Control band in ((DraleRen.Forms.ReBar)Get(form, "reBar")).Bands)
					facts.Add(band == browser.BrowserToolBar ? "browser tool bar" : "band");
				form.Dispose();
				return (string[])facts.ToArray(typeof(string));
			}

			/// <summary>Plugins > Tools > name: the windows that open, each closed as a user would.</summary>
			public string[] ToolFromMenu(string name)
			{
				PluginManager.Instance.Initialize();
				frmRalroNo form = new frmRalroNo();
				Call(form, "PopulateToolPlugins");
				ArrayList seen = new ArrayList();
				// The timer ticks on the UI thread, so it keeps firing while PerformClick is
				// blocked in a dialog and closes each dialog in turn.
				Timer answer = new Timer();
				answer.Interval = 100;
				answer.Tick += delegate
				{
					foreach (Form f in Application.OpenForms)
					{
						// Only one visible form other than the main form is handled per tick (the
						// break), so each dialog is recorded once, in the order it appears.
						if (!f.Visible || f == form) continue;
						// Forms that have a msgbox_text field count as message boxes and get OK;
						// any other form counts as the tool and is canceled.
						FieldInfo text = f.GetType().GetField("msgbox_text", Any);
						seen.Add(text != null ? "message: " + text.GetValue(f) : "tool: " + f.GetType().Name);
						f.DialogResult = text != null ? DialogResult.OK : DialogResult.Cancel;
						break;
					}
				};
				answer.Start();
				foreach (MenuItem tool in ((MenuItem)Get(form, "mnuPluginTools")).MenuItems)
					if (tool.Text == name)
						tool.PerformClick();
				// PerformClick returns only after every dialog has closed, so stopping here drops
				// no answer.
				answer.Stop();
				form.Dispose();
				return (string[])seen.ToArray(typeof(string));
			}

			/// <summary>What Register and --install call: the factory and plugins folder afterwards.</summary>
			public string[] Install(string dll)
			{
				string basePath = AppDomain.CurrentDomain.BaseDirectory;
				// The "*" argument is passed the same way for a missing path and a real one; the
				// missing path yields a message instead of "".
				string missing = PluginManager.Install(basePath + "nothere.dll", "*");
				string done = PluginManager.Install(dll, "*");
				XmlDocument doc = new XmlDocument();
				doc.Load(basePath + "config/plugins.factory.xml");
				// The test removed Skin Fixer from this copy beforehand, so a match here can only
				// be the entry Install wrote; no match would throw on OuterXml.
				XmlElement added = (XmlElement)doc.SelectSingleNode("//pluginset[@game='TS2']/plugin[@name='Skin Fixer']");
				return new string[] { missing, done, added.OuterXml, File.Exists(basePath + "plugins/" + Path.GetFileName(dll)).ToString() };
			}

			/// <summary>Tools > Options, OK with another reporting URL.</summary>
			public string[] Options(string url)
			{
				string basePath = AppDomain.CurrentDomain.BaseDirectory;
				// Loading config from this domain's base makes OK write into the copy.
				ConfigManager.Instance.Initialize(basePath + "config/config.xml");
				RalroNoOptions opts = new RalroNoOptions();
				((TextBox)Get(opts, "txtReportUrl")).Text = url;
				// Calls the OK handler as the button would; both the reporter's WebServiceLocation
				// and reporting/@url must end up holding the new value.
				Call(opts, "btnOK_Click", null, EventArgs.Empty);
				XmlDocument doc = new XmlDocument();
				doc.Load(basePath + "config/config.xml");
				return new string[] { ExceptionReportingManager.Instance.WebServiceLocation, doc.SelectSingleNode("//reporting/@url").Value };
			}

			/// <summary>
			/// An error on the UI thread goes to LogError; the dialogs it opens are answered as a
			/// user would: Report, then the registration (first use), then OK on the outcome.
			/// </summary>
			public string[] ReportError(string url)
			{
				string basePath = AppDomain.CurrentDomain.BaseDirectory;
				ConfigManager.Instance.Initialize(basePath + "config/config.xml");
				ErrorHandleConfig cfg = ConfigManager.Instance.ErrorHandlerCfg;
				cfg.LoginKey = Guid.Empty;
				// Sends reports to the server address the test started.
				ExceptionReportingManager.Instance.WebServiceLocation = url;
				ArrayList seen = new ArrayList();
				Timer answer = new Timer();
				answer.Interval = 100;
				answer.Tick += delegate
				{
					foreach (Form f in Application.OpenForms)
					{
						if (!f.Visible) continue;
						// The error box is answered Yes, which the summary calls Report.
						if (f is ErrorMessageBox)
						{
							seen.Add("error box");
							f.DialogResult = DialogResult.Yes;
						}
						else if (f is ErrorReportingRegistration)
						{
							seen.Add("registration");
							((TextBox)Get(f, "txtFirst")).Text = "Ada";
							((TextBox)Get(f, "txtLast")).Text = "Lovelace";
							((TextBox)Get(f, "txtUsername")).Text = "ada";
							// The fields are filled before the Register handler runs, and the
							// login line below reads back what registration stored in cfg.
							Call(f, "btnRegister_Click", null, EventArgs.Empty);
						}
						else
						{
							FieldInfo text = f.GetType().GetField("msgbox_text", Any);
							// For other forms the msgbox_text field is used if present, otherwise
							// the window title.
							seen.Add("message: " + (text == null ? f.Text : text.GetValue(f)));
							f.DialogResult = DialogResult.OK;
						}
						break;
					}
				};
				answer.Start();
				try { throw new InvalidOperationException("Bogus exception"); }
				catch (Exception ex) { frmRalroNo.LogError(ex, true, false, null); }
				answer.Stop();
				seen.Add("login: " + cfg.LoginFirst + " " + cfg.LoginLast + " " + cfg.Username);
				// The log lives under logs/ of the copy, so only this run's error is in it.
				seen.Add("log: " + File.ReadAllText(basePath + "logs/ralrono_errors.log").Contains("Message: Bogus exception"));
				return (string[])seen.ToArray(typeof(string));
			}

			/// <summary>Config at start (Initialize) with a file opened, saved on exit; the recent files read back by a new start.</summary>
			public string[] RecentFiles(string opened)
			{
				// Initialize reads config.xml as it is now, so a later domain sees what an earlier
				// one saved.
				ConfigManager.Instance.Initialize(AppDomain.CurrentDomain.BaseDirectory + "config/config.xml");
				ArrayList facts = new ArrayList();
				foreach (MRUItem item in ConfigManager.Instance.RecentFilesCfg.Files)
					facts.Add(item.Path + " " + item.GameName);
				// A null argument only reads; otherwise the file is inserted and saved, and it
				// appears in the list only at the next start.
				if (opened != null)
				{
					ConfigManager.Instance.RecentFilesCfg.Insert(opened, "TS2");
					ConfigManager.Instance.Save();
				}
				// The DBPF file-type count checks that the rest of the config loaded; the tests
				// expect 2.
				facts.Add("types: " + ((FileType[])ConfigManager.Instance.FileTypesCfg.TypeSets["DBPF"]).Length);
				return (string[])facts.ToArray(typeof(string));
			}
		}

		[Fact]
		public void PluginManagerListsRegisteredPluginsAndPropertiesShowNameTypeGameAndMap()
		{
			// Build.Dir is enough because the manager window only reads the built factory.
			string[] facts = In<Remote>(Build.Dir).PluginManagerWindow();
			Assert.Contains("Viewers: Exemplar Viewer | RalroNo.Plugins.SC4.ExemplarViewer.dll", facts);
			Assert.Contains("Browsers: SimCity 4 Exemplar Browser | RalroNo.Plugins.SC4.ExemplarViewer.dll", facts);
			Assert.Contains("Tools: Skin Fixer | RalroNo.Plugins.TS2.SkinFixer.dll", facts);
			Assert.Contains(facts, f => f.StartsWith("Export Filters: "));
			Assert.Contains("properties: Exemplar Viewer Viewer SC4 05342861 Any", facts);
		}

		[Fact]
		public void ToolFromPluginsMenuOpensAndTellsItWasCanceled()
		{
			string[] seen = In<Remote>(Build.Dir).ToolFromMenu("Skin Fixer");
			// The tool window appears first, and the message follows once it is canceled.
			Assert.Equal(new string[] { "tool: SkinFixer", "message: Processing was canceled." }, seen);
		}

		[Fact]
		public void SidebarBrowserShowsItsControlAndToolBarInMainWindow()
		{
			string[] facts = In<Remote>(Build.Dir).SidebarBrowser("SimCity 4 Exemplar Browser");
			// The browser fills the panel, and its tool bar comes after the existing band.
			Assert.Equal(new string[] { "RalroNo.Plugins.SC4.ExemplarBrowser Fill", "band", "browser tool bar" }, facts);
		}

		[Fact]
		public void RegisterInstallsLibraryIntoPluginsFolderAndFactory_MissingFileIsRefused()
		{
			string dir = ProgramCopy();
			XmlDocument doc = new XmlDocument();
			doc.Load(dir + "config/plugins.factory.xml");
			// Removing the shipped Skin Fixer entry means the Install call has to recreate it.
			XmlNode fixer = doc.SelectSingleNode("//plugin[@name='Skin Fixer']");
			fixer.ParentNode.RemoveChild(fixer);
			doc.Save(dir + "config/plugins.factory.xml");

			// The library comes from the built plugins folder, outside the copy, so r[3] shows
			// that it was copied in.
			string[] r = In<Remote>(dir).Install(Build.Dir + "plugins/RalroNo.Plugins.TS2.SkinFixer.dll");
			Assert.Equal("Unagle to register, missing plugin (.dgplugin) file.", r[0]);
			Assert.Equal("", r[1]);
			Assert.Contains("library=\"RalroNo.Plugins.TS2.SkinFixer.dll\" qualifiedname=\"RalroNo.Plugins.TS2.SkinFixer\"", r[2]);
			Assert.Contains("<type>Tool</type>", r[2]);
			Assert.Equal("True", r[3]);
		}

		[Fact]
		public void ScriptingIdeRunsScriptAgainstOpenPackage_ErrorsAreListed()
		{
			string path = Build.TempDir() + "ide.package";
			DatFile dat = new DatFile();
			// One entry with TGI 1/2/3/0 and data "x" makes the script below report "1 entries.".
			dat.Create(path, 1, 1, 2);
			Unknown u = Unknown.CreateInstance();
			u.RawData = Encoding.ASCII.GetBytes("x");
			dat.Add(u, TGIEntry.Create(1, 2, 3, 0));
			dat.Save();

			string cwd = Environment.CurrentDirectory;
			Environment.CurrentDirectory = Build.Dir;	// the program runs in its folder (run.sh)
			try
			{
				ScriptingIDE ide = new ScriptingIDE();
				ide.SetBrowserInputs(null, null, dat);
				TextBox script = (TextBox)Get(ide, "txtScript");
				ListBox output = (ListBox)Get(ide, "lstOutput");
				// The default script's MessageBox.Show call is redirected into domain data, so the
				// run needs no dialog and its text can be asserted.
				script.Text = script.Text.Replace("MessageBox.Show(", "AppDomain.CurrentDomain.SetData(\"ide.ran\", ");
				Call(ide, "btnRun_Click", null, EventArgs.Empty);
				Assert.Equal("1 entries.", AppDomain.CurrentDomain.GetData("ide.ran"));
				Assert.Equal("Compiled.", output.Items[0]);

				// Index becomes a member that does not exist, which forces a compile error; each
				// error is listed with an "ERROR: " prefix and the last line reads "Compile
				// failed.".
				script.Text = script.Text.Replace("m_curDat.Index", "m_curDat.Nothing");
				Call(ide, "btnCompile_Click", null, EventArgs.Empty);
				Assert.Contains(output.Items.Cast<string>(), s => s.StartsWith("ERROR: ") && s.Contains("Nothing"));
				Assert.Equal("Compile failed.", output.Items[output.Items.Count - 1]);
			}
			finally { Environment.CurrentDirectory = cwd; dat.Close(); }
		}

		[Fact]
		public void OptionsOkStoresReportingUrlInConfigAndReporter()
		{
			string[] r = In<Remote>(ProgramCopy()).Options("http://127.0.0.1:1/x.asmx");
			Assert.Equal(new string[] { "http://127.0.0.1:1/x.asmx", "http://127.0.0.1:1/x.asmx" }, r);
		}

		[Fact]
		public void ErrorIsShownLoggedAndReportedToServerAfterRegistering()
		{
			string url;
			// StartServer hands back the server process and its address; the process is killed in
			// finally even if an assertion fails.
			Process server = StartServer(out url);
			try
			{
				string[] seen = In<Remote>(ProgramCopy()).ReportError(url);
				Assert.Equal(new string[] { "error box", "registration", "message: Error reporting was successful.", "login: Ada Lovelace ada", "log: True" }, seen);
			}
			finally { server.Kill(); }
		}

		[Fact]
		public void CommandLineMergeChecksInputsAndWritesLog()
		{
			string dir = Build.TempDir();
			File.WriteAllText(dir + "a.package", "x");
			// Unix paths start with '/' like the /m style flags.
			int rc = (int)Call(typeof(frmRalroNo), "CmdLineMerge", (object)new string[] { "-m", dir + "a.package", dir + "b.package", "-mo", dir + "out.package", "-o", dir + "merge.log" });
			// -1 because b.package is missing; the log names that file and says merging was
			// aborted.
			Assert.Equal(-1, rc);
			string log = File.ReadAllText(dir + "merge.log");
			Assert.Contains("File " + dir + "b.package does not exist!!", log);
			Assert.Contains("Merging aborted.", log);

			File.WriteAllText(dir + "b.package", "x");
			rc = (int)Call(typeof(frmRalroNo), "CmdLineMerge", (object)new string[] { "-m", dir + "a.package", dir + "b.package", "-mo", dir + "out.package", "-o", dir + "merge.log" });
			// Once both input files exist, the call returns 0 and logs "Merging complete.".
			Assert.Equal(0, rc);
			Assert.Contains("Merging complete.", File.ReadAllText(dir + "merge.log"));
			// A last -mo with no path after it is no crash.
			rc = (int)Call(typeof(frmRalroNo), "CmdLineMerge", (object)new string[] { "-o", dir + "merge.log", "-m", dir + "a.package", "-mo" });
			// The trailing -mo has no path after it, yet the call still returns 0.
			Assert.Equal(0, rc);
		}

		[Fact]
		public void OpenedFileIsInRecentListAtNextStart()
		{
			string dir = ProgramCopy();
			// The copy starts with no recent files, so only the types line comes back; the opened
			// path shows only at the next start.
			string[] first = In<Remote>(dir).RecentFiles("/data/a.package");
			Assert.Equal(new string[] { "types: 2" }, first);
			string[] next = In<Remote>(dir).RecentFiles(null);
			Assert.Equal(new string[] { "/data/a.package TS2", "types: 2" }, next);
		}

		[Fact]
		public void RecentListMovesReopenedFileToFrontAndKeepsTen()
		{
			XmlDocument doc = new XmlDocument();
			// The second entry has no type attribute.
			doc.LoadXml("<recentfiles><recentfile path=\"a\" type=\"TS2\"/><recentfile path=\"n\"/></recentfiles>");
			MRUConfig mru = new MRUConfig(doc.DocumentElement);
			// Inserting "n", which is already listed, moves it to the front instead of duplicating
			// it, giving n, a.
			mru.Insert("n", "");
			Assert.Equal(new string[] { "n", "a" }, mru.Files.Cast<MRUItem>().Select(i => i.Path).ToArray());
			// Twelve inserts on two entries make 14, and the list keeps 10, newest first: f11 down
			// to f2, so a, n, f0 and f1 drop out.
			for (int i = 0; i < 12; i++)
				mru.Insert("f" + i, "SC4");
			Assert.Equal(10, mru.Files.Count);
			Assert.Equal("f11", ((MRUItem)mru.Files[0]).Path);
			// Save writes the entries in list order, so the first element has type SC4 and the
			// last has path f2.
			mru.Save(doc.DocumentElement, doc);
			Assert.Equal("SC4", ((XmlElement)doc.DocumentElement.FirstChild).GetAttribute("type"));
			Assert.Equal("f2", ((XmlElement)doc.DocumentElement.LastChild).GetAttribute("path"));
		}
	}
}
