/*
 * Drives one main window, kept in a separate AppDomain rooted at the program folder, through its
 * menu, tool bar and file browser handlers. Each test then checks the namespace tree, the file
 * list and the package files written to disk. The test side creates the window lazily in Window
 * and reaches it only through the Remote proxy. Remote calls private handlers and reads private
 * fields by reflection. Run answers the modal dialogs a handler opens by polling from a Forms
 * timer, which keeps ticking inside the dialog's message loop. The window and its namespaces are
 * shared by every test, so tests use fresh temp folders and find nodes and rows by name or
 * instance ID.
 */
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using DraleRen.Forms;
using RalroNo.Apps;
using RalroNo.DBPF.IO;
using RalroNo.Support;
using Xunit;
using static RalroNo.Tests.Build;
using static RalroNo.Tests.Reflect;

namespace RalroNo.Tests
{
	/// <summary>
	/// The package jobs of the main window's File menu, tool bar and file browser (open, select,
	/// create, save/close, namespaces, marking), run through the window's own handlers. The window
	/// starts once, in an AppDomain whose base is the program folder; its modal dialogs are
	/// answered as a user would (file name typed, OK/Open/Save/Yes pressed).
	/// </summary>
	public class PackageJobsTests
	{
		/// <summary>
		/// Lives in the window's AppDomain and is reached from the test runner through a proxy, so
		/// every argument and result that crosses over is a string, number or array of them.
		/// </summary>
		public class Remote : MarshalByRefObject
		{
			frmRalroNo form;
			FileBrowser browser;
			/// <summary>
			/// Captions and texts of the message boxes that Run has answered, kept until Messages
			/// drains them.
			/// </summary>
			ArrayList messages = new ArrayList();

			/// <summary>The message boxes answered since the last call.</summary>
			public string[] Messages()
			{
				// The list is cleared on every read, so a test calls Messages once before its
				// action to drop anything left over from earlier tests.
				string[] m = (string[])messages.ToArray(typeof(string));
				messages.Clear();
				return m;
			}

			/// <summary>
			/// Returning null gives the proxy an unlimited lease; the same static instance is
			/// reused across all tests and must not be disconnected between them.
			/// </summary>
			public override object InitializeLifetimeService() { return null; }

			/// <summary>Starts the window with "-f file" and shows the file browser.</summary>
			public void Start(string file)
			{
				// The configuration is saved before the window is built, so the new window starts
				// with the test user name and temp folders.
				GlobalConfig cfg = new GlobalConfig();
				cfg.Load();
				cfg.UserName = "tester";
				cfg.UserPath = Build.TempDir();
				cfg.MainGamePath = Build.TempDir();
				cfg.Version = Application.ProductVersion;
				cfg.Save();
				// The command-line options are loaded before the window is constructed, so the
				// window opens the given file when it starts.
				frmRalroNo.LoadFilesOptions(new string[] { "-f", file }, 0);
				form = new frmRalroNo();
				form.Show();
				Application.DoEvents();
				browser = (FileBrowser)Get(form, "usrBrowserFile");
			}

