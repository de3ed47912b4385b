/*
 * Shows one FCNS subfile's header and entry list in a Windows Forms control, and writes edits
 * straight back into the loaded FCNS object. The host sets CurrentDBPF before SelectedFile,
 * because the SelectedFile setter looks the subfile up in m_curDBPF; the setter then loads the
 * subfile, checks its type and calls PopulateViewer. Selecting a list row sets curEntry and fills
 * the three data boxes, and their TextChanged handlers write Value, Text or Comment into that
 * entry, mirror it in the row and set IsDirty. The flags flagInitialize and flagChangeList stop
 * those handlers from writing while the code itself fills boxes. Revert rebuilds the object from
 * its raw bytes and refills the view.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using RalroNo;
using RalroNo.DBPF;
using RalroNo.DBPF.IO;
using RalroNo.Types.TS2;

namespace RalroNo.Plugins.TS2
{
	/// <summary>
	/// Viewer and editor for one FCNS resource. The list rows and fcns.Entries share indices, and
	/// every edit handler relies on curEntry pointing at the same position in both.
	/// </summary>
	public class FCNSViewer : RalroNoControl, IRalroNoPlugin, IRalroNoViewer
	{
		#region Member Variables

		private System.Windows.Forms.Button btnRevert;
		private System.Windows.Forms.TextBox txtFilename;
		private System.Windows.Forms.Label lblName;
		private System.Windows.Forms.TextBox txtTypeHandler;
		private System.Windows.Forms.Label lblTypeHandler;
		private System.Windows.Forms.TextBox txtClassHandler;
		private System.Windows.Forms.Label lblClassHandler;
		private System.Windows.Forms.TextBox txtSubclass;
		private System.Windows.Forms.Label lblSubclass;
		private System.Windows.Forms.GroupBox grpEntries;
		private System.Windows.Forms.ListView lvEntries;
		private System.Windows.Forms.ColumnHeader colHeadText;
		private System.Windows.Forms.ColumnHeader colHeadValue;
		private System.Windows.Forms.ColumnHeader colHeadComment;
		private System.Windows.Forms.Button btnRemove;
		private System.Windows.Forms.Button btnAdd;
		private System.Windows.Forms.GroupBox grpData;
		private System.Windows.Forms.TextBox txtComment;
		private System.Windows.Forms.TextBox txtText;
		private System.Windows.Forms.Label lblComment;
		private System.Windows.Forms.Label lblText;
		private System.Windows.Forms.Label lblValue;
		private System.Windows.Forms.TextBox txtValue;
		
		private string m_basePath;
		/// <summary>
		/// Read in the SelectedFile setter, so it must be set before a file is selected.
		/// </summary>
		private DatFile m_curDBPF;
		private DatNamespace m_curNSpace;
		private DatNamespaceCollection m_allNSpaces;

		/// <summary>
		/// m_file is the subfile on show; fcns is its FileObject cast to FCNS, taken again on each
		/// PopulateViewer call.
		/// </summary>
		private DatSubFile m_file;
		private FCNS fcns;

		/// <summary>
		/// Position shared by fcns.Entries and the lvEntries rows; only
		/// lvEntries_SelectedIndexChanged assigns it.
		/// </summary>
		private int curEntry;
		/// <summary>
		/// True while PopulateViewer fills controls, so no TextChanged handler touches the model.
		/// </summary>
		private bool flagInitialize = false;
		/// <summary>
		/// True while a selected row's data is copied into the edit boxes.
		/// </summary>
		private bool flagChangeList = false;

		private System.ComponentModel.Container components = null;

		#endregion
		#region Constructor / Destructor

		public FCNSViewer()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if (disposing && components != null) components.Dispose();
			base.Dispose(disposing);
		}

		#endregion
		#region Windows Form Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.btnRevert = new System.Windows.Forms.Button();
			this.txtFilename = new System.Windows.Forms.TextBox();
			this.lblName = new System.Windows.Forms.Label();
			this.txtTypeHandler = new System.Windows.Forms.TextBox();
			this.lblTypeHandler = new System.Windows.Forms.Label();
			this.txtClassHandler = new System.Windows.Forms.TextBox();
			this.lblClassHandler = new System.Windows.Forms.Label();
			this.txtSubclass = new System.Windows.Forms.TextBox();
			this.lblSubclass = new System.Windows.Forms.Label();
			this.grpData = new System.Windows.Forms.GroupBox();
			this.txtValue = new System.Windows.Forms.TextBox();
			this.txtComment = new System.Windows.Forms.TextBox();
			this.txtText = new System.Windows.Forms.TextBox();
			this.lblComment = new System.Windows.Forms.Label();
			this.lblText = new System.Windows.Forms.Label();
			this.lblValue = new System.Windows.Forms.Label();
			this.grpEntries = new System.Windows.Forms.GroupBox();
			this.btnRemove = new System.Windows.Forms.Button();
			this.btnAdd = new System.Windows.Forms.Button();
			this.lvEntries = new System.Windows.Forms.ListView();
			this.colHeadText = new System.Windows.Forms.ColumnHeader();
			this.colHeadValue = new System.Windows.Forms.ColumnHeader();
			this.colHeadComment = new System.Windows.Forms.ColumnHeader();
			this.grpData.SuspendLayout();
			this.grpEntries.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnRevert
			// 
			this.btnRevert.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.btnRevert.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnRevert.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnRevert.Location = new System.Drawing.Point(664, 8);
			this.btnRevert.Name = "btnRevert";
			this.btnRevert.TabIndex = 9;
			this.btnRevert.Text = "Revert";
			this.btnRevert.Click += new System.EventHandler(this.btnRevert_Click);
			// 
			// txtFilename
			// 
			this.txtFilename.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.txtFilename.Location = new System.Drawing.Point(80, 8);
			this.txtFilename.Name = "txtFilename";
			this.txtFilename.Size = new System.Drawing.Size(560, 20);
			this.txtFilename.TabIndex = 2;
			this.txtFilename.Text = "";
			this.txtFilename.TextChanged += new System.EventHandler(this.txtFilename_TextChanged);
			// 
			// lblName
			// 
			this.lblName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblName.Location = new System.Drawing.Point(8, 8);
			this.lblName.Name = "lblName";
			this.lblName.Size = new System.Drawing.Size(56, 24);
			this.lblName.TabIndex = 1;
			this.lblName.Text = "Filename";
			this.lblName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtTypeHandler
			// 
			this.txtTypeHandler.Enabled = false;
			this.txtTypeHandler.Location = new System.Drawing.Point(80, 40);
			this.txtTypeHandler.Name = "txtTypeHandler";
			this.txtTypeHandler.Size = new System.Drawing.Size(56, 20);
			this.txtTypeHandler.TabIndex = 4;
			this.txtTypeHandler.Text = "";
			// 
			// lblTypeHandler
			// 
			this.lblTypeHandler.Location = new System.Drawing.Point(8, 40);
			this.lblTypeHandler.Name = "lblTypeHandler";
			this.lblTypeHandler.Size = new System.Drawing.Size(72, 24);
			this.lblTypeHandler.TabIndex = 3;
			this.lblTypeHandler.Text = "TypeHandler";
			this.lblTypeHandler.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtClassHandler
			// 
			this.txtClassHandler.Enabled = false;
			this.txtClassHandler.Location = new System.Drawing.Point(224, 40);
			this.txtClassHandler.Name = "txtClassHandler";
			this.txtClassHandler.Size = new System.Drawing.Size(56, 20);
			this.txtClassHandler.TabIndex = 6;
			this.txtClassHandler.Text = "";
			// 
			// lblClassHandler
			// 
			this.lblClassHandler.Location = new System.Drawing.Point(152, 40);
			this.lblClassHandler.Name = "lblClassHandler";
			this.lblClassHandler.Size = new System.Drawing.Size(72, 23);
			this.lblClassHandler.TabIndex = 5;
			this.lblClassHandler.Text = "ClassHandler";
			this.lblClassHandler.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtSubclass
			// 
			this.txtSubclass.Enabled = false;
			this.txtSubclass.Location = new System.Drawing.Point(352, 40);
			this.txtSubclass.Name = "txtSubclass";
			this.txtSubclass.Size = new System.Drawing.Size(56, 20);
			this.txtSubclass.TabIndex = 8;
			this.txtSubclass.Text = "";
			// 
			// lblSubclass
			// 
			this.lblSubclass.Location = new System.Drawing.Point(296, 40);
			this.lblSubclass.Name = "lblSubclass";
			this.lblSubclass.Size = new System.Drawing.Size(56, 24);
			this.lblSubclass.TabIndex = 7;
			this.lblSubclass.Text = "Subclass";
			this.lblSubclass.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// grpData
			// 
			this.grpData.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.grpData.Controls.Add(this.txtValue);
			this.grpData.Controls.Add(this.txtComment);
			this.grpData.Controls.Add(this.txtText);
			this.grpData.Controls.Add(this.lblComment);
			this.grpData.Controls.Add(this.lblText);
			this.grpData.Controls.Add(this.lblValue);
			this.grpData.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.grpData.Location = new System.Drawing.Point(8, 192);
			this.grpData.Name = "grpData";
			this.grpData.Size = new System.Drawing.Size(728, 96);
			this.grpData.TabIndex = 14;
			this.grpData.TabStop = false;
			this.grpData.Text = "Data";
			// 
			// txtValue
			// 
			this.txtValue.Location = new System.Drawing.Point(48, 16);
			this.txtValue.Name = "txtValue";
			this.txtValue.TabIndex = 16;
			this.txtValue.Text = "";
			this.txtValue.TextChanged += new System.EventHandler(this.txtValue_TextChanged);
			// 
			// txtComment
			// 
			this.txtComment.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.txtComment.Location = new System.Drawing.Point(240, 56);
			this.txtComment.Multiline = true;
			this.txtComment.Name = "txtComment";
			this.txtComment.Size = new System.Drawing.Size(480, 32);
			this.txtComment.TabIndex = 20;
			this.txtComment.Text = "";
			this.txtComment.TextChanged += new System.EventHandler(this.txtComment_TextChanged);
			// 
			// txtText
			// 
			this.txtText.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.txtText.Location = new System.Drawing.Point(240, 16);
			this.txtText.Multiline = true;
			this.txtText.Name = "txtText";
			this.txtText.Size = new System.Drawing.Size(480, 32);
			this.txtText.TabIndex = 18;
			this.txtText.Text = "";
			this.txtText.TextChanged += new System.EventHandler(this.txtText_TextChanged);
			// 
			// lblComment
			// 
			this.lblComment.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.lblComment.Location = new System.Drawing.Point(176, 64);
			this.lblComment.Name = "lblComment";
			this.lblComment.Size = new System.Drawing.Size(56, 24);
			this.lblComment.TabIndex = 19;
			this.lblComment.Text = "Comment";
			this.lblComment.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblText
			// 
			this.lblText.Location = new System.Drawing.Point(176, 16);
			this.lblText.Name = "lblText";
			this.lblText.Size = new System.Drawing.Size(56, 24);
			this.lblText.TabIndex = 17;
			this.lblText.Text = "Text";
			this.lblText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblValue
			// 
			this.lblValue.Location = new System.Drawing.Point(8, 16);
			this.lblValue.Name = "lblValue";
			this.lblValue.Size = new System.Drawing.Size(40, 24);
			this.lblValue.TabIndex = 15;
			this.lblValue.Text = "Value";
			this.lblValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// grpEntries
			// 
			this.grpEntries.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right;
			this.grpEntries.Controls.Add(this.btnRemove);
			this.grpEntries.Controls.Add(this.btnAdd);
			this.grpEntries.Controls.Add(this.lvEntries);
			this.grpEntries.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.grpEntries.Location = new System.Drawing.Point(8, 80);
			this.grpEntries.Name = "grpEntries";
			this.grpEntries.Size = new System.Drawing.Size(728, 104);
			this.grpEntries.TabIndex = 10;
			this.grpEntries.TabStop = false;
			this.grpEntries.Text = "Entries";
			// 
			// btnRemove
			// 
			this.btnRemove.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.btnRemove.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnRemove.Location = new System.Drawing.Point(656, 48);
			this.btnRemove.Name = "btnRemove";
			this.btnRemove.Size = new System.Drawing.Size(64, 23);
			this.btnRemove.TabIndex = 13;
			this.btnRemove.Text = "Remove";
			this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
			// 
			// btnAdd
			// 
			this.btnAdd.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.btnAdd.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnAdd.Location = new System.Drawing.Point(656, 16);
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.Size = new System.Drawing.Size(64, 23);
			this.btnAdd.TabIndex = 12;
			this.btnAdd.Text = "Add";
			this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
			// 
			// lvEntries
			// 
			this.lvEntries.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.lvEntries.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						this.colHeadText,
																						this.colHeadValue,
																						this.colHeadComment});
			this.lvEntries.FullRowSelect = true;
			this.lvEntries.GridLines = true;
			this.lvEntries.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.lvEntries.Location = new System.Drawing.Point(8, 16);
			this.lvEntries.MultiSelect = false;
			this.lvEntries.Name = "lvEntries";
			this.lvEntries.Size = new System.Drawing.Size(640, 80);
			this.lvEntries.TabIndex = 11;
			this.lvEntries.View = System.Windows.Forms.View.Details;
			this.lvEntries.SelectedIndexChanged += new System.EventHandler(this.lvEntries_SelectedIndexChanged);
			// 
			// colHeadText
			// 
			this.colHeadText.Text = "Text";
			this.colHeadText.Width = 260;
			// 
			// colHeadValue
			// 
			this.colHeadValue.Text = "Value";
			this.colHeadValue.Width = 109;
			// 
			// colHeadComment
			// 
			this.colHeadComment.Text = "Comment";
			this.colHeadComment.Width = 251;
			// 
			// FCNSViewer
			// 
			this.Controls.Add(this.grpData);
			this.Controls.Add(this.lblName);
			this.Controls.Add(this.txtFilename);
			this.Controls.Add(this.btnRevert);
			this.Controls.Add(this.txtTypeHandler);
			this.Controls.Add(this.lblTypeHandler);
			this.Controls.Add(this.txtClassHandler);
			this.Controls.Add(this.lblClassHandler);
			this.Controls.Add(this.txtSubclass);
			this.Controls.Add(this.lblSubclass);
			this.Controls.Add(this.grpEntries);
			this.Name = "FCNSViewer";
			this.Size = new System.Drawing.Size(744, 296);
			this.grpData.ResumeLayout(false);
			this.grpEntries.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		#region IRalroNoPlugin interface methods

		public DatNamespace LocaleDBPF
		{
			// The locale namespace is accepted but not used by this viewer.
			set { }
		}

		public DatFile CurrentDBPF
		{
			set { m_curDBPF = value; }
		}

		public string PluginDescription
		{
			get { return "Provides a simple viewer and editor for the TS2 FCNS filetype."; }
		}

		public DatNamespaceCollection AllNamespaces
		{
			set { m_allNSpaces = value; }
		}

		public DatNamespace CurrentNamespace
		{
			set { m_curNSpace = value; }
		}

		public Icon PluginIcon
		{
			get { return null; }
		}

		public RalroNoPluginType PluginType
		{
			get { return RalroNoPluginType.Viewer; }
		}

		public string PluginName
		{
			get { return "FCNS Viewer"; }
		}

		public string BasePath
		{
			get { return m_basePath; }
			set { m_basePath = value; }
		}

		public TGIMappingSet TGIMap
		{
			get 
			{
				TGIMapping sfMapping = new TGIMapping(); 
				// Start and end are equal, so this viewer maps to that single type id only.
				sfMapping.tidRange.start = 0x46434E53;
				sfMapping.tidRange.end = 0x46434E53;
				TGIMappingSet tgiMapping = new TGIMappingSet();
				tgiMapping.Add(sfMapping);
				return tgiMapping;
			}
		}

		public DataMapping DataMap
		{
			get { return null; }
		}

		public string GameName
		{
			get { return "TS2"; }
		}

		#endregion
		#region IRalroNoViewer interface methods

		public DatSubFile SelectedFile
		{
			set 
			{ 
				DatSubFile sf = value;
				DatIndexEntry entry = m_curDBPF.Index[sf.IndexID];
				// Loading is skipped for a subfile that is already loaded, so its current
				// FileObject is shown as it stands.
				if (!sf.IsLoaded) sf.Load();
				m_file = sf;

				// The type can only be checked after loading, because FileObject is filled by
				// Load.
				if (m_file.FileObject.GetType() != typeof(FCNS)) throw new PluginException("Invalid file type.");

				PopulateViewer();
			}
		}

		public UserControl ViewerInterface
		{
			get { return this; }
		}

		#endregion

		//	Populate viewer with selected file's data
		private void PopulateViewer()
		{
			// Suppresses the TextChanged handlers while fields are filled. Without it, clearing
			// txtText below would blank the name of entry curEntry, and setting txtFilename would
			// write it back to the model.
			flagInitialize = true;
			// Taken from m_file each time, so after Revert fcns points at the rebuilt object.
			fcns = (FCNS)m_file.FileObject;

			txtFilename.Text = fcns.Filename;
			// "X8" prints each header field as eight hex digits, so 255 shows as 000000FF.
			txtTypeHandler.Text = fcns.Header.TypeHandler.ToString("X8");
			txtClassHandler.Text = fcns.Header.ClassHandler.ToString("X8");
			txtSubclass.Text = fcns.Header.Subclass.ToString("X8");

			lvEntries.Items.Clear();
			ListViewItem li;
			foreach (FCNSEntry entry in fcns.Entries)
			{
				li = new ListViewItem();
				li.Text = entry.Name;
				// "F" uses the current culture's fixed-point form, two decimals under en-US, so
				// 0.5 shows as 0.50.
				li.SubItems.Add(entry.Value.ToString("F"));
				li.SubItems.Add(entry.Description);

				lvEntries.Items.Add(li);
			}

			// The rebuilt list has no selection, so the data boxes are emptied to match it.
			txtText.Text = "";
			txtValue.Text = "";
			txtComment.Text = "";
			flagInitialize = false;
		}

		private void txtFilename_TextChanged(object sender, EventArgs e)
		{
			if (!flagInitialize) fcns.Filename = txtFilename.Text;
		}

		private void lvEntries_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Deselecting also raises this event; with nothing selected, curEntry and the boxes
			// keep their last values.
			if (lvEntries.SelectedIndices.Count > 0)
			{
				// Stops the edit handlers writing back while the boxes are loaded. Otherwise the
				// "F" text would be re-parsed and stored, cutting 1.23456 to 1.23.
				flagChangeList = true;
				curEntry = lvEntries.SelectedIndices[0];
				txtValue.Text = fcns.Entries[curEntry].Value.ToString("F");
				txtText.Text = fcns.Entries[curEntry].Name;
				txtComment.Text = fcns.Entries[curEntry].Description;
				flagChangeList = false;
			}
		}

		private void btnAdd_Click(object sender, EventArgs e)
		{
			// The new entry's name, value and description are whatever FCNSEntry's constructor
			// sets, shown the same way as loaded rows.
			FCNSEntry entry = new FCNSEntry();
			fcns.Entries.Add(entry);

			ListViewItem li = new ListViewItem();
			li.Text = entry.Name;
			li.SubItems.Add(entry.Value.ToString("F"));
			li.SubItems.Add(entry.Description);

			lvEntries.Items.Add(li);
			// Selecting the new row raises SelectedIndexChanged, which moves curEntry to the added
			// entry so later edits go to it.
			lvEntries.Items[lvEntries.Items.Count-1].Selected = true;
		}

		private void btnRemove_Click(object sender, EventArgs e)
		{
			// curEntry equals the selected row here, because SelectedIndexChanged set it when that
			// row was picked.
			if (lvEntries.SelectedIndices.Count > 0)
			{
				// Removes the same index from the model and the list so the two stay aligned.
				fcns.Entries.RemoveAt(curEntry);
				fcns.IsDirty = true;
				// With the row gone, the edit handlers' SelectedIndices check fails until another
				// row is picked.
				lvEntries.Items.RemoveAt(curEntry);
			}
		}

		private void txtValue_TextChanged(object sender, EventArgs e)
		{
			// float.TryParse follows the current culture, so the decimal separator the user types
			// must match it.
			float value;
			// Text that does not parse, such as a lone "-" while a negative number is typed,
			// leaves the stored value unchanged.
			if (!flagInitialize && !flagChangeList && lvEntries.SelectedIndices.Count > 0 && txtValue.Text != "-" && float.TryParse(txtValue.Text, out value))
			{
				fcns.Entries[curEntry].Value = value;
				fcns.IsDirty = true;
				// The list shows the value in "F" form, so 2 appears as "2.00".
				lvEntries.Items[curEntry].SubItems[1].Text = fcns.Entries[curEntry].Value.ToString("F");
			}
		}

		/// <summary>
		/// Name text is stored as typed, empty text included, and mirrored in the row's first
		/// column.
		/// </summary>
		private void txtText_TextChanged(object sender, EventArgs e)
		{
			if (!flagInitialize && !flagChangeList && lvEntries.SelectedIndices.Count > 0)
			{
				fcns.Entries[curEntry].Name = txtText.Text;
				fcns.IsDirty = true;
				lvEntries.Items[curEntry].Text = fcns.Entries[curEntry].Name;
			}
		}

		/// <summary>
		/// SubItems[2] is the Comment column, in the order PopulateViewer and btnAdd_Click build
		/// each row.
		/// </summary>
		private void txtComment_TextChanged(object sender, EventArgs e)
		{
			if (!flagInitialize && !flagChangeList && lvEntries.SelectedIndices.Count > 0)
			{
				fcns.Entries[curEntry].Description = txtComment.Text;
				fcns.IsDirty = true;
				lvEntries.Items[curEntry].SubItems[2].Text = fcns.Entries[curEntry].Description;
			}
		}

		private void btnRevert_Click(object sender, EventArgs e)
		{
			// Button2 makes Cancel the default, so pressing Enter does not discard edits.
			DialogResult d = MessageBox.Show(this, 
				"File will revert to the last saved instance and all changes will be lost. Continue?", 
				"Revert to last save", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2);
			if (d == DialogResult.OK)
			{
				// Builds a new object from the last saved raw bytes rather than undoing edits one
				// by one. Replacing FileObject lets the host see the reverted data, and
				// PopulateViewer then rereads fcns from it.
				FCNS rolledback = new FCNS();
				rolledback.Load(fcns.RawData);
				m_file.FileObject = rolledback;
				PopulateViewer();
			}
		}
	}
}
