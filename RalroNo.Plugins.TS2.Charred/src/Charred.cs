using System.ComponentModel;
using System.Windows.Forms;
using RalroNo.DBPF;
using RalroNo.Plugins;
using RalroNo.Support;
using RalroNo.Types.Global;
using DraleRen.Forms;
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using RalroNo.DBPF.IO;
using RalroNo.Types.TS2;

namespace RalroNo.Plugins.TS2.Charred
{
    /// <summary>
    ///     Character Editor for The Sims 2
    /// </summary>
    // Plug-in info: "CHARRED", "Character Editor for The Sims 2", 14, a utility (a tool plug-in)
    public class Charred : RalroNoForm, IRalroNoPlugin, IRalroNoTool {
        /// <summary>
        /// Holds the wants and fears tab, one of the pages InitializeComponent creates.
        /// </summary>
        private TabWants m_tabWants;

        /// <summary>
        /// Hosts the editor's tab pages, one of which is the wants and fears tab.
        /// </summary>
        private TabControl tabControl1;

        private TabSim m_tabSim;
        private TabGame m_tabGame;
        private TabLife m_tabLife;
        private TabAspiration m_tabAspiration;
        private TabCareer m_tabCareer;
        private TabSchool m_tabSchool;
        private TabInterests m_tabInterests;
        private TabRelationships m_tabRelationships;
        private TabMemory m_tabMemory;
        private TabBody m_tabBody;
        private TabMotives m_tabMotives;
        private TabTechnical m_tabTechnical;
        private TabPreview m_tabPreview;
        private TabTemplate m_tabTemplate;

        private DatFile m_curDBPF;
        private DatNamespace m_curNamespace;
        private string m_basePath;

        /// <summary>The Sim loaded into the tabs.</summary>
        internal SimObject m_simObj;
        /// <summary>The career tracks of the objects package.</summary>
        internal JobObject m_jobObj;
        /// <summary>The schools and college majors of the objects package.</summary>
        internal SchoolObject m_schoolObj;
        /// <summary>The aspirations of the objects package.</summary>
        internal AspObject m_aspObj;
        /// <summary>The neighbourhood package the tool was opened on.</summary>
        internal DatFile m_curHood;
        /// <summary>The game's objects package (objects.package in the current namespace, else the neighbourhood).</summary>
        internal DatFile m_objectsPkg;
        /// <summary>Life stage list index chosen on the Life tab (see SimLifeStage).</summary>
        internal int m_curLifeStage;
        /// <summary>The loaded Sim's data has the layout of the first expansion (University).</summary>
        internal bool m_EP1;
        /// <summary>The neighbourhood's Sims as ThumbItems, keyed by instance ID.</summary>
        internal Hashtable m_thumbHash;
        /// <summary>Names of object GUIDs (config\plugins\GUID.xml).</summary>
        internal RalroNo.Support.XML.GUID m_xmlGUID;
        /// <summary>Names of memory tokens (config\plugins\Memories.xml).</summary>
        internal RalroNo.Support.XML.GUID m_xmlMEM;
        /// <summary>A Sim has been loaded into the tabs.</summary>
        internal bool m_flagSimLoaded;
        /// <summary>The Characters folder beside the neighbourhood package.</summary>
        internal string m_curCharPath;

        public Charred() {
            InitializeComponent();
            m_thumbHash = new Hashtable();
            m_curLifeStage = -1;
        }

