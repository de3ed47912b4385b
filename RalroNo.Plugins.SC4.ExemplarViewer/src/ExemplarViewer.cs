/*
 * Hosts a docked ExemplarTool so that a viewer plugin can show one Exemplar subfile. The host
 * passes in context through write-only setters and keeps the values here. Display depends on
 * SelectedFile, which loads the subfile if needed, checks that the loaded object is exactly an
 * Exemplar, and passes it to the tool through Populate. TGIMap tells the host which type IDs this
 * viewer accepts.
 */
using System;
using System.Windows.Forms;
using Skybound.VisualStyles;
using RalroNo.DBPF.IO;
using RalroNo.Types.SC4;

namespace RalroNo.Plugins.SC4
{
	public class ExemplarViewer: RalroNoControl, IRalroNoPlugin, IRalroNoViewer
	{
		private string m_basePath;
		private DatNamespaceCollection m_namespaces;
		private DatNamespace m_curNamespace;
		private DatFile m_curFile;
		private DatNamespace m_locale;

		private RalroNo.Plugins.SC4.ExemplarTool exemplarTool1;
		private VisualStyleProvider visualStyleProvider1;
		private DatSubFile m_subFile;
		private ExemplarTool exTool;
		private Exemplar m_exemp;

		public ExemplarViewer()
		{
			InitializeComponent();
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.exemplarTool1 = new RalroNo.Plugins.SC4.ExemplarTool();
			this.visualStyleProvider1 = new Skybound.VisualStyles.VisualStyleProvider();
			this.SuspendLayout();
			// 
			// exemplarTool1
			// 
			this.exemplarTool1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.exemplarTool1.Location = new System.Drawing.Point(2, 2);
			this.exemplarTool1.Name = "exemplarTool1";
			this.exemplarTool1.Size = new System.Drawing.Size(612, 420);
			this.exemplarTool1.TabIndex = 0;
			this.visualStyleProvider1.SetVisualStyleSupport(this.exemplarTool1, true);
			// 
			// ExemplarViewer
			// 
			this.Controls.Add(this.exemplarTool1);
			this.DockPadding.All = 2;
			this.Name = "ExemplarViewer";
			this.Size = new System.Drawing.Size(616, 424);
			this.visualStyleProvider1.SetVisualStyleSupport(this, true);
			this.Load += new System.EventHandler(this.ExemplarViewer_Load);
			this.ResumeLayout(false);

		}
		#endregion

		private void ExemplarViewer_Load(object sender, EventArgs e)
		{
		}

		#region IRalroNoPlugin Members

		public DatNamespace LocaleDBPF
		{
			set
			{
				m_locale = value;
			}
		}

		public DatFile CurrentDBPF
		{
			set
			{
				m_curFile = value;
			}
		}

		public string PluginDescription
		{
			get { return "SimCity 4 Exemplar and Cohort Viewer"; }
		}

		public DatNamespaceCollection AllNamespaces
		{
			set { m_namespaces = value; }
		}

		public DataMapping DefaultDataMappings
		{
			get { return null; }
		}

		public DatNamespace CurrentNamespace
		{
			set { m_curNamespace = value; }
		}

		#endregion

		#region IRalroNoInfo Members

		public System.Drawing.Icon PluginIcon
		{
			get { return null; }
		}

		public string PluginName
		{
			get { return "Exemplar Viewer"; }
		}

		public RalroNoPluginType PluginType
		{
			get { return RalroNoPluginType.Viewer; }
		}

		public string GameName
		{
			get { return "SC4"; }
		}

		#endregion

		#region IRalroNoViewer Members

		public TGIMappingSet TGIMap
		{
			get
			{
				TGIMappingSet tm = new TGIMappingSet();
				TGIMapping range = TGIMapping.Empty;
				// Start and end are set equal, so each mapping covers a single type ID, and the
				// two mappings claim exactly two IDs.
				range.tidRange.start = 0x05342861u;
				range.tidRange.end = range.tidRange.start;
				tm.Add(range);
				// Start again from Empty so that the second mapping shares no field values with
				// the first.
				range = TGIMapping.Empty;
				range.tidRange.start = 0x6534284Au;
				range.tidRange.end = range.tidRange.start;
				tm.Add(range);
				return tm;
			}
		}

		public string BasePath
		{
			get
			{
				return m_basePath;
			}
			set
			{
				m_basePath = value;
			}
		}

		public DataMapping DataMap
		{
			get { return null; }
		}

		public DatSubFile SelectedFile
		{
			set
			{
				m_subFile = value;
				// The subfile must be loaded before FileObject is read on the next line.
				if (!m_subFile.IsLoaded) m_subFile.Load();
				// The exact type is compared, so a subclass of Exemplar is rejected as well; a
				// null FileObject would throw here.
				if (m_subFile.FileObject.GetType() != typeof(Exemplar))
					throw new PluginException("Invalid file type.");
				m_exemp = m_subFile.FileObject as Exemplar;
				// This runs on every assignment, so the tool is refreshed whenever a new subfile
				// is selected.
				Populate();
			}
		}

		public UserControl ViewerInterface
		{
			get { return this; }
		}

		private void Populate()
		{
			exemplarTool1.Populate(m_exemp);
		}

		#endregion
	}
}
