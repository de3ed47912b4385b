using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using RalroNo.DBPF;
using RalroNo.DBPF.IO;
using RalroNo.Plugins;
using RalroNo.Types.TS2;

namespace Ralrono.Plugins.TS2
{
	/// <summary>
	/// PTBP Viewer Plugin
	/// </summary>
	public class PTBPViewer : RalroNoControl, IRalroNoPlugin, IRalroNoViewer
	{
		#region Constructors, Variables and etc.
		private System.Windows.Forms.Label label20;
		private System.Windows.Forms.TextBox txtunknown;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label9;
	
		private DatSubFile m_selFile;
		private PTBP m_fileObject;
		private PTBP ptbp;

		public PTBPViewer()
		{
			// Windows Forms initialization
			this.InitializeComponent();
		}
		#endregion
		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.label9 = new System.Windows.Forms.Label();
			this.txtunknown = new System.Windows.Forms.TextBox();
			this.label20 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(16, 328);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(200, 16);
			this.label9.TabIndex = 17;
			this.label9.Text = "Alex Sample - June/2005";
			// 
			// txtunknown
			// 
			this.txtunknown.Location = new System.Drawing.Point(56, 16);
			this.txtunknown.Multiline = true;
			this.txtunknown.Name = "txtunknown";
			this.txtunknown.Size = new System.Drawing.Size(384, 88);
			this.txtunknown.TabIndex = 46;
			this.txtunknown.Text = "";
			// 
			// label20
			// 
			this.label20.Location = new System.Drawing.Point(8, 16);
			this.label20.Name = "label20";
			this.label20.Size = new System.Drawing.Size(48, 24);
			this.label20.TabIndex = 55;
			this.label20.Text = "ASCII:";
			this.label20.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(72, 112);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(360, 64);
			this.label1.TabIndex = 58;
			this.label1.Text = "The PTBP Package Toolkit is a simple ASCII file present in the core game catalog" +
				" files, such as global catbin. Its use is probably to have multiple properties " +
				"set via ASCII codes for that package when needed. Current Package Toolkits only" +
				" contain the single ASCII line \"Package Toolkit\" and their other aspects are n" +
				"ot used.";
			this.label1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// PTBPViewer
			// 
			this.Controls.Add(this.label1);
			this.Controls.Add(this.label20);
			this.Controls.Add(this.txtunknown);
			this.Controls.Add(this.label9);
			this.Name = "PTBPViewer";
			this.Size = new System.Drawing.Size(520, 352);
			this.ResumeLayout(false);

		}
		#endregion
		#region Interface Implementation
		#region IRalroNoPlugin implementation
		/// <summary>
		/// Get plugin name
		/// </summary>
		public string PluginName{ get{ return "PTBP Viewer"; }}
		/// <summary>
		/// Get plugin description
		/// </summary>
		public string PluginDescription{ get{ return "Views the PTBP Package Toolkit files present in Core game Catalog files."; } }
		/// <summary>
		/// Get plugin icon
		/// </summary>
		public Icon PluginIcon{ get{ return null; }}
		/// <summary>
		/// Set the currently active database local locale namespace
		/// </summary>
		public DatNamespace LocaleDBPF
		{
			// The host's database and namespace context is accepted and ignored; the viewer needs
			// only the selected subfile.
			set{}
		}
		/// <summary>
		/// Set the currently active database file
		/// </summary>
		public DatFile CurrentDBPF
		{
			set{}
		}
		/// <summary>
		/// Set the current namespace
		/// </summary>
		public DatNamespace CurrentNamespace
		{
			set{}
		}
		/// <summary>
		/// Set the all-namespace object for global searching
		/// </summary>
		public DatNamespaceCollection AllNamespaces
		{
			set{}
		}
		/// <summary>
		/// Gets the type of the custom plugin
		/// </summary>
		public RalroNoPluginType PluginType{ get{ return RalroNoPluginType.Viewer; }}
		/// <summary>
		/// Gets the appropriate game name string for this plugin
		/// </summary>
		public string GameName{ get{ return "TS2"; }}
		public TGIMappingSet TGIMap
		{
			get {
				TGIMapping map;
				map = new TGIMapping();
				// Start and end are equal, so this viewer is mapped to exactly one type ID and to
				// no range.
				map.tidRange.start = 0x50544250;
				map.tidRange.end = 0x50544250;
				TGIMappingSet set = new TGIMappingSet();
				set.Add(map);
				return set;
			}
		}
		/// <summary>
		/// No data mapping or base path is provided; this plugin works from the TGI mapping alone.
		/// </summary>
		public DataMapping DataMap { get{ return null; } }
		public string BasePath { get { return null; } set{} }
		#endregion
		#region IRalroNoViewer implementation
		/// <summary>
		/// Sets the currently selected DBPF subfile.
		/// </summary>
		public DatSubFile SelectedFile
		{
			set
			{
				// The subfile is stored before loading, so it stays assigned even when the type
				// check below throws.
				m_selFile = value;
				// Load must run before FileObject is read, since the type check and the cast both
				// use the loaded object.
				m_selFile.Load();
				Type testType = m_selFile.FileObject.GetType();
				// The check compares the runtime type's simple name only, so any loaded object
				// whose class is named PTBP passes, whatever its namespace; the cast below relies
				// on this.
				if(testType.Name != "PTBP")
					throw new PluginException("Invalid file type.");
				m_fileObject = (PTBP)(m_selFile.FileObject);
				PopulateViewer();
			}
		}
		/// <summary>
		/// Returns the user control for the IRalroNoViewer
		/// </summary>
		public UserControl ViewerInterface
		{
			get{ return this; }
		}
		#endregion
		/// <summary>
		/// Called to populate viewer
		/// </summary>
		private void PopulateViewer()
		{	
			ptbp = m_fileObject;
			// ASCII
			this.txtunknown.Text = ptbp.Name;
		}
		#endregion
	}
}
