/*
 * A WinForms user control acting as a viewer plugin for package subfiles of one type ID. The host
 * passes in the current package and namespaces through write-only properties, then assigns
 * SelectedFile. That setter loads the subfile if needed, keeps it, and calls PopulateViewer.
 * PopulateViewer casts the loaded object to NID and shows its version in a read-only box. The host
 * must set CurrentDBPF before SelectedFile, because the setter reads that package's index.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using RalroNo.DBPF;
using RalroNo.DBPF.IO;


using RalroNo.Types.TS2;

using RalroNo.Plugins;

namespace RalroNo.Plugins.TS2
{
	/// <summary>
	/// Summary description for NIDviewer.
	/// </summary>
	/// 
	public class NIDviewer : RalroNoControl, IRalroNoPlugin, IRalroNoViewer
	{

		/// <summary>
		/// Builds the designer controls. Every text box is read-only, so the control displays
		/// values and does not edit them.
		/// </summary>
		public NIDviewer()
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
			// Only managed designer components are released here. Base disposal runs in every
			// case.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}



		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.frameAbout = new System.Windows.Forms.GroupBox();
			this.lblAuthor = new System.Windows.Forms.Label();
			this.lblwarning = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.txtVersion = new System.Windows.Forms.TextBox();
			this.lblVersion = new System.Windows.Forms.Label();
			this.txtUID = new System.Windows.Forms.TextBox();
			this.lblUID = new System.Windows.Forms.Label();
			this.txtNID = new System.Windows.Forms.TextBox();
			this.lblNID = new System.Windows.Forms.Label();
			this.frameAbout.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// frameAbout
			// 
			this.frameAbout.Controls.AddRange(new System.Windows.Forms.Control[] {
																					  this.lblAuthor});
			this.frameAbout.Location = new System.Drawing.Point(8, 176);
			this.frameAbout.Name = "frameAbout";
			this.frameAbout.Size = new System.Drawing.Size(448, 48);
			this.frameAbout.TabIndex = 9;
			this.frameAbout.TabStop = false;
			this.frameAbout.Text = "About:";
			// 
			// lblAuthor
			// 
			this.lblAuthor.Location = new System.Drawing.Point(8, 24);
			this.lblAuthor.Name = "lblAuthor";
			this.lblAuthor.Size = new System.Drawing.Size(424, 16);
			this.lblAuthor.TabIndex = 8;
			this.lblAuthor.Text = "This Plugin was programmed by plugin.author@mail.example!";
			// 
			// lblwarning
			// 
			this.lblwarning.Location = new System.Drawing.Point(8, 8);
			this.lblwarning.Name = "lblwarning";
			this.lblwarning.Size = new System.Drawing.Size(416, 16);
			this.lblwarning.TabIndex = 12;
			this.lblwarning.Text = "The Neighborhood and University ID\'s should never be changed.";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.txtVersion,
																					this.lblVersion,
																					this.txtUID,
																					this.lblUID,
																					this.txtNID,
																					this.lblNID});
			this.groupBox1.Location = new System.Drawing.Point(8, 40);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(448, 120);
			this.groupBox1.TabIndex = 14;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "ID Info:";
			// 
			// txtVersion
			// 
			this.txtVersion.Location = new System.Drawing.Point(56, 24);
			this.txtVersion.Name = "txtVersion";
			this.txtVersion.ReadOnly = true;
			this.txtVersion.Size = new System.Drawing.Size(64, 20);
			this.txtVersion.TabIndex = 19;
			this.txtVersion.Text = "";
			// 
			// lblVersion
			// 
			this.lblVersion.Location = new System.Drawing.Point(8, 24);
			this.lblVersion.Name = "lblVersion";
			this.lblVersion.Size = new System.Drawing.Size(112, 16);
			this.lblVersion.TabIndex = 18;
			this.lblVersion.Text = "Version:";
			// 
			// txtUID
			// 
			this.txtUID.Location = new System.Drawing.Point(104, 88);
			this.txtUID.Name = "txtUID";
			this.txtUID.ReadOnly = true;
			this.txtUID.Size = new System.Drawing.Size(336, 20);
			this.txtUID.TabIndex = 17;
			this.txtUID.Text = "";
			// 
			// lblUID
			// 
			this.lblUID.Location = new System.Drawing.Point(8, 88);
			this.lblUID.Name = "lblUID";
			this.lblUID.Size = new System.Drawing.Size(80, 16);
			this.lblUID.TabIndex = 16;
			this.lblUID.Text = "University ID:";
			// 
			// txtNID
			// 
			this.txtNID.Location = new System.Drawing.Point(104, 56);
			this.txtNID.Name = "txtNID";
			this.txtNID.ReadOnly = true;
			this.txtNID.Size = new System.Drawing.Size(336, 20);
			this.txtNID.TabIndex = 14;
			this.txtNID.Text = "";
			// 
			// lblNID
			// 
			this.lblNID.Location = new System.Drawing.Point(8, 56);
			this.lblNID.Name = "lblNID";
			this.lblNID.Size = new System.Drawing.Size(96, 16);
			this.lblNID.TabIndex = 15;
			this.lblNID.Text = "Neighborhood ID:";
			// 
			// NIDviewer
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.groupBox1,
																		  this.lblwarning,
																		  this.frameAbout});
			this.Name = "NIDviewer";
			this.Size = new System.Drawing.Size(464, 240);
			this.Load += new System.EventHandler(this.NIDviewer_Load);
			this.frameAbout.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region RalroNo Plugin Interface

		public string PluginDescription
		{
			get
			{
				return "Provides a simple viewer and editor for the TS2 Neighborhood ID's.";
			}
		}

		/// <summary>
		/// Start and end are the same value, so the range matches exactly one type ID. A new set is
		/// built on each get.
		/// </summary>
		public DBPF.IO.TGIMappingSet TGIMap
		{
			get
			{
				// Set up an array of TGI types that this viewer plugin can view.
				TGIMapping tgim = new TGIMapping();
				tgim.tidRange.start = 0xAC8A7A2E;
				tgim.tidRange.end = 0xAC8A7A2E;

				TGIMappingSet set = new TGIMappingSet();
				set.Add(tgim);

				return set;
			}
		}

		/// <summary>
		/// The assigned value is discarded.
		/// </summary>
		public DatNamespace LocaleDBPF
		{
			set
			{
			}
		}

		/// <summary>
		/// SelectedFile indexes this package with the subfile's IndexID, so a null here makes that
		/// setter throw.
		/// </summary>
		public DatFile CurrentDBPF
		{
			set { m_curDBPF = value; }
		}

		public RalroNo.DBPF.IO.DatNamespaceCollection AllNamespaces
		{
			set {m_allNSpaces = value;}
		}

		public RalroNo.DBPF.IO.DatNamespace CurrentNamespace
		{
			set {m_curNSpace = value;}
		}

		public DBPF.IO.DataMapping DataMap
		{
			get {return null;}
		}

		public string GameName
		{
			get {return "TS2";}
		}

		public DatSubFile SelectedFile
		{
			set
			{
				// Load runs only when the subfile is not yet loaded, so a loaded subfile is reused
				// as it is.
				DatSubFile df = value;
				DatIndexEntry ie = m_curDBPF.Index[df.IndexID];

				if(!df.IsLoaded)
					df.Load();

				m_file = df;

				PopulateViewer();
			} 
		}

		/// <summary>
		/// The cast throws InvalidCastException if FileObject is not an NID. Only the version box
		/// gets a value here.
		/// </summary>
		private void PopulateViewer()
		{
			// While this flag is true, input events raised by filling the boxes are meant to be
			// ignored. It is cleared once the values are written.
			flagInitialized = true;

			// Ignore input events


			nid = (NID)m_file.FileObject;

			txtVersion.Text = nid.Version.ToString();

	
			flagInitialized = false;
			// Accept input events in form

		}

		public string PluginName
		{
			get
			{
				return "NID Viewer";
			}
		}

		public Icon PluginIcon
		{
			get
			{
				return null;
			}
		}

		public RalroNoPluginType PluginType
		{
			get
			{
				return RalroNoPluginType.Viewer;
			}
		}

		public string BasePath
		{
			get {return m_basePath;}
			set {m_basePath = value;}
		}

		public UserControl ViewerInterface
		{
			get
			{
				return this;
			}
		}
		#endregion
		/// <summary>
		/// These hold the context the host supplies through the property setters. Only m_curDBPF is
		/// read in this class.
		/// </summary>
		private string m_basePath;
		private DatFile m_curDBPF;
		private DatNamespace m_curNSpace;
		private DatNamespaceCollection m_allNSpaces;
		private System.Windows.Forms.GroupBox frameAbout;
		private System.Windows.Forms.Label lblAuthor;
		private System.Windows.Forms.Label lblwarning;
		private DatSubFile m_file;
		private NID nid;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label lblVersion;
		private System.Windows.Forms.TextBox txtUID;
		private System.Windows.Forms.Label lblUID;
		private System.Windows.Forms.TextBox txtNID;
		private System.Windows.Forms.Label lblNID;
		private System.Windows.Forms.TextBox txtVersion;


		private bool flagInitialized;	// Used during initialization process to ignore input events in form


		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		private void NIDviewer_Load(object sender, System.EventArgs e)
		{	
		}

		private void txtUID_TextChanged(object sender, System.EventArgs e)
		{

		}

		private void txtNID_TextChanged(object sender, System.EventArgs e)
		{

		}

	}
}
