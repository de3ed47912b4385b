/*
 * A Windows Forms control that a plugin host uses to display surface texture resources with a
 * single type id. The host assigns SelectedFile, which loads the file, requires an STXR object and
 * then calls PopulateViewer. PopulateViewer sorts the header into a texture kind, shows that kind
 * and lists one item per entry. It stores the kind in textype and dtype, which the list's
 * selection handler later reads to choose which hidden detail panel to show.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using RalroNo.DBPF;
using RalroNo.DBPF.IO;

using RalroNo.Plugins;
using RalroNo.Types;
using RalroNo.Types.TS2;


namespace Ralrono.Plugins.TS2
{
	/// <summary>
	/// The control is its own viewer interface, since ViewerInterface returns this instance.
	/// </summary>
	public class STXRViewer : RalroNoControl, IRalroNoPlugin, IRalroNoViewer
	{
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.ListBox lstentries;
		private System.Windows.Forms.TextBox txttype;
		private System.Windows.Forms.GroupBox grpstring;
		private System.Windows.Forms.GroupBox grpdata;
		private System.Windows.Forms.TextBox txtgroupname;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txtapplied;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox txtunk1;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox txtunk2;
		private System.Windows.Forms.Label label9;

		private System.ComponentModel.Container components = null;

		public STXRViewer()
		{
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
					components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// Both group boxes start with Visible false and become visible only through the list
		/// selection handler.
		/// </summary>
		private void InitializeComponent()
		{
			this.label9 = new System.Windows.Forms.Label();
			this.lstentries = new System.Windows.Forms.ListBox();
			this.label19 = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.txttype = new System.Windows.Forms.TextBox();
			this.grpstring = new System.Windows.Forms.GroupBox();
			this.label2 = new System.Windows.Forms.Label();
			this.txtapplied = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.txtgroupname = new System.Windows.Forms.TextBox();
			this.grpdata = new System.Windows.Forms.GroupBox();
			this.label4 = new System.Windows.Forms.Label();
			this.txtunk2 = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.txtunk1 = new System.Windows.Forms.TextBox();
			this.grpstring.SuspendLayout();
			this.grpdata.SuspendLayout();
			this.SuspendLayout();
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(8, 336);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(200, 16);
			this.label9.TabIndex = 17;
			this.label9.Text = "Fenlato - July/2005";
			// 
			// lstentries
			// 
			this.lstentries.Location = new System.Drawing.Point(8, 80);
			this.lstentries.Name = "lstentries";
			this.lstentries.Size = new System.Drawing.Size(144, 199);
			this.lstentries.TabIndex = 45;
			this.lstentries.SelectedIndexChanged += new System.EventHandler(this.lstentries_SelectedIndexChanged);
			// 
			// label19
			// 
			this.label19.Location = new System.Drawing.Point(8, 56);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(56, 24);
			this.label19.TabIndex = 54;
			this.label19.Text = "Textures:";
			this.label19.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(8, 8);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(80, 24);
			this.label10.TabIndex = 57;
			this.label10.Text = "Texture Type:";
			this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txttype
			// 
			this.txttype.Location = new System.Drawing.Point(8, 32);
			this.txttype.Name = "txttype";
			this.txttype.ReadOnly = true;
			this.txttype.Size = new System.Drawing.Size(144, 20);
			this.txttype.TabIndex = 56;
			this.txttype.Text = "";
			// 
			// grpstring
			// 
			this.grpstring.Controls.Add(this.label2);
			this.grpstring.Controls.Add(this.txtapplied);
			this.grpstring.Controls.Add(this.label1);
			this.grpstring.Controls.Add(this.txtgroupname);
			this.grpstring.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.grpstring.Location = new System.Drawing.Point(160, 16);
			this.grpstring.Name = "grpstring";
			this.grpstring.Size = new System.Drawing.Size(352, 128);
			this.grpstring.TabIndex = 91;
			this.grpstring.TabStop = false;
			this.grpstring.Text = "String Entry";
			this.grpstring.Visible = false;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(24, 72);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(112, 24);
			this.label2.TabIndex = 3;
			this.label2.Text = "Applied Name:";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtapplied
			// 
			this.txtapplied.Location = new System.Drawing.Point(136, 72);
			this.txtapplied.Name = "txtapplied";
			this.txtapplied.Size = new System.Drawing.Size(128, 20);
			this.txtapplied.TabIndex = 2;
			this.txtapplied.Text = "";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(24, 32);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(112, 24);
			this.label1.TabIndex = 1;
			this.label1.Text = "Group Name:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtgroupname
			// 
			this.txtgroupname.Location = new System.Drawing.Point(136, 32);
			this.txtgroupname.Name = "txtgroupname";
			this.txtgroupname.Size = new System.Drawing.Size(128, 20);
			this.txtgroupname.TabIndex = 0;
			this.txtgroupname.Text = "";
			// 
			// grpdata
			// 
			this.grpdata.Controls.Add(this.label4);
			this.grpdata.Controls.Add(this.txtunk2);
			this.grpdata.Controls.Add(this.label3);
			this.grpdata.Controls.Add(this.txtunk1);
			this.grpdata.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.grpdata.Location = new System.Drawing.Point(160, 152);
			this.grpdata.Name = "grpdata";
			this.grpdata.Size = new System.Drawing.Size(352, 128);
			this.grpdata.TabIndex = 92;
			this.grpdata.TabStop = false;
			this.grpdata.Text = "Data Entry";
			this.grpdata.Visible = false;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(24, 72);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(112, 24);
			this.label4.TabIndex = 7;
			this.label4.Text = "Unknown2:";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtunk2
			// 
			this.txtunk2.Location = new System.Drawing.Point(136, 72);
			this.txtunk2.Name = "txtunk2";
			this.txtunk2.Size = new System.Drawing.Size(128, 20);
			this.txtunk2.TabIndex = 6;
			this.txtunk2.Text = "";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(24, 24);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(112, 24);
			this.label3.TabIndex = 5;
			this.label3.Text = "Unknown1:";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtunk1
			// 
			this.txtunk1.Location = new System.Drawing.Point(136, 32);
			this.txtunk1.Name = "txtunk1";
			this.txtunk1.Size = new System.Drawing.Size(128, 20);
			this.txtunk1.TabIndex = 4;
			this.txtunk1.Text = "";
			// 
			// STXRViewer
			// 
			this.Controls.Add(this.grpstring);
			this.Controls.Add(this.label10);
			this.Controls.Add(this.txttype);
			this.Controls.Add(this.label19);
			this.Controls.Add(this.lstentries);
			this.Controls.Add(this.label9);
			this.Controls.Add(this.grpdata);
			this.Name = "STXRViewer";
			this.Size = new System.Drawing.Size(840, 352);
			this.grpstring.ResumeLayout(false);
			this.grpdata.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		#region Not used...
		/// <summary>
		/// These setters discard the value, so assigning them from the host has no effect.
		/// </summary>
		public RalroNo.DBPF.IO.DatNamespace LocaleDBPF
		{
			set
			{
			}
		}

		public RalroNo.DBPF.IO.DatFile CurrentDBPF
		{
			set
			{
			}
		}

		public RalroNo.DBPF.IO.DatNamespace CurrentNamespace
		{
			set
			{
			}
		}

		public RalroNo.DBPF.IO.DatNamespaceCollection AllNamespaces
		{
			set
			{
			}
		}
		#endregion

		#region IRalroNoPlugin Members

		public string PluginName
		{
			get
			{
				return "STXR Viewer";
			}
		}

		public string PluginDescription
		{
			get
			{
				return "Provides a basic viewer for Surface Textures";
			}
		}

		public System.Drawing.Icon PluginIcon
		{
			get
			{
				// No icon is supplied, so callers get null.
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

		public string GameName
		{
			get
			{
				return "TS2";
			}
		}

		public TGIMappingSet TGIMap
		{
			get
			{
				TGIMapping m = new TGIMapping();
				// Start and end are equal, so this viewer maps to exactly one type id.
				m.tidRange.start = 0xACE46235;
				m.tidRange.end = 0xACE46235;
				TGIMappingSet s = new TGIMappingSet();
				s.Add(m);
				return s;
			}
		}

		public DataMapping DataMap
		{
			get { return null; }
		}

		/// <summary>
		/// The getter always returns null and the setter discards its value.
		/// </summary>
		public string BasePath
		{
			get
			{
				return null;
			}
			set
			{
			}
		}

		/// <summary>
		/// Assigned before the type check, so a file that fails the check still stays here.
		/// </summary>
		DatSubFile m_selFile;
		public DatSubFile SelectedFile
		{
			set
			{
				DatSubFile file = value;
				// The file is loaded before its FileObject is read for the type check.
				if (!(file.IsLoaded))
					file.Load();
				m_selFile = file;
				// An exact type comparison, so a subclass of STXR is rejected as well.
				if (m_selFile.FileObject.GetType() != typeof(STXR))
					throw new PluginException("Invalid file type.");

				// Not reached when the check throws, so the list and type box keep the previous
				// file's content.
				PopulateViewer();
			}
		}

		public System.Windows.Forms.UserControl ViewerInterface
		{
			get
			{
				return this;
			}
		}
		#endregion

		/// <summary>
		/// Holds the cast file object of the current selection, set at the start of PopulateViewer.
		/// </summary>
		STXR stxr;

		private void PopulateViewer()
		{
			// A header matching none of the three pairs leaves textype and dtype as they were,
			// initially "" and 0; with dtype 0 neither detail panel is shown on selection.
			stxr = (STXR)m_selFile.FileObject;
			//1st of all, check the type
			if (stxr.Header.WUnk1 == 57599 && stxr.Header.WUnk2 == 0)
			{
				textype = "Data";
				dtype = 1;
			}
			// The three tests are separate ifs, but their header pairs differ, so at most one sets
			// the kind; for example, WUnk1 60955 with WUnk2 61184 passes only the third test and
			// gives Lot with dtype 2.
			if (stxr.Header.WUnk1 == 0 && stxr.Header.WUnk2 == 0)
			{
				textype = "Road";
				dtype = 2;
			}
			if (stxr.Header.WUnk1 == 60955 && stxr.Header.WUnk2 == 61184)
			{
				textype = "Lot";
				// Road and lot share dtype 2, so both show the string panel and differ only in the
				// label text.
				dtype = 2;
			}
			txttype.Text = textype;

			// Items from any earlier file are removed before the new entries are added.
			lstentries.Items.Clear();
			// A file with no entries leaves the list empty, so no item can be selected and the
			// panels keep their current visibility.
			for (int i=0;i<stxr.Entries.Count;i++)
			{
				// The type name and the suffix are joined with no space, so entry 0 of a data
				// texture reads "DataTexture #0".
				lstentries.Items.Add(textype + "Texture #" + i.ToString());
			}
		}

		private void lstentries_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// SelectedIndex is -1 when nothing is selected; the panels then keep their current
			// visibility.
			if (lstentries.SelectedIndex >= 0)
			{
				// Values 1 and 2 show exactly one panel and hide the other; any other dtype
				// changes neither.
				if (dtype == 1)
				{
					grpdata.Visible = true;
					grpstring.Visible = false;
				}
				if (dtype == 2)
				{
					grpdata.Visible = false;
					grpstring.Visible = true;
				}
			}
		}
		/// <summary>
		/// The kind label is used both in the type box and as the prefix of every list item.
		/// </summary>
		internal string textype = "";
		/// <summary>
		/// Set only by PopulateViewer and read when the selection changes.
		/// </summary>
		internal int dtype = 0; //1 = data, 2 = road/lot
	}
}