        private void InitializeComponent() {
            this.tabControl1 = new TabControl();
            this.m_tabSim = new TabSim(this);
            this.m_tabGame = new TabGame(this);
            this.m_tabLife = new TabLife(this);
            this.m_tabAspiration = new TabAspiration(this);
            this.m_tabCareer = new TabCareer(this);
            this.m_tabSchool = new TabSchool(this);
            this.m_tabInterests = new TabInterests(this);
            this.m_tabRelationships = new TabRelationships(this);
            this.m_tabMemory = new TabMemory(this);
            this.m_tabWants = new TabWants(this);
            this.m_tabBody = new TabBody(this);
            this.m_tabMotives = new TabMotives(this);
            this.m_tabTechnical = new TabTechnical(this);
            this.m_tabPreview = new TabPreview(this);
            this.m_tabTemplate = new TabTemplate(this);
            this.tabControl1.SuspendLayout();
            this.SuspendLayout();
            AddTab("Sims", m_tabSim);
            AddTab("Game", m_tabGame);
            AddTab("Life", m_tabLife);
            AddTab("Aspiration", m_tabAspiration);
            AddTab("Career", m_tabCareer);
            AddTab("School", m_tabSchool);
            AddTab("Interests", m_tabInterests);
            AddTab("Relationships", m_tabRelationships);
            AddTab("Memories", m_tabMemory);
            AddTab("Wants", m_tabWants);
            AddTab("Body", m_tabBody);
            AddTab("Motives", m_tabMotives);
            AddTab("Technical", m_tabTechnical);
            AddTab("Preview", m_tabPreview);
            AddTab("Template", m_tabTemplate);
            this.tabControl1.Dock = DockStyle.Fill;
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndexChanged += new EventHandler(this.tabControl1_SelectedIndexChanged);
            this.ClientSize = new Size(760, 560);
            this.Controls.Add(this.tabControl1);
            this.Name = "Charred";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Character Editor";
            this.tabControl1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private void AddTab(string text, UserControl tab) {
            TabPage page = new TabPage(text);
            page.Size = tab.Size;
            tab.Dock = DockStyle.Fill;
            page.Controls.Add(tab);
            this.tabControl1.TabPages.Add(page);
        }

        #region Plugin Interface
        public string PluginName {
            get { return "CHARRED"; }
        }

        public string PluginDescription {
            get { return "Character Editor for The Sims 2"; }
        }

        public Icon PluginIcon {
            get { return null; }
        }

        public RalroNoPluginType PluginType {
            get { return RalroNoPluginType.Tool; }
        }

        public TGIMappingSet TGIMap {
            get { return null; }
        }

        public DataMapping DataMap {
            get { return null; }
        }

        public string GameName {
            get { return "TS2"; }
        }

        public DatFile CurrentDBPF {
            set { m_curDBPF = value; }
        }

        public DatNamespace CurrentNamespace {
            set { m_curNamespace = value; }
        }

        public DatNamespaceCollection AllNamespaces {
            set { }
        }

        public DatNamespace LocaleDBPF {
            set { }
        }

        public string BasePath {
            get { return m_basePath; }
            set { m_basePath = value; }
        }

        public TGICollection ListedFiles {
            set { }
        }

        public ToolResult ConfigureTool() {
            return ToolResult.Success;
        }

        /// <summary>
        /// Opens the editor on the current package (the neighbourhood) and returns when the
        /// window is closed.
        /// </summary>
        public ToolResult ExecuteTool() {
            m_curHood = m_curDBPF;
            m_objectsPkg = m_curDBPF;
            if (m_curNamespace != null)
                foreach (DatFile dat in m_curNamespace.DatFiles)
                    if (String.Compare(Path.GetFileName(dat.Path), "objects.package", true) == 0)
                        m_objectsPkg = dat;
            m_xmlGUID = new RalroNo.Support.XML.GUID(m_basePath + @"config\plugins\GUID.xml");
            m_xmlMEM = new RalroNo.Support.XML.GUID(m_basePath + @"config\plugins\Memories.xml");
            m_flagSimLoaded = false;
            m_simObj = null;
            m_tabSim.ResetTab();
            m_tabSim.LoadTab();
            ResetTabs();
            tabControl1.SelectedIndex = 0;
            this.ShowDialog();
            return ToolResult.Closed;
        }
        #endregion

        /// <summary>
        /// Whether any tab holds edits of the loaded Sim that are not saved.
        /// </summary>
        internal bool SimHasChanged() {
            return m_tabSim.IsDirty || m_tabGame.IsDirty || m_tabLife.IsDirty || m_tabAspiration.IsDirty
                || m_tabCareer.IsDirty || m_tabSchool.IsDirty || m_tabInterests.IsDirty
                || m_tabRelationships.IsDirty || m_tabMemory.IsDirty || m_tabWants.IsDirty
                || m_tabBody.IsDirty || m_tabMotives.IsDirty || m_tabTechnical.IsDirty
                || m_tabPreview.IsDirty || m_tabTemplate.IsDirty;
        }

        /// <summary>
        /// Writes the tabs' edits into the loaded Sim, then its PDAT and relationship records
        /// (SREL) into the neighbourhood package, which is saved; names go to the Sim's own
        /// character package.
        /// </summary>
        internal void SaveChangedSim() {
            if (m_tabSim.IsLoaded) m_tabSim.SaveTab();
            if (m_tabGame.IsLoaded) m_tabGame.SaveTab();
            if (m_tabLife.IsLoaded) m_tabLife.SaveTab();
            if (m_tabAspiration.IsLoaded) m_tabAspiration.SaveTab();
            if (m_tabCareer.IsLoaded) m_tabCareer.SaveTab();
            if (m_tabSchool.IsLoaded) m_tabSchool.SaveTab();
            if (m_tabInterests.IsLoaded) m_tabInterests.SaveTab();
            if (m_tabRelationships.IsLoaded) m_tabRelationships.SaveTab();
            if (m_tabMemory.IsLoaded) m_tabMemory.SaveTab();
            if (m_tabWants.IsLoaded) m_tabWants.SaveTab();
            if (m_tabBody.IsLoaded) m_tabBody.SaveTab();
            if (m_tabMotives.IsLoaded) m_tabMotives.SaveTab();
            if (m_tabTechnical.IsLoaded) m_tabTechnical.SaveTab();
            if (m_tabPreview.IsLoaded) m_tabPreview.SaveTab();
            if (m_tabTemplate.IsLoaded) m_tabTemplate.SaveTab();

            m_simObj.m_pdat.IsDirty = true;
            RelationCollection rels = m_simObj.RelationsInfo;
            for (int x = 0; x < rels.Count; x++) {
                if (rels[x].Me != null) rels[x].Me.IsDirty = true;
                if (rels[x].Them != null) rels[x].Them.IsDirty = true;
            }
            m_curHood.Save();

            if (m_tabSim.IsDirty && m_simObj.m_simDat != null && m_simObj.m_ctss != null) {
                m_simObj.m_ctss.IsDirty = true;
                m_simObj.m_simDat.Save();
            }

            m_tabSim.IsDirty = false;
            m_tabGame.IsDirty = false;
            m_tabLife.IsDirty = false;
            m_tabAspiration.IsDirty = false;
            m_tabCareer.IsDirty = false;
            m_tabSchool.IsDirty = false;
            m_tabInterests.IsDirty = false;
            m_tabRelationships.IsDirty = false;
            m_tabMemory.IsDirty = false;
            m_tabWants.IsDirty = false;
            m_tabBody.IsDirty = false;
            m_tabMotives.IsDirty = false;
            m_tabTechnical.IsDirty = false;
            m_tabPreview.IsDirty = false;
            m_tabTemplate.IsDirty = false;
        }

        /// <summary>
        /// Makes sim the loaded Sim: reads its data, the careers, schools and aspirations for its
        /// data version, and its life stage; the other tabs load when they are shown.
        /// </summary>
        internal void PopulateTabs(SimObject sim) {
            ResetTabs();
            m_simObj = sim;
            m_simObj.Load(ref m_objectsPkg);
            m_EP1 = m_simObj.m_pdat.Header.FileClass >= (uint)PDAT.TYPE.EP1;
            m_jobObj = new JobObject();
            m_jobObj.Load(ref m_objectsPkg, m_EP1);
            m_schoolObj = new SchoolObject();
            m_schoolObj.Load(ref m_objectsPkg, m_EP1);
            m_aspObj = new AspObject();
            m_aspObj.Load(ref m_objectsPkg, ref m_objectsPkg);
            m_tabLife.LoadTab();
            m_curLifeStage = m_tabLife.CurLifeStage;
        }

        private void ResetTabs() {
            m_tabGame.ResetTab();
            m_tabLife.ResetTab();
            m_tabAspiration.ResetTab();
            m_tabCareer.ResetTab();
            m_tabSchool.ResetTab();
            m_tabInterests.ResetTab();
            m_tabRelationships.ResetTab(true);
            m_tabMemory.ResetTab();
            m_tabWants.ResetTab();
            m_tabBody.ResetTab();
            m_tabMotives.ResetTab();
            m_tabTechnical.ResetTab();
            m_tabPreview.ResetTab();
            m_tabTemplate.ResetTab();
        }

        /// <summary>
        /// A tab of the loaded Sim is filled the first time it is shown.
        /// </summary>
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e) {
            if (!m_flagSimLoaded || tabControl1.SelectedTab == null)
                return;
            Control tab = tabControl1.SelectedTab.Controls[0];
            if (tab == m_tabGame && !m_tabGame.IsLoaded) m_tabGame.LoadTab();
            else if (tab == m_tabLife && !m_tabLife.IsLoaded) m_tabLife.LoadTab();
            else if (tab == m_tabAspiration && !m_tabAspiration.IsLoaded) m_tabAspiration.LoadTab();
            else if (tab == m_tabCareer && !m_tabCareer.IsLoaded) m_tabCareer.LoadTab();
            else if (tab == m_tabSchool && !m_tabSchool.IsLoaded) m_tabSchool.LoadTab();
            else if (tab == m_tabInterests && !m_tabInterests.IsLoaded) m_tabInterests.LoadTab();
            else if (tab == m_tabRelationships && !m_tabRelationships.IsLoaded) m_tabRelationships.LoadTab();
            else if (tab == m_tabMemory && !m_tabMemory.IsLoaded) m_tabMemory.LoadTab();
            else if (tab == m_tabWants && !m_tabWants.IsLoaded) m_tabWants.LoadTab();
            else if (tab == m_tabBody && !m_tabBody.IsLoaded) m_tabBody.LoadTab();
            else if (tab == m_tabMotives && !m_tabMotives.IsLoaded) m_tabMotives.LoadTab();
            else if (tab == m_tabTechnical && !m_tabTechnical.IsLoaded) m_tabTechnical.LoadTab();
            else if (tab == m_tabPreview && !m_tabPreview.IsLoaded) m_tabPreview.LoadTab();
            else if (tab == m_tabTemplate && !m_tabTemplate.IsLoaded) m_tabTemplate.LoadTab();
        }
    }

    /// <summary>
    /// Life stage indices of the Life tab's list with the first expansion (Unknown, Baby,
    /// Toddler, Child, Teen, Young Adult, Adult, Elder), the values of Charred.m_curLifeStage.
    /// </summary>
    public sealed class SimLifeStage {
        private SimLifeStage() { }
        public const int YoungAdult = 5;
        public const int Adult = 6;
        public const int Elder = 7;
    }
}