			/// <summary>
			/// Runs a handler and answers the modal dialogs it opens: a file dialog gets path typed
			/// and Open/Save pressed; a message box is recorded (caption: text) and OK/Yes pressed;
			/// any other form is given to fill and closed with OK.
			/// </summary>
			void Run(object owner, string handler, string path, Action<Form> fill)
			{
				// The dialog already handled, so a dialog that is still closing is not answered
				// twice on a later tick.
				Form answered = null;
				Timer t = new Timer();
				t.Interval = 100;
				t.Tick += delegate
				{
					// Only the topmost open form is looked at; the main window itself, an answered
					// form or a hidden one leaves the tick idle.
					Form f = Application.OpenForms[Application.OpenForms.Count - 1];
					if (f == form || f == answered || !f.Visible)
						return;
					answered = f;
					if (f.GetType().Name == "MessageBoxForm")
					{
						// The message text is read from a private field when the form has one;
						// otherwise only the caption is recorded.
						FieldInfo text = f.GetType().GetField("msgbox_text", Any);
						messages.Add(f.Text + ": " + (text != null ? text.GetValue(f) : ""));
						// Ampersands are removed because button captions can carry mnemonic
						// markers.
						foreach (Control c in All(f))
							if (c is Button && (c.Text.Replace("&", "") == "OK" || c.Text.Replace("&", "") == "Yes"))
							{
								((Button)c).PerformClick();
								break;
							}
					}
					else if (fill == null)
					{
						// A file dialog's name box is taken to be its editable combo box; the path
						// is typed there before Open or Save is pressed.
						foreach (Control c in All(f))
							if (c is ComboBox && ((ComboBox)c).DropDownStyle == ComboBoxStyle.DropDown)
								c.Text = path;
						foreach (Control c in All(f))
							if (c is Button && (c.Text.Replace("&", "") == "Open" || c.Text.Replace("&", "") == "Save"))
								((Button)c).PerformClick();
					}
					else
					{
						fill(f);
						// Setting DialogResult closes the modal form, and the handler's call to
						// ShowDialog then returns OK.
						f.DialogResult = DialogResult.OK;
					}
				};
				t.Start();
				try
				{
					// Handlers are called with a null sender and empty event arguments, as a menu
					// click would pass them, and Invoke blocks until any modal dialog closes.
					owner.GetType().GetMethod(handler, Any).Invoke(owner, new object[] { null, EventArgs.Empty });
					Application.DoEvents();
				}
				finally
				{
					// Stopping in finally keeps a failed handler's timer from answering dialogs
					// opened later by another test.
					t.Stop();
				}
			}

			/// <summary>
			/// Collects every descendant depth-first, without c itself, because dialog buttons and
			/// boxes can sit inside nested panels.
			/// </summary>
			static ArrayList All(Control c)
			{
				ArrayList list = new ArrayList();
				foreach (Control child in c.Controls)
				{
					list.Add(child);
					list.AddRange(All(child));
				}
				return list;
			}

			/// <summary>A main window handler; a file dialog it opens gets path.</summary>
			public void Window(string handler, string path) { Run(form, handler, path, null); }

			/// <summary>A file browser handler; a file dialog it opens gets path.</summary>
			public void Browser(string handler, string path) { Run(browser, handler, path, null); }

			/// <summary>A create handler, its CreateDBPFOpts filled with the name and format.</summary>
			void Create(object owner, string handler, string path, bool ver11)
			{
				// No path is given to Run because the fill delegate types the name into the dialog
				// itself.
				Run(owner, handler, null, delegate(Form f)
				{
					((TextBox)Get(f, "txtFilename")).Text = path;
					((CheckBox)Get(f, "chkVer11")).Checked = ver11;
				});
			}
			public void CreateFromToolBar(string path, bool ver11) { Create(form, "cbNew_Click", path, ver11); }
			public void CreateFromTree(string path, bool ver11) { Create(browser, "mnuDBPFFilesCreate_Click", path, ver11); }

			public void Recent(int i)
			{
				((MenuItem)Get(form, "mnuFileRecent")).MenuItems[i].PerformClick();
				Application.DoEvents();
			}

			TreeView Tree { get { return (TreeView)Get(browser, "treeNamespace"); } }
			ExtendedListView List { get { return (ExtendedListView)Get(browser, "listFiles2"); } }

			/// <summary>The namespace tree: "namespace" and "namespace/file state" lines.</summary>
			public string[] TreeLines()
			{
				ArrayList lines = new ArrayList();
				foreach (TreeNode ns in Tree.Nodes)
				{
					// A namespace line has no slash, which is how the tests find the last-made
					// namespace and tell it from file lines.
					lines.Add(ns.Text);
					foreach (TreeNode f in ns.Nodes)
						lines.Add(ns.Text + "/" + f.Text + " " + ((DatFile)f.Tag).State);
				}
				return (string[])lines.ToArray(typeof(string));
			}

			/// <summary>Selects a tree node by its text (a namespace or a file).</summary>
			public void SelectNode(string text)
			{
				foreach (TreeNode ns in Tree.Nodes)
				{
					// A matching namespace ends the search; a matching file does not, so when the
					// same file name sits in several namespaces the last one found is selected.
					if (ns.Text == text) { Tree.SelectedNode = ns; break; }
					foreach (TreeNode f in ns.Nodes)
						if (f.Text == text) Tree.SelectedNode = f;
				}
				Application.DoEvents();
			}

