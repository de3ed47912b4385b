namespace RalroNo.Apps
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.IO;
	using System.Windows.Forms;
	using System.Xml.Serialization;
	using RalroNo.DBPF;
	using RalroNo.Scripting;
	using RalroNo.Support;
	using RalroNo.Plugins;
	using RalroNo.Services;
	using RalroNo.Apps.Screens;
	using DraleRen;
	using DraleRen.Collections;
	using DraleRen.Forms;
	using DraleRen.Forms.SideBar;
	using Skybound.VisualStyles;

	public partial class frmRalroNo : System.Windows.Forms.Form, System.Windows.Forms.IMessageFilter
	{
		/// <summary>
		/// Most sizes, docking, shortcuts and visibility come from the resource file. Controls are
		/// added fill-first, so the toolbar, status bar and sidebar claim their edges before the
		/// main panel.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmRalroNo));
			DraleRen.Forms.SideBar.SideBarBand sideBarBand1 = new DraleRen.Forms.SideBar.SideBarBand();
			DraleRen.Forms.SideBar.SideBarItem sideBarItem1 = new DraleRen.Forms.SideBar.SideBarItem();
			DraleRen.Forms.SideBar.SideBarItem sideBarItem2 = new DraleRen.Forms.SideBar.SideBarItem();
			DraleRen.Forms.SideBar.SideBarItem sideBarItem3 = new DraleRen.Forms.SideBar.SideBarItem();
			DraleRen.Forms.SideBar.SideBarBand sideBarBand2 = new DraleRen.Forms.SideBar.SideBarBand();
			DraleRen.Forms.SideBar.SideBarItem sideBarItem4 = new DraleRen.Forms.SideBar.SideBarItem();
			DraleRen.Forms.SideBar.SideBarItem sideBarItem5 = new DraleRen.Forms.SideBar.SideBarItem();
			DraleRen.Forms.SideBar.SideBarItem sideBarItem6 = new DraleRen.Forms.SideBar.SideBarItem();
			DraleRen.Forms.SideBar.SideBarBand sideBarBand3 = new DraleRen.Forms.SideBar.SideBarBand();
			DraleRen.Forms.SideBar.SideBarBand sideBarBand4 = new DraleRen.Forms.SideBar.SideBarBand();
			DraleRen.Forms.SideBar.SideBarItem sideBarItem7 = new DraleRen.Forms.SideBar.SideBarItem();
			this.treeFileGroups = new System.Windows.Forms.TreeView();
			this.mnuFileGroups = new System.Windows.Forms.ContextMenu();
			this.mnuFileGroupConfig = new System.Windows.Forms.MenuItem();
			this.mnuFileGroupAdd = new System.Windows.Forms.MenuItem();
			this.mnuFileGroupRemove = new System.Windows.Forms.MenuItem();
			this.mnuFileGroupSep1 = new System.Windows.Forms.MenuItem();
			this.mnuFileGroupLoadGroup = new System.Windows.Forms.MenuItem();
			this.mnuFileGroupLoadNSpace = new System.Windows.Forms.MenuItem();
			this.mnuFileGroupSep2 = new System.Windows.Forms.MenuItem();
			this.mnuFileGroupLoad = new System.Windows.Forms.MenuItem();
			this.mnuFileGroupSep3 = new System.Windows.Forms.MenuItem();
			this.mnuFileGroupRefresh = new System.Windows.Forms.MenuItem();
			this.imgSmall = new System.Windows.Forms.ImageList(this.components);
			this.mnuBar = new System.Windows.Forms.MainMenu();
			this.mnuFile = new System.Windows.Forms.MenuItem();
			this.mnuFileOpen = new System.Windows.Forms.MenuItem();
			this.mnuFileOpenDBPF = new System.Windows.Forms.MenuItem();
			this.mnuFileOpenNamespace = new System.Windows.Forms.MenuItem();
			this.mnuFileOpenSep1 = new System.Windows.Forms.MenuItem();
			this.mnuFileOpenFile = new System.Windows.Forms.MenuItem();
			this.mnuFileSave = new System.Windows.Forms.MenuItem();
			this.mnuFileSaveDBPF = new System.Windows.Forms.MenuItem();
			this.mnuFileSaveDBPFAs = new System.Windows.Forms.MenuItem();
			this.mnuFileSaveSep1 = new System.Windows.Forms.MenuItem();
			this.mnuFileSaveNamespace = new System.Windows.Forms.MenuItem();
			this.mnuFileSaveSep2 = new System.Windows.Forms.MenuItem();
			this.mnuFileSaveFile = new System.Windows.Forms.MenuItem();
			this.mnuFileSaveFileAs = new System.Windows.Forms.MenuItem();
			this.menuItem16 = new System.Windows.Forms.MenuItem();
			this.mnuFileCloseCurrent = new System.Windows.Forms.MenuItem();
			this.mnuFileCloseAll = new System.Windows.Forms.MenuItem();
			this.mnuFileSep1 = new System.Windows.Forms.MenuItem();
			this.mnuFileImport = new System.Windows.Forms.MenuItem();
			this.mnuFileImportCfg = new System.Windows.Forms.MenuItem();
			this.mnuFileImportSep1 = new System.Windows.Forms.MenuItem();
			this.mnuFileExport = new System.Windows.Forms.MenuItem();
			this.mnuFileExportCfg = new System.Windows.Forms.MenuItem();
			this.mnuFileExportSep1 = new System.Windows.Forms.MenuItem();
			this.mnuFileSep2 = new System.Windows.Forms.MenuItem();
			this.mnuFileMarked = new System.Windows.Forms.MenuItem();
			this.mnuFileMarkedSaveAs = new System.Windows.Forms.MenuItem();
			this.mnuFileMarkedAppend = new System.Windows.Forms.MenuItem();
			this.mnuFileMarkedSep1 = new System.Windows.Forms.MenuItem();
			this.mnuFileMarkedExport = new System.Windows.Forms.MenuItem();
			this.mnuFileSep3 = new System.Windows.Forms.MenuItem();
			this.mnuFileDisconnect = new System.Windows.Forms.MenuItem();
			this.mnuFileDisconnectAll = new System.Windows.Forms.MenuItem();
			this.mnuFileSep4 = new System.Windows.Forms.MenuItem();
			this.mnuFileRecent = new System.Windows.Forms.MenuItem();
			this.mnuFileSep5 = new System.Windows.Forms.MenuItem();
			this.mnuFileExit = new System.Windows.Forms.MenuItem();
			this.mnuEdit = new System.Windows.Forms.MenuItem();
			this.mnuEditCopy = new System.Windows.Forms.MenuItem();
			this.mnuEditCut = new System.Windows.Forms.MenuItem();
			this.mnuEditPaste = new System.Windows.Forms.MenuItem();
			this.mnuEditSep1 = new System.Windows.Forms.MenuItem();
			this.mnuEditSelectAll = new System.Windows.Forms.MenuItem();
			this.mnuTools = new System.Windows.Forms.MenuItem();
			this.mnuToolsMerge = new System.Windows.Forms.MenuItem();
			this.mnuToolsSep1 = new System.Windows.Forms.MenuItem();
			this.mnuToolsConverter = new System.Windows.Forms.MenuItem();
			this.mnuToolsHasher = new System.Windows.Forms.MenuItem();
			this.mnuToolsIDGen = new System.Windows.Forms.MenuItem();
			this.mnuToolsSep2 = new System.Windows.Forms.MenuItem();
			this.mnuToolsPropMgr = new System.Windows.Forms.MenuItem();
			this.mnuToolsFileTypeMgr = new System.Windows.Forms.MenuItem();
			this.mnuToolsSep3 = new System.Windows.Forms.MenuItem();
			this.mnuToolsPropClip = new System.Windows.Forms.MenuItem();
			this.mnuToolsObjClip = new System.Windows.Forms.MenuItem();
			this.menuItem3 = new System.Windows.Forms.MenuItem();
			this.mnuToolsLayout = new System.Windows.Forms.MenuItem();
			this.mnuToolsLayoutVertical = new System.Windows.Forms.MenuItem();
			this.mnuToolsLayoutVerticalLeft = new System.Windows.Forms.MenuItem();
			this.mnuToolsLayoutVerticalRight = new System.Windows.Forms.MenuItem();
			this.mnuToolsLayoutHorizontal = new System.Windows.Forms.MenuItem();
			this.mnuToolsLayoutHorizontalBottom = new System.Windows.Forms.MenuItem();
			this.mnuToolsLayoutHorizontalTop = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.mnuToolsOptions = new System.Windows.Forms.MenuItem();
			this.mnuPlugins = new System.Windows.Forms.MenuItem();
			this.mnuPluginsManager = new System.Windows.Forms.MenuItem();
			this.mnuPluginsSep1 = new System.Windows.Forms.MenuItem();
			this.mnuPluginTools = new System.Windows.Forms.MenuItem();
			this.mnuPluginStandAlone = new System.Windows.Forms.MenuItem();
			this.mnuScripting = new System.Windows.Forms.MenuItem();
			this.mnuScriptingManager = new System.Windows.Forms.MenuItem();
			this.mnuScriptingSep1 = new System.Windows.Forms.MenuItem();
			this.mnuScriptingCreateNew = new System.Windows.Forms.MenuItem();
			this.mnuScriptingCreateNewCSharp = new System.Windows.Forms.MenuItem();
			this.mnuScriptingCreateNewVBasic = new System.Windows.Forms.MenuItem();
			this.mnuScriptingSep2 = new System.Windows.Forms.MenuItem();
			this.mnuScriptingAPI = new System.Windows.Forms.MenuItem();
			this.mnuHelp = new System.Windows.Forms.MenuItem();
			this.mnuHelpContents = new System.Windows.Forms.MenuItem();
			this.mnuHelpIndex = new System.Windows.Forms.MenuItem();
			this.mnuHelpSep1 = new System.Windows.Forms.MenuItem();
			this.mnuHelpAbout = new System.Windows.Forms.MenuItem();
			this.menuItem4 = new System.Windows.Forms.MenuItem();
			this.mnuHelpMemory = new System.Windows.Forms.MenuItem();
			this.mnuHelpMemoryCleanup = new System.Windows.Forms.MenuItem();
			this.mnuHelpMemoryView = new System.Windows.Forms.MenuItem();
			this.menuItem5 = new System.Windows.Forms.MenuItem();
			this.mnuHelpResources = new System.Windows.Forms.MenuItem();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.reBar = new DraleRen.Forms.ReBar();
			this.statusBar = new System.Windows.Forms.StatusBar();
			this.sbpBasicStatus = new System.Windows.Forms.StatusBarPanel();
			this.sbpStatus = new System.Windows.Forms.StatusBarPanel();
			this.sbpTrash = new System.Windows.Forms.StatusBarPanel();
			this.sbpClip = new System.Windows.Forms.StatusBarPanel();
			this.sbpProgress = new System.Windows.Forms.StatusBarPanel();
			this.sideBar = new DraleRen.Forms.SideBar.SideBar();
			this.spbMain = new DraleRen.Forms.SimpleProgressBar();
			this.mnuProgress = new System.Windows.Forms.ContextMenu();
			this.mnuProgressDetail = new System.Windows.Forms.MenuItem();
			this.mnuProgressOptions = new System.Windows.Forms.MenuItem();
			this.csplSidebar = new DraleRen.Forms.CollapsibleSplitter();
			this.pnlMain = new System.Windows.Forms.Panel();
			this.taskPanel = new RalroNo.Apps.Screens.TaskPanel();
			this.usrBrowserFile = new RalroNo.Apps.FileBrowser();
			this.usrEditorIndex = new RalroNo.Apps.IndexEditor();
			this.usrEditorDirectory = new RalroNo.Apps.DirectoryEditor();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.mnuTrash = new System.Windows.Forms.ContextMenu();
			this.mnuTrashView = new System.Windows.Forms.MenuItem();
			this.mnuTrashEmpty = new System.Windows.Forms.MenuItem();
			this.mnuTrashOptions = new System.Windows.Forms.MenuItem();
			this.mnuClip = new System.Windows.Forms.ContextMenu();
			this.mnuClipView = new System.Windows.Forms.MenuItem();
			this.mnuClipOptions = new System.Windows.Forms.MenuItem();
			this.visualStyleProvider = new Skybound.VisualStyles.VisualStyleProvider();
			this.mnuScriptingIDE = new System.Windows.Forms.MenuItem();
			((System.ComponentModel.ISupportInitialize)(this.sbpBasicStatus)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sbpStatus)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sbpTrash)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sbpClip)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sbpProgress)).BeginInit();
			this.sideBar.SuspendLayout();
			this.pnlMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// treeFileGroups
			// 
			this.treeFileGroups.AccessibleDescription = ((string)(resources.GetObject("treeFileGroups.AccessibleDescription")));
			this.treeFileGroups.AccessibleName = ((string)(resources.GetObject("treeFileGroups.AccessibleName")));
			this.treeFileGroups.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("treeFileGroups.Anchor")));
			this.treeFileGroups.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.treeFileGroups.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("treeFileGroups.BackgroundImage")));
			this.treeFileGroups.ContextMenu = this.mnuFileGroups;
			this.treeFileGroups.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("treeFileGroups.Dock")));
			this.treeFileGroups.Enabled = ((bool)(resources.GetObject("treeFileGroups.Enabled")));
			this.treeFileGroups.Font = ((System.Drawing.Font)(resources.GetObject("treeFileGroups.Font")));
			this.treeFileGroups.ImageIndex = ((int)(resources.GetObject("treeFileGroups.ImageIndex")));
			this.treeFileGroups.ImageList = this.imgSmall;
			this.treeFileGroups.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("treeFileGroups.ImeMode")));
			this.treeFileGroups.Indent = ((int)(resources.GetObject("treeFileGroups.Indent")));
			this.treeFileGroups.ItemHeight = ((int)(resources.GetObject("treeFileGroups.ItemHeight")));
			this.treeFileGroups.Location = ((System.Drawing.Point)(resources.GetObject("treeFileGroups.Location")));
			this.treeFileGroups.Name = "treeFileGroups";
			this.treeFileGroups.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("treeFileGroups.RightToLeft")));
			this.treeFileGroups.SelectedImageIndex = ((int)(resources.GetObject("treeFileGroups.SelectedImageIndex")));
			this.treeFileGroups.Size = ((System.Drawing.Size)(resources.GetObject("treeFileGroups.Size")));
			this.treeFileGroups.TabIndex = ((int)(resources.GetObject("treeFileGroups.TabIndex")));
			this.treeFileGroups.Text = resources.GetString("treeFileGroups.Text");
			this.toolTip.SetToolTip(this.treeFileGroups, resources.GetString("treeFileGroups.ToolTip"));
			this.treeFileGroups.Visible = ((bool)(resources.GetObject("treeFileGroups.Visible")));
			this.treeFileGroups.DoubleClick += new System.EventHandler(this.treeFileGroups_DoubleClick);
			// 
			// mnuFileGroups
			// 
			this.mnuFileGroups.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						   this.mnuFileGroupConfig,
																						   this.mnuFileGroupAdd,
																						   this.mnuFileGroupRemove,
																						   this.mnuFileGroupSep1,
																						   this.mnuFileGroupLoadGroup,
																						   this.mnuFileGroupLoadNSpace,
																						   this.mnuFileGroupSep2,
																						   this.mnuFileGroupLoad,
																						   this.mnuFileGroupSep3,
																						   this.mnuFileGroupRefresh});
			this.mnuFileGroups.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mnuFileGroups.RightToLeft")));
			this.mnuFileGroups.Popup += new System.EventHandler(this.mnuFileGroups_Popup);
			// 
			// mnuFileGroupConfig
			// 
			this.mnuFileGroupConfig.Enabled = ((bool)(resources.GetObject("mnuFileGroupConfig.Enabled")));
			this.mnuFileGroupConfig.Index = 0;
			this.mnuFileGroupConfig.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuFileGroupConfig.Shortcut")));
			this.mnuFileGroupConfig.ShowShortcut = ((bool)(resources.GetObject("mnuFileGroupConfig.ShowShortcut")));
			this.mnuFileGroupConfig.Text = resources.GetString("mnuFileGroupConfig.Text");
			this.mnuFileGroupConfig.Visible = ((bool)(resources.GetObject("mnuFileGroupConfig.Visible")));
			// 
			// mnuFileGroupAdd
			// 
			this.mnuFileGroupAdd.Enabled = ((bool)(resources.GetObject("mnuFileGroupAdd.Enabled")));
			this.mnuFileGroupAdd.Index = 1;
			this.mnuFileGroupAdd.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuFileGroupAdd.Shortcut")));
			this.mnuFileGroupAdd.ShowShortcut = ((bool)(resources.GetObject("mnuFileGroupAdd.ShowShortcut")));
			this.mnuFileGroupAdd.Text = resources.GetString("mnuFileGroupAdd.Text");
			this.mnuFileGroupAdd.Visible = ((bool)(resources.GetObject("mnuFileGroupAdd.Visible")));
			this.mnuFileGroupAdd.Click += new System.EventHandler(this.mnuFileGroupAdd_Click);
			// 
			// mnuFileGroupRemove
			// 
			this.mnuFileGroupRemove.Enabled = ((bool)(resources.GetObject("mnuFileGroupRemove.Enabled")));
			this.mnuFileGroupRemove.Index = 2;
			this.mnuFileGroupRemove.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuFileGroupRemove.Shortcut")));
			this.mnuFileGroupRemove.ShowShortcut = ((bool)(resources.GetObject("mnuFileGroupRemove.ShowShortcut")));
			this.mnuFileGroupRemove.Text = resources.GetString("mnuFileGroupRemove.Text");
			this.mnuFileGroupRemove.Visible = ((bool)(resources.GetObject("mnuFileGroupRemove.Visible")));
			this.mnuFileGroupRemove.Click += new System.EventHandler(this.mnuFileGroupRemove_Click);
			// 
			// mnuFileGroupSep1
			// 
			this.mnuFileGroupSep1.Enabled = ((bool)(resources.GetObject("mnuFileGroupSep1.Enabled")));
			this.mnuFileGroupSep1.Index = 3;
			this.mnuFileGroupSep1.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuFileGroupSep1.Shortcut")));
			this.mnuFileGroupSep1.ShowShortcut = ((bool)(resources.GetObject("mnuFileGroupSep1.ShowShortcut")));
			this.mnuFileGroupSep1.Text = resources.GetString("mnuFileGroupSep1.Text");
			this.mnuFileGroupSep1.Visible = ((bool)(resources.GetObject("mnuFileGroupSep1.Visible")));
			// 
			// mnuFileGroupLoadGroup
			// 
			this.mnuFileGroupLoadGroup.Enabled = ((bool)(resources.GetObject("mnuFileGroupLoadGroup.Enabled")));
			this.mnuFileGroupLoadGroup.Index = 4;
			this.mnuFileGroupLoadGroup.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuFileGroupLoadGroup.Shortcut")));
			this.mnuFileGroupLoadGroup.ShowShortcut = ((bool)(resources.GetObject("mnuFileGroupLoadGroup.ShowShortcut")));
			this.mnuFileGroupLoadGroup.Text = resources.GetString("mnuFileGroupLoadGroup.Text");
			this.mnuFileGroupLoadGroup.Visible = ((bool)(resources.GetObject("mnuFileGroupLoadGroup.Visible")));
			this.mnuFileGroupLoadGroup.Click += new System.EventHandler(this.mnuFileGroupLoadGroup_Click);
			// 
			// mnuFileGroupLoadNSpace
			// 
			this.mnuFileGroupLoadNSpace.Enabled = ((bool)(resources.GetObject("mnuFileGroupLoadNSpace.Enabled")));
			this.mnuFileGroupLoadNSpace.Index = 5;
			this.mnuFileGroupLoadNSpace.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuFileGroupLoadNSpace.Shortcut")));
			this.mnuFileGroupLoadNSpace.ShowShortcut = ((bool)(resources.GetObject("mnuFileGroupLoadNSpace.ShowShortcut")));
			this.mnuFileGroupLoadNSpace.Text = resources.GetString("mnuFileGroupLoadNSpace.Text");
			this.mnuFileGroupLoadNSpace.Visible = ((bool)(resources.GetObject("mnuFileGroupLoadNSpace.Visible")));
			// 
			// mnuFileGroupSep2
			// 
			this.mnuFileGroupSep2.Enabled = ((bool)(resources.GetObject("mnuFileGroupSep2.Enabled")));
			this.mnuFileGroupSep2.Index = 6;
			this.mnuFileGroupSep2.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuFileGroupSep2.Shortcut")));
			this.mnuFileGroupSep2.ShowShortcut = ((bool)(resources.GetObject("mnuFileGroupSep2.ShowShortcut")));
			this.mnuFileGroupSep2.Text = resources.GetString("mnuFileGroupSep2.Text");
			this.mnuFileGroupSep2.Visible = ((bool)(resources.GetObject("mnuFileGroupSep2.Visible")));
			// 
			// mnuFileGroupLoad
			// 
			this.mnuFileGroupLoad.Enabled = ((bool)(resources.GetObject("mnuFileGroupLoad.Enabled")));
			this.mnuFileGroupLoad.Index = 7;
			this.mnuFileGroupLoad.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuFileGroupLoad.Shortcut")));
			this.mnuFileGroupLoad.ShowShortcut = ((bool)(resources.GetObject("mnuFileGroupLoad.ShowShortcut")));
			this.mnuFileGroupLoad.Text = resources.GetString("mnuFileGroupLoad.Text");
			this.mnuFileGroupLoad.Visible = ((bool)(resources.GetObject("mnuFileGroupLoad.Visible")));
			this.mnuFileGroupLoad.Click += new System.EventHandler(this.mnuFileGroupLoad_Click);
			// 
			// mnuFileGroupSep3
			// 
			this.mnuFileGroupSep3.Enabled = ((bool)(resources.GetObject("mnuFileGroupSep3.Enabled")));
			this.mnuFileGroupSep3.Index = 8;
			this.mnuFileGroupSep3.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuFileGroupSep3.Shortcut")));
			this.mnuFileGroupSep3.ShowShortcut = ((bool)(resources.GetObject("mnuFileGroupSep3.ShowShortcut")));
			this.mnuFileGroupSep3.Text = resources.GetString("mnuFileGroupSep3.Text");
			this.mnuFileGroupSep3.Visible = ((bool)(resources.GetObject("mnuFileGroupSep3.Visible")));
			// 
			// mnuFileGroupRefresh
			// 
			this.mnuFileGroupRefresh.Enabled = ((bool)(resources.GetObject("mnuFileGroupRefresh.Enabled")));
			this.mnuFileGroupRefresh.Index = 9;
			this.mnuFileGroupRefresh.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuFileGroupRefresh.Shortcut")));
			this.mnuFileGroupRefresh.ShowShortcut = ((bool)(resources.GetObject("mnuFileGroupRefresh.ShowShortcut")));
			this.mnuFileGroupRefresh.Text = resources.GetString("mnuFileGroupRefresh.Text");
			this.mnuFileGroupRefresh.Visible = ((bool)(resources.GetObject("mnuFileGroupRefresh.Visible")));
			// 
			// imgSmall
			// 
			this.imgSmall.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.imgSmall.ImageSize = ((System.Drawing.Size)(resources.GetObject("imgSmall.ImageSize")));
			this.imgSmall.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgSmall.ImageStream")));
			this.imgSmall.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// mnuBar
			// 
			this.mnuBar.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																				   this.mnuFile,
																				   this.mnuEdit,
																				   this.mnuTools,
																				   this.mnuPlugins,
																				   this.mnuScripting,
																				   this.mnuHelp});
			this.mnuBar.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mnuBar.RightToLeft")));
			// 
			// mnuFile
			// 
			this.mnuFile.Enabled = ((bool)(resources.GetObject("mnuFile.Enabled")));
			this.mnuFile.Index = 0;
			this.mnuFile.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					this.mnuFileOpen,
																					this.mnuFileSave,
																					this.menuItem16,
																					this.mnuFileSep1,
																					this.mnuFileImport,
																					this.mnuFileExport,
																					this.mnuFileSep2,
																					this.mnuFileMarked,
																					this.mnuFileSep3,
																					this.mnuFileDisconnect,
																					this.mnuFileDisconnectAll,
																					this.mnuFileSep4,
																					this.mnuFileRecent,
																					this.mnuFileSep5,
																					this.mnuFileExit});
			this.mnuFile.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuFile.Shortcut")));
			this.mnuFile.ShowShortcut = ((bool)(resources.GetObject("mnuFile.ShowShortcut")));
			this.mnuFile.Text = resources.GetString("mnuFile.Text");
			this.mnuFile.Visible = ((bool)(resources.GetObject("mnuFile.Visible")));
			// 
			// mnuFileOpen
			// 
			this.mnuFileOpen.Enabled = ((bool)(resources.GetObject("mnuFileOpen.Enabled")));
			this.mnuFileOpen.Index = 0;
			this.mnuFileOpen.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						this.mnuFileOpenDBPF,
																						this.mnuFileOpenNamespace,
																						this.mnuFileOpenSep1,
																						this.mnuFileOpenFile});
			this.mnuFileOpen.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuFileOpen.Shortcut")));
			this.mnuFileOpen.ShowShortcut = ((bool)(resources.GetObject("mnuFileOpen.ShowShortcut")));
			this.mnuFileOpen.Text = resources.GetString("mnuFileOpen.Text");
			this.mnuFileOpen.Visible = ((bool)(resources.GetObject("mnuFileOpen.Visible")));
			// 
			// mnuFileOpenDBPF
			// 
			this.mnuFileOpenDBPF.Enabled = ((bool)(resources.GetObject("mnuFileOpenDBPF.Enabled")));
			this.mnuFileOpenDBPF.Index = 0;
			this.mnuFileOpenDBPF.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuFileOpenDBPF.Shortcut")));
			this.mnuFileOpenDBPF.ShowShortcut = ((bool)(resources.GetObject("mnuFileOpenDBPF.ShowShortcut")));
			this.mnuFileOpenDBPF.Text = resources.GetString("mnuFileOpenDBPF.Text");
			this.mnuFileOpenDBPF.Visible = ((bool)(resources.GetObject("mnuFileOpenDBPF.Visible")));
			this.mnuFileOpenDBPF.Click += new System.EventHandler(this.mnuFileOpenDBPF_Click);
			// 
			// mnuFileOpenNamespace
			// 
			this.mnuFileOpenNamespace.Enabled = ((bool)(resources.GetObject("mnuFileOpenNamespace.Enabled")));
			this.mnuFileOpenNamespace.Index = 1;
			this.mnuFileOpenNamespace.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuFileOpenNamespace.Shortcut")));
			this.mnuFileOpenNamespace.ShowShortcut = ((bool)(resources.GetObject("mnuFileOpenNamespace.ShowShortcut")));
			this.mnuFileOpenNamespace.Text = resources.GetString("mnuFileOpenNamespace.Text");
			this.mnuFileOpenNamespace.Visible = ((bool)(resources.GetObject("mnuFileOpenNamespace.Visible")));
			this.mnuFileOpenNamespace.Click += new System.EventHandler(this.mnuFileOpenNamespace_Click);
			// 
			// mnuFileOpenSep1
			// 
			this.mnuFileOpenSep1.Enabled = ((bool)(resources.GetObject("mnuFileOpenSep1.Enabled")));
			this.mnuFileOpenSep1.Index = 2;
			this.mnuFileOpenSep1.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuFileOpenSep1.Shortcut")));
			this.mnuFileOpenSep1.ShowShortcut = ((bool)(resources.GetObject("mnuFileOpenSep1.ShowShortcut")));
			this.mnuFileOpenSep1.Text = resources.GetString("mnuFileOpenSep1.Text");
			this.mnuFileOpenSep1.Visible = ((bool)(resources.GetObject("mnuFileOpenSep1.Visible")));
			// 
			// mnuFileOpenFile
			// 
			this.mnuFileOpenFile.Enabled = ((bool)(resources.GetObject("mnuFileOpenFile.Enabled")));
			this.mnuFileOpenFile.Index = 3;
			this.mnuFileOpenFile.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuFileOpenFile.Shortcut")));
			this.mnuFileOpenFile.ShowShortcut = ((bool)(resources.GetObject("mnuFileOpenFile.ShowShortcut")));
			this.mnuFileOpenFile.Text = resources.GetString("mnuFileOpenFile.Text");
			this.mnuFileOpenFile.Visible = ((bool)(resources.GetObject("mnuFileOpenFile.Visible")));
			// 
			// mnuFileSave
			// 
			this.mnuFileSave.Enabled = ((bool)(resources.GetObject("mnuFileSave.Enabled")));
			this.mnuFileSave.Index = 1;
			this.mnuFileSave.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						this.mnuFileSaveDBPF,
																						this.mnuFileSaveDBPFAs,
																						this.mnuFileSaveSep1,
																						this.mnuFileSaveNamespace,
																						this.mnuFileSaveSep2,
																						this.mnuFileSaveFile,
																						this.mnuFileSaveFileAs});
			this.mnuFileSave.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuFileSave.Shortcut")));
			this.mnuFileSave.ShowShortcut = ((bool)(resources.GetObject("mnuFileSave.ShowShortcut")));
			this.mnuFileSave.Text = resources.GetString("mnuFileSave.Text");
			this.mnuFileSave.Visible = ((bool)(resources.GetObject("mnuFileSave.Visible")));
			// 
			// mnuFileSaveDBPF
			// 
			this.mnuFileSaveDBPF.Enabled = ((bool)(resources.GetObject("mnuFileSaveDBPF.Enabled")));
			this.mnuFileSaveDBPF.Index = 0;
			this.mnuFileSaveDBPF.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuFileSaveDBPF.Shortcut")));
			this.mnuFileSaveDBPF.ShowShortcut = ((bool)(resources.GetObject("mnuFileSaveDBPF.ShowShortcut")));
			this.mnuFileSaveDBPF.Text = resources.GetString("mnuFileSaveDBPF.Text");
			this.mnuFileSaveDBPF.Visible = ((bool)(resources.GetObject("mnuFileSaveDBPF.Visible")));
			this.mnuFileSaveDBPF.Click += new System.EventHandler(this.mnuFileSaveDBPF_Click);
			// 
			// mnuFileSaveDBPFAs
			// 
			this.mnuFileSaveDBPFAs.Enabled = ((bool)(resources.GetObject("mnuFileSaveDBPFAs.Enabled")));
			this.mnuFileSaveDBPFAs.Index = 1;
			this.mnuFileSaveDBPFAs.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuFileSaveDBPFAs.Shortcut")));
			this.mnuFileSaveDBPFAs.ShowShortcut = ((bool)(resources.GetObject("mnuFileSaveDBPFAs.ShowShortcut")));
			this.mnuFileSaveDBPFAs.Text = resources.GetString("mnuFileSaveDBPFAs.Text");
			this.mnuFileSaveDBPFAs.Visible = ((bool)(resources.GetObject("mnuFileSaveDBPFAs.Visible")));
			this.mnuFileSaveDBPFAs.Click += new System.EventHandler(this.mnuFileSaveDBPFAs_Click);
			// 
			// mnuFileSaveSep1
			// 
			this.mnuFileSaveSep1.Enabled = ((bool)(resources.GetObject("mnuFileSaveSep1.Enabled")));
			this.mnuFileSaveSep1.Index = 2;
			this.mnuFileSaveSep1.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuFileSaveSep1.Shortcut")));
			this.mnuFileSaveSep1.ShowShortcut = ((bool)(resources.GetObject("mnuFileSaveSep1.ShowShortcut")));
			this.mnuFileSaveSep1.Text = resources.GetString("mnuFileSaveSep1.Text");
			this.mnuFileSaveSep1.Visible = ((bool)(resources.GetObject("mnuFileSaveSep1.Visible")));
			// 
			// mnuFileSaveNamespace
			// 
			this.mnuFileSaveNamespace.Enabled = ((bool)(resources.GetObject("mnuFileSaveNamespace.Enabled")));
			this.mnuFileSaveNamespace.Index = 3;
			this.mnuFileSaveNamespace.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuFileSaveNamespace.Shortcut")));
			this.mnuFileSaveNamespace.ShowShortcut = ((bool)(resources.GetObject("mnuFileSaveNamespace.ShowShortcut")));
			this.mnuFileSaveNamespace.Text = resources.GetString("mnuFileSaveNamespace.Text");
			this.mnuFileSaveNamespace.Visible = ((bool)(resources.GetObject("mnuFileSaveNamespace.Visible")));
			this.mnuFileSaveNamespace.Click += new System.EventHandler(this.mnuFileSaveNamespace_Click);
			// 
			// mnuFileSaveSep2
			// 
			this.mnuFileSaveSep2.Enabled = ((bool)(resources.GetObject("mnuFileSaveSep2.Enabled")));
			this.mnuFileSaveSep2.Index = 4;
			this.mnuFileSaveSep2.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuFileSaveSep2.Shortcut")));
			this.mnuFileSaveSep2.ShowShortcut = ((bool)(resources.GetObject("mnuFileSaveSep2.ShowShortcut")));
			this.mnuFileSaveSep2.Text = resources.GetString("mnuFileSaveSep2.Text");
			this.mnuFileSaveSep2.Visible = ((bool)(resources.GetObject("mnuFileSaveSep2.Visible")));
			// 
			// mnuFileSaveFile
			// 
			this.mnuFileSaveFile.Enabled = ((bool)(resources.GetObject("mnuFileSaveFile.Enabled")));
			this.mnuFileSaveFile.Index = 5;
			this.mnuFileSaveFile.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuFileSaveFile.Shortcut")));
			this.mnuFileSaveFile.ShowShortcut = ((bool)(resources.GetObject("mnuFileSaveFile.ShowShortcut")));
			this.mnuFileSaveFile.Text = resources.GetString("mnuFileSaveFile.Text");
			this.mnuFileSaveFile.Visible = ((bool)(resources.GetObject("mnuFileSaveFile.Visible")));
			this.mnuFileSaveFile.Click += new System.EventHandler(this.mnuFileSaveFile_Click);
			// 
			// mnuFileSaveFileAs
			// 
			this.mnuFileSaveFileAs.Enabled = ((bool)(resources.GetObject("mnuFileSaveFileAs.Enabled")));
			this.mnuFileSaveFileAs.Index = 6;
			this.mnuFileSaveFileAs.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuFileSaveFileAs.Shortcut")));
			this.mnuFileSaveFileAs.ShowShortcut = ((bool)(resources.GetObject("mnuFileSaveFileAs.ShowShortcut")));
			this.mnuFileSaveFileAs.Text = resources.GetString("mnuFileSaveFileAs.Text");
			this.mnuFileSaveFileAs.Visible = ((bool)(resources.GetObject("mnuFileSaveFileAs.Visible")));
			this.mnuFileSaveFileAs.Click += new System.EventHandler(this.mnuFileSaveFileAs_Click);
			// 
			// menuItem16
			// 
			this.menuItem16.Enabled = ((bool)(resources.GetObject("menuItem16.Enabled")));
			this.menuItem16.Index = 2;
			this.menuItem16.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					   this.mnuFileCloseCurrent,
																					   this.mnuFileCloseAll});
			this.menuItem16.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem16.Shortcut")));
			this.menuItem16.ShowShortcut = ((bool)(resources.GetObject("menuItem16.ShowShortcut")));
			this.menuItem16.Text = resources.GetString("menuItem16.Text");
			this.menuItem16.Visible = ((bool)(resources.GetObject("menuItem16.Visible")));
			// 
			// mnuFileCloseCurrent
			// 
			this.mnuFileCloseCurrent.Enabled = ((bool)(resources.GetObject("mnuFileCloseCurrent.Enabled")));
			this.mnuFileCloseCurrent.Index = 0;
			this.mnuFileCloseCurrent.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuFileCloseCurrent.Shortcut")));
			this.mnuFileCloseCurrent.ShowShortcut = ((bool)(resources.GetObject("mnuFileCloseCurrent.ShowShortcut")));
			this.mnuFileCloseCurrent.Text = resources.GetString("mnuFileCloseCurrent.Text");
			this.mnuFileCloseCurrent.Visible = ((bool)(resources.GetObject("mnuFileCloseCurrent.Visible")));
			this.mnuFileCloseCurrent.Click += new System.EventHandler(this.mnuFileCloseCurrent_Click);
			// 
			// mnuFileCloseAll
			// 
			this.mnuFileCloseAll.Enabled = ((bool)(resources.GetObject("mnuFileCloseAll.Enabled")));
			this.mnuFileCloseAll.Index = 1;
			this.mnuFileCloseAll.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuFileCloseAll.Shortcut")));
			this.mnuFileCloseAll.ShowShortcut = ((bool)(resources.GetObject("mnuFileCloseAll.ShowShortcut")));
			this.mnuFileCloseAll.Text = resources.GetString("mnuFileCloseAll.Text");
			this.mnuFileCloseAll.Visible = ((bool)(resources.GetObject("mnuFileCloseAll.Visible")));
			this.mnuFileCloseAll.Click += new System.EventHandler(this.mnuFileCloseAll_Click);
			// 
			// mnuFileSep1
			// 
			this.mnuFileSep1.Enabled = ((bool)(resources.GetObject("mnuFileSep1.Enabled")));
			this.mnuFileSep1.Index = 3;
			this.mnuFileSep1.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuFileSep1.Shortcut")));
			this.mnuFileSep1.ShowShortcut = ((bool)(resources.GetObject("mnuFileSep1.ShowShortcut")));
			this.mnuFileSep1.Text = resources.GetString("mnuFileSep1.Text");
			this.mnuFileSep1.Visible = ((bool)(resources.GetObject("mnuFileSep1.Visible")));
			// 
			// mnuFileImport
			// 
			this.mnuFileImport.Enabled = ((bool)(resources.GetObject("mnuFileImport.Enabled")));
			this.mnuFileImport.Index = 4;
			this.mnuFileImport.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						  this.mnuFileImportCfg,
																						  this.mnuFileImportSep1});
			this.mnuFileImport.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuFileImport.Shortcut")));
			this.mnuFileImport.ShowShortcut = ((bool)(resources.GetObject("mnuFileImport.ShowShortcut")));
			this.mnuFileImport.Text = resources.GetString("mnuFileImport.Text");
			this.mnuFileImport.Visible = ((bool)(resources.GetObject("mnuFileImport.Visible")));
			// 
			// mnuFileImportCfg
			// 
			this.mnuFileImportCfg.Enabled = ((bool)(resources.GetObject("mnuFileImportCfg.Enabled")));
			this.mnuFileImportCfg.Index = 0;
			this.mnuFileImportCfg.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuFileImportCfg.Shortcut")));
			this.mnuFileImportCfg.ShowShortcut = ((bool)(resources.GetObject("mnuFileImportCfg.ShowShortcut")));
			this.mnuFileImportCfg.Text = resources.GetString("mnuFileImportCfg.Text");
			this.mnuFileImportCfg.Visible = ((bool)(resources.GetObject("mnuFileImportCfg.Visible")));
			// 
			// mnuFileImportSep1
			// 
			this.mnuFileImportSep1.Enabled = ((bool)(resources.GetObject("mnuFileImportSep1.Enabled")));
			this.mnuFileImportSep1.Index = 1;
			this.mnuFileImportSep1.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuFileImportSep1.Shortcut")));
			this.mnuFileImportSep1.ShowShortcut = ((bool)(resources.GetObject("mnuFileImportSep1.ShowShortcut")));
			this.mnuFileImportSep1.Text = resources.GetString("mnuFileImportSep1.Text");
			this.mnuFileImportSep1.Visible = ((bool)(resources.GetObject("mnuFileImportSep1.Visible")));
			// 
			// mnuFileExport
			// 
			this.mnuFileExport.Enabled = ((bool)(resources.GetObject("mnuFileExport.Enabled")));
			this.mnuFileExport.Index = 5;
			this.mnuFileExport.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						  this.mnuFileExportCfg,
																						  this.mnuFileExportSep1});
			this.mnuFileExport.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuFileExport.Shortcut")));
			this.mnuFileExport.ShowShortcut = ((bool)(resources.GetObject("mnuFileExport.ShowShortcut")));
			this.mnuFileExport.Text = resources.GetString("mnuFileExport.Text");
			this.mnuFileExport.Visible = ((bool)(resources.GetObject("mnuFileExport.Visible")));
			// 
			// mnuFileExportCfg
			// 
			this.mnuFileExportCfg.Enabled = ((bool)(resources.GetObject("mnuFileExportCfg.Enabled")));
			this.mnuFileExportCfg.Index = 0;
			this.mnuFileExportCfg.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuFileExportCfg.Shortcut")));
			this.mnuFileExportCfg.ShowShortcut = ((bool)(resources.GetObject("mnuFileExportCfg.ShowShortcut")));
			this.mnuFileExportCfg.Text = resources.GetString("mnuFileExportCfg.Text");
			this.mnuFileExportCfg.Visible = ((bool)(resources.GetObject("mnuFileExportCfg.Visible")));
			// 
			// mnuFileExportSep1
			// 
			this.mnuFileExportSep1.Enabled = ((bool)(resources.GetObject("mnuFileExportSep1.Enabled")));
			this.mnuFileExportSep1.Index = 1;
			this.mnuFileExportSep1.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuFileExportSep1.Shortcut")));
			this.mnuFileExportSep1.ShowShortcut = ((bool)(resources.GetObject("mnuFileExportSep1.ShowShortcut")));
			this.mnuFileExportSep1.Text = resources.GetString("mnuFileExportSep1.Text");
			this.mnuFileExportSep1.Visible = ((bool)(resources.GetObject("mnuFileExportSep1.Visible")));
			// 
			// mnuFileSep2
			// 
			this.mnuFileSep2.Enabled = ((bool)(resources.GetObject("mnuFileSep2.Enabled")));
			this.mnuFileSep2.Index = 6;
			this.mnuFileSep2.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuFileSep2.Shortcut")));
			this.mnuFileSep2.ShowShortcut = ((bool)(resources.GetObject("mnuFileSep2.ShowShortcut")));
			this.mnuFileSep2.Text = resources.GetString("mnuFileSep2.Text");
			this.mnuFileSep2.Visible = ((bool)(resources.GetObject("mnuFileSep2.Visible")));
			// 
			// mnuFileMarked
			// 
			this.mnuFileMarked.Enabled = ((bool)(resources.GetObject("mnuFileMarked.Enabled")));
			this.mnuFileMarked.Index = 7;
			this.mnuFileMarked.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						   this.mnuFileMarkedSaveAs,
																						   this.mnuFileMarkedAppend,
																						   this.mnuFileMarkedSep1,
																						   this.mnuFileMarkedExport});
			this.mnuFileMarked.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuFileMarked.Shortcut")));
			this.mnuFileMarked.ShowShortcut = ((bool)(resources.GetObject("mnuFileMarked.ShowShortcut")));
			this.mnuFileMarked.Text = resources.GetString("mnuFileMarked.Text");
			this.mnuFileMarked.Visible = ((bool)(resources.GetObject("mnuFileMarked.Visible")));
			// 
			// mnuFileMarkedSaveAs
			// 
			this.mnuFileMarkedSaveAs.Enabled = ((bool)(resources.GetObject("mnuFileMarkedSaveAs.Enabled")));
			this.mnuFileMarkedSaveAs.Index = 0;
			this.mnuFileMarkedSaveAs.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuFileMarkedSaveAs.Shortcut")));
			this.mnuFileMarkedSaveAs.ShowShortcut = ((bool)(resources.GetObject("mnuFileMarkedSaveAs.ShowShortcut")));
			this.mnuFileMarkedSaveAs.Text = resources.GetString("mnuFileMarkedSaveAs.Text");
			this.mnuFileMarkedSaveAs.Visible = ((bool)(resources.GetObject("mnuFileMarkedSaveAs.Visible")));
			this.mnuFileMarkedSaveAs.Click += new System.EventHandler(this.mnuFileMarkedSaveAs_Click);
			// 
			// mnuFileMarkedAppend
			// 
			this.mnuFileMarkedAppend.Enabled = ((bool)(resources.GetObject("mnuFileMarkedAppend.Enabled")));
			this.mnuFileMarkedAppend.Index = 1;
			this.mnuFileMarkedAppend.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuFileMarkedAppend.Shortcut")));
			this.mnuFileMarkedAppend.ShowShortcut = ((bool)(resources.GetObject("mnuFileMarkedAppend.ShowShortcut")));
			this.mnuFileMarkedAppend.Text = resources.GetString("mnuFileMarkedAppend.Text");
			this.mnuFileMarkedAppend.Visible = ((bool)(resources.GetObject("mnuFileMarkedAppend.Visible")));
			this.mnuFileMarkedAppend.Click += new System.EventHandler(this.mnuFileMarkedAppend_Click);
			// 
			// mnuFileMarkedSep1
			// 
			this.mnuFileMarkedSep1.Enabled = ((bool)(resources.GetObject("mnuFileMarkedSep1.Enabled")));
			this.mnuFileMarkedSep1.Index = 2;
			this.mnuFileMarkedSep1.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuFileMarkedSep1.Shortcut")));
			this.mnuFileMarkedSep1.ShowShortcut = ((bool)(resources.GetObject("mnuFileMarkedSep1.ShowShortcut")));
			this.mnuFileMarkedSep1.Text = resources.GetString("mnuFileMarkedSep1.Text");
			this.mnuFileMarkedSep1.Visible = ((bool)(resources.GetObject("mnuFileMarkedSep1.Visible")));
			// 
			// mnuFileMarkedExport
			// 
			this.mnuFileMarkedExport.Enabled = ((bool)(resources.GetObject("mnuFileMarkedExport.Enabled")));
			this.mnuFileMarkedExport.Index = 3;
			this.mnuFileMarkedExport.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuFileMarkedExport.Shortcut")));
			this.mnuFileMarkedExport.ShowShortcut = ((bool)(resources.GetObject("mnuFileMarkedExport.ShowShortcut")));
			this.mnuFileMarkedExport.Text = resources.GetString("mnuFileMarkedExport.Text");
			this.mnuFileMarkedExport.Visible = ((bool)(resources.GetObject("mnuFileMarkedExport.Visible")));
			// 
			// mnuFileSep3
			// 
			this.mnuFileSep3.Enabled = ((bool)(resources.GetObject("mnuFileSep3.Enabled")));
			this.mnuFileSep3.Index = 8;
			this.mnuFileSep3.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuFileSep3.Shortcut")));
			this.mnuFileSep3.ShowShortcut = ((bool)(resources.GetObject("mnuFileSep3.ShowShortcut")));
			this.mnuFileSep3.Text = resources.GetString("mnuFileSep3.Text");
			this.mnuFileSep3.Visible = ((bool)(resources.GetObject("mnuFileSep3.Visible")));
			// 
			// mnuFileDisconnect
			// 
			this.mnuFileDisconnect.Enabled = ((bool)(resources.GetObject("mnuFileDisconnect.Enabled")));
			this.mnuFileDisconnect.Index = 9;
			this.mnuFileDisconnect.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuFileDisconnect.Shortcut")));
			this.mnuFileDisconnect.ShowShortcut = ((bool)(resources.GetObject("mnuFileDisconnect.ShowShortcut")));
			this.mnuFileDisconnect.Text = resources.GetString("mnuFileDisconnect.Text");
			this.mnuFileDisconnect.Visible = ((bool)(resources.GetObject("mnuFileDisconnect.Visible")));
			this.mnuFileDisconnect.Click += new System.EventHandler(this.mnuFileDisconnect_Click);
			// 
			// mnuFileDisconnectAll
			// 
			this.mnuFileDisconnectAll.Enabled = ((bool)(resources.GetObject("mnuFileDisconnectAll.Enabled")));
			this.mnuFileDisconnectAll.Index = 10;
			this.mnuFileDisconnectAll.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuFileDisconnectAll.Shortcut")));
			this.mnuFileDisconnectAll.ShowShortcut = ((bool)(resources.GetObject("mnuFileDisconnectAll.ShowShortcut")));
			this.mnuFileDisconnectAll.Text = resources.GetString("mnuFileDisconnectAll.Text");
			this.mnuFileDisconnectAll.Visible = ((bool)(resources.GetObject("mnuFileDisconnectAll.Visible")));
			this.mnuFileDisconnectAll.Click += new System.EventHandler(this.mnuFileDisconnectAll_Click);
			// 
			// mnuFileSep4
			// 
			this.mnuFileSep4.Enabled = ((bool)(resources.GetObject("mnuFileSep4.Enabled")));
			this.mnuFileSep4.Index = 11;
			this.mnuFileSep4.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuFileSep4.Shortcut")));
			this.mnuFileSep4.ShowShortcut = ((bool)(resources.GetObject("mnuFileSep4.ShowShortcut")));
			this.mnuFileSep4.Text = resources.GetString("mnuFileSep4.Text");
			this.mnuFileSep4.Visible = ((bool)(resources.GetObject("mnuFileSep4.Visible")));
			// 
			// mnuFileRecent
			// 
			this.mnuFileRecent.Enabled = ((bool)(resources.GetObject("mnuFileRecent.Enabled")));
			this.mnuFileRecent.Index = 12;
			this.mnuFileRecent.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuFileRecent.Shortcut")));
			this.mnuFileRecent.ShowShortcut = ((bool)(resources.GetObject("mnuFileRecent.ShowShortcut")));
			this.mnuFileRecent.Text = resources.GetString("mnuFileRecent.Text");
			this.mnuFileRecent.Visible = ((bool)(resources.GetObject("mnuFileRecent.Visible")));
			// 
			// mnuFileSep5
			// 
			this.mnuFileSep5.Enabled = ((bool)(resources.GetObject("mnuFileSep5.Enabled")));
			this.mnuFileSep5.Index = 13;
			this.mnuFileSep5.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuFileSep5.Shortcut")));
			this.mnuFileSep5.ShowShortcut = ((bool)(resources.GetObject("mnuFileSep5.ShowShortcut")));
			this.mnuFileSep5.Text = resources.GetString("mnuFileSep5.Text");
			this.mnuFileSep5.Visible = ((bool)(resources.GetObject("mnuFileSep5.Visible")));
			// 
			// mnuFileExit
			// 
			this.mnuFileExit.Enabled = ((bool)(resources.GetObject("mnuFileExit.Enabled")));
			this.mnuFileExit.Index = 14;
			this.mnuFileExit.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuFileExit.Shortcut")));
			this.mnuFileExit.ShowShortcut = ((bool)(resources.GetObject("mnuFileExit.ShowShortcut")));
			this.mnuFileExit.Text = resources.GetString("mnuFileExit.Text");
			this.mnuFileExit.Visible = ((bool)(resources.GetObject("mnuFileExit.Visible")));
			this.mnuFileExit.Click += new System.EventHandler(this.mnuFileExit_Click);
			// 
			// mnuEdit
			// 
			this.mnuEdit.Enabled = ((bool)(resources.GetObject("mnuEdit.Enabled")));
			this.mnuEdit.Index = 1;
			this.mnuEdit.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					this.mnuEditCopy,
																					this.mnuEditCut,
																					this.mnuEditPaste,
																					this.mnuEditSep1,
																					this.mnuEditSelectAll});
			this.mnuEdit.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuEdit.Shortcut")));
			this.mnuEdit.ShowShortcut = ((bool)(resources.GetObject("mnuEdit.ShowShortcut")));
			this.mnuEdit.Text = resources.GetString("mnuEdit.Text");
			this.mnuEdit.Visible = ((bool)(resources.GetObject("mnuEdit.Visible")));
			// 
			// mnuEditCopy
			// 
			this.mnuEditCopy.Enabled = ((bool)(resources.GetObject("mnuEditCopy.Enabled")));
			this.mnuEditCopy.Index = 0;
			this.mnuEditCopy.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuEditCopy.Shortcut")));
			this.mnuEditCopy.ShowShortcut = ((bool)(resources.GetObject("mnuEditCopy.ShowShortcut")));
			this.mnuEditCopy.Text = resources.GetString("mnuEditCopy.Text");
			this.mnuEditCopy.Visible = ((bool)(resources.GetObject("mnuEditCopy.Visible")));
			// 
			// mnuEditCut
			// 
			this.mnuEditCut.Enabled = ((bool)(resources.GetObject("mnuEditCut.Enabled")));
			this.mnuEditCut.Index = 1;
			this.mnuEditCut.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuEditCut.Shortcut")));
			this.mnuEditCut.ShowShortcut = ((bool)(resources.GetObject("mnuEditCut.ShowShortcut")));
			this.mnuEditCut.Text = resources.GetString("mnuEditCut.Text");
			this.mnuEditCut.Visible = ((bool)(resources.GetObject("mnuEditCut.Visible")));
			// 
			// mnuEditPaste
			// 
			this.mnuEditPaste.Enabled = ((bool)(resources.GetObject("mnuEditPaste.Enabled")));
			this.mnuEditPaste.Index = 2;
			this.mnuEditPaste.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuEditPaste.Shortcut")));
			this.mnuEditPaste.ShowShortcut = ((bool)(resources.GetObject("mnuEditPaste.ShowShortcut")));
			this.mnuEditPaste.Text = resources.GetString("mnuEditPaste.Text");
			this.mnuEditPaste.Visible = ((bool)(resources.GetObject("mnuEditPaste.Visible")));
			// 
			// mnuEditSep1
			// 
			this.mnuEditSep1.Enabled = ((bool)(resources.GetObject("mnuEditSep1.Enabled")));
			this.mnuEditSep1.Index = 3;
			this.mnuEditSep1.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuEditSep1.Shortcut")));
			this.mnuEditSep1.ShowShortcut = ((bool)(resources.GetObject("mnuEditSep1.ShowShortcut")));
			this.mnuEditSep1.Text = resources.GetString("mnuEditSep1.Text");
			this.mnuEditSep1.Visible = ((bool)(resources.GetObject("mnuEditSep1.Visible")));
			// 
			// mnuEditSelectAll
			// 
			this.mnuEditSelectAll.Enabled = ((bool)(resources.GetObject("mnuEditSelectAll.Enabled")));
			this.mnuEditSelectAll.Index = 4;
			this.mnuEditSelectAll.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuEditSelectAll.Shortcut")));
			this.mnuEditSelectAll.ShowShortcut = ((bool)(resources.GetObject("mnuEditSelectAll.ShowShortcut")));
			this.mnuEditSelectAll.Text = resources.GetString("mnuEditSelectAll.Text");
			this.mnuEditSelectAll.Visible = ((bool)(resources.GetObject("mnuEditSelectAll.Visible")));
			// 
			// mnuTools
			// 
			this.mnuTools.Enabled = ((bool)(resources.GetObject("mnuTools.Enabled")));
			this.mnuTools.Index = 2;
			this.mnuTools.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					 this.mnuToolsMerge,
																					 this.mnuToolsSep1,
																					 this.mnuToolsConverter,
																					 this.mnuToolsHasher,
																					 this.mnuToolsIDGen,
																					 this.mnuToolsSep2,
																					 this.mnuToolsPropMgr,
																					 this.mnuToolsFileTypeMgr,
																					 this.mnuToolsSep3,
																					 this.mnuToolsPropClip,
																					 this.mnuToolsObjClip,
																					 this.menuItem3,
																					 this.mnuToolsLayout,
																					 this.menuItem2,
																					 this.mnuToolsOptions});
			this.mnuTools.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuTools.Shortcut")));
			this.mnuTools.ShowShortcut = ((bool)(resources.GetObject("mnuTools.ShowShortcut")));
			this.mnuTools.Text = resources.GetString("mnuTools.Text");
			this.mnuTools.Visible = ((bool)(resources.GetObject("mnuTools.Visible")));
			// 
			// mnuToolsMerge
			// 
			this.mnuToolsMerge.Enabled = ((bool)(resources.GetObject("mnuToolsMerge.Enabled")));
			this.mnuToolsMerge.Index = 0;
			this.mnuToolsMerge.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuToolsMerge.Shortcut")));
			this.mnuToolsMerge.ShowShortcut = ((bool)(resources.GetObject("mnuToolsMerge.ShowShortcut")));
			this.mnuToolsMerge.Text = resources.GetString("mnuToolsMerge.Text");
			this.mnuToolsMerge.Visible = ((bool)(resources.GetObject("mnuToolsMerge.Visible")));
			this.mnuToolsMerge.Click += new System.EventHandler(this.mnuToolsMerge_Click);
			// 
			// mnuToolsSep1
			// 
			this.mnuToolsSep1.Enabled = ((bool)(resources.GetObject("mnuToolsSep1.Enabled")));
			this.mnuToolsSep1.Index = 1;
			this.mnuToolsSep1.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuToolsSep1.Shortcut")));
			this.mnuToolsSep1.ShowShortcut = ((bool)(resources.GetObject("mnuToolsSep1.ShowShortcut")));
			this.mnuToolsSep1.Text = resources.GetString("mnuToolsSep1.Text");
			this.mnuToolsSep1.Visible = ((bool)(resources.GetObject("mnuToolsSep1.Visible")));
			// 
			// mnuToolsConverter
			// 
			this.mnuToolsConverter.Enabled = ((bool)(resources.GetObject("mnuToolsConverter.Enabled")));
			this.mnuToolsConverter.Index = 2;
			this.mnuToolsConverter.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuToolsConverter.Shortcut")));
			this.mnuToolsConverter.ShowShortcut = ((bool)(resources.GetObject("mnuToolsConverter.ShowShortcut")));
			this.mnuToolsConverter.Text = resources.GetString("mnuToolsConverter.Text");
			this.mnuToolsConverter.Visible = ((bool)(resources.GetObject("mnuToolsConverter.Visible")));
			// 
			// mnuToolsHasher
			// 
			this.mnuToolsHasher.Enabled = ((bool)(resources.GetObject("mnuToolsHasher.Enabled")));
			this.mnuToolsHasher.Index = 3;
			this.mnuToolsHasher.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuToolsHasher.Shortcut")));
			this.mnuToolsHasher.ShowShortcut = ((bool)(resources.GetObject("mnuToolsHasher.ShowShortcut")));
			this.mnuToolsHasher.Text = resources.GetString("mnuToolsHasher.Text");
			this.mnuToolsHasher.Visible = ((bool)(resources.GetObject("mnuToolsHasher.Visible")));
			this.mnuToolsHasher.Click += new System.EventHandler(this.mnuToolsHasher_Click);
			// 
			// mnuToolsIDGen
			// 
			this.mnuToolsIDGen.Enabled = ((bool)(resources.GetObject("mnuToolsIDGen.Enabled")));
			this.mnuToolsIDGen.Index = 4;
			this.mnuToolsIDGen.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuToolsIDGen.Shortcut")));
			this.mnuToolsIDGen.ShowShortcut = ((bool)(resources.GetObject("mnuToolsIDGen.ShowShortcut")));
			this.mnuToolsIDGen.Text = resources.GetString("mnuToolsIDGen.Text");
			this.mnuToolsIDGen.Visible = ((bool)(resources.GetObject("mnuToolsIDGen.Visible")));
			// 
			// mnuToolsSep2
			// 
			this.mnuToolsSep2.Enabled = ((bool)(resources.GetObject("mnuToolsSep2.Enabled")));
			this.mnuToolsSep2.Index = 5;
			this.mnuToolsSep2.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuToolsSep2.Shortcut")));
			this.mnuToolsSep2.ShowShortcut = ((bool)(resources.GetObject("mnuToolsSep2.ShowShortcut")));
			this.mnuToolsSep2.Text = resources.GetString("mnuToolsSep2.Text");
			this.mnuToolsSep2.Visible = ((bool)(resources.GetObject("mnuToolsSep2.Visible")));
			// 
			// mnuToolsPropMgr
			// 
			this.mnuToolsPropMgr.Enabled = ((bool)(resources.GetObject("mnuToolsPropMgr.Enabled")));
			this.mnuToolsPropMgr.Index = 6;
			this.mnuToolsPropMgr.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuToolsPropMgr.Shortcut")));
			this.mnuToolsPropMgr.ShowShortcut = ((bool)(resources.GetObject("mnuToolsPropMgr.ShowShortcut")));
			this.mnuToolsPropMgr.Text = resources.GetString("mnuToolsPropMgr.Text");
			this.mnuToolsPropMgr.Visible = ((bool)(resources.GetObject("mnuToolsPropMgr.Visible")));
			// 
			// mnuToolsFileTypeMgr
			// 
			this.mnuToolsFileTypeMgr.Enabled = ((bool)(resources.GetObject("mnuToolsFileTypeMgr.Enabled")));
			this.mnuToolsFileTypeMgr.Index = 7;
			this.mnuToolsFileTypeMgr.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuToolsFileTypeMgr.Shortcut")));
			this.mnuToolsFileTypeMgr.ShowShortcut = ((bool)(resources.GetObject("mnuToolsFileTypeMgr.ShowShortcut")));
			this.mnuToolsFileTypeMgr.Text = resources.GetString("mnuToolsFileTypeMgr.Text");
			this.mnuToolsFileTypeMgr.Visible = ((bool)(resources.GetObject("mnuToolsFileTypeMgr.Visible")));
			// 
			// mnuToolsSep3
			// 
			this.mnuToolsSep3.Enabled = ((bool)(resources.GetObject("mnuToolsSep3.Enabled")));
			this.mnuToolsSep3.Index = 8;
			this.mnuToolsSep3.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuToolsSep3.Shortcut")));
			this.mnuToolsSep3.ShowShortcut = ((bool)(resources.GetObject("mnuToolsSep3.ShowShortcut")));
			this.mnuToolsSep3.Text = resources.GetString("mnuToolsSep3.Text");
			this.mnuToolsSep3.Visible = ((bool)(resources.GetObject("mnuToolsSep3.Visible")));
			// 
			// mnuToolsPropClip
			// 
			this.mnuToolsPropClip.Enabled = ((bool)(resources.GetObject("mnuToolsPropClip.Enabled")));
			this.mnuToolsPropClip.Index = 9;
			this.mnuToolsPropClip.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuToolsPropClip.Shortcut")));
			this.mnuToolsPropClip.ShowShortcut = ((bool)(resources.GetObject("mnuToolsPropClip.ShowShortcut")));
			this.mnuToolsPropClip.Text = resources.GetString("mnuToolsPropClip.Text");
			this.mnuToolsPropClip.Visible = ((bool)(resources.GetObject("mnuToolsPropClip.Visible")));
			// 
			// mnuToolsObjClip
			// 
			this.mnuToolsObjClip.Enabled = ((bool)(resources.GetObject("mnuToolsObjClip.Enabled")));
			this.mnuToolsObjClip.Index = 10;
			this.mnuToolsObjClip.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuToolsObjClip.Shortcut")));
			this.mnuToolsObjClip.ShowShortcut = ((bool)(resources.GetObject("mnuToolsObjClip.ShowShortcut")));
			this.mnuToolsObjClip.Text = resources.GetString("mnuToolsObjClip.Text");
			this.mnuToolsObjClip.Visible = ((bool)(resources.GetObject("mnuToolsObjClip.Visible")));
			// 
			// menuItem3
			// 
			this.menuItem3.Enabled = ((bool)(resources.GetObject("menuItem3.Enabled")));
			this.menuItem3.Index = 11;
			this.menuItem3.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem3.Shortcut")));
			this.menuItem3.ShowShortcut = ((bool)(resources.GetObject("menuItem3.ShowShortcut")));
			this.menuItem3.Text = resources.GetString("menuItem3.Text");
			this.menuItem3.Visible = ((bool)(resources.GetObject("menuItem3.Visible")));
			// 
			// mnuToolsLayout
			// 
			this.mnuToolsLayout.Enabled = ((bool)(resources.GetObject("mnuToolsLayout.Enabled")));
			this.mnuToolsLayout.Index = 12;
			this.mnuToolsLayout.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																							this.mnuToolsLayoutVertical,
																							this.mnuToolsLayoutHorizontal});
			this.mnuToolsLayout.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuToolsLayout.Shortcut")));
			this.mnuToolsLayout.ShowShortcut = ((bool)(resources.GetObject("mnuToolsLayout.ShowShortcut")));
			this.mnuToolsLayout.Text = resources.GetString("mnuToolsLayout.Text");
			this.mnuToolsLayout.Visible = ((bool)(resources.GetObject("mnuToolsLayout.Visible")));
			// 
			// mnuToolsLayoutVertical
			// 
			this.mnuToolsLayoutVertical.Enabled = ((bool)(resources.GetObject("mnuToolsLayoutVertical.Enabled")));
			this.mnuToolsLayoutVertical.Index = 0;
			this.mnuToolsLayoutVertical.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																								   this.mnuToolsLayoutVerticalLeft,
																								   this.mnuToolsLayoutVerticalRight});
			this.mnuToolsLayoutVertical.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuToolsLayoutVertical.Shortcut")));
			this.mnuToolsLayoutVertical.ShowShortcut = ((bool)(resources.GetObject("mnuToolsLayoutVertical.ShowShortcut")));
			this.mnuToolsLayoutVertical.Text = resources.GetString("mnuToolsLayoutVertical.Text");
			this.mnuToolsLayoutVertical.Visible = ((bool)(resources.GetObject("mnuToolsLayoutVertical.Visible")));
			// 
			// mnuToolsLayoutVerticalLeft
			// 
			this.mnuToolsLayoutVerticalLeft.Enabled = ((bool)(resources.GetObject("mnuToolsLayoutVerticalLeft.Enabled")));
			this.mnuToolsLayoutVerticalLeft.Index = 0;
			this.mnuToolsLayoutVerticalLeft.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuToolsLayoutVerticalLeft.Shortcut")));
			this.mnuToolsLayoutVerticalLeft.ShowShortcut = ((bool)(resources.GetObject("mnuToolsLayoutVerticalLeft.ShowShortcut")));
			this.mnuToolsLayoutVerticalLeft.Text = resources.GetString("mnuToolsLayoutVerticalLeft.Text");
			this.mnuToolsLayoutVerticalLeft.Visible = ((bool)(resources.GetObject("mnuToolsLayoutVerticalLeft.Visible")));
			this.mnuToolsLayoutVerticalLeft.Click += new System.EventHandler(this.mnuToolsLayoutVerticalLeft_Click);
			// 
			// mnuToolsLayoutVerticalRight
			// 
			this.mnuToolsLayoutVerticalRight.Enabled = ((bool)(resources.GetObject("mnuToolsLayoutVerticalRight.Enabled")));
			this.mnuToolsLayoutVerticalRight.Index = 1;
			this.mnuToolsLayoutVerticalRight.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuToolsLayoutVerticalRight.Shortcut")));
			this.mnuToolsLayoutVerticalRight.ShowShortcut = ((bool)(resources.GetObject("mnuToolsLayoutVerticalRight.ShowShortcut")));
			this.mnuToolsLayoutVerticalRight.Text = resources.GetString("mnuToolsLayoutVerticalRight.Text");
			this.mnuToolsLayoutVerticalRight.Visible = ((bool)(resources.GetObject("mnuToolsLayoutVerticalRight.Visible")));
			this.mnuToolsLayoutVerticalRight.Click += new System.EventHandler(this.mnuToolsLayoutVerticalRight_Click);
			// 
			// mnuToolsLayoutHorizontal
			// 
			this.mnuToolsLayoutHorizontal.Enabled = ((bool)(resources.GetObject("mnuToolsLayoutHorizontal.Enabled")));
			this.mnuToolsLayoutHorizontal.Index = 1;
			this.mnuToolsLayoutHorizontal.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																									  this.mnuToolsLayoutHorizontalBottom,
																									  this.mnuToolsLayoutHorizontalTop});
			this.mnuToolsLayoutHorizontal.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuToolsLayoutHorizontal.Shortcut")));
			this.mnuToolsLayoutHorizontal.ShowShortcut = ((bool)(resources.GetObject("mnuToolsLayoutHorizontal.ShowShortcut")));
			this.mnuToolsLayoutHorizontal.Text = resources.GetString("mnuToolsLayoutHorizontal.Text");
			this.mnuToolsLayoutHorizontal.Visible = ((bool)(resources.GetObject("mnuToolsLayoutHorizontal.Visible")));
			// 
			// mnuToolsLayoutHorizontalBottom
			// 
			this.mnuToolsLayoutHorizontalBottom.Enabled = ((bool)(resources.GetObject("mnuToolsLayoutHorizontalBottom.Enabled")));
			this.mnuToolsLayoutHorizontalBottom.Index = 0;
			this.mnuToolsLayoutHorizontalBottom.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuToolsLayoutHorizontalBottom.Shortcut")));
			this.mnuToolsLayoutHorizontalBottom.ShowShortcut = ((bool)(resources.GetObject("mnuToolsLayoutHorizontalBottom.ShowShortcut")));
			this.mnuToolsLayoutHorizontalBottom.Text = resources.GetString("mnuToolsLayoutHorizontalBottom.Text");
			this.mnuToolsLayoutHorizontalBottom.Visible = ((bool)(resources.GetObject("mnuToolsLayoutHorizontalBottom.Visible")));
			this.mnuToolsLayoutHorizontalBottom.Click += new System.EventHandler(this.mnuToolsLayoutHorizontalBottom_Click);
			// 
			// mnuToolsLayoutHorizontalTop
			// 
			this.mnuToolsLayoutHorizontalTop.Enabled = ((bool)(resources.GetObject("mnuToolsLayoutHorizontalTop.Enabled")));
			this.mnuToolsLayoutHorizontalTop.Index = 1;
			this.mnuToolsLayoutHorizontalTop.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuToolsLayoutHorizontalTop.Shortcut")));
			this.mnuToolsLayoutHorizontalTop.ShowShortcut = ((bool)(resources.GetObject("mnuToolsLayoutHorizontalTop.ShowShortcut")));
			this.mnuToolsLayoutHorizontalTop.Text = resources.GetString("mnuToolsLayoutHorizontalTop.Text");
			this.mnuToolsLayoutHorizontalTop.Visible = ((bool)(resources.GetObject("mnuToolsLayoutHorizontalTop.Visible")));
			this.mnuToolsLayoutHorizontalTop.Click += new System.EventHandler(this.mnuToolsLayoutHorizontalTop_Click);
			// 
			// menuItem2
			// 
			this.menuItem2.Enabled = ((bool)(resources.GetObject("menuItem2.Enabled")));
			this.menuItem2.Index = 13;
			this.menuItem2.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem2.Shortcut")));
			this.menuItem2.ShowShortcut = ((bool)(resources.GetObject("menuItem2.ShowShortcut")));
			this.menuItem2.Text = resources.GetString("menuItem2.Text");
			this.menuItem2.Visible = ((bool)(resources.GetObject("menuItem2.Visible")));
			// 
			// mnuToolsOptions
			// 
			this.mnuToolsOptions.Enabled = ((bool)(resources.GetObject("mnuToolsOptions.Enabled")));
			this.mnuToolsOptions.Index = 14;
			this.mnuToolsOptions.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuToolsOptions.Shortcut")));
			this.mnuToolsOptions.ShowShortcut = ((bool)(resources.GetObject("mnuToolsOptions.ShowShortcut")));
			this.mnuToolsOptions.Text = resources.GetString("mnuToolsOptions.Text");
			this.mnuToolsOptions.Visible = ((bool)(resources.GetObject("mnuToolsOptions.Visible")));
			this.mnuToolsOptions.Click += new System.EventHandler(this.mnuToolsOptions_Click);
			// 
			// mnuPlugins
			// 
			this.mnuPlugins.Enabled = ((bool)(resources.GetObject("mnuPlugins.Enabled")));
			this.mnuPlugins.Index = 3;
			this.mnuPlugins.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						this.mnuPluginsManager,
																						this.mnuPluginsSep1,
																						this.mnuPluginTools,
																						this.mnuPluginStandAlone});
			this.mnuPlugins.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuPlugins.Shortcut")));
			this.mnuPlugins.ShowShortcut = ((bool)(resources.GetObject("mnuPlugins.ShowShortcut")));
			this.mnuPlugins.Text = resources.GetString("mnuPlugins.Text");
			this.mnuPlugins.Visible = ((bool)(resources.GetObject("mnuPlugins.Visible")));
			// 
			// mnuPluginsManager
			// 
			this.mnuPluginsManager.Enabled = ((bool)(resources.GetObject("mnuPluginsManager.Enabled")));
			this.mnuPluginsManager.Index = 0;
			this.mnuPluginsManager.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuPluginsManager.Shortcut")));
			this.mnuPluginsManager.ShowShortcut = ((bool)(resources.GetObject("mnuPluginsManager.ShowShortcut")));
			this.mnuPluginsManager.Text = resources.GetString("mnuPluginsManager.Text");
			this.mnuPluginsManager.Visible = ((bool)(resources.GetObject("mnuPluginsManager.Visible")));
			this.mnuPluginsManager.Click += new System.EventHandler(this.mnuPluginsManager_Click);
			// 
			// mnuPluginsSep1
			// 
			this.mnuPluginsSep1.Enabled = ((bool)(resources.GetObject("mnuPluginsSep1.Enabled")));
			this.mnuPluginsSep1.Index = 1;
			this.mnuPluginsSep1.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuPluginsSep1.Shortcut")));
			this.mnuPluginsSep1.ShowShortcut = ((bool)(resources.GetObject("mnuPluginsSep1.ShowShortcut")));
			this.mnuPluginsSep1.Text = resources.GetString("mnuPluginsSep1.Text");
			this.mnuPluginsSep1.Visible = ((bool)(resources.GetObject("mnuPluginsSep1.Visible")));
			// 
			// mnuPluginTools
			// 
			this.mnuPluginTools.Enabled = ((bool)(resources.GetObject("mnuPluginTools.Enabled")));
			this.mnuPluginTools.Index = 2;
			this.mnuPluginTools.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuPluginTools.Shortcut")));
			this.mnuPluginTools.ShowShortcut = ((bool)(resources.GetObject("mnuPluginTools.ShowShortcut")));
			this.mnuPluginTools.Text = resources.GetString("mnuPluginTools.Text");
			this.mnuPluginTools.Visible = ((bool)(resources.GetObject("mnuPluginTools.Visible")));
			// 
			// mnuPluginStandAlone
			// 
			this.mnuPluginStandAlone.Enabled = ((bool)(resources.GetObject("mnuPluginStandAlone.Enabled")));
			this.mnuPluginStandAlone.Index = 3;
			this.mnuPluginStandAlone.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuPluginStandAlone.Shortcut")));
			this.mnuPluginStandAlone.ShowShortcut = ((bool)(resources.GetObject("mnuPluginStandAlone.ShowShortcut")));
			this.mnuPluginStandAlone.Text = resources.GetString("mnuPluginStandAlone.Text");
			this.mnuPluginStandAlone.Visible = ((bool)(resources.GetObject("mnuPluginStandAlone.Visible")));
			// 
			// mnuScripting
			// 
			this.mnuScripting.Enabled = ((bool)(resources.GetObject("mnuScripting.Enabled")));
			this.mnuScripting.Index = 4;
			this.mnuScripting.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						 this.mnuScriptingManager,
																						 this.mnuScriptingIDE,
																						 this.mnuScriptingSep1,
																						 this.mnuScriptingCreateNew,
																						 this.mnuScriptingSep2,
																						 this.mnuScriptingAPI});
			this.mnuScripting.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuScripting.Shortcut")));
			this.mnuScripting.ShowShortcut = ((bool)(resources.GetObject("mnuScripting.ShowShortcut")));
			this.mnuScripting.Text = resources.GetString("mnuScripting.Text");
			this.mnuScripting.Visible = ((bool)(resources.GetObject("mnuScripting.Visible")));
			// 
			// mnuScriptingManager
			// 
			this.mnuScriptingManager.Enabled = ((bool)(resources.GetObject("mnuScriptingManager.Enabled")));
			this.mnuScriptingManager.Index = 0;
			this.mnuScriptingManager.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuScriptingManager.Shortcut")));
			this.mnuScriptingManager.ShowShortcut = ((bool)(resources.GetObject("mnuScriptingManager.ShowShortcut")));
			this.mnuScriptingManager.Text = resources.GetString("mnuScriptingManager.Text");
			this.mnuScriptingManager.Visible = ((bool)(resources.GetObject("mnuScriptingManager.Visible")));
			this.mnuScriptingManager.Click += new System.EventHandler(this.mnuScriptingManager_Click);
			// 
			// mnuScriptingSep1
			// 
			this.mnuScriptingSep1.Enabled = ((bool)(resources.GetObject("mnuScriptingSep1.Enabled")));
			this.mnuScriptingSep1.Index = 2;
			this.mnuScriptingSep1.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuScriptingSep1.Shortcut")));
			this.mnuScriptingSep1.ShowShortcut = ((bool)(resources.GetObject("mnuScriptingSep1.ShowShortcut")));
			this.mnuScriptingSep1.Text = resources.GetString("mnuScriptingSep1.Text");
			this.mnuScriptingSep1.Visible = ((bool)(resources.GetObject("mnuScriptingSep1.Visible")));
			// 
			// mnuScriptingCreateNew
			// 
			this.mnuScriptingCreateNew.Enabled = ((bool)(resources.GetObject("mnuScriptingCreateNew.Enabled")));
			this.mnuScriptingCreateNew.Index = 3;
			this.mnuScriptingCreateNew.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																								  this.mnuScriptingCreateNewCSharp,
																								  this.mnuScriptingCreateNewVBasic});
			this.mnuScriptingCreateNew.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuScriptingCreateNew.Shortcut")));
			this.mnuScriptingCreateNew.ShowShortcut = ((bool)(resources.GetObject("mnuScriptingCreateNew.ShowShortcut")));
			this.mnuScriptingCreateNew.Text = resources.GetString("mnuScriptingCreateNew.Text");
			this.mnuScriptingCreateNew.Visible = ((bool)(resources.GetObject("mnuScriptingCreateNew.Visible")));
			// 
			// mnuScriptingCreateNewCSharp
			// 
			this.mnuScriptingCreateNewCSharp.Enabled = ((bool)(resources.GetObject("mnuScriptingCreateNewCSharp.Enabled")));
			this.mnuScriptingCreateNewCSharp.Index = 0;
			this.mnuScriptingCreateNewCSharp.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuScriptingCreateNewCSharp.Shortcut")));
			this.mnuScriptingCreateNewCSharp.ShowShortcut = ((bool)(resources.GetObject("mnuScriptingCreateNewCSharp.ShowShortcut")));
			this.mnuScriptingCreateNewCSharp.Text = resources.GetString("mnuScriptingCreateNewCSharp.Text");
			this.mnuScriptingCreateNewCSharp.Visible = ((bool)(resources.GetObject("mnuScriptingCreateNewCSharp.Visible")));
			this.mnuScriptingCreateNewCSharp.Click += new System.EventHandler(this.mnuScriptingCreateNewCSharp_Click);
			// 
			// mnuScriptingCreateNewVBasic
			// 
			this.mnuScriptingCreateNewVBasic.Enabled = ((bool)(resources.GetObject("mnuScriptingCreateNewVBasic.Enabled")));
			this.mnuScriptingCreateNewVBasic.Index = 1;
			this.mnuScriptingCreateNewVBasic.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuScriptingCreateNewVBasic.Shortcut")));
			this.mnuScriptingCreateNewVBasic.ShowShortcut = ((bool)(resources.GetObject("mnuScriptingCreateNewVBasic.ShowShortcut")));
			this.mnuScriptingCreateNewVBasic.Text = resources.GetString("mnuScriptingCreateNewVBasic.Text");
			this.mnuScriptingCreateNewVBasic.Visible = ((bool)(resources.GetObject("mnuScriptingCreateNewVBasic.Visible")));
			// 
			// mnuScriptingSep2
			// 
			this.mnuScriptingSep2.Enabled = ((bool)(resources.GetObject("mnuScriptingSep2.Enabled")));
			this.mnuScriptingSep2.Index = 4;
			this.mnuScriptingSep2.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuScriptingSep2.Shortcut")));
			this.mnuScriptingSep2.ShowShortcut = ((bool)(resources.GetObject("mnuScriptingSep2.ShowShortcut")));
			this.mnuScriptingSep2.Text = resources.GetString("mnuScriptingSep2.Text");
			this.mnuScriptingSep2.Visible = ((bool)(resources.GetObject("mnuScriptingSep2.Visible")));
			// 
			// mnuScriptingAPI
			// 
			this.mnuScriptingAPI.Enabled = ((bool)(resources.GetObject("mnuScriptingAPI.Enabled")));
			this.mnuScriptingAPI.Index = 5;
			this.mnuScriptingAPI.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuScriptingAPI.Shortcut")));
			this.mnuScriptingAPI.ShowShortcut = ((bool)(resources.GetObject("mnuScriptingAPI.ShowShortcut")));
			this.mnuScriptingAPI.Text = resources.GetString("mnuScriptingAPI.Text");
			this.mnuScriptingAPI.Visible = ((bool)(resources.GetObject("mnuScriptingAPI.Visible")));
			this.mnuScriptingAPI.Click += new System.EventHandler(this.mnuScriptingAPI_Click);
			// 
			// mnuHelp
			// 
			this.mnuHelp.Enabled = ((bool)(resources.GetObject("mnuHelp.Enabled")));
			this.mnuHelp.Index = 5;
			this.mnuHelp.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					this.mnuHelpContents,
																					this.mnuHelpIndex,
																					this.mnuHelpSep1,
																					this.mnuHelpAbout,
																					this.menuItem4,
																					this.mnuHelpMemory,
																					this.menuItem5,
																					this.mnuHelpResources,
																					this.menuItem1});
			this.mnuHelp.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuHelp.Shortcut")));
			this.mnuHelp.ShowShortcut = ((bool)(resources.GetObject("mnuHelp.ShowShortcut")));
			this.mnuHelp.Text = resources.GetString("mnuHelp.Text");
			this.mnuHelp.Visible = ((bool)(resources.GetObject("mnuHelp.Visible")));
			// 
			// mnuHelpContents
			// 
			this.mnuHelpContents.Enabled = ((bool)(resources.GetObject("mnuHelpContents.Enabled")));
			this.mnuHelpContents.Index = 0;
			this.mnuHelpContents.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuHelpContents.Shortcut")));
			this.mnuHelpContents.ShowShortcut = ((bool)(resources.GetObject("mnuHelpContents.ShowShortcut")));
			this.mnuHelpContents.Text = resources.GetString("mnuHelpContents.Text");
			this.mnuHelpContents.Visible = ((bool)(resources.GetObject("mnuHelpContents.Visible")));
			// 
			// mnuHelpIndex
			// 
			this.mnuHelpIndex.Enabled = ((bool)(resources.GetObject("mnuHelpIndex.Enabled")));
			this.mnuHelpIndex.Index = 1;
			this.mnuHelpIndex.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuHelpIndex.Shortcut")));
			this.mnuHelpIndex.ShowShortcut = ((bool)(resources.GetObject("mnuHelpIndex.ShowShortcut")));
			this.mnuHelpIndex.Text = resources.GetString("mnuHelpIndex.Text");
			this.mnuHelpIndex.Visible = ((bool)(resources.GetObject("mnuHelpIndex.Visible")));
			// 
			// mnuHelpSep1
			// 
			this.mnuHelpSep1.Enabled = ((bool)(resources.GetObject("mnuHelpSep1.Enabled")));
			this.mnuHelpSep1.Index = 2;
			this.mnuHelpSep1.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuHelpSep1.Shortcut")));
			this.mnuHelpSep1.ShowShortcut = ((bool)(resources.GetObject("mnuHelpSep1.ShowShortcut")));
			this.mnuHelpSep1.Text = resources.GetString("mnuHelpSep1.Text");
			this.mnuHelpSep1.Visible = ((bool)(resources.GetObject("mnuHelpSep1.Visible")));
			// 
			// mnuHelpAbout
			// 
			this.mnuHelpAbout.Enabled = ((bool)(resources.GetObject("mnuHelpAbout.Enabled")));
			this.mnuHelpAbout.Index = 3;
			this.mnuHelpAbout.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuHelpAbout.Shortcut")));
			this.mnuHelpAbout.ShowShortcut = ((bool)(resources.GetObject("mnuHelpAbout.ShowShortcut")));
			this.mnuHelpAbout.Text = resources.GetString("mnuHelpAbout.Text");
			this.mnuHelpAbout.Visible = ((bool)(resources.GetObject("mnuHelpAbout.Visible")));
			this.mnuHelpAbout.Click += new System.EventHandler(this.mnuHelpAbout_Click);
			// 
			// menuItem4
			// 
			this.menuItem4.Enabled = ((bool)(resources.GetObject("menuItem4.Enabled")));
			this.menuItem4.Index = 4;
			this.menuItem4.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem4.Shortcut")));
			this.menuItem4.ShowShortcut = ((bool)(resources.GetObject("menuItem4.ShowShortcut")));
			this.menuItem4.Text = resources.GetString("menuItem4.Text");
			this.menuItem4.Visible = ((bool)(resources.GetObject("menuItem4.Visible")));
			// 
			// mnuHelpMemory
			// 
			this.mnuHelpMemory.Enabled = ((bool)(resources.GetObject("mnuHelpMemory.Enabled")));
			this.mnuHelpMemory.Index = 5;
			this.mnuHelpMemory.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						   this.mnuHelpMemoryCleanup,
																						   this.mnuHelpMemoryView});
			this.mnuHelpMemory.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuHelpMemory.Shortcut")));
			this.mnuHelpMemory.ShowShortcut = ((bool)(resources.GetObject("mnuHelpMemory.ShowShortcut")));
			this.mnuHelpMemory.Text = resources.GetString("mnuHelpMemory.Text");
			this.mnuHelpMemory.Visible = ((bool)(resources.GetObject("mnuHelpMemory.Visible")));
			// 
			// mnuHelpMemoryCleanup
			// 
			this.mnuHelpMemoryCleanup.Enabled = ((bool)(resources.GetObject("mnuHelpMemoryCleanup.Enabled")));
			this.mnuHelpMemoryCleanup.Index = 0;
			this.mnuHelpMemoryCleanup.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuHelpMemoryCleanup.Shortcut")));
			this.mnuHelpMemoryCleanup.ShowShortcut = ((bool)(resources.GetObject("mnuHelpMemoryCleanup.ShowShortcut")));
			this.mnuHelpMemoryCleanup.Text = resources.GetString("mnuHelpMemoryCleanup.Text");
			this.mnuHelpMemoryCleanup.Visible = ((bool)(resources.GetObject("mnuHelpMemoryCleanup.Visible")));
			this.mnuHelpMemoryCleanup.Click += new System.EventHandler(this.mnuHelpMemoryCleanup_Click);
			// 
			// mnuHelpMemoryView
			// 
			this.mnuHelpMemoryView.Enabled = ((bool)(resources.GetObject("mnuHelpMemoryView.Enabled")));
			this.mnuHelpMemoryView.Index = 1;
			this.mnuHelpMemoryView.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuHelpMemoryView.Shortcut")));
			this.mnuHelpMemoryView.ShowShortcut = ((bool)(resources.GetObject("mnuHelpMemoryView.ShowShortcut")));
			this.mnuHelpMemoryView.Text = resources.GetString("mnuHelpMemoryView.Text");
			this.mnuHelpMemoryView.Visible = ((bool)(resources.GetObject("mnuHelpMemoryView.Visible")));
			this.mnuHelpMemoryView.Click += new System.EventHandler(this.mnuHelpMemoryView_Click);
			// 
			// menuItem5
			// 
			this.menuItem5.Enabled = ((bool)(resources.GetObject("menuItem5.Enabled")));
			this.menuItem5.Index = 6;
			this.menuItem5.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem5.Shortcut")));
			this.menuItem5.ShowShortcut = ((bool)(resources.GetObject("menuItem5.ShowShortcut")));
			this.menuItem5.Text = resources.GetString("menuItem5.Text");
			this.menuItem5.Visible = ((bool)(resources.GetObject("menuItem5.Visible")));
			// 
			// mnuHelpResources
			// 
			this.mnuHelpResources.Enabled = ((bool)(resources.GetObject("mnuHelpResources.Enabled")));
			this.mnuHelpResources.Index = 7;
			this.mnuHelpResources.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuHelpResources.Shortcut")));
			this.mnuHelpResources.ShowShortcut = ((bool)(resources.GetObject("mnuHelpResources.ShowShortcut")));
			this.mnuHelpResources.Text = resources.GetString("mnuHelpResources.Text");
			this.mnuHelpResources.Visible = ((bool)(resources.GetObject("mnuHelpResources.Visible")));
			this.mnuHelpResources.Click += new System.EventHandler(this.mnuHelpResources_Click);
			// 
			// menuItem1
			// 
			this.menuItem1.Enabled = ((bool)(resources.GetObject("menuItem1.Enabled")));
			this.menuItem1.Index = 8;
			this.menuItem1.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem1.Shortcut")));
			this.menuItem1.ShowShortcut = ((bool)(resources.GetObject("menuItem1.ShowShortcut")));
			this.menuItem1.Text = resources.GetString("menuItem1.Text");
			this.menuItem1.Visible = ((bool)(resources.GetObject("menuItem1.Visible")));
			this.menuItem1.Click += new System.EventHandler(this.menuItem1_Click);
			// 
			// reBar
			// 
			this.reBar.AccessibleDescription = ((string)(resources.GetObject("reBar.AccessibleDescription")));
			this.reBar.AccessibleName = ((string)(resources.GetObject("reBar.AccessibleName")));
			this.reBar.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("reBar.Anchor")));
			this.reBar.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("reBar.BackgroundImage")));
			this.reBar.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("reBar.Dock")));
			this.reBar.Enabled = ((bool)(resources.GetObject("reBar.Enabled")));
			this.reBar.Font = ((System.Drawing.Font)(resources.GetObject("reBar.Font")));
			this.reBar.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("reBar.ImeMode")));
			this.reBar.Location = ((System.Drawing.Point)(resources.GetObject("reBar.Location")));
			this.reBar.Name = "reBar";
			this.reBar.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("reBar.RightToLeft")));
			this.reBar.Size = ((System.Drawing.Size)(resources.GetObject("reBar.Size")));
			this.reBar.TabIndex = ((int)(resources.GetObject("reBar.TabIndex")));
			this.reBar.TabStop = false;
			this.reBar.Text = resources.GetString("reBar.Text");
			this.toolTip.SetToolTip(this.reBar, resources.GetString("reBar.ToolTip"));
			this.reBar.Visible = ((bool)(resources.GetObject("reBar.Visible")));
			// 
			// statusBar
			// 
			this.statusBar.AccessibleDescription = ((string)(resources.GetObject("statusBar.AccessibleDescription")));
			this.statusBar.AccessibleName = ((string)(resources.GetObject("statusBar.AccessibleName")));
			this.statusBar.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("statusBar.Anchor")));
			this.statusBar.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("statusBar.BackgroundImage")));
			this.statusBar.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("statusBar.Dock")));
			this.statusBar.Enabled = ((bool)(resources.GetObject("statusBar.Enabled")));
			this.statusBar.Font = ((System.Drawing.Font)(resources.GetObject("statusBar.Font")));
			this.statusBar.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("statusBar.ImeMode")));
			this.statusBar.Location = ((System.Drawing.Point)(resources.GetObject("statusBar.Location")));
			this.statusBar.Name = "statusBar";
			this.statusBar.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
																						 this.sbpBasicStatus,
																						 this.sbpStatus,
																						 this.sbpTrash,
																						 this.sbpClip,
																						 this.sbpProgress});
			this.statusBar.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("statusBar.RightToLeft")));
			this.statusBar.ShowPanels = true;
			this.statusBar.Size = ((System.Drawing.Size)(resources.GetObject("statusBar.Size")));
			this.statusBar.TabIndex = ((int)(resources.GetObject("statusBar.TabIndex")));
			this.statusBar.Text = resources.GetString("statusBar.Text");
			this.toolTip.SetToolTip(this.statusBar, resources.GetString("statusBar.ToolTip"));
			this.statusBar.Visible = ((bool)(resources.GetObject("statusBar.Visible")));
			this.statusBar.PanelClick += new System.Windows.Forms.StatusBarPanelClickEventHandler(this.statusBar_PanelClick);
			// 
			// sbpBasicStatus
			// 
			this.sbpBasicStatus.Alignment = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("sbpBasicStatus.Alignment")));
			this.sbpBasicStatus.Icon = ((System.Drawing.Icon)(resources.GetObject("sbpBasicStatus.Icon")));
			this.sbpBasicStatus.MinWidth = ((int)(resources.GetObject("sbpBasicStatus.MinWidth")));
			this.sbpBasicStatus.Text = resources.GetString("sbpBasicStatus.Text");
			this.sbpBasicStatus.ToolTipText = resources.GetString("sbpBasicStatus.ToolTipText");
			this.sbpBasicStatus.Width = ((int)(resources.GetObject("sbpBasicStatus.Width")));
			// 
			// sbpStatus
			// 
			this.sbpStatus.Alignment = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("sbpStatus.Alignment")));
			this.sbpStatus.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
			this.sbpStatus.Icon = ((System.Drawing.Icon)(resources.GetObject("sbpStatus.Icon")));
			this.sbpStatus.MinWidth = ((int)(resources.GetObject("sbpStatus.MinWidth")));
			this.sbpStatus.Text = resources.GetString("sbpStatus.Text");
			this.sbpStatus.ToolTipText = resources.GetString("sbpStatus.ToolTipText");
			this.sbpStatus.Width = ((int)(resources.GetObject("sbpStatus.Width")));
			// 
			// sbpTrash
			// 
			this.sbpTrash.Alignment = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("sbpTrash.Alignment")));
			this.sbpTrash.BorderStyle = System.Windows.Forms.StatusBarPanelBorderStyle.Raised;
			this.sbpTrash.Icon = ((System.Drawing.Icon)(resources.GetObject("sbpTrash.Icon")));
			this.sbpTrash.MinWidth = ((int)(resources.GetObject("sbpTrash.MinWidth")));
			this.sbpTrash.Text = resources.GetString("sbpTrash.Text");
			this.sbpTrash.ToolTipText = resources.GetString("sbpTrash.ToolTipText");
			this.sbpTrash.Width = ((int)(resources.GetObject("sbpTrash.Width")));
			// 
			// sbpClip
			// 
			this.sbpClip.Alignment = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("sbpClip.Alignment")));
			this.sbpClip.BorderStyle = System.Windows.Forms.StatusBarPanelBorderStyle.Raised;
			this.sbpClip.Icon = ((System.Drawing.Icon)(resources.GetObject("sbpClip.Icon")));
			this.sbpClip.MinWidth = ((int)(resources.GetObject("sbpClip.MinWidth")));
			this.sbpClip.Text = resources.GetString("sbpClip.Text");
			this.sbpClip.ToolTipText = resources.GetString("sbpClip.ToolTipText");
			this.sbpClip.Width = ((int)(resources.GetObject("sbpClip.Width")));
			// 
			// sbpProgress
			// 
			this.sbpProgress.Alignment = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("sbpProgress.Alignment")));
			this.sbpProgress.BorderStyle = System.Windows.Forms.StatusBarPanelBorderStyle.None;
			this.sbpProgress.Icon = ((System.Drawing.Icon)(resources.GetObject("sbpProgress.Icon")));
			this.sbpProgress.MinWidth = ((int)(resources.GetObject("sbpProgress.MinWidth")));
			this.sbpProgress.Text = resources.GetString("sbpProgress.Text");
			this.sbpProgress.ToolTipText = resources.GetString("sbpProgress.ToolTipText");
			this.sbpProgress.Width = ((int)(resources.GetObject("sbpProgress.Width")));
			// 
			// sideBar
			// 
			this.sideBar.AccessibleDescription = ((string)(resources.GetObject("sideBar.AccessibleDescription")));
			this.sideBar.AccessibleName = ((string)(resources.GetObject("sideBar.AccessibleName")));
			this.sideBar.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("sideBar.Anchor")));
			this.sideBar.BackColor = System.Drawing.SystemColors.Control;
			this.sideBar.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("sideBar.BackgroundImage")));
			sideBarBand1.BackGradEnd = System.Drawing.SystemColors.ControlLight;
			sideBarBand1.BackGradStart = System.Drawing.SystemColors.ControlDark;
			sideBarBand1.ChildControl = null;
			sideBarBand1.FadeImage = ((System.Drawing.Image)(resources.GetObject("sideBarBand1.FadeImage")));
			sideBarBand1.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
			sideBarBand1.HatchBlend = ((short)(192));
			sideBarBand1.HatchColor1 = System.Drawing.SystemColors.ControlDarkDark;
			sideBarBand1.HatchColor2 = System.Drawing.SystemColors.Control;
			sideBarBand1.HatchStyle = System.Drawing.Drawing2D.HatchStyle.DarkUpwardDiagonal;
			sideBarBand1.Image = ((System.Drawing.Image)(resources.GetObject("sideBarBand1.Image")));
			sideBarItem1.IconImage = ((System.Drawing.Icon)(resources.GetObject("sideBarItem1.IconImage")));
			sideBarItem1.ImageIndex = -1;
			sideBarItem1.Tag = null;
			sideBarItem1.Text = "Configure Browsers";
			sideBarItem1.Toggle = false;
			sideBarItem1.Visible = false;
			sideBarItem2.IconImage = ((System.Drawing.Icon)(resources.GetObject("sideBarItem2.IconImage")));
			sideBarItem2.ImageIndex = -1;
			sideBarItem2.Tag = null;
			sideBarItem2.Text = "Tasks";
			sideBarItem2.Toggle = true;
			sideBarItem2.Visible = false;
			sideBarItem3.IconImage = ((System.Drawing.Icon)(resources.GetObject("sideBarItem3.IconImage")));
			sideBarItem3.ImageIndex = -1;
			sideBarItem3.Tag = null;
			sideBarItem3.Text = "File Browser";
			sideBarItem3.Toggle = false;
			sideBarItem3.Visible = false;
			sideBarBand1.Items.AddRange(new DraleRen.Forms.SideBar.SideBarItem[] {
																						   sideBarItem1,
																						   sideBarItem2,
																						   sideBarItem3});
			sideBarBand1.ScrolledItems = 0;
			sideBarBand1.Selected = true;
			sideBarBand1.Title = "Browsers";
			sideBarBand1.UseGradient = true;
			sideBarBand1.UseHatch = true;
			sideBarBand2.BackGradEnd = System.Drawing.SystemColors.ControlLight;
			sideBarBand2.BackGradStart = System.Drawing.SystemColors.ControlDark;
			sideBarBand2.ChildControl = null;
			sideBarBand2.FadeImage = ((System.Drawing.Image)(resources.GetObject("sideBarBand2.FadeImage")));
			sideBarBand2.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
			sideBarBand2.HatchBlend = ((short)(192));
			sideBarBand2.HatchColor1 = System.Drawing.SystemColors.ControlDarkDark;
			sideBarBand2.HatchColor2 = System.Drawing.SystemColors.Control;
			sideBarBand2.HatchStyle = System.Drawing.Drawing2D.HatchStyle.DarkUpwardDiagonal;
			sideBarBand2.Image = ((System.Drawing.Image)(resources.GetObject("sideBarBand2.Image")));
			sideBarItem4.IconImage = ((System.Drawing.Icon)(resources.GetObject("sideBarItem4.IconImage")));
			sideBarItem4.ImageIndex = -1;
			sideBarItem4.Tag = null;
			sideBarItem4.Text = "Configure Editors";
			sideBarItem4.Toggle = false;
			sideBarItem4.Visible = false;
			sideBarItem5.IconImage = ((System.Drawing.Icon)(resources.GetObject("sideBarItem5.IconImage")));
			sideBarItem5.ImageIndex = -1;
			sideBarItem5.Tag = null;
			sideBarItem5.Text = "Index Editor";
			sideBarItem5.Toggle = true;
			sideBarItem5.Visible = false;
			sideBarItem6.IconImage = ((System.Drawing.Icon)(resources.GetObject("sideBarItem6.IconImage")));
			sideBarItem6.ImageIndex = -1;
			sideBarItem6.Tag = null;
			sideBarItem6.Text = "Directory Editor";
			sideBarItem6.Toggle = true;
			sideBarItem6.Visible = false;
			sideBarBand2.Items.AddRange(new DraleRen.Forms.SideBar.SideBarItem[] {
																						   sideBarItem4,
																						   sideBarItem5,
																						   sideBarItem6});
			sideBarBand2.ScrolledItems = 0;
			sideBarBand2.Selected = false;
			sideBarBand2.Title = "Editors";
			sideBarBand2.UseGradient = true;
			sideBarBand2.UseHatch = true;
			sideBarBand3.BackGradEnd = System.Drawing.SystemColors.ControlDark;
			sideBarBand3.BackGradStart = System.Drawing.SystemColors.ControlLight;
			sideBarBand3.ChildControl = this.treeFileGroups;
			sideBarBand3.FadeImage = ((System.Drawing.Image)(resources.GetObject("sideBarBand3.FadeImage")));
			sideBarBand3.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
			sideBarBand3.HatchBlend = ((short)(96));
			sideBarBand3.HatchColor1 = System.Drawing.SystemColors.ControlDarkDark;
			sideBarBand3.HatchColor2 = System.Drawing.SystemColors.Control;
			sideBarBand3.HatchStyle = System.Drawing.Drawing2D.HatchStyle.DarkUpwardDiagonal;
			sideBarBand3.Image = ((System.Drawing.Image)(resources.GetObject("sideBarBand3.Image")));
			sideBarBand3.ScrolledItems = 0;
			sideBarBand3.Selected = false;
			sideBarBand3.Title = "File Groups";
			sideBarBand3.UseGradient = false;
			sideBarBand3.UseHatch = false;
			sideBarBand4.BackGradEnd = System.Drawing.SystemColors.ControlLight;
			sideBarBand4.BackGradStart = System.Drawing.SystemColors.ControlDark;
			sideBarBand4.ChildControl = null;
			sideBarBand4.FadeImage = ((System.Drawing.Image)(resources.GetObject("sideBarBand4.FadeImage")));
			sideBarBand4.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
			sideBarBand4.HatchBlend = ((short)(192));
			sideBarBand4.HatchColor1 = System.Drawing.SystemColors.ControlDarkDark;
			sideBarBand4.HatchColor2 = System.Drawing.SystemColors.Control;
			sideBarBand4.HatchStyle = System.Drawing.Drawing2D.HatchStyle.DarkUpwardDiagonal;
			sideBarBand4.Image = null;
			sideBarItem7.IconImage = ((System.Drawing.Icon)(resources.GetObject("sideBarItem7.IconImage")));
			sideBarItem7.ImageIndex = -1;
			sideBarItem7.Tag = null;
			sideBarItem7.Text = "Configure Plugins";
			sideBarItem7.Toggle = false;
			sideBarItem7.Visible = false;
			sideBarBand4.Items.AddRange(new DraleRen.Forms.SideBar.SideBarItem[] {
																						   sideBarItem7});
			sideBarBand4.ScrolledItems = 0;
			sideBarBand4.Selected = false;
			sideBarBand4.Title = "Plugins";
			sideBarBand4.UseGradient = true;
			sideBarBand4.UseHatch = true;
			this.sideBar.Bands.AddRange(new DraleRen.Forms.SideBar.SideBarBand[] {
																						   sideBarBand1,
																						   sideBarBand2,
																						   sideBarBand3,
																						   sideBarBand4});
			this.sideBar.BorderStyle = DraleRen.Forms.BorderStyleEx.Sunken;
			this.sideBar.Controls.Add(this.treeFileGroups);
			this.sideBar.CurrentItem = -1;
			this.sideBar.CurrentItemBand = -1;
			this.sideBar.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("sideBar.Dock")));
			this.sideBar.Enabled = ((bool)(resources.GetObject("sideBar.Enabled")));
			this.sideBar.Font = ((System.Drawing.Font)(resources.GetObject("sideBar.Font")));
			this.sideBar.HeaderGradient = true;
			this.sideBar.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("sideBar.ImeMode")));
			this.sideBar.ItemSize = DraleRen.Forms.SideBar.SideBarItemSize.SmallIcon;
			this.sideBar.LargeImageList = null;
			this.sideBar.Location = ((System.Drawing.Point)(resources.GetObject("sideBar.Location")));
			this.sideBar.MediumImageList = null;
			this.sideBar.Name = "sideBar";
			this.sideBar.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("sideBar.RightToLeft")));
			this.sideBar.Size = ((System.Drawing.Size)(resources.GetObject("sideBar.Size")));
			this.sideBar.SmallImageList = null;
			this.sideBar.TabIndex = ((int)(resources.GetObject("sideBar.TabIndex")));
			this.sideBar.Text = resources.GetString("sideBar.Text");
			this.toolTip.SetToolTip(this.sideBar, resources.GetString("sideBar.ToolTip"));
			this.sideBar.Visible = ((bool)(resources.GetObject("sideBar.Visible")));
			this.sideBar.XLargeImageList = null;
			// 
			// spbMain
			// 
			this.spbMain.AccessibleDescription = ((string)(resources.GetObject("spbMain.AccessibleDescription")));
			this.spbMain.AccessibleName = ((string)(resources.GetObject("spbMain.AccessibleName")));
			this.spbMain.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("spbMain.Anchor")));
			this.spbMain.BackColor = System.Drawing.SystemColors.Control;
			this.spbMain.BackGradEnd = System.Drawing.SystemColors.ControlLightLight;
			this.spbMain.BackGradStart = System.Drawing.SystemColors.ControlDarkDark;
			this.spbMain.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("spbMain.BackgroundImage")));
			this.spbMain.BarColor = System.Drawing.SystemColors.Highlight;
			this.spbMain.BarGradEnd = System.Drawing.SystemColors.ControlDark;
			this.spbMain.BarGradient = true;
			this.spbMain.BarGradStart = System.Drawing.SystemColors.Control;
			this.spbMain.BorderColor = System.Drawing.SystemColors.ControlDark;
			this.spbMain.ContextMenu = this.mnuProgress;
			this.spbMain.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("spbMain.Dock")));
			this.spbMain.Enabled = ((bool)(resources.GetObject("spbMain.Enabled")));
			this.spbMain.Font = ((System.Drawing.Font)(resources.GetObject("spbMain.Font")));
			this.spbMain.GradientHatchBlend = 128;
			this.spbMain.HatchColor1 = System.Drawing.SystemColors.ControlDark;
			this.spbMain.HatchColor2 = System.Drawing.SystemColors.ControlLight;
			this.spbMain.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("spbMain.ImeMode")));
			this.spbMain.Location = ((System.Drawing.Point)(resources.GetObject("spbMain.Location")));
			this.spbMain.Maximum = 100;
			this.spbMain.Minimum = 0;
			this.spbMain.Name = "spbMain";
			this.spbMain.PercentType = true;
			this.spbMain.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("spbMain.RightToLeft")));
			this.spbMain.ShowPercent = false;
			this.spbMain.Size = ((System.Drawing.Size)(resources.GetObject("spbMain.Size")));
			this.spbMain.Step = 5;
			this.spbMain.TabIndex = ((int)(resources.GetObject("spbMain.TabIndex")));
			this.spbMain.Text = resources.GetString("spbMain.Text");
			this.toolTip.SetToolTip(this.spbMain, resources.GetString("spbMain.ToolTip"));
			this.spbMain.Value = 0D;
			this.spbMain.Visible = ((bool)(resources.GetObject("spbMain.Visible")));
			// 
			// mnuProgress
			// 
			this.mnuProgress.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						this.mnuProgressDetail,
																						this.mnuProgressOptions});
			this.mnuProgress.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mnuProgress.RightToLeft")));
			// 
			// mnuProgressDetail
			// 
			this.mnuProgressDetail.Enabled = ((bool)(resources.GetObject("mnuProgressDetail.Enabled")));
			this.mnuProgressDetail.Index = 0;
			this.mnuProgressDetail.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuProgressDetail.Shortcut")));
			this.mnuProgressDetail.ShowShortcut = ((bool)(resources.GetObject("mnuProgressDetail.ShowShortcut")));
			this.mnuProgressDetail.Text = resources.GetString("mnuProgressDetail.Text");
			this.mnuProgressDetail.Visible = ((bool)(resources.GetObject("mnuProgressDetail.Visible")));
			// 
			// mnuProgressOptions
			// 
			this.mnuProgressOptions.Enabled = ((bool)(resources.GetObject("mnuProgressOptions.Enabled")));
			this.mnuProgressOptions.Index = 1;
			this.mnuProgressOptions.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuProgressOptions.Shortcut")));
			this.mnuProgressOptions.ShowShortcut = ((bool)(resources.GetObject("mnuProgressOptions.ShowShortcut")));
			this.mnuProgressOptions.Text = resources.GetString("mnuProgressOptions.Text");
			this.mnuProgressOptions.Visible = ((bool)(resources.GetObject("mnuProgressOptions.Visible")));
			// 
			// csplSidebar
			// 
			this.csplSidebar.AccessibleDescription = ((string)(resources.GetObject("csplSidebar.AccessibleDescription")));
			this.csplSidebar.AccessibleName = ((string)(resources.GetObject("csplSidebar.AccessibleName")));
			this.csplSidebar.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("csplSidebar.Anchor")));
			this.csplSidebar.AnimationDelay = 20;
			this.csplSidebar.AnimationStep = 20;
			this.csplSidebar.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("csplSidebar.BackgroundImage")));
			this.csplSidebar.BorderStyle3D = System.Windows.Forms.Border3DStyle.RaisedInner;
			this.csplSidebar.ControlToHide = this.sideBar;
			this.csplSidebar.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("csplSidebar.Dock")));
			this.csplSidebar.Enabled = ((bool)(resources.GetObject("csplSidebar.Enabled")));
			this.csplSidebar.ExpandParentForm = false;
			this.csplSidebar.Font = ((System.Drawing.Font)(resources.GetObject("csplSidebar.Font")));
			this.csplSidebar.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("csplSidebar.ImeMode")));
			this.csplSidebar.Location = ((System.Drawing.Point)(resources.GetObject("csplSidebar.Location")));
			this.csplSidebar.MinExtra = ((int)(resources.GetObject("csplSidebar.MinExtra")));
			this.csplSidebar.MinSize = ((int)(resources.GetObject("csplSidebar.MinSize")));
			this.csplSidebar.Name = "csplSidebar";
			this.csplSidebar.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("csplSidebar.RightToLeft")));
			this.csplSidebar.TabIndex = ((int)(resources.GetObject("csplSidebar.TabIndex")));
			this.csplSidebar.TabStop = false;
			this.toolTip.SetToolTip(this.csplSidebar, resources.GetString("csplSidebar.ToolTip"));
			this.csplSidebar.UseAnimations = false;
			this.csplSidebar.Visible = ((bool)(resources.GetObject("csplSidebar.Visible")));
			this.csplSidebar.VisualStyle = DraleRen.Forms.VisualStyles.Explorer;
			// 
			// pnlMain
			// 
			this.pnlMain.AccessibleDescription = ((string)(resources.GetObject("pnlMain.AccessibleDescription")));
			this.pnlMain.AccessibleName = ((string)(resources.GetObject("pnlMain.AccessibleName")));
			this.pnlMain.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("pnlMain.Anchor")));
			this.pnlMain.AutoScroll = ((bool)(resources.GetObject("pnlMain.AutoScroll")));
			this.pnlMain.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("pnlMain.AutoScrollMargin")));
			this.pnlMain.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("pnlMain.AutoScrollMinSize")));
			this.pnlMain.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlMain.BackgroundImage")));
			this.pnlMain.Controls.Add(this.taskPanel);
			this.pnlMain.Controls.Add(this.usrBrowserFile);
			this.pnlMain.Controls.Add(this.usrEditorIndex);
			this.pnlMain.Controls.Add(this.usrEditorDirectory);
			this.pnlMain.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("pnlMain.Dock")));
			this.pnlMain.Enabled = ((bool)(resources.GetObject("pnlMain.Enabled")));
			this.pnlMain.Font = ((System.Drawing.Font)(resources.GetObject("pnlMain.Font")));
			this.pnlMain.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("pnlMain.ImeMode")));
			this.pnlMain.Location = ((System.Drawing.Point)(resources.GetObject("pnlMain.Location")));
			this.pnlMain.Name = "pnlMain";
			this.pnlMain.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("pnlMain.RightToLeft")));
			this.pnlMain.Size = ((System.Drawing.Size)(resources.GetObject("pnlMain.Size")));
			this.pnlMain.TabIndex = ((int)(resources.GetObject("pnlMain.TabIndex")));
			this.pnlMain.Text = resources.GetString("pnlMain.Text");
			this.toolTip.SetToolTip(this.pnlMain, resources.GetString("pnlMain.ToolTip"));
			this.pnlMain.Visible = ((bool)(resources.GetObject("pnlMain.Visible")));
			this.visualStyleProvider.SetVisualStyleSupport(this.pnlMain, true);
			// 
			// taskPanel
			// 
			this.taskPanel.AccessibleDescription = ((string)(resources.GetObject("taskPanel.AccessibleDescription")));
			this.taskPanel.AccessibleName = ((string)(resources.GetObject("taskPanel.AccessibleName")));
			this.taskPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("taskPanel.Anchor")));
			this.taskPanel.AutoScroll = ((bool)(resources.GetObject("taskPanel.AutoScroll")));
			this.taskPanel.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("taskPanel.AutoScrollMargin")));
			this.taskPanel.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("taskPanel.AutoScrollMinSize")));
			this.taskPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("taskPanel.BackgroundImage")));
			this.taskPanel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("taskPanel.Dock")));
			this.taskPanel.DockPadding.All = 2;
			this.taskPanel.Enabled = ((bool)(resources.GetObject("taskPanel.Enabled")));
			this.taskPanel.Font = ((System.Drawing.Font)(resources.GetObject("taskPanel.Font")));
			this.taskPanel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("taskPanel.ImeMode")));
			this.taskPanel.Location = ((System.Drawing.Point)(resources.GetObject("taskPanel.Location")));
			this.taskPanel.Name = "taskPanel";
			this.taskPanel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("taskPanel.RightToLeft")));
			this.taskPanel.Size = ((System.Drawing.Size)(resources.GetObject("taskPanel.Size")));
			this.taskPanel.TabIndex = ((int)(resources.GetObject("taskPanel.TabIndex")));
			this.toolTip.SetToolTip(this.taskPanel, resources.GetString("taskPanel.ToolTip"));
			this.taskPanel.Visible = ((bool)(resources.GetObject("taskPanel.Visible")));
			this.visualStyleProvider.SetVisualStyleSupport(this.taskPanel, true);
			// 
			// usrBrowserFile
			// 
			this.usrBrowserFile.AccessibleDescription = ((string)(resources.GetObject("usrBrowserFile.AccessibleDescription")));
			this.usrBrowserFile.AccessibleName = ((string)(resources.GetObject("usrBrowserFile.AccessibleName")));
			this.usrBrowserFile.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("usrBrowserFile.Anchor")));
			this.usrBrowserFile.AutoScroll = ((bool)(resources.GetObject("usrBrowserFile.AutoScroll")));
			this.usrBrowserFile.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("usrBrowserFile.AutoScrollMargin")));
			this.usrBrowserFile.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("usrBrowserFile.AutoScrollMinSize")));
			this.usrBrowserFile.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("usrBrowserFile.BackgroundImage")));
			this.usrBrowserFile.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("usrBrowserFile.Dock")));
			this.usrBrowserFile.Enabled = ((bool)(resources.GetObject("usrBrowserFile.Enabled")));
			this.usrBrowserFile.Font = ((System.Drawing.Font)(resources.GetObject("usrBrowserFile.Font")));
			this.usrBrowserFile.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("usrBrowserFile.ImeMode")));
			this.usrBrowserFile.Location = ((System.Drawing.Point)(resources.GetObject("usrBrowserFile.Location")));
			this.usrBrowserFile.Name = "usrBrowserFile";
			this.usrBrowserFile.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("usrBrowserFile.RightToLeft")));
			this.usrBrowserFile.Size = ((System.Drawing.Size)(resources.GetObject("usrBrowserFile.Size")));
			this.usrBrowserFile.TabIndex = ((int)(resources.GetObject("usrBrowserFile.TabIndex")));
			this.toolTip.SetToolTip(this.usrBrowserFile, resources.GetString("usrBrowserFile.ToolTip"));
			this.usrBrowserFile.Visible = ((bool)(resources.GetObject("usrBrowserFile.Visible")));
			this.visualStyleProvider.SetVisualStyleSupport(this.usrBrowserFile, true);
			// 
			// usrEditorIndex
			// 
			this.usrEditorIndex.AccessibleDescription = ((string)(resources.GetObject("usrEditorIndex.AccessibleDescription")));
			this.usrEditorIndex.AccessibleName = ((string)(resources.GetObject("usrEditorIndex.AccessibleName")));
			this.usrEditorIndex.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("usrEditorIndex.Anchor")));
			this.usrEditorIndex.AutoScroll = ((bool)(resources.GetObject("usrEditorIndex.AutoScroll")));
			this.usrEditorIndex.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("usrEditorIndex.AutoScrollMargin")));
			this.usrEditorIndex.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("usrEditorIndex.AutoScrollMinSize")));
			this.usrEditorIndex.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("usrEditorIndex.BackgroundImage")));
			this.usrEditorIndex.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("usrEditorIndex.Dock")));
			this.usrEditorIndex.Enabled = ((bool)(resources.GetObject("usrEditorIndex.Enabled")));
			this.usrEditorIndex.Font = ((System.Drawing.Font)(resources.GetObject("usrEditorIndex.Font")));
			this.usrEditorIndex.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("usrEditorIndex.ImeMode")));
			this.usrEditorIndex.Location = ((System.Drawing.Point)(resources.GetObject("usrEditorIndex.Location")));
			this.usrEditorIndex.Name = "usrEditorIndex";
			this.usrEditorIndex.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("usrEditorIndex.RightToLeft")));
			this.usrEditorIndex.Size = ((System.Drawing.Size)(resources.GetObject("usrEditorIndex.Size")));
			this.usrEditorIndex.TabIndex = ((int)(resources.GetObject("usrEditorIndex.TabIndex")));
			this.toolTip.SetToolTip(this.usrEditorIndex, resources.GetString("usrEditorIndex.ToolTip"));
			this.usrEditorIndex.Visible = ((bool)(resources.GetObject("usrEditorIndex.Visible")));
			this.visualStyleProvider.SetVisualStyleSupport(this.usrEditorIndex, true);
			// 
			// usrEditorDirectory
			// 
			this.usrEditorDirectory.AccessibleDescription = ((string)(resources.GetObject("usrEditorDirectory.AccessibleDescription")));
			this.usrEditorDirectory.AccessibleName = ((string)(resources.GetObject("usrEditorDirectory.AccessibleName")));
			this.usrEditorDirectory.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("usrEditorDirectory.Anchor")));
			this.usrEditorDirectory.AutoScroll = ((bool)(resources.GetObject("usrEditorDirectory.AutoScroll")));
			this.usrEditorDirectory.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("usrEditorDirectory.AutoScrollMargin")));
			this.usrEditorDirectory.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("usrEditorDirectory.AutoScrollMinSize")));
			this.usrEditorDirectory.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("usrEditorDirectory.BackgroundImage")));
			this.usrEditorDirectory.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("usrEditorDirectory.Dock")));
			this.usrEditorDirectory.Enabled = ((bool)(resources.GetObject("usrEditorDirectory.Enabled")));
			this.usrEditorDirectory.Font = ((System.Drawing.Font)(resources.GetObject("usrEditorDirectory.Font")));
			this.usrEditorDirectory.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("usrEditorDirectory.ImeMode")));
			this.usrEditorDirectory.Location = ((System.Drawing.Point)(resources.GetObject("usrEditorDirectory.Location")));
			this.usrEditorDirectory.Name = "usrEditorDirectory";
			this.usrEditorDirectory.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("usrEditorDirectory.RightToLeft")));
			this.usrEditorDirectory.Size = ((System.Drawing.Size)(resources.GetObject("usrEditorDirectory.Size")));
			this.usrEditorDirectory.TabIndex = ((int)(resources.GetObject("usrEditorDirectory.TabIndex")));
			this.toolTip.SetToolTip(this.usrEditorDirectory, resources.GetString("usrEditorDirectory.ToolTip"));
			this.usrEditorDirectory.Visible = ((bool)(resources.GetObject("usrEditorDirectory.Visible")));
			this.visualStyleProvider.SetVisualStyleSupport(this.usrEditorDirectory, true);
			// 
			// mnuTrash
			// 
			this.mnuTrash.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					 this.mnuTrashView,
																					 this.mnuTrashEmpty,
																					 this.mnuTrashOptions});
			this.mnuTrash.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mnuTrash.RightToLeft")));
			// 
			// mnuTrashView
			// 
			this.mnuTrashView.Enabled = ((bool)(resources.GetObject("mnuTrashView.Enabled")));
			this.mnuTrashView.Index = 0;
			this.mnuTrashView.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuTrashView.Shortcut")));
			this.mnuTrashView.ShowShortcut = ((bool)(resources.GetObject("mnuTrashView.ShowShortcut")));
			this.mnuTrashView.Text = resources.GetString("mnuTrashView.Text");
			this.mnuTrashView.Visible = ((bool)(resources.GetObject("mnuTrashView.Visible")));
			// 
			// mnuTrashEmpty
			// 
			this.mnuTrashEmpty.Enabled = ((bool)(resources.GetObject("mnuTrashEmpty.Enabled")));
			this.mnuTrashEmpty.Index = 1;
			this.mnuTrashEmpty.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuTrashEmpty.Shortcut")));
			this.mnuTrashEmpty.ShowShortcut = ((bool)(resources.GetObject("mnuTrashEmpty.ShowShortcut")));
			this.mnuTrashEmpty.Text = resources.GetString("mnuTrashEmpty.Text");
			this.mnuTrashEmpty.Visible = ((bool)(resources.GetObject("mnuTrashEmpty.Visible")));
			// 
			// mnuTrashOptions
			// 
			this.mnuTrashOptions.Enabled = ((bool)(resources.GetObject("mnuTrashOptions.Enabled")));
			this.mnuTrashOptions.Index = 2;
			this.mnuTrashOptions.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuTrashOptions.Shortcut")));
			this.mnuTrashOptions.ShowShortcut = ((bool)(resources.GetObject("mnuTrashOptions.ShowShortcut")));
			this.mnuTrashOptions.Text = resources.GetString("mnuTrashOptions.Text");
			this.mnuTrashOptions.Visible = ((bool)(resources.GetObject("mnuTrashOptions.Visible")));
			// 
			// mnuClip
			// 
			this.mnuClip.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					this.mnuClipView,
																					this.mnuClipOptions});
			this.mnuClip.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mnuClip.RightToLeft")));
			// 
			// mnuClipView
			// 
			this.mnuClipView.Enabled = ((bool)(resources.GetObject("mnuClipView.Enabled")));
			this.mnuClipView.Index = 0;
			this.mnuClipView.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuClipView.Shortcut")));
			this.mnuClipView.ShowShortcut = ((bool)(resources.GetObject("mnuClipView.ShowShortcut")));
			this.mnuClipView.Text = resources.GetString("mnuClipView.Text");
			this.mnuClipView.Visible = ((bool)(resources.GetObject("mnuClipView.Visible")));
			// 
			// mnuClipOptions
			// 
			this.mnuClipOptions.Enabled = ((bool)(resources.GetObject("mnuClipOptions.Enabled")));
			this.mnuClipOptions.Index = 1;
			this.mnuClipOptions.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuClipOptions.Shortcut")));
			this.mnuClipOptions.ShowShortcut = ((bool)(resources.GetObject("mnuClipOptions.ShowShortcut")));
			this.mnuClipOptions.Text = resources.GetString("mnuClipOptions.Text");
			this.mnuClipOptions.Visible = ((bool)(resources.GetObject("mnuClipOptions.Visible")));
			// 
			// mnuScriptingIDE
			// 
			this.mnuScriptingIDE.Enabled = ((bool)(resources.GetObject("mnuScriptingIDE.Enabled")));
			this.mnuScriptingIDE.Index = 1;
			this.mnuScriptingIDE.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuScriptingIDE.Shortcut")));
			this.mnuScriptingIDE.ShowShortcut = ((bool)(resources.GetObject("mnuScriptingIDE.ShowShortcut")));
			this.mnuScriptingIDE.Text = resources.GetString("mnuScriptingIDE.Text");
			this.mnuScriptingIDE.Visible = ((bool)(resources.GetObject("mnuScriptingIDE.Visible")));
			this.mnuScriptingIDE.Click += new System.EventHandler(this.mnuScriptingIDE_Click);
			// 
			// frmRalroNo
			// 
			this.AccessibleDescription = ((string)(resources.GetObject("$this.AccessibleDescription")));
			this.AccessibleName = ((string)(resources.GetObject("$this.AccessibleName")));
			this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.Controls.Add(this.pnlMain);
			this.Controls.Add(this.csplSidebar);
			this.Controls.Add(this.spbMain);
			this.Controls.Add(this.sideBar);
			this.Controls.Add(this.statusBar);
			this.Controls.Add(this.reBar);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.KeyPreview = true;
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.Menu = this.mnuBar;
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "frmRalroNo";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmRalroNo_KeyDown);
			this.Resize += new System.EventHandler(this.frmRalroNo_Resize);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.RalroNo_Closing);
			this.Load += new System.EventHandler(this.RalroNo_Load);
			this.Closed += new System.EventHandler(this.RalroNo_Closed);
			((System.ComponentModel.ISupportInitialize)(this.sbpBasicStatus)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sbpStatus)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sbpTrash)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sbpClip)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sbpProgress)).EndInit();
			this.sideBar.ResumeLayout(false);
			this.pnlMain.ResumeLayout(false);
			this.ResumeLayout(false);

		}
	}
}
