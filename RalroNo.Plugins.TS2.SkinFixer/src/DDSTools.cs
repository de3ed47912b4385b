/*
 * Implements a dialog tool plugin that finds body skin property sets in package files and rewrites
 * their age or category values in place. Choosing a search location fills m_workspace and the
 * checked list through ListSkins, which filters skins by the selected action. Choosing an action
 * other than the last one re-runs that search. Clicking Fix walks the checked SkinItem entries,
 * backs up each package once into the backup folder, edits the property set and saves the package.
 * m_errDats gathers load errors in pairs and fix errors in triples, and CloseDats closes only
 * packages this form loaded itself.
 */
using System;
using RalroNo.DBPF.IO;
using RalroNo.Types.TS2;
using System.Windows.Forms;
using System.Reflection;
using System.IO;
using System.Collections.Specialized;
using System.Threading;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace RalroNo.Plugins.TS2
{
	/// <summary>
	/// The form is also the plugin: ExecuteTool shows it modally, and of the plugin setters only
	/// AllNamespaces keeps its value.
	/// </summary>
	public class SkinFixer : RalroNoForm,  IRalroNoPlugin, IRalroNoTool
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ComboBox cboSearchLocation;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.CheckedListBox chklstSkins;
		private System.Windows.Forms.Button btnClose;
		private System.Windows.Forms.Button btnFix;
		private System.Windows.Forms.ContextMenu ctmList;
		private System.Windows.Forms.MenuItem ctmUncheckAll;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Panel pnlHeader;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.ComboBox cboAction;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.TextBox txtBackPath;
		private System.Windows.Forms.Button btnBrowseBack;
		private System.Windows.Forms.CheckedListBox chklstCategories;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.PictureBox picIcon;
		private System.Windows.Forms.LinkLabel linkTutorial;
		/// <summary>
		/// Namespaces supplied through AllNamespaces; while this is null, FindOpenSkins lists
		/// nothing.
		/// </summary>
		private DatNamespaceCollection m_allSpaces = null;

		/// <summary>
		/// True only while m_workspace holds packages that FindDirectorySkins loaded from a folder;
		/// CloseDats closes files only then, so packages taken from m_allSpaces stay open.
		/// </summary>
		private bool m_closeDats = false;
		/// <summary>
		/// Shared error log: FindDirectorySkins stores path and message pairs, and btnFix_Click
		/// stores skin, package and message triples; each method resets it before use.
		/// </summary>
		private StringCollection m_errDats = new StringCollection();

		public SkinFixer()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SkinFixer));
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.cboSearchLocation = new System.Windows.Forms.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.chklstSkins = new System.Windows.Forms.CheckedListBox();
			this.ctmList = new System.Windows.Forms.ContextMenu();
			this.ctmUncheckAll = new System.Windows.Forms.MenuItem();
			this.btnClose = new System.Windows.Forms.Button();
			this.btnFix = new System.Windows.Forms.Button();
			this.label4 = new System.Windows.Forms.Label();
			this.pnlHeader = new System.Windows.Forms.Panel();
			this.picIcon = new System.Windows.Forms.PictureBox();
			this.label5 = new System.Windows.Forms.Label();
			this.cboAction = new System.Windows.Forms.ComboBox();
			this.label6 = new System.Windows.Forms.Label();
			this.txtBackPath = new System.Windows.Forms.TextBox();
			this.btnBrowseBack = new System.Windows.Forms.Button();
			this.chklstCategories = new System.Windows.Forms.CheckedListBox();
			this.label7 = new System.Windows.Forms.Label();
			this.linkTutorial = new System.Windows.Forms.LinkLabel();
			this.pnlHeader.SuspendLayout();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.label1.Location = new System.Drawing.Point(64, 0);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(226, 54);
			this.label1.TabIndex = 0;
			this.label1.Text = "Welcome to the Skin Fixer. This simple tool allows you to expand the compatabilit" +
				"y of your skins and organize them into the categories you choose.";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 96);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(200, 16);
			this.label2.TabIndex = 1;
			this.label2.Text = "Search for skins in the following files:";
			// 
			// cboSearchLocation
			// 
			this.cboSearchLocation.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right));
			this.cboSearchLocation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboSearchLocation.Items.AddRange(new object[] {
					   "Packages open in RalroNo",
					   "Packages in my downloads folder",
					   "Browse for folder of packages..."});
			this.cboSearchLocation.Location = new System.Drawing.Point(8, 112);
			this.cboSearchLocation.Name = "cboSearchLocation";
			this.cboSearchLocation.Size = new System.Drawing.Size(280, 21);
			this.cboSearchLocation.TabIndex = 2;
			this.cboSearchLocation.SelectedIndexChanged += new System.EventHandler(this.cboSearchLocation_SelectedIndexChanged);
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(8, 136);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(184, 16);
			this.label3.TabIndex = 3;
			this.label3.Text = "Choose the skins to update:";
			// 
			// chklstSkins
			// 
			this.chklstSkins.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) 
				| AnchorStyles.Left) 
				| AnchorStyles.Right)));
			this.chklstSkins.CheckOnClick = true;
			this.chklstSkins.ContextMenu = this.ctmList;
			this.chklstSkins.IntegralHeight = false;
			this.chklstSkins.Location = new System.Drawing.Point(8, 152);
			this.chklstSkins.Name = "chklstSkins";
			this.chklstSkins.Size = new System.Drawing.Size(280, 80);
			this.chklstSkins.TabIndex = 4;
			// 
			// ctmList
			// 
			this.ctmList.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					this.ctmUncheckAll});
			// 
			// ctmUncheckAll
			// 
			this.ctmUncheckAll.Index = 0;
			this.ctmUncheckAll.Text = "Uncheck All";
			this.ctmUncheckAll.Click += new System.EventHandler(this.ctmUncheckAll_Click);
			// 
			// btnClose
			// 
			this.btnClose.Anchor = ((AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Left));
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnClose.Location = new System.Drawing.Point(8, 360);
			this.btnClose.Name = "btnClose";
			this.btnClose.TabIndex = 5;
			this.btnClose.Text = "Close";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// btnFix
			// 
			this.btnFix.Anchor = ((AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Right));
			this.btnFix.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnFix.Location = new System.Drawing.Point(216, 360);
			this.btnFix.Name = "btnFix";
			this.btnFix.TabIndex = 6;
			this.btnFix.Text = "Fix \'em!";
			this.btnFix.Click += new System.EventHandler(this.btnFix_Click);
			// 
			// label4
			// 
			this.label4.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left) | AnchorStyles.Right));
			this.label4.Enabled = false;
			this.label4.Location = new System.Drawing.Point(96, 357);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(112, 12);
			this.label4.TabIndex = 7;
			this.label4.Text = "Version 0.6";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// pnlHeader
			// 
			this.pnlHeader.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right));
			this.pnlHeader.BackColor = System.Drawing.SystemColors.Window;
			this.pnlHeader.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnlHeader.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.label1,
																					this.picIcon});
			this.pnlHeader.Location = new System.Drawing.Point(0, 0);
			this.pnlHeader.Name = "pnlHeader";
			this.pnlHeader.Size = new System.Drawing.Size(292, 56);
			this.pnlHeader.TabIndex = 8;
			// 
			// picIcon
			// 
			this.picIcon.Dock = System.Windows.Forms.DockStyle.Left;
			this.picIcon.Image = ((System.Drawing.Image)(resources.GetObject("picIcon.Image")));
			this.picIcon.Location = new System.Drawing.Point(0, 0);
			this.picIcon.Name = "picIcon";
			this.picIcon.Size = new System.Drawing.Size(64, 54);
			this.picIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.picIcon.TabIndex = 1;
			this.picIcon.TabStop = false;
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(8, 56);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(296, 16);
			this.label5.TabIndex = 9;
			this.label5.Text = "Choose what to do:";
			// 
			// cboAction
			// 
			this.cboAction.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right));
			this.cboAction.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboAction.Items.AddRange(new object[] {
														   "Make Adult skins Young Adult",
														   "Make Young Adult skins Adult",
														   "Make Adult skins Adult\\Young Adult",
														   "Make Young Adult skins Adult\\Young Adult",
														   "Change my skins categories"});
			this.cboAction.Location = new System.Drawing.Point(8, 72);
			this.cboAction.Name = "cboAction";
			this.cboAction.Size = new System.Drawing.Size(280, 21);
			this.cboAction.TabIndex = 10;
			this.cboAction.SelectedIndexChanged += new System.EventHandler(this.cboAction_SelectedIndexChanged);
			// 
			// label6
			// 
			this.label6.Anchor = ((AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Left));
			this.label6.Location = new System.Drawing.Point(8, 232);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(200, 16);
			this.label6.TabIndex = 11;
			this.label6.Text = "Choose backup location:";
			// 
			// txtBackPath
			// 
			this.txtBackPath.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left) | AnchorStyles.Right));
			this.txtBackPath.Location = new System.Drawing.Point(8, 248);
			this.txtBackPath.Name = "txtBackPath";
			this.txtBackPath.Size = new System.Drawing.Size(244, 20);
			this.txtBackPath.TabIndex = 12;
			this.txtBackPath.Text = "";
			// 
			// btnBrowseBack
			// 
			this.btnBrowseBack.Anchor = ((AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Right));
			this.btnBrowseBack.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnBrowseBack.Location = new System.Drawing.Point(260, 248);
			this.btnBrowseBack.Name = "btnBrowseBack";
			this.btnBrowseBack.Size = new System.Drawing.Size(24, 23);
			this.btnBrowseBack.TabIndex = 13;
			this.btnBrowseBack.Text = "...";
			this.btnBrowseBack.Click += new System.EventHandler(this.btnBrowseBack_Click);
			// 
			// chklstCategories
			// 
			this.chklstCategories.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left) | AnchorStyles.Right));
			this.chklstCategories.Enabled = false;
			this.chklstCategories.IntegralHeight = false;
			this.chklstCategories.Items.AddRange(new object[] {
																  "Everyday/Work",
																  "Swimwear",
																  "Sleepwear",
																  "Formalwear",
																  "Underwear",
																  "Maternity",
																  "Sportswear"});
			this.chklstCategories.Location = new System.Drawing.Point(8, 288);
			this.chklstCategories.MultiColumn = true;
			this.chklstCategories.Name = "chklstCategories";
			this.chklstCategories.Size = new System.Drawing.Size(280, 64);
			this.chklstCategories.TabIndex = 14;
			// 
			// label7
			// 
			this.label7.Anchor = ((AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Left));
			this.label7.Enabled = false;
			this.label7.Location = new System.Drawing.Point(8, 272);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(200, 16);
			this.label7.TabIndex = 15;
			this.label7.Text = "Select desired categories:";
			// 
			// linkTutorial
			// 
			this.linkTutorial.ActiveLinkColor = System.Drawing.SystemColors.InfoText;
			this.linkTutorial.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left) | AnchorStyles.Right));
			this.linkTutorial.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.linkTutorial.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.linkTutorial.LinkBehavior = System.Windows.Forms.LinkBehavior.AlwaysUnderline;
			this.linkTutorial.LinkColor = System.Drawing.SystemColors.Highlight;
			this.linkTutorial.Location = new System.Drawing.Point(96, 369);
			this.linkTutorial.Name = "linkTutorial";
			this.linkTutorial.Size = new System.Drawing.Size(112, 12);
			this.linkTutorial.TabIndex = 16;
			this.linkTutorial.TabStop = true;
			this.linkTutorial.Text = "Tutorial";
			this.linkTutorial.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.linkTutorial.VisitedLinkColor = System.Drawing.SystemColors.HotTrack;
			this.linkTutorial.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkTutorial_LinkClicked);
			// 
			// SkinFixer
			// 
			this.AcceptButton = this.btnFix;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(292, 384);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.linkTutorial,
																		  this.label7,
																		  this.chklstCategories,
																		  this.btnBrowseBack,
																		  this.txtBackPath,
																		  this.label6,
																		  this.cboAction,
																		  this.label5,
																		  this.label4,
																		  this.btnFix,
																		  this.btnClose,
																		  this.chklstSkins,
																		  this.label3,
																		  this.cboSearchLocation,
																		  this.label2,
																		  this.pnlHeader});
			this.MaximizeBox = false;
			this.MinimumSize = new System.Drawing.Size(300, 315);
			this.Name = "SkinFixer";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Skin Fixer";
			this.Load += new System.EventHandler(this.SkinFixer_Load);
			this.pnlHeader.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region Skin Fixer Implementation

		#region IRalroNoPlugin Members

		public DatNamespace LocaleDBPF {
			set
            {
            }
		}

		public DatFile CurrentDBPF {
			set
			{
			}
		}

		public string PluginDescription {
			get
			{
				return "Skin Fixer will quickly update your custom Adult skins to be compatible with University Young Adults.";
				
			}
		}

		/// <summary>
		/// FindOpenSkins reads the value kept here.
		/// </summary>
		public DatNamespaceCollection AllNamespaces {
			set
            {
                m_allSpaces = value;
            }
		}

		public RalroNoPluginType PluginType {
			get
			{
				return RalroNoPluginType.Tool;
			}
		}

		public DatNamespace CurrentNamespace {
			set
			{
			}
		}

		public Icon PluginIcon {
			get
			{
				// Requests a 48 by 48 image from the embedded icon resource.
				return GetResourceIcon("skinfixer.ico", 48, 48);
			}
		}

		public string GameName {
			get
			{
				return "TS2";
			}
		}

		public string PluginName {
			get
			{
				return "Skin Fixer";
			}
		}

		public TGIMappingSet TGIMap {
			get
			{
				return null;
			}
		}

		public string BasePath {
			get
			{
				return null;
			}
			set
			{
			}
		}

		public DataMapping DataMap {
			get
			{
				return null;
			}
		}

		public TGICollection ListedFiles {
			set
			{
			}
		}

		#endregion

		#region IRalroNoTool Members

		/// <summary>
		/// An SEHException raised while the dialog runs is shown to the user and written to the
		/// debug output, and the method returns Failure.
		/// </summary>
		public ToolResult ExecuteTool()
		{
			try
			{
				// Neither button sets DialogResult to OK, so closing the dialog normally returns
				// Canceled.
				if(this.ShowDialog() == DialogResult.OK)
					return ToolResult.Success;
				else
					return ToolResult.Canceled;
			}
			catch(System.Runtime.InteropServices.SEHException exc)
			{
				MessageBox.Show(this, "Skin Fixer encountered a bug in the .NET Framework. Please try the task you were attempting again.", ".NET Bug!");
				System.Diagnostics.Debug.WriteLine(exc.Message);
				System.Diagnostics.Debug.WriteLine(exc.StackTrace);
				return ToolResult.Failure;
			}
		}

		public ToolResult ConfigureTool()
		{
			// The tool has no configuration step and always reports success.
			return ToolResult.Success;
		}

		#endregion


		/// <summary>
		/// The resource name must be the file name prefixed with "RalroNo.Plugins.TS2."; the icon
		/// file has to be embedded under that exact name.
		/// </summary>
		private Icon GetResourceIcon(string name, int w, int h)
		{
			Assembly cur = Assembly.GetExecutingAssembly();
			Stream stm = cur.GetManifestResourceStream("RalroNo.Plugins.TS2." + name);
			
			return new Icon(stm, w, h);
		}


		/// <summary>
		/// Holds the packages whose skins are listed in chklstSkins; CloseDats empties it before
		/// each new search.
		/// </summary>
		private DatNamespace m_workspace = new DatNamespace();

		
		#region Private Methods and Events

		/// <summary>
		/// Empties the list and the workspace before a new search. The files are closed first only
		/// when they were loaded from a folder.
		/// </summary>
		private void CloseDats()
		{
			if(m_closeDats)
				m_workspace.CloseAll();
			chklstSkins.Items.Clear();
			m_workspace.Clear();
		}

		/// <summary>
		/// Reuses the DatFile objects already open in m_allSpaces instead of loading new ones, so
		/// m_closeDats is set false and CloseDats will not close them.
		/// </summary>
		private void FindOpenSkins()
		{
			// Search the DBPF space provided
			if(m_allSpaces != null)
			{
				DatNamespace thisSpace;
				foreach(DatNamespace ns in m_allSpaces)
				{
					thisSpace = ns;

					foreach(DatFile thisFile in thisSpace.DatFiles)
					{
						FileInfo finfo = new FileInfo(thisFile.Path);
						PopupStatus.Display("Loading packages...", finfo.Name);

						m_workspace.DatFiles.Add(thisFile);

						ListSkins(thisFile);
					}
					// The status popup shows each package's file name and is removed once per
					// namespace.
					PopupStatus.Remove();
				}
			}
			m_closeDats = false;
			if(chklstSkins.Items.Count == 0)
				MessageBox.Show(this, "No skins were found to update.", "Skin Fixer");
		}
		
		/// <summary>
		/// Loads every *.package file directly in searchPath, without subfolders, and lists its
		/// skins. A failing file is recorded without stopping the loop. A missing folder only
		/// reports that no skins were found and leaves m_errDats as it was.
		/// </summary>
		private void FindDirectorySkins(string searchPath)
		{
			DirectoryInfo dir = new DirectoryInfo(searchPath);
			if(!dir.Exists)
			{
				MessageBox.Show(this, "No skins were found to update.", "Skin Fixer");
				return;
			}
			FileInfo[] files = dir.GetFiles("*.package");

			m_errDats = new StringCollection();
			
			foreach(FileInfo thisFile in files)
			{
				try
				{
					DatFile dat = new DatFile();
					dat.GameName = "TS2";
					dat.Load(thisFile.FullName);
				
					m_workspace.DatFiles.Add(dat);

					//if the file is still loading, wait.
					while(!dat.IsLoaded)
					{
						// Polls every 10 ms with no timeout, so the UI thread blocks until
						// IsLoaded turns true.
						System.Threading.Thread.Sleep(10);
					}

					ListSkins(dat);

				}
				catch(Exception exc)
				{
					m_errDats.Add(thisFile.FullName);
					m_errDats.Add(exc.Message);
				}
			}
			m_closeDats = true;

			if(m_errDats.Count > 0)
			{
				string errmsg = "";
				// Reads the pairs written above, path then message; with 4 entries, i takes the
				// values 0 and 2.
				for(int i=0; i<m_errDats.Count-1; i+=2)
				{
					errmsg += m_errDats[i] + "\n";
					errmsg += m_errDats[i+1] + "\n\n";
				}
				ErrorReportList.Display("Errors Loading Packages", "There were errors loading one or more packages. Please post this report to a forum or send it to the author.", errmsg);
			}
			if(chklstSkins.Items.Count == 0)
				MessageBox.Show(this, "No skins were found to update.", "Skin Fixer");
		}
		
		
		/// <summary>
		/// Adds a skin for each subfile of the searched type ID that loads as a BPSET or PSET and
		/// passes every filter. It needs a category other than the two skipped values, an
		/// override0subset of bottom, top or body, and an age matching the selected action. Any
		/// exception for an entry is written to the debug output and that entry is skipped.
		/// </summary>
		private void ListSkins(DatFile dat)
		{
			DatFindFileCriteria criteria = DatFindFileCriteria.Empty;
			criteria.TGIMethod = TGIMethodFlags.TypeID;
			criteria.TypeID = 0xEBCF3E27;

			DatIndex index = dat.Find(criteria);

			foreach(DatIndexEntry entry in index)
			{
				try
				{
					DatSubFile sim = dat.Files[entry.SubFileID];
					sim.Load();
					Type curType = sim.FileObject.GetType();
					PropertyCollection props = null;

					if(curType == typeof(BPSET))
					{
						BPSET pset = (BPSET)sim.FileObject;
						props = pset.Properties;
					}
					else if(curType == typeof(PSET))
					{
						PSET pset = (PSET)sim.FileObject;
						props = pset.Properties;
					}

					if(props != null)
					{
						Property prop = props.Find("category");

						if(prop != null)
						{	
							// Stays 0 when the category's DataType matches neither tag, and 0
							// passes the check below. The int-tagged value holds a boxed int, so
							// it is unboxed as int before the cast to uint.
							uint catnum = 0;
							if(prop.DataType == 0xEB61E4F7)
								catnum = (uint)prop.Data;
							else if(prop.DataType == 0x0C264712)
								catnum = (uint)(int)prop.Data;

							//make sure this isnt hair
							if(catnum == 0x80 || catnum == 0x87)
								continue;

							//make sure this isnt a MAXIS eyes
							prop = props.Find("override0subset");
							if(prop != null)
							{
								string part = prop.Data.ToString();
								if(part == "bottom" || part == "top" || part == "body")
								{
									//ok, so far, it's the right category.. 
									// Add it to the list

									prop = props.Find("age");
									if(prop != null)
									{
										uint agenum = 0;
										if(prop.DataType == 0xEB61E4F7)
											agenum = (uint)prop.Data;
										else if(prop.DataType == 0x0C264712)
											agenum = (uint)(int)prop.Data;

										// Valid ages are 8 and 64... TS2!
										int selacc = cboAction.SelectedIndex;
										// Actions 0 and 2 list age 8, actions 1 and 3 list age 64,
										// and action 4 lists any age but still needs the age
										// property. Skins are added already checked.
										if((selacc == 0 && agenum == 0x08) ||
											(selacc == 1 && agenum == 0x40) ||
											(selacc == 2 && agenum == 0x08) ||
											(selacc == 3 && agenum == 0x40) ||
											(selacc == 4))
										{
											prop = props.Find("name");
											// A missing name property leaves prop null and throws
											// here, so the catch below skips that entry.
											SkinItem item = new SkinItem(sim, dat, prop.Data.ToString());
											chklstSkins.Items.Add(item, true);
										}
									}
								}
							}
						}
					}
				}
				catch(Exception exc)
				{
					System.Diagnostics.Debug.WriteLine(exc.Message);
					System.Diagnostics.Debug.WriteLine(exc.StackTrace);
				}
			}
		}

		#endregion

		/// <summary>
		/// A SelectedIndex of -1 matches no case and only empties the list. This happens when the
		/// action changes before any location is chosen.
		/// </summary>
		private void cboSearchLocation_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			CloseDats();

			switch(cboSearchLocation.SelectedIndex)
			{
				case 0:
					FindOpenSkins();
					break;
				case 1:
					string locpath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
					// The path is built under the user's Personal folder, and the same string is
					// used for the default backup path.
					locpath += "\\EA Games\\The Sims 2\\Downloads\\";
					FindDirectorySkins(locpath);
					break;
				case 2:
					FolderBrowserDialog browser = new FolderBrowserDialog();
					// Cancelling leaves the list empty, because CloseDats has already run.
					if(browser.ShowDialog(this) == DialogResult.OK)
						FindDirectorySkins(browser.SelectedPath);
					break;
			}
		}

		/// <summary>
		/// Each checked skin is processed in its own try, so a failure is logged and the loop moves
		/// on to the next skin.
		/// </summary>
		private void btnFix_Click(object sender, System.EventArgs e)
		{
			//do the actual fixing...
			//commit dat file changes, repeat on each package
			m_errDats.Clear();

			int errCount = 0;
			string cur_skin = "Unknown";
			string cur_dat = "Unknown";

			// Only emptiness is checked. A folder that does not exist surfaces as a File.Copy
			// exception, which is logged for that skin.
			if(txtBackPath.Text == "")
				MessageBox.Show(this, "You must choose a backup path before continuing.", "Skin Fixer");
			else
			{
				StringCollection backedUp = new StringCollection();
				for(int i=0; i<chklstSkins.Items.Count; i++)
				{
					cur_skin = "Unknown";
					cur_dat = "Unknown";

					try
					{
						//is the item checked?
						if(chklstSkins.GetItemCheckState(i) == CheckState.Checked)
						{
							//ok, check it!
							SkinItem skin = (SkinItem)chklstSkins.Items[i];
							// Selects the row being processed so the list shows progress.
							chklstSkins.SelectedIndex = i;

							DatFile package = skin.Package;
							cur_dat = package.Path;

							package.Disconnect();
							// Only the backup name comes from this FileInfo: for ...\top.package
							// the copy becomes <backup>\top.package.bak and overwrites any earlier
							// copy with that name.
							FileInfo finfo = new FileInfo(package.Path.Replace(".package", ".package.bak"));
							// backedUp holds original paths, so a package with several checked
							// skins is copied once per click, before its first edit.
							if(!backedUp.Contains(package.Path))
							{
								File.Copy(package.Path, txtBackPath.Text + "\\" + finfo.Name, true);
								backedUp.Add(package.Path);
							}
							package.Connect();

							// ListSkins already called Load on this subfile, so FileObject is
							// populated.
							DatSubFile sim = skin.Skin;
							Type curType = sim.FileObject.GetType();
							PropertyCollection props = null;

							if(curType == typeof(BPSET))
							{
								BPSET pset = (BPSET)sim.FileObject;
								props = pset.Properties;
							}
							else if(curType == typeof(PSET))
							{
								PSET pset = (PSET)sim.FileObject;
								props = pset.Properties;
							}

							if(props != null)
							{
								//get some important info...
								// Get the skin name
								Property prop = props.Find("name");
								cur_skin = prop.Data.ToString();
								PopupStatus.Display("Updating skins...", cur_skin);

								switch(cboAction.SelectedIndex)
								{
									case 0:
										//Adult --> Young Adult
										//set age == 64
										props.Find("age").Data = (uint)64;
										
										// product and version are added only when missing;
										// existing values are kept.
										if(props.Find("product") == null)
											props.Add(new Property("product", (uint)0));
										if(props.Find("version") == null)
											props.Add(new Property("version", (uint)2));
										
										break;
									case 1:
										//YA --> A
										//set age == 8
										props.Find("age").Data = (uint)8;

										if(props.Find("product") == null)
											props.Add(new Property("product", (uint)0));
										if(props.Find("version") == null)
											props.Add(new Property("version", (uint)2));
										
										break;
									case 2:
									// 72 is 8 | 64, so the skin carries both age bits. Actions 2
									// and 3 write the same value and differ only in which skins
									// ListSkins offered.
									case 3:
										//A \ YA
										//set age == 72
										props.Find("age").Data = (uint)72;

										if(props.Find("product") == null)
											props.Add(new Property("product", (uint)0));
										if(props.Find("version") == null)
											props.Add(new Property("version", (uint)2));
										
										break;
									case 4:
										//skin category adjustment
										// Find the existing skin category
										prop = props.Find("category");
										if(prop != null)
										{
											// An int-typed category holds a boxed int, so it is
											// unboxed as int before the cast to uint.
											uint thecat = (prop.DataType == 0x0C264712) ? (uint)(int)prop.Data : (uint)prop.Data;
											// Keeps bits 10 to 15 and clears bits 0 to 9, so only
											// the boxes checked now remain set among the low bits.
											thecat &= 0xFC00;
											// Find the selected categories
											for(int j=0; j<7; j++)
											{
												if(chklstCategories.GetItemChecked(j))
												{
													// Item j maps to bit j up to j=4 and one bit higher
													// after that, so bit 5 is never set. Maternity (j=5)
													// gives 0x40 and Sportswear (j=6) gives 0x80.
													// Checking Everyday/Work and Sportswear yields 0x81
													// plus the kept high bits.
													uint acat = (uint)(1<<(j+((j>4)?1:0)));
													thecat |= acat;
												}
											}
											// Writes the value back with the same boxed type that
											// was read.
											if(prop.DataType == 0x0C264712)
												prop.Data = (int)thecat;
											else
												prop.Data = thecat;
										}
										break;
								}

								// Set after the switch, so the subfile is flagged even when action
								// 4 found no category property.
								sim.Changed=true;
							}

							package.Save();
							package.Disconnect();
						}
					}
					catch(Exception exc)
					{
						m_errDats.Add(cur_skin);
						m_errDats.Add(cur_dat);
						m_errDats.Add(exc.Message + exc.StackTrace);
					}
				}
				// One removal after the loop clears the popup left by the last skin.
				PopupStatus.Remove();

				if(m_errDats.Count > 0)
				{
					string errmsg = "";
					// Reads the triples: skin name, package path, then message with stack trace.
					for(int i=0; i<m_errDats.Count-2; i+=3)
					{
						errmsg += "Skin: " + m_errDats[i] + "\n";
						errmsg += "Package: " + m_errDats[i+1] + "\n";
						errmsg += m_errDats[i+2] + "\n\n";
					}
					ErrorReportList.Display("Errors Processing Skins", "There were errors processing one or more skins. Please post this report to a forum or send it to the author.", errmsg);
				}

				if(errCount > 0)
					MessageBox.Show(this, "Errors during processing. Some skins did not convert properly.", "Skin Fixer");
			}
		}
		
		private void ctmUncheckAll_Click(object sender, System.EventArgs e)
		{
			// The menu text doubles as the toggle state; each click sets every item the same way
			// and swaps the text.
			if(ctmUncheckAll.Text == "Uncheck All")
			{
				for(int j=0; j<chklstSkins.Items.Count; j++)
				{
					chklstSkins.SetItemChecked(j, false);
				}
				ctmUncheckAll.Text = "Check All";
			}
			else
			{
				for(int j=0; j<chklstSkins.Items.Count; j++)
				{
					chklstSkins.SetItemChecked(j, true);
				}
				ctmUncheckAll.Text = "Uncheck All";
			}
		}

		/// <summary>
		/// btnClose is the CancelButton and has DialogResult Cancel, so the form closes after this
		/// releases the packages.
		/// </summary>
		private void btnClose_Click(object sender, System.EventArgs e)
		{
			CloseDats();
		}

		private void cboAction_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The skin list depends on the age filter, so actions 0 to 3 re-run the current
			// search. Action 4 keeps whatever list is already shown and only enables the category
			// boxes.
			if(cboAction.SelectedIndex < 4)
			{
				cboSearchLocation_SelectedIndexChanged(null, null);
				
				chklstCategories.Enabled = false;
			}
			else
				chklstCategories.Enabled = true;
		}

		private void SkinFixer_Load(object sender, System.EventArgs e)
		{
			// Setting the action fires cboAction_SelectedIndexChanged before any location is
			// selected, so the list starts empty until the user picks a location.
			cboAction.SelectedIndex = 2;
			string locpath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
			locpath += "\\EA Games\\The Sims 2\\Downloads\\";
			txtBackPath.Text = locpath;
		}

		private void btnBrowseBack_Click(object sender, System.EventArgs e)
		{
			FolderBrowserDialog browser = new FolderBrowserDialog();
			
			string locpath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
			locpath += "\\EA Games\\The Sims 2\\Downloads\\";
			// The browser opens at the Downloads path, whatever txtBackPath currently holds.
			browser.SelectedPath = locpath;
			browser.ShowNewFolderButton = true;

			if(browser.ShowDialog(this) == DialogResult.OK)
				txtBackPath.Text = browser.SelectedPath;
		}

		private void linkTutorial_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			System.Windows.Forms.Help.ShowHelp(this, "http://www.tutorials.example/skinfixer.aspx");
		}
	}
#endregion

#region SkinItem class
	/// <summary>
	/// A list entry that pairs a skin subfile with the package holding it; the checked list shows
	/// it by its name.
	/// </summary>
	public class SkinItem
	{

		#region member variables
		private string m_name;
		#endregion
		private DatIndex m_index;
		private DatSubFile m_skin;
		private DatFile m_package;

		public string Name
		{
			get{return m_name;}
			set{m_name = value;}
		}

		public DatIndex SkinIndex
		{
			set{m_index = value;}
			get{return m_index;}
		}

		public DatFile Package
		{
			get{return m_package;}
			set{m_package = value;}
		}

		public DatSubFile Skin{get{return m_skin;}}



		/// <summary>
		/// This constructor leaves the name null, so ToString returns null for such items.
		/// </summary>
		public SkinItem(DatSubFile skin, DatFile package)
		{
			m_package = package;
			m_skin = skin;
		}

		public SkinItem(DatSubFile skin, DatFile package, string name)
		{
			m_skin = skin;
			m_package = package;
			m_name = name;
		}

		public override string ToString()
		{
			// CheckedListBox displays each item through this text.
			return m_name;
		}
	}
#endregion
}