			/// <summary>The file list: type name, group, compressed, marked, deleted, TID, GID, IID, size, location.</summary>
			public string[] Rows()
			{
				ArrayList rows = new ArrayList();
				foreach (ExtendedListItem i in List.Items)
					rows.Add(string.Join(" ", new string[] { i.SubItems[0].Value + "", i.SubItems[1].Value + "",
						"c" + i.SubItems[6].ControlValue, "m" + i.SubItems[7].ControlValue, "d" + i.SubItems[8].ControlValue,
						i.SubItems[10].Value + "", i.SubItems[11].Value + "", i.SubItems[12].Value + "", "size" + i.SubItems[2].Value, "at" + i.SubItems[4].Value }));
				return (string[])rows.ToArray(typeof(string));
			}

			/// <summary>Goes to the row whose instance is iid (with shift, the rows passed join the selection).</summary>
			public void SelectRow(uint iid, bool shift)
			{
				int row = 0;
				// Instance IDs are shown as "0x" and eight upper-case hex digits, e.g. 0x33 is
				// matched as "0x00000033". There is no bound on row, so the IID must be listed.
				while ((string)List.Items[row].SubItems[12].Value != "0x" + iid.ToString("X8"))
					row++;
				GoToRow(List, row, shift);
			}

			/// <summary>TGI labels, ASCII text, tab titles and the hex editor's byte count.</summary>
			public string[] Shown()
			{
				ArrayList s = new ArrayList();
				foreach (string l in new string[] { "lblTGIType", "lblTGIGroup", "lblTGIInstance", "lblTGIResource" })
					s.Add(((Label)Get(browser, l)).Text);
				s.Add(((Control)Get(browser, "rtfASCII")).Text);
				foreach (TabPage p in ((TabControl)Get(browser, "tabsViewers")).TabPages)
					s.Add("tab " + p.Text);
				return (string[])s.ToArray(typeof(string));
			}

			/// <summary>Right-clicks a TGI label (copies it) and returns the clipboard text.</summary>
			public string CopyLabel(string label)
			{
				object lbl = Get(browser, label);
				// Called directly with a right-button MouseUp on the label as sender, the same
				// path a user's right-click takes.
				browser.GetType().GetMethod("tgiID_MouseUp", Any).Invoke(browser, new object[] { lbl, new MouseEventArgs(MouseButtons.Right, 1, 0, 0, 0) });
				return Clipboard.GetText();
			}

			public string CurrentNamespace() { return ((DatNamespaceCollection)Get(form, "datNamespaces")).Current.Name; }
			public string CurrentDat() { return browser.CurrentDBPF == null ? null : browser.CurrentDBPF.Path; }

			/// <summary>In the viewer tab <paramref name="tab"/>, selects row <paramref name="row"/> of the list and types text into the box.</summary>
			public void EditInViewer(string tab, string list, int row, string box, string text)
			{
				TabControl tabs = (TabControl)Get(browser, "tabsViewers");
				foreach (TabPage p in tabs.TabPages)
					if (p.Text == tab)
					{
						// The tab is made current and events are processed first, so its viewer is
						// filled before a row is selected and text typed into it.
						tabs.SelectedTab = p;
						Application.DoEvents();
						((ListView)p.Controls.Find(list, true)[0]).Items[row].Selected = true;
						p.Controls.Find(box, true)[0].Text = text;
					}
				Application.DoEvents();
			}
		}

		static Remote started;
		static string startFile;

		/// <summary>The window, started once with a made package on its command line.</summary>
		static Remote Window
		{
			get
			{
				// Built once per test run; every test shares this window, its namespaces and
				// opened files.
				if (started == null)
				{
					startFile = MakePackage(Build.TempDir() + "start.package");
					AppDomainSetup setup = new AppDomainSetup();
					setup.ApplicationBase = Build.Dir;
					setup.ConfigurationFile = Build.Dir + "RalroNo.Apps.exe.config";
					AppDomain domain = AppDomain.CreateDomain("RalroNo.Apps.Jobs", null, setup);
					started = (Remote)domain.CreateInstanceFromAndUnwrap(typeof(Remote).Assembly.Location, typeof(Remote).FullName);
					started.Start(startFile);
				}
				return started;
			}
		}

		static string Line(string[] lines, string end)
		{
			// The first line ending with end, or null when none does, which lets tests assert that
			// a file has left the tree.
			return Array.Find(lines, delegate(string l) { return l.EndsWith(end); });
		}

