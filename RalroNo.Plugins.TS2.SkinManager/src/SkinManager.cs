/*
 * Indexes package resources of five type IDs across every loaded namespace and shows them as a
 * tree: hair tones split into Hair and Hats color slots, skin tones grouped by family, and facial
 * overlays grouped by bin and family. InitBrowser must build m_searchTree before the Populate
 * methods run, because they only query it. Leaf nodes carry a DatIndexEntry in Tag, while section
 * nodes carry a string. Selecting a leaf loads viewer plugins into tabs, and double-clicks inside
 * those viewers open more files through the same search tree. Toolbar commands load packages into
 * a shared namespace and then rebuild the tree.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using System.Diagnostics;
using System.Reflection;

using DraleRen.Forms;

using RalroNo.Types.TS2;
using RalroNo.DBPF;
using RalroNo.DBPF.IO;
using RalroNo.Plugins;
using RalroNo.Support;
using RalroNo.Support.Collections;

namespace RalroNo.Plugins.TS2
{
	/// <summary>
	/// Browser for hair tones, skin tones and facial overlays.
	/// </summary>
	public class SkinManager : RalroNoControl, IRalroNoPlugin, IRalroNoBrowser
	{
		#region Form Controls
		private System.Windows.Forms.Panel pnlTree;
		private System.Windows.Forms.TreeView tvHair;
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.Panel pnlView;
		private System.Windows.Forms.Label lblHeaderTree;
		private System.Windows.Forms.ImageList imgTree;
		private System.Windows.Forms.Label lblTGI;
		/// <summary>
		/// hairToneInfo, overlayInfo and tabsPlugins all fill pnlDetails on top of each other;
		/// tvHair_AfterSelect picks which one is visible by bringing it to the front.
		/// </summary>
		private RalroNo.Plugins.TS2.HairToneInfo hairToneInfo;
		private System.Windows.Forms.Panel pnlDetails;
		private System.Windows.Forms.TabControl tabsPlugins;
		private RalroNo.Plugins.TS2.OverlayInfo overlayInfo;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Replaced by a new bar each time BrowserToolBar is read.
		/// </summary>
		private CommandBar		m_cmdBar = null;
		/// <summary>
		/// Handed to every viewer plugin as its BasePath in LoadViewerPlugins.
		/// </summary>
		private string			m_basePath = "";
		/// <summary>
		/// False until InitBrowser first completes. While true, InitBrowser asks before
		/// repopulating. Toolbar commands set it back to false so their rebuild skips that prompt.
		/// </summary>
		private bool			m_init = false;
		#endregion
		#region Member Variables
		// Search stuffs
		private DatNamespaceCollection				m_allSpaces						= null;
		/// <summary>
		/// Created on the first InitBrowser and then reused. The Populate methods and double-click
		/// activations query it, so it must be built before either runs.
		/// </summary>
		private DatSearchTree						m_searchTree					= null;
		
		/// <summary>
		/// Parallel to tgiViewerIndecies: position i holds an opened TGI, and the same position in
		/// the other list holds the tab index recorded for it. HasViewers returns that position.
		/// Both lists are emptied on every tree selection.
		/// </summary>
		private	TGICollection						tgiViewerList					= null;
		private	IntList								tgiViewerIndecies				= null;

		// Tree Nodes
		private TreeNode							m_hairTones						= null;
		private TreeNode							m_skinTones						= null;
		private TreeNode							m_overlays						= null;
		/// <summary>
		/// Category nodes are recreated by each InitBrowser. The Populate methods attach children
		/// to them, so they must exist before those methods run.
		/// </summary>
		private TreeNode								m_hair							= null;
		private TreeNode								m_hats							= null;
		private TreeNode								m_ovrFullBody					= null;
		private TreeNode								m_ovrStubble					= null;
		private TreeNode								m_ovrFaceHair					= null;
		private TreeNode								m_ovrEyebrow					= null;
		private TreeNode								m_ovrAging						= null;
		private TreeNode								m_ovrEyeliner					= null;
		private TreeNode								m_ovrEyeshadow					= null;
		private TreeNode								m_ovrMakeup						= null;
		private TreeNode								m_ovrLip						= null;
		private TreeNode								m_ovrEye						= null;
		private TreeNode								m_ovrGlasses					= null;
		private TreeNode								m_ovrPiercings					= null;
		private TreeNode								m_ovrMasks						= null;
		private TreeNode								m_ovrZits						= null;

		// Progress counters
		private int									max								= 0;
		/// <summary>
		/// Shared by LoadRecursive and LoadToSpace for progress display. This class only increases
		/// them; nothing here resets them between loads.
		/// </summary>
		private int									cur								= 0;

		#endregion
		#region Constructor/Dispose
		/// <summary>
		/// The tree stays empty until the host calls InitBrowser.
		/// </summary>
		public SkinManager()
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
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion
		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SkinManager));
			this.pnlTree = new System.Windows.Forms.Panel();
			this.tvHair = new System.Windows.Forms.TreeView();
			this.imgTree = new System.Windows.Forms.ImageList(this.components);
			this.lblHeaderTree = new System.Windows.Forms.Label();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.pnlView = new System.Windows.Forms.Panel();
			this.pnlDetails = new System.Windows.Forms.Panel();
			this.tabsPlugins = new System.Windows.Forms.TabControl();
			this.hairToneInfo = new RalroNo.Plugins.TS2.HairToneInfo();
			this.lblTGI = new System.Windows.Forms.Label();
			this.overlayInfo = new RalroNo.Plugins.TS2.OverlayInfo();
			this.pnlTree.SuspendLayout();
			this.pnlView.SuspendLayout();
			this.pnlDetails.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlTree
			// 
			this.pnlTree.Controls.Add(this.tvHair);
			this.pnlTree.Controls.Add(this.lblHeaderTree);
			this.pnlTree.Dock = System.Windows.Forms.DockStyle.Left;
			this.pnlTree.DockPadding.All = 1;
			this.pnlTree.Location = new System.Drawing.Point(2, 2);
			this.pnlTree.Name = "pnlTree";
			this.pnlTree.Size = new System.Drawing.Size(198, 496);
			this.pnlTree.TabIndex = 0;
			// 
			// tvHair
			// 
			this.tvHair.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tvHair.HideSelection = false;
			this.tvHair.ImageList = this.imgTree;
			this.tvHair.Location = new System.Drawing.Point(1, 17);
			this.tvHair.Name = "tvHair";
			this.tvHair.Size = new System.Drawing.Size(196, 478);
			this.tvHair.Sorted = true;
			this.tvHair.TabIndex = 1;
			this.tvHair.KeyUp += new System.Windows.Forms.KeyEventHandler(this.tvHair_KeyUp);
			this.tvHair.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvHair_AfterSelect);
			// 
			// imgTree
			// 
			this.imgTree.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.imgTree.ImageSize = new System.Drawing.Size(16, 16);
			this.imgTree.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgTree.ImageStream")));
			this.imgTree.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// lblHeaderTree
			// 
			this.lblHeaderTree.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblHeaderTree.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblHeaderTree.Location = new System.Drawing.Point(1, 1);
			this.lblHeaderTree.Name = "lblHeaderTree";
			this.lblHeaderTree.Size = new System.Drawing.Size(196, 16);
			this.lblHeaderTree.TabIndex = 0;
			this.lblHeaderTree.Text = "Hair Tones & Facial Hair";
			this.lblHeaderTree.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblHeaderTree.UseMnemonic = false;
			// 
			// splitter1
			// 
			this.splitter1.Location = new System.Drawing.Point(200, 2);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(3, 496);
			this.splitter1.TabIndex = 1;
			this.splitter1.TabStop = false;
			// 
			// pnlView
			// 
			this.pnlView.Controls.Add(this.pnlDetails);
			this.pnlView.Controls.Add(this.lblTGI);
			this.pnlView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlView.Location = new System.Drawing.Point(203, 2);
			this.pnlView.Name = "pnlView";
			this.pnlView.Size = new System.Drawing.Size(531, 496);
			this.pnlView.TabIndex = 2;
			// 
			// pnlDetails
			// 
			this.pnlDetails.Controls.Add(this.tabsPlugins);
			this.pnlDetails.Controls.Add(this.hairToneInfo);
			this.pnlDetails.Controls.Add(this.overlayInfo);
			this.pnlDetails.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlDetails.Location = new System.Drawing.Point(0, 16);
			this.pnlDetails.Name = "pnlDetails";
			this.pnlDetails.Size = new System.Drawing.Size(531, 480);
			this.pnlDetails.TabIndex = 2;
			// 
			// tabsPlugins
			// 
			this.tabsPlugins.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabsPlugins.Location = new System.Drawing.Point(0, 0);
			this.tabsPlugins.Name = "tabsPlugins";
			this.tabsPlugins.SelectedIndex = 0;
			this.tabsPlugins.Size = new System.Drawing.Size(531, 480);
			this.tabsPlugins.TabIndex = 1;
			// 
			// hairToneInfo
			// 
			this.hairToneInfo.Dock = System.Windows.Forms.DockStyle.Fill;
			this.hairToneInfo.Location = new System.Drawing.Point(0, 0);
			this.hairToneInfo.Name = "hairToneInfo";
			this.hairToneInfo.Size = new System.Drawing.Size(531, 480);
			this.hairToneInfo.TabIndex = 0;
			// 
			// lblTGI
			// 
			this.lblTGI.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblTGI.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblTGI.Location = new System.Drawing.Point(0, 0);
			this.lblTGI.Name = "lblTGI";
			this.lblTGI.Size = new System.Drawing.Size(531, 16);
			this.lblTGI.TabIndex = 1;
			this.lblTGI.Text = "Select a file...";
			// 
			// overlayInfo
			// 
			this.overlayInfo.Dock = System.Windows.Forms.DockStyle.Fill;
			this.overlayInfo.Location = new System.Drawing.Point(0, 0);
			this.overlayInfo.Name = "overlayInfo";
			this.overlayInfo.Size = new System.Drawing.Size(531, 480);
			this.overlayInfo.TabIndex = 2;
			// 
			// SkinManager
			// 
			this.Controls.Add(this.pnlView);
			this.Controls.Add(this.splitter1);
			this.Controls.Add(this.pnlTree);
			this.DockPadding.All = 2;
			this.Name = "SkinManager";
			this.Size = new System.Drawing.Size(736, 500);
			this.pnlTree.ResumeLayout(false);
			this.pnlView.ResumeLayout(false);
			this.pnlDetails.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		#region Properties
		/// <summary>
		/// The setter discards the value. Only AllNamespaces is stored among the host-supplied data
		/// sources.
		/// </summary>
		public DatNamespace LocaleDBPF
		{
			set
			{
			}
		}

		/// <summary>
		/// The setter ignores the value. Each viewer instead receives the parent file of the
		/// selected entry.
		/// </summary>
		public DatFile CurrentDBPF
		{
			set
			{
			}
		}

		public string PluginDescription
		{
			get { return "The skin manager allows browsing and configuration of hair tones, eyebrows, facial hair, skin tones, and more."; }
		}

		/// <summary>
		/// Must be set before InitBrowser or any toolbar command. The open commands index
		/// m_allSpaces directly, so a null value would throw there.
		/// </summary>
		public DatNamespaceCollection AllNamespaces
		{
			set
			{
				m_allSpaces = value;
			}
		}

		public RalroNoPluginType PluginType
		{
			get { return RalroNoPluginType.Browser; }
		}

		public DatNamespace CurrentNamespace
		{
			set
			{
			}
		}

		public Icon PluginIcon
		{
			get { return this.GetResourceIcon("skinmanager.ico", 16, 16); }
		}

		public string GameName
		{
			get { return "TS2"; }
		}

		public string PluginName
		{
			get
			{
				return "Skin Manager";
			}
		}

		/// <summary>
		/// Returns null, so this browser supplies no TGI mapping. DataMap below also returns null.
		/// </summary>
		public TGIMappingSet TGIMap
		{
			get
			{
				return null;
			}
		}

		public string BasePath
		{
			get { return m_basePath; }
			set { m_basePath = value; }
		}

		public DataMapping DataMap
		{
			get
			{
				return null;
			}
		}

		public UserControl BrowserInterface
		{
			get
			{
				return this;
			}
		}

		/// <summary>
		/// Builds a new CommandBar and wires its handlers on every read, replacing any earlier bar
		/// held in m_cmdBar.
		/// </summary>
		public CommandBar BrowserToolBar
		{
			get
			{
				// Create the toolbar
				m_cmdBar = new CommandBar();

				m_cmdBar.Items.Add(new CommandBarItem(GetResourceImage("refresh.png"), "Refresh", new EventHandler(cmdBar_Refresh)));
				m_cmdBar.Items.Add(new CommandBarItem(CommandBarItemStyle.Separator));

				m_cmdBar.Items.Add(new CommandBarItem(GetResourceImage("opencore.png"), "Open All Core Hairtones", new EventHandler(cmdBar_OpenCore)));
				m_cmdBar.Items.Add(new CommandBarItem(GetResourceImage("opencustom.png"), "Open All Custom Hairtones", new EventHandler(cmdBar_OpenCustom)));
				m_cmdBar.Items.Add(new CommandBarItem(CommandBarItemStyle.Separator));

				m_cmdBar.Items.Add(new CommandBarItem(GetResourceImage("bulkage.png"), "Bulk Age Updater", new EventHandler(cmdBar_BulkAge)));
				m_cmdBar.Items.Add(new CommandBarItem(GetResourceImage("bulkcategory.png"), "Bulk Category Updater", new EventHandler(cmdBar_BulkCategory)));
				m_cmdBar.Items.Add(new CommandBarItem(GetResourceImage("hairtoner.png"), "Hairtone Category Editor", new EventHandler(cmdBar_HairCategory)));

				return m_cmdBar;
			}
		}

		public Icon BrowserIcon
		{
			get { return this.GetResourceIcon("skinmanager.ico", 48, 48); }
		}
		#endregion

		/// <summary>
		/// Rebuilds the whole tree. It sets the type filters, indexes all namespaces into
		/// m_searchTree, recreates the category nodes, then fills hair tones, skin tones and
		/// overlays in that order. It returns Skipped only when an earlier run exists and the user
		/// declines to repopulate.
		/// </summary>
		public BrowserInitState InitBrowser()
		{
			// The && short-circuits, so the first run (m_init false) never shows the question.
			if (m_init && MessageBox.Show(this, "Do you wish to repopulate the Skin Manager?", "Repopulate Browser?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
				return BrowserInitState.Skipped;

			// The last two arguments are a step total and the current step, as LoadToSpace's use
			// of max and cur shows. This phase counts 0 to 6 of 6.
			PopupProgress.Display("Initializing Skin Manager", GetResourceImage("opencustom.png"), "Building Search Tree...", "Creating tree...", 6, 0);

			if (m_searchTree == null)
				m_searchTree = new DatSearchTree();

			// Searchtree filters
			PopupProgress.Display("Initializing Skin Manager", GetResourceImage("opencustom.png"), "Building Search Tree...", "Adding filter: 0x8C1580B5", 6, 1);
			// Each filter matches on type ID only. The five IDs set here are the same five that
			// the Populate methods later pass to Find.
			m_searchTree.SetFilter(TGIEntry.Create(0x8C1580B5, 0, 0, 0), TGIMethodFlags.TypeID);		//	SkinHairTone
			PopupProgress.Display("Initializing Skin Manager", GetResourceImage("opencustom.png"), "Building Search Tree...", "Adding filter: 0xEBCF3E27", 6, 2);
			m_searchTree.SetFilter(TGIEntry.Create(0xEBCF3E27, 0, 0, 0), TGIMethodFlags.TypeID);		//	SkinToneSection
			PopupProgress.Display("Initializing Skin Manager", GetResourceImage("opencustom.png"), "Building Search Tree...", "Adding filter: 0x0C1FE246", 6, 3);
			m_searchTree.SetFilter(TGIEntry.Create(0x0C1FE246, 0, 0, 0), TGIMethodFlags.TypeID);		//	SkinTone
			PopupProgress.Display("Initializing Skin Manager", GetResourceImage("opencustom.png"), "Building Search Tree...", "Adding filter: 0x2C1FD8A1", 6, 4);
			m_searchTree.SetFilter(TGIEntry.Create(0x2C1FD8A1, 0, 0, 0), TGIMethodFlags.TypeID);		// SkinOverlay
			PopupProgress.Display("Initializing Skin Manager", GetResourceImage("opencustom.png"), "Building Search Tree...", "Adding filter: 0x4C158081", 6, 5);
			m_searchTree.SetFilter(TGIEntry.Create(0x4C158081, 0, 0, 0), TGIMethodFlags.TypeID);		//	SkinOverlayMesh

			PopupProgress.Display("Initializing Skin Manager", GetResourceImage("opencustom.png"), "Building Search Tree...", "Populating search tree...", 6, 6);

			// Runs after all filters are set, so the index is built with every filter in place.
			m_searchTree.Add(m_allSpaces);

			PopupProgress.Display("Initializing Skin Manager", GetResourceImage("opencustom.png"), "Populating skin browser...", "Clearing...", 4, 1);

			// Drops every node from the previous run. The category fields below are then replaced
			// with fresh nodes.
			tvHair.Nodes.Clear();

			// The two numbers are image indices into imgTree, for unselected and selected states.
			m_hairTones = new TreeNode("Hair Tones", 1, 1);
			m_skinTones = new TreeNode("Skin Tones", 1, 1);
			m_overlays = new TreeNode("Facial Overlays", 1, 1);

			tvHair.Nodes.Add(m_hairTones);
			tvHair.Nodes.Add(m_skinTones);
			tvHair.Nodes.Add(m_overlays);

			m_hair = new TreeNode("Hair", 8, 8);
			m_hats = new TreeNode("Hats", 8, 8);

			m_hairTones.Nodes.Add(m_hair);
			m_hairTones.Nodes.Add(m_hats);

			// String tags mark sections. AfterSelect shows hairToneInfo for "hairTone" and
			// overlayInfo for "faceOverlay". m_skinTones gets no tag, so selecting it falls to the
			// "Select a file..." branch.
			m_hairTones.Tag = "hairTone";
			m_hair.Tag = "hairTone";
			m_hats.Tag = "hairTone";

			m_ovrFullBody = new TreeNode("Full Body", 8, 8);
			m_ovrStubble = new TreeNode("Stubble", 8, 8);
			m_ovrFaceHair = new TreeNode("Facial Hair (Beard, Mustache, Sideburns)", 8, 8);
			m_ovrEyebrow = new TreeNode("Eyebrows", 8, 8);
			m_ovrAging = new TreeNode("Aging Overlays", 8, 8);
			m_ovrEyeliner = new TreeNode("Eyeliner", 8, 8);
			m_ovrEyeshadow = new TreeNode("Eyeshadow", 8, 8);
			m_ovrMakeup = new TreeNode("Makeup", 8, 8);
			m_ovrLip = new TreeNode("Lips", 8, 8);
			m_ovrEye = new TreeNode("Eyes", 8, 8);
			m_ovrGlasses = new TreeNode("Glasses", 8, 8);
			m_ovrPiercings = new TreeNode("Piercings", 8, 8);
			m_ovrMasks = new TreeNode("Masks/Full Face", 8, 8);
			m_ovrZits = new TreeNode("Zits", 8, 8);

			m_overlays.Nodes.Add(m_ovrFullBody);
			m_overlays.Nodes.Add(m_ovrStubble);
			m_overlays.Nodes.Add(m_ovrFaceHair);
			m_overlays.Nodes.Add(m_ovrEyebrow);
			m_overlays.Nodes.Add(m_ovrAging);
			m_overlays.Nodes.Add(m_ovrEyeliner);
			m_overlays.Nodes.Add(m_ovrEyeshadow);
			m_overlays.Nodes.Add(m_ovrMakeup);
			m_overlays.Nodes.Add(m_ovrLip);
			m_overlays.Nodes.Add(m_ovrEye);
			m_overlays.Nodes.Add(m_ovrGlasses);
			m_overlays.Nodes.Add(m_ovrPiercings);
			m_overlays.Nodes.Add(m_ovrMasks);
			m_overlays.Nodes.Add(m_ovrZits);

			m_overlays.Tag = "faceOverlay";
			m_ovrFullBody.Tag = "faceOverlay";
			m_ovrStubble.Tag = "faceOverlay";
			m_ovrFaceHair.Tag = "faceOverlay";
			m_ovrEyebrow.Tag = "faceOverlay";
			m_ovrAging.Tag = "faceOverlay";
			m_ovrEyeliner.Tag = "faceOverlay";
			m_ovrEyeshadow.Tag = "faceOverlay";
			m_ovrMakeup.Tag = "faceOverlay";
			m_ovrLip.Tag = "faceOverlay";
			m_ovrEye.Tag = "faceOverlay";
			m_ovrGlasses.Tag = "faceOverlay";
			m_ovrPiercings.Tag = "faceOverlay";
			m_ovrMasks.Tag = "faceOverlay";
			m_ovrZits.Tag = "faceOverlay";

			PopupProgress.Display("Initializing Skin Manager", GetResourceImage("opencustom.png"), "Populating skin browser...", "Adding hairtones...", 5, 2);
			PopulateHairtones();
			PopupProgress.Display("Initializing Skin Manager", GetResourceImage("opencustom.png"), "Populating skin browser...", "Adding skintones...", 5, 3);
			PopulateSkintones();
			PopupProgress.Display("Initializing Skin Manager", GetResourceImage("opencustom.png"), "Populating skin browser...", "Adding overlays...", 5, 4);
			PopulateOverlays();

			// Set before the completion message, so a later call will ask before repopulating.
			m_init = true;
			PopupProgress.Display("Initializing Skin Manager", GetResourceImage("opencustom.png"), "Initialization compete!", "", 5, 5);
			// Blocks the UI thread for half a second so the completion text stays visible before
			// the popup is removed.
			Thread.Sleep(500);
			PopupProgress.Remove();

			return BrowserInitState.Success;
		}

		#region Initialize
		/// <summary>
		/// Reads an embedded resource by prefixing the namespace, for example "skinmanager.ico"
		/// becomes "RalroNo.Plugins.TS2.skinmanager.ico". The icon is built at the requested size.
		/// </summary>
		private Icon GetResourceIcon(string name, int w, int h)
		{
			Assembly assembly = Assembly.GetExecutingAssembly();
			Stream stream = assembly.GetManifestResourceStream("RalroNo.Plugins.TS2." + name);
			Icon icon = new Icon(stream, w, h);

			return icon;
		}

		/// <summary>
		/// Uses the same resource naming as GetResourceIcon. Every toolbar and progress image comes
		/// from here.
		/// </summary>
		private Bitmap GetResourceImage(string name)
		{
			Assembly assembly = Assembly.GetExecutingAssembly();
			Stream stream = assembly.GetManifestResourceStream("RalroNo.Plugins.TS2." + name);
			Bitmap bitmap = new Bitmap(stream);

			return bitmap;
		}
		
		/// <summary>
		/// Returns the child of node whose text is "Family:" followed by this family. The text
		/// after the first colon is trimmed and compared exactly, so "Family: abc" matches "abc"
		/// but not "ABC". If none matches, it appends a new family node (image 3). Repeated calls
		/// with one family therefore share a single node.
		/// </summary>
		private TreeNode FindOrAddFamily(string family, TreeNode node)
		{
			string				content	= "";

			// Look for family
			foreach (TreeNode subnode in node.Nodes)
			{
				if (subnode.Text.StartsWith("Family:"))
				{
					content = subnode.Text.Substring(subnode.Text.IndexOf(":") + 1).Trim();
					if (content == family)
						return subnode;
				}
			}

			// Wasn't there, add it
			TreeNode famNode = new TreeNode("Family: " + family, 3, 3);
			node.Nodes.Add(famNode);
			return famNode;
		}

		/// <summary>
		/// Builds six color-slot nodes under both Hair and Hats. A hair tone whose family is one of
		/// the six fixed keys becomes the Tag of both matching slot nodes. Any other family gets
		/// its own hairtone node, which collects matching skin sections and is then placed under
		/// the slot named by its proxy. A second pass files sections whose hairtone is a fixed key
		/// directly under a family node of that slot.
		/// </summary>
		private void PopulateHairtones()
		{
			// Holds every skin section already placed, for the whole method, so neither pass adds
			// a section twice.
			DatSearchTree					addedIndex		= new DatSearchTree();

			// Slot nodes under Hair; the cn nodes below are the matching slots under Hats. Both
			// sets start with the "hairTone" string tag.
			TreeNode						ciHairBlack		= new TreeNode("1: Black Hair (Excludes Elder)", 2, 2);
			TreeNode						ciHairBrown		= new TreeNode("2: Brown Hair (Excludes Elder)", 2, 2);
			TreeNode						ciHairBlond		= new TreeNode("3: Blond Hair (Excludes Elder)", 2, 2);
			TreeNode						ciHairRed		= new TreeNode("4: Red Hair (Excludes Elder)", 2, 2);
			TreeNode						ciHairGrey		= new TreeNode("5: Grey Hair (Elder Only)", 2, 2);
			TreeNode						ciHairStyled	= new TreeNode("6: Other/Styled Hair (Excludes Elder)", 2, 2);

			TreeNode						cnHairBlack		= new TreeNode("1: Black Hair (Excludes Elder)", 2, 2);
			TreeNode						cnHairBrown		= new TreeNode("2: Brown Hair (Excludes Elder)", 2, 2);
			TreeNode						cnHairBlond		= new TreeNode("3: Blond Hair (Excludes Elder)", 2, 2);
			TreeNode						cnHairRed		= new TreeNode("4: Red Hair (Excludes Elder)", 2, 2);
			TreeNode						cnHairGrey		= new TreeNode("5: Grey Hair (Elder Only)", 2, 2);
			TreeNode						cnHairStyled	= new TreeNode("6: Other/Styled Hair (Excludes Elder)", 2, 2);

			m_hair.Nodes.Add(ciHairBlack);
			m_hair.Nodes.Add(ciHairBrown);
			m_hair.Nodes.Add(ciHairBlond);
			m_hair.Nodes.Add(ciHairRed);
			m_hair.Nodes.Add(ciHairGrey);
			m_hair.Nodes.Add(ciHairStyled);

			ciHairBlack.Tag = "hairTone";
			ciHairBrown.Tag = "hairTone";
			ciHairBlond.Tag = "hairTone";
			ciHairRed.Tag = "hairTone";
			ciHairGrey.Tag = "hairTone";
			ciHairStyled.Tag = "hairTone";

			m_hats.Nodes.Add(cnHairBlack);
			m_hats.Nodes.Add(cnHairBrown);
			m_hats.Nodes.Add(cnHairBlond);
			m_hats.Nodes.Add(cnHairRed);
			m_hats.Nodes.Add(cnHairGrey);
			m_hats.Nodes.Add(cnHairStyled);

			cnHairBlack.Tag = "hairTone";
			cnHairBrown.Tag = "hairTone";
			cnHairBlond.Tag = "hairTone";
			cnHairRed.Tag = "hairTone";
			cnHairGrey.Tag = "hairTone";
			cnHairStyled.Tag = "hairTone";

			// Add hairtones
			string						proxyKey		= "";
			string						family			= "";
			string						hairtone		= "";
			bool						overrideIsHat	= false;
			// skins holds every skin section. Both passes below scan all of it once per hair tone.
			DatIndex					htones			= m_searchTree.Find(0x8C1580B5, 0, 0, 0, TGIMethodFlags.TypeID);
			DatIndex					skins			= m_searchTree.Find(0xEBCF3E27, 0, 0, 0, TGIMethodFlags.TypeID);

			for (int i = 0; i < htones.Count; i++)
			{
				TreeNode				htone;
				TreeNode				hat			= null;
				TreeNode				hatt		= null;
				DatIndexEntry			entry		= htones[i];
				DatSubFile				sub			= entry.ParentDatFile.Files[entry.SubFileID];
				// The subfile must be loaded before FileObject is read. The cast expects a
				// BasePSET.
				sub.Load();
				BasePSET				pset		= (BasePSET)sub.FileObject;

				// Get hairtone key from the family
				if (pset.Properties.Contains("family"))
				{
					// The family string serves as this hair tone's key and is also what sections
					// name in their "hairtone" property.
					switch (hairtone = (string)pset.Properties["family"].Data)
					{
						case "00000001-0000-0000-0000-000000000000": 
						{
							// For a fixed key, the entry replaces the slot's tag in both branches.
							// If several hair tones share a key, the last one read wins.
							ciHairBlack.Tag = entry;
							cnHairBlack.Tag = entry;
							break;
						}
						case "00000002-0000-0000-0000-000000000000": 
						{
							ciHairBrown.Tag = entry;
							cnHairBrown.Tag = entry;
							break;
						}
						case "00000003-0000-0000-0000-000000000000": 
						{
							ciHairBlond.Tag = entry;
							cnHairBlond.Tag = entry;
							break;
						}
						case "00000004-0000-0000-0000-000000000000": 
						{
							ciHairRed.Tag = entry;
							cnHairRed.Tag = entry;
							break;
						}
						case "00000005-0000-0000-0000-000000000000": 
						{
							ciHairGrey.Tag = entry;
							cnHairGrey.Tag = entry;
							break;
						}
						case "00000006-0000-0000-0000-000000000000": 
						{
							ciHairStyled.Tag = entry;
							cnHairStyled.Tag = entry;
							break;
						}
						// A family outside the six fixed keys becomes a "Hairtone: <family>" node
						// (image 4). hat and hatt refer to the same node; only one of them is
						// attached below.
						default:
						{
							// Add proxy head
							htone		= new TreeNode("Hairtone: " + hairtone, 4, 4);
							htone.Tag	= entry;
							hat			= htone;
							hatt		= htone;

							break;
						}
					}
				}

				// Add overriding components
				if (hat != null)
				{
					// Reset for each custom hair tone, so one hair tone's hat sections do not
					// affect another.
					overrideIsHat = false;
					if (pset.Properties.Contains("proxy"))
						proxyKey = (string)pset.Properties["proxy"].Data;
					
					for (int j = 0; j < skins.Count; j++)
					{
						TreeNode		parent		= null;
						TreeNode		component	= null;

						// Hat flag of this section only. overrideIsHat is set once a section that
						// belongs to this hair tone is a hat variant, and that value decides the
						// placement below.
						bool sectionIsHat = false;
						
						DatIndexEntry	newSubEnt	= skins[j];
						// A section placed earlier, by either pass, is skipped.
						if (addedIndex.Find(newSubEnt.TGI) != DatIndexEntry.Empty)
							continue;
						DatSubFile		newSub		= newSubEnt.ParentDatFile.Files[newSubEnt.SubFileID];
						newSub.Load();
						BasePSET		newPset		= (BasePSET)newSub.FileObject;

						// Get family
						if (newPset.Properties.Contains("family"))
							family = (string)newPset.Properties["family"].Data;

						// Get flags
						if (newPset.Properties.Contains("flags"))
						{
							uint flags = (uint)newPset.Properties["flags"].Data;
							// A flags value with bit value 2 set marks the section as a hat
							// variant. For example, flags 3 gives 3 & 2 = 2, which counts as a
							// hat.
							if ((flags & 2) == 2)
								sectionIsHat = true;
						}

						// Type
						if (newPset.Properties.Contains("hairtone"))
						{
							string newProxyKey = (string)newPset.Properties["hairtone"].Data;
							// A section joins this hair tone only when its "hairtone" equals the
							// custom family key. It is then grouped under a family node inside the
							// hairtone node.
							if (newProxyKey == hairtone)
							{
								parent = FindOrAddFamily(family, hat);
								if (sectionIsHat)
									overrideIsHat = true;
							}
							else
								continue;
						}

						// Add component
						if (parent != null)
						{
							// Only named sections are added and recorded. Unnamed ones stay
							// unrecorded and are scanned again on later passes.
							if (newPset.Properties.Contains("name"))
							{
								string skintoneName = (string)newPset.Properties["name"].Data;
								component = new TreeNode("Skin: " + skintoneName, 5, 5);
								component.Tag = newSubEnt;
								parent.Nodes.Add(component);
								addedIndex.Add(newSubEnt);
							}
						}
						newSub.Unload();
					}

					// Unloads the hair tone subfile. This happens only on the custom-hairtone
					// path.
					sub.Unload();

					// Add to database
					if (overrideIsHat)
					{
						switch (proxyKey)
						{
							case "00000001-0000-0000-0000-000000000000": 
								cnHairBlack.Nodes.Add(hatt);
								break;
							case "00000002-0000-0000-0000-000000000000": 
								cnHairBrown.Nodes.Add(hatt);
								break;
							case "00000003-0000-0000-0000-000000000000": 
								cnHairBlond.Nodes.Add(hatt);
								break;
							case "00000004-0000-0000-0000-000000000000": 
								cnHairRed.Nodes.Add(hatt);
								break;
							case "00000005-0000-0000-0000-000000000000": 
								cnHairGrey.Nodes.Add(hatt);
								break;
							case "00000006-0000-0000-0000-000000000000": 
								cnHairStyled.Nodes.Add(hatt);
								break;
						}
					}
					else
					{
						switch (proxyKey)
						{
							case "00000001-0000-0000-0000-000000000000": 
								ciHairBlack.Nodes.Add(hat);
								break;
							case "00000002-0000-0000-0000-000000000000": 
								ciHairBrown.Nodes.Add(hat);
								break;
							case "00000003-0000-0000-0000-000000000000": 
								ciHairBlond.Nodes.Add(hat);
								break;
							case "00000004-0000-0000-0000-000000000000": 
								ciHairRed.Nodes.Add(hat);
								break;
							case "00000005-0000-0000-0000-000000000000": 
								ciHairGrey.Nodes.Add(hat);
								break;
							case "00000006-0000-0000-0000-000000000000": 
								ciHairStyled.Nodes.Add(hat);
								break;
						}
					}
				}

				// Looking for other components
				for (int j = 0; j < skins.Count; j++)
				{
					TreeNode		parent		= null;
					TreeNode		component	= null;

					// Reset for each section, unlike the first pass, so hat placement is decided
					// per section.
					overrideIsHat = false;

					DatIndexEntry	newSubEnt	= skins[j];
					if (addedIndex.Find(newSubEnt.TGI) != DatIndexEntry.Empty)
						continue;
					DatSubFile		newSub		= newSubEnt.ParentDatFile.Files[newSubEnt.SubFileID];
					newSub.Load();
					BasePSET		newPset		= (BasePSET)newSub.FileObject;

					// Get family
					if (newPset.Properties.Contains("family"))
						family = (string)newPset.Properties["family"].Data;

					// Get flags
					if (newPset.Properties.Contains("flags"))
					{
						uint flags = (uint)newPset.Properties["flags"].Data;
						if ((flags & 2) == 2)
							overrideIsHat = true;
					}

					// Type
					if (newPset.Properties.Contains("hairtone"))
					{
						string newProxyKey = (string)newPset.Properties["hairtone"].Data;
						// Only the six fixed keys are placed here, under a family node of the Hair
						// or Hats slot depending on the hat flag. Any other key skips the section.
						switch (newProxyKey)
						{
							case "00000001-0000-0000-0000-000000000000": 
							{
								if (!overrideIsHat)
									parent = FindOrAddFamily(family, ciHairBlack);
								else
									parent = FindOrAddFamily(family, cnHairBlack);
								break;
							}
							case "00000002-0000-0000-0000-000000000000": 
							{
								if (!overrideIsHat)
									parent = FindOrAddFamily(family, ciHairBrown);
								else
									parent = FindOrAddFamily(family, cnHairBrown);
								break;
							}
							case "00000003-0000-0000-0000-000000000000": 
							{
								if (!overrideIsHat)
									parent = FindOrAddFamily(family, ciHairBlond);
								else
									parent = FindOrAddFamily(family, cnHairBlond);
								break;
							}
							case "00000004-0000-0000-0000-000000000000": 
							{
								if (!overrideIsHat)
									parent = FindOrAddFamily(family, ciHairRed);
								else
									parent = FindOrAddFamily(family, cnHairRed);
								break;
							}
							case "00000005-0000-0000-0000-000000000000": 
							{
								if (!overrideIsHat)
									parent = FindOrAddFamily(family, ciHairGrey);
								else
									parent = FindOrAddFamily(family, cnHairGrey);
								break;
							}
							case "00000006-0000-0000-0000-000000000000": 
							{
								if (!overrideIsHat)
									parent = FindOrAddFamily(family, ciHairStyled);
								else
									parent = FindOrAddFamily(family, cnHairStyled);
								break;
							}
							default:
								continue;
						}
					}

					// Add component
					if (parent != null)
					{
						if (newPset.Properties.Contains("name"))
						{
							string skintoneName = (string)newPset.Properties["name"].Data;
							component = new TreeNode("Skin: " + skintoneName, 5, 5);
							component.Tag = newSubEnt;
							parent.Nodes.Add(component);
							addedIndex.Add(newSubEnt);
						}
					}
					newSub.Unload();
				}
			}
		}

		/// <summary>
		/// Groups the entries of one type ID by their "family" under Skin Tones, with the entry's
		/// "name" as the leaf text (image 5). An entry missing either property gets no node.
		/// </summary>
		private void PopulateSkintones()
		{
			// Add skintones
			string	family;
			DatIndex skinTones = m_searchTree.Find(0x4C158081, 0, 0, 0, TGIMethodFlags.TypeID);
			for (int i = 0; i < skinTones.Count; i++)
			{
				TreeNode			toneNode;
				TreeNode			parentNode	= null;
				
				DatIndexEntry		entry		= skinTones[i];
				DatSubFile			sub			= entry.ParentDatFile.Files[entry.SubFileID];
				sub.Load();
				BasePSET			pset		= (BasePSET)sub.FileObject;
				
				if (pset.Properties.Contains("family"))
				{
					family		= (string)pset.Properties["family"].Data;
					parentNode	= FindOrAddFamily(family, m_skinTones);
				}

				if (parentNode != null)
				{
					if (pset.Properties.Contains("name"))
					{
						toneNode		= new TreeNode((string)pset.Properties["name"].Data, 5, 5);
						toneNode.Tag	= entry;
						parentNode.Nodes.Add(toneNode);
					}
				}
			}
		}

		/// <summary>
		/// Collects entries of two type IDs and files each under the overlay category given by its
		/// "bin" and then by family. Leaf text is the name plus " (Texture)" for type 0x2C1FD8A1
		/// and " (Mesh)" for any other type.
		/// </summary>
		private void PopulateOverlays()
		{
			// Add overlays
			string	family;

			DatIndex skinOvrTextures = m_searchTree.Find(0x2C1FD8A1, 0, 0, 0, TGIMethodFlags.TypeID);
			// The second Find is given skinOvrTextures as its target, so the loop below walks the
			// combined results.
			m_searchTree.Find(0x0C1FE246, 0, 0, 0, TGIMethodFlags.TypeID, skinOvrTextures);

			for (int i = 0; i < skinOvrTextures.Count; i++)
			{
				TreeNode			ovrNode		= null;
				TreeNode			tovrNode	= null;
				TreeNode			parentNode	= null;
				
				DatIndexEntry		entry		= skinOvrTextures[i];
				DatSubFile			sub			= entry.ParentDatFile.Files[entry.SubFileID];
				sub.Load();
				BasePSET			pset		= (BasePSET)sub.FileObject;
				
				// An entry without "bin" leaves ovrNode null and gets no node.
				if (pset.Properties.Contains("bin"))
				{
					uint overlayID	= (uint)pset.Properties["bin"].Data;
					switch (overlayID)
					{
						case 0:		ovrNode = m_ovrFullBody;		break;
						case 1:		ovrNode = m_ovrStubble;			break;
						case 2:		ovrNode = m_ovrFaceHair;		break;
						case 3:		ovrNode = m_ovrEyebrow;			break;
						case 5:		ovrNode = m_ovrAging;			break;
						case 6:		ovrNode = m_ovrEyeliner;		break;
						case 7:		ovrNode = m_ovrEyeshadow;		break;
						case 8:		ovrNode = m_ovrMakeup;			break;
						case 10:	ovrNode = m_ovrLip;				break;
						case 11:	ovrNode = m_ovrEye;				break;
						case 15:	ovrNode = m_ovrGlasses;			break;
						case 16:	ovrNode = m_ovrPiercings;		break;
						case 20:	ovrNode = m_ovrMasks;			break;
						case 30:	ovrNode = m_ovrZits;			break;

						// Bin values not listed, such as 4 or 9, skip the entry entirely.
						default:	continue;
					}
				}

				if (ovrNode != null)
				{
					if (pset.Properties.Contains("family"))
					{
						family		= (string)pset.Properties["family"].Data;
						parentNode	= FindOrAddFamily(family, ovrNode);
					}

					if (parentNode != null)
					{
						if (pset.Properties.Contains("name"))
						{
							tovrNode		= new TreeNode((string)pset.Properties["name"].Data + (entry.TGI.TypeID == 0x2C1FD8A1 ? " (Texture)" : " (Mesh)"), 6, 6);
							tovrNode.Tag	= entry;
							parentNode.Nodes.Add(tovrNode);
						}
					}
				}
			}
		}
		#endregion

		/// <summary>
		/// Adds the package without checking whether it holds any skin resources.
		/// </summary>
		private void LoadToSpace(DatNamespace space, string path)
		{
			LoadToSpace(space, path, false);
		}

		/// <summary>
		/// Does nothing if the namespace already holds a file with this path, so repeated loads of
		/// one package are ignored. Otherwise it loads the package. With checkForSkins, the file is
		/// kept only if it contains at least one of the five indexed type IDs; if not, it is closed
		/// and dropped.
		/// </summary>
		private void LoadToSpace(DatNamespace space, string path, bool checkForSkins)
		{
			if (space.DatFiles.FindByPath(path) == null)
			{
				// Shows the shared max/cur counters, so the bar tracks progress across the whole
				// recursive scan.
				PopupProgress.Display("Loading custom skin data...", GetResourceImage("opencustom.png"), "Loading package...", path, max, cur);
				DatFile file = new DatFile();
				file.GameName = "TS2";
				file.Load(path);

				// Store entry if needed
				if (checkForSkins)
				{
					// The checks stop at the first type ID found, and the file is added once.
					if (file.FindFirst(DatFindFileCriteria.ByTGIRCombo(0x8C1580B5, 0, 0, 0, TGIMethodFlags.TypeID)) != DatIndexEntry.Empty)
						space.DatFiles.Add(file);
					else if (file.FindFirst(DatFindFileCriteria.ByTGIRCombo(0xEBCF3E27, 0, 0, 0, TGIMethodFlags.TypeID)) != DatIndexEntry.Empty)
						space.DatFiles.Add(file);
					else if (file.FindFirst(DatFindFileCriteria.ByTGIRCombo(0x0C1FE246, 0, 0, 0, TGIMethodFlags.TypeID)) != DatIndexEntry.Empty)
						space.DatFiles.Add(file);
					else if (file.FindFirst(DatFindFileCriteria.ByTGIRCombo(0x2C1FD8A1, 0, 0, 0, TGIMethodFlags.TypeID)) != DatIndexEntry.Empty)
						space.DatFiles.Add(file);
					else if (file.FindFirst(DatFindFileCriteria.ByTGIRCombo(0x4C158081, 0, 0, 0, TGIMethodFlags.TypeID)) != DatIndexEntry.Empty)
						space.DatFiles.Add(file);
					else
					{
						PopupProgress.Display("Loading custom skin data...", GetResourceImage("opencustom.png"), "Closing package...", path, max, cur);
						file.Close();
						file = null;
					}
				}
				else
					space.DatFiles.Add(file);
			}
		}

		/// <summary>
		/// Visits every directory depth first, loading each directory's packages before its
		/// subdirectories, always with skin filtering.
		/// </summary>
		private void LoadRecursive(DatNamespace space, string path)
		{
			DirectoryInfo dir = new DirectoryInfo(path);

			FileInfo[] files = dir.GetFiles("*.package");
			// The total grows as each directory is reached. For example, 3 packages at the root
			// and 2 in one subfolder give max 3 while cur runs 1 to 3, then max 5 while cur runs 4
			// to 5.
			max += files.Length;
			for (int i = 0; i < files.Length; i++)
			{
				cur++;
				FileInfo file = files[i];
				LoadToSpace(space, file.FullName, true);
			}
			files = null;

			DirectoryInfo[] dirs = dir.GetDirectories();
			for (int i = 0; i < dirs.Length; i++)
				LoadRecursive(space, dirs[i].FullName);
			dirs = null;
		}

		/// <summary>
		/// Returns true at once if the folder exists. Otherwise it asks once, since every branch
		/// inside the loop returns. On Yes with a chosen folder, it stores that folder in origPath
		/// and returns true. On No or cancel, it returns false and the caller skips that game
		/// folder.
		/// </summary>
		private bool GetGamePath(ref string origPath, string pathDesc)
		{
			if (!Directory.Exists(origPath))
				while (!Directory.Exists(origPath))
				{
					if (MessageBox.Show(this, "Unable to find " + pathDesc + " game data folder. Do you wish to manually find your " + pathDesc + " game data folder?", "Missing Folder", MessageBoxButtons.YesNo) == DialogResult.Yes)
					{
						FolderBrowserDialog dialog = new FolderBrowserDialog();
						dialog.Description = "Find the original games root data folder. This is usually <" + pathDesc + "game>\\TSData\\Res\\";
						if (dialog.ShowDialog(this) == DialogResult.OK)
						{
							origPath = dialog.SelectedPath;
							return true;
						}
						else
							return false;
					}
					else
						return false;
				}
			return true;
		}

		/// <summary>
		/// Follows the same single-prompt rules as GetGamePath, applied to the user data folder.
		/// </summary>
		private bool GetUserPath(ref string origPath)
		{
			if (!Directory.Exists(origPath))
				while (!Directory.Exists(origPath))
				{
					if (MessageBox.Show(this, "Unable to find your Sims 2 user data folder. Do you wish to manually find your Sims 2 user data folder?", "Missing Folder", MessageBoxButtons.YesNo) == DialogResult.Yes)
					{
						FolderBrowserDialog dialog = new FolderBrowserDialog();
						dialog.Description = "Find the original games root data folder. This is usually <MyDocuments>\\EA GAMES\\The Sims 2\\";
						if (dialog.ShowDialog(this) == DialogResult.OK)
						{
							origPath = dialog.SelectedPath;
							return true;
						}
						else
							return false;
					}
					else
						return false;
				}
			return true;
		}

		/// <summary>
		/// Removes all viewer tabs, then shows an info panel for a section node or loads viewer
		/// tabs for a file node. The tab index remembered from before the teardown lets the same
		/// tab position stay selected when moving between files.
		/// </summary>
		private void tvHair_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			// Store this
			int selected = this.tabsPlugins.SelectedIndex;

			// Clear existing plugins
			if (this.tabsPlugins.TabPages.Count > 0)
			{
				while (this.tabsPlugins.TabPages.Count > 0)
				{
					// Each tab's Tag holds its plugin stub, set in LoadViewerPlugins.
					// ClearInstance runs before the page is removed.
					RalroNoPluginStub stub = (RalroNoPluginStub)this.tabsPlugins.TabPages[0].Tag;
					stub.ClearInstance();
					this.tabsPlugins.TabPages.RemoveAt(0);
				}
			}

			// Hook up plugins if needed
			if (tgiViewerList == null)
				tgiViewerList = new TGICollection();
			if (tgiViewerIndecies == null)
				tgiViewerIndecies = new IntList();
			// Cleared on every selection, so HasViewers only sees files opened since the current
			// tree selection.
			this.tgiViewerList.Clear();
			this.tgiViewerIndecies.Clear();

			// Anything?
			if (e.Node != null && e.Node.Tag != null)
			{
				// If string, we're looking at a section
				if (e.Node.Tag is string)
				{
					// Section nodes leave lblTGI showing the previous file's text.
					switch ((string)e.Node.Tag)
					{
						case "hairTone":
							this.hairToneInfo.BringToFront();
							break;
						case "faceOverlay":
							this.overlayInfo.BringToFront();
							break;
					}
				}
				// Otherwise it's a file
				else
				{
					// Any non-string tag is treated as a DatIndexEntry.
					DatIndexEntry ent	= (DatIndexEntry)e.Node.Tag;
					DatSubFile sub		= ent.ParentDatFile.Files[ent.SubFileID];
					
					this.lblTGI.Text = ent.TypeName + " File TGIR: " + ent.TGI.ToString(true);

					// Load plugins
					int newPageIndex	= this.LoadViewerPlugins(ent.TGI, ent, sub);
					
					// Records the selected file at position 0 with tab 0. The loop below
					// overwrites that index when it picks the "Skin Properties Viewer" tab.
					this.tgiViewerList.Add(ent.TGI);
					int tgiViewerKey	= this.tgiViewerIndecies.Add(0);

					// Select new page if possible
					if (this.tabsPlugins.TabPages.Count > selected && selected > -1)
						this.tabsPlugins.SelectedIndex = selected;
					else if (this.tabsPlugins.TabPages.Count > 0 && selected == -1)
					{
						int i = 0;
						foreach (TabPage page in this.tabsPlugins.TabPages)
						{
							if (page.Text == "Skin Properties Viewer")
							{
								this.tabsPlugins.SelectedTab			= page;
								this.tgiViewerIndecies[tgiViewerKey]	= i;
								break;
							}
							i++;
						}
					}

					// Show plugins
					this.tabsPlugins.BringToFront();
				}
			}
			// Nope
			else
			{
				this.lblTGI.Text = "Select a file...";
				this.tabsPlugins.BringToFront();
			}
		}

		/// <summary>
		/// F5 expands every node. Ctrl+F5 collapses all and reopens only the three root categories.
		/// Modifiers must equal Control exactly, so Ctrl+Shift+F5 expands all.
		/// </summary>
		private void tvHair_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Silly (F5) Expand/Collapse tree
			if (e.KeyCode == Keys.F5)
			{
				if (e.Modifiers == Keys.Control)
				{
					this.tvHair.CollapseAll();
					this.m_skinTones.Expand();
					this.m_hairTones.Expand();
					this.m_overlays.Expand();
				}
				else
					this.tvHair.ExpandAll();
			}
		}

		#region Plugin Selection
		#region Plugins
		/// <summary>
		/// Loads the viewer plugins for a file into the tab control
		/// </summary>
		/// <param name="tgi">The TGI of the file</param>
		/// <param name="ent">The index entry of the file</param>
		/// <param name="sub">The file to view</param>
		/// <returns> The index of the first new tab, or -1 if none was added</returns>
		private int LoadViewerPlugins(TGIEntry tgi, DatIndexEntry ent, DatSubFile sub)
		{
			// The new page index
			int newPageIndex	= this.tabsPlugins.TabPages.Count;

			// Grab viewers for this TGI
			ArrayList viewers	= PluginManager.Instance.GetViewers("TS2", tgi);
			
			// Stubs without an instance are skipped. Each instance gets the file's parent DBPF,
			// all namespaces, the base path and the subfile before being docked into its own tab.
			foreach (RalroNoPluginStub stub in viewers)
			{
				if (stub.PluginInst != null)
				{
					try
					{
						// Init plugin
						TabPage page	= new TabPage(stub.PluginDesc.Name);
						IRalroNoPlugin ipiv = (IRalroNoPlugin)stub.PluginInst;
						ipiv.CurrentDBPF	= ent.ParentDatFile;
						ipiv.AllNamespaces	= this.m_allSpaces;
						ipiv.BasePath		= this.m_basePath;

						IRalroNoViewer ipiv2 = (IRalroNoViewer)stub.PluginInst;
						ipiv2.SelectedFile	= sub;

						// feed back info
						Type type	= stub.PluginInst.GetType();
						// The interface is looked up by name. Viewers that raise item activations
						// are routed to itemActivator_ItemActivated, which can open further files.
						if (type.GetInterface("IRalroNoPluginItemActivate") != null)
						{
							IRalroNoPluginItemActivate activeItem = (IRalroNoPluginItemActivate)stub.PluginInst;
							activeItem.ItemActivated += new ItemActivateEventHandler(this.itemActivator_ItemActivated);
						}

						// clean up and add
						UserControl ucPinv	= (UserControl)stub.PluginInst;
						ucPinv.Dock			= DockStyle.Fill;
						page.Controls.Add(ucPinv);
						page.Tag			= stub;
						// The tab title is replaced by the plugin's own PluginName.
						page.Text			= ipiv.PluginName;

						// An exception anywhere above skips this line, so a failing plugin adds no
						// tab and the loop moves on.
						this.tabsPlugins.TabPages.Add(page);
					}
					catch (System.Exception ex)
					{
						// Send back to debug window
						Debug.WriteLine("Error initializing plugin:");
						Debug.WriteLine(ex.Message);
						Debug.WriteLine(ex.StackTrace);
					}
				}
			}

			// Did we load anything?
			if (newPageIndex == this.tabsPlugins.TabPages.Count)
			{
				// newPageIndex was the tab count before loading, so an unchanged count means no
				// tab was added.
				newPageIndex = -1;
			}

			return newPageIndex;
		}
		#endregion
		#endregion
		/// <summary>
		/// An Empty entry is ignored. A TGI already opened since the last tree selection just
		/// reselects its recorded tab. Otherwise its viewers are appended and the first new tab
		/// index is recorded, or a message reports that no viewer exists.
		/// </summary>
		private void LoadOrSelectFileViewer(DatIndexEntry ent)
		{
			// Show 
			if (ent != DatIndexEntry.Empty)
			{
				int newPageIndex = this.HasViewers(ent.TGI);
				if (newPageIndex == -1)
				{
					DatSubFile sub		= ent.ParentDatFile.Files[ent.SubFileID];
					
					// Load plugins
					newPageIndex		= this.LoadViewerPlugins(ent.TGI, ent, sub);
					if (newPageIndex > -1)
					{
						this.tgiViewerList.Add(ent.TGI);
						this.tgiViewerIndecies.Add(newPageIndex);
					}
					else
					{
						MessageBox.Show(this, "There are no plugins for this file type.", "No Viewer Plugins", MessageBoxButtons.OK, MessageBoxIcon.Information);
					}
				}
				else
				{
					this.tabsPlugins.SelectedIndex = this.tgiViewerIndecies[newPageIndex];
				}
			}
		}

		/// <summary>
		/// Linear search comparing with ==. Returns the list position, not a tab index;
		/// LoadOrSelectFileViewer maps it through tgiViewerIndecies.
		/// </summary>
		private int HasViewers(TGIEntry tgi)
		{
			for (int i = 0; i < this.tgiViewerList.Count; i++)
				if (this.tgiViewerList[i] == tgi)
					return i;
			return -1;
		}

		/// <summary>
		/// Acts only on double-clicks of a DiagramNode carrying activation data. A TGIEntry is
		/// resolved through m_searchTree first, while a DatIndexEntry is used as is. The clicked
		/// node is then tinted to mark it visited.
		/// </summary>
		private void itemActivator_ItemActivated(object sender, ItemActivateEventArgs e)
		{
			// What kind of activation?
			if (e.ActivationType == ItemActivationType.DoubleClicked)
			{
				if (e.ActivatedItem != null && e.ActivatedItem is DiagramNode && e.ActivationData != null)
				{
					DiagramNode node = (DiagramNode)e.ActivatedItem;

					if (e.ActivationData is TGIEntry)
					{
						TGIEntry newTGI		= (TGIEntry)e.ActivationData;
						DatIndexEntry ent	= this.m_searchTree.Find(newTGI);
						this.LoadOrSelectFileViewer(ent);

						// Mark node selected
						node.BackColor = Color.Honeydew;
					}
					else if (e.ActivationData is DatIndexEntry)
					{
						DatIndexEntry ent	= (DatIndexEntry)e.ActivationData;
						this.LoadOrSelectFileViewer(ent);

						// Mark node selected
						node.BackColor = Color.Honeydew;
					}
				}
			}
		}

		/// <summary>
		/// Opens the bulk age updater over every namespace, not just the skin namespace.
		/// </summary>
		private void cmdBar_BulkAge(object sender, EventArgs e)
		{
			BulkAgeUpdater.Display(this.m_allSpaces);
		}

		private void cmdBar_BulkCategory(object sender, EventArgs e)
		{
			
		}

		/// <summary>
		/// Opens the hairtone updater over every namespace.
		/// </summary>
		private void cmdBar_HairCategory(object sender, EventArgs e)
		{
			BulkHairtoneUpdater.Display(this.m_allSpaces);	
		}

		/// <summary>
		/// Loads Skins.package from the base game and two expansion folders into the shared "Skin
		/// Manager Namespace", creating it if missing. For each folder, it can also load packages
		/// whose names start with "Sims" from its 3D folder. It then rebuilds the tree without the
		/// repopulate prompt.
		/// </summary>
		private void cmdBar_OpenCore(object sender, EventArgs e)
		{
			// Get game stuffs
			GlobalConfig config = new GlobalConfig();
			config.Load();

			// Add data namespace
			DatNamespace dubSpace = this.m_allSpaces["Skin Manager Namespace"];
			if (dubSpace == null)
			{
				dubSpace = new DatNamespace();
				dubSpace.Name = "Skin Manager Namespace";
				this.m_allSpaces.Add(dubSpace);
			}

			// Check for TS2
			string origMainPath	= config.MainGamePath + "\\TSData\\Res\\";
			string origEP1Path	= config.EP1GamePath + "\\TSData\\Res\\";
			string origEP2Path	= config.EP2GamePath + "\\TSData\\Res\\";

			if (GetGamePath(ref origMainPath, "Sims 2"))
			{
				string pathCore = origMainPath + "Catalog\\Skins\\Skins.package";	// Core skins
				LoadToSpace(dubSpace, pathCore);
		
				if (MessageBox.Show(this, "Do you wish to load Sims 2 support files (resources, meshes, and textures) as well?", "Load Support Files", MessageBoxButtons.YesNo) == DialogResult.Yes)
				{
					// Sims3D
					DirectoryInfo dir = new DirectoryInfo(origMainPath + "Sims3D");
					FileInfo[] files = dir.GetFiles("*.package");
					foreach (FileInfo file in files)
						if (file.Name.StartsWith("Sims"))
							LoadToSpace(dubSpace, file.FullName);
				}
			}

			if (GetGamePath(ref origEP1Path, "Sims 2 University"))
			{
				string pathCore = origEP1Path + "Catalog\\Skins\\Skins.package";	// Core skins
				LoadToSpace(dubSpace, pathCore);
		
				if (MessageBox.Show(this, "Do you wish to load Sims 2 University support files (resources, meshes, and textures) as well?", "Load Support Files", MessageBoxButtons.YesNo) == DialogResult.Yes)
				{
					// Sims3D
					DirectoryInfo dir = new DirectoryInfo(origEP1Path + "3D");
					FileInfo[] files = dir.GetFiles("*.package");
					foreach (FileInfo file in files)
						if (file.Name.StartsWith("Sims"))
							LoadToSpace(dubSpace, file.FullName);
				}
			}

			if (GetGamePath(ref origEP2Path, "Sims 2 Nightlife"))
			{
				string pathCore = origEP2Path + "Catalog\\Skins\\Skins.package";	// Core skins
				LoadToSpace(dubSpace, pathCore);
		
				if (MessageBox.Show(this, "Do you wish to load Sims 2 Nightlife support files (resources, meshes, and textures) as well?", "Load Support Files", MessageBoxButtons.YesNo) == DialogResult.Yes)
				{
					// Sims3D
					DirectoryInfo dir = new DirectoryInfo(origEP2Path + "3D");
					FileInfo[] files = dir.GetFiles("*.package");
					foreach (FileInfo file in files)
						if (file.Name.StartsWith("Sims"))
							LoadToSpace(dubSpace, file.FullName);
				}
			}

			// Closes any progress popup before InitBrowser opens its own.
			PopupProgress.Remove();

			this.m_init = false;
			InitBrowser();
		}

		/// <summary>
		/// After confirmation, recursively loads skin-bearing packages from the user folder's
		/// Downloads and SavedSims into the shared namespace, then rebuilds the tree.
		/// </summary>
		private void cmdBar_OpenCustom(object sender, EventArgs e)
		{
			if (MessageBox.Show(this, "Searching custom content for skins can take several minutes to an hour or more,\ndepending on how much custom content you have, and the speed of your PC.\nDo you wish to continue?", "Search Custom Content?", MessageBoxButtons.YesNo) == DialogResult.Yes)
			{
				GlobalConfig config = new GlobalConfig();
				config.Load();

				DatNamespace dubSpace = this.m_allSpaces["Skin Manager Namespace"];
				if (dubSpace == null)
				{
					dubSpace = new DatNamespace();
					dubSpace.Name = "Skin Manager Namespace";
					this.m_allSpaces.Add(dubSpace);
				}

				PopupProgress.Display("Loading custom skin data...", GetResourceImage("opencustom.png"), "Searching for Sims 2 user directory...", "Searching...", 1, 0);

				string userPath = config.UserPath;
				if (GetUserPath(ref userPath))
				{
					// Adds a trailing backslash so the subfolder names append correctly.
					if (!userPath.EndsWith("\\"))
						userPath += "\\";

					string dlPath = userPath + "Downloads";		// Live Mode custom content
					this.LoadRecursive(dubSpace, dlPath);

					string savePath = userPath + "SavedSims";	// Neighbourhoods
					this.LoadRecursive(dubSpace, savePath);
				
					// Polls every 10 ms on the UI thread until every namespace reports all files
					// loaded, so InitBrowser indexes complete data.
					while (this.m_allSpaces.NotLoadedCount > 0)
						Thread.Sleep(10);
				}

				PopupProgress.Remove();

				this.m_init = false;
				InitBrowser();
			}
		}

		/// <summary>
		/// Clears m_init so the rebuild runs without asking first.
		/// </summary>
		private void cmdBar_Refresh(object sender, EventArgs e)
		{
			this.m_init = false;
			InitBrowser();
		}
	}
}
