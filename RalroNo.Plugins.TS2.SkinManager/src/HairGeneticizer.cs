/*
 * Builds a modal tool plugin form that scans every package in the namespaces handed to
 * AllNamespaces for property sets of one resource type, then lists each set as a row showing its
 * package, name, group ID, color bucket and family. ConfigureTool must run first to fill the list;
 * ExecuteTool then shows the form. Each of the six radio buttons keeps in its Tag the one row
 * assigned to that color bucket, and the radio and ItemCheck handlers keep that assignment
 * consistent. Selecting a row also tries to load a texture preview from the same package. The
 * grouping button writes the bucket, family and name into every assigned row's property sets,
 * saves each package and draws a fresh family GUID.
 */
using RalroNo.Plugins;
using RalroNo.DBPF;
using RalroNo.DBPF.IO;
using RalroNo.Types.TS2;
using RalroNo.Types.TS2.SceneGraph;
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;

namespace RalroNo.Plugins.TS2
{
	public class HairGeneticizer : RalroNoForm, IRalroNoPlugin, IRalroNoTool
	{
		#region Plugin Interface Implementaiton
		public string PluginName
		{
			get
			{
				return "HairToner";
			}
		}
		
		public string PluginDescription
		{
			get
			{
				return "Allows users to select hairtones to be grouped into a single family, under different color buckets.";
			}
		}

		public Icon PluginIcon
		{
			get	{ return GetResourceIcon("hairtoner.ico",48,48); }
		}

		/// <summary>
		/// The value is discarded; packages are reached only through AllNamespaces.
		/// </summary>
		public DatNamespace LocaleDBPF
		{
			set	{ }
		}

		public DatFile CurrentDBPF
		{
			set	{ }
		}

		public DatNamespace CurrentNamespace
		{
			set	{ }
		}

		public DatNamespaceCollection AllNamespaces
		{
			// Stored for ConfigureTool, which does nothing but show its message while this is null
			// or empty.
			set	{ m_spaces = value;	}
		}

		public RalroNoPluginType PluginType
		{
			get	{ return RalroNoPluginType.Tool; }
		}

		public string GameName
		{
			get	{ return "TS2";	}
		}

		public TGIMappingSet TGIMap
		{
			// Null here, as for DataMap and BasePath below; the tool maps no resource types of its
			// own.
			get	{ return null; }
		}

		public DataMapping DataMap
		{
			get	{ return null; }
		}

		public string BasePath
		{
			get	{ return null; }
			set	{ }
		}

		public TGICollection ListedFiles
		{
			set	{ }
		}

		/// <summary>
		/// Fills the list from every package in every namespace and returns Success only when at least
		/// one hairtone set was found. When there are no namespaces or no matches, it shows a
		/// message and returns Canceled.
		/// </summary>
		public ToolResult ConfigureTool()
		{
			// Sums matching index entries over all packages; only this total decides between
			// Success and Canceled.
			int count = 0;

			if(m_spaces != null && m_spaces.Count > 0)
			{
				// These are declared outside the loops, so a set lacking one of these properties
				// shows the value read for the previous set.
				string groupName = "";
				string hairName = "";
				string packageName = "";
				string groupID = "";

				// Cleared so that a second ConfigureTool call does not add every row twice.
				lvHairtones.Items.Clear();
				foreach(DatNamespace ds in m_spaces)
				{
					foreach(DatFile df in ds.DatFiles)
					{
						// The package is connected before Find or Files are used on it.
						df.Connect();
						FileInfo fi = new FileInfo(df.Path);
						packageName = fi.Name;

						// Only the type ID flag is given, so the zero group and instance are not
						// compared and every set of this type in the package matches.
						DatIndex di = df.Find(DatFindFileCriteria.ByTGIRCombo(0x8C1580B5,0,0,0,TGIMethodFlags.TypeID));
						if(di.Count > 0)
						{
							count += di.Count;
							foreach(DatIndexEntry ie in di)
							{
								DatSubFile df2 = ie.ParentDatFile.Files[ie.SubFileID];
								df2.Load();
								BasePSET pset = (BasePSET)df2.FileObject;
								Property prop = pset.Properties.Find("family");
								if(prop != null)
									groupName = (string)prop.Data;
								prop = pset.Properties.Find("proxy");
								// The proxy string picks the bucket label; the six known GUIDs are
								// the same ones btnTonify_Click writes, and any other value is
								// shown after "Unknown: ".
								if(prop != null)
									switch((string)prop.Data)
									{
										case "00000001-0000-0000-0000-000000000000":
											groupID = "Black";
											break;
										case "00000002-0000-0000-0000-000000000000":
											groupID = "Brown";
											break;
										case "00000003-0000-0000-0000-000000000000":
											groupID = "Blond";
											break;
										case "00000004-0000-0000-0000-000000000000":
											groupID = "Red";
											break;
										case "00000005-0000-0000-0000-000000000000":
											groupID = "Gray";
											break;
										case "00000006-0000-0000-0000-000000000000":
											groupID = "Styled";
											break;
										default:
											groupID = "Unknown: " + (string)prop.Data;
											break;
									}
								prop = pset.Properties.Find("name");
								if(prop != null)
									hairName = (string)prop.Data;
								// Each set is unloaded once its three properties are copied into
								// locals.
								df2.Unload();

								ListViewItem lvi = new ListViewItem();
								lvi.Text = packageName;
								lvi.SubItems.Add(hairName);
								// Written as eight hex digits, for example group 0x1A2B becomes
								// "00001A2B". SelectedIndexChanged and UpdateHairtone parse this
								// text back with HexNumber.
								lvi.SubItems.Add(ie.TGI.GroupID.ToString("X8"));
								lvi.SubItems.Add(groupID);
								lvi.SubItems.Add(groupName);
								// The owning DatFile goes into Tag so later handlers can search
								// and save that same package.
								lvi.Tag = df;
								lvHairtones.Items.Add(lvi);
							}
						}
					}
				}
			}

			if(count > 0)
				return ToolResult.Success;

			MessageBox.Show(this, "No hairtones were found. Load one or more hairtone packages and try again.", "No Hairtones");
			return ToolResult.Canceled;
		}