		static string Row(Remote w, uint iid)
		{
			// The first row containing the IID in its eight-digit form, or null when it is not
			// listed.
			return Array.Find(w.Rows(), delegate(string r) { return r.Contains("0x" + iid.ToString("X8")); });
		}

		[Fact]
		public void OpenFromCommandLineMenuAndRecentFilesListsEveryEntry()
		{
			Remote w = Window;
			w.SelectNode("start.package");
			// The location column is checked against the same package read directly, so the
			// expected value does not depend on how it was laid out.
			Assert.Equal("BCON Objects cFalse mFalse dFalse 0x42434F4E 0x7FD46CD0 0x00001001 size70 at" + Load(startFile).Index[2].Location, Row(w, 0x1001));
			Assert.Contains("cTrue", Row(w, 0x34));
			Assert.Contains("cFalse", Row(w, 0x33));
			Assert.Equal(4, w.Rows().Length);		// three entries and the directory

			string other = MakePackage(Build.TempDir() + "opened.package");
			w.Window("mnuFileOpenDBPF_Click", other);
			Assert.NotNull(Line(w.TreeLines(), "/opened.package Open"));
			w.Recent(0);
			// Re-opening from the first recent-files item leaves two tree lines for the same file.
			Assert.Equal(2, Array.FindAll(w.TreeLines(), delegate(string l) { return l.EndsWith("/opened.package Open"); }).Length);
		}

		[Fact]
		public void OpeningAFileThatIsNotAPackageReportsIt()
		{
			string bad = Build.TempDir() + "bad.package";
			File.WriteAllText(bad, "not a package");
			Remote w = Window;
			// Clears messages from earlier tests, so the single message below is the one from this
			// open.
			w.Messages();
			w.Window("mnuFileOpenDBPF_Click", bad);
			Assert.Null(Line(w.TreeLines(), "/bad.package Open"));
			// The one message answered must name the file that failed to open.
			Assert.Contains(bad, Assert.Single(w.Messages()));
		}

		[Fact]
		public void SelectingAnEntryFillsLabelsTextHexAndItsViewerTab()
		{
			Remote w = Window;
			w.SelectNode("start.package");
			w.SelectRow(0x1001, false);
			string[] shown = w.Shown();
			Assert.Equal(new string[] { "0x42434F4E", "0x7FD46CD0", "0x00001001", "0x00000000" }, new string[] { shown[0], shown[1], shown[2], shown[3] });
			Assert.StartsWith("Test BCON", shown[4]);
			Assert.Contains("tab BCON Viewer", shown);
			// The clipboard gets the label's own text after the right-click.
			Assert.Equal("0x7FD46CD0", w.CopyLabel("lblTGIGroup"));

			w.SelectRow(0x33, false);
			Assert.Equal("plain resource data", w.Shown()[4]);
			Assert.DoesNotContain("tab BCON Viewer", w.Shown());
		}

		[Fact]
		public void NewPackagesFromToolBarAndTreeInBothFormats()
		{
			Remote w = Window;
			string dir = Build.TempDir();
			w.CreateFromToolBar(dir + "made.package", true);
			Assert.NotNull(Line(w.TreeLines(), "/made.package Open"));
			// The header version is formatted with one decimal in the invariant culture, so
			// checking the format option gives "1.1" and unchecking it gives "1.0".
			Assert.Equal("1.1", Load(dir + "made.package").Header.Version.ToString("0.0", CultureInfo.InvariantCulture));

			w.SelectNode("start.package");
			w.CreateFromTree(dir + "made.dat", false);
			Assert.NotNull(Line(w.TreeLines(), "/made.dat Open"));
			Assert.Equal("1.0", Load(dir + "made.dat").Header.Version.ToString("0.0", CultureInfo.InvariantCulture));
		}

