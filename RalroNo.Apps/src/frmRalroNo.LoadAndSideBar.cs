/*
 * Runs the main form's startup and wires its side bar, menus and toolbar to the plugin and file
 * code. RalroNo_Load drives a progress window through each step in a fixed order: it initializes
 * ConfigManager, fills the recent files menu, creates the config watcher, checks the type factory,
 * loads properties, initializes PluginManager and adds its plugins, then does the first-run
 * settings. After the progress window is hidden, it opens any files given on the command line.
 * Plugin stubs are stored in the Tag of side bar and menu items. The click handlers cast the Tag
 * back, pass the shared namespaces and the current browser selection to the plugin, then either
 * run a tool loop or host an editor control in pnlMain. PreFilterMessage turns dropped files into
 * OpenFiles calls.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;
using RalroNo.Apps.Configuration;
using RalroNo.Apps.Screens;
using RalroNo.DBPF.IO;
using RalroNo.Plugins;
using RalroNo.Services;
using RalroNo.Support;
using RalroNo.Support.XML;
using Microsoft.Win32;
using Skybound.VisualStyles;
using DraleRen;
using DraleRen.Forms;
using DraleRen.Forms.Helpers;
using DraleRen.Forms.SideBar;
using MessageBox = System.Windows.Forms.MessageBox;

namespace RalroNo.Apps
{
    public partial class frmRalroNo : Form, IMessageFilter
    {
        #region Functions
        #region Application
        /// <summary>
        /// Builds the manifest resource name by adding the name to the Images prefix, so
        /// "startup_done.png" looks up "RalroNo.Apps.Resources.Images.startup_done.png". The name
        /// must match the embedded resource name exactly.
        /// </summary>
        private Bitmap GetResourceImage(string name)
        {
            Assembly asm = Assembly.GetExecutingAssembly();
            Stream stream = asm.GetManifestResourceStream("RalroNo.Apps.Resources.Images." + name);
            return new Bitmap(stream);
        }
        
        /// <summary>
        /// Same lookup as GetResourceImage, but under the Text prefix, and the whole resource is
        /// read into one string.
        /// </summary>
        private string GetResourceText(string name)
        {
            Assembly asm = Assembly.GetExecutingAssembly();
            Stream stream = asm.GetManifestResourceStream("RalroNo.Apps.Resources.Text." + name);
            StreamReader rdr = new StreamReader(stream);
            return rdr.ReadToEnd();
        }
        
        /// <summary>
        /// Connects every DatFile lifecycle and progress event to this form's handlers, so the
        /// status and progress bars follow the file. Calling it twice for one file subscribes each
        /// handler twice, and each then runs twice per event.
        /// </summary>
        private void AttachDatFileHandlers(DatFile datFile)
        {
            datFile.Closing += datFile_Closing;
            datFile.Closed += datFile_Closed;
            datFile.Disconnecting += datFile_Disconnecting;
            datFile.Disconnected += datFile_Disconnected;
            datFile.Saving += datFile_Saving;
            datFile.Saved += datFile_Saved;
            datFile.Loading += datFile_Loading;
            datFile.Loaded += datFile_Loaded;
            datFile.ProgressChanged += datFile_ProgressChanged;
        }
        
        /// <summary>
        /// Loads the global settings, records version and install date on first run or upgrade, and
        /// fills in the user and game paths when any are missing. Save runs at the end on every
        /// call, even when nothing changed.
        /// </summary>
        private void DoInitialConfig()
        {
            GlobalConfig cfg = new GlobalConfig();
            cfg.Load();
            
            // A null or empty stored version counts as a first run. A stored version that differs
            // from the running product version counts as an upgrade.
            if (cfg.Version != null && cfg.Version != string.Empty)
            {
                // Version exists...check if we've upgraded
                if (cfg.Version != Application.ProductVersion)
                {
                    // We have upgraded...
                    cfg.Version = Application.ProductVersion;
                    // The install date is reset on every upgrade, not only on the first run.
                    cfg.InstallDate = DateTime.Now;
                    RalroNoUpgrade upgrade = new RalroNoUpgrade();
                    // The upgrade dialog is modal and owned by this form, so startup waits until
                    // it is closed.
                    upgrade.ShowDialog(this);
                }
            }
            else
            {
                // First run:
                cfg.Version = Application.ProductVersion;
                cfg.InstallDate = DateTime.Now;
            }
            
            // User name and path config
            if (cfg.UserName == null || cfg.UserPath == null || cfg.MainGamePath == null)
            {
                // If any one of the user name, user path or main game path is missing, all three
                // are replaced below, not just the missing one.
                RalroNoConfig frm = new RalroNoConfig();
                frm.ShowDialog(this);
                
                // Filetypes configs:
                FileType[] t = (FileType[])ConfigManager.Instance.FileTypesCfg.TypeSets["DBPF"];
                // Marks at most one DBPF file type as default. DefaultGame 1 selects the first
                // named set and 0 selects the second, and every other entry is cleared. For
                // example, with DefaultGame 0 only the entry named by the second literal ends up
                // with isdefault true. Any other DefaultGame value leaves none marked.
                foreach (FileType f in t)
                {
                    if (f.name == "SimCity 4 Files" && frm.DefaultGame == 1)
                    {
                        f.isdefault = true;
                    }
                    else if (f.name == "The Sims 2 Files" && frm.DefaultGame == 0)
                    {
                        f.isdefault = true;
                    }
                    else
                    {
                        f.isdefault = false;
                    }
                }
                cfg.Version = Application.ProductVersion;
                cfg.UserName = frm.Username;
                
                // Get default paths...
                string gpath = "C:\\Program Files\\The Sims 2\\";
                string uname = "The Sims 2";
                // When the machine-wide key exists, its Install Dir becomes the game path and its
                // DisplayName becomes the user folder name.
                RegistryKey rklm = Registry.LocalMachine.OpenSubKey("SOFTWARE").OpenSubKey("The Sims 2");
                
                if (rklm != null)
                {
                    gpath = (string)rklm.GetValue("Install Dir");
                    uname = (string)rklm.GetValue("DisplayName");
                }
                
                // If this second key exists, its Install Dir overrides the game path from the
                // first key. The display name read from the first key is kept.
                rklm = Registry.LocalMachine.OpenSubKey("SOFTWARE").OpenSubKey("The Sims 2 University");
                
                if (rklm != null)
                {
                    gpath = (string)rklm.GetValue("Install Dir");
                }
                
                // Set paths values for saving in the global config:
                string docdir = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                // The user path is the Personal documents folder plus a fixed subfolder plus the
                // display name, so a documents folder "D:\Docs" gives
                // "D:\Docs\<subfolder>\<display name>".
                string upath = docdir + "\\EA GAMES\\" + uname;
                cfg.UserPath = upath;
                cfg.MainGamePath = gpath;
            }
            
            cfg.Save();
        }
        
        private void ConfigureFileMonitor()
        {
            // Watches only the .xml files directly in basePath\config. A FileSystemWatcher raises
            // Changed only once its EnableRaisingEvents is true, and this method does not set it.
            configWatcher = new FileSystemWatcher(basePath + "\\config", "*.xml");
            configWatcher.Changed += configWatcher_Changed;
        }
        
        private void LoadConfigFiles()
        {
        }
        
        private void LoadRecentFileList()
        {
        }
        
        private void LoadFileTypeClassFactory()
        {
            // The factory file is checked at a fixed path under basePath.
            string f = basePath + "\\config\\filetypes.factory.xml";
            
            // A missing factory file is fatal: the exception leaves RalroNo_Load, and the finally
            // block there still hides the progress window.
            if (!File.Exists(f))
            {
                throw new FileNotFoundException("The file type class factory configuration file does not exist! Unable to load RalroNo. Aborting.", f);
            }
            
            // Initialize takes no path, so the existence check above is the only use of the path
            // built here.
            DatFileTypeClassFactory.Instance.Initialize();
        }
        
        /// <summary>
        /// Loads the exemplar property definitions from the plugins config folder. Any exception is
        /// caught and only its message is written to debug output, so startup continues with
        /// whatever ExemplarProps holds.
        /// </summary>
        private void LoadProperties()
        {
            try
            {
                ExemplarProps.Instance.Load(basePath + "\\config\\plugins\\SC4ExemplarProperties.xml");
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex.Message);
            }
        }
        #endregion
        
        #region Main UI
        /// <summary>
        /// Rebuilds the Recent submenu from the MRU configuration, adding one item per entry.
        /// ConfigManager must already be initialized, which RalroNo_Load does just before calling
        /// this.
        /// </summary>
        private void PopulateRecentFileList()
        {
            MRUConfig mric = ConfigManager.Instance.RecentFilesCfg;
            mnuFileRecent.MenuItems.Clear();
            
            foreach (MRUItem mrui in mric.Files)
            {
                TaggedMenuItem tmi = new TaggedMenuItem();
                FileInfo fi = new FileInfo(mrui.Path);
                // Only the file name is shown, so "C:\a\b.dat" appears as "b.dat". Two entries
                // with the same name in different folders look alike, but their Tags keep the full
                // paths apart.
                tmi.Text = fi.Name;
                // The MRUItem in the Tag is what mriItem_Click reads to reopen the file.
                tmi.Tag = mrui;
                tmi.Click += mriItem_Click;
                mnuFileRecent.MenuItems.Add(tmi);
            }
            
            // The submenu and its separator are shown together, and only when at least one recent
            // entry exists.
            if (mnuFileRecent.MenuItems.Count > 0)
            {
                mnuFileRecent.Visible = true;
                mnuFileSep5.Visible = true;
            }
            else
            {
                mnuFileRecent.Visible = false;
                mnuFileSep5.Visible = false;
            }
        }
        
        /// <summary>
        /// Builds the file-group tree. "File Groups" holds one node per configured set, each set
        /// holds its groups, and each group holds its folder and file items. Node Tags tell the
        /// kinds apart: "R" for the two roots, "S" for sets, and the FileGroup, FolderItem or
        /// FileItem object itself for the rest. Image indexes 0 to 4 follow the same order.
        /// </summary>
        private void PopulateFileGroups()
        {
            TreeNode gn = new TreeNode("File Groups");
            TreeNode tn = new TreeNode("Templates");
            treeFileGroups.Nodes.Add(gn);
            treeFileGroups.Nodes.Add(tn);
            
            gn.ImageIndex = 0;
            gn.SelectedImageIndex = 0;
            tn.ImageIndex = 0;
            tn.SelectedImageIndex = 0;
            
			// These tags mark the nodes as roots. Set nodes get "S" below, so code reading the Tag
			// can tell the node kinds apart.
			gn.Tag = "R";
			tn.Tag = "R";
            
            // Only the "File Groups" root is expanded. "Templates" gets no children in this
            // method.
            gn.Expand();
            
            ListDictionary sets = ConfigManager.Instance.FileGroupsCfg.Sets;
            
            foreach (string fsname in sets.Keys)
            {
                TreeNode fsn = new TreeNode(fsname);
                fsn.Tag = "S";
                fsn.ImageIndex = 1;
                fsn.SelectedImageIndex = 1;
                
                FileSet fs = (FileSet)sets[fsname];
                
                foreach (FileGroup fg in fs.Groups)
                {
                    TreeNode fgn = new TreeNode(fg.Name);
                    fgn.Tag = fg;
                    fgn.ImageIndex = 2;
                    fgn.SelectedImageIndex = 2;
                    
                    if (fg.GroupItems.Count > 0)
                    {
                        foreach (object o in fg.GroupItems)
                        {
                            // Items are matched by runtime type name, not by type. An object of
                            // any other class, including a subclass with a different name, is
                            // skipped without a node.
                            if (o.GetType().Name == "FolderItem")
                            {
                                FolderItem fi = (FolderItem)o;
                                
                                // Items with an empty Name get no node. The node text is the Desc,
                                // not the Name.
                                if (fi.Name != string.Empty)
                                {
                                    TreeNode fin = new TreeNode(fi.Desc);
                                    fin.Tag = fi;
                                    fin.ImageIndex = 3;
                                    fin.SelectedImageIndex = 3;
                            			fgn.Nodes.Add(fin);
                                }
                            }
                            else if (o.GetType().Name == "FileItem")
                            {
                                FileItem fi = (FileItem)o;
                                
                                if (fi.Name != string.Empty)
                                {
                                    TreeNode fin = new TreeNode(fi.Desc);
                                    fin.Tag = fi;
                                    fin.ImageIndex = 4;
                                    fin.SelectedImageIndex = 4;
                                    fgn.Nodes.Add(fin);
                                }
                            }
                        }
                    }
                    
                    fsn.Nodes.Add(fgn);
                }
                
                gn.Nodes.Add(fsn);
            }
        }
        
        /// <summary>
        /// Adds one item per editor plugin to side bar band 1, with the stub in the Tag for
        /// pluginEditor_Click. The plugin's icon is passed as is, with no default for a null icon.
        /// </summary>
        private void PopulateEditorPlugins()
        {
            ArrayList editors = PluginManager.Instance.GetEditors();
            
            foreach (RalroNoPluginStub e in editors)
            {
                SideBarItem sbi = new SideBarItem(e.PluginDesc.Name,
                                                  e.PluginIcon,
                                                  pluginEditor_Click);
                sbi.Tag = e;
                sideBar.Bands[1].Items.Add(sbi);
            }
        }
        
        /// <summary>
        /// Same as the editor list, but for browser plugins, which go to band 0 and are handled by
        /// pluginBrowser_Click.
        /// </summary>
        private void PopulateBrowserPlugins()
        {
            ArrayList browsers = PluginManager.Instance.GetBrowsers();
            
            foreach (RalroNoPluginStub e in browsers)
            {
                SideBarItem sbi = new SideBarItem(e.PluginDesc.Name,
                                                  e.PluginIcon,
                                                  pluginBrowser_Click);
                sbi.Tag = e;
                sideBar.Bands[0].Items.Add(sbi);
            }
        }
        
        /// <summary>
        /// Each tool plugin gets both a Plugin Tools menu item and a band 3 side bar item. Both
        /// carry the same stub, so tmi_Click and sideBar_plugins_Click reach the same plugin
        /// instance.
        /// </summary>
        private void PopulateToolPlugins()
        {
            ArrayList tools = PluginManager.Instance.GetTools();
            
            foreach (RalroNoPluginStub e in tools)
            {
                // Menu items
                TaggedMenuItem tmi = new TaggedMenuItem();
                tmi.Text = e.PluginDesc.Name;
                tmi.Tag = e;
                tmi.Click += tmi_Click;
                mnuPluginTools.MenuItems.Add(tmi);
                
                // SideBar items
                SideBarItem sbi = new SideBarItem(e.PluginDesc.Name, sideBar_plugins_Click);
                
                if (e.PluginIcon == null)
                {
                    // A tool without its own icon gets the default side bar icon at 48 by 48.
                    sbi.IconImage = GetResourceIcon("sidebar_plugindefault.ico",48,48);
                }
                else
                {
                    sbi.IconImage = e.PluginIcon;
                }
                
                sbi.Tag = e;
                sideBar.Bands[3].Items.Add(sbi);
            }
            
            // The Plugin Tools menu is shown only when at least one tool was added.
            if (mnuPluginTools.MenuItems.Count > 0)
            {
                mnuPluginTools.Visible = true;
            }
            else
            {
                mnuPluginTools.Visible = false;
            }
        }
        
        private void PopulateImportFilters() {}
        
        private void PopulateExportFilters() {}
        
        private void PopulateStandAlonePlugins() {}
        #endregion
        #endregion
        
        #region System Message Pump
        /// <summary>
        /// For WM_DROPFILES, calling DragQueryFile with index -1 returns the number of dropped
        /// files, and each name is then read into a 256-character buffer. DragFinish releases the
        /// drop handle after all names are read. Returning true stops further dispatch of this
        /// message, and every other message is passed on by returning false.
        /// </summary>
        public bool PreFilterMessage(ref System.Windows.Forms.Message msg)
        {
            if (msg.Msg == WM_DROPFILES)
            {
                int filecount = DragQueryFile(msg.WParam, -1, null, 0);
                string[] files = new string[filecount];
                
                for (int i = 0; i < filecount; i++)
                {
                    StringBuilder sb = new StringBuilder(256);
                    DragQueryFile(msg.WParam, i, sb, 256);
                    files[i] = sb.ToString();
                }
                
                DragFinish(msg.WParam);
                // Dropped files are opened with an empty game name, unlike command-line files,
                // which are matched against the DBPF types first.
                OpenFiles(files, string.Empty);
                
                return true;
            }
            
            return false;
        }
        #endregion
        
        #region Event Handlers
        #region DatFile
        private void datFile_Closing(object sender, DatFileEventArgs e) {}
        private void datFile_Closed(object sender, DatFileEventArgs e) {}
        private void datFile_Disconnecting(object sender, DatFileEventArgs e) {}
        private void datFile_Disconnected(object sender, DatFileEventArgs e) {}
        /// <summary>
        /// The four start and finish events only write fixed status text. They do not reset the
        /// progress bar.
        /// </summary>
        private void datFile_Saving(object sender, DatFileEventArgs e) => sbpStatus.Text = "DBPF file saving started...";
        private void datFile_Saved(object sender, DatFileEventArgs e) => sbpStatus.Text = "DBPF file saving complete.";
        private void datFile_Loading(object sender, DatFileEventArgs e) => sbpStatus.Text = "DBPF file loading started...";
        private void datFile_Loaded(object sender, DatFileEventArgs e) => sbpStatus.Text = "DBPF file loading complete.";
        
        /// <summary>
        /// Maps the event onto a bar range of 0 to MaxProgress, so Progress 50 with MaxProgress 200
        /// fills a quarter. Maximum is set before Value, so each value is placed within this
        /// event's range.
        /// </summary>
        private void datFile_ProgressChanged(object sender, DatFileProgressEventArgs e)
        {
            spbMain.Minimum = 0;
            spbMain.Maximum = e.MaxProgress;
            spbMain.Value = (double)e.Progress;
        }
        #endregion
        
        #region Menu
        /// <summary>
        /// Runs a tool chosen from the Plugin Tools menu. The stub's PluginInst must be both an
        /// IRalroNoPlugin and an IRalroNoTool, otherwise one of the casts throws
        /// InvalidCastException.
        /// </summary>
        private void tmi_Click(object sender, System.EventArgs e)
        {
            MenuEventArgs mea = (MenuEventArgs)e;
            RalroNoPluginStub stub = (RalroNoPluginStub)mea.Item.Tag;
            IRalroNoPlugin plugin = (IRalroNoPlugin)stub.PluginInst;
            
            // The plugin gets the shared namespace list and the browser's current DBPF and
            // namespace before it is configured. BasePath here is the application base directory,
            // while pluginEditor_Click passes basePath instead.
            plugin.AllNamespaces = datNamespaces;
            plugin.CurrentDBPF = usrBrowserFile.CurrentDBPF;
            plugin.CurrentNamespace = usrBrowserFile.CurrentNamespace;
            plugin.BasePath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
            
            IRalroNoTool tool = (IRalroNoTool)stub.PluginInst;
            bool execute = false;
            
            // The loop repeats only after a Repeat result, offering the tool again for another
            // run; Failure, Canceled or a configure step that is not Success leaves execute false and
            // ends it.
            do
            {
                execute = false;
                if (tool.ConfigureTool() == ToolResult.Success)
                {
                    // A Success result matches no case, so it shows no message and ends the loop.
                    switch (tool.ExecuteTool())
                    {
                        case ToolResult.Failure:
                            MessageBox.Show(this, "There was an error during processing.", "Tool Execution");
                            break;
                        case ToolResult.Canceled:
                            MessageBox.Show(this, "Processing was canceled.", "Tool Execution");
                            break;
                        case ToolResult.Repeat:
                            execute = true;
                            break;
                    }
                }
            } while (execute);
        }
        
        private void mriItem_Click(object sender, System.EventArgs e)
        {
            MenuEventArgs mea = (MenuEventArgs)e;
            MRUItem mrui = (MRUItem)mea.Item.Tag;
            FileInfo fi = new FileInfo(mrui.Path);
            // Reopens the file using the stored path and game name, so the file is opened with the
            // same game it had before.
            OpenUnknownFile(mrui.Path, mrui.GameName);
        }
        #endregion
        
        #region SideBar
        private void sideBar_B0I0_Click(object sender, SideBarClickEventArgs e)
        {
        }
        
        private void sideBar_B0I1_Click(object sender, SideBarClickEventArgs e)
        {
            // Switching panels always clears the rebar first, so no command bar from an editor
            // stays visible over a different panel.
            taskPanel.BringToFront();
            RemoveRebars();
        }
        
        private void sideBar_B0I2_Click(object sender, SideBarClickEventArgs e)
        {
            usrBrowserFile.BringToFront();
            RemoveRebars();
        }
        
        private void sideBar_B1I0_Click(object sender, SideBarClickEventArgs e)
        {
        }
        
        private void sideBar_B1I1_Click(object sender, SideBarClickEventArgs e)
        {
            // RemoveRebars runs before the index editor's command bar is added. In the other
            // order, the new band would be removed right away.
            usrEditorIndex.BringToFront();
            RemoveRebars();
            reBar.Bands.Add(cmdBarEditorIndex);
        }
        
        private void sideBar_B1I2_Click(object sender, SideBarClickEventArgs e)
        {
            usrEditorDirectory.BringToFront();
            RemoveRebars();
        }
        
        /// <summary>
        /// Band 3, item 0 opens the plugin manager instead of running a tool.
        /// </summary>
        private void sideBar_B3I0_Click(object sender, SideBarClickEventArgs e) => PluginManagerTool.Open();
        
        private void sideBar_plugins_Click(object sender, SideBarClickEventArgs e)
        {
            // Only stubs whose Type is exactly "Tool" are run. Any other type ignores the click.
            RalroNoPluginStub stub = (RalroNoPluginStub)e.Item.Tag;
            
            if (stub.PluginDesc.Type == "Tool") // We're a Tool
            {
                // Save state
                int idx = sideBar.CurrentItem;
                int band = sideBar.CurrentItemBand;
                
                IRalroNoPlugin plugin = (IRalroNoPlugin)stub.PluginInst;
                plugin.AllNamespaces = datNamespaces;
                plugin.CurrentDBPF = usrBrowserFile.CurrentDBPF;
                plugin.CurrentNamespace = usrBrowserFile.CurrentNamespace;
                plugin.BasePath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
                
                IRalroNoTool tool = (IRalroNoTool)stub.PluginInst;
                bool execute = false;
                
                // Same repeat rule as the menu path: only a Repeat run loops back to
                // ConfigureTool, anything else ends the loop.
                do
                {
                    execute = false;
                    if (tool.ConfigureTool() == ToolResult.Success)
                    {
                        switch (tool.ExecuteTool())
                        {
                            case ToolResult.Failure:
                                MessageBox.Show(this, "There was an error during processing.", "Tool Execution");
                                break;
                            case ToolResult.Canceled:
                                MessageBox.Show(this, "Processing was canceled.", "Tool Execution");
                                break;
                            case ToolResult.Repeat:
                                execute = true;
                                break;
                        }
                    }
                } while (execute);
                
                // Restore state
                sideBar.CurrentItem = idx;
                sideBar.CurrentItemBand = band;
            }
        }
        #endregion
        
        #region Main Toolbar
        private void cbExit_Click(object sender, System.EventArgs e) => Exit();
        
        private void cbOptions_Click(object sender, System.EventArgs e)
        {
        }
        
        private void cbOpen_Click(object sender, System.EventArgs e) => OpenDBPF();
        /// <summary>
        /// Saving always goes to the browser's current file, not to a file chosen here.
        /// </summary>
        private void cbSave_Click(object sender, System.EventArgs e) => usrBrowserFile.SaveCurrent();
        
        /// <summary>
        /// Creates a new DBPF file in the current namespace. If no namespace exists, one is created
        /// and added first, and this happens even if the dialog is then cancelled.
        /// </summary>
        private void cbNew_Click(object sender, System.EventArgs e)
        {
            // New DBPF
            DatNamespace ns;
            
            if (datNamespaces.Count == 0)
            {
                ns = new DatNamespace();
                datNamespaces.Add(ns);
            }
            else
            {
                ns = datNamespaces.Current;
            }
            
            CreateDBPFOpts cdo = new CreateDBPFOpts();
            
            if (cdo.ShowDialog(this) == DialogResult.OK)
            {
                DatFile cdbpf = new DatFile();
                // Create receives 1, then 1 or 0 depending on UseVer11, then an index subtype that
                // is used only with UseVer11. For example, UseVer11 true and UseNewIndex false
                // gives (Filename, 1, 1, SHORT), and UseVer11 false gives (Filename, 1, 0, 0).
                cdbpf.Create(cdo.Filename, 1, (cdo.UseVer11 ? 1 : 0), (uint)(cdo.UseVer11 ? (cdo.UseNewIndex ? DatIndexSubType.LONG : DatIndexSubType.SHORT) : 0));
                // The file joins the namespace chosen above, which is the current one unless the
                // list was empty.
                ns.DatFiles.Add(cdbpf);
            }
        }
        
        private void cbFilter_Click(object sender, System.EventArgs e) => usrBrowserFile.FilterFiles();
        private void cbSearch_Click(object sender, System.EventArgs e) => usrBrowserFile.SearchFiles();
        /// <summary>
        /// Runs startup behind a progress window owned by this form. The order matters: ConfigEvent
        /// is subscribed before Initialize so events raised during initialization reach the
        /// handler. ConfigManager must be ready before the recent list, the command-line matching
        /// and DoInitialConfig read it. PluginManager must be initialized before the plugin lists
        /// are filled. Each Update shows a heading, a detail line and a fraction of completion.
        /// </summary>
        private void RalroNo_Load(object sender, System.EventArgs e)
        {
            sprg = new StartupProgress();
            sprg.Owner = this;
            sprg.Show();
            
            try
            {
                // loading string resources
                sprg.Update("Globalization:", "Setting culture and language...", 0.0100F);
                sprg.NextIcon(GetResourceImage("startup_loadconfig.png"));
                ApplyLocalization(sprg);
                
                // starting to configure; populate recent files list
                sprg.Update("Loading:", "Loading configuration files...", 0.0500F);
                sprg.NextIcon(GetResourceImage("startup_loadconfig.png"));
                // Subscribing before Initialize means configuration events raised while loading
                // config.xml are already handled.
                ConfigManager.Instance.ConfigEvent += Instance_ConfigEvent;
                ConfigManager.Instance.Initialize(basePath + "\\config\\config.xml");
                
                sprg.Update("Populating:", "Filling recent files list...", 0.2500F);
                sprg.NextIcon(GetResourceImage("startup_recentfiles.png"));
                PopulateRecentFileList();
                // Each short pause leaves the current step on screen before the next one replaces
                // it.
                TimerTools.Pause(TimeSpan.FromMilliseconds(100));
                
                // We're not actually configuring; just some window dressing; config info happens throughout program
                sprg.NextIcon(GetResourceImage("startup_configuring.png"));
                sprg.Update("Configuring:", "Applying configurations...", 0.3500F);
                TimerTools.Pause(TimeSpan.FromMilliseconds(100));
                
                sprg.Update("Configuring:", "Configuring configuration file change monitor...", 0.4000F);
                ConfigureFileMonitor();
                TimerTools.Pause(TimeSpan.FromMilliseconds(50));
                
                sprg.NextIcon(GetResourceImage("startup_filetypeclassfactory.png"));
                sprg.Update("Configuring:", "Loading file: filetypes.factory.xml...", 0.4500F);
                LoadFileTypeClassFactory();
                TimerTools.Pause(TimeSpan.FromMilliseconds(50));
                
                sprg.NextIcon(GetResourceImage("startup_properties.png"));
                sprg.Update("Configuring:", "Loading file: properties.xml...", 0.5500F);
                LoadProperties();
                TimerTools.Pause(TimeSpan.FromMilliseconds(100));
                
                // load plugins
                sprg.NextIcon(GetResourceImage("startup_plugins.png"));
                sprg.Update("Configuring:", "Loading file: plugins.xml...", 0.6000F);
                PluginManager.Instance.Initialize();
                TimerTools.Pause(TimeSpan.FromMilliseconds(50));
                
                sprg.Update("Configuring:", "Populating browser plugins...", 0.6100F);
                PopulateBrowserPlugins();
                TimerTools.Pause(TimeSpan.FromMilliseconds(50));
                
                sprg.Update("Configuring:", "Populating editor plugins...", 0.6200F);
                PopulateEditorPlugins();
                TimerTools.Pause(TimeSpan.FromMilliseconds(50));
                
                sprg.Update("Configuring:", "Populating plugin tools...", 0.6300F);
                PopulateToolPlugins();
                TimerTools.Pause(TimeSpan.FromMilliseconds(50));
                
                sprg.Update("Configuring:", "Populating import filters...", 0.6600F);
                PopulateImportFilters();
                TimerTools.Pause(TimeSpan.FromMilliseconds(50));
                
                sprg.Update("Configuring:", "Populating export filters...", 0.6700F);
                PopulateExportFilters();
                TimerTools.Pause(TimeSpan.FromMilliseconds(50));
                
                sprg.Update("Configuring:", "Populating export filters...", 0.6900F);
                PopulateStandAlonePlugins();
                TimerTools.Pause(TimeSpan.FromMilliseconds(50));
                
                // configure scripting
                sprg.NextIcon(GetResourceImage("startup_scripts.png"));
                // The three scripting steps only update the progress window and pause, with no
                // call made between them.
                sprg.Update("Configuring:", "Loading file: scripts.xml...", 0.7300F);
                TimerTools.Pause(TimeSpan.FromMilliseconds(100));
                
                sprg.Update("Configuring:", "Configuring scripting engine...", 0.7600F);
                TimerTools.Pause(TimeSpan.FromMilliseconds(50));
                
                sprg.Update("Configuring:", "Initializing scripting engine...", 0.8000F);
                TimerTools.Pause(TimeSpan.FromMilliseconds(50));
                
                // other misc configs:
                sprg.NextIcon(GetResourceImage("startup_configuring.png"));
                sprg.Update("Configuring:", "Configuring...", 0.8500F);
                // This runs while the progress window is still shown, since that window is hidden
                // only in the finally block. Any config or upgrade dialogs therefore open on top
                // of startup.
                DoInitialConfig();
                TimerTools.Pause(TimeSpan.FromMilliseconds(100));
                
                // final:
                sprg.FinalIcon(GetResourceImage("startup_done.png"));
                sprg.Update("RalroNo Loaded", "Startup complete...", 1.0000F);
                // The longer final pause keeps the completed state visible before the window is
                // hidden.
                TimerTools.Pause(TimeSpan.FromMilliseconds(1500));
            }
            finally
            {
                // The finally block hides the progress window even when a step throws. The
                // exception then leaves this method, and command-line files are not opened.
                sprg.Hide();
                sprg.Visible = false;
                // Processes pending messages so the hidden progress window is repainted away
                // before files are opened.
                Application.DoEvents();
            }
            
            // check command-line for file arg:
            if (m_cmdLoadFiles != null)
            {
                // Each command-line file is sorted by extension. The DBPF type sets provide its
                // game name, with the first match winning, and the NAMESPACE set decides whether
                // it is opened as a namespace or as a file.
                string gn = string.Empty;
                bool matched = false;
                
                foreach (string fn in m_cmdLoadFiles)
                {
                    // Reset for each file, so a game name matched for an earlier file never
                    // carries over to the next one.
                    gn = string.Empty;
                    matched = false;
                    FileInfo f = new FileInfo(fn);
                    
                    // first check for it being a DBPF file
                    FileType[] ft = (FileType[])ConfigManager.Instance.FileTypesCfg.TypeSets["DBPF"];
                    foreach (FileType i in ft)
                    {
                        foreach (string s in i.extensions)
                        {
                            // The comparison is exact and case sensitive against
                            // FileInfo.Extension, which includes the leading dot. For example,
                            // "x.DAT" has the extension ".DAT" and does not match ".dat".
                            if (f.Extension == s)
                            {
                                gn = i.gamename;
                                matched = true;
                                break;
                            }
                        }
                        
                        if (matched) { break; }
                    }
                    
                    // next check for ni/nf
                    bool isNewNamespace = false;
                    // The namespace check runs even after a DBPF match. A file matching both sets
                    // opens as a namespace, and its game name is then unused.
                    ft = (FileType[])ConfigManager.Instance.FileTypesCfg.TypeSets["NAMESPACE"];
                    foreach (FileType i in ft)
                    {
                        foreach (string s in i.extensions)
                        {
                            if (f.Extension == s)
                            {
                                isNewNamespace = true;
                                break;
                            }
                        }
                        
                        if (isNewNamespace) { break; }
                    }
                    
                    if (isNewNamespace)
                    {
                        string[] ns = {fn};
                        // Files are opened one at a time through single-element arrays, in
                        // command-line order.
                        OpenNamespaces(ns);
                    }
                    else
                    {
                        string[] fnn = {fn};
                        // A file matching no DBPF type is still opened here, with an empty game
                        // name.
                        OpenFiles(fnn, gn);
                    }
                }
                
                // Ensure that the file browser window is visible
                usrBrowserFile.BringToFront();
            }
        }
        
        private void RalroNo_Closing(object sender, System.ComponentModel.CancelEventArgs e) {}
        
        private void RalroNo_Closed(object sender, System.EventArgs e) => Exit();
        
        private void frmRalroNo_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Only Escape is passed to the browser, and the key counts as handled only when
            // EscapeProcess returns true. Every other key is left unhandled.
            bool handled = false;
            if (e.KeyCode == Keys.Escape)
            {
                handled = usrBrowserFile.EscapeProcess();
            }
            
            e.Handled = handled;
        }
        
        /// <summary>
        /// Shows the form's outer size in the status pane, for example "w: 800 h: 600".
        /// </summary>
        private void frmRalroNo_Resize(object sender, System.EventArgs e) => sbpBasicStatus.Text = "w: " + Width.ToString() + " h: " +  Height.ToString();
        
        private void pluginEditor_Click(object sender, SideBarClickEventArgs e)
        {   		// load editor plugin
            // Hosts an editor plugin in pnlMain. The plugin instance is itself the control and is
            // added only once, so repeated clicks reuse the same control. It is given the shared
            // state and initialized. On success, the rebar switches to the editor's toolbar and
            // the control is brought to the front.
            SideBarItem sbi = e.Item;
            RalroNoPluginStub stub = (RalroNoPluginStub)sbi.Tag;
            RalroNoControl ctl = (RalroNoControl)stub.PluginInst;
            
            // The Contains check stops a second click from adding the same control to pnlMain
            // again.
            if (!pnlMain.Controls.Contains(ctl))
            {
                pnlMain.Controls.Add(ctl);
            }
            
            // pass parameters
            IRalroNoPlugin plugin = (IRalroNoPlugin)stub.PluginInst;
            plugin.AllNamespaces = datNamespaces;
            plugin.CurrentNamespace = usrBrowserFile.CurrentNamespace;
            plugin.CurrentDBPF = usrBrowserFile.CurrentDBPF;
            // Editors receive basePath here, while tools receive the application base directory.
            plugin.BasePath = basePath;
            
            // in this case, we are guaranteed an editor plugin
            IRalroNoEditor editor = (IRalroNoEditor)stub.PluginInst;
            // Initialization runs on every click, not only the first. If it fails, the control
            // stays in pnlMain but is not brought forward.
            if (editor.InitEditor() == EditorInitState.Errored)
            {
                string error = "No extended error info.";
                Type ttype = stub.PluginInst.GetType();
                
                // Extended error text is read only from plugins that implement
                // IRalroNoErrorReporter; any failure reading LastException is ignored and the
                // default text is kept.
                if (ttype.GetInterface("IRalroNoErrorReporter", false) != null)
                {
                    try
                    {
                        IRalroNoErrorReporter reporter = (IRalroNoErrorReporter)stub.PluginInst;
                        error = reporter.LastException.Message;
                        error += "\n" + reporter.LastException.StackTrace;
                    }
                    catch {}
                }
                
                MessageBox.Show(this, "There was an error initializing the " + stub.PluginDesc.Name + " plugin.\nError information follows:\n\n" + error, "Error Initializing Plugin", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                // An editor without a toolbar leaves the current rebar bands in place.
                if (editor.EditorToolBar != null)
                {
                    RemoveRebars();
                    reBar.Bands.Add(editor.EditorToolBar);
                }
                
                // IndexOf finds the control added above, so these two lines set Dock to Fill on
                // ctl and bring it to the front.
                pnlMain.Controls[pnlMain.Controls.IndexOf(ctl)].Dock = DockStyle.Fill;
                pnlMain.Controls[pnlMain.Controls.IndexOf(ctl)].BringToFront();
            }
        }
        #endregion
        #endregion
    }
}
