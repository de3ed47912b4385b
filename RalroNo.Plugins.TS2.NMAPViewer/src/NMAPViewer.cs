/*
 * Shows the entries of an NMAP object as GroupID, InstanceID and Name rows, and lets the user
 * edit, add, remove or revert them. The host sets CurrentDBPF before SelectedFile, which loads the
 * subfile, rejects anything that is not an NMAP and calls PopulateViewer to fill the list.
 * Selecting a row copies that entry into the three text boxes, and edits there write straight back
 * to the entry, mark the NMAP dirty and refresh the row. Row index and entry index stay aligned,
 * and two flags stop the handlers from writing back while the code itself is changing the
 * controls.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

using RalroNo.DBPF.IO;
using RalroNo.Plugins;
using RalroNo.Types.TS2;

namespace RalroNo.Plugins.TS2
{
	/// <summary>
	/// Viewer and editor for NMAP name map files.
	/// </summary>
	public class NMAPViewer : RalroNo.Plugins.RalroNoControl, RalroNo.Plugins.IRalroNoPlugin, RalroNo.Plugins.IRalroNoViewer
	{
		#region Private members

		private System.Windows.Forms.GroupBox grpMaps;
		private System.Windows.Forms.Button btnRemove;
		private System.Windows.Forms.Button btnAdd;

		private System.Windows.Forms.ColumnHeader colHeadGID;
		private System.Windows.Forms.ColumnHeader colHeadIID;
		private System.Windows.Forms.ColumnHeader colHeadName;

		private System.Windows.Forms.GroupBox grpData;
		private System.Windows.Forms.ListView lvMaps;

		private System.Windows.Forms.TextBox txtName;
		private System.Windows.Forms.Label lblName;
		private System.Windows.Forms.TextBox txtGID;
		private System.Windows.Forms.Label lblGID;
		private System.Windows.Forms.TextBox txtIID;
		private System.Windows.Forms.Label lblIID;
		private Button btnRevert;

		/// <summary>
		/// Only stored and returned through BasePath; nothing else in this class reads it.
		/// </summary>
		string m_basePath = null;
		/// <summary>
		/// Read by SelectedFile to index the subfile, so it must be assigned before a file is
		/// selected.
		/// </summary>
		DatFile m_curDBPF;
		DatNamespace m_curNSpace;
		DatNamespaceCollection m_allNSpaces;
		DatSubFile m_file;

		/// <summary>
		/// Same instance as m_file.FileObject; every edit is applied to it directly.
		/// </summary>
		NMAP nmap;
		/// <summary>
		/// Index into both nmap.Entries and lvMaps.Items, which stay in step because rows are
		/// built, added and removed in the same order as entries.
		/// </summary>
		int curEntry;

		/// <summary>
		/// True while PopulateViewer rebuilds the list, so selection and text events raised by that
		/// rebuild are ignored.
		/// </summary>
		bool flagInitialize = false;
		/// <summary>
		/// True while a newly selected entry is copied into the text boxes, so the TextChanged
		/// handlers do not write those values back as edits.
		/// </summary>
		bool flagChangeList = false;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		#endregion

		#region Constructor and Disposal

		/// <summary>
		/// Initializes this plugin. Can't do anything here.
		/// </summary>
		public NMAPViewer()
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

		#endregion

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.grpMaps = new System.Windows.Forms.GroupBox();
			this.btnRemove = new System.Windows.Forms.Button();
			this.btnAdd = new System.Windows.Forms.Button();
			this.lvMaps = new System.Windows.Forms.ListView();
			this.colHeadGID = new System.Windows.Forms.ColumnHeader();
			this.colHeadIID = new System.Windows.Forms.ColumnHeader();
			this.colHeadName = new System.Windows.Forms.ColumnHeader();
			this.grpData = new System.Windows.Forms.GroupBox();
			this.txtIID = new System.Windows.Forms.TextBox();
			this.lblIID = new System.Windows.Forms.Label();
			this.txtName = new System.Windows.Forms.TextBox();
			this.lblName = new System.Windows.Forms.Label();
			this.txtGID = new System.Windows.Forms.TextBox();
			this.lblGID = new System.Windows.Forms.Label();
			this.btnRevert = new System.Windows.Forms.Button();
			this.grpMaps.SuspendLayout();
			this.grpData.SuspendLayout();
			this.SuspendLayout();
			// 
			// grpMaps
			// 
			this.grpMaps.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.grpMaps.Controls.Add(this.btnRemove);
			this.grpMaps.Controls.Add(this.btnAdd);
			this.grpMaps.Controls.Add(this.lvMaps);
			this.grpMaps.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.grpMaps.Location = new System.Drawing.Point(8, 8);
			this.grpMaps.Name = "grpMaps";
			this.grpMaps.Size = new System.Drawing.Size(616, 264);
			this.grpMaps.TabIndex = 0;
			this.grpMaps.TabStop = false;
			this.grpMaps.Text = "Name Maps";
			// 
			// btnRemove
			// 
			this.btnRemove.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnRemove.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnRemove.Location = new System.Drawing.Point(544, 48);
			this.btnRemove.Name = "btnRemove";
			this.btnRemove.Size = new System.Drawing.Size(64, 23);
			this.btnRemove.TabIndex = 3;
			this.btnRemove.Text = "Remove";
			this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
			// 
			// btnAdd
			// 
			this.btnAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnAdd.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnAdd.Location = new System.Drawing.Point(544, 16);
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.Size = new System.Drawing.Size(64, 23);
			this.btnAdd.TabIndex = 2;
			this.btnAdd.Text = "Add";
			this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
			// 
			// lvMaps
			// 
			this.lvMaps.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.lvMaps.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																					 this.colHeadGID,
																					 this.colHeadIID,
																					 this.colHeadName});
			this.lvMaps.FullRowSelect = true;
			this.lvMaps.GridLines = true;
			this.lvMaps.HideSelection = false;
			this.lvMaps.Location = new System.Drawing.Point(3, 16);
			this.lvMaps.MultiSelect = false;
			this.lvMaps.Name = "lvMaps";
			this.lvMaps.Size = new System.Drawing.Size(533, 240);
			this.lvMaps.TabIndex = 1;
			this.lvMaps.View = System.Windows.Forms.View.Details;
			this.lvMaps.SelectedIndexChanged += new System.EventHandler(this.lvMaps_SelectedIndexChanged);
			// 
			// colHeadGID
			// 
			this.colHeadGID.Text = "GroupID";
			this.colHeadGID.Width = 90;
			// 
			// colHeadIID
			// 
			this.colHeadIID.Text = "InstanceID";
			this.colHeadIID.Width = 90;
			// 
			// colHeadName
			// 
			this.colHeadName.Text = "Name";
			this.colHeadName.Width = 325;
			// 
			// grpData
			// 
			this.grpData.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.grpData.Controls.Add(this.txtIID);
			this.grpData.Controls.Add(this.lblIID);
			this.grpData.Controls.Add(this.txtName);
			this.grpData.Controls.Add(this.lblName);
			this.grpData.Controls.Add(this.txtGID);
			this.grpData.Controls.Add(this.lblGID);
			this.grpData.Enabled = false;
			this.grpData.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.grpData.Location = new System.Drawing.Point(8, 280);
			this.grpData.Name = "grpData";
			this.grpData.Size = new System.Drawing.Size(776, 48);
			this.grpData.TabIndex = 4;
			this.grpData.TabStop = false;
			this.grpData.Text = "Data";
			// 
			// txtIID
			// 
			this.txtIID.Location = new System.Drawing.Point(240, 16);
			this.txtIID.Name = "txtIID";
			this.txtIID.Size = new System.Drawing.Size(88, 20);
			this.txtIID.TabIndex = 8;
			this.txtIID.Text = "";
			this.txtIID.TextChanged += new System.EventHandler(this.txtIID_TextChanged);
			// 
			// lblIID
			// 
			this.lblIID.Location = new System.Drawing.Point(176, 16);
			this.lblIID.Name = "lblIID";
			this.lblIID.Size = new System.Drawing.Size(64, 24);
			this.lblIID.TabIndex = 7;
			this.lblIID.Text = "Instance ID";
			this.lblIID.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtName
			// 
			this.txtName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.txtName.Location = new System.Drawing.Point(392, 16);
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(376, 20);
			this.txtName.TabIndex = 10;
			this.txtName.Text = "";
			this.txtName.TextChanged += new System.EventHandler(this.txtName_TextChanged);
			// 
			// lblName
			// 
			this.lblName.Location = new System.Drawing.Point(352, 16);
			this.lblName.Name = "lblName";
			this.lblName.Size = new System.Drawing.Size(40, 24);
			this.lblName.TabIndex = 9;
			this.lblName.Text = "Name";
			this.lblName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtGID
			// 
			this.txtGID.Location = new System.Drawing.Point(64, 16);
			this.txtGID.Name = "txtGID";
			this.txtGID.Size = new System.Drawing.Size(88, 20);
			this.txtGID.TabIndex = 6;
			this.txtGID.Text = "";
			this.txtGID.TextChanged += new System.EventHandler(this.txtGID_TextChanged);
			// 
			// lblGID
			// 
			this.lblGID.Location = new System.Drawing.Point(8, 16);
			this.lblGID.Name = "lblGID";
			this.lblGID.Size = new System.Drawing.Size(56, 24);
			this.lblGID.TabIndex = 5;
			this.lblGID.Text = "Group ID";
			this.lblGID.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// btnRevert
			// 
			this.btnRevert.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnRevert.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnRevert.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnRevert.Location = new System.Drawing.Point(712, 8);
			this.btnRevert.Name = "btnRevert";
			this.btnRevert.TabIndex = 11;
			this.btnRevert.Text = "Revert";
			this.btnRevert.Click += new System.EventHandler(this.btnRevert_Click);
			// 
			// NMAPViewer
			// 
			this.Controls.Add(this.btnRevert);
			this.Controls.Add(this.grpData);
			this.Controls.Add(this.grpMaps);
			this.Name = "NMAPViewer";
			this.Size = new System.Drawing.Size(792, 336);
			this.grpMaps.ResumeLayout(false);
			this.grpData.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region Properties

		/// <summary>
		/// Currently loaded namespace (locale).
		/// </summary>
		public DatNamespace LocaleDBPF 
		{ 
			// The value is discarded.
			set
			{
				// Not Used
			}
		}

		/// <summary>
		/// The currently loaded DBPF file.
		/// </summary>
		public DatFile CurrentDBPF { set { m_curDBPF = value; } }

		/// <summary>
		/// The description of this plugin.
		/// </summary>
		public string PluginDescription
		{
			get { return "Provides a simple viewer and editor for the TS2 NMAP filetype."; }
		}

		/// <summary>
		/// Stored but not read anywhere in this class.
		/// </summary>
		public DatNamespaceCollection AllNamespaces { set { m_allNSpaces = value; } }

		/// <summary>
		/// Currently loaded namespace.
		/// </summary>
		public DatNamespace CurrentNamespace { set { m_curNSpace = value; } }

		/// <summary>
		/// The icon to represent this plugin.
		/// </summary>
		public Icon PluginIcon 
		{
			get { return null; }
		}

		/// <summary>
		/// The type of plugin this is. This is an IRalroNoPlugin.
		/// </summary>
		public RalroNoPluginType PluginType 
		{
			get { return RalroNoPluginType.Viewer; }
		}

		/// <summary>
		/// The name of this plugin.
		/// </summary>
		public string PluginName
		{
			get { return "NMAP Viewer"; }
		}

		/// <summary>
		/// The base path where plugins are located.
		/// </summary>
		public string BasePath
		{
			get { return m_basePath; }
			set { m_basePath = value; }
		}

		/// <summary>
		/// TGI filter to find all NMAP files (the only filetype this plugin deals with)
		/// </summary>
		public TGIMappingSet TGIMap
		{
			get 
			{
				TGIMapping map = new TGIMapping();
				// Start and end are equal, so the filter matches exactly one type ID.
				map.tidRange.start = 1315791184;
				map.tidRange.end   = 1315791184;

				TGIMappingSet set = new TGIMappingSet();
				set.Add(map);

				return set;
			}
		}

		public DataMapping DataMap
		{
			get { return null; }
		}

		/// <summary>
		/// The game this plugin works on.
		/// </summary>
		public string GameName { get { return "TS2"; } }

		/// <summary>
		/// The currently selected index.
		/// </summary>
		public DatSubFile SelectedFile
		{
			set
			{
				// Save reference to the DatSubFile we have been provided
				DatSubFile file = value;
				// Reads m_curDBPF, which needs CurrentDBPF to be set first.
				DatIndexEntry entry = m_curDBPF.Index[file.IndexID];

				// Load the object out of the DSF if it isn't already
				if(!file.IsLoaded)
					file.Load();

				m_file = file;

				// Check that what we've been passed is an NMAP. Die if not.
				if(m_file.FileObject.GetType() != typeof(NMAP))
					throw new PluginException("Invalid file type.");

				// Runs only after the type check has passed.
				PopulateViewer();
			}
		}

		/// <summary>
		/// This class; provides view for RalroNoControl.
		/// </summary>
		public System.Windows.Forms.UserControl ViewerInterface { get { return this; } }

		#endregion
		#region Private functions

		/// <summary>
		/// Row i always mirrors nmap.Entries[i]; IDs are shown as eight hex digits with a prefix,
		/// e.g. GID 6699 becomes "0x00001A2B". Clearing the items can raise SelectedIndexChanged,
		/// which flagInitialize makes the handler ignore.
		/// </summary>
		private void PopulateViewer()
		{
			flagInitialize = true;
			nmap = ((NMAP)m_file.FileObject);

			lvMaps.Items.Clear();
			ListViewItem tmpItem;
			foreach(NMAPEntry item in nmap.Entries)
			{
				tmpItem = new ListViewItem();
				tmpItem.Text = "0x" + item.GID.ToString("X8");
				tmpItem.SubItems.Add("0x" + item.IID.ToString("X8"));
				tmpItem.SubItems.Add(item.Name);

				lvMaps.Items.Add(tmpItem);
			}

			// Nothing is selected after a rebuild, so the edit boxes are emptied and disabled.
			grpData.Enabled = false;
			txtGID.Text = "";
			txtIID.Text = "";
			txtName.Text = "";

			flagInitialize = false;
		}

		#endregion

		private void lvMaps_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(!flagInitialize && lvMaps.SelectedIndices.Count > 0)
			{
				flagChangeList = true;

				curEntry = lvMaps.SelectedIndices[0];
				grpData.Enabled = true;

				// The boxes show the hex digits without the "0x" that the list uses; the edit
				// handlers accept either form.
				txtGID.Text = nmap.Entries[curEntry].GID.ToString("X8");
				txtIID.Text = nmap.Entries[curEntry].IID.ToString("X8");
				txtName.Text = nmap.Entries[curEntry].Name;

				flagChangeList = false;
			}
		}

		/// <summary>
		/// The new row is appended, matching the entry's position at the end of Entries; it shows
		/// zero IDs and an empty name.
		/// </summary>
		private void btnAdd_Click(object sender, System.EventArgs e)
		{
			NMAPEntry newEntry = new NMAPEntry();
			nmap.Entries.Add(newEntry);

			ListViewItem tmpItem = new ListViewItem();
			tmpItem.Text = "0x00000000";
			tmpItem.SubItems.Add("0x00000000");
			tmpItem.SubItems.Add("");
			lvMaps.Items.Add(tmpItem);
		}

		private void btnRemove_Click(object sender, System.EventArgs e)
		{
			if(lvMaps.SelectedIndices.Count > 0)
			{
				// curEntry is used for both collections so the list and the entries stay aligned.
				nmap.Entries.RemoveAt(curEntry);
				nmap.IsDirty = true;
				lvMaps.Items.RemoveAt(curEntry);
			}
		}

		private void txtGID_TextChanged(object sender, System.EventArgs e)
		{
			if(!flagInitialize && !flagChangeList && lvMaps.SelectedIndices.Count > 0)
			{
				// Shorter input is ignored, so partial typing never changes the entry.
				if(txtGID.Text.Length >= 8)
				{
					string tmp;
					
					// Validate
					if(txtGID.Text.Substring(0, 2) == "0x")
						tmp = txtGID.Text.Substring(2, txtGID.Text.Length - 2);
					else
						tmp = txtGID.Text;

					uint value;
					// Exactly eight hex digits are required once the prefix is stripped:
					// "0x0000ABCD" yields "0000ABCD" and stores 43981, while "0x1234567" leaves
					// seven digits and is ignored.
					if(tmp.Length == 8 && uint.TryParse(tmp, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out value))
					{
						nmap.Entries[curEntry].GID = value;
						nmap.IsDirty = true;
						// The row shows the digits as typed, so their letter case is kept.
						lvMaps.Items[curEntry].SubItems[0].Text = "0x" + tmp;
					}
				}
			} 
		}

		/// <summary>
		/// Same rules as txtGID_TextChanged, applied to the instance ID and the second column.
		/// </summary>
		private void txtIID_TextChanged(object sender, System.EventArgs e)
		{
			if(!flagInitialize && !flagChangeList && lvMaps.SelectedIndices.Count > 0)
			{
				if(txtIID.Text.Length >= 8)
				{
					string tmp;
					
					// Validate
					if(txtIID.Text.Substring(0, 2) == "0x")
						tmp = txtIID.Text.Substring(2, txtIID.Text.Length - 2);
					else
						tmp = txtIID.Text;

					uint value;
					if(tmp.Length == 8 && uint.TryParse(tmp, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out value))
					{
						nmap.Entries[curEntry].IID = value;
						nmap.IsDirty = true;
						lvMaps.Items[curEntry].SubItems[1].Text = "0x" + tmp;
					}
				}
			}
		}

		private void txtName_TextChanged(object sender, System.EventArgs e)
		{
			if(!flagInitialize && !flagChangeList && lvMaps.SelectedIndices.Count > 0)
			{
				// Any text, including an empty string, is accepted as the name.
				nmap.Entries[curEntry].Name = txtName.Text;
				nmap.IsDirty = true;
				lvMaps.Items[curEntry].SubItems[2].Text = nmap.Entries[curEntry].Name;
			}
		}

		private void btnRevert_Click(object sender, System.EventArgs e)
		{
			DialogResult result = 
				MessageBox.Show(this, "File will revert to the last saved instance " 
							  + "and all changes will be lost. Continue?",
							  "Revert to last save",
							  MessageBoxButtons.OKCancel,
							  MessageBoxIcon.Warning,
							  MessageBoxDefaultButton.Button2);

			if(result == DialogResult.OK)
			{
				// A fresh NMAP is built from the raw data and replaces the file object;
				// PopulateViewer then reloads from it, discarding the edited instance.
				NMAP newFC = new NMAP();
				newFC.Load(nmap.RawData);
				m_file.FileObject = newFC;

				PopulateViewer();
			}
		}
	}
}