		[Fact]
		public void SaveSaveAsDisconnectCloseAndRemovePackages()
		{
			Remote w = Window;
			string dir = Build.TempDir();
			w.Window("mnuFileOpenDBPF_Click", MakePackage(dir + "saved.package"));
			w.SelectNode("saved.package");
			w.Window("mnuFileSaveDBPFAs_Click", dir + "copy.package");
			DatFile copy = Load(dir + "copy.package");
			Assert.Equal(4, copy.Index.Count);
			// Save As moves the browser to the new path, not the one opened.
			Assert.Equal(dir + "copy.package", w.CurrentDat());

			w.Window("mnuFileDisconnect_Click", null);
			Assert.NotNull(Line(w.TreeLines(), "saved.package Disconnected"));
			w.Window("cbSave_Click", null);			// tool bar Save
			Assert.NotNull(Line(w.TreeLines(), "saved.package Open"));
			Assert.DoesNotContain(w.TreeLines(), delegate(string l) { return l.Contains("/100%: "); });
			w.Window("mnuFileDisconnectAll_Click", null);
			Assert.NotNull(Line(w.TreeLines(), "saved.package Disconnected"));

			w.Browser("mnuDBPFFilesCloseCurrent_Click", null);
			Assert.NotNull(Line(w.TreeLines(), "saved.package Closed"));
			// Bytes of the closed package's file are kept to show that Save All does not rewrite a
			// closed package.
			byte[] closed = File.ReadAllBytes(dir + "copy.package");
			w.Browser("mnuDBPFFilesSaveAll_Click", null);
			Assert.Equal(closed, File.ReadAllBytes(dir + "copy.package"));
			w.Browser("mnuDBPFFilesPurgeClosed_Click", null);
			Assert.Null(Line(w.TreeLines(), "saved.package Closed"));

			w.Window("mnuFileOpenDBPF_Click", MakePackage(dir + "removed.package"));
			w.SelectNode("removed.package");
			w.Browser("mnuDBPFFilesRemoveSelected_Click", null);
			Assert.Null(Line(w.TreeLines(), "removed.package Open"));
		}

		[Fact]
		public void NamespacesCreateSetCurrentSaveOpenCloseAll()
		{
			Remote w = Window;
			string dir = Build.TempDir();
			string first = w.CurrentNamespace();
			w.Browser("mnuNamespacesCreate_Click", null);
			string[] lines = w.TreeLines();
			// A new namespace has no files yet, so its own name is the last tree line.
			string made = lines[lines.Length - 1];
			w.SelectNode(made);
			w.Browser("mnuNamespaceSetCurrent_Click", null);
			Assert.Equal(made, w.CurrentNamespace());

			w.Window("mnuFileOpenDBPF_Click", MakePackage(dir + "spaced.package"));
			Assert.NotNull(Line(w.TreeLines(), made + "/spaced.package Open"));
			w.SelectNode(made);
			w.Browser("mnuNamespacesSaveAs_Click", dir + "space.dgns");
			Assert.True(File.Exists(dir + "space.dgns"));
			w.Browser("mnuNamespacesSave_Click", null);
			w.Browser("mnuNamespacesSaveAll_Click", null);

			w.Window("mnuFileOpenNamespace_Click", dir + "space.dgns");
			// Opening the saved namespace brings its files in again, so spaced.package is now
			// listed twice.
			Assert.Equal(2, Array.FindAll(w.TreeLines(), delegate(string l) { return l.EndsWith("/spaced.package Open"); }).Length);

			w.Window("mnuFileCloseAll_Click", null);		// the current namespace's files
			Assert.NotNull(Line(w.TreeLines(), made + "/spaced.package Closed"));
			w.SelectNode(made);
			w.Browser("mnuNamespaceCloseCurrent_Click", null);
			Assert.DoesNotContain(made, w.TreeLines());
			// Closing the current namespace makes the first one current again, so the next open
			// lands there.
			Assert.Equal(first, w.CurrentNamespace());
			w.Window("mnuFileOpenDBPF_Click", MakePackage(dir + "after.package"));
			Assert.NotNull(Line(w.TreeLines(), first + "/after.package Open"));

			w.SelectNode(first);
			w.Browser("mnuNamespaceSetCurrent_Click", null);
			Assert.Equal(first, w.CurrentNamespace());
		}

