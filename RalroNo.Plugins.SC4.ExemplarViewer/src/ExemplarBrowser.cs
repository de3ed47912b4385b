/*
 * Shows a dockable browser control that lists exemplar records and cohort records from every open
 * data file in two tabbed trees, with a viewer beside them. The host first pushes context in
 * through the write-only properties. InitBrowser then fills each empty tree by walking every
 * DatFile in the AllNamespaces collection. Each record goes into a fixed category node, chosen
 * first by its upper-cased name prefix and otherwise by its exemplar type number. Record nodes
 * keep their DatIndexEntry in Tag, so selecting one loads that subfile, passes the Exemplar to the
 * ExemplarTool viewer and shows its TGI. The toolbar is built on first request, and its Refresh
 * button clears and rebuilds both trees.
 */
#region Using
using System;
using System.IO;
using System.Reflection;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using RalroNo.DBPF.IO;
using RalroNo.Types.SC4;
#endregion

namespace RalroNo.Plugins.SC4
{
	/// <summary>
	/// Summary description for ExemplarBrowser.
	/// </summary>
	public class ExemplarBrowser : RalroNoControl, IRalroNoPlugin, IRalroNoBrowser
	{
    /// <summary>
    /// Left-docked panel holding the Browse label and the tab control; collapsibleSplitter1 names
    /// it as the control it hides, so collapsing the splitter hides both trees at once.
    /// </summary>
    private System.Windows.Forms.Panel pnlTrees;
    /// <summary>
    /// Sits between pnlTrees and pnlViewer; because ExpandParentForm is false, collapsing it gives
    /// the freed width to the viewer panel instead of resizing the form.
    /// </summary>
    private DraleRen.Forms.CollapsibleSplitter collapsibleSplitter1;
    private System.Windows.Forms.Panel pnlViewer;
    /// <summary>
    /// Viewer filling pnlViewer below the TGI label; treeExemplars_AfterSelect hands it each
    /// selected Exemplar through Populate.
    /// </summary>
    private ExemplarTool exemplarTool1;
    private System.Windows.Forms.TabControl tabsBrowse;
    private System.Windows.Forms.TabPage tabPage1;
    private System.Windows.Forms.TabPage tabPage2;
    /// <summary>
    /// Both trees use imgTrees with the same image scheme: index 0 marks the root node, 1 a
    /// category node and 2 a record node, as set by the populate methods.
    /// </summary>
    private System.Windows.Forms.TreeView treeExemplars;
    /// <summary>
    /// Wired to the same AfterSelect handler as treeExemplars, so selecting a cohort opens it in
    /// the same viewer and shares the same m_curSub.
    /// </summary>
    private System.Windows.Forms.TreeView treeCohorts;
    private Skybound.VisualStyles.VisualStyleProvider visualStyleProvider1;
    private System.Windows.Forms.Label lblBrowse;
    private System.Windows.Forms.Label lblTGI;
    /// <summary>
    /// Created inside the components container, so Dispose releases it with that container; its
    /// images are read from the embedded resource stream.
    /// </summary>
    private System.Windows.Forms.ImageList imgTrees;
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components;

    private string m_basePath;
    /// <summary>
    /// Source of every record shown: both populate methods enumerate it with foreach, so it must be
    /// set through AllNamespaces before InitBrowser or Refresh runs, or enumeration throws
    /// NullReferenceException.
    /// </summary>
    private DatNamespaceCollection m_allSpaces;
    private DatNamespace m_curNSpace;
    private DatFile m_curDBPF;
    private DatNamespace m_localeDBPF;
    /// <summary>
    /// Stays null until BrowserToolBar is first read; after that the same CommandBar instance is
    /// returned on every call.
    /// </summary>
    private DraleRen.Forms.CommandBar m_toolbar;
    private DraleRen.Forms.CommandBarItem cbRefresh;
    private DraleRen.Forms.CommandBarItem cbSearch;
    /// <summary>
    /// Created together with the toolbar and toggled by tabsBrowse_TabIndexChanged, so it is null
    /// until BrowserToolBar has been read once.
    /// </summary>
    private DraleRen.Forms.CommandBarItem cbFilter;
    /// <summary>
    /// Subfile currently loaded for the viewer; it remains loaded after selection and is unloaded
    /// only when another record node is selected.
    /// </summary>
    private DatSubFile m_curSub;