		public ToolResult ExecuteTool()
		{
			// Modal call. The tool returns Success only after the dialog closes.
			ShowDialog();
 
			return ToolResult.Success;
		}
		#endregion

		#region Icon Handlers

		/// <summary>
		/// Loads an embedded icon at the requested size; PluginIcon asks for 48 by 48.
		/// </summary>
		private Icon GetResourceIcon(string name, int w, int h)
		{
			Assembly a = Assembly.GetExecutingAssembly();
			// Manifest resource names carry the namespace prefix. An icon must be embedded under
			// RalroNo.Plugins.TS2.
			Stream s = a.GetManifestResourceStream("RalroNo.Plugins.TS2."+name);
			Icon i = new Icon(s, w, h);

			return i;
		}
		#endregion

		#region Form Members

		private System.Windows.Forms.ListView lvHairtones;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtPackageName;
		private System.Windows.Forms.TextBox txtName;
		private System.Windows.Forms.PictureBox picPreview;
		private System.Windows.Forms.GroupBox grpInstructions;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txtFamily;
		private System.Windows.Forms.Button btnGenerate;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Button btnTonify;
		private System.Windows.Forms.RadioButton rdoBlack;
		private System.Windows.Forms.RadioButton rdoBrown;
		private System.Windows.Forms.RadioButton rdoBlond;
		private System.Windows.Forms.RadioButton rdoGray;
		private System.Windows.Forms.RadioButton rdoStyled;
		private System.Windows.Forms.RadioButton rdoRed;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.ColumnHeader columnHeader4;
		private System.Windows.Forms.ColumnHeader columnHeader5;
		private System.Windows.Forms.LinkLabel linkTutorial;
		private System.Windows.Forms.TextBox txtNewName;
		#endregion 

		// Class implementation
		#region Class Members

		private DatNamespaceCollection m_spaces;

		public HairGeneticizer()
		{
			InitializeComponent();
		}

		#endregion

		#region Form Handlers