		[Fact]
		public void MarkDeletePurgeAndSaveMarkedEntries()
		{
			Remote w = Window;
			string dir = Build.TempDir();
			string path = MakePackage(dir + "marks.package");
			DatFile dat = Load(path);
			// Added after MakePackage's entries, under instance 0x35, so the test can later make
			// it compressed and check its stored bytes.
			Add(dat, 0x11, 0x22, 0x35, Compressible);			// stored raw
			dat.Save();
			dat.Close();
			w.Window("mnuFileOpenDBPF_Click", path);
			w.SelectNode("marks.package");

			w.SelectRow(0x33, false);
			w.Browser("mnuList_Popup", null);			// the file list's menu opens
			w.Browser("mnuListMarkMARK_Click", null);
			w.Browser("mnuListRefresh_Click", null);			// listed again from the package
			Assert.Contains("mTrue", Row(w, 0x33));
			w.SelectRow(0x33, false);
			w.Browser("mnuList_Popup", null);
			w.Browser("mnuListMarkMARK_Click", null);			// again: unmarked
			w.Browser("mnuListRefresh_Click", null);
			Assert.Contains("mFalse", Row(w, 0x33));
			w.Browser("mnuListMarkAll_Click", null);
			Assert.DoesNotContain(w.Rows(), delegate(string r) { return r.Contains("mFalse"); });
			w.Browser("mnuListClearMarked_Click", null);
			w.Browser("mnuListRefresh_Click", null);
			Assert.DoesNotContain(w.Rows(), delegate(string r) { return r.Contains("mTrue"); });

			// Multiselect is toggled on only for the shift selection and the Mark Selected call,
			// then toggled back.
			w.Browser("mnuListMultiselect_Click", null);
			w.SelectRow(0x34, false);
			w.SelectRow(0x1001, true);
			w.Browser("mnuListMarkSel_Click", null);
			w.Browser("mnuListMultiselect_Click", null);
			w.Browser("mnuListRefresh_Click", null);
			Assert.Contains("mTrue", Row(w, 0x34));
			Assert.Contains("mTrue", Row(w, 0x1001));
			Assert.Contains("mFalse", Row(w, 0x33));

			w.Window("mnuFileMarkedSaveAs_Click", dir + "marked.package");
			// Only the two marked entries are copied, plus the directory.
			Assert.Equal(3, Load(dir + "marked.package").Index.Count);	// and the directory
			DatFile target = new DatFile();
			target.Create(dir + "target.package", 1, 1, 2);
			target.Close();
			// The target starts empty, so appending the marked entries gives the same count as
			// Save As.
			w.Window("mnuFileMarkedAppend_Click", dir + "target.package");
			Assert.Equal(3, Load(dir + "target.package").Index.Count);

			w.SelectNode("marks.package");
			w.SelectRow(0x35, false);
			w.Browser("mnuList_Popup", null);			// the file list's menu opens
			w.Browser("mnuListCompressed_Click", null);
			Assert.Contains("cTrue", Row(w, 0x35));
			w.Browser("mnuListRefresh_Click", null);			// listed again from the index
			Assert.Contains("cTrue", Row(w, 0x35));
			w.SelectRow(0x35, false);
			w.Browser("mnuList_Popup", null);			// the file list's menu opens
			w.Browser("mnuListDeletedMARK_Click", null);
			Assert.Contains("dTrue", Row(w, 0x35));
			// Clear Deleted drops the deleted flag from every row, including the one just set.
			w.Browser("mnuListClearDeleted_Click", null);
			Assert.DoesNotContain(w.Rows(), delegate(string r) { return r.Contains("dTrue"); });
			// Delete Marked flags the entries still marked from the multiselect step (0x34 and
			// 0x1001), and Purge then removes them before saving.
			w.Browser("mnuListDeleteMarked_Click", null);
			Assert.Contains("dTrue", Row(w, 0x1001));
			w.Browser("mnuListPurge_Click", null);
			w.Browser("mnuDBPFFilesSave_Click", null);
			w.Browser("mnuListRefresh_Click", null);
			Assert.Null(Row(w, 0x34));
			Assert.Null(Row(w, 0x1001));
			DatFile saved = Load(path);
			Assert.Equal(3, saved.Index.Count);		// the plain entry, the one made compressed, and the directory
			// The first index entry is the plain one kept from MakePackage, loaded raw to compare
			// with Build's Plain bytes.
			DatSubFile kept = saved.Files[saved.Index[0].SubFileID];
			kept.LoadUnknown();
			Assert.Equal(Plain, ((Unknown)kept.FileObject).RawData);
			byte[] stored = Stored(path, 0x35);
			// Bytes 4-5 of a stored QFS entry are its 0x10FB signature, so the entry made
			// compressed in the list is really written packed.
			Assert.Equal(0x10FB, (stored[4] << 8) | stored[5]);
		}

