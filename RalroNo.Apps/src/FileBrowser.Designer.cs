using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Collections;
using System.Resources;
using System.Drawing.Drawing2D;
using DraleRen;
using DraleRen.Forms;
using RalroNo.Plugins;
using RalroNo.DBPF;
using RalroNo.Support;
using RalroNo.Services;


namespace RalroNo.Apps
{
	/// <summary>File Browser application.</summary>
	public partial class FileBrowser : System.Windows.Forms.UserControl
	{
		#region Designer Section

		/// <summary>
		/// Designer-generated layout; the viewers panel fills the space left after the top-docked
		/// file list and its splitter, so the order in which controls are added matters.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(RalroNo.Apps.FileBrowser));
			DraleRen.Forms.ExtendedListColumn elcName = new DraleRen.Forms.ExtendedListColumn();
			DraleRen.Forms.ExtendedListColumn elcGroup = new DraleRen.Forms.ExtendedListColumn();
			DraleRen.Forms.ExtendedListColumn elcComp = new DraleRen.Forms.ExtendedListColumn();
			DraleRen.Forms.ExtendedListColumn elcSize = new DraleRen.Forms.ExtendedListColumn();
			DraleRen.Forms.ExtendedListColumn elcLoc = new DraleRen.Forms.ExtendedListColumn();
			DraleRen.Forms.ExtendedListColumn elcPos = new DraleRen.Forms.ExtendedListColumn();
			DraleRen.Forms.ExtendedListColumn elcCompB = new DraleRen.Forms.ExtendedListColumn();
			DraleRen.Forms.ExtendedListColumn elcMarked = new DraleRen.Forms.ExtendedListColumn();
			DraleRen.Forms.ExtendedListColumn elcDeleted = new DraleRen.Forms.ExtendedListColumn();
			DraleRen.Forms.ExtendedListColumn elcTypecode = new DraleRen.Forms.ExtendedListColumn();
			DraleRen.Forms.ExtendedListColumn elcTypeid = new DraleRen.Forms.ExtendedListColumn();
			DraleRen.Forms.ExtendedListColumn elcGroupid = new DraleRen.Forms.ExtendedListColumn();
			DraleRen.Forms.ExtendedListColumn elcINstanceid = new DraleRen.Forms.ExtendedListColumn();
			DraleRen.Forms.ExtendedListColumn elcResourceid = new DraleRen.Forms.ExtendedListColumn();
			DraleRen.Forms.ExtendedListColumn elcDesc = new DraleRen.Forms.ExtendedListColumn();
			DraleRen.Forms.ExtendedListColumn elcIntname = new DraleRen.Forms.ExtendedListColumn();
			this.pnlBrowserFile = new System.Windows.Forms.Panel();
			this.pnlViewers = new System.Windows.Forms.Panel();
			this.tabsViewers = new System.Windows.Forms.TabControl();
			this.tabASCII = new System.Windows.Forms.TabPage();
			this.rtfASCII = new System.Windows.Forms.RichTextBox();
			this.tabHEX = new System.Windows.Forms.TabPage();
			this.pnlHex = new System.Windows.Forms.Panel();
			this.hexEd = new DraleRen.Forms.HexEd();
			this.mnuHexEditor = new System.Windows.Forms.ContextMenu();
			this.mnuSetDisplayRange = new System.Windows.Forms.MenuItem();
			this.menuItem8 = new System.Windows.Forms.MenuItem();
			this.mnuHexStructure = new System.Windows.Forms.MenuItem();
			this.mnuHexAddressing = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.mnuHexCheckpoint = new System.Windows.Forms.MenuItem();
			this.mnuHexRollback = new System.Windows.Forms.MenuItem();
			this.menuItem7 = new System.Windows.Forms.MenuItem();
			this.mnuHexSave = new System.Windows.Forms.MenuItem();
			this.csplDataInfo = new DraleRen.Forms.CollapsibleSplitter();
			this.pnlHexInfo = new System.Windows.Forms.Panel();
			this.lblBinaryValue = new System.Windows.Forms.Label();
			this.label13 = new System.Windows.Forms.Label();
			this.numByteWidth = new System.Windows.Forms.NumericUpDown();
			this.label10 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.lblUQWordValue = new System.Windows.Forms.Label();
			this.lblUDWordValue = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.lblUWordValue = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.lblQWordValue = new System.Windows.Forms.Label();
			this.lblQWord = new System.Windows.Forms.Label();
			this.lblDoubleValue = new System.Windows.Forms.Label();
			this.lblFloatValue = new System.Windows.Forms.Label();
			this.lblGUIDValue = new System.Windows.Forms.Label();
			this.lblDWordValue = new System.Windows.Forms.Label();
			this.lblWordValue = new System.Windows.Forms.Label();
			this.lblByteValue = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.csplFileList = new DraleRen.Forms.CollapsibleSplitter();
			this.pnlFiles = new System.Windows.Forms.Panel();
			this.listFiles2 = new DraleRen.Forms.ExtendedListView();
			this.mnuListHeader = new System.Windows.Forms.ContextMenu();
			this.mnuListHeaderShowAll = new System.Windows.Forms.MenuItem();
			this.mnuListHeaderShowBase = new System.Windows.Forms.MenuItem();
			this.menuItem3 = new System.Windows.Forms.MenuItem();
			this.mnuListHeaderGroup = new System.Windows.Forms.MenuItem();
			this.mnuListHeaderSize = new System.Windows.Forms.MenuItem();
			this.mnuListHeaderLoc = new System.Windows.Forms.MenuItem();
			this.mnuListHeaderPos = new System.Windows.Forms.MenuItem();
			this.mnuListHeaderComp = new System.Windows.Forms.MenuItem();
			this.mnuListHeaderTID = new System.Windows.Forms.MenuItem();
			this.mnuListHeaderGID = new System.Windows.Forms.MenuItem();
			this.mnuListHeaderIID = new System.Windows.Forms.MenuItem();
			this.mnuListHeaderUID = new System.Windows.Forms.MenuItem();
			this.mnuListHeaderMore = new System.Windows.Forms.MenuItem();
			this.mnuList = new System.Windows.Forms.ContextMenu();
			this.mnuListEditIndex = new System.Windows.Forms.MenuItem();
			this.mnuListSep1 = new System.Windows.Forms.MenuItem();
			this.mnuListExtract = new System.Windows.Forms.MenuItem();
			this.mnuListExtractAll = new System.Windows.Forms.MenuItem();
			this.mnuListExtractFiles = new System.Windows.Forms.MenuItem();
			this.mnuListInsert = new System.Windows.Forms.MenuItem();
			this.mnuListExport = new System.Windows.Forms.MenuItem();
			this.mnuListImport = new System.Windows.Forms.MenuItem();
			this.mnuListSep2 = new System.Windows.Forms.MenuItem();
			this.mnuListMark = new System.Windows.Forms.MenuItem();
			this.mnuListMarkMARK = new System.Windows.Forms.MenuItem();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.mnuListMarkAll = new System.Windows.Forms.MenuItem();
			this.mnuListMarkSel = new System.Windows.Forms.MenuItem();
			this.mnuListClearMarked = new System.Windows.Forms.MenuItem();
			this.mnuListDelete = new System.Windows.Forms.MenuItem();
			this.mnuListDeletedMARK = new System.Windows.Forms.MenuItem();
			this.menuItem5 = new System.Windows.Forms.MenuItem();
			this.mnuListDeleteMarked = new System.Windows.Forms.MenuItem();
			this.mnuListClearDeleted = new System.Windows.Forms.MenuItem();
			this.mnuListPurge = new System.Windows.Forms.MenuItem();
			this.mnuListCompressed = new System.Windows.Forms.MenuItem();
			this.mnuListSep3 = new System.Windows.Forms.MenuItem();
			this.mnuListMultiselect = new System.Windows.Forms.MenuItem();
			this.mnuListRefresh = new System.Windows.Forms.MenuItem();
			this.mnuListSep4 = new System.Windows.Forms.MenuItem();
			this.mnuListExtractTags = new System.Windows.Forms.MenuItem();
			this.mnuListFilter = new System.Windows.Forms.MenuItem();
			this.mnuListSearch = new System.Windows.Forms.MenuItem();
			this.pnlTGI = new System.Windows.Forms.Panel();
			this.lblTGIResource = new System.Windows.Forms.Label();
			this.label12 = new System.Windows.Forms.Label();
			this.lblTGIInstance = new System.Windows.Forms.Label();
			this.lblTGIInstanceLabel = new System.Windows.Forms.Label();
			this.lblTGIGroup = new System.Windows.Forms.Label();
			this.lblTGIGroupLabel = new System.Windows.Forms.Label();
			this.lblTGIType = new System.Windows.Forms.Label();
			this.lblTGITypeLabel = new System.Windows.Forms.Label();
			this.csplNamespace = new DraleRen.Forms.CollapsibleSplitter();
			this.treeNamespace = new System.Windows.Forms.TreeView();
			this.mnuNamespace = new System.Windows.Forms.ContextMenu();
			this.mnuNamespaces = new System.Windows.Forms.MenuItem();
			this.mnuNamespacesCreate = new System.Windows.Forms.MenuItem();
			this.menuItem12 = new System.Windows.Forms.MenuItem();
			this.mnuNamespacesSave = new System.Windows.Forms.MenuItem();
			this.mnuNamespacesSaveAs = new System.Windows.Forms.MenuItem();
			this.mnuNamespacesSaveAll = new System.Windows.Forms.MenuItem();
			this.menuItem14 = new System.Windows.Forms.MenuItem();
			this.mnuNamespaceCloseCurrent = new System.Windows.Forms.MenuItem();
			this.mnuNamespaceSetCurrent = new System.Windows.Forms.MenuItem();
			this.mnuDBPFFiles = new System.Windows.Forms.MenuItem();
			this.mnuDBPFFilesCreate = new System.Windows.Forms.MenuItem();
			this.menuItem15 = new System.Windows.Forms.MenuItem();
			this.mnuDBPFFilesSave = new System.Windows.Forms.MenuItem();
			this.mnuDBPFFilesSaveAs = new System.Windows.Forms.MenuItem();
			this.mnuDBPFFilesSaveAll = new System.Windows.Forms.MenuItem();
			this.menuItem11 = new System.Windows.Forms.MenuItem();
			this.mnuDBPFFilesCloseCurrent = new System.Windows.Forms.MenuItem();
			this.mnuDBPFFilesCloseAll = new System.Windows.Forms.MenuItem();
			this.menuItem6 = new System.Windows.Forms.MenuItem();
			this.mnuDBPFFilesPurgeClosed = new System.Windows.Forms.MenuItem();
			this.mnuDBPFFilesRemoveSelected = new System.Windows.Forms.MenuItem();
			this.menuItem19 = new System.Windows.Forms.MenuItem();
			this.mnuNamespaceRefresh = new System.Windows.Forms.MenuItem();
			this.mnuNamespaceExtract = new System.Windows.Forms.MenuItem();
			this.mnuNamespacesExtractAll = new System.Windows.Forms.MenuItem();
			this.mnuNamespacesExtractFiles = new System.Windows.Forms.MenuItem();
			this.menuItem4 = new System.Windows.Forms.MenuItem();
			this.mnuProperties = new System.Windows.Forms.MenuItem();
			this.imgSpaceTree = new System.Windows.Forms.ImageList(this.components);
			this.imgLst = new System.Windows.Forms.ImageList(this.components);
			this.imgFileTypes = new System.Windows.Forms.ImageList(this.components);
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.visualStyleProvider1 = new Skybound.VisualStyles.VisualStyleProvider();
			this.pnlBrowserFile.SuspendLayout();
			this.pnlViewers.SuspendLayout();
			this.tabsViewers.SuspendLayout();
			this.tabASCII.SuspendLayout();
			this.tabHEX.SuspendLayout();
			this.pnlHex.SuspendLayout();
			this.pnlHexInfo.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numByteWidth)).BeginInit();
			this.pnlFiles.SuspendLayout();
			this.pnlTGI.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlBrowserFile
			// 
			this.pnlBrowserFile.Controls.Add(this.pnlViewers);
			this.pnlBrowserFile.Controls.Add(this.csplFileList);
			this.pnlBrowserFile.Controls.Add(this.pnlFiles);
			this.pnlBrowserFile.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlBrowserFile.Location = new System.Drawing.Point(0, 0);
			this.pnlBrowserFile.Name = "pnlBrowserFile";
			this.pnlBrowserFile.Size = new System.Drawing.Size(744, 592);
			this.pnlBrowserFile.TabIndex = 1;
			this.visualStyleProvider1.SetVisualStyleSupport(this.pnlBrowserFile, true);
			// 
			// pnlViewers
			// 
			this.pnlViewers.Controls.Add(this.tabsViewers);
			this.pnlViewers.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlViewers.DockPadding.All = 2;
			this.pnlViewers.Location = new System.Drawing.Point(0, 232);
			this.pnlViewers.Name = "pnlViewers";
			this.pnlViewers.Size = new System.Drawing.Size(744, 360);
			this.pnlViewers.TabIndex = 2;
			this.visualStyleProvider1.SetVisualStyleSupport(this.pnlViewers, true);
			// 
			// tabsViewers
			// 
			this.tabsViewers.Controls.Add(this.tabASCII);
			this.tabsViewers.Controls.Add(this.tabHEX);
			this.tabsViewers.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabsViewers.Location = new System.Drawing.Point(2, 2);
			this.tabsViewers.Name = "tabsViewers";
			this.tabsViewers.SelectedIndex = 0;
			this.tabsViewers.Size = new System.Drawing.Size(740, 356);
			this.tabsViewers.TabIndex = 0;
			this.visualStyleProvider1.SetVisualStyleSupport(this.tabsViewers, true);
			// 
			// tabASCII
			// 
			this.tabASCII.Controls.Add(this.rtfASCII);
			this.tabASCII.Location = new System.Drawing.Point(4, 22);
			this.tabASCII.Name = "tabASCII";
			this.tabASCII.Size = new System.Drawing.Size(732, 330);
			this.tabASCII.TabIndex = 0;
			this.tabASCII.Text = "ASCII Editor";
			this.visualStyleProvider1.SetVisualStyleSupport(this.tabASCII, true);
			// 
			// rtfASCII
			// 
			this.rtfASCII.Dock = System.Windows.Forms.DockStyle.Fill;
			this.rtfASCII.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.rtfASCII.Location = new System.Drawing.Point(0, 0);
			this.rtfASCII.Name = "rtfASCII";
			this.rtfASCII.Size = new System.Drawing.Size(732, 330);
			this.rtfASCII.TabIndex = 0;
			this.rtfASCII.Text = "";
			// 
			// tabHEX
			// 
			this.tabHEX.Controls.Add(this.pnlHex);
			this.tabHEX.Controls.Add(this.csplDataInfo);
			this.tabHEX.Controls.Add(this.pnlHexInfo);
			this.tabHEX.Location = new System.Drawing.Point(4, 22);
			this.tabHEX.Name = "tabHEX";
			this.tabHEX.Size = new System.Drawing.Size(732, 330);
			this.tabHEX.TabIndex = 1;
			this.tabHEX.Text = "HEX Editor";
			this.tabHEX.Visible = false;
			this.visualStyleProvider1.SetVisualStyleSupport(this.tabHEX, true);
			// 
			// pnlHex
			// 
			this.pnlHex.Controls.Add(this.hexEd);
			this.pnlHex.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlHex.Location = new System.Drawing.Point(0, 0);
			this.pnlHex.Name = "pnlHex";
			this.pnlHex.Size = new System.Drawing.Size(508, 330);
			this.pnlHex.TabIndex = 0;
			this.visualStyleProvider1.SetVisualStyleSupport(this.pnlHex, true);
			// 
			// hexEd
			// 
			this.hexEd.ByteWidth = 8;
			this.hexEd.ContextMenu = this.mnuHexEditor;
			this.hexEd.Dock = System.Windows.Forms.DockStyle.Fill;
			this.hexEd.EditBackColor = System.Drawing.SystemColors.Window;
			this.hexEd.EditForeColor = System.Drawing.SystemColors.ControlText;
			this.hexEd.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.hexEd.HexRowAddresses = false;
			this.hexEd.HexSelColor = System.Drawing.SystemColors.AppWorkspace;
			this.hexEd.HexTextColor = System.Drawing.SystemColors.ControlText;
			this.hexEd.HexTextSelColor = System.Drawing.SystemColors.Control;
			this.hexEd.HexTileColor = System.Drawing.SystemColors.Control;
			this.hexEd.HexTileWidth = 20;
			this.hexEd.LeftMargin = 60;
			this.hexEd.Location = new System.Drawing.Point(0, 0);
			this.hexEd.MarginColor = System.Drawing.SystemColors.Control;
			this.hexEd.Name = "hexEd";
			this.hexEd.ShowLeftMargin = true;
			this.hexEd.ShowTopMargin = true;
			this.hexEd.Size = new System.Drawing.Size(508, 330);
			this.hexEd.TabIndex = 0;
			this.hexEd.Text = "hexEd1";
			this.hexEd.TileHeight = 20;
			this.hexEd.TopMargin = 25;
			this.hexEd.ValueSelColor = System.Drawing.SystemColors.AppWorkspace;
			this.hexEd.ValueTextColor = System.Drawing.SystemColors.ControlText;
			this.hexEd.ValueTextSelColor = System.Drawing.SystemColors.Control;
			this.hexEd.ValueTileColor = System.Drawing.SystemColors.ControlLight;
			this.hexEd.ValueTileWidth = 15;
			this.hexEd.SelectionChanged += new System.EventHandler(this.hexEd_SelectionChanged);
			// 
			// mnuHexEditor
			// 
			this.mnuHexEditor.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						 this.mnuSetDisplayRange,
																						 this.menuItem8,
																						 this.mnuHexStructure,
																						 this.mnuHexAddressing,
																						 this.menuItem2,
																						 this.mnuHexCheckpoint,
																						 this.mnuHexRollback,
																						 this.menuItem7,
																						 this.mnuHexSave});
			// 
			// mnuSetDisplayRange
			// 
			this.mnuSetDisplayRange.Index = 0;
			this.mnuSetDisplayRange.Text = "Set Display Range...";
			this.mnuSetDisplayRange.Click += new System.EventHandler(this.mnuSetDisplayRange_Click);
			// 
			// menuItem8
			// 
			this.menuItem8.Index = 1;
			this.menuItem8.Text = "-";
			// 
			// mnuHexStructure
			// 
			this.mnuHexStructure.Index = 2;
			this.mnuHexStructure.Text = "Structure Builder...";
			this.mnuHexStructure.Click += new System.EventHandler(this.mnuHexStructure_Click);
			// 
			// mnuHexAddressing
			// 
			this.mnuHexAddressing.Index = 3;
			this.mnuHexAddressing.Text = "Hex Addressing";
			this.mnuHexAddressing.Click += new System.EventHandler(this.mnuHexAddressing_Click);
			// 
			// menuItem2
			// 
			this.menuItem2.Index = 4;
			this.menuItem2.Text = "-";
			// 
			// mnuHexCheckpoint
			// 
			this.mnuHexCheckpoint.Index = 5;
			this.mnuHexCheckpoint.Text = "Set Checkpoint";
			this.mnuHexCheckpoint.Click += new System.EventHandler(this.mnuHexCheckpoint_Click);
			// 
			// mnuHexRollback
			// 
			this.mnuHexRollback.Index = 6;
			this.mnuHexRollback.Text = "Roll Back...";
			this.mnuHexRollback.Click += new System.EventHandler(this.mnuHexRollback_Click);
			// 
			// menuItem7
			// 
			this.menuItem7.Index = 7;
			this.menuItem7.Text = "-";
			// 
			// mnuHexSave
			// 
			this.mnuHexSave.Index = 8;
			this.mnuHexSave.Text = "Save";
			this.mnuHexSave.Click += new System.EventHandler(this.mnuHexSave_Click);
			// 
			// csplDataInfo
			// 
			this.csplDataInfo.AnimationDelay = 20;
			this.csplDataInfo.AnimationStep = 20;
			this.csplDataInfo.BorderStyle3D = System.Windows.Forms.Border3DStyle.RaisedOuter;
			this.csplDataInfo.ControlToHide = this.pnlHexInfo;
			this.csplDataInfo.Dock = System.Windows.Forms.DockStyle.Right;
			this.csplDataInfo.ExpandParentForm = false;
			this.csplDataInfo.Location = new System.Drawing.Point(508, 0);
			this.csplDataInfo.Name = "csplDataInfo";
			this.csplDataInfo.TabIndex = 1;
			this.csplDataInfo.TabStop = false;
			this.csplDataInfo.UseAnimations = true;
			this.csplDataInfo.VisualStyle=DraleRen.Forms.VisualStyles.XPComctl;
			// 
			// pnlHexInfo
			// 
			this.pnlHexInfo.Controls.Add(this.lblBinaryValue);
			this.pnlHexInfo.Controls.Add(this.label13);
			this.pnlHexInfo.Controls.Add(this.numByteWidth);
			this.pnlHexInfo.Controls.Add(this.label10);
			this.pnlHexInfo.Controls.Add(this.label8);
			this.pnlHexInfo.Controls.Add(this.lblUQWordValue);
			this.pnlHexInfo.Controls.Add(this.lblUDWordValue);
			this.pnlHexInfo.Controls.Add(this.label9);
			this.pnlHexInfo.Controls.Add(this.lblUWordValue);
			this.pnlHexInfo.Controls.Add(this.label7);
			this.pnlHexInfo.Controls.Add(this.lblQWordValue);
			this.pnlHexInfo.Controls.Add(this.lblQWord);
			this.pnlHexInfo.Controls.Add(this.lblDoubleValue);
			this.pnlHexInfo.Controls.Add(this.lblFloatValue);
			this.pnlHexInfo.Controls.Add(this.lblGUIDValue);
			this.pnlHexInfo.Controls.Add(this.lblDWordValue);
			this.pnlHexInfo.Controls.Add(this.lblWordValue);
			this.pnlHexInfo.Controls.Add(this.lblByteValue);
			this.pnlHexInfo.Controls.Add(this.label6);
			this.pnlHexInfo.Controls.Add(this.label5);
			this.pnlHexInfo.Controls.Add(this.label4);
			this.pnlHexInfo.Controls.Add(this.label3);
			this.pnlHexInfo.Controls.Add(this.label2);
			this.pnlHexInfo.Controls.Add(this.label1);
			this.pnlHexInfo.Dock = System.Windows.Forms.DockStyle.Right;
			this.pnlHexInfo.Location = new System.Drawing.Point(516, 0);
			this.pnlHexInfo.Name = "pnlHexInfo";
			this.pnlHexInfo.Size = new System.Drawing.Size(216, 330);
			this.pnlHexInfo.TabIndex = 2;
			this.visualStyleProvider1.SetVisualStyleSupport(this.pnlHexInfo, true);
			// 
			// lblBinaryValue
			// 
			this.lblBinaryValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.lblBinaryValue.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblBinaryValue.Location = new System.Drawing.Point(72, 192);
			this.lblBinaryValue.Name = "lblBinaryValue";
			this.lblBinaryValue.Size = new System.Drawing.Size(140, 56);
			this.lblBinaryValue.TabIndex = 23;
			this.lblBinaryValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.lblBinaryValue, true);
			// 
			// label13
			// 
			this.label13.Location = new System.Drawing.Point(8, 192);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(64, 24);
			this.label13.TabIndex = 22;
			this.label13.Text = "Binary:";
			this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label13, true);
			// 
			// numByteWidth
			// 
			this.numByteWidth.Location = new System.Drawing.Point(88, 280);
			this.numByteWidth.Name = "numByteWidth";
			this.numByteWidth.Size = new System.Drawing.Size(64, 20);
			this.numByteWidth.TabIndex = 21;
			this.numByteWidth.Value = new System.Decimal(new int[] {
																	   8,
																	   0,
																	   0,
																	   0});
			this.visualStyleProvider1.SetVisualStyleSupport(this.numByteWidth, true);
			this.numByteWidth.ValueChanged += new System.EventHandler(this.numByteWidth_ValueChanged);
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(8, 280);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(80, 24);
			this.label10.TabIndex = 20;
			this.label10.Text = "Byte Width:";
			this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label10, true);
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(8, 128);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(64, 16);
			this.label8.TabIndex = 19;
			this.label8.Text = "U. QWord:";
			this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label8, true);
			// 
			// lblUQWordValue
			// 
			this.lblUQWordValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.lblUQWordValue.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblUQWordValue.Location = new System.Drawing.Point(72, 128);
			this.lblUQWordValue.Name = "lblUQWordValue";
			this.lblUQWordValue.Size = new System.Drawing.Size(140, 16);
			this.lblUQWordValue.TabIndex = 18;
			this.lblUQWordValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.lblUQWordValue, true);
			// 
			// lblUDWordValue
			// 
			this.lblUDWordValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.lblUDWordValue.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblUDWordValue.Location = new System.Drawing.Point(72, 88);
			this.lblUDWordValue.Name = "lblUDWordValue";
			this.lblUDWordValue.Size = new System.Drawing.Size(140, 16);
			this.lblUDWordValue.TabIndex = 17;
			this.lblUDWordValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.lblUDWordValue, true);
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(8, 88);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(64, 16);
			this.label9.TabIndex = 16;
			this.label9.Text = "U. DWord:";
			this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label9, true);
			// 
			// lblUWordValue
			// 
			this.lblUWordValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.lblUWordValue.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblUWordValue.Location = new System.Drawing.Point(72, 48);
			this.lblUWordValue.Name = "lblUWordValue";
			this.lblUWordValue.Size = new System.Drawing.Size(140, 16);
			this.lblUWordValue.TabIndex = 15;
			this.lblUWordValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.lblUWordValue, true);
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(8, 48);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(64, 16);
			this.label7.TabIndex = 14;
			this.label7.Text = "U. Word:";
			this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label7, true);
			// 
			// lblQWordValue
			// 
			this.lblQWordValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.lblQWordValue.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblQWordValue.Location = new System.Drawing.Point(72, 112);
			this.lblQWordValue.Name = "lblQWordValue";
			this.lblQWordValue.Size = new System.Drawing.Size(140, 16);
			this.lblQWordValue.TabIndex = 13;
			this.lblQWordValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.lblQWordValue, true);
			// 
			// lblQWord
			// 
			this.lblQWord.Location = new System.Drawing.Point(8, 112);
			this.lblQWord.Name = "lblQWord";
			this.lblQWord.Size = new System.Drawing.Size(64, 16);
			this.lblQWord.TabIndex = 12;
			this.lblQWord.Text = "QWord:";
			this.lblQWord.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.lblQWord, true);
			// 
			// lblDoubleValue
			// 
			this.lblDoubleValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.lblDoubleValue.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblDoubleValue.Location = new System.Drawing.Point(72, 168);
			this.lblDoubleValue.Name = "lblDoubleValue";
			this.lblDoubleValue.Size = new System.Drawing.Size(140, 16);
			this.lblDoubleValue.TabIndex = 11;
			this.lblDoubleValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.lblDoubleValue, true);
			// 
			// lblFloatValue
			// 
			this.lblFloatValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.lblFloatValue.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblFloatValue.Location = new System.Drawing.Point(72, 152);
			this.lblFloatValue.Name = "lblFloatValue";
			this.lblFloatValue.Size = new System.Drawing.Size(140, 16);
			this.lblFloatValue.TabIndex = 10;
			this.lblFloatValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.lblFloatValue, true);
			// 
			// lblGUIDValue
			// 
			this.lblGUIDValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.lblGUIDValue.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblGUIDValue.Location = new System.Drawing.Point(72, 256);
			this.lblGUIDValue.Name = "lblGUIDValue";
			this.lblGUIDValue.Size = new System.Drawing.Size(140, 16);
			this.lblGUIDValue.TabIndex = 9;
			this.lblGUIDValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.lblGUIDValue, true);
			// 
			// lblDWordValue
			// 
			this.lblDWordValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.lblDWordValue.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblDWordValue.Location = new System.Drawing.Point(72, 72);
			this.lblDWordValue.Name = "lblDWordValue";
			this.lblDWordValue.Size = new System.Drawing.Size(140, 16);
			this.lblDWordValue.TabIndex = 8;
			this.lblDWordValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.lblDWordValue, true);
			// 
			// lblWordValue
			// 
			this.lblWordValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.lblWordValue.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblWordValue.Location = new System.Drawing.Point(72, 32);
			this.lblWordValue.Name = "lblWordValue";
			this.lblWordValue.Size = new System.Drawing.Size(140, 16);
			this.lblWordValue.TabIndex = 7;
			this.lblWordValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.lblWordValue, true);
			// 
			// lblByteValue
			// 
			this.lblByteValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.lblByteValue.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblByteValue.Location = new System.Drawing.Point(72, 8);
			this.lblByteValue.Name = "lblByteValue";
			this.lblByteValue.Size = new System.Drawing.Size(140, 16);
			this.lblByteValue.TabIndex = 6;
			this.lblByteValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.lblByteValue, true);
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(8, 168);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(64, 16);
			this.label6.TabIndex = 5;
			this.label6.Text = "Double:";
			this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label6, true);
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(8, 152);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(64, 16);
			this.label5.TabIndex = 4;
			this.label5.Text = "Float:";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label5, true);
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(8, 256);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(64, 16);
			this.label4.TabIndex = 3;
			this.label4.Text = "GUID:";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label4, true);
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(8, 72);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(64, 16);
			this.label3.TabIndex = 2;
			this.label3.Text = "DWord:";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label3, true);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 32);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(64, 16);
			this.label2.TabIndex = 1;
			this.label2.Text = "Word:";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label2, true);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(64, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "Byte:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label1, true);
			// 
			// csplFileList
			// 
			this.csplFileList.AnimationDelay = 10;
			this.csplFileList.AnimationStep = 20;
			this.csplFileList.BackColor = System.Drawing.SystemColors.Control;
			this.csplFileList.BorderStyle3D = System.Windows.Forms.Border3DStyle.RaisedInner;
			this.csplFileList.ControlToHide = this.pnlFiles;
			this.csplFileList.Dock = System.Windows.Forms.DockStyle.Top;
			this.csplFileList.ExpandParentForm = false;
			this.csplFileList.Location = new System.Drawing.Point(0, 224);
			this.csplFileList.Name = "csplFileList";
			this.csplFileList.TabIndex = 3;
			this.csplFileList.TabStop = false;
			this.csplFileList.UseAnimations = false;
			this.csplFileList.VisualStyle=DraleRen.Forms.VisualStyles.XPComctl;
			// 
			// pnlFiles
			// 
			this.pnlFiles.Controls.Add(this.listFiles2);
			this.pnlFiles.Controls.Add(this.pnlTGI);
			this.pnlFiles.Controls.Add(this.csplNamespace);
			this.pnlFiles.Controls.Add(this.treeNamespace);
			this.pnlFiles.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlFiles.Location = new System.Drawing.Point(0, 0);
			this.pnlFiles.Name = "pnlFiles";
			this.pnlFiles.Size = new System.Drawing.Size(744, 224);
			this.pnlFiles.TabIndex = 0;
			this.visualStyleProvider1.SetVisualStyleSupport(this.pnlFiles, true);
			// 
			// listFiles2
			// 
			this.listFiles2.BackColor = System.Drawing.SystemColors.Window;
			this.listFiles2.BorderStyle = System.Windows.Forms.Border3DStyle.Sunken;
			elcName.Alignment = DraleRen.Forms.ItemAlignment.Left;
			elcName.BgColor = System.Drawing.SystemColors.Control;
			elcName.Comparer = null;
			elcName.ControlType = DraleRen.Forms.EmbeddedControl.None;
			elcName.FgColor = System.Drawing.SystemColors.ControlText;
			elcName.Format = DraleRen.Forms.TextFormat.Tag;
			elcName.SelectionBlend = 64;
			elcName.SortStyle = DraleRen.Forms.SortStyle.None;
			elcName.Tag = null;
			elcName.Text = "Entry Name";
			elcName.Width = 150;
			elcGroup.Alignment = DraleRen.Forms.ItemAlignment.Left;
			elcGroup.BgColor = System.Drawing.SystemColors.Control;
			elcGroup.Comparer = null;
			elcGroup.ControlType = DraleRen.Forms.EmbeddedControl.None;
			elcGroup.FgColor = System.Drawing.SystemColors.ControlText;
			elcGroup.Format = DraleRen.Forms.TextFormat.Tag;
			elcGroup.SelectionBlend = 64;
			elcGroup.SortStyle = DraleRen.Forms.SortStyle.None;
			elcGroup.Tag = null;
			elcGroup.Text = "Group Name";
			elcGroup.Width = 100;
			elcComp.Alignment = DraleRen.Forms.ItemAlignment.Left;
			elcComp.BgColor = System.Drawing.SystemColors.Control;
			elcComp.Comparer = null;
			elcComp.ControlType = DraleRen.Forms.EmbeddedControl.None;
			elcComp.FgColor = System.Drawing.SystemColors.ControlText;
			elcComp.Format = DraleRen.Forms.TextFormat.Tag;
			elcComp.SelectionBlend = 64;
			elcComp.SortStyle = DraleRen.Forms.SortStyle.Ascending;
			elcComp.Tag = null;
			elcComp.Text = "Comp. Size";
			elcComp.Visible = false;
			elcComp.Width = 65;
			elcSize.Alignment = DraleRen.Forms.ItemAlignment.Left;
			elcSize.BgColor = System.Drawing.SystemColors.Control;
			elcSize.Comparer = null;
			elcSize.ControlType = DraleRen.Forms.EmbeddedControl.None;
			elcSize.FgColor = System.Drawing.SystemColors.ControlText;
			elcSize.Format = DraleRen.Forms.TextFormat.Tag;
			elcSize.SelectionBlend = 64;
			elcSize.SortStyle = DraleRen.Forms.SortStyle.Ascending;
			elcSize.Tag = null;
			elcSize.Text = "Size";
			elcSize.Visible = false;
			elcSize.Width = 55;
			elcLoc.Alignment = DraleRen.Forms.ItemAlignment.Left;
			elcLoc.BgColor = System.Drawing.SystemColors.Control;
			elcLoc.Comparer = null;
			elcLoc.ControlType = DraleRen.Forms.EmbeddedControl.None;
			elcLoc.FgColor = System.Drawing.SystemColors.ControlText;
			elcLoc.Format = DraleRen.Forms.TextFormat.Tag;
			elcLoc.SelectionBlend = 64;
			elcLoc.SortStyle = DraleRen.Forms.SortStyle.Ascending;
			elcLoc.Tag = null;
			elcLoc.Text = "Location";
			elcLoc.Visible = false;
			elcLoc.Width = 65;
			elcPos.Alignment = DraleRen.Forms.ItemAlignment.Left;
			elcPos.BgColor = System.Drawing.SystemColors.Control;
			elcPos.Comparer = null;
			elcPos.ControlType = DraleRen.Forms.EmbeddedControl.None;
			elcPos.FgColor = System.Drawing.SystemColors.ControlText;
			elcPos.Format = DraleRen.Forms.TextFormat.Tag;
			elcPos.SelectionBlend = 64;
			elcPos.SortStyle = DraleRen.Forms.SortStyle.Ascending;
			elcPos.Tag = null;
			elcPos.Text = "Position";
			elcPos.Visible = false;
			elcPos.Width = 55;
			elcCompB.Alignment = DraleRen.Forms.ItemAlignment.Center;
			elcCompB.BgColor = System.Drawing.SystemColors.Control;
			elcCompB.Comparer = null;
			elcCompB.ControlOnly = true;
			elcCompB.ControlType = DraleRen.Forms.EmbeddedControl.CheckBox;
			elcCompB.FgColor = System.Drawing.SystemColors.ControlText;
			elcCompB.Format = DraleRen.Forms.TextFormat.Tag;
			elcCompB.SelectionBlend = 64;
			elcCompB.SortStyle = DraleRen.Forms.SortStyle.None;
			elcCompB.Tag = null;
			elcCompB.Text = "Comp.";
			elcCompB.Width = 45;
			elcMarked.Alignment = DraleRen.Forms.ItemAlignment.Center;
			elcMarked.BgColor = System.Drawing.SystemColors.Control;
			elcMarked.Comparer = null;
			elcMarked.ControlOnly = true;
			elcMarked.ControlType = DraleRen.Forms.EmbeddedControl.CheckBox;
			elcMarked.FgColor = System.Drawing.SystemColors.ControlText;
			elcMarked.Format = DraleRen.Forms.TextFormat.Tag;
			elcMarked.SelectionBlend = 64;
			elcMarked.SortStyle = DraleRen.Forms.SortStyle.None;
			elcMarked.Tag = null;
			elcMarked.Text = "Marked";
			elcMarked.Visible = false;
			elcMarked.Width = 50;
			elcDeleted.Alignment = DraleRen.Forms.ItemAlignment.Center;
			elcDeleted.BgColor = System.Drawing.SystemColors.Control;
			elcDeleted.Comparer = null;
			elcDeleted.ControlOnly = true;
			elcDeleted.ControlType = DraleRen.Forms.EmbeddedControl.CheckBox;
			elcDeleted.FgColor = System.Drawing.SystemColors.ControlText;
			elcDeleted.Format = DraleRen.Forms.TextFormat.Tag;
			elcDeleted.SelectionBlend = 64;
			elcDeleted.SortStyle = DraleRen.Forms.SortStyle.None;
			elcDeleted.Tag = null;
			elcDeleted.Text = "Deleted";
			elcDeleted.Visible = false;
			elcDeleted.Width = 50;
			elcTypecode.Alignment = DraleRen.Forms.ItemAlignment.Left;
			elcTypecode.BgColor = System.Drawing.SystemColors.Control;
			elcTypecode.Comparer = null;
			elcTypecode.ControlType = DraleRen.Forms.EmbeddedControl.None;
			elcTypecode.FgColor = System.Drawing.SystemColors.ControlText;
			elcTypecode.Format = DraleRen.Forms.TextFormat.Tag;
			elcTypecode.SelectionBlend = 64;
			elcTypecode.SortStyle = DraleRen.Forms.SortStyle.None;
			elcTypecode.Tag = null;
			elcTypecode.Text = "Type Code";
			elcTypecode.Width = 72;
			elcTypeid.Alignment = DraleRen.Forms.ItemAlignment.Left;
			elcTypeid.BgColor = System.Drawing.SystemColors.Control;
			elcTypeid.Comparer = null;
			elcTypeid.ControlType = DraleRen.Forms.EmbeddedControl.None;
			elcTypeid.FgColor = System.Drawing.SystemColors.ControlText;
			elcTypeid.Format = DraleRen.Forms.TextFormat.Tag;
			elcTypeid.SelectionBlend = 64;
			elcTypeid.SortStyle = DraleRen.Forms.SortStyle.HexTag;
			elcTypeid.Tag = null;
			elcTypeid.Text = "Type ID";
			elcTypeid.Width = 90;
			elcGroupid.Alignment = DraleRen.Forms.ItemAlignment.Left;
			elcGroupid.BgColor = System.Drawing.SystemColors.Control;
			elcGroupid.Comparer = null;
			elcGroupid.ControlType = DraleRen.Forms.EmbeddedControl.None;
			elcGroupid.FgColor = System.Drawing.SystemColors.ControlText;
			elcGroupid.Format = DraleRen.Forms.TextFormat.Tag;
			elcGroupid.SelectionBlend = 64;
			elcGroupid.SortStyle = DraleRen.Forms.SortStyle.HexTag;
			elcGroupid.Tag = null;
			elcGroupid.Text = "Group ID";
			elcGroupid.Width = 90;
			elcINstanceid.Alignment = DraleRen.Forms.ItemAlignment.Left;
			elcINstanceid.BgColor = System.Drawing.SystemColors.Control;
			elcINstanceid.Comparer = null;
			elcINstanceid.ControlType = DraleRen.Forms.EmbeddedControl.None;
			elcINstanceid.FgColor = System.Drawing.SystemColors.ControlText;
			elcINstanceid.Format = DraleRen.Forms.TextFormat.Tag;
			elcINstanceid.SelectionBlend = 64;
			elcINstanceid.SortStyle = DraleRen.Forms.SortStyle.HexTag;
			elcINstanceid.Tag = null;
			elcINstanceid.Text = "Instance ID";
			elcINstanceid.Width = 90;
			elcResourceid.Alignment = DraleRen.Forms.ItemAlignment.Left;
			elcResourceid.BgColor = System.Drawing.SystemColors.Control;
			elcResourceid.Comparer = null;
			elcResourceid.ControlType = DraleRen.Forms.EmbeddedControl.None;
			elcResourceid.FgColor = System.Drawing.SystemColors.ControlText;
			elcResourceid.Format = DraleRen.Forms.TextFormat.Tag;
			elcResourceid.SelectionBlend = 64;
			elcResourceid.SortStyle = DraleRen.Forms.SortStyle.HexTag;
			elcResourceid.Tag = null;
			elcResourceid.Text = "Resource ID";
			elcResourceid.Width = 90;
			elcDesc.Alignment = DraleRen.Forms.ItemAlignment.Left;
			elcDesc.BgColor = System.Drawing.SystemColors.Control;
			elcDesc.Comparer = null;
			elcDesc.ControlType = DraleRen.Forms.EmbeddedControl.None;
			elcDesc.FgColor = System.Drawing.SystemColors.ControlText;
			elcDesc.Format = DraleRen.Forms.TextFormat.Tag;
			elcDesc.SelectionBlend = 64;
			elcDesc.SortStyle = DraleRen.Forms.SortStyle.None;
			elcDesc.Tag = null;
			elcDesc.Text = "Description";
			elcDesc.Visible = false;
			elcDesc.Width = 200;
			elcIntname.Alignment = DraleRen.Forms.ItemAlignment.Left;
			elcIntname.BgColor = System.Drawing.SystemColors.Control;
			elcIntname.Comparer = null;
			elcIntname.ControlType = DraleRen.Forms.EmbeddedControl.None;
			elcIntname.FgColor = System.Drawing.SystemColors.ControlText;
			elcIntname.Format = DraleRen.Forms.TextFormat.Tag;
			elcIntname.SelectionBlend = 64;
			elcIntname.SortStyle = DraleRen.Forms.SortStyle.None;
			elcIntname.Tag = null;
			elcIntname.Text = "Internal Name/Tag";
			elcIntname.Visible = false;
			elcIntname.Width = 200;
			this.listFiles2.Columns.AddRange(new DraleRen.Forms.ExtendedListColumn[] {
																							   elcName,
																							   elcGroup,
																							   elcComp,
																							   elcSize,
																							   elcLoc,
																							   elcPos,
																							   elcCompB,
																							   elcMarked,
																							   elcDeleted,
																							   elcTypecode,
																							   elcTypeid,
																							   elcGroupid,
																							   elcINstanceid,
																							   elcResourceid,
																							   elcDesc,
																							   elcIntname});
			this.listFiles2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listFiles2.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.listFiles2.GradientColor1 = System.Drawing.SystemColors.ControlLightLight;
			this.listFiles2.GradientColor2 = System.Drawing.SystemColors.Window;
			this.listFiles2.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
			this.listFiles2.HatchColor1 = System.Drawing.SystemColors.Window;
			this.listFiles2.HatchColor2 = System.Drawing.SystemColors.Control;
			this.listFiles2.HatchGradientBlend1 = 128;
			this.listFiles2.HatchGradientBlend2 = 192;
			this.listFiles2.HatchStyle = System.Drawing.Drawing2D.HatchStyle.DarkUpwardDiagonal;
			this.listFiles2.HeaderBlend = 192;
			this.listFiles2.HeaderHeight = 22;
			this.listFiles2.HeaderMenu = this.mnuListHeader;
			this.listFiles2.ItemMenu = this.mnuList;
			this.listFiles2.Location = new System.Drawing.Point(176, 0);
			this.listFiles2.MultiSelect = false;
			this.listFiles2.Name = "listFiles2";
			this.listFiles2.RowHoverBlend = 128;
			this.listFiles2.RowHoverColor = System.Drawing.SystemColors.Control;
			this.listFiles2.SelectedRowBackground = System.Drawing.SystemColors.Highlight;
			this.listFiles2.SelectedRowForeground = System.Drawing.SystemColors.HighlightText;
			this.listFiles2.ShowHeader = true;
			this.listFiles2.Size = new System.Drawing.Size(568, 208);
			this.listFiles2.TabIndex = 4;
			this.listFiles2.UseGradient = false;
			this.listFiles2.UseHatching = false;
			this.listFiles2.SelectedIndexChanged += new System.EventHandler(this.listFiles2_SelectedIndexChanged);
			// 
			// mnuListHeader
			// 
			this.mnuListHeader.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						  this.mnuListHeaderShowAll,
																						  this.mnuListHeaderShowBase,
																						  this.menuItem3,
																						  this.mnuListHeaderGroup,
																						  this.mnuListHeaderSize,
																						  this.mnuListHeaderLoc,
																						  this.mnuListHeaderPos,
																						  this.mnuListHeaderComp,
																						  this.mnuListHeaderTID,
																						  this.mnuListHeaderGID,
																						  this.mnuListHeaderIID,
																						  this.mnuListHeaderUID,
																						  this.mnuListHeaderMore});
			// 
			// mnuListHeaderShowAll
			// 
			this.mnuListHeaderShowAll.Index = 0;
			this.mnuListHeaderShowAll.Text = "Show All";
			this.mnuListHeaderShowAll.Click += new System.EventHandler(this.mnuListHeaderShowAll_Click);
			// 
			// mnuListHeaderShowBase
			// 
			this.mnuListHeaderShowBase.Index = 1;
			this.mnuListHeaderShowBase.Text = "Show Base";
			this.mnuListHeaderShowBase.Click += new System.EventHandler(this.mnuListHeaderShowBase_Click);
			// 
			// menuItem3
			// 
			this.menuItem3.Index = 2;
			this.menuItem3.Text = "-";
			// 
			// mnuListHeaderGroup
			// 
			this.mnuListHeaderGroup.Checked = true;
			this.mnuListHeaderGroup.Index = 3;
			this.mnuListHeaderGroup.Text = "Group";
			this.mnuListHeaderGroup.Click += new System.EventHandler(this.mnuListHeaderGroup_Click);
			// 
			// mnuListHeaderSize
			// 
			this.mnuListHeaderSize.Index = 4;
			this.mnuListHeaderSize.Text = "Size";
			this.mnuListHeaderSize.Click += new System.EventHandler(this.mnuListHeaderSize_Click);
			// 
			// mnuListHeaderLoc
			// 
			this.mnuListHeaderLoc.Index = 5;
			this.mnuListHeaderLoc.Text = "Location";
			this.mnuListHeaderLoc.Click += new System.EventHandler(this.mnuListHeaderLoc_Click);
			// 
			// mnuListHeaderPos
			// 
			this.mnuListHeaderPos.Index = 6;
			this.mnuListHeaderPos.Text = "Position (in index)";
			this.mnuListHeaderPos.Click += new System.EventHandler(this.mnuListHeaderPos_Click);
			// 
			// mnuListHeaderComp
			// 
			this.mnuListHeaderComp.Checked = true;
			this.mnuListHeaderComp.Index = 7;
			this.mnuListHeaderComp.Text = "Compressed";
			this.mnuListHeaderComp.Click += new System.EventHandler(this.mnuListHeaderComp_Click);
			// 
			// mnuListHeaderTID
			// 
			this.mnuListHeaderTID.Checked = true;
			this.mnuListHeaderTID.Index = 8;
			this.mnuListHeaderTID.Text = "Type ID";
			this.mnuListHeaderTID.Click += new System.EventHandler(this.mnuListHeaderTID_Click);
			// 
			// mnuListHeaderGID
			// 
			this.mnuListHeaderGID.Checked = true;
			this.mnuListHeaderGID.Index = 9;
			this.mnuListHeaderGID.Text = "Group ID";
			this.mnuListHeaderGID.Click += new System.EventHandler(this.mnuListHeaderGID_Click);
			// 
			// mnuListHeaderIID
			// 
			this.mnuListHeaderIID.Checked = true;
			this.mnuListHeaderIID.Index = 10;
			this.mnuListHeaderIID.Text = "Instance ID";
			this.mnuListHeaderIID.Click += new System.EventHandler(this.mnuListHeaderIID_Click);
			// 
			// mnuListHeaderUID
			// 
			this.mnuListHeaderUID.Checked = true;
			this.mnuListHeaderUID.Index = 11;
			this.mnuListHeaderUID.Text = "Resource ID";
			this.mnuListHeaderUID.Click += new System.EventHandler(this.mnuListHeaderUID_Click);
			// 
			// mnuListHeaderMore
			// 
			this.mnuListHeaderMore.Index = 12;
			this.mnuListHeaderMore.Text = "More Columns...";
			this.mnuListHeaderMore.Click += new System.EventHandler(this.mnuListHeaderMore_Click);
			// 
			// mnuList
			// 
			this.mnuList.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					this.mnuListEditIndex,
																					this.mnuListSep1,
																					this.mnuListExtract,
																					this.mnuListInsert,
																					this.mnuListExport,
																					this.mnuListImport,
																					this.mnuListSep2,
																					this.mnuListMark,
																					this.mnuListDelete,
																					this.mnuListCompressed,
																					this.mnuListSep3,
																					this.mnuListMultiselect,
																					this.mnuListRefresh,
																					this.mnuListSep4,
																					this.mnuListExtractTags,
																					this.mnuListFilter,
																					this.mnuListSearch});
			this.mnuList.Popup += new System.EventHandler(this.mnuList_Popup);
			// 
			// mnuListEditIndex
			// 
			this.mnuListEditIndex.Index = 0;
			this.mnuListEditIndex.Text = "Edit Index Entry...";
			this.mnuListEditIndex.Click += new System.EventHandler(this.mnuListEditIndex_Click);
			// 
			// mnuListSep1
			// 
			this.mnuListSep1.Index = 1;
			this.mnuListSep1.Text = "-";
			// 
			// mnuListExtract
			// 
			this.mnuListExtract.Index = 2;
			this.mnuListExtract.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																							this.mnuListExtractAll,
																							this.mnuListExtractFiles});
			this.mnuListExtract.Text = "Extract";
			// 
			// mnuListExtractAll
			// 
			this.mnuListExtractAll.Index = 0;
			this.mnuListExtractAll.Text = "Extract All...";
			this.mnuListExtractAll.Click += new System.EventHandler(this.mnuListExtractAll_Click);
			// 
			// mnuListExtractFiles
			// 
			this.mnuListExtractFiles.Index = 1;
			this.mnuListExtractFiles.Text = "Extract Files...";
			this.mnuListExtractFiles.Click += new System.EventHandler(this.mnuListExtractFiles_Click);
			// 
			// mnuListInsert
			// 
			this.mnuListInsert.Index = 3;
			this.mnuListInsert.Text = "Insert...";
			this.mnuListInsert.Click += new System.EventHandler(this.mnuListInsert_Click);
			// 
			// mnuListExport
			// 
			this.mnuListExport.Index = 4;
			this.mnuListExport.Text = "Export";
			this.mnuListExport.Visible = false;
			// 
			// mnuListImport
			// 
			this.mnuListImport.Index = 5;
			this.mnuListImport.Text = "Import";
			this.mnuListImport.Visible = false;
			// 
			// mnuListSep2
			// 
			this.mnuListSep2.Index = 6;
			this.mnuListSep2.Text = "-";
			// 
			// mnuListMark
			// 
			this.mnuListMark.Index = 7;
			this.mnuListMark.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						this.mnuListMarkMARK,
																						this.menuItem1,
																						this.mnuListMarkAll,
																						this.mnuListMarkSel,
																						this.mnuListClearMarked});
			this.mnuListMark.Text = "Mark";
			// 
			// mnuListMarkMARK
			// 
			this.mnuListMarkMARK.Enabled = false;
			this.mnuListMarkMARK.Index = 0;
			this.mnuListMarkMARK.Text = "Marked";
			this.mnuListMarkMARK.Click += new System.EventHandler(this.mnuListMarkMARK_Click);
			// 
			// menuItem1
			// 
			this.menuItem1.Index = 1;
			this.menuItem1.Text = "-";
			// 
			// mnuListMarkAll
			// 
			this.mnuListMarkAll.Index = 2;
			this.mnuListMarkAll.Text = "Mark All";
			this.mnuListMarkAll.Click += new System.EventHandler(this.mnuListMarkAll_Click);
			// 
			// mnuListMarkSel
			// 
			this.mnuListMarkSel.Index = 3;
			this.mnuListMarkSel.Text = "Mark Selected";
			this.mnuListMarkSel.Click += new System.EventHandler(this.mnuListMarkSel_Click);
			// 
			// mnuListClearMarked
			// 
			this.mnuListClearMarked.Index = 4;
			this.mnuListClearMarked.Text = "Clear Marked";
			this.mnuListClearMarked.Click += new System.EventHandler(this.mnuListClearMarked_Click);
			// 
			// mnuListDelete
			// 
			this.mnuListDelete.Index = 8;
			this.mnuListDelete.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						  this.mnuListDeletedMARK,
																						  this.menuItem5,
																						  this.mnuListDeleteMarked,
																						  this.mnuListClearDeleted,
																						  this.mnuListPurge});
			this.mnuListDelete.Text = "Delete";
			// 
			// mnuListDeletedMARK
			// 
			this.mnuListDeletedMARK.Enabled = false;
			this.mnuListDeletedMARK.Index = 0;
			this.mnuListDeletedMARK.Text = "Deleted";
			this.mnuListDeletedMARK.Click += new System.EventHandler(this.mnuListDeletedMARK_Click);
			// 
			// menuItem5
			// 
			this.menuItem5.Index = 1;
			this.menuItem5.Text = "-";
			// 
			// mnuListDeleteMarked
			// 
			this.mnuListDeleteMarked.Index = 2;
			this.mnuListDeleteMarked.Text = "Delete Marked";
			this.mnuListDeleteMarked.Click += new System.EventHandler(this.mnuListDeleteMarked_Click);
			// 
			// mnuListClearDeleted
			// 
			this.mnuListClearDeleted.Index = 3;
			this.mnuListClearDeleted.Text = "Clear Deleted";
			this.mnuListClearDeleted.Click += new System.EventHandler(this.mnuListClearDeleted_Click);
			// 
			// mnuListPurge
			// 
			this.mnuListPurge.Index = 4;
			this.mnuListPurge.Text = "Purge Deleted";
			this.mnuListPurge.Click += new System.EventHandler(this.mnuListPurge_Click);
			// 
			// mnuListCompressed
			// 
			this.mnuListCompressed.Index = 9;
			this.mnuListCompressed.Text = "Compressed";
			this.mnuListCompressed.Click += new System.EventHandler(this.mnuListCompressed_Click);
			// 
			// mnuListSep3
			// 
			this.mnuListSep3.Index = 10;
			this.mnuListSep3.Text = "-";
			// 
			// mnuListMultiselect
			// 
			this.mnuListMultiselect.Index = 11;
			this.mnuListMultiselect.Text = "Enable Multiple Selections";
			this.mnuListMultiselect.Click += new System.EventHandler(this.mnuListMultiselect_Click);
			// 
			// mnuListRefresh
			// 
			this.mnuListRefresh.Index = 12;
			this.mnuListRefresh.Shortcut = System.Windows.Forms.Shortcut.F5;
			this.mnuListRefresh.Text = "Refresh List";
			this.mnuListRefresh.Click += new System.EventHandler(this.mnuListRefresh_Click);
			// 
			// mnuListSep4
			// 
			this.mnuListSep4.Index = 13;
			this.mnuListSep4.Text = "-";
			// 
			// mnuListExtractTags
			// 
			this.mnuListExtractTags.Index = 14;
			this.mnuListExtractTags.Text = "Extract Internal Names/Tags";
			this.mnuListExtractTags.Click += new System.EventHandler(this.mnuListExtractTags_Click);
			// 
			// mnuListFilter
			// 
			this.mnuListFilter.Index = 15;
			this.mnuListFilter.Text = "Filter files...";
			this.mnuListFilter.Click += new System.EventHandler(this.mnuListFilter_Click);
			// 
			// mnuListSearch
			// 
			this.mnuListSearch.Index = 16;
			this.mnuListSearch.Text = "Search files...";
			this.mnuListSearch.Click += new System.EventHandler(this.mnuListSearch_Click);
			// 
			// pnlTGI
			// 
			this.pnlTGI.Controls.Add(this.lblTGIResource);
			this.pnlTGI.Controls.Add(this.label12);
			this.pnlTGI.Controls.Add(this.lblTGIInstance);
			this.pnlTGI.Controls.Add(this.lblTGIInstanceLabel);
			this.pnlTGI.Controls.Add(this.lblTGIGroup);
			this.pnlTGI.Controls.Add(this.lblTGIGroupLabel);
			this.pnlTGI.Controls.Add(this.lblTGIType);
			this.pnlTGI.Controls.Add(this.lblTGITypeLabel);
			this.pnlTGI.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlTGI.Location = new System.Drawing.Point(176, 208);
			this.pnlTGI.Name = "pnlTGI";
			this.pnlTGI.Size = new System.Drawing.Size(568, 16);
			this.pnlTGI.TabIndex = 3;
			this.toolTip.SetToolTip(this.pnlTGI, "Right-click to copy TGI to clipboard.");
			this.visualStyleProvider1.SetVisualStyleSupport(this.pnlTGI, true);
			this.pnlTGI.MouseUp += new System.Windows.Forms.MouseEventHandler(this.tgiBar_MouseUp);
			// 
			// lblTGIResource
			// 
			this.lblTGIResource.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblTGIResource.Location = new System.Drawing.Point(480, 0);
			this.lblTGIResource.Name = "lblTGIResource";
			this.lblTGIResource.Size = new System.Drawing.Size(80, 16);
			this.lblTGIResource.TabIndex = 7;
			this.lblTGIResource.Text = "0x00000000";
			this.toolTip.SetToolTip(this.lblTGIResource, "Right-click to copy Instance ID to clipboard.");
			this.visualStyleProvider1.SetVisualStyleSupport(this.lblTGIResource, true);
			this.lblTGIResource.MouseEnter += new System.EventHandler(this.tgiID_MouseEnter);
			this.lblTGIResource.MouseUp += new System.Windows.Forms.MouseEventHandler(this.tgiID_MouseUp);
			this.lblTGIResource.MouseLeave += new System.EventHandler(this.tgiID_MouseLeave);
			// 
			// label12
			// 
			this.label12.Location = new System.Drawing.Point(408, 0);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(72, 16);
			this.label12.TabIndex = 6;
			this.label12.Text = "Resource ID:";
			this.toolTip.SetToolTip(this.label12, "Right-click to copy TGI to clipboard.");
			this.visualStyleProvider1.SetVisualStyleSupport(this.label12, true);
			// 
			// lblTGIInstance
			// 
			this.lblTGIInstance.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblTGIInstance.Location = new System.Drawing.Point(328, 0);
			this.lblTGIInstance.Name = "lblTGIInstance";
			this.lblTGIInstance.Size = new System.Drawing.Size(80, 16);
			this.lblTGIInstance.TabIndex = 5;
			this.lblTGIInstance.Text = "0x00000000";
			this.toolTip.SetToolTip(this.lblTGIInstance, "Right-click to copy Instance ID to clipboard.");
			this.visualStyleProvider1.SetVisualStyleSupport(this.lblTGIInstance, true);
			this.lblTGIInstance.MouseEnter += new System.EventHandler(this.tgiID_MouseEnter);
			this.lblTGIInstance.MouseUp += new System.Windows.Forms.MouseEventHandler(this.tgiID_MouseUp);
			this.lblTGIInstance.MouseLeave += new System.EventHandler(this.tgiID_MouseLeave);
			// 
			// lblTGIInstanceLabel
			// 
			this.lblTGIInstanceLabel.Location = new System.Drawing.Point(264, 0);
			this.lblTGIInstanceLabel.Name = "lblTGIInstanceLabel";
			this.lblTGIInstanceLabel.Size = new System.Drawing.Size(64, 16);
			this.lblTGIInstanceLabel.TabIndex = 4;
			this.lblTGIInstanceLabel.Text = "Instance ID:";
			this.toolTip.SetToolTip(this.lblTGIInstanceLabel, "Right-click to copy TGI to clipboard.");
			this.visualStyleProvider1.SetVisualStyleSupport(this.lblTGIInstanceLabel, true);
			this.lblTGIInstanceLabel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.tgiBar_MouseUp);
			// 
			// lblTGIGroup
			// 
			this.lblTGIGroup.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblTGIGroup.Location = new System.Drawing.Point(184, 0);
			this.lblTGIGroup.Name = "lblTGIGroup";
			this.lblTGIGroup.Size = new System.Drawing.Size(80, 16);
			this.lblTGIGroup.TabIndex = 3;
			this.lblTGIGroup.Text = "0x00000000";
			this.toolTip.SetToolTip(this.lblTGIGroup, "Right-click to copy GroupID to clipboard.");
			this.visualStyleProvider1.SetVisualStyleSupport(this.lblTGIGroup, true);
			this.lblTGIGroup.MouseEnter += new System.EventHandler(this.tgiID_MouseEnter);
			this.lblTGIGroup.MouseUp += new System.Windows.Forms.MouseEventHandler(this.tgiID_MouseUp);
			this.lblTGIGroup.MouseLeave += new System.EventHandler(this.tgiID_MouseLeave);
			// 
			// lblTGIGroupLabel
			// 
			this.lblTGIGroupLabel.Location = new System.Drawing.Point(128, 0);
			this.lblTGIGroupLabel.Name = "lblTGIGroupLabel";
			this.lblTGIGroupLabel.Size = new System.Drawing.Size(56, 16);
			this.lblTGIGroupLabel.TabIndex = 2;
			this.lblTGIGroupLabel.Text = "Group ID:";
			this.toolTip.SetToolTip(this.lblTGIGroupLabel, "Right-click to copy TGI to clipboard.");
			this.visualStyleProvider1.SetVisualStyleSupport(this.lblTGIGroupLabel, true);
			this.lblTGIGroupLabel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.tgiBar_MouseUp);
			// 
			// lblTGIType
			// 
			this.lblTGIType.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblTGIType.Location = new System.Drawing.Point(48, 0);
			this.lblTGIType.Name = "lblTGIType";
			this.lblTGIType.Size = new System.Drawing.Size(80, 16);
			this.lblTGIType.TabIndex = 1;
			this.lblTGIType.Text = "0x00000000";
			this.toolTip.SetToolTip(this.lblTGIType, "Right-click to copy TypeID to clipboard.");
			this.visualStyleProvider1.SetVisualStyleSupport(this.lblTGIType, true);
			this.lblTGIType.MouseEnter += new System.EventHandler(this.tgiID_MouseEnter);
			this.lblTGIType.MouseUp += new System.Windows.Forms.MouseEventHandler(this.tgiID_MouseUp);
			this.lblTGIType.MouseLeave += new System.EventHandler(this.tgiID_MouseLeave);
			// 
			// lblTGITypeLabel
			// 
			this.lblTGITypeLabel.Location = new System.Drawing.Point(0, 0);
			this.lblTGITypeLabel.Name = "lblTGITypeLabel";
			this.lblTGITypeLabel.Size = new System.Drawing.Size(48, 16);
			this.lblTGITypeLabel.TabIndex = 0;
			this.lblTGITypeLabel.Text = "Type ID:";
			this.toolTip.SetToolTip(this.lblTGITypeLabel, "Right-click to copy TGI to clipboard.");
			this.visualStyleProvider1.SetVisualStyleSupport(this.lblTGITypeLabel, true);
			this.lblTGITypeLabel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.tgiBar_MouseUp);
			// 
			// csplNamespace
			// 
			this.csplNamespace.AnimationDelay = 10;
			this.csplNamespace.AnimationStep = 20;
			this.csplNamespace.BorderStyle3D = System.Windows.Forms.Border3DStyle.RaisedInner;
			this.csplNamespace.ControlToHide = this.treeNamespace;
			this.csplNamespace.ExpandParentForm = false;
			this.csplNamespace.Location = new System.Drawing.Point(168, 0);
			this.csplNamespace.Name = "csplNamespace";
			this.csplNamespace.TabIndex = 1;
			this.csplNamespace.TabStop = false;
			this.csplNamespace.UseAnimations = true;
			this.csplNamespace.VisualStyle=DraleRen.Forms.VisualStyles.XPComctl;
			// 
			// treeNamespace
			// 
			this.treeNamespace.ContextMenu = this.mnuNamespace;
			this.treeNamespace.Dock = System.Windows.Forms.DockStyle.Left;
			this.treeNamespace.FullRowSelect = true;
			this.treeNamespace.HideSelection = false;
			this.treeNamespace.ImageIndex = 3;
			this.treeNamespace.ImageList = this.imgSpaceTree;
			this.treeNamespace.Location = new System.Drawing.Point(0, 0);
			this.treeNamespace.Name = "treeNamespace";
			this.treeNamespace.SelectedImageIndex = 4;
			this.treeNamespace.ShowLines = false;
			this.treeNamespace.Size = new System.Drawing.Size(168, 224);
			this.treeNamespace.Sorted = true;
			this.treeNamespace.TabIndex = 0;
			this.treeNamespace.AfterExpand += new System.Windows.Forms.TreeViewEventHandler(this.treeNamespace_AfterExpand);
			this.treeNamespace.AfterCollapse += new System.Windows.Forms.TreeViewEventHandler(this.treeNamespace_AfterCollapse);
			this.treeNamespace.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeNamespace_AfterSelect);
			this.treeNamespace.BeforeCollapse += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeNamespace_BeforeCollapse);
			this.treeNamespace.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeNamespace_BeforeExpand);
			// 
			// mnuNamespace
			// 
			this.mnuNamespace.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						 this.mnuNamespaces,
																						 this.mnuDBPFFiles,
																						 this.menuItem19,
																						 this.mnuNamespaceRefresh,
																						 this.mnuNamespaceExtract,
																						 this.menuItem4,
																						 this.mnuProperties});
			this.mnuNamespace.Popup += new System.EventHandler(this.mnuNamespace_Popup);
			// 
			// mnuNamespaces
			// 
			this.mnuNamespaces.Index = 0;
			this.mnuNamespaces.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						  this.mnuNamespacesCreate,
																						  this.menuItem12,
																						  this.mnuNamespacesSave,
																						  this.mnuNamespacesSaveAs,
																						  this.mnuNamespacesSaveAll,
																						  this.menuItem14,
																						  this.mnuNamespaceCloseCurrent,
																						  this.mnuNamespaceSetCurrent});
			this.mnuNamespaces.Text = "Namespaces";
			// 
			// mnuNamespacesCreate
			// 
			this.mnuNamespacesCreate.Index = 0;
			this.mnuNamespacesCreate.Text = "Create New...";
			this.mnuNamespacesCreate.Click += new System.EventHandler(this.mnuNamespacesCreate_Click);
			// 
			// menuItem12
			// 
			this.menuItem12.Index = 1;
			this.menuItem12.Text = "-";
			// 
			// mnuNamespacesSave
			// 
			this.mnuNamespacesSave.Index = 2;
			this.mnuNamespacesSave.Text = "Save";
			this.mnuNamespacesSave.Click += new System.EventHandler(this.mnuNamespacesSave_Click);
			// 
			// mnuNamespacesSaveAs
			// 
			this.mnuNamespacesSaveAs.Index = 3;
			this.mnuNamespacesSaveAs.Text = "Save As...";
			this.mnuNamespacesSaveAs.Click += new System.EventHandler(this.mnuNamespacesSaveAs_Click);
			// 
			// mnuNamespacesSaveAll
			// 
			this.mnuNamespacesSaveAll.Index = 4;
			this.mnuNamespacesSaveAll.Text = "Save All";
			this.mnuNamespacesSaveAll.Click += new System.EventHandler(this.mnuNamespacesSaveAll_Click);
			// 
			// menuItem14
			// 
			this.menuItem14.Index = 5;
			this.menuItem14.Text = "-";
			// 
			// mnuNamespaceCloseCurrent
			// 
			this.mnuNamespaceCloseCurrent.Index = 6;
			this.mnuNamespaceCloseCurrent.Text = "Close Current";
			this.mnuNamespaceCloseCurrent.Click += new System.EventHandler(this.mnuNamespaceCloseCurrent_Click);
			// 
			// mnuNamespaceSetCurrent
			// 
			this.mnuNamespaceSetCurrent.Index = 7;
			this.mnuNamespaceSetCurrent.Text = "Set as Current";
			this.mnuNamespaceSetCurrent.Click += new System.EventHandler(this.mnuNamespaceSetCurrent_Click);
			// 
			// mnuDBPFFiles
			// 
			this.mnuDBPFFiles.Index = 1;
			this.mnuDBPFFiles.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						 this.mnuDBPFFilesCreate,
																						 this.menuItem15,
																						 this.mnuDBPFFilesSave,
																						 this.mnuDBPFFilesSaveAs,
																						 this.mnuDBPFFilesSaveAll,
																						 this.menuItem11,
																						 this.mnuDBPFFilesCloseCurrent,
																						 this.mnuDBPFFilesCloseAll,
																						 this.menuItem6,
																						 this.mnuDBPFFilesPurgeClosed,
																						 this.mnuDBPFFilesRemoveSelected});
			this.mnuDBPFFiles.Text = "DBPF Files";
			// 
			// mnuDBPFFilesCreate
			// 
			this.mnuDBPFFilesCreate.Index = 0;
			this.mnuDBPFFilesCreate.Text = "Create New...";
			this.mnuDBPFFilesCreate.Click += new System.EventHandler(this.mnuDBPFFilesCreate_Click);
			// 
			// menuItem15
			// 
			this.menuItem15.Index = 1;
			this.menuItem15.Text = "-";
			// 
			// mnuDBPFFilesSave
			// 
			this.mnuDBPFFilesSave.Index = 2;
			this.mnuDBPFFilesSave.Text = "Save";
			this.mnuDBPFFilesSave.Click += new System.EventHandler(this.mnuDBPFFilesSave_Click);
			// 
			// mnuDBPFFilesSaveAs
			// 
			this.mnuDBPFFilesSaveAs.Index = 3;
			this.mnuDBPFFilesSaveAs.Text = "Save As...";
			this.mnuDBPFFilesSaveAs.Click += new System.EventHandler(this.mnuDBPFFilesSaveAs_Click);
			// 
			// mnuDBPFFilesSaveAll
			// 
			this.mnuDBPFFilesSaveAll.Index = 4;
			this.mnuDBPFFilesSaveAll.Text = "Save All";
			this.mnuDBPFFilesSaveAll.Click += new System.EventHandler(this.mnuDBPFFilesSaveAll_Click);
			// 
			// menuItem11
			// 
			this.menuItem11.Index = 5;
			this.menuItem11.Text = "-";
			// 
			// mnuDBPFFilesCloseCurrent
			// 
			this.mnuDBPFFilesCloseCurrent.Index = 6;
			this.mnuDBPFFilesCloseCurrent.Text = "Close Current";
			this.mnuDBPFFilesCloseCurrent.Click += new System.EventHandler(this.mnuDBPFFilesCloseCurrent_Click);
			// 
			// mnuDBPFFilesCloseAll
			// 
			this.mnuDBPFFilesCloseAll.Index = 7;
			this.mnuDBPFFilesCloseAll.Text = "Close All";
			this.mnuDBPFFilesCloseAll.Click += new System.EventHandler(this.mnuDBPFFilesCloseAll_Click);
			// 
			// menuItem6
			// 
			this.menuItem6.Index = 8;
			this.menuItem6.Text = "-";
			// 
			// mnuDBPFFilesPurgeClosed
			// 
			this.mnuDBPFFilesPurgeClosed.Index = 9;
			this.mnuDBPFFilesPurgeClosed.Text = "Purge Closed";
			this.mnuDBPFFilesPurgeClosed.Click += new System.EventHandler(this.mnuDBPFFilesPurgeClosed_Click);
			// 
			// mnuDBPFFilesRemoveSelected
			// 
			this.mnuDBPFFilesRemoveSelected.Index = 10;
			this.mnuDBPFFilesRemoveSelected.Text = "Remove Selected";
			this.mnuDBPFFilesRemoveSelected.Click += new System.EventHandler(this.mnuDBPFFilesRemoveSelected_Click);
			// 
			// menuItem19
			// 
			this.menuItem19.Index = 2;
			this.menuItem19.Text = "-";
			// 
			// mnuNamespaceRefresh
			// 
			this.mnuNamespaceRefresh.Index = 3;
			this.mnuNamespaceRefresh.Text = "Refresh";
			this.mnuNamespaceRefresh.Click += new System.EventHandler(this.mnuNamespaceRefresh_Click);
			// 
			// mnuNamespaceExtract
			// 
			this.mnuNamespaceExtract.Index = 4;
			this.mnuNamespaceExtract.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																							   this.mnuNamespacesExtractAll,
																							   this.mnuNamespacesExtractFiles});
			this.mnuNamespaceExtract.Text = "Extract";
			// 
			// mnuNamespacesExtractAll
			// 
			this.mnuNamespacesExtractAll.Index = 0;
			this.mnuNamespacesExtractAll.Text = "Extract All";
			this.mnuNamespacesExtractAll.Click += new System.EventHandler(this.mnuNamespacesExtractAll_Click);
			// 
			// mnuNamespacesExtractFiles
			// 
			this.mnuNamespacesExtractFiles.Index = 1;
			this.mnuNamespacesExtractFiles.Text = "Extract Files...";
			this.mnuNamespacesExtractFiles.Click += new System.EventHandler(this.mnuNamespacesExtractFiles_Click);
			// 
			// menuItem4
			// 
			this.menuItem4.Index = 5;
			this.menuItem4.Text = "-";
			// 
			// mnuProperties
			// 
			this.mnuProperties.Index = 6;
			this.mnuProperties.Text = "Properties";
			this.mnuProperties.Click += new System.EventHandler(this.mnuProperties_Click);
			// 
			// imgSpaceTree
			// 
			this.imgSpaceTree.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
			this.imgSpaceTree.ImageSize = new System.Drawing.Size(16, 16);
			this.imgSpaceTree.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgSpaceTree.ImageStream")));
			this.imgSpaceTree.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// imgLst
			// 
			this.imgLst.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.imgLst.ImageSize = new System.Drawing.Size(16, 16);
			this.imgLst.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgLst.ImageStream")));
			this.imgLst.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// imgFileTypes
			// 
			this.imgFileTypes.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.imgFileTypes.ImageSize = new System.Drawing.Size(16, 16);
			this.imgFileTypes.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgFileTypes.ImageStream")));
			this.imgFileTypes.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// toolTip
			// 
			this.toolTip.AutoPopDelay = 5000;
			this.toolTip.InitialDelay = 100;
			this.toolTip.ReshowDelay = 100;
			// 
			// FileBrowser
			// 
			this.Controls.Add(this.pnlBrowserFile);
			this.Name = "FileBrowser";
			this.Size = new System.Drawing.Size(744, 592);
			this.visualStyleProvider1.SetVisualStyleSupport(this, true);
			this.pnlBrowserFile.ResumeLayout(false);
			this.pnlViewers.ResumeLayout(false);
			this.tabsViewers.ResumeLayout(false);
			this.tabASCII.ResumeLayout(false);
			this.tabHEX.ResumeLayout(false);
			this.pnlHex.ResumeLayout(false);
			this.pnlHexInfo.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.numByteWidth)).EndInit();
			this.pnlFiles.ResumeLayout(false);
			this.pnlTGI.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