		private void InitializeComponent()
        {
			this.lvHairtones = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
			this.label1 = new System.Windows.Forms.Label();
			this.rdoBlack = new System.Windows.Forms.RadioButton();
			this.rdoBrown = new System.Windows.Forms.RadioButton();
			this.rdoBlond = new System.Windows.Forms.RadioButton();
			this.rdoGray = new System.Windows.Forms.RadioButton();
			this.rdoStyled = new System.Windows.Forms.RadioButton();
			this.txtPackageName = new System.Windows.Forms.TextBox();
			this.txtName = new System.Windows.Forms.TextBox();
			this.picPreview = new System.Windows.Forms.PictureBox();
			this.grpInstructions = new System.Windows.Forms.GroupBox();
			this.btnTonify = new System.Windows.Forms.Button();
			this.txtNewName = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.btnGenerate = new System.Windows.Forms.Button();
			this.txtFamily = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.rdoRed = new System.Windows.Forms.RadioButton();
			this.linkTutorial = new System.Windows.Forms.LinkLabel();
			this.grpInstructions.SuspendLayout();
			this.SuspendLayout();
			// 
			// lvHairtones
			// 
			this.lvHairtones.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.lvHairtones.CheckBoxes = true;
			this.lvHairtones.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						   this.columnHeader1,
																						   this.columnHeader2,
																						   this.columnHeader3,
																						   this.columnHeader4,
																						   this.columnHeader5});
			this.lvHairtones.FullRowSelect = true;
			this.lvHairtones.Location = new System.Drawing.Point(8, 24);
			this.lvHairtones.Name = "lvHairtones";
			this.lvHairtones.Size = new System.Drawing.Size(528, 291);
			this.lvHairtones.TabIndex = 0;
			this.lvHairtones.View = System.Windows.Forms.View.Details;
			this.lvHairtones.SelectedIndexChanged += new System.EventHandler(this.lvHairtones_SelectedIndexChanged);
			this.lvHairtones.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.lvHairtones_ItemCheck);
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "Package";
			this.columnHeader1.Width = 214;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "Hairtone Name";
			this.columnHeader2.Width = 150;
			// 
			// columnHeader3
			// 
			this.columnHeader3.Text = "Group ID";
			this.columnHeader3.Width = 80;
			// 
			// columnHeader4
			// 
			this.columnHeader4.Text = "Current Color";
			this.columnHeader4.Width = 80;
			// 
			// columnHeader5
			// 
			this.columnHeader5.Text = "Family";
			this.columnHeader5.Width = 150;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(208, 16);
			this.label1.TabIndex = 1;
			this.label1.Text = "Hairtone Packages & Hair tones:";
			this.label1.UseMnemonic = false;
			// 
			// rdoBlack
			// 
			this.rdoBlack.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.rdoBlack.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.rdoBlack.Location = new System.Drawing.Point(8, 323);
			this.rdoBlack.Name = "rdoBlack";
			this.rdoBlack.Size = new System.Drawing.Size(80, 24);
			this.rdoBlack.TabIndex = 2;
			this.rdoBlack.Text = "Black Hair";
			this.rdoBlack.CheckedChanged += new System.EventHandler(this.rdoBlack_CheckedChanged);
			// 
			// rdoBrown
			// 
			this.rdoBrown.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.rdoBrown.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.rdoBrown.Location = new System.Drawing.Point(96, 323);
			this.rdoBrown.Name = "rdoBrown";
			this.rdoBrown.Size = new System.Drawing.Size(80, 24);
			this.rdoBrown.TabIndex = 3;
			this.rdoBrown.Text = "Brown Hair";
			this.rdoBrown.CheckedChanged += new System.EventHandler(this.rdoBrown_CheckedChanged);
			// 
			// rdoBlond
			// 
			this.rdoBlond.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.rdoBlond.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.rdoBlond.Location = new System.Drawing.Point(184, 323);
			this.rdoBlond.Name = "rdoBlond";
			this.rdoBlond.Size = new System.Drawing.Size(80, 24);
			this.rdoBlond.TabIndex = 4;
			this.rdoBlond.Text = "Blond Hair";
			this.rdoBlond.CheckedChanged += new System.EventHandler(this.rdoBlond_CheckedChanged);
			// 
			// rdoGray
			// 
			this.rdoGray.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.rdoGray.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.rdoGray.Location = new System.Drawing.Point(360, 323);
			this.rdoGray.Name = "rdoGray";
			this.rdoGray.Size = new System.Drawing.Size(80, 24);
			this.rdoGray.TabIndex = 5;
			this.rdoGray.Text = "Gray Hair";
			this.rdoGray.CheckedChanged += new System.EventHandler(this.rdoGray_CheckedChanged);
			// 
			// rdoStyled
			// 
			this.rdoStyled.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.rdoStyled.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.rdoStyled.Location = new System.Drawing.Point(456, 323);
			this.rdoStyled.Name = "rdoStyled";
			this.rdoStyled.Size = new System.Drawing.Size(80, 24);
			this.rdoStyled.TabIndex = 6;
			this.rdoStyled.Text = "Styles Hair";
			this.rdoStyled.CheckedChanged += new System.EventHandler(this.rdoStyled_CheckedChanged);
			// 
			// txtPackageName
			// 
			this.txtPackageName.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.txtPackageName.Location = new System.Drawing.Point(8, 347);
			this.txtPackageName.Name = "txtPackageName";
			this.txtPackageName.Size = new System.Drawing.Size(352, 20);
			this.txtPackageName.TabIndex = 7;
			this.txtPackageName.Text = "";
			// 
			// txtName
			// 
			this.txtName.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.txtName.Location = new System.Drawing.Point(368, 347);
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(168, 20);
			this.txtName.TabIndex = 9;
			this.txtName.Text = "";
			// 
			// picPreview
			// 
			this.picPreview.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.picPreview.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.picPreview.Location = new System.Drawing.Point(440, 379);
			this.picPreview.Name = "picPreview";
			this.picPreview.Size = new System.Drawing.Size(96, 96);
			this.picPreview.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.picPreview.TabIndex = 10;
			this.picPreview.TabStop = false;
			// 
			// grpInstructions
			// 
			this.grpInstructions.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.grpInstructions.Controls.Add(this.btnTonify);
			this.grpInstructions.Controls.Add(this.txtNewName);
			this.grpInstructions.Controls.Add(this.label3);
			this.grpInstructions.Controls.Add(this.btnGenerate);
			this.grpInstructions.Controls.Add(this.txtFamily);
			this.grpInstructions.Controls.Add(this.label2);
			this.grpInstructions.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.grpInstructions.Location = new System.Drawing.Point(8, 377);
			this.grpInstructions.Name = "grpInstructions";
			this.grpInstructions.Size = new System.Drawing.Size(424, 99);
			this.grpInstructions.TabIndex = 11;
			this.grpInstructions.TabStop = false;
			this.grpInstructions.Text = "Processing Instructions";
			// 
			// btnTonify
			// 
			this.btnTonify.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.btnTonify.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnTonify.Location = new System.Drawing.Point(144, 72);
			this.btnTonify.Name = "btnTonify";
			this.btnTonify.Size = new System.Drawing.Size(136, 23);
			this.btnTonify.TabIndex = 5;
			this.btnTonify.Text = "Categorize and Group";
			this.btnTonify.Click += new System.EventHandler(this.btnTonify_Click);
			// 
			// txtNewName
			// 
			this.txtNewName.Anchor = (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.txtNewName.Location = new System.Drawing.Point(112, 48);
			this.txtNewName.Name = "txtNewName";
			this.txtNewName.Size = new System.Drawing.Size(304, 20);
			this.txtNewName.TabIndex = 4;
			this.txtNewName.Text = "";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(8, 48);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(112, 23);
			this.label3.TabIndex = 3;
			this.label3.Text = "Base Hairtone Name:";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// btnGenerate
			// 
			this.btnGenerate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnGenerate.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnGenerate.Location = new System.Drawing.Point(392, 24);
			this.btnGenerate.Name = "btnGenerate";
			this.btnGenerate.Size = new System.Drawing.Size(24, 23);
			this.btnGenerate.TabIndex = 2;
			this.btnGenerate.Text = "!";
			this.btnGenerate.Click += new System.EventHandler(this.btnGenerate_Click);
			// 
			// txtFamily
			// 
			this.txtFamily.Anchor = (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.txtFamily.Location = new System.Drawing.Point(112, 24);
			this.txtFamily.Name = "txtFamily";
			this.txtFamily.Size = new System.Drawing.Size(272, 20);
			this.txtFamily.TabIndex = 1;
			this.txtFamily.Text = "{00000000-0000-0000-0000-000000000000}";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 24);
			this.label2.Name = "label2";
			this.label2.TabIndex = 0;
			this.label2.Text = "New Family GUID:";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// rdoRed
			// 
			this.rdoRed.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.rdoRed.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.rdoRed.Location = new System.Drawing.Point(272, 323);
			this.rdoRed.Name = "rdoRed";
			this.rdoRed.Size = new System.Drawing.Size(80, 24);
			this.rdoRed.TabIndex = 12;
			this.rdoRed.Text = "Red Hair";
			this.rdoRed.CheckedChanged += new System.EventHandler(this.rdoRed_CheckedChanged);
			// 
			// linkTutorial
			// 
			this.linkTutorial.ActiveLinkColor = System.Drawing.SystemColors.InfoText;
			this.linkTutorial.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.linkTutorial.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.linkTutorial.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.linkTutorial.LinkBehavior = System.Windows.Forms.LinkBehavior.AlwaysUnderline;
			this.linkTutorial.LinkColor = System.Drawing.SystemColors.Highlight;
			this.linkTutorial.Location = new System.Drawing.Point(472, 8);
			this.linkTutorial.Name = "linkTutorial";
			this.linkTutorial.Size = new System.Drawing.Size(64, 12);
			this.linkTutorial.TabIndex = 14;
			this.linkTutorial.TabStop = true;
			this.linkTutorial.Text = "Tutorial";
			this.linkTutorial.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.linkTutorial.VisitedLinkColor = System.Drawing.SystemColors.HotTrack;
			this.linkTutorial.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkTutorial_LinkClicked);
			// 
			// HairGeneticizer
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(544, 478);
			this.Controls.Add(this.linkTutorial);
			this.Controls.Add(this.rdoRed);
			this.Controls.Add(this.grpInstructions);
			this.Controls.Add(this.picPreview);
			this.Controls.Add(this.txtName);
			this.Controls.Add(this.txtPackageName);
			this.Controls.Add(this.rdoStyled);
			this.Controls.Add(this.rdoGray);
			this.Controls.Add(this.rdoBlond);
			this.Controls.Add(this.rdoBrown);
			this.Controls.Add(this.rdoBlack);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.lvHairtones);
			this.MinimumSize = new System.Drawing.Size(552, 392);
			this.Name = "HairGeneticizer";
			this.Text = "Sims 2 HairToner";
			this.Load += new System.EventHandler(this.HairGeneticizer_Load);
			this.grpInstructions.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion Form Members

		#region Control Handlers
		/// <summary>
		/// Format "D" gives 32 hex digits in hyphenated groups with no braces, replacing whatever
		/// family text was in the box.
		/// </summary>
		private void btnGenerate_Click(object sender, System.EventArgs e)
		{
			txtFamily.Text = Guid.NewGuid().ToString("D");
		}

		/// <summary>
		/// Fills the detail fields for the first selected row, re-checks the radio whose Tag holds
		/// that row, then searches the row's package for a texture to preview.
		/// </summary>
		private void lvHairtones_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(lvHairtones.SelectedItems.Count > 0)
			{
				ListViewItem item = lvHairtones.SelectedItems[0];

				txtPackageName.Text = item.Text;

				txtName.Text = item.SubItems[1].Text;

				// All six are cleared first; their handlers act only on a change to Checked, so
				// clearing moves no assignment.
				rdoBlack.Checked = false;
				rdoBrown.Checked = false;
				rdoBlond.Checked = false;
				rdoRed.Checked = false;
				rdoGray.Checked = false;
				rdoStyled.Checked = false;
				// Checking the matching radio fires its handler, which unstyles the item in Tag
				// and restyles the selected item; both are the same row, so the assignment is
				// unchanged.
				if(rdoBlack.Tag == item)
					rdoBlack.Checked = true;
				else if(rdoBrown.Tag == item)
					rdoBrown.Checked = true;
				else if(rdoBlond.Tag == item)
					rdoBlond.Checked = true;
				else if(rdoRed.Tag == item)
					rdoRed.Checked = true;
				else if(rdoGray.Tag == item)
					rdoGray.Checked = true;
				else if(rdoStyled.Tag == item)
					rdoStyled.Checked = true;

				picPreview.Image = null;

				// gid and iid stay 0 when no property set in the item's group matches. The lookup
				// that follows then searches group 0 and instance 0.
				uint bodyTXMT = 0x02, iid = 0, gid = 0;
				DatFile df = (DatFile)item.Tag;
				uint itemGid = uint.Parse(item.SubItems[2].Text, System.Globalization.NumberStyles.HexNumber);
				// Looks for sets of a second type sharing the row's group, parsed back from the
				// group ID column.
				DatIndex di = df.Find(DatFindFileCriteria.ByTGIRCombo(0xEBCF3E27, itemGid, 0, 0, TGIMethodFlags.TypeID | TGIMethodFlags.GroupID));
				if(di.Count>0)
				{
					foreach(DatIndexEntry ie in di)
					{
						DatSubFile df2 = ie.ParentDatFile.Files[ie.SubFileID];
						df2.Load();
						BasePSET pset = (BasePSET)df2.FileObject;
						Property prop = pset.Properties.Find("name");
						if(prop!=null)
						{
							string hairName = (string)prop.Data;
							// A named set is kept only if its name starts with "a" or "CASIE_a"
							// and does not end in "_grey": "CASIE_afhair" is kept, while
							// "afhair_grey" and "bmhair" are skipped. A set without a name is not
							// filtered.
							if(!(hairName.StartsWith("a") || hairName.StartsWith("CASIE_a")) || hairName.EndsWith("_grey"))
							{
								df2.Unload();
								continue;
							}
						}
						prop = pset.Properties.Find("override0resourcekeyidx");
						if(prop!=null)
						{
							// The first kept set with an override index supplies the RIDX index
							// and the group and instance used in the next search.
							bodyTXMT = (uint)prop.Data;
							gid = ie.TGI.GroupID;
							iid = ie.TGI.InstanceID;
							df2.Unload();
							break;
						}
					}
					// Matches type, group and instance together, using the gid and iid taken from
					// the chosen set.
					di = df.Find(DatFindFileCriteria.ByTGIRCombo(0xAC506764, gid, iid, 0, TGIMethodFlags.TypeID | TGIMethodFlags.GroupID | TGIMethodFlags.InstanceID));
					foreach(DatIndexEntry ie in di)
					{
						DatSubFile df2 = df.Files[ie.SubFileID];
						df2.Load();
						RIDX ridx = (RIDX)df2.FileObject;
						foreach(RIDXEntry entry in ridx.Entries)
						{
							// The entry read is the one at bodyTXMT, not the loop variable; with
							// the break at the end of the body, each RIDX is handled once.
							RIDXEntry hTXMT = ridx.Entries[(int)bodyTXMT];
							// FindFirst matches all four key parts and returns DatIndexEntry.Empty
							// when nothing matches.
							DatIndexEntry die = df.FindFirst(DatFindFileCriteria.ByTGIR(hTXMT.TID,hTXMT.GID,hTXMT.IID,hTXMT.RID));
							if(die != DatIndexEntry.Empty)
							{
								DatSubFile txmtFile = df.Files[die.SubFileID];
								txmtFile.Load();
								RCOL txmtOb = (RCOL)txmtFile.FileObject;
								// Only the first block of the material resource is read.
								TXMTBlock txmt = (TXMTBlock)txmtOb.Blocks[0];

								string texturename = string.Empty;

								foreach(MaterialProperty prop in txmt.Props)
									if(prop.Name == "stdMatBaseTextureName")
									{
										// The base texture name gets "_txtr" appended, for example
										// "hairbase" becomes "hairbase_txtr", to match the
										// texture's SGRes filename.
										texturename = prop.Value+"_txtr";
										break;
									}
								
								if(texturename != string.Empty)
								{
									// Texture resources are searched within the group taken from
									// the chosen set, not the row's own group when these differ.
									DatIndex txtrcoll = df.Find(DatFindFileCriteria.ByTGIRCombo(0x1C4A276C, gid, 0, 0, TGIMethodFlags.TypeID | TGIMethodFlags.GroupID));
									foreach(DatIndexEntry txme in txtrcoll)
									{
										DatSubFile txtrFile = df.Files[txme.SubFileID];
										txtrFile.Load();
										RCOL txtrOb = (RCOL)txtrFile.FileObject;
										TXTRBlock txtr = (TXTRBlock)txtrOb.Blocks[0];
										if(txtr.SGRes.Filename == texturename)
										{
											TXTRItem txtritem = (TXTRItem)txtr.Items[0];
											// index ends at the count of elements with DataType 0
											// minus one: three such elements give 2, and none
											// leaves -1, so no image is set.
											int index = -1;
											foreach(TXTRElement element in txtritem.Items)
												if (element.DataType==0)
													index++;
											
											if(index>-1)
											{
												picPreview.Image = txtritem.GetImage(index);
												break;
											}
										}
										// Leaves the texture loop once a preview image has been
										// set.
										if(picPreview.Image!=null)
											break;
									}
								}
							}
							// Ends the entry loop after one pass, found or not.
							break;
						}
					}
				}
			}
			else
			{
				// With nothing selected, the fields and radios are cleared; no bucket assignment
				// changes because every radio handler needs a selection.
				txtPackageName.Text = "";
				txtName.Text = "";
				rdoBlack.Checked = false;
				rdoBrown.Checked = false;
				rdoBlond.Checked = false;
				rdoRed.Checked = false;
				rdoGray.Checked = false;
				rdoStyled.Checked = false;
			}
		}

		/// <summary>
		/// Moves the Black bucket to the selected row. The previously assigned row is restyled and
		/// unchecked, the selected row is made bold, colored and checked, and it is cleared from
		/// every other bucket. As a result, a row holds at most one bucket and a bucket holds at
		/// most one row.
		/// </summary>
		private void rdoBlack_CheckedChanged(object sender, System.EventArgs e)
		{
			// The uncheck event raised on the previously checked sibling radio fails this test and
			// does nothing.
			if( lvHairtones.SelectedItems.Count > 0 && rdoBlack.Checked)
			{
				// Set so lvHairtones_ItemCheck accepts the programmatic check changes below
				// instead of applying its user rules.
				m_autoCheck = true;
				ListViewItem lvi = (ListViewItem)rdoBlack.Tag;
				if(lvi != null)
				{
					lvi.UseItemStyleForSubItems = true;
					lvi.Font = new Font(lvi.Font,FontStyle.Regular);
					lvi.ForeColor = Color.Black;
					lvi.Checked = false;
				}
				lvi = lvHairtones.SelectedItems[0];
				rdoBlack.Tag = lvi;
				lvi.UseItemStyleForSubItems = true;
				lvi.Font = new Font(lvi.Font,FontStyle.Bold);
				lvi.ForeColor = Color.Black;
				lvi.Checked = true;
				if(rdoBrown.Tag == lvi)
					rdoBrown.Tag = null;
				if(rdoBlond.Tag == lvi)
					rdoBlond.Tag = null;
				if(rdoRed.Tag == lvi)
					rdoRed.Tag = null;
				if(rdoGray.Tag == lvi)
					rdoGray.Tag = null;
				if(rdoStyled.Tag == lvi)
					rdoStyled.Tag = null;
				m_autoCheck = false;
			}
		}

		/// <summary>
		/// Same steps as rdoBlack_CheckedChanged, with rdoBrown.Tag as the slot and brown as the
		/// row color.
		/// </summary>
		private void rdoBrown_CheckedChanged(object sender, System.EventArgs e)
		{
			if( lvHairtones.SelectedItems.Count > 0 && rdoBrown.Checked)
			{
				m_autoCheck = true;
				ListViewItem lvi = (ListViewItem)rdoBrown.Tag;
				if(lvi != null)
				{
					lvi.UseItemStyleForSubItems = true;
					lvi.Font = new Font(lvi.Font,FontStyle.Regular);
					lvi.ForeColor = Color.Black;
					lvi.Checked = false;
				}
				lvi = lvHairtones.SelectedItems[0];
				rdoBrown.Tag = lvi;
				lvi.UseItemStyleForSubItems = true;
				lvi.Font = new Font(lvi.Font,FontStyle.Bold);
				lvi.ForeColor = Color.Brown;
				lvi.Checked = true;
				if(rdoBlack.Tag == lvi)
					rdoBlack.Tag = null;
				if(rdoBlond.Tag == lvi)
					rdoBlond.Tag = null;
				if(rdoRed.Tag == lvi)
					rdoRed.Tag = null;
				if(rdoGray.Tag == lvi)
					rdoGray.Tag = null;
				if(rdoStyled.Tag == lvi)
					rdoStyled.Tag = null;
				m_autoCheck = false;
			}
		}

		/// <summary>
		/// Same steps as rdoBlack_CheckedChanged, with rdoBlond.Tag as the slot and gold as the row
		/// color.
		/// </summary>
		private void rdoBlond_CheckedChanged(object sender, System.EventArgs e)
		{
			if( lvHairtones.SelectedItems.Count > 0 && rdoBlond.Checked)
			{
				m_autoCheck = true;
				ListViewItem lvi = (ListViewItem)rdoBlond.Tag;
				if(lvi != null)
				{
					lvi.UseItemStyleForSubItems = true;
					lvi.Font = new Font(lvi.Font,FontStyle.Regular);
					lvi.ForeColor = Color.Black;
					lvi.Checked = false;
				}
				lvi = lvHairtones.SelectedItems[0];
				rdoBlond.Tag = lvi;
				lvi.UseItemStyleForSubItems = true;
				lvi.Font = new Font(lvi.Font,FontStyle.Bold);
				lvi.ForeColor = Color.Gold;
				lvi.Checked = true;
				if(rdoBlack.Tag == lvi)
					rdoBlack.Tag = null;
				if(rdoBrown.Tag == lvi)
					rdoBrown.Tag = null;
				if(rdoRed.Tag == lvi)
					rdoRed.Tag = null;
				if(rdoGray.Tag == lvi)
					rdoGray.Tag = null;
				if(rdoStyled.Tag == lvi)
					rdoStyled.Tag = null;
				m_autoCheck = false;
			}
		}

		/// <summary>
		/// Same steps as rdoBlack_CheckedChanged, with rdoRed.Tag as the slot and red as the row
		/// color.
		/// </summary>
		private void rdoRed_CheckedChanged(object sender, System.EventArgs e)
		{
			if( lvHairtones.SelectedItems.Count > 0 && rdoRed.Checked)
			{
				m_autoCheck = true;
				ListViewItem lvi = (ListViewItem)rdoRed.Tag;
				if(lvi != null)
				{
					lvi.UseItemStyleForSubItems = true;
					lvi.Font = new Font(lvi.Font,FontStyle.Regular);
					lvi.ForeColor = Color.Black;
					lvi.Checked = false;
				}
				lvi = lvHairtones.SelectedItems[0];
				rdoRed.Tag = lvi;
				lvi.UseItemStyleForSubItems = true;
				lvi.Font = new Font(lvi.Font,FontStyle.Bold);
				lvi.ForeColor = Color.Red;
				lvi.Checked = true;
				if(rdoBlack.Tag == lvi)
					rdoBlack.Tag = null;
				if(rdoBrown.Tag == lvi)
					rdoBrown.Tag = null;
				if(rdoBlond.Tag == lvi)
					rdoBlond.Tag = null;
				if(rdoGray.Tag == lvi)
					rdoGray.Tag = null;
				if(rdoStyled.Tag == lvi)
					rdoStyled.Tag = null;
				m_autoCheck = false;
			}
		}

		/// <summary>
		/// Same steps as rdoBlack_CheckedChanged, with rdoGray.Tag as the slot and dark gray as the
		/// row color.
		/// </summary>
		private void rdoGray_CheckedChanged(object sender, System.EventArgs e)
		{
			if( lvHairtones.SelectedItems.Count > 0 && rdoGray.Checked)
			{
				m_autoCheck = true;
				ListViewItem lvi = (ListViewItem)rdoGray.Tag;
				if(lvi != null)
				{
					lvi.UseItemStyleForSubItems = true;
					lvi.Font = new Font(lvi.Font,FontStyle.Regular);
					lvi.ForeColor = Color.Black;
					lvi.Checked = false;
				}
				lvi = lvHairtones.SelectedItems[0];
				rdoGray.Tag = lvi;
				lvi.UseItemStyleForSubItems = true;
				lvi.Font = new Font(lvi.Font,FontStyle.Bold);
				lvi.ForeColor = Color.DarkGray;
				lvi.Checked = true;
				if(rdoBlack.Tag == lvi)
					rdoBlack.Tag = null;
				if(rdoBrown.Tag == lvi)
					rdoBrown.Tag = null;
				if(rdoBlond.Tag == lvi)
					rdoBlond.Tag = null;
				if(rdoRed.Tag == lvi)
					rdoRed.Tag = null;
				if(rdoStyled.Tag == lvi)
					rdoStyled.Tag = null;
				m_autoCheck = false;
			}
		}

		/// <summary>
		/// Same steps as rdoBlack_CheckedChanged, with rdoStyled.Tag as the slot and green as the
		/// row color.
		/// </summary>
		private void rdoStyled_CheckedChanged(object sender, System.EventArgs e)
		{
			if( lvHairtones.SelectedItems.Count > 0 && rdoStyled.Checked)
			{
				m_autoCheck = true;
				ListViewItem lvi = (ListViewItem)rdoStyled.Tag;
				if(lvi != null)
				{
					lvi.UseItemStyleForSubItems = true;
					lvi.Font = new Font(lvi.Font,FontStyle.Regular);
					lvi.ForeColor = Color.Black;
					lvi.Checked = false;
				}
				lvi = lvHairtones.SelectedItems[0];
				rdoStyled.Tag = lvi;
				lvi.UseItemStyleForSubItems = true;
				lvi.Font = new Font(lvi.Font,FontStyle.Bold);
				lvi.ForeColor = Color.Green;
				lvi.Checked = true;
				if(rdoBlack.Tag == lvi)
					rdoBlack.Tag = null;
				if(rdoBrown.Tag == lvi)
					rdoBrown.Tag = null;
				if(rdoBlond.Tag == lvi)
					rdoBlond.Tag = null;
				if(rdoRed.Tag == lvi)
					rdoRed.Tag = null;
				if(rdoGray.Tag == lvi)
					rdoGray.Tag = null;
				m_autoCheck = false;
			}
		}
		/// <summary>
		/// True only while a radio handler is changing row checks; it is reset to false before each
		/// handler returns.
		/// </summary>
		bool m_autoCheck = false;

		/// <summary>
		/// Handles check box clicks made by the user.
		/// </summary>
		private void lvHairtones_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
		{
			if(m_autoCheck)
				return;
			// A checked row being clicked loses its styling and is removed from every bucket.
			if(e.CurrentValue == CheckState.Checked)
			{
				ListViewItem lvi = lvHairtones.Items[e.Index];
				lvi.UseItemStyleForSubItems = true;
				lvi.Font = new Font(lvi.Font,FontStyle.Regular);
				lvi.ForeColor = Color.Black;
				lvi.Checked = true;
				if(rdoBlack.Tag == lvi)
					rdoBlack.Tag = null;
				if(rdoBrown.Tag == lvi)
					rdoBrown.Tag = null;
				if(rdoBlond.Tag == lvi)
					rdoBlond.Tag = null;
				if(rdoRed.Tag == lvi)
					rdoRed.Tag = null;
				if(rdoGray.Tag == lvi)
					rdoGray.Tag = null;
				if(rdoStyled.Tag == lvi)
					rdoStyled.Tag = null;
			}
			else
				e.NewValue = CheckState.Unchecked;
		}
		/// <summary>
		/// Each time the form loads, the family box gets a new GUID in place of the designer text.
		/// </summary>
		private void HairGeneticizer_Load(object sender, System.EventArgs e)
		{
			txtFamily.Text = Guid.NewGuid().ToString("D");
		}

		#endregion

		/// <summary>
		/// Writes one bucket per radio that holds a row, each with its own label and proxy GUID;
		/// all of them share the family text current at the click.
		/// </summary>
		private void btnTonify_Click(object sender, System.EventArgs e)
		{
			string blackid = "00000001-0000-0000-0000-000000000000";
			string brownid = "00000002-0000-0000-0000-000000000000";
			string blondid = "00000003-0000-0000-0000-000000000000";
			string redid = "00000004-0000-0000-0000-000000000000";
			string grayid = "00000005-0000-0000-0000-000000000000";
			string styledid = "00000006-0000-0000-0000-000000000000";

			if(rdoBlack.Tag != null)
				UpdateHairtone("Black",blackid,txtFamily.Text,(ListViewItem)rdoBlack.Tag);
			if(rdoBrown.Tag != null)
				UpdateHairtone("Brown",brownid,txtFamily.Text,(ListViewItem)rdoBrown.Tag);
			if(rdoBlond.Tag != null)
				UpdateHairtone("Blond",blondid,txtFamily.Text,(ListViewItem)rdoBlond.Tag);
			if(rdoRed.Tag != null)
				UpdateHairtone("Red",redid,txtFamily.Text,(ListViewItem)rdoRed.Tag);
			if(rdoGray.Tag != null)
				UpdateHairtone("Gray",grayid,txtFamily.Text,(ListViewItem)rdoGray.Tag);
			if(rdoStyled.Tag != null)
				UpdateHairtone("Styled",styledid,txtFamily.Text,(ListViewItem)rdoStyled.Tag);
			// Draws a new family GUID so the next grouping does not reuse this one; the handler
			// ignores its arguments.
			btnGenerate_Click(null,null);
		}

		/// <summary>
		/// Rewrites one row's sets in its package and saves the package. The row's name column
		/// takes the bucket label.
		/// </summary>
		private void UpdateHairtone(string name, string bucket, string family, ListViewItem lvi)
		{
			DatFile df = (DatFile)lvi.Tag;
			string gid = lvi.SubItems[2].Text;
			lvi.SubItems[1].Text = name;
			uint iid = 0, gidi = uint.Parse(gid,System.Globalization.NumberStyles.HexNumber);
			// iid is passed but the InstanceID flag is absent, so every instance in the row's
			// group matches.
			DatIndex di = df.Find(DatFindFileCriteria.ByTGIRCombo(0x8C1580B5, gidi, iid, 0, TGIMethodFlags.TypeID | TGIMethodFlags.GroupID));
			foreach(DatIndexEntry ie in di)
			{
				DatSubFile df2 = df.Files[ie.SubFileID];
				df2.Load();
				BasePSET pset = (BasePSET)df2.FileObject;

				Property prop = pset.Properties.Find("proxy");
				// Each of the three properties is overwritten when present and added when missing.
				if(prop != null)
					prop.Data = bucket;
				else
					pset.Properties.Add(new Property("proxy",bucket));
				prop = pset.Properties.Find("family");
				if(prop != null)
					prop.Data = family;
				else
					pset.Properties.Add(new Property("family",family));
				prop = pset.Properties.Find("name");
				if(prop != null)
					prop.Data = name;
				else
					pset.Properties.Add(new Property("name",name));
			}

			// Second pass over the other set type in the same group, setting family and hairtone.
			di = df.Find(DatFindFileCriteria.ByTGIRCombo(0xEBCF3E27, gidi, iid, 0, TGIMethodFlags.TypeID | TGIMethodFlags.GroupID));
			foreach(DatIndexEntry ie in di)
			{
				DatSubFile df2 = df.Files[ie.SubFileID];
				df2.Load();
				BasePSET pset = (BasePSET)df2.FileObject;
				Property prop = pset.Properties.Find("name");
				// A set whose own name ends in "grey" takes the gray proxy. The other sets in this
				// loop keep the bucket.
				string tone = bucket;
				if(prop != null && ((string)prop.Data).EndsWith("grey"))
					tone = "00000005-0000-0000-0000-000000000000";
				// Tones equal to the gray GUID get bit 0 of flags set; for example, 0x04 becomes
				// 0x05, while 0x05 stays 0x05. When the bucket itself is gray, every set in this
				// loop is flagged.
				if(tone == "00000005-0000-0000-0000-000000000000")
				{
					prop = pset.Properties.Find("flags");
					if(prop != null)
					{
						uint flags = (uint)prop.Data;
						if((flags & 0x01) == 0)
							flags |= 0x01;
						prop.Data = flags;
					}
				}
				prop = pset.Properties.Find("family");
				if(prop != null)
					prop.Data = family;
				else
					pset.Properties.Add(new Property("family",family));
				prop = pset.Properties.Find("hairtone");
				if(prop != null)
					prop.Data = tone;
				else
					pset.Properties.Add(new Property("hairtone",tone));
			}
			// The package is saved once, after both passes.
			df.Save();
		}

		/// <summary>
		/// Opens the tutorial address through Help.ShowHelp, with this form as parent.
		/// </summary>
		private void linkTutorial_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			Help.ShowHelp(this,"http://www.tooltutorials.example/tutorials/hairtoner.aspx");
		}
	}
}