		static DatFile Load(string path)
		{
			DatFile dat = new DatFile();
			dat.Load(path);
			return dat;
		}

		/// <summary>A resource packed as another tool packs it, in QFS literal blocks only, which the program's packer would not write.</summary>
		class Packed : Unknown
		{
			/// <summary>
			/// No packing happens here; the data is only flagged compressed, and the literal blocks
			/// are written in Save.
			/// </summary>
			public Packed(byte[] data) { rawData = data; isCompressed = true; }

			public override void Save(Stream stream)
			{
				// 11 extra bytes: a 4-byte total length, the 2-byte signature, a 3-byte unpacked
				// size, one control byte before the data and one end byte.
				byte[] qfs = new byte[rawData.Length + 11];
				BitConverter.GetBytes(qfs.Length).CopyTo(qfs, 0);
				// Only the low byte of the unpacked size is set, so the data must be shorter than
				// 256 bytes.
				qfs[4] = 0x10; qfs[5] = 0xFB; qfs[8] = (byte)rawData.Length;
				// One literal block covers length/4 words, so the length must be a multiple of
				// four. For 100 bytes the control byte is 0xE0 + 25 - 1 = 0xF8 and the whole block
				// is 111 bytes.
				qfs[9] = (byte)(0xE0 + rawData.Length / 4 - 1);
				rawData.CopyTo(qfs, 10);
				qfs[qfs.Length - 1] = 0xFC;
				stream.Write(qfs, 0, qfs.Length);
				// realBytes records the unpacked length for the entry being saved.
				realBytes = (uint)rawData.Length;
			}
		}

		/// <summary>The stored bytes of a compressed entry (listed in the package's directory).</summary>
		static byte[] Stored(string path, uint iid)
		{
			// Matched by type 0x11 and instance only; group and resource are left out of the
			// criteria flags.
			DatIndexEntry entry = Load(path).FindFirst(DatFindFileCriteria.ByTGIRCombo(0x11, 0, iid, 0, TGIMethodFlags.TypeID | TGIMethodFlags.InstanceID));
			Assert.True(entry.Compressed);
			byte[] raw = new byte[entry.Size];
			// The bytes are copied straight from the file at the index entry's location, exactly
			// as stored, without any unpacking.
			Array.Copy(File.ReadAllBytes(path), entry.Location, raw, 0, raw.Length);
			return raw;
		}

		[Fact]
		public void ViewerEditIsSavedAfterAnotherEntryIsSelectedAndAnEntryOnlyViewedKeepsItsStoredBytes()
		{
			string path = MakePackage(Build.TempDir() + "edited.package");
			DatFile dat = Load(path);
			// "packed elsewhere " is 17 characters and six copies give 102, so ToString(0, 100)
			// yields exactly 100 bytes, a multiple of four as Packed needs.
			dat.Add(new Packed(Encoding.ASCII.GetBytes(new StringBuilder().Insert(0, "packed elsewhere ", 6).ToString(0, 100))), TGIEntry.Create(0x11, 0x22, 0x35, 0));
			dat.Save();
			dat.Close();
			// The stored form is kept before the window touches the package, to compare against
			// after saving.
			byte[] packed = Stored(path, 0x35);

			Remote w = Window;
			w.Window("mnuFileOpenDBPF_Click", path);
			w.SelectNode("edited.package");
			w.SelectRow(0x1001, false);
			w.EditInViewer("BCON Viewer", "lvConstants", 1, "txtValue", "42");
			// Moving to another entry leaves the BCON edit pending, and the packed entry is the
			// one on show when the save runs.
			w.SelectRow(0x35, false);			// only viewed, and shown while saving
			w.Browser("mnuDBPFFilesSave_Click", null);

			DatFile saved = Load(path);
			DatIndexEntry bcon = saved.FindFirst(DatFindFileCriteria.ByTGIRCombo(0x42434F4E, 0, 0, 0, TGIMethodFlags.TypeID));
			// The edited constant must be in the saved bytes as a 16-bit 42 at that offset from
			// the BCON's stored location.
			Assert.Equal(42, BitConverter.ToInt16(File.ReadAllBytes(path), (int)bcon.Location + 68));
			// An entry that was only viewed keeps the packing the other tool wrote and is not
			// repacked.
			Assert.Equal(packed, Stored(path, 0x35));
		}
	}
}
