/*
 * Starts and stops the main window and handles command-line tools. Main reads the first argument:
 * it either runs a command-line tool and returns an exit code, or gathers files to load and goes
 * on to build the form. The GUI then runs in a hand-made loop of DoEvents and Sleep, which
 * continues until the static running flag is cleared by Exit or by choosing Abort in LogError, or
 * until forceExit is set. The constructor builds the interface in a fixed order: resource manager,
 * designer controls, command bars, sidebar wiring, then default states. LogError is the shared
 * path for reporting exceptions, both during startup and inside the loop.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Text;
using System.IO;
using System.Resources;
using System.Reflection;
using System.Threading;

using System.Windows.Forms;

using DraleRen;
using DraleRen.Forms;
using DraleRen.Forms.Helpers;
using DraleRen.Forms.SideBar;

using RalroNo.Apps.Configuration;
using RalroNo.DBPF.IO;

using RalroNo.Support;
using RalroNo.Plugins;
using RalroNo.Services;


namespace RalroNo.Apps
{
	/// <summary>
	/// This is the fully localized RalroNo interface. It is the center of the
	/// internal/external plugin system.
	/// </summary>
	public partial class frmRalroNo : Form, IMessageFilter
	{
		// Startup window
		StartupProgress sprg = null;

		/// <summary>
		/// Holds the application base directory once the constructor has finished, and is empty
		/// until then. Other paths in this class are built by plain concatenation onto
		/// ApplicationBase, so they rely on it ending in a separator.
		/// </summary>
		string basePath = "";

		/// <summary>
		/// The order matters. datNamespaces must exist before InitializeDefaultStates hands it to
		/// the file browser. The resource manager is created first so later steps can read strings.
		/// InitializeComponent must come before the command bars and sidebar, because those steps
		/// index into reBar and sideBar.
		/// </summary>
		public frmRalroNo()
		{
			datNamespaces = new DatNamespaceCollection();

			PreConfigureLocalization();
			InitializeComponent();
			InitializeCommandBars();
			InitializeSideBar();
			InitializeDefaultStates();

			// Registering as a message filter lets this form see each message of the UI thread
			// before it is dispatched, including messages pumped by the DoEvents loop in Main.
			// Reading Handle on the next line forces the window handle to be created.
			Application.AddMessageFilter(this);
			DragAcceptFiles(this.Handle, true);

			basePath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
		}

		/// <summary>
		/// Walks the bands from last to first so that RemoveAt does not shift bands not yet
		/// visited. Every band except the main toolbar is removed. For bands [toolbar, A, B], i=2
		/// removes B, i=1 removes A, and i=0 keeps the toolbar.
		/// </summary>
		private void RemoveRebars()
		{
			for(int i = reBar.Bands.Count - 1; i >= 0; i--)
			{
				Control c = reBar.Bands[i];
				if(!c.Equals(cmdBarToolbar))
					reBar.Bands.RemoveAt(i);
			}
		}

		/// <summary>
		/// Exit the program.
		/// </summary>
		private void Exit()
		{
			// The main window is hidden first, so only the progress window stays visible while the
			// configuration is saved.
			Hide();

			StartupProgress closeProgress = new StartupProgress();
			closeProgress.Show();
			closeProgress.SetTitle("Closing RalroNo...");
			closeProgress.FinalIcon(GetResourceImage("startup_saveconfig.png"));

			closeProgress.Update("Closing:", "Saving configuration...", 0.25f);
			TimerTools.Pause(TimeSpan.FromMilliseconds(500));

			// The save happens between the 25% and 50% updates. The pauses around it only keep
			// each progress stage on screen long enough to read.
			RalroNo.Apps.Configuration.ConfigManager.Instance.Save();

			closeProgress.Update("Closing:", "Saving configuration...", 0.5f);
			TimerTools.Pause(TimeSpan.FromMilliseconds(500));

			closeProgress.FinalIcon(GetResourceImage("startup_done.png"));
			closeProgress.Update("Closing:", "Closing...", 1f);
			TimerTools.Pause(TimeSpan.FromMilliseconds(1000));

			closeProgress.Hide();
			// Pumps pending messages so the progress window actually disappears before the
			// application shuts down.
			Application.DoEvents();

			// Clearing running ends the while loop in Main. Application.Exit then closes the open
			// forms.
			running = false;
			Application.Exit();
		}

		/// <summary>
		/// Returns a configured dialog that has not been shown; the caller owns it and must show
		/// and dispose of it. FilterIndex is one-based, so 1 selects the first filter pair.
		/// </summary>
		private OpenFileDialog GetOpenFileDialog(string title, string filter, int filtIndex, string defext)
		{
			OpenFileDialog dlgOpen = new OpenFileDialog();
			dlgOpen.Title = title;
			dlgOpen.Filter = filter;
			dlgOpen.DefaultExt = defext;
			dlgOpen.FilterIndex = filtIndex;
			return dlgOpen;
		}

		/// <summary>
		/// Splits the name at its first dot into a category and a resource name, so "Icons.app.ico"
		/// becomes type "Icons" and resName "app.ico". A name with no dot makes IndexOf return -1,
		/// and Substring(0, -1) then throws. An unknown category returns null, and icons are always
		/// requested at 32x32.
		/// </summary>
		private object GetResource(string name)
		{
			string type = name.Substring(0, name.IndexOf(".", 0));
			string resName = name.Substring(name.IndexOf(".", 0) + 1);
			switch(type)
			{
				case "Icons":
					return GetResourceIcon(resName, 32, 32);
				case "Images":
					return GetResourceImage(resName);
				case "Text":
					return GetResourceText(resName);
				default:
					return null;
			}
		}

		private Icon GetResourceIcon(string name, int w, int h)
		{
			Assembly assem = Assembly.GetExecutingAssembly();

			// GetManifestResourceStream returns null when no resource has this exact name, and the
			// Icon constructor does not accept a null stream.
			Stream reso = assem.GetManifestResourceStream("RalroNo.Apps.Resources.Icons." + name);
			return new Icon(reso, w, h);
		}

		#region Localization

		/// <summary>
		/// Strings are looked up under the base name RalroNo.Apps.RalroNoStrings in this form's
		/// assembly, with culture-specific satellite resources chosen by the current UI culture.
		/// This must run before ApplyLocalization or any other step that reads m_localRM.
		/// </summary>
		private void PreConfigureLocalization()
		{
			m_localRM = new ResourceManager("RalroNo.Apps.RalroNoStrings",
				this.GetType().Assembly);
		}

		/// <summary>
		/// The band and item indexes below match the sidebar layout wired in InitializeSideBar:
		/// band 0 holds browsers, band 1 editors, band 2 file groups and band 3 plugins. Changing
		/// the designer layout means changing both places. The toolbar stage only reports progress
		/// and sets no text.
		/// </summary>
		private void ApplyLocalization(StartupProgress sprg)
		{
			// Update main dialog window.
			sprg.Update("Globalization:", "Setting culture and language: Menus...", 0.01f);
				mnuFile.Text = m_localRM.GetString("mnuFile");
				mnuEdit.Text = m_localRM.GetString("mnuEdit");
				mnuTools.Text = m_localRM.GetString("mnuTools");
				mnuPlugins.Text = m_localRM.GetString("mnuPlugins");
				mnuScripting.Text = m_localRM.GetString("mnuScripting");
				mnuHelp.Text = m_localRM.GetString("mnuHelp");

			sprg.Update("Globalization:", "Setting culture and language: Toolbars...", 0.01f);

			sprg.Update("Globalization:", "Setting culture and language: Sidebars...", 0.01f);
				sideBar.Bands[0].Title = m_localRM.GetString("sbBrowsers");
					sideBar.Bands[0].Items[0].Text = m_localRM.GetString("btnCfgBrowsers");
					sideBar.Bands[0].Items[1].Text = m_localRM.GetString("btnTasks");
					sideBar.Bands[0].Items[2].Text = m_localRM.GetString("btnFileBrowser");
				sideBar.Bands[1].Title = m_localRM.GetString("sbEditors");
					sideBar.Bands[1].Items[0].Text = m_localRM.GetString("btnCfgEditors");
					sideBar.Bands[1].Items[1].Text = m_localRM.GetString("btnIndexEditor");
					sideBar.Bands[1].Items[2].Text = m_localRM.GetString("btnDirectoryEditor");
				sideBar.Bands[2].Title = m_localRM.GetString("sbFileGroups");
				sideBar.Bands[3].Title = m_localRM.GetString("sbPlugins");
					sideBar.Bands[3].Items[0].Text = m_localRM.GetString("btnPlugMgr");

			ApplyLocalizationRecursive(this, sprg);
		}

		/// <summary>
		/// Does a depth-first walk over every descendant of c, reporting one progress step per
		/// control visited. Any control that implements the interface gets the shared resource
		/// manager, and its children are still visited afterwards.
		/// </summary>
		private void ApplyLocalizationRecursive(Control c, StartupProgress sprg)
		{
			foreach(Control cc in c.Controls)
			{
				sprg.Update("Globalization:", "Setting culture and language: Searching...", 0.01f);

				Type t = cc.GetType();
				// The interface is matched by its simple name, so any interface named
				// IRalroNoLocalizable qualifies, whatever its namespace.
				if(t.GetInterface("IRalroNoLocalizable") != null)
				{
					sprg.Update("Globalization:", "Setting culture and language: " + t.Name + "...", 0.01f);

					IRalroNoLocalizable ccl = (IRalroNoLocalizable) cc;
					ccl.ApplyLocalization(m_localRM);
				}

				// Call recursively
				ApplyLocalizationRecursive(cc, sprg);
			}
		}
		#endregion

		#region Initialization

		private void InitializeDefaultStates()
		{
			/* Not yet localized/plugin controls - but close*/
			foreach(Control c in pnlMain.Controls)
			{
				// Only controls whose immediate base type is UserControl are docked to fill. A
				// control derived from a subclass of UserControl has a different BaseType and
				// keeps its designer docking.
				if(c.GetType().BaseType == typeof(UserControl))
					c.Dock = DockStyle.Fill;
			}

			// Set up the file browser.
			usrBrowserFile.Namespaces = datNamespaces;
			// The file browser shares the form's namespace collection, so namespaces added through
			// the form are the ones it lists.
			usrBrowserFile.ListProgress += new ProgressEventHandler(usrBrowserFile_ListProgress);

			// Bring the appropriate documents to the front.
			taskPanel.BringToFront();

		}

		/// <summary>
		/// Builds the main toolbar from buttons and separator items, each with an image from the
		/// embedded resources and a click handler. The toolbar is then added as a band of reBar.
		/// The index editor bar is built afterwards but is only stored in cmdBarEditorIndex; it is
		/// not added to reBar here.
		/// </summary>
		private void InitializeCommandBars()
		{
			// ===========================================
			// Initialize the toolbar command-bar
			// ===========================================
			cmdBarToolbar = new CommandBar();
			cmdBarToolbar.Style = CommandBarStyle.ToolBar;
			cmdBarToolbar.Dock = DockStyle.Top;

				//cbOpen
				cbOpen = new CommandBarItem();
				cbOpen.Text = "Open";
				cbOpen.Image = GetResourceImage("toolbar_open.png");
				cbOpen.Style = CommandBarItemStyle.Button;
				cbOpen.Click += new EventHandler(cbOpen_Click);
				cmdBarToolbar.Items.Add(cbOpen);

				//cbSave
				cbSave = new CommandBarItem();
				cbSave.Text = "Save";
				cbSave.Image = GetResourceImage("toolbar_save.png");
				cbSave.Style = CommandBarItemStyle.Button;
				cbSave.Click += new EventHandler(cbSave_Click);
				cmdBarToolbar.Items.Add(cbSave);

				//cbNew
				cbNew = new CommandBarItem();
				cbNew.Text = "Create New DBPF File";
				cbNew.Image = GetResourceImage("toolbar_new.png");
				cbNew.Style = CommandBarItemStyle.Button;
				cbNew.Click += new EventHandler(cbNew_Click);
				cmdBarToolbar.Items.Add(cbNew);

				//separator
				CommandBarItem sep1 = new CommandBarItem();
				sep1.Style = CommandBarItemStyle.Separator;
				cmdBarToolbar.Items.Add(sep1);

				//cbExit
				cbExit = new CommandBarItem();
				cbExit.Text = "Exit RalroNo";
				cbExit.Image = GetResourceImage("toolbar_exit.png");
				cbExit.Style = CommandBarItemStyle.Button;
				cbExit.Click += new EventHandler(cbExit_Click);
				cmdBarToolbar.Items.Add(cbExit);

				// separator
				CommandBarItem sep2 = new CommandBarItem();
				sep2.Style = CommandBarItemStyle.Separator;
				cmdBarToolbar.Items.Add(sep2);

				//cbOptions
				cbOptions = new CommandBarItem();
				cbOptions.Text = "Configure options";
				cbOptions.Image = GetResourceImage("toolbar_options.png");
				cbOptions.Style = CommandBarItemStyle.Button;
				cbOptions.Click += new EventHandler(cbOptions_Click);
				cmdBarToolbar.Items.Add(cbOptions);

				// separator
				CommandBarItem sep3 = new CommandBarItem();
				sep3.Style = CommandBarItemStyle.Separator;
				cmdBarToolbar.Items.Add(sep3);

				//cbLayout
				cbLayout = new CommandBarItem();
				cbLayout.Text = "Change layout";
				cbLayout.Image = GetResourceImage("toolbar_layout_hbottom.png");
				// A drop-down item: its four children each carry their own image, text and
				// handler. The parent's image starts as the horizontal-bottom icon, matching the
				// entry marked as the default.
				cbLayout.Style = CommandBarItemStyle.DropDown;
				cbLayout.Items.Add(new CommandBarItem(GetResourceImage("toolbar_layout_hbottom.png"), "Horizontal Bottom (Default)", new EventHandler(mnuToolsLayoutHorizontalBottom_Click)));
				cbLayout.Items.Add(new CommandBarItem(GetResourceImage("toolbar_layout_htop.png"), "Horizontal Top", new EventHandler(mnuToolsLayoutHorizontalTop_Click)));
				cbLayout.Items.Add(new CommandBarItem(GetResourceImage("toolbar_layout_vleft.png"), "Vertical Left", new EventHandler(mnuToolsLayoutVerticalLeft_Click)));
				cbLayout.Items.Add(new CommandBarItem(GetResourceImage("toolbar_layout_vright.png"), "Vertical Right", new EventHandler(mnuToolsLayoutVerticalRight_Click)));
				cmdBarToolbar.Items.Add(cbLayout);

				// separator
				CommandBarItem sep4 = new CommandBarItem();
				sep4.Style = CommandBarItemStyle.Separator;
				cmdBarToolbar.Items.Add(sep4);

				//cbFilter
				cbFilter = new CommandBarItem();
				cbFilter.Text = "Filter Files";
				cbFilter.Image = GetResourceImage("toolbar_filter.png");
				cbFilter.Style = CommandBarItemStyle.Button;
				cbFilter.Click += new EventHandler(cbFilter_Click);
				cmdBarToolbar.Items.Add(cbFilter);

				//cbSearch
				cbSearch = new CommandBarItem();
				cbSearch.Text = "Search Files";
				cbSearch.Image = GetResourceImage("toolbar_search.png");
				cbSearch.Style = CommandBarItemStyle.Button;
				cbSearch.Click += new EventHandler(cbSearch_Click);
				cmdBarToolbar.Items.Add(cbSearch);

			// Add the command bar to the rebar.
			reBar.Bands.Add(cmdBarToolbar);

			// ===========================================
			// Initialize the index editor command-bar
			// ===========================================
			cmdBarEditorIndex = new CommandBar();
			// Unlike the main toolbar, this bar gets no Dock setting and none of its items has a
			// Click handler attached here.
			cmdBarEditorIndex.Style = CommandBarStyle.ToolBar;

				//cbEI_Reindex
				cbEI_Reindex = new CommandBarItem();
				cbEI_Reindex.Text = "Recompute index";
				cbEI_Reindex.Image = GetResourceImage("toolbar_ei_reindex.png");
				cbEI_Reindex.Style = CommandBarItemStyle.Button;
				cmdBarEditorIndex.Items.Add(cbEI_Reindex);

				//cbEI_Refresh
				cbEI_Refresh = new CommandBarItem();
				cbEI_Refresh.Text = "Refresh index";
				cbEI_Refresh.Image = GetResourceImage("toolbar_refresh.png");
				cbEI_Refresh.Style = CommandBarItemStyle.Button;
				cmdBarEditorIndex.Items.Add(cbEI_Refresh);

				//cbEI_IndexDown
				cbEI_IndexDown = new CommandBarItem();
				cbEI_IndexDown.Text = "Move entry down";
				cbEI_IndexDown.Image = GetResourceImage("toolbar_ei_down.png");
				cbEI_IndexDown.Style = CommandBarItemStyle.Button;
				cmdBarEditorIndex.Items.Add(cbEI_IndexDown);

				//cbEI_IndexUp
				cbEI_IndexUp = new CommandBarItem();
				cbEI_IndexUp.Text = "Move entry up";
				cbEI_IndexUp.Image = GetResourceImage("toolbar_ei_up.png");
				cbEI_IndexUp.Style = CommandBarItemStyle.Button;
				cmdBarEditorIndex.Items.Add(cbEI_IndexUp);

		}

		/// <summary>
		/// Attaches click handlers to fixed band and item positions created by the designer, so it
		/// must run after InitializeComponent. The configuration items and the plugin manager get
		/// Toggle false and the file browser gets Toggle true; the Tasks, Index Editor and
		/// Directory Editor items keep their default toggle behaviour.
		/// </summary>
		private void InitializeSideBar()
		{
			// Set sidebar to draw gradiant header:
			sideBar.HeaderGradient = true;

			// Pipeup the 0x0 item (CfgBrowsers toggle)
			SideBarItem item = sideBar.Bands[0].Items[0];
			item.Toggle = false;
			item.Click += new SideBarClickEventHandler(sideBar_B0I0_Click);

			// Pipeup the 0x1 item (Tasks leftpanel)
			item = sideBar.Bands[0].Items[1];
			item.Click += new SideBarClickEventHandler(sideBar_B0I1_Click);

			// Pipeup the 0x2 item (FileBrowser toggle)
			item = sideBar.Bands[0].Items[2];
			item.Toggle = true;
			item.Click += new SideBarClickEventHandler(sideBar_B0I2_Click);

			// Pipeup the 1x0 item (CfgEditors toggle)
			item = sideBar.Bands[1].Items[0];
			item.Toggle = false;
			item.Click += new SideBarClickEventHandler(sideBar_B1I0_Click);

			// Pipeup the 1x1 item (Index Creator/Editor leftpanel)
			item = sideBar.Bands[1].Items[1];
			item.Click += new SideBarClickEventHandler(sideBar_B1I1_Click);

			// Pipeup the 1x2 item (Directory Editor leftpanel)
			item = sideBar.Bands[1].Items[2];
			item.Click += new SideBarClickEventHandler(sideBar_B1I2_Click);

			// Pipeup the 3x0 item (PlugMgr toggle)
			item = sideBar.Bands[3].Items[0];
			item.Toggle = false;
			item.Click += new SideBarClickEventHandler(sideBar_B3I0_Click);

			// Selects item 1 of band 0 (Tasks) at startup, which matches InitializeDefaultStates
			// bringing taskPanel to the front.
			sideBar.CurrentItem = 1;
			sideBar.CurrentItemBand = 0;
		}


		/// <summary>
		/// Creates the non-modal window manager and registers the task progress window under the
		/// key "TaskProg". Other code can then look that window up through winMgr by the same key.
		/// </summary>
		private void InitializeNonModals()
		{
			winMgr = new NonModalWindowManager();

			taskProgress = new TaskProgress();
			winMgr.Add("TaskProg", taskProgress, true);
		}
		#endregion

		#region Logging

		/// <summary>
		/// Appends a header line, stamped with the local short date and time, to
		/// logs\ralrono_errors.log under the application base, using ASCII. Append mode creates the
		/// file if it is missing, but the logs folder must already exist or the StreamWriter
		/// constructor throws.
		/// </summary>
		private static void InitiateErrorLog()
		{
			StreamWriter w = new StreamWriter(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "logs\\ralrono_errors.log", true, System.Text.Encoding.ASCII);
			w.WriteLine();
			w.WriteLine("--------====[RalroNo Exception Report Log " + DateTime.Now.ToShortDateString()
				+ " " + DateTime.Now.ToShortTimeString() + "]====--------");
			w.WriteLine();
			w.Close();
		}

		/// <summary>
		/// Writes the closing banner that pairs with the header written by InitiateErrorLog, into
		/// the same file and with the same encoding.
		/// </summary>
		private static void CloseoutErrorLog()
		{
			StreamWriter w = new StreamWriter(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "logs\\ralrono_errors.log", true, System.Text.Encoding.ASCII);
			w.WriteLine();
			w.WriteLine("--------====[End RalroNo Exception Report Log " + DateTime.Now.ToShortDateString()
				+ " " + DateTime.Now.ToShortTimeString() + "]====--------");
			w.WriteLine("-------===============================================================-------");
			w.WriteLine();
			w.Close();
		}

		/// <summary>
		/// ErrorLogger formats and records the exception, and its returned text is used for both
		/// the dialog and the online report. With show false the error is only logged. Abort clears
		/// running and sets fatalError so Main's loop stops. Yes sends a report. Any other result
		/// does nothing more.
		/// </summary>
		public static void LogError(Exception ex, bool show, bool fatal, IWin32Window owner)
		{
			string formatError = "";

			formatError = RalroNo.Support.ErrorLogger.Instance.LogError(ex);

			if(show)
			{
				DialogResult result = ErrorMessageBox.Show(owner, formatError, fatal);
				if(result == DialogResult.Abort)
				{
					running = false;
					fatalError = true;
					Application.Exit();
				}
				else if(result == DialogResult.Yes)
				{
					// Log this error to the exception reports service.
					ErrorHandleConfig cfg = ConfigManager.Instance.ErrorHandlerCfg;
					// An empty login key means the user has never registered. The registration
					// values are written into the in-memory configuration, which is persisted when
					// Exit calls ConfigManager.Instance.Save.
					if(cfg.LoginKey == Guid.Empty)
					{
						// Don't have login information. Ask for it.
						ErrorReportingRegistration login = new ErrorReportingRegistration();
						DialogResult subres = login.ShowDialog(owner);
						if(subres == DialogResult.Cancel)
							return;
						cfg.LoginFirst = login.First;
						cfg.LoginLast = login.Last;
						cfg.Username = login.Username;
						cfg.LoginKey = login.UserKey;
					}

					// A return value of 0 is treated as success and anything else as failure.
					int res = ExceptionReportingManager.Instance.LogRalroNoException(cfg.LoginKey, formatError, DateTime.Now);
					if(res != 0)
						MessageBox.Show(owner, "Error reporting was unsuccessful.", "Reporting");
					else
						MessageBox.Show(owner, "Error reporting was successful.", "Reporting");

				}
			}
		}
		#endregion

		#region Command Line Support

		private static void ShowNotImplemented()
		{
			MessageBox.Show("This command line tool is not yet implemented.",
				"Not Implemented", MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		private static void ShowInvalidOption(string opt)
		{
			MessageBox.Show("This command line option is not supported: " + opt,
				"RalroNo - Not Supported", MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		/// <summary>
		/// Shows static usage text only. Most of the tools listed here lead to ShowNotImplemented
		/// when chosen in Main.
		/// </summary>
		private static void ShowCommandLineHelp()
		{
			string help = "RalroNo v0.7.0 Command Lines\n\n";
			help += "RalroNo supports command line activation of several tools. To activate these\ncommands, follow the instructions below.\n\n";
			help += "Merging Dats:\n";
			help += "  RalroNo -m <file1> <file2> ... <filen> -mo <mergedfile> [-o <resultsfile>]\n";
			help += "Display merge dats window:\n";
			help += "  RalroNo -m\n\n";
			help += "Split Dats:\n";
			help += "  RalroNo -s <filetosplit> <criteria> [-o <resultsfile>]\n\n";
			help += "Insert files:\n";
			help += "  RalroNo -i <file1> <file2> ... <filen> -f <datfile> [-o <resultsfile>]\n";
			help += "  RalroNo -ib <batchfile> [-o <resultsfile>]\n\n";
			help += "Export files:\n";
			help += "  RalroNo -e <tgi1> <tgi2> ... <tgin> -f <datfile> [-o <batchoutput>]\n";
			help += "  RalroNo -ea -f <datfile> [-o <batchoutput>]\n\n";
			help += "Reindex/Rebuild Directory:\n";
			help += "  RalroNo --reindex <datfile>\n";
			help += "  RalroNo --rebuild <datfile>\n\n";
			help += "Load File/Namespace (into GUI):\n";
			help += "  RalroNo -f <filetoload>\n";
			help += "  RalroNo -fn <namespacefile>\n\n";
			help += "TGI Comparison:\n";
			help += "  RalroNo -t <datfilea> <datfileb> [-o <resultsfile>]\n\n";
			help += "Plugin Installation:\n";
			help += "  RalroNo --install <plugindll> [pluginname]";
			MessageBox.Show(help, "RalroNo Command Line Help", MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		private static void CmdLineMergeTools()
		{
		}

		/// <summary>
		/// Parses the whole argument list into input files, an output path and a log path, then
		/// checks that every input exists. Returns -1 on abort or missing files and 0 otherwise.
		/// </summary>
		private static int CmdLineMerge(string[] args)
		{
			// Sort out the flags from the paths.
			ArrayList mergefiles = new ArrayList();
			string mergeout = string.Empty;
			string errors = string.Empty;
			string errorlog = string.Empty;
			int i = 0;
			while(i < args.Length)
			{
				string curarg = args[i];

				switch(curarg)
				{
					case "-m":
					case "/m":
						// Get paths until a flag is reached.
						while(i+1 < args.Length)
						{
							i++;
							curarg = args[i];
							// An argument counts as a flag if it starts with '-', or starts with
							// '/' and contains no other '/'. So "/mo" stops collection, while
							// "/data/b.dat" is taken as a path. With
							// {"-m","a.dat","/data/b.dat","-mo","out.dat"}, both files are
							// collected, the inner loop stops with i on "-mo", and the outer
							// switch then reads out.dat.
							if(curarg[0] == '-' || (curarg[0] == '/' && curarg.IndexOf('/', 1) < 0))	// a Unix path (/dir/f) is not a /flag
								break;
							else
								mergefiles.Add(curarg);
						}
						break;
					case "-mo":
					case "/mo":
						// Get the output merge file. A trailing -mo with no path leaves it unset.
						i++;
						if(i < args.Length)
						{
							curarg = args[i];
							mergeout = curarg;
							i++;
						}
						break;
					case "-o":
					case "/o":
						i++;
						if(i < args.Length)
						{
							curarg = args[i];
							errorlog = curarg;
							i++;
						}
						else
							errorlog = "C:\\ralrono-merge.log";
						break;
					default:
						errors += "Unknown option: " + args[i] + "\n";
						i++;
						break;
				}
			}

			// There were errors.
			if(errors != string.Empty)
			{
				// Abort returns -1. Retry parses the same arguments again, so the dialog reappears
				// while they still contain errors. Ignore goes on with whatever was parsed.
				DialogResult r = MessageBox.Show("There were errors in your command line. The errors were:\n\n" + errors, "Errors in Command Line", MessageBoxButtons.AbortRetryIgnore);
				if(r == DialogResult.Abort)
					return -1;
				else if(r == DialogResult.Retry)
					CmdLineMerge(args);
			}

			StreamWriter log = null;
			bool failure = false;

			if(errorlog != string.Empty)
			{
				// The log file is overwritten rather than appended to. The "u" format gives
				// yyyy-MM-dd HH:mm:ssZ without converting the local time to UTC.
				log = new StreamWriter(errorlog, false, System.Text.Encoding.ASCII);
				log.WriteLine("[" + DateTime.Now.ToString("u") + "] RalroNo Command Line Merge Utility");
				log.WriteLine("[" + DateTime.Now.ToString("u") + "] ---------------------------------");
				log.WriteLine();
				log.WriteLine("[" + DateTime.Now.ToString("u") + "] Starting merge...");
			}

			// Check to make sure that the files exist to merge. If not, abort and create a log if necessary.
			foreach(string fn in mergefiles)
			{
				if(!File.Exists(fn))
				{
					if(log != null)
						log.WriteLine("[" + DateTime.Now.ToString("u") + "] File " + fn + " does not exist!!");
					failure = true;
				}
			}

			if(failure)
			{
				if(log != null)
				{
					log.WriteLine("[" + DateTime.Now.ToString("u") + "] Merging aborted. Errors encountered.");
					log.Close();
				}
				return -1;
			}

			// Done!
			if(log != null)
			{
				log.WriteLine("[" + DateTime.Now.ToString("u") + "] Merging complete.");
				log.Close();
				log = null;
			}
			return 0;
		}
		#endregion

		/// <summary>
		/// Set this if the application is to sleep in between processing tasks. The
		/// value is in milliseconds. This is used for saving resources in the minimized
		/// and tray states.
		/// </summary>
		public static int UpdateInterval
		{
			// Clamps the value to at least 50 milliseconds: 10 becomes 50 and 200 stays 200. The
			// property is write-only, and the value feeds the Sleep in Main's message loop.
			set
			{
				if(value > 50)
					updateInterval = value;
				else
					updateInterval = 50;
			}
		}

		#region Install Command Line
		public static void ShowInstallHelp()
		{
			MessageBox.Show("When installing a plugin, the --install option must be\nthe first and only option used. You may not use other\ncommand line options when installing plugins. To use\nthis option, use the following pattern:\n\nRalroNo --install <pluginsfile.dll> [plugin name]\n\nWhere:\n\npluginsfile.dll\t-\tThe name of the .dll containing\n\t\t\tone or more plugins to install.\n\"plugin name\"\t-\tOptional. Name of single plugin\n\t\t\tto install.\n",
				"Plugin Installer", MessageBoxButtons.OK,
				MessageBoxIcon.Information);
		}

		/// <summary>
		/// args[0] is the --install flag itself, args[1] is the DLL path and args[2] is an optional
		/// plugin name. Without a name, "*" is passed as the search name. An empty string returned
		/// by PluginManager.Install is treated as full success; any other text is shown as the
		/// error list.
		/// </summary>
		public static void InstallPlugin(string[] args)
		{
			if(args.Length > 1)
			{
				string dll = args[1];
				string searchname = "*";
				if(args.Length > 2)
					searchname = args[2];

				if(File.Exists(dll))
				{
					string retval = PluginManager.Install(dll, searchname);
					if(retval == string.Empty)
						MessageBox.Show("All plugins were successfully installed.", "RalroNo - Plugin Installer");
					else
						MessageBox.Show("Errors encountered during plugin installation:\n" + retval, "RalroNo - Plugin Installer", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				else
				{
					MessageBox.Show("The plugin .dll you specified does not exist. Please check the path name and try again.",
						"RalroNo - Plugin Installer", MessageBoxButtons.OK,
						MessageBoxIcon.Error);
				}
			}
			else
			{
				ShowInstallHelp();
			}
		}
		#endregion

		/// <summary>
		/// Load file options in the command line.
		/// </summary>
		/// <param name="args">The command line arguments passed to the executable.</param>
		/// <param name="curArg">The current argument being processed.</param>
		/// <returns>The new >curArg<.</returns>
		public static int LoadFilesOptions(string[] args, int curArg)
		{
			if(args.Length - curArg > 1)
			{
				if(m_cmdLoadFiles == null)
					m_cmdLoadFiles = new StringCollection();

				while(curArg < args.Length)
				{
					string curOpt = args[curArg];

					if(curOpt == "-f" || curOpt == "/f" || curOpt == "--file")
						curArg++;
					else if(curOpt == "-fn" || curOpt == "/fn")
						curArg++;
					// An absolute path on Mono/Linux also starts with '/': an existing file is a path.
					else if(!curOpt.StartsWith("-") && (!curOpt.StartsWith("/") || File.Exists(curOpt)))
					{
						// Add this to the load list.
						string filename = curOpt;
						if(filename != string.Empty)
							m_cmdLoadFiles.Add(filename);
						curArg++;
					}
					else
						curArg++;
				}
			}
			else
				curArg = args.Length;

			return curArg;
		}

		[STAThread]
		private static int Main(string[] args)
		{
			// Adds these application subfolders to assembly probing for this AppDomain, so types
			// from libraries, types, plugins and locale can be resolved. This must happen before
			// any of those assemblies is loaded.
			AppDomain.CurrentDomain.AppendPrivatePath(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "libraries");
			AppDomain.CurrentDomain.AppendPrivatePath(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "types");
			AppDomain.CurrentDomain.AppendPrivatePath(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "plugins");
			AppDomain.CurrentDomain.AppendPrivatePath(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "locale");

			if(args != null && args.Length > 0)
			{
				int curArg = 0;
				string opt = args[curArg];
				// The switch reads only the first argument. Each tool case returns an exit code.
				// The file-loading cases return args.Length from LoadFilesOptions, so the loop
				// ends and startup goes on to the GUI with the collected files.
				while(curArg < args.Length)
				{
					switch(opt)
					{
						case "--help":
						case "/help":
							ShowCommandLineHelp();
							return 0;
						case "-m":
						case "/m":
							if(args.Length == 1)
							{
								CmdLineMergeTools();
								return 0;
							}
							return CmdLineMerge(args);
						case "-s":
						case "/s":
							ShowNotImplemented();
							return 0;
						case "-i":
						case "/i":
							ShowNotImplemented();
							return 0;
						case "-ib":
						case "/ib":
							ShowNotImplemented();
							return 0;
						case "-e":
						case "/e":
							ShowNotImplemented();
							return 0;
						case "-ea":
						case "/ea":
							ShowNotImplemented();
							return 0;
						case "--reindex":
						case "/reindex":
							ShowNotImplemented();
							return 0;
						case "--rebuild":
						case "/rebuild":
							ShowNotImplemented();
							return 0;
						case "--file":
						case "-f":
						case "/f":
							curArg = LoadFilesOptions(args, curArg);
							continue;
						case "-fn":
						case "/fn":
							curArg = LoadFilesOptions(args, curArg);
							continue;
						case "--install":
							// --install is accepted only as the first argument; anywhere else the
							// usage text is shown instead.
							if(curArg == 0)
								InstallPlugin(args);
							else
								ShowInstallHelp();
							return 0;
					}

					// Reached for any first argument that no case matches; the unknown option is
					// reported and 1 is returned.
					ShowInvalidOption(opt);
					return 1;
				}
			}

			// The form is constructed outside the try block, so an exception thrown by the
			// constructor is not caught here. Errors thrown by Show are passed to LogError. If the
			// user picks Abort there, fatalError is set, and the check below then ends startup
			// with exit code 1.
			rootForm = new frmRalroNo();
			try
			{
				rootForm.Show();
			}
			catch(Exception ex)
			{
				LogError(ex, true, fatalError, rootForm);
				if(fatalError)
					return 1;
			}

			// Registered only after the first Show, so exceptions raised while the form is first
			// shown are not routed to this handler.
			Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);

			running = true;
			// Runs the UI loop by hand: DoEvents dispatches pending messages, then the thread
			// sleeps for updateInterval, so input can wait up to that long. The loop ends when
			// running is cleared or forceExit is set. An exception escaping a handler is shown
			// through LogError, and the loop keeps going unless the user chose Abort.
			while(running)
			{
				try
				{
					Application.DoEvents();
					Thread.Sleep(updateInterval);
					if(forceExit)
						break;
				}
				catch(Exception ex)
				{
					LogError(ex, true, fatalError, rootForm);
					if(fatalError)
						break;
				}
			}

			// Reached both after a normal exit and after a fatal break from the loop, so both
			// cases return 0.
			RalroNo.Support.ErrorLogger.Instance.CloseoutErrorLog();
			return 0;
		}
	}
}