    /// <summary>
    /// Builds the child control tree and wires events; both trees stay empty until InitBrowser or
    /// Refresh fills them.
    /// </summary>
    public ExemplarBrowser()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Managed components are released only on the explicit dispose path; a finalizer call
			// skips them and goes straight to the base class.
			if ( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			// The base call runs on both paths so the control's own handle and children are
			// released whichever way disposal arrives.
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
      this.components = new System.ComponentModel.Container();
      System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ExemplarBrowser));
      this.pnlTrees = new System.Windows.Forms.Panel();
      this.tabsBrowse = new System.Windows.Forms.TabControl();
      this.tabPage1 = new System.Windows.Forms.TabPage();
      this.treeExemplars = new System.Windows.Forms.TreeView();
      this.imgTrees = new System.Windows.Forms.ImageList(this.components);
      this.tabPage2 = new System.Windows.Forms.TabPage();
      this.treeCohorts = new System.Windows.Forms.TreeView();
      this.lblBrowse = new System.Windows.Forms.Label();
      this.collapsibleSplitter1 = new DraleRen.Forms.CollapsibleSplitter();
      this.pnlViewer = new System.Windows.Forms.Panel();
      this.exemplarTool1 = new RalroNo.Plugins.SC4.ExemplarTool();
      this.lblTGI = new System.Windows.Forms.Label();
      this.visualStyleProvider1 = new Skybound.VisualStyles.VisualStyleProvider();
      this.pnlTrees.SuspendLayout();
      this.tabsBrowse.SuspendLayout();
      this.tabPage1.SuspendLayout();
      this.tabPage2.SuspendLayout();
      this.pnlViewer.SuspendLayout();
      this.SuspendLayout();
      // 
      // pnlTrees
      // 
      this.pnlTrees.Controls.Add(this.tabsBrowse);
      this.pnlTrees.Controls.Add(this.lblBrowse);
      this.pnlTrees.Dock = System.Windows.Forms.DockStyle.Left;
      this.pnlTrees.Location = new System.Drawing.Point(0, 0);
      this.pnlTrees.Name = "pnlTrees";
      this.pnlTrees.Size = new System.Drawing.Size(200, 384);
      this.pnlTrees.TabIndex = 0;
      this.visualStyleProvider1.SetVisualStyleSupport(this.pnlTrees, true);
      // 
      // tabsBrowse
      // 
      this.tabsBrowse.Controls.Add(this.tabPage1);
      this.tabsBrowse.Controls.Add(this.tabPage2);
      this.tabsBrowse.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tabsBrowse.Location = new System.Drawing.Point(0, 16);
      this.tabsBrowse.Name = "tabsBrowse";
      this.tabsBrowse.SelectedIndex = 0;
      this.tabsBrowse.Size = new System.Drawing.Size(200, 368);
      this.tabsBrowse.TabIndex = 1;
      this.visualStyleProvider1.SetVisualStyleSupport(this.tabsBrowse, true);
      this.tabsBrowse.TabIndexChanged += new System.EventHandler(this.tabsBrowse_TabIndexChanged);
      // 
      // tabPage1
      // 
      this.tabPage1.Controls.Add(this.treeExemplars);
      this.tabPage1.Location = new System.Drawing.Point(4, 22);
      this.tabPage1.Name = "tabPage1";
      this.tabPage1.Size = new System.Drawing.Size(192, 342);
      this.tabPage1.TabIndex = 0;
      this.tabPage1.Text = "Exemplars";
      this.visualStyleProvider1.SetVisualStyleSupport(this.tabPage1, true);
      // 
      // treeExemplars
      // 
      this.treeExemplars.Dock = System.Windows.Forms.DockStyle.Fill;
      this.treeExemplars.ImageIndex = 2;
      this.treeExemplars.ImageList = this.imgTrees;
      this.treeExemplars.Location = new System.Drawing.Point(0, 0);
      this.treeExemplars.Name = "treeExemplars";
      this.treeExemplars.SelectedImageIndex = 2;
      this.treeExemplars.Size = new System.Drawing.Size(192, 342);
      this.treeExemplars.TabIndex = 0;
      this.treeExemplars.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeExemplars_AfterSelect);
      // 
      // imgTrees
      // 
      this.imgTrees.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
      this.imgTrees.ImageSize = new System.Drawing.Size(16, 16);
      this.imgTrees.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgTrees.ImageStream")));
      this.imgTrees.TransparentColor = System.Drawing.Color.Transparent;
      // 
      // tabPage2
      // 
      this.tabPage2.Controls.Add(this.treeCohorts);
      this.tabPage2.Location = new System.Drawing.Point(4, 22);
      this.tabPage2.Name = "tabPage2";
      this.tabPage2.Size = new System.Drawing.Size(192, 342);
      this.tabPage2.TabIndex = 1;
      this.tabPage2.Text = "Cohorts";
      this.visualStyleProvider1.SetVisualStyleSupport(this.tabPage2, true);
      // 
      // treeCohorts
      // 
      this.treeCohorts.Dock = System.Windows.Forms.DockStyle.Fill;
      this.treeCohorts.ImageIndex = 2;
      this.treeCohorts.ImageList = this.imgTrees;
      this.treeCohorts.Location = new System.Drawing.Point(0, 0);
      this.treeCohorts.Name = "treeCohorts";
      this.treeCohorts.SelectedImageIndex = 2;
      this.treeCohorts.Size = new System.Drawing.Size(192, 342);
      this.treeCohorts.TabIndex = 0;
      this.treeCohorts.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeExemplars_AfterSelect);
      // 
      // lblBrowse
      // 
      this.lblBrowse.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.lblBrowse.Dock = System.Windows.Forms.DockStyle.Top;
      this.lblBrowse.Location = new System.Drawing.Point(0, 0);
      this.lblBrowse.Name = "lblBrowse";
      this.lblBrowse.Size = new System.Drawing.Size(200, 16);
      this.lblBrowse.TabIndex = 0;
      this.lblBrowse.Text = "Browse";
      this.visualStyleProvider1.SetVisualStyleSupport(this.lblBrowse, true);
      // 
      // collapsibleSplitter1
      // 
      this.collapsibleSplitter1.AnimationDelay = 20;
      this.collapsibleSplitter1.AnimationStep = 20;
      this.collapsibleSplitter1.BorderStyle3D = System.Windows.Forms.Border3DStyle.Flat;
      this.collapsibleSplitter1.ControlToHide = this.pnlTrees;
      this.collapsibleSplitter1.ExpandParentForm = false;
      this.collapsibleSplitter1.Location = new System.Drawing.Point(200, 0);
      this.collapsibleSplitter1.Name = "collapsibleSplitter1";
      this.collapsibleSplitter1.TabIndex = 1;
      this.collapsibleSplitter1.TabStop = false;
      this.collapsibleSplitter1.UseAnimations = false;
      this.collapsibleSplitter1.VisualStyle = DraleRen.Forms.VisualStyles.XP;
      // 
      // pnlViewer
      // 
      this.pnlViewer.Controls.Add(this.exemplarTool1);
      this.pnlViewer.Controls.Add(this.lblTGI);
      this.pnlViewer.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pnlViewer.Location = new System.Drawing.Point(208, 0);
      this.pnlViewer.Name = "pnlViewer";
      this.pnlViewer.Size = new System.Drawing.Size(440, 384);
      this.pnlViewer.TabIndex = 2;
      this.visualStyleProvider1.SetVisualStyleSupport(this.pnlViewer, true);
      // 
      // exemplarTool1
      // 
      this.exemplarTool1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.exemplarTool1.Location = new System.Drawing.Point(0, 16);
      this.exemplarTool1.Name = "exemplarTool1";
      this.exemplarTool1.Size = new System.Drawing.Size(440, 368);
      this.exemplarTool1.TabIndex = 1;
      this.visualStyleProvider1.SetVisualStyleSupport(this.exemplarTool1, true);
      // 
      // lblTGI
      // 
      this.lblTGI.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.lblTGI.Dock = System.Windows.Forms.DockStyle.Top;
      this.lblTGI.Location = new System.Drawing.Point(0, 0);
      this.lblTGI.Name = "lblTGI";
      this.lblTGI.Size = new System.Drawing.Size(440, 16);
      this.lblTGI.TabIndex = 0;
      this.lblTGI.Text = "View, TGI: None";
      this.visualStyleProvider1.SetVisualStyleSupport(this.lblTGI, true);
      // 
      // ExemplarBrowser
      // 
      this.Controls.Add(this.pnlViewer);
      this.Controls.Add(this.collapsibleSplitter1);
      this.Controls.Add(this.pnlTrees);
      this.Name = "ExemplarBrowser";
      this.Size = new System.Drawing.Size(648, 384);
      this.visualStyleProvider1.SetVisualStyleSupport(this, true);
      this.pnlTrees.ResumeLayout(false);
      this.tabsBrowse.ResumeLayout(false);
      this.tabPage1.ResumeLayout(false);
      this.tabPage2.ResumeLayout(false);
      this.pnlViewer.ResumeLayout(false);
      this.ResumeLayout(false);

    }
		#endregion

    #region RalroNoPlugin Members

    /// <summary>
    /// This and the other setter-only properties in this region are how the host hands its current
    /// state to the plugin; nothing here reads them back through a getter.
    /// </summary>
    public DatNamespace LocaleDBPF
    {
      set { m_localeDBPF = value; }
    }

    public DatFile CurrentDBPF
    {
      set { m_curDBPF = value; }
    }

    public string PluginDescription
    {
      get { return "An exemplar and cohort browser for SimCity 4 data files."; }
    }

    /// <summary>
    /// Sets the collection that both PopulateExemplarTree and PopulateCohortTree enumerate;
    /// replacing it has no effect on the trees until InitBrowser fills an empty tree or Refresh
    /// rebuilds them.
    /// </summary>
    public DatNamespaceCollection AllNamespaces
    {
      set { m_allSpaces = value; }
    }

    public RalroNoPluginType PluginType
    {
      get { return RalroNoPluginType.Browser; }
    }

    public DatNamespace CurrentNamespace
    {
      set { m_curNSpace = value; }
    }

    /// <summary>
    /// Each read loads the embedded icon afresh and builds a new Icon of the requested 48 by 48
    /// size, so callers get a separate object every time.
    /// </summary>
    public Icon PluginIcon
    {
      get { return GetResourceIcon("icon.ico",48,48); }
    }

    public string PluginName
    {
      get { return "SimCity 4 Exemplar Browser"; }
    }

    /// <summary>
    /// The one plugin property with both accessors; the value is only stored and returned here.
    /// </summary>
    public string BasePath
    {
      get { return m_basePath; }
      set { m_basePath = value; }
    }

    #endregion

    #region IRalroNoBrowser Members
    /// <summary>
    /// This browser supplies no TGI mapping, so callers receive null.
    /// </summary>
    public RalroNo.DBPF.IO.TGIMappingSet TGIMap
    {
      get { return null; }
    }

    /// <summary>
    /// No data mapping is supplied either, so callers receive null.
    /// </summary>
    public RalroNo.DBPF.IO.DataMapping DataMap
    {
      get { return null; }
    }

    /// <summary>
    /// Fixed identifier of the game this browser handles, returned for every instance.
    /// </summary>
    public string GameName
    {
      get { return "SC4"; }
    }

    /// <summary>
    /// The control itself is the browser surface the host embeds; no separate wrapper is created.
    /// </summary>
    public UserControl BrowserInterface
    {

      get { return this; }
    }

    /// <summary>
    /// Built lazily so that the image resources are loaded and the handlers bound only when the
    /// host actually asks for a toolbar.
    /// </summary>
    public DraleRen.Forms.CommandBar BrowserToolBar
    {
      get 
      {
        // If toolbar not initialized yet, build it.
        if(m_toolbar == null)
        {
          // The null check above makes this run once per instance; later reads skip straight to
          // the return.
          m_toolbar = new DraleRen.Forms.CommandBar();
          
          // Add items to toolbar.
          cbRefresh = new DraleRen.Forms.CommandBarItem(GetResourceImage("reload.png"),
            "Refresh",new EventHandler(Refresh_Click));
          // Each item pairs an embedded image with its label and the click handler defined in the
          // Toolbar Events region.
          cbSearch = new DraleRen.Forms.CommandBarItem(GetResourceImage("search.png"),
            "Search",new EventHandler(Search_Click));
          cbFilter = new DraleRen.Forms.CommandBarItem(GetResourceImage("filter.png"),
            "Filter",new EventHandler(Filter_Click));

          // Items are added in the order Refresh, Search, Filter, which is the order the
          // collection holds them.
          m_toolbar.Items.Add(cbRefresh);
          m_toolbar.Items.Add(cbSearch);
          m_toolbar.Items.Add(cbFilter);
        }

        // Returns the cached instance, so handlers and enabled state set on these items persist
        // across calls.
        return m_toolbar;
      }
    }

    /// <summary>
    /// Loads the same embedded icon as PluginIcon, again as a new 48 by 48 Icon per read.
    /// </summary>
    public Icon BrowserIcon
    {
      get { return GetResourceIcon("icon.ico",48,48); }
    }

    /// <summary>
    /// The return value is always BrowserInitState.Success.
    /// </summary>
    public BrowserInitState InitBrowser()
    {
      // Each tree is populated only once, when it is empty. Calling InitBrowser again does not
      // pick up newly opened files; Refresh does.
      if(treeExemplars.Nodes.Count == 0)
        PopulateExemplarTree();
      if(treeCohorts.Nodes.Count == 0)
        PopulateCohortTree();

      // Errors inside a single file are swallowed by the populate methods, so they do not change
      // this result; an exception raised outside their per-file try blocks, such as a null
      // namespace collection, propagates to the caller instead.
      return BrowserInitState.Success;
    }

    #endregion

    #region Toolbar Events
    /// <summary>
    /// Both populate methods add a new root node rather than replacing an old one, so each tree
    /// must be cleared first or a second Exemplars or Cohorts root would appear beside the first.
    /// </summary>
    private void Refresh_Click(object sender, EventArgs e)
    {
      // Repopulate the tree.
      treeExemplars.Nodes.Clear();
      PopulateExemplarTree();

      // The cohort tree is rebuilt after the exemplar tree on the same click, so both pick up the
      // current contents of the namespace collection.
      treeCohorts.Nodes.Clear();
      PopulateCohortTree();
    }

    private void Search_Click(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// The dialog shown follows the selected tab: index 0 is the Exemplars page and index 1 the
    /// Cohorts page; any other index shows nothing.
    /// </summary>
    private void Filter_Click(object sender, EventArgs e)
    {
      if(tabsBrowse.SelectedIndex == 0)
      {
        // A new dialog instance is created on each click, so no filter state is carried between
        // clicks in this method.
        ExemplarFilter ef = new ExemplarFilter();
        
        if(ef.ShowDialog() == DialogResult.OK)
        {
        }
      }
      else if(tabsBrowse.SelectedIndex == 1)
      {
        CohortFilter cf = new CohortFilter();

        if(cf.ShowDialog() == DialogResult.OK)
        {
        }
      }
    }

    #endregion

    #region Utility Methods
    /// <summary>
    /// The resource name is the plugin namespace plus the file name, for example
    /// "RalroNo.Plugins.SC4.icon.ico". A missing resource makes GetManifestResourceStream return
    /// null.
    /// </summary>
    private Icon GetResourceIcon(string name,int w,int h)
    {
      // The executing assembly is the plugin's own assembly, so resources are looked up among the
      // files embedded in it.
      Assembly a = Assembly.GetExecutingAssembly();
      Stream resStr = a.GetManifestResourceStream("RalroNo.Plugins.SC4." + name);

      // The Icon constructor taking a width and height picks the image in the icon file closest to
      // that size.
      Icon icon = new Icon(resStr,w,h);

      return icon;
    }

		/// <summary>
		/// This uses the same naming rule as GetResourceIcon, such as
		/// "RalroNo.Plugins.SC4.reload.png".
		/// </summary>
		Bitmap GetResourceImage(string name)
		{
			// Looks up the embedded file by the same namespace-plus-name rule used for icons.
			Assembly a = Assembly.GetExecutingAssembly();
			Stream resStr = a.GetManifestResourceStream("RalroNo.Plugins.SC4." + name);

			// The stream is not closed here; a Bitmap built from a stream needs that stream to
			// stay open for the bitmap's lifetime.
			return new Bitmap(resStr);
		}


    /// <summary>
    /// This builds the exemplar tree: a root node, fixed category nodes, then every exemplar from
    /// all open files, placed first by name prefix and, if none applies, by exemplar type.
    /// </summary>
    private void PopulateExemplarTree()
    {
      // childNode is reused for every zone parent below; once a parent is added to baseColl the
      // variable is overwritten, and only the separately named Lots and Buildings children are
      // referenced again when records are sorted.
      TreeNode baseNode,childNode;

      // Add base node.
      baseNode = new TreeNode("Exemplars",0,0);
      // An int Tag fails the DatIndexEntry type test in AfterSelect, so clicking the root does
      // nothing.
      baseNode.Tag = 0;
      treeExemplars.Nodes.Add(baseNode);

      // All category nodes hang directly under the root through this collection.
      TreeNodeCollection baseColl = baseNode.Nodes;

      // $ Residential
      childNode  = new TreeNode("Residential $",1,1);  childNode.Tag = 0;
      // Suffix letters map child locals to zones for the sorting code: a, b and c are R$ to R$$$,
      // d to f are CS$ to CS$$$, g to i are CO$ to CO$$$, and j, k, l and m are the dirty,
      // manufacturing, high-tech and resource industry groups. Suffix 2 means the Lots child and
      // suffix 3 the Buildings child.
      TreeNode childNode2a = new TreeNode("Lots R$",1,1); childNode2a.Tag = 0;
      // Lots nodes carry Tag 0 but Buildings nodes carry no Tag. Both are treated as category
      // nodes on selection.
      TreeNode childNode3a = new TreeNode("Buildings R$",1,1);
      childNode.Nodes.Add(childNode2a);
      childNode.Nodes.Add(childNode3a);
      // Each zone parent is added to the root after its two children are attached, so the parent
      // appears with both children in place.
      baseColl.Add(childNode);

      // $$ Residential
      childNode  = new TreeNode("Residential $$",1,1);  childNode.Tag = 0;
      TreeNode childNode2b = new TreeNode("Lots R$$",1,1); childNode2b.Tag = 0;
      TreeNode childNode3b = new TreeNode("Buildings R$$",1,1);
      childNode.Nodes.Add(childNode2b);
      childNode.Nodes.Add(childNode3b);
      baseColl.Add(childNode);

      // $$$ Residential
      childNode  = new TreeNode("Residential $$$",1,1);  childNode.Tag = 0;
      TreeNode childNode2c = new TreeNode("Lots R$$$",1,1); childNode2c.Tag = 0;
      TreeNode childNode3c = new TreeNode("Buildings R$$$",1,1);
      childNode.Nodes.Add(childNode2c);
      childNode.Nodes.Add(childNode3c);
      baseColl.Add(childNode);

      // $ Comm. Service
      childNode  = new TreeNode("Commercial Service $",1,1);
      TreeNode childNode2d = new TreeNode("Lots CS$",1,1);
      TreeNode childNode3d = new TreeNode("Buildings CS$",1,1);
      childNode.Nodes.Add(childNode2d);
      childNode.Nodes.Add(childNode3d);
      baseColl.Add(childNode);

      // $$ Comm. Service
      childNode  = new TreeNode("Commercial Service $$",1,1);
      TreeNode childNode2e = new TreeNode("Lots CS$$",1,1);
      TreeNode childNode3e = new TreeNode("Buildings CS$$",1,1);
      childNode.Nodes.Add(childNode2e);
      childNode.Nodes.Add(childNode3e);
      baseColl.Add(childNode);

      // $$$ Comm. Service
      childNode  = new TreeNode("Commercial Service $$$",1,1);
      TreeNode childNode2f = new TreeNode("Lots CS$$$",1,1);
      TreeNode childNode3f = new TreeNode("Buildings CS$$$",1,1);
      childNode.Nodes.Add(childNode2f);
      childNode.Nodes.Add(childNode3f);
      baseColl.Add(childNode);

      // $ Comm. Office
      childNode  = new TreeNode("Commercial Office $",1,1);
      TreeNode childNode2g = new TreeNode("Lots CO$",1,1);
      TreeNode childNode3g = new TreeNode("Buildings CO$",1,1);
      childNode.Nodes.Add(childNode2g);
      childNode.Nodes.Add(childNode3g);
      baseColl.Add(childNode);

      // $$ Comm. Office
      childNode  = new TreeNode("Commercial Office $$",1,1);
      TreeNode childNode2h = new TreeNode("Lots CO$$",1,1);
      TreeNode childNode3h = new TreeNode("Buildings CO$$",1,1);
      childNode.Nodes.Add(childNode2h);
      childNode.Nodes.Add(childNode3h);
      baseColl.Add(childNode);

      // $$$ Comm. Office
      childNode  = new TreeNode("Commercial Office $$$",1,1);
      TreeNode childNode2i = new TreeNode("Lots CO$$$",1,1);
      TreeNode childNode3i = new TreeNode("Buildings CO$$$",1,1);
      childNode.Nodes.Add(childNode2i);
      childNode.Nodes.Add(childNode3i);
      baseColl.Add(childNode);

      // Industrial Dirty
      childNode  = new TreeNode("Industry Dirty",1,1);
      TreeNode childNode2j = new TreeNode("Lots ID",1,1);
      TreeNode childNode3j = new TreeNode("Buildings ID",1,1);
      childNode.Nodes.Add(childNode2j);
      childNode.Nodes.Add(childNode3j);
      baseColl.Add(childNode);

      // Industrial Machinery
      childNode  = new TreeNode("Industry Manufacturing",1,1);
      TreeNode childNode2k = new TreeNode("Lots IM",1,1);
      TreeNode childNode3k = new TreeNode("Buildings IM",1,1);
      childNode.Nodes.Add(childNode2k);
      childNode.Nodes.Add(childNode3k);
      baseColl.Add(childNode);

      // Industrial High-Tech
      childNode  = new TreeNode("Industry High-Tech",1,1);
      TreeNode childNode2l = new TreeNode("Lots IH",1,1);
      TreeNode childNode3l = new TreeNode("Buildings IH",1,1);
      childNode.Nodes.Add(childNode2l);
      childNode.Nodes.Add(childNode3l);
      baseColl.Add(childNode);

      // Industrial Resource
      childNode  = new TreeNode("Industry Resource",1,1);
      TreeNode childNode2m = new TreeNode("Lots IR",1,1);
      TreeNode childNode3m = new TreeNode("Buildings IR",1,1);
      childNode.Nodes.Add(childNode2m);
      childNode.Nodes.Add(childNode3m);
      baseColl.Add(childNode);

      // Park
      TreeNode parksNode = new TreeNode("Parks",1,1);
      // The single-child groups use suffixes 4a to 4d for park, landmark, reward and civic lots
      // and 5a to 5c for the three utility kinds; the prefix branches add type 0x10 records to
      // these children and other types to the parent itself.
      TreeNode childNode4a = new TreeNode("Park Lots",1,1);
      parksNode.Nodes.Add(childNode4a);
      baseColl.Add(parksNode);

      // Landmark
      TreeNode landmarksNode = new TreeNode("Landmarks",1,1);
      // Kept in its own variable, like the other single-child parents, because the LM prefix
      // branch adds non-lot records straight to it.
      TreeNode childNode4b = new TreeNode("Landmark Lots",1,1);
      landmarksNode.Nodes.Add(childNode4b);
      baseColl.Add(landmarksNode);

      // Reward
      TreeNode rewardsNode = new TreeNode("Rewards",1,1);
      TreeNode childNode4c = new TreeNode("Reward Lots",1,1);
      rewardsNode.Nodes.Add(childNode4c);
      baseColl.Add(rewardsNode);

      // Civic
      TreeNode civicNode = new TreeNode("Civic",1,1);
      TreeNode childNode4d = new TreeNode("Civic Lots",1,1);
      civicNode.Nodes.Add(childNode4d);
      baseColl.Add(civicNode);

      // Utilities Power
      TreeNode powerNode = new TreeNode("Utility Power",1,1);
      // The three utility categories each have their own "Utility Lots" child. Records are placed
      // by reference to these nodes, so the identical labels do not matter.
      TreeNode childNode5a = new TreeNode("Utility Lots",1,1);
      // A utility parent receives its lot records through this child and every other placed record
      // directly under itself.
      powerNode.Nodes.Add(childNode5a);
      baseColl.Add(powerNode);

      // Utilities Water
      TreeNode waterNode = new TreeNode("Utility Water",1,1);
      TreeNode childNode5b = new TreeNode("Utility Lots",1,1);
      waterNode.Nodes.Add(childNode5b);
      baseColl.Add(waterNode);

      // Utilities Transport
      TreeNode transportNode = new TreeNode("Utility Transport",1,1);
      TreeNode childNode5c = new TreeNode("Utility Lots",1,1);
      transportNode.Nodes.Add(childNode5c);
      baseColl.Add(transportNode);

      // Types of exemplars beyond the lots/buildings.
      TreeNode ordinanceNode = new TreeNode("Ordinance",1,1);
      // These nodes start without children; the sorting code attaches records directly beneath
      // them.
      baseColl.Add(ordinanceNode);
      TreeNode vehicleNode = new TreeNode("Vehicle",1,1);
      baseColl.Add(vehicleNode);
      TreeNode watercraftNode = new TreeNode("Watercraft",1,1);
      baseColl.Add(watercraftNode);
      TreeNode aircraftNode = new TreeNode("Aircraft",1,1);
      baseColl.Add(aircraftNode);
      TreeNode spacecraftNode = new TreeNode("Spacecraft",1,1);
      baseColl.Add(spacecraftNode);
      TreeNode transitNode = new TreeNode("Transit",1,1);
      baseColl.Add(transitNode);
      TreeNode effectNode = new TreeNode("Effect",1,1);
      baseColl.Add(effectNode);
      TreeNode dataViewNode = new TreeNode("Data View",1,1);
      baseColl.Add(dataViewNode);
      TreeNode graphsNode = new TreeNode("Graphs",1,1);
      baseColl.Add(graphsNode);
      TreeNode floraNode = new TreeNode("Flora",1,1);
      baseColl.Add(floraNode);
      TreeNode faunaNode = new TreeNode("Fauna",1,1);
      baseColl.Add(faunaNode);
      TreeNode simulatorNode = new TreeNode("Simulator",1,1);
      baseColl.Add(simulatorNode);
      TreeNode propsNode = new TreeNode("Props",1,1);
      TreeNodeCollection propsColl = propsNode.Nodes;
      // The sorting code refers to these by number: 1 Signs, 2 Traffic Signals, 3 Gnomes, 4 Cars,
      // 5 Sims, 6 Flora and 7 Trash Cans. Props matching none of them go under propsNode itself.
      TreeNode propNode1  = new TreeNode("Signs",1,1);
      TreeNode propNode2  = new TreeNode("Traffic Signals",1,1);
      TreeNode propNode3  = new TreeNode("Gnomes",1,1);
      TreeNode propNode4  = new TreeNode("Cars",1,1);
      TreeNode propNode5  = new TreeNode("Sims",1,1);
      TreeNode propNode6  = new TreeNode("Flora",1,1);
      TreeNode propNode7  = new TreeNode("Trash Cans",1,1);
      // The add order fixes the order in which the seven prop groups appear under Props.
      propsColl.Add(propNode1); propsColl.Add(propNode2); propsColl.Add(propNode3);
      propsColl.Add(propNode4); propsColl.Add(propNode5); propsColl.Add(propNode6);
      propsColl.Add(propNode7);
      // The Props parent is added to the root only after its seven children are attached.
      baseColl.Add(propsNode);
      TreeNode userInterfaceNode = new TreeNode("User Interface",1,1);
      baseColl.Add(userInterfaceNode);
      TreeNode terraformingNode = new TreeNode("Terraforming",1,1);
      baseColl.Add(terraformingNode);
      TreeNode disasterNode = new TreeNode("Disaster",1,1);
      baseColl.Add(disasterNode);
      TreeNode crimeNode = new TreeNode("Crime",1,1);
      baseColl.Add(crimeNode);
      TreeNode rciNode = new TreeNode("RCI",1,1);
      baseColl.Add(rciNode);
      TreeNode developerNode = new TreeNode("Developer",1,1);
      baseColl.Add(developerNode);
      TreeNode tuningNode = new TreeNode("Tuning",1,1);
      baseColl.Add(tuningNode);
      TreeNode terrainTexturesNode = new TreeNode("Terrain Textures",1,1);
      baseColl.Add(terrainTexturesNode);
      TreeNode audioNode = new TreeNode("Audio",1,1);
      baseColl.Add(audioNode);
      TreeNode bridgesNode = new TreeNode("Bridges",1,1);
      baseColl.Add(bridgesNode);
      TreeNode trendBarsNode = new TreeNode("Trend Bars",1,1);
      baseColl.Add(trendBarsNode);
      TreeNode powerLinesNode = new TreeNode("Power Lines",1,1);
      baseColl.Add(powerLinesNode);
      TreeNode terrainEffectsNode = new TreeNode("Terrain Effects",1,1);
      baseColl.Add(terrainEffectsNode);
      TreeNode railNode = new TreeNode("Rail",1,1);
      baseColl.Add(railNode);
      TreeNode miscLotsNode = new TreeNode("Misc. Lots",1,1);
      baseColl.Add(miscLotsNode);
      TreeNode foundationsNode = new TreeNode("Foundations",1,1);
      baseColl.Add(foundationsNode);
      TreeNode lightingNode = new TreeNode("Lighting",1,1);
      baseColl.Add(lightingNode);
      TreeNode retainingWallsNode = new TreeNode("Retaining Walls",1,1);
      baseColl.Add(retainingWallsNode);
      TreeNode pedestrianNode = new TreeNode("Pedestrian",1,1);
      baseColl.Add(pedestrianNode);
      TreeNode constructionNode = new TreeNode("Construction",1,1);
      baseColl.Add(constructionNode);
      TreeNode automataTuningNode = new TreeNode("Automata Tuning",1,1);
      baseColl.Add(automataTuningNode);
      TreeNode networkLotsNode = new TreeNode("Network Lots",1,1);
      baseColl.Add(networkLotsNode);
      TreeNode mySimNode = new TreeNode("My Sim",1,1);
      baseColl.Add(mySimNode);
      TreeNode miscCatalogNode = new TreeNode("Misc. Catalog",1,1);
      baseColl.Add(miscCatalogNode);
      TreeNode otherNode = new TreeNode("Other",1,1);
      // Other is added last among the categories and receives any record the type chain does not
      // place elsewhere.
      baseColl.Add(otherNode);

      // Only the root is expanded, so the first level of categories is visible while every
      // category stays collapsed.
      baseNode.Expand();

      // Iterate through open namespaces.
      foreach(DatNamespace space in m_allSpaces)
      {
        // Iterate through open database packed files.
        foreach(DatFile db in space.DatFiles)
        {
          // If one file throws, the rest of that file's entries are abandoned and nodes already
          // added stay in place. The loop then continues with the next file.
          try
          {
            // Every bit is set, so every (filterFlags & mask) > 0 test passes. Each mask is a
            // single power of two; for example, 1024 is bit 10 and 17179869184 is bit 34. Some
            // masks are shared by several categories, such as 8388608 for all the vehicle kinds
            // and 4194304 for transit and graphs.
            ulong filterFlags = ulong.MaxValue;
            // These locals are declared once per file and overwritten for each record, so nothing
            // carries from one file to the next.
            uint ExemplarType;
            string ExemplarName = "";
            string ExemplarNameUpper = "";
            bool populated = false;

						// Only subfiles whose type ID matches 0x6534284a are listed here; group
						// and instance are ignored because only TypeID is matched.
						DatIndex index = db.Find(DatFindFileCriteria.ByTGIRCombo(0x6534284a,0,0,0,
              TGIMethodFlags.TypeID));

            // A file with no subfiles of that type adds nothing and moves on to the next file.
            if(index.Count == 0)
              continue;

            // Find all entries of the current type.
            foreach(DatIndexEntry entry in index)
            {
              // Load the exemplar and get applicable properties.
              DatSubFile subFile = entry.ParentDatFile.Files[entry.SubFileID];
              // The subfile is loaded only long enough to read the type and name. It is unloaded
              // before sorting, so the tree holds just the index entry in each node's Tag.
              subFile.Load();
              // The subfile's object is cast straight to Exemplar; if it holds some other kind,
              // the cast throws InvalidCastException and the per-file catch ends work on that
              // file.
              Exemplar ex = (Exemplar)subFile.FileObject;

              // Type and name are copied into locals because the subfile is unloaded before they
              // are tested.
              ExemplarType = ex.ExemplarType;
              ExemplarName = ex.Name;
              // Upper-casing makes prefix matching case-insensitive, so "r$_house" is tested as
              // "R$_HOUSE"; the node text still shows the name as stored.
              ExemplarNameUpper = ExemplarName.ToUpper();
                                    
              // Make a treenode for it.
              TreeNode resultNode = new TreeNode(ex.Name,2,2);
              // AfterSelect uses a DatIndexEntry Tag to tell record nodes from category nodes.
              // Category nodes have Tag 0 or no Tag, so selecting them changes nothing.
              resultNode.Tag = entry;

              // Unload the loaded exemplar again to save memory.
              subFile.Unload();

              // Lot/building stuff
              try
              {
                // Reset for each record so that a true left by the previous record cannot stop
                // this one from reaching the type-based section.
                populated = false;
                // Names shorter than a prefix make Substring throw. The empty catch below then
                // leaves populated false, so the record falls through to the type-based section.
                // For example, a three-character name throws at this first four-character check
                // and skips every prefix rule.
                if(ExemplarNameUpper.Substring(0,4) == "R$$$" && (filterFlags & 4) > 0)
                {
                  // Type 0x03 records are kept out of the lot and building nodes. They fall
                  // through to the special section, where type 0x03 goes to the RCI node.
                  if(ExemplarType != 0x03)
                  {
                    // The character just past the prefix and one separator decides between Lots
                    // and Buildings. For example, in "R$$$X_ABC", index 5 is '_', so the record
                    // goes under Lots R$$$. Any other character there puts it under Buildings.
                    // Each branch shifts this index by its own prefix length.
                    if(ExemplarNameUpper[5] == '_')
                      childNode2c.Nodes.Add(resultNode);
                    else
                      childNode3c.Nodes.Add(resultNode);

                    // Setting populated stops the type-based section from adding the same node
                    // again; a TreeNode can belong to only one collection, and adding it a second
                    // time throws.
                    populated = true;
                  }
                }
                else if(ExemplarNameUpper.Substring(0,3) == "R$$" && (filterFlags & 2) > 0)
                {
                  // Reached only when the name starts with "R$$" but not "R$$$", because the
                  // longer prefix is tested first in the chain. For example, "R$$_HOUSE" fails the
                  // four-character test, matches here, and index 4 is '_', so it goes under Lots
                  // R$$.
                  if(ExemplarType != 0x03)
                  {
                    // A name exactly as long as its prefix, such as "R$$", passes the prefix test,
                    // but indexing one character past its end throws; the catch leaves populated
                    // false and the record is sorted by type instead.
                    if(ExemplarNameUpper[4] == '_')
                      childNode2b.Nodes.Add(resultNode);
                    else
                      childNode3b.Nodes.Add(resultNode);

                    populated = true;
                  }
                }
                else if(ExemplarNameUpper.Substring(0,2) == "R$" && (filterFlags & 1) > 0)
                {
                  // Reached only after both longer residential prefixes have failed, so "R$" here
                  // means exactly one dollar sign follows the R.
                  if(ExemplarType != 0x03)
                  {
                    // "R$" is two characters, so index 3 skips one separator; "R$_PARK" has '_' at
                    // index 3 and goes under Lots R$.
                    if(ExemplarNameUpper[3] == '_')
                      childNode2a.Nodes.Add(resultNode);
                    else
                      childNode3a.Nodes.Add(resultNode);

                    populated = true;
                  }
                }
                else if(ExemplarNameUpper.Substring(0,5) == "CS$$$" && (filterFlags & 32) > 0)
                {
                  // Reaching this test needs a name of at least five characters. A four-character
                  // name such as "IDXY" makes Substring(0,5) throw here, skipping every later
                  // prefix test including "ID", so it is sorted by type.
                  if(ExemplarType != 0x03)
                  {
                    // "CS$$$" is five characters, so the separator is at index 5 and the deciding
                    // character at index 6.
                    if(ExemplarNameUpper[6] == '_')
                      childNode2f.Nodes.Add(resultNode);
                    else
                      childNode3f.Nodes.Add(resultNode);

                    populated = true;
                  }
                }
                else if(ExemplarNameUpper.Substring(0,4) == "CS$$" && (filterFlags & 16) > 0)
                {
                  if(ExemplarType != 0x03)
                  {
                    // "CS$$" is four characters, so the deciding character sits at index 5, one
                    // less than in the CS$$$ branch.
                    if(ExemplarNameUpper[5] == '_')
                      childNode2e.Nodes.Add(resultNode);
                    else
                      childNode3e.Nodes.Add(resultNode);

                    populated = true;
                  }
                }
                else if(ExemplarNameUpper.Substring(0,3) == "CS$" && (filterFlags & 8) > 0)
                {
                  if(ExemplarType != 0x03)
                  {
                    // With one dollar sign the deciding index drops to 4, matching the
                    // three-character prefix.
                    if(ExemplarNameUpper[4] == '_')
                      childNode2d.Nodes.Add(resultNode);
                    else
                      childNode3d.Nodes.Add(resultNode);

                    populated = true;
                  }
                }
                else if(ExemplarNameUpper.Substring(0,5) == "CO$$$" && (filterFlags & 256) > 0)
                {
                  if(ExemplarType != 0x03)
                  {
                    // The office branches mirror the service ones: the deciding index is 6 for
                    // CO$$$, 5 for CO$$ and 4 for CO$.
                    if(ExemplarNameUpper[6] == '_')
                      childNode2i.Nodes.Add(resultNode);
                    else
                      childNode3i.Nodes.Add(resultNode);

                    populated = true;
                  }
                }
                else if(ExemplarNameUpper.Substring(0,4) == "CO$$" && (filterFlags & 128) > 0)
                {
                  if(ExemplarType != 0x03)
                  {
                    if(ExemplarNameUpper[5] == '_')
                      childNode2h.Nodes.Add(resultNode);
                    else
                      childNode3h.Nodes.Add(resultNode);

                    populated = true;
                  }
                }
                else if(ExemplarNameUpper.Substring(0,3) == "CO$" && (filterFlags & 64) > 0)
                {
                  if(ExemplarType != 0x03)
                  {
                    // Reached only after CO$$$ and CO$$ have failed, so the name carries a single
                    // dollar sign.
                    if(ExemplarNameUpper[4] == '_')
                      childNode2g.Nodes.Add(resultNode);
                    else
                      childNode3g.Nodes.Add(resultNode);

                    populated = true;
                  }
                }
                else if((ExemplarNameUpper.Substring(0,2) == "ID" || ExemplarNameUpper.Substring(0,3) == "I-D") && (filterFlags & 1024) > 0)
                {
                  if(ExemplarType != 0x03)
                  {
                    // Both index 3 and index 4 are checked so that the "ID" and "I-D" spellings
                    // each reach the Lots node. The hyphenated form is one character longer, which
                    // moves its separator one position along.
                    if(ExemplarNameUpper[3] == '_' || ExemplarNameUpper[4] == '_')
                      childNode2j.Nodes.Add(resultNode);
                    else
                      childNode3j.Nodes.Add(resultNode);

                    // Industry records of type 0x03 never get here; they reach the RCI node
                    // through the type-based section.
                    populated = true;
                  }
                }
                else if((ExemplarNameUpper.Substring(0,2) == "IM" || ExemplarNameUpper.Substring(0,3) == "I-M") && (filterFlags & 2048) > 0)
                {
                  if(ExemplarType != 0x03)
                  {
                    // Either index passing sends the record to Lots, so "IM_A" (index 3) and
                    // "I-M_A" (index 4) both land there; a name like "IMX_A" also does, because
                    // index 4 is '_'.
                    if(ExemplarNameUpper[3] == '_' || ExemplarNameUpper[4] == '_')
                      childNode2k.Nodes.Add(resultNode);
                    else
                      childNode3k.Nodes.Add(resultNode);

                    populated = true;
                  }
                }
                else if((ExemplarNameUpper.Substring(0,2) == "IH" || ExemplarNameUpper.Substring(0,4) == "I-HT") && (filterFlags & 4096) > 0)
                {
                  if(ExemplarType != 0x03)
                  {
                    // "I-HT" is four characters, so its separator is checked at index 5 rather
                    // than 4.
                    if(ExemplarNameUpper[3] == '_' || ExemplarNameUpper[5] == '_')
                      childNode2l.Nodes.Add(resultNode);
                    else
                      childNode3l.Nodes.Add(resultNode);

                    populated = true;
                  }
                }
                else if((ExemplarNameUpper.Substring(0,2) == "IR" || ExemplarNameUpper.Substring(0,3) == "I-R") && (filterFlags & 512) > 0)
                {
                  if(ExemplarType != 0x03)
                  {
                    // Same two-index rule as the other industry branches; for example "IR_FARM"
                    // has '_' at index 3 and goes under Lots IR.
                    if(ExemplarNameUpper[3] == '_' || ExemplarNameUpper[4] == '_')
                      childNode2m.Nodes.Add(resultNode);
                    else
                      childNode3m.Nodes.Add(resultNode);

                    populated = true;
                  }
                }
                else if(ExemplarNameUpper.Substring(0,2) == "PZ" && (filterFlags & 8192) > 0)
                {
                  // Type 0x1e is deliberately left unplaced in these branches so that it reaches
                  // the prop sorting in the special section. Type 0x10 goes to the Lots child, and
                  // every other type goes to the category node itself.
                  if(ExemplarType == 0x1e)
                    populated = false;
                  else if(ExemplarType == 0x10)
                  {
                    // Park lots land in the Lots child while other park records of any type except
                    // 0x1e land under Parks.
                    childNode4a.Nodes.Add(resultNode);
                    populated = true;
                  }
                  else
                  {
                    parksNode.Nodes.Add(resultNode);
                    populated = true;
                  }
                }
                else if(ExemplarNameUpper.Substring(0,2) == "LM" && (filterFlags & 16384) > 0)
                {
                  // Same three-way split as the park branch: 0x1e falls through to prop sorting,
                  // 0x10 goes to Landmark Lots and any other type to Landmarks.
                  if(ExemplarType == 0x1e)
                    populated = false;
                  else if(ExemplarType == 0x10)
                  {
                    childNode4b.Nodes.Add(resultNode);
                    populated = true;
                  }
                  else
                  {
                    landmarksNode.Nodes.Add(resultNode);
                    populated = true;
                  }
                }
                else if(ExemplarNameUpper.Substring(0,2) == "RW" && (filterFlags & 32768) > 0)
                {
                  // Reward records follow the same split, using Reward Lots and Rewards.
                  if(ExemplarType == 0x1e)
                    populated = false;
                  else if(ExemplarType == 0x10)
                  {
                    childNode4c.Nodes.Add(resultNode);
                    populated = true;
                  }
                  else
                  {
                    rewardsNode.Nodes.Add(resultNode);
                    populated = true;
                  }
                }
                else if(ExemplarNameUpper.Substring(0,2) == "CV" && (filterFlags & 65536) > 0)
                {
                  // Civic records follow the same split, using Civic Lots and Civic.
                  if(ExemplarType == 0x1e)
                    populated = false;
                  else if(ExemplarType == 0x10)
                  {
                    childNode4d.Nodes.Add(resultNode);
                    populated = true;
                  }
                  else
                  {
                    civicNode.Nodes.Add(resultNode);
                    populated = true;
                  }
                }
                else if(ExemplarNameUpper.Substring(0,2) == "UP" && (filterFlags & 131072) > 0)
                {
                  // Power utilities follow the same split; childNode5a is the Utility Lots child
                  // under Utility Power.
                  if(ExemplarType == 0x1e)
                    populated = false;
                  else if(ExemplarType == 0x10)
                  {
                    childNode5a.Nodes.Add(resultNode);
                    populated = true;
                  }
                  else
                  {
                    powerNode.Nodes.Add(resultNode);
                    populated = true;
                  }
                }
                else if(ExemplarNameUpper.Substring(0,2) == "UW" && (filterFlags & 262144) > 0)
                {
                  // Water utilities use childNode5b, the Utility Lots child under Utility Water.
                  if(ExemplarType == 0x1e)
                    populated = false;
                  else if(ExemplarType == 0x10)
                  {
                    childNode5b.Nodes.Add(resultNode);
                    populated = true;
                  }
                  else
                  {
                    waterNode.Nodes.Add(resultNode);
                    populated = true;
                  }
                }
                else if(ExemplarNameUpper.Substring(0,2) == "UT" && (filterFlags & 524288) > 0)
                {
                  // For example, "UT_STATION" of type 0x10 goes to childNode5c under Utility
                  // Transport, while the same name with type 0x05 goes to Utility Transport
                  // itself.
                  if(ExemplarType == 0x1e)
                    populated = false;
                  else if(ExemplarType == 0x10)
                  {
                    childNode5c.Nodes.Add(resultNode);
                    populated = true;
                  }
                  else
                  {
                    transportNode.Nodes.Add(resultNode);
                    populated = true;
                  }
                }
                else if(ExemplarNameUpper.Substring(0,7) == "VEHICLE" && (filterFlags & 8388608) > 0)
                {
                  // Vehicle, watercraft, aircraft and spacecraft names are only placed here when
                  // the type is 0. Other types with these prefixes fall through to the type-based
                  // section.
                  if(ExemplarType == 0)
                  {
                    // A nonzero type leaves populated false, so the record is then placed by its
                    // type number.
                    vehicleNode.Nodes.Add(resultNode);
                    populated = true;
                  }
                }
                else if(ExemplarNameUpper.Substring(0,5) == "WATER" && (filterFlags & 8388608) > 0)
                {
                  // Names shorter than seven characters that pass the UT test throw at the
                  // seven-character VEHICLE test, so "WATER1" never reaches this branch and is
                  // sorted by type instead.
                  if(ExemplarType == 0)
                  {
                    watercraftNode.Nodes.Add(resultNode);
                    populated = true;
                  }
                }
                else if(ExemplarNameUpper.Substring(0,3) == "AIR" && (filterFlags & 8388608) > 0)
                {
                  // Any name starting with "AIR" qualifies here, whatever follows.
                  if(ExemplarType == 0)
                  {
                    aircraftNode.Nodes.Add(resultNode);
                    populated = true;
                  }
                }
                else if(ExemplarNameUpper.Substring(0,5) == "SPACE" && (filterFlags & 8388608) > 0)
                {
                  // Like the other craft branches, only type 0 is placed; other types fall through
                  // to the type chain.
                  if(ExemplarType == 0)
                  {
                    spacecraftNode.Nodes.Add(resultNode);
                    populated = true;
                  }
                }
                else if(ExemplarNameUpper.Substring(0,6) == "$MYSIM" || ExemplarNameUpper.Substring(0,7) == "$$MYSIM" || ExemplarNameUpper.Substring(0,8) == "$$$MYSIM")
                {
                  // This branch has no filterFlags test, and its condition tests up to eight
                  // characters: a seven-character name that is not "$MYSIM" or "$$MYSIM" throws at
                  // the third test, skipping every prefix test below.
                  if(ExemplarType == 0)
                  {
                    // Type 0 alone is placed here; other types fall through to the type chain.
                    mySimNode.Nodes.Add(resultNode);
                    populated = true;
                  }
                }
                else if(ExemplarNameUpper.Substring(0,6) == "EFFECT" && (filterFlags & 33554432) > 0)
                {
                  // Because the chain above can throw for shorter names, the remaining prefix
                  // tests are reached only by names of at least eight characters; for example
                  // "EFFECTS" throws earlier and is placed by type. There is no type test here, so
                  // every type reaching this point is placed.
                  effectNode.Nodes.Add(resultNode);
                  populated = true;
                }
                else if(ExemplarNameUpper.Substring(0,8) == "DATAVIEW" && (filterFlags & 2097152) > 0)
                {
                  // Any type is placed here; records of type 0x23 that fail this prefix can still
                  // reach Data View through the type chain.
                  dataViewNode.Nodes.Add(resultNode);
                  populated = true;
                }
                else if(ExemplarNameUpper.Substring(0,5) == "FAUNA" && (filterFlags & 134217728) > 0)
                {
                  // Placed regardless of type; no type rule in the chain sends records to Fauna.
                  faunaNode.Nodes.Add(resultNode);
                  populated = true;
                }
                else if(ExemplarNameUpper.Substring(0,6) == "TRAINS" && (filterFlags & 16777216) > 0)
                {
                  // Names starting with "TRAINS" share the Transit node with records of types 0x0b
                  // and 0x08 placed by the type chain.
                  transitNode.Nodes.Add(resultNode);
                  populated = true;
                }
                else
                {
                  // This sits in a nested if inside the final else, so a name that matches no
                  // prefix and is not TEX leaves populated false.
                  if(ExemplarNameUpper.Substring(0,3) == "TEX" && (filterFlags & 17179869184) > 0)
                  {
                    // Records of any type with this prefix are placed here; names not matching it
                    // keep populated false.
                    terrainTexturesNode.Nodes.Add(resultNode);
                    populated = true;
                  }
                }
              }
              catch
              {
              }

              // Special stuff.
              if(!populated)
              {
                // This is an else-if chain on ExemplarType, so the first matching type wins. Types
                // 0x0b and 0x08 both end in the Transit node. The last branch collects anything
                // unmatched under Other.
                if(ExemplarType == 0x22 && (filterFlags & 4294967296) > 0)
                  disasterNode.Nodes.Add(resultNode);
                else if(ExemplarType == 0x27 && (filterFlags & 2147483648) > 0)
                  terraformingNode.Nodes.Add(resultNode);
                else if(ExemplarType == 0x03 && (filterFlags & 68719476736) > 0)
                  rciNode.Nodes.Add(resultNode);
                else if(ExemplarType == 0x04 && (filterFlags & 137438953472) > 0)
                  developerNode.Nodes.Add(resultNode);
                else if(ExemplarType == 0x01 && (filterFlags & 549755813888) > 0)
                  tuningNode.Nodes.Add(resultNode);
                else if(ExemplarType == 0x28 && (filterFlags & 268435456) > 0)
                  userInterfaceNode.Nodes.Add(resultNode);
                else if(ExemplarType == 0x24 && (filterFlags & 8589934592) > 0)
                  crimeNode.Nodes.Add(resultNode);
                else if(ExemplarType == 0x0b && (filterFlags & 4194304) > 0)
                  transitNode.Nodes.Add(resultNode);
                else if(ExemplarType == 0x05 && (filterFlags & 268435456) > 0)
                  simulatorNode.Nodes.Add(resultNode);
                else if(ExemplarType == 0x0e && (filterFlags & 1048576) > 0)
                  ordinanceNode.Nodes.Add(resultNode);
                else if(ExemplarType == 0x0f && (filterFlags & 67108864) > 0)
                  floraNode.Nodes.Add(resultNode);
                else if(ExemplarType == 0x1e && (filterFlags & 1099511627776) > 0) // Props are in here somewhere.
                {
                  // Find the property type based on some known TGI facts (magic names).
                  if(ExemplarNameUpper.IndexOf("SIGN")      != -1 || ExemplarNameUpper.IndexOf("BILLBOARD") != -1 ||
                     ExemplarNameUpper.IndexOf("BANNER")    != -1 || ExemplarNameUpper.IndexOf("GRAFITI")   != -1)
                    propNode1.Nodes.Add(resultNode);
                  else if(ExemplarNameUpper.IndexOf("GNOME") != -1 || ExemplarNameUpper.IndexOf("TAG")   != -1)
                    propNode3.Nodes.Add(resultNode);
                  else if(ExemplarNameUpper.IndexOf("APER") != -1 || ExemplarNameUpper.IndexOf("ABASKETBALL") != -1
                    || ExemplarNameUpper.IndexOf("ABASE") != -1   || ExemplarNameUpper.IndexOf("RANDOMWALK") != -1
                    || ExemplarNameUpper.IndexOf("AGOLF") != -1   || ExemplarNameUpper.IndexOf("APARK") != -1)
                    propNode5.Nodes.Add(resultNode);
                  else if(ExemplarNameUpper.IndexOf("CAR") != -1)
                    propNode4.Nodes.Add(resultNode);
                  else if(ExemplarNameUpper.IndexOf("FLORA") != -1)
                    propNode6.Nodes.Add(resultNode);
                  else if(ExemplarNameUpper.IndexOf("SIGNAL") != -1 || ExemplarNameUpper.IndexOf("CONSTRUCTION") != -1)
                    propNode2.Nodes.Add(resultNode);
                  else if(ExemplarNameUpper.IndexOf("TWOCANS") != -1)
                    propNode7.Nodes.Add(resultNode);
                  else
                    propsNode.Nodes.Add(resultNode);
                }
                else if(ExemplarType == 0x08 && (filterFlags & 4194304) > 0)
                  transitNode.Nodes.Add(resultNode);
                else if(ExemplarType == 0x25 && (filterFlags & 34359738368) > 0)
                  audioNode.Nodes.Add(resultNode);
                else if((ExemplarType == 0x07 || ExemplarType == 0x06) && (filterFlags & 274877906944) > 0)
                  bridgesNode.Nodes.Add(resultNode);
                else if(ExemplarType == 0x0c && (filterFlags & 4398046511104) > 0)
                  powerLinesNode.Nodes.Add(resultNode);
                else if(ExemplarType == 0x0d && (filterFlags & 8796093022208) > 0)
                  terrainEffectsNode.Nodes.Add(resultNode);
                else if(ExemplarType == 0x0a && (filterFlags & 17592186044416) > 0)
                  railNode.Nodes.Add(resultNode);
                else if(ExemplarType == 0x10 && (filterFlags & 2199023255552) > 0)
                  miscLotsNode.Nodes.Add(resultNode);
                else if(ExemplarType == 0x11 && (filterFlags & 35184372088832) > 0)
                  foundationsNode.Nodes.Add(resultNode);
                else if(ExemplarType == 0x13 && (filterFlags & 70368744177664) > 0)
                  lightingNode.Nodes.Add(resultNode);
                else if(ExemplarType == 0x15 && (filterFlags & 140737488355328) > 0)
                  retainingWallsNode.Nodes.Add(resultNode);
                else if(ExemplarType == 0x16 && (filterFlags & 8388608) > 0)
                  vehicleNode.Nodes.Add(resultNode);
                else if(ExemplarType == 0x17 && (filterFlags & 281474976710656) > 0)
                  pedestrianNode.Nodes.Add(resultNode);
                else if(ExemplarType == 0x1f && (filterFlags & 1125899906842624) > 0)
                  constructionNode.Nodes.Add(resultNode);
                else if(ExemplarType == 0x20 && (filterFlags & 2251799813685248) > 0)
                  automataTuningNode.Nodes.Add(resultNode);
                else if(ExemplarType == 0x21 && (filterFlags & 4503599627370496) > 0)
                  networkLotsNode.Nodes.Add(resultNode);
                else if(ExemplarType == 0x23 && (filterFlags & 2097152) > 0)
                  dataViewNode.Nodes.Add(resultNode);
                else if(ExemplarType == 0x2a && (filterFlags & 549755813888) > 0)
                  trendBarsNode.Nodes.Add(resultNode);
                else if(ExemplarType == 0x2b && (filterFlags & 4194304) > 0)
                  graphsNode.Nodes.Add(resultNode);
                else if(ExemplarType == 0x18 && (filterFlags & 8388608) > 0)
                  aircraftNode.Nodes.Add(resultNode);
                else if((filterFlags & 68719476736) > 0)
                  otherNode.Nodes.Add(resultNode);
              }
            }
          }
          catch(Exception)
          {
          }
        }
      }
    }

    /// <summary>
    /// This builds the cohort tree in the same way as the exemplar tree: a root node, fixed
    /// category nodes, then records placed first by name prefix and then by type.
    /// </summary>
    private void PopulateCohortTree()
    {
      // Unlike the exemplar tree, cohort categories are flat: no Lots or Buildings children, and
      // records hang directly under each category.
      TreeNode baseNode;

      // Add base node.
      baseNode = new TreeNode("Cohorts",0,0);
      // The int Tag fails the DatIndexEntry test in the shared AfterSelect handler, so clicking
      // the root does nothing.
      baseNode.Tag = 0;
      treeCohorts.Nodes.Add(baseNode);

      TreeNodeCollection baseColl = baseNode.Nodes;

      // Numbering is what the sorting code uses: 1 to 3 residential, 4 to 6 commercial service, 7
      // to 9 commercial office, 10 to 13 industry, then 14 Building, 15 Transit, 16 Simulator, 17
      // General and 18 Other.
      TreeNode childNode1 = new TreeNode("Residential $",1,1);
      TreeNode childNode2 = new TreeNode("Residential $$",1,1);
      TreeNode childNode3 = new TreeNode("Residential $$$",1,1);

      TreeNode childNode4 = new TreeNode("Commercial Service $",1,1);
      TreeNode childNode5 = new TreeNode("Commercial Service $$",1,1);
      TreeNode childNode6 = new TreeNode("Commercial Service $$$",1,1);

      TreeNode childNode7 = new TreeNode("Commercial Office $",1,1);
      TreeNode childNode8 = new TreeNode("Commercial Office $$",1,1);
      TreeNode childNode9 = new TreeNode("Commercial Office $$$",1,1);

      TreeNode childNode10 = new TreeNode("Industry Dirty",1,1);
      TreeNode childNode11 = new TreeNode("Industry Manufacturing",1,1);
      TreeNode childNode12 = new TreeNode("Industry High-Tech",1,1);
      TreeNode childNode13 = new TreeNode("Industry Resource",1,1);

      TreeNode childNode14 = new TreeNode("Building",1,1);
      TreeNode childNode15 = new TreeNode("Transit",1,1);
      TreeNode childNode16 = new TreeNode("Simulator",1,1);
      TreeNode childNode17 = new TreeNode("General",1,1);
      TreeNode childNode18 = new TreeNode("Other",1,1);

      // Residential
      baseColl.Add(childNode1);
      // The add order fixes the order in which the categories appear under the root.
      baseColl.Add(childNode2);
      baseColl.Add(childNode3);

      // Comm. Service
      baseColl.Add(childNode4);
      baseColl.Add(childNode5);
      baseColl.Add(childNode6);

      // Comm. Office
      baseColl.Add(childNode7);
      baseColl.Add(childNode8);
      baseColl.Add(childNode9);

      // Industry
      baseColl.Add(childNode10);
      baseColl.Add(childNode11);
      baseColl.Add(childNode12);
      baseColl.Add(childNode13);

      // Buildings, transit cohorts, simulators
      baseColl.Add(childNode14);
      baseColl.Add(childNode15);
      baseColl.Add(childNode16);

      // Generic stuff
      baseColl.Add(childNode17);
      // Other goes last and receives any cohort that neither the prefix tests nor the type list
      // place.
      baseColl.Add(childNode18);

      // Only the root is expanded, leaving each category collapsed.
      baseNode.Expand();

      // Iterate through open namespaces.
      foreach(DatNamespace space in m_allSpaces)
      {
        // Iterate through open database packed files.
        foreach(DatFile db in space.DatFiles)
        {
          // A failure anywhere in one file abandons the rest of that file's cohorts and keeps the
          // nodes already added, as in the exemplar tree.
          try
          {
            // Every bit is set, so every mask test passes. Some masks here reuse values the
            // exemplar tree uses for other categories, such as 8192 for Building here and for
            // Parks there.
            ulong filterFlags = ulong.MaxValue;
            uint ExemplarType;
            string ExemplarName = "";
            string ExemplarNameUpper = "";
            bool populated = false;

            // The cohort tree uses the same type-only search as the exemplar tree, but with type
            // ID 0x05342861.
            DatIndex index = db.Find(DatFindFileCriteria.ByTGIRCombo(0x05342861,0,0,0,
              TGIMethodFlags.TypeID));

            // Files without cohort subfiles are skipped.
            if(index.Count == 0)
              continue; 

            // Find all entries of the current type.
            foreach(DatIndexEntry entry in index)
            {
              // Load the cohort and get applicable properties.
              DatSubFile subFile = entry.ParentDatFile.Files[entry.SubFileID];
              // Cohort subfiles are loaded the same way as exemplars, through the parent file's
              // subfile table.
              subFile.Load();
              // Cohort records are read through the same Exemplar class, which supplies both the
              // type number and the name used for sorting.
              Exemplar ex = (Exemplar)subFile.FileObject;

              ExemplarType = ex.ExemplarType;
              ExemplarName = ex.Name;
              // Upper-casing makes the prefix tests case-insensitive while the node text keeps the
              // stored spelling.
              ExemplarNameUpper = ExemplarName.ToUpper();

              // Pad short names so the prefix checks below stay in range.
              while(ExemplarNameUpper.Length < 5)
                ExemplarNameUpper += " ";
                                    
              // Make a treenode for it.
              TreeNode resultNode = new TreeNode(ex.Name,2,2);
              // The DatIndexEntry in Tag is what lets the shared AfterSelect handler find and load
              // this cohort later.
              resultNode.Tag = entry;
              
              try
              {
                // Padding to five characters keeps every Substring call below in range, since none
                // reads more than five; for example "CO" becomes "CO   ", fails every test, and is
                // sorted by type.
                populated = false;
                // Unlike the exemplar tree, cohort names are matched only on the short industry
                // prefixes; the hyphenated forms are not tested.
                if(ExemplarNameUpper.Substring(0,2) == "ID" && (filterFlags & 1024) > 0)
                {
                  // Industry prefixes are tested first, before the residential and commercial
                  // ones.
                  childNode10.Nodes.Add(resultNode);
                  populated = true;
                }
                else if(ExemplarNameUpper.Substring(0,2) == "IM" && (filterFlags & 2048) > 0)
                {
                  childNode11.Nodes.Add(resultNode);
                  populated = true;
                }
                else if(ExemplarNameUpper.Substring(0,2) == "IH" && (filterFlags & 4096) > 0)
                {
                  childNode12.Nodes.Add(resultNode);
                  populated = true;
                }
                else if(ExemplarNameUpper.Substring(0,2) == "IR" && (filterFlags & 512) > 0)
                {
                  childNode13.Nodes.Add(resultNode);
                  populated = true;
                }
                else if(ExemplarNameUpper.Substring(0,4) == "R$$$" && (filterFlags & 4) > 0)
                {
                  // The longest residential prefix is tested first; a name starting "R$$$" goes
                  // straight to Residential $$$.
                  childNode3.Nodes.Add(resultNode);
                  populated = true;
                }
                else if(ExemplarNameUpper.Substring(0,3) == "R$$" && ExemplarNameUpper.Substring(0,4) != "R$$$" && (filterFlags & 2) > 0)
                {
                  // The != test keeps an "R$$$" name out of Residential $$ even when bit 4 is
                  // cleared and the previous branch is skipped.
                  childNode2.Nodes.Add(resultNode);
                  populated = true;
                }
                else if(ExemplarNameUpper.Substring(0,2) == "R$" && ExemplarNameUpper.Substring(0,3) != "R$$" && ExemplarNameUpper.Substring(0,4) != "R$$$" && (filterFlags & 1) > 0)
                {
                  // Both exclusions make sure only single-dollar residential names land here,
                  // whichever earlier bits are cleared.
                  childNode1.Nodes.Add(resultNode);
                  populated = true;
                }
                else if(ExemplarNameUpper.Substring(0,5) == "CS$$$" && (filterFlags & 32) > 0)
                {
                  // The longest service prefix is tested first, like the residential group.
                  childNode6.Nodes.Add(resultNode);
                  populated = true;
                }
                else if(ExemplarNameUpper.Substring(0,4) == "CS$$" && ExemplarNameUpper.Substring(0,5) != "CS$$$" && (filterFlags & 16) > 0)
                {
                  // The exclusion keeps a "CS$$$" name out of the $$ node even if its own branch
                  // were skipped by a cleared bit.
                  childNode5.Nodes.Add(resultNode);
                  populated = true;
                }
                else if(ExemplarNameUpper.Substring(0,3) == "CS$" && ExemplarNameUpper.Substring(0,4) != "CS$$" && ExemplarNameUpper.Substring(0,5) != "CS$$$" && (filterFlags & 8) > 0)
                {
                  // Only single-dollar service names reach this node, for example "CS$_SHOP".
                  childNode4.Nodes.Add(resultNode);
                  populated = true;
                }
                else if(ExemplarNameUpper.Substring(0,5) == "CO$$$" && (filterFlags & 256) > 0)
                {
                  // The office group repeats the same longest-first order as the service group.
                  childNode9.Nodes.Add(resultNode);
                  populated = true;
                }
                else if(ExemplarNameUpper.Substring(0,4) == "CO$$" && ExemplarNameUpper.Substring(0,5) != "CO$$$" && (filterFlags & 128) > 0)
                {
                  // The != test excludes "CO$$$" names for the same reason as the other middle
                  // branches.
                  childNode8.Nodes.Add(resultNode);
                  populated = true;
                }
                else if(ExemplarNameUpper.Substring(0,3) == "CO$" && ExemplarNameUpper.Substring(0,4) != "CO$$" && ExemplarNameUpper.Substring(0,5) != "CO$$$" && (filterFlags & 64) > 0)
                {
                  // A name like "CO$_DESK" passes all three tests and goes to Commercial Office $.
                  childNode7.Nodes.Add(resultNode);
                  populated = true;
                }
              }
              catch
              {
              }

              // Now check for other stuff.
              if(!populated)
              {
                // Types 0x01, 0x18, 0x19, 0x23, 0x25 and 0x26 all go to General. Anything else
                // unplaced goes to Other.
                if(ExemplarType == 0x01 && (filterFlags & 65536) > 0)
                  childNode17.Nodes.Add(resultNode);
                else if(ExemplarType == 0x02 && (filterFlags & 8192) > 0)
                  childNode14.Nodes.Add(resultNode);
                else if(ExemplarType == 0x16 && (filterFlags & 16384) > 0)
                  childNode15.Nodes.Add(resultNode);
                else if(ExemplarType == 0x17 && (filterFlags & 32768) > 0)
                  childNode16.Nodes.Add(resultNode);
                else if(ExemplarType == 0x18 && (filterFlags & 65536) > 0)
                  childNode17.Nodes.Add(resultNode);
                else if(ExemplarType == 0x19 && (filterFlags & 65536) > 0)
                  childNode17.Nodes.Add(resultNode);
                else if(ExemplarType == 0x23 && (filterFlags & 65536) > 0)
                  childNode17.Nodes.Add(resultNode);
                else if(ExemplarType == 0x25 && (filterFlags & 65536) > 0)
                  childNode17.Nodes.Add(resultNode);
                else if(ExemplarType == 0x26 && (filterFlags & 65536) > 0)
                  childNode17.Nodes.Add(resultNode);
                else if((filterFlags & 131072) > 0)
                  childNode18.Nodes.Add(resultNode);
              }
            }
          }
          catch(Exception)
          {
          }
        }
      }
    }

    #endregion

    /// <summary>
    /// Wired to the tab control's TabIndexChanged event; it writes to cbFilter, which exists only
    /// after BrowserToolBar has been read once.
    /// </summary>
    private void tabsBrowse_TabIndexChanged(object sender, EventArgs e)
    {
      // The Filter button is enabled only for TabIndex 0 or 1.
      if(tabsBrowse.TabIndex == 0 || tabsBrowse.TabIndex == 1)
        cbFilter.Enabled = true;
      else
        cbFilter.Enabled = false;
    }

    /// <summary>
    /// Handles selection in both trees. The exact type test means a node whose Tag is any other
    /// type, including the int 0 on roots, is ignored.
    /// </summary>
    private void treeExemplars_AfterSelect(object sender, TreeViewEventArgs e)
    {
      // Only record nodes carry a DatIndexEntry in Tag; root and category nodes are ignored here.
      if(e.Node.Tag != null && e.Node.Tag.GetType() == typeof(DatIndexEntry))
      {
        // First unload any loaded exemplars.
        if(m_curSub != null)
          m_curSub.Unload();

        // The entry identifies the owning file and the subfile's position in that file's table.
        DatIndexEntry entry = (DatIndexEntry)e.Node.Tag;
        // Replacing m_curSub right after unloading the previous one means this handler keeps at
        // most one record loaded at a time; reselecting the same node unloads and reloads it.
        m_curSub = entry.ParentDatFile.Files[entry.SubFileID];
        m_curSub.Load();

        // The viewer receives the object held by the loaded subfile, which is why m_curSub must
        // stay loaded while it is shown.
        Exemplar ex = (Exemplar)m_curSub.FileObject;

        // m_curSub is left loaded after this call because the viewer shows the exemplar object
        // taken from it.
        exemplarTool1.Populate(ex);
        // Populate TGI label.
        lblTGI.Text = "View, TGI: " + entry.TGI.ToString(false);
      }
    }
  }
}
