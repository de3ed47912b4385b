/*
 * Shows the constants of a TS2 BCON sub-file in an editable user control, together with the labels
 * of a companion TRCN when one exists in the same package. The host must set CurrentDBPF before
 * SelectedFile, because the SelectedFile setter reads that package's index, loads the sub-file,
 * checks its type and calls PopulateViewer. PopulateViewer fills the filename, the flag check box
 * and the list, then looks up the TRCN and fills the label column from it. The change handlers
 * edit the shared bcon and trcn objects in place, and they use curEntry and curLabel from the last
 * list selection to pick the entry to change. The flagInitialize and flagChangeList guards stop
 * values that the code itself puts into the controls from being written back.
 */
using System.Windows.Forms;

namespace RalroNo.Plugins.TS2
{
	/// <summary>
	/// Summary description for BCONViewer.
	/// </summary>
	public class BCONViewer : RalroNoControl, IRalroNoPlugin, IRalroNoViewer
	{
		private System.Windows.Forms.TextBox txtFilename;
		private System.Windows.Forms.Label lblName;
		private System.Windows.Forms.CheckBox chkFlag;
		private System.Windows.Forms.Label Label9;
		private System.Windows.Forms.Button btnRevert;
		private System.Windows.Forms.GroupBox grpConstants;
		private System.Windows.Forms.Button btnRemove;
		private System.Windows.Forms.Button btnAdd;
		private System.Windows.Forms.ListView lvConstants;
		private System.Windows.Forms.GroupBox grpData;
		private System.Windows.Forms.TextBox txtValue;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ColumnHeader colHeadNum;
		private System.Windows.Forms.ColumnHeader colHeadValue;
		private System.Windows.Forms.ColumnHeader colHeadName;
		private System.Windows.Forms.TextBox txtLabel;
		private System.Windows.Forms.Label label2;

		/// <summary>
		/// Only stored and returned through BasePath.
		/// </summary>
		private string m_basePath;
		/// <summary>
		/// This is the package used to resolve the selected sub-file's index entry and to find and
		/// fetch the companion TRCN.
		/// </summary>
		private RalroNo.DBPF.IO.DatFile m_curDBPF;
		private RalroNo.DBPF.IO.DatNamespace m_curNSpace;
		private RalroNo.DBPF.IO.DatNamespaceCollection m_allNSpaces;
		/// <summary>
		/// This is the sub-file whose FileObject holds the BCON on show. Revert replaces that
		/// object.
		/// </summary>
		private RalroNo.DBPF.IO.DatSubFile m_file;

		/// <summary>
		/// PopulateViewer takes this again from m_file each time it runs, so it always refers to
		/// the sub-file's current object.
		/// </summary>
		private RalroNo.Types.TS2.BCON bcon;
		/// <summary>
		/// Set only when PopulateViewer finds a TRCN, and read only while flagTRCN is true.
		/// </summary>
		private RalroNo.DBPF.IO.DatSubFile trcnFile;
		private RalroNo.Types.TS2.TRCN trcn;
		/// <summary>
		/// curEntry indexes bcon.Entries and the list rows. curLabel indexes trcn.Labels.
		/// </summary>
		private int curEntry;
		private int curLabel;
		/// <summary>
		/// labelList maps LabelID to label text, sorted by ID.
		/// </summary>
		private System.Collections.SortedList labelList;

		/// <summary>
		/// flagTRCN is true only when PopulateViewer found a companion TRCN, and the label fields
		/// and lists are used only then.
		/// </summary>
		private bool flagTRCN = false;
		/// <summary>
		/// True only while PopulateViewer runs. The filename, flag and label handlers skip their
		/// writes while it is set.
		/// </summary>
		private bool flagInitialize = false;
		/// <summary>
		/// True only inside lvConstants_SelectedIndexChanged, while the value and label boxes are
		/// loaded from the selected entry.
		/// </summary>
		private bool flagChangeList = false;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public BCONViewer()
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

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.btnRevert = new System.Windows.Forms.Button();
			this.chkFlag = new System.Windows.Forms.CheckBox();
			this.Label9 = new System.Windows.Forms.Label();
			this.txtFilename = new System.Windows.Forms.TextBox();
			this.lblName = new System.Windows.Forms.Label();
			this.grpData = new System.Windows.Forms.GroupBox();
			this.txtLabel = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.txtValue = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.grpConstants = new System.Windows.Forms.GroupBox();
			this.btnRemove = new System.Windows.Forms.Button();
			this.btnAdd = new System.Windows.Forms.Button();
			this.lvConstants = new System.Windows.Forms.ListView();
			this.colHeadNum = new System.Windows.Forms.ColumnHeader();
			this.colHeadValue = new System.Windows.Forms.ColumnHeader();
			this.colHeadName = new System.Windows.Forms.ColumnHeader();
			this.grpData.SuspendLayout();
			this.grpConstants.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnRevert
			// 
			this.btnRevert.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.btnRevert.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnRevert.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnRevert.Location = new System.Drawing.Point(416, 8);
			this.btnRevert.Name = "btnRevert";
			this.btnRevert.TabIndex = 5;
			this.btnRevert.Text = "Revert";
			this.btnRevert.Click += new System.EventHandler(this.btnRevert_Click);
			// 
			// chkFlag
			// 
			this.chkFlag.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.chkFlag.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkFlag.Location = new System.Drawing.Point(376, 8);
			this.chkFlag.Name = "chkFlag";
			this.chkFlag.Size = new System.Drawing.Size(16, 24);
			this.chkFlag.TabIndex = 4;
			this.chkFlag.CheckedChanged += new System.EventHandler(this.chkFlag_CheckedChanged);
			// 
			// Label9
			// 
			this.Label9.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.Label9.Location = new System.Drawing.Point(344, 8);
			this.Label9.Name = "Label9";
			this.Label9.Size = new System.Drawing.Size(32, 24);
			this.Label9.TabIndex = 3;
			this.Label9.Text = "Flag";
			this.Label9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtFilename
			// 
			this.txtFilename.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.txtFilename.Location = new System.Drawing.Point(64, 8);
			this.txtFilename.Name = "txtFilename";
			this.txtFilename.Size = new System.Drawing.Size(264, 20);
			this.txtFilename.TabIndex = 2;
			this.txtFilename.Text = "";
			this.txtFilename.TextChanged += new System.EventHandler(this.txtFilename_TextChanged);
			// 
			// lblName
			// 
			this.lblName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblName.Location = new System.Drawing.Point(8, 8);
			this.lblName.Name = "lblName";
			this.lblName.Size = new System.Drawing.Size(56, 24);
			this.lblName.TabIndex = 1;
			this.lblName.Text = "Filename";
			this.lblName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// grpData
			// 
			this.grpData.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.grpData.Controls.Add(this.txtLabel);
			this.grpData.Controls.Add(this.label2);
			this.grpData.Controls.Add(this.txtValue);
			this.grpData.Controls.Add(this.label1);
			this.grpData.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.grpData.Location = new System.Drawing.Point(8, 216);
			this.grpData.Name = "grpData";
			this.grpData.Size = new System.Drawing.Size(488, 48);
			this.grpData.TabIndex = 10;
			this.grpData.TabStop = false;
			this.grpData.Text = "Data";
			// 
			// txtLabel
			// 
			this.txtLabel.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.txtLabel.Location = new System.Drawing.Point(224, 16);
			this.txtLabel.Name = "txtLabel";
			this.txtLabel.Size = new System.Drawing.Size(256, 20);
			this.txtLabel.TabIndex = 14;
			this.txtLabel.Text = "";
			this.txtLabel.TextChanged += new System.EventHandler(this.txtLabel_TextChanged);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(176, 16);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(40, 24);
			this.label2.TabIndex = 13;
			this.label2.Text = "Label";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtValue
			// 
			this.txtValue.Location = new System.Drawing.Point(96, 16);
			this.txtValue.Name = "txtValue";
			this.txtValue.Size = new System.Drawing.Size(64, 20);
			this.txtValue.TabIndex = 12;
			this.txtValue.Text = "";
			this.txtValue.TextChanged += new System.EventHandler(this.txtValue_TextChanged);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(88, 24);
			this.label1.TabIndex = 11;
			this.label1.Text = "Constant Value";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// grpConstants
			// 
			this.grpConstants.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.grpConstants.Controls.Add(this.btnRemove);
			this.grpConstants.Controls.Add(this.btnAdd);
			this.grpConstants.Controls.Add(this.lvConstants);
			this.grpConstants.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.grpConstants.Location = new System.Drawing.Point(8, 56);
			this.grpConstants.Name = "grpConstants";
			this.grpConstants.Size = new System.Drawing.Size(488, 152);
			this.grpConstants.TabIndex = 6;
			this.grpConstants.TabStop = false;
			this.grpConstants.Text = "Constants";
			// 
			// btnRemove
			// 
			this.btnRemove.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.btnRemove.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnRemove.Location = new System.Drawing.Point(416, 48);
			this.btnRemove.Name = "btnRemove";
			this.btnRemove.Size = new System.Drawing.Size(64, 23);
			this.btnRemove.TabIndex = 9;
			this.btnRemove.Text = "Remove";
			this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
			// 
			// btnAdd
			// 
			this.btnAdd.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.btnAdd.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnAdd.Location = new System.Drawing.Point(416, 16);
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.Size = new System.Drawing.Size(64, 23);
			this.btnAdd.TabIndex = 8;
			this.btnAdd.Text = "Add";
			this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
			// 
			// lvConstants
			// 
			this.lvConstants.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.lvConstants.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						  this.colHeadNum,
																						  this.colHeadValue,
																						  this.colHeadName});
			this.lvConstants.FullRowSelect = true;
			this.lvConstants.GridLines = true;
			this.lvConstants.HideSelection = false;
			this.lvConstants.Location = new System.Drawing.Point(3, 16);
			this.lvConstants.MultiSelect = false;
			this.lvConstants.Name = "lvConstants";
			this.lvConstants.Size = new System.Drawing.Size(405, 128);
			this.lvConstants.TabIndex = 7;
			this.lvConstants.View = System.Windows.Forms.View.Details;
			this.lvConstants.SelectedIndexChanged += new System.EventHandler(this.lvConstants_SelectedIndexChanged);
			// 
			// colHeadNum
			// 
			this.colHeadNum.Text = "Item#";
			this.colHeadNum.Width = 40;
			// 
			// colHeadValue
			// 
			this.colHeadValue.Text = "Value";
			this.colHeadValue.Width = 45;
			// 
			// colHeadName
			// 
			this.colHeadName.Text = "Label";
			this.colHeadName.Width = 289;
			// 
			// BCONViewer
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.txtFilename,
																		  this.lblName,
																		  this.btnRevert,
																		  this.Label9,
																		  this.chkFlag,
																		  this.grpConstants,
																		  this.grpData});
			this.Name = "BCONViewer";
			this.Size = new System.Drawing.Size(504, 272);
			this.grpData.ResumeLayout(false);
			this.grpConstants.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		public RalroNo.DBPF.IO.DatNamespace LocaleDBPF
		{
			// The assigned value is discarded.
			set{;}
		}

		public RalroNo.DBPF.IO.DatFile CurrentDBPF
		{
			// Must be set before SelectedFile, whose setter and PopulateViewer both read this
			// package's Index.
			set{m_curDBPF = value;}
		}

		public string PluginDescription
		{
			get{return "Provides a simple viewer and editor for the TS2 BCON filetype.";}
		}

		public RalroNo.DBPF.IO.DatNamespaceCollection AllNamespaces
		{
			set{m_allNSpaces = value;}
		}

		public RalroNo.DBPF.IO.DatNamespace CurrentNamespace
		{
			set{m_curNSpace = value;}
		}

		public System.Drawing.Icon PluginIcon
		{
			get{return null;}
		}

		public RalroNoPluginType PluginType
		{
			get{return RalroNoPluginType.Viewer;}
		}

		public string PluginName
		{
			get{return "BCON Viewer";}
		}

		public string BasePath
		{
			get{return m_basePath;}
			set{m_basePath = value;}
		}

		public RalroNo.DBPF.IO.TGIMappingSet TGIMap
		{
			get
			{
				// A new mapping set is built on every read of this property.
				RalroNo.DBPF.IO.TGIMapping bconMap = new RalroNo.DBPF.IO.TGIMapping();
				// Start and end are equal, so the viewer claims exactly one type ID.
				bconMap.tidRange.start = 0x42434F4E;
				bconMap.tidRange.end = 0x42434F4E;
				RalroNo.DBPF.IO.TGIMappingSet returnMap = new RalroNo.DBPF.IO.TGIMappingSet();
				returnMap.Add(bconMap);
				return returnMap;
			}
		}

		public RalroNo.DBPF.IO.DataMapping DataMap
		{
			get{return null;}
		}

		public string GameName
		{
			get{return "TS2";}
		}

		public RalroNo.DBPF.IO.DatSubFile SelectedFile
		{
			set
			{
				RalroNo.DBPF.IO.DatSubFile selFile = value;
				RalroNo.DBPF.IO.DatIndexEntry indEntry = m_curDBPF.Index[selFile.IndexID];
				// The sub-file is loaded before FileObject is read, and anything other than a BCON
				// is rejected.
				if (!selFile.IsLoaded)
					selFile.Load();

				m_file = selFile;
				// The comparison is exact, so a type derived from BCON is rejected as well.
				if (m_file.FileObject.GetType() != (typeof(RalroNo.Types.TS2.BCON)))
					throw new PluginException("Invalid file type.");				

				PopulateViewer();
			}
		}

		public System.Windows.Forms.UserControl ViewerInterface
		{
			get{return this;}
		}

		private void PopulateViewer()
		{
			// Set while the controls are filled, so their change handlers do not write the shown
			// values back into the BCON.
			flagInitialize = true;
			
			// After a revert, this picks up the newly loaded object.
			bcon = (RalroNo.Types.TS2.BCON)m_file.FileObject;
			txtFilename.Text = bcon.Filename;
			// Only 0x80 shows as checked. The check box writes back 0x80 or 0x00.
			if (bcon.Header.Flag == 0x80)
				chkFlag.Checked = true;
			else
				chkFlag.Checked = false;
			
			// Column 0 holds the entry index and column 1 its value. Column 2 stays empty until
			// the TRCN labels are found.
			lvConstants.Items.Clear();
			for (int i = 0; i < bcon.Entries.Count; i++)
			{
				ListViewItem tempItem = new ListViewItem();
				tempItem.Text = i.ToString();
				tempItem.SubItems.Add(bcon.Entries[i].Value.ToString());
				tempItem.SubItems.Add("");
				lvConstants.Items.Add(tempItem);
			}
			
			// get associated TRCN file
			RalroNo.DBPF.IO.DatIndexEntry indEntry = m_curDBPF.Index[m_file.IndexID];
			RalroNo.DBPF.IO.DatFindFileCriteria findCriteria = RalroNo.DBPF.IO.DatFindFileCriteria.Empty;
			findCriteria.TGIMethod = RalroNo.DBPF.IO.TGIMethodFlags.TypeID 
				| RalroNo.DBPF.IO.TGIMethodFlags.GroupID | RalroNo.DBPF.IO.TGIMethodFlags.InstanceID;
			// The companion TRCN shares the BCON's group and instance IDs, and only the first
			// match is used.
			findCriteria.TypeID = 0x5452434E;
			findCriteria.GroupID = indEntry.TGI.GroupID;
			findCriteria.InstanceID = indEntry.TGI.InstanceID;
			RalroNo.DBPF.IO.DatIndexEntry trcnEntry = m_curDBPF.FindFirst(findCriteria);

			if (trcnEntry != RalroNo.DBPF.IO.DatIndexEntry.Empty)
			{
				// if associated file exists, 
				trcnFile = m_curDBPF.Files[trcnEntry.SubFileID];
				if (!trcnFile.IsLoaded)
					trcnFile.Load();

				trcn = (RalroNo.Types.TS2.TRCN)trcnFile.FileObject;
				// The list is rebuilt on each populate. SortedList.Add throws if two labels share
				// a LabelID.
				labelList = new System.Collections.SortedList();
				// Label i fills row i, so this expects no more labels than BCON entries.
				for (int i = 0; i < trcn.Labels.Count; i++)
				{
					labelList.Add(trcn.Labels[i].LabelID, trcn.Labels[i].Label);
				    lvConstants.Items[i].SubItems[2].Text = trcn.Labels[i].Label;
				}
				flagTRCN = true;
				txtLabel.Enabled = true;
			}
			else
			{
				flagTRCN = false;
				// Without a TRCN, the label box is disabled and the label column stays empty.
				txtLabel.Enabled = false;
			}

			// not required, but for neatness
			txtValue.Text = "";
			// Both boxes are cleared while flagInitialize is still set, so clearing them changes
			// nothing in the BCON or the TRCN.
			txtLabel.Text = "";
			flagInitialize = false;
		}

		private void txtFilename_TextChanged(object sender, System.EventArgs e)
		{
			// Outside PopulateViewer, every keystroke replaces bcon.Filename.
			if (!flagInitialize)
				bcon.Filename = txtFilename.Text;
		}

		private void chkFlag_CheckedChanged(object sender, System.EventArgs e)
		{
			if (!flagInitialize)
			{
				// Any other stored flag is lost once the box is toggled. For example, 0x40 shows
				// as unchecked, checking the box writes 0x80, and unchecking it writes 0x00.
				if (chkFlag.Checked)
				bcon.Header.Flag = 0x80;
				else
				bcon.Header.Flag = 0x00;
				bcon.IsDirty = true;
			}
		}

		private void lvConstants_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// When the selection is cleared, curEntry and curLabel keep their last values.
			if (lvConstants.SelectedIndices.Count > 0)
			{
				// Keeps the value and label TextChanged handlers from writing back while the
				// selected entry is being shown.
				flagChangeList = true;
				curEntry = lvConstants.SelectedIndices[0];
				txtValue.Text = bcon.Entries[curEntry].Value.ToString();
				if (flagTRCN)
				{
					// Row i shows trcn.Labels[i], as PopulateViewer fills it, so the row number is
					// also the label index, whatever order the LabelIDs are stored in.
					curLabel = curEntry;
					txtLabel.Text = trcn.Labels[curLabel].Label;
				}
				flagChangeList = false;
			}
		}

		private void btnAdd_Click(object sender, System.EventArgs e)
		{
			ListViewItem tempItem = new ListViewItem();
			// The row number equals the count before the add, which is the new entry's index in
			// bcon.Entries while rows and entries stay in step.
			tempItem.Text = lvConstants.Items.Count.ToString();
			RalroNo.Types.TS2.BCONEntry tempEntry = new RalroNo.Types.TS2.BCONEntry();
			bcon.Entries.Add(tempEntry);
			tempItem.SubItems.Add(tempEntry.Value.ToString());
			if (flagTRCN)
			{
				RalroNo.Types.TS2.TRCNLabel tempLabel = new RalroNo.Types.TS2.TRCNLabel();
				uint[] tempList = new uint[labelList.Count];
				// The keys are copied out so the last one, the largest LabelID, can be read by
				// position.
				labelList.Keys.CopyTo(tempList, 0);
				// The new ID is one past the largest existing ID, because SortedList keys are
				// ascending. With IDs 0, 1, 5 the new label gets 6, and with no labels it gets 0.
				tempLabel.LabelID = labelList.Count > 0 ? tempList[labelList.Count - 1] + 1 : 0;
				tempLabel.Label = "";
				tempLabel.UsedFlag = 0x00000001;
				tempLabel.Default = 0x0000;
				tempLabel.Min = 0x0000;				
				// New labels default to 0, with a range of 0 to 100.
				tempLabel.Max = 0x0064;

				trcn.Labels.Add(tempLabel);
				labelList.Add(tempLabel.LabelID, tempLabel.Label);
				tempItem.SubItems.Add(tempLabel.Label);

			}
			// The new row is not selected, so curEntry still points at the previous selection.
			lvConstants.Items.Add(tempItem);
		}

		private void btnRemove_Click(object sender, System.EventArgs e)
		{
			if (lvConstants.SelectedIndices.Count > 0)
			{
				// Uses curEntry and curLabel from the last selection. The label leaves trcn.Labels
				// at its file position, and labelList by its LabelID.
				bcon.Entries.Remove(bcon.Entries[curEntry]);
				if (flagTRCN)
				{
					labelList.Remove(trcn.Labels[curLabel].LabelID);
					trcn.Labels.Remove(trcn.Labels[curLabel]);
				}
				// The selected row is removed at curEntry, so the row, the entry and the label
				// leave at the same index.
				lvConstants.Items.RemoveAt(curEntry);
				// Rows after the removed one shift up, so every row is renumbered and its value
				// and label are refilled.
				for (int i = 0; i < lvConstants.Items.Count; i++)
				{
					lvConstants.Items[i].Text = i.ToString();
					lvConstants.Items[i].SubItems[1].Text = bcon.Entries[i].Value.ToString();
					// With a TRCN, each remaining row i reads trcn.Labels[i], so the label count
					// must be at least the row count.
					if (flagTRCN)
						lvConstants.Items[i].SubItems[2].Text = trcn.Labels[i].Label;
					else
						lvConstants.Items[i].SubItems[2].Text = "";
				}
			}
		}

		private void txtValue_TextChanged(object sender, System.EventArgs e)
		{
			if (!flagChangeList && lvConstants.SelectedIndices.Count > 0)
				if (txtValue.Text != "-")
			{
				short newValue;
				// Text that does not parse as a short leaves the entry unchanged. The range is
				// -32768 to 32767, so "40000" or "abc" are ignored.
				if (short.TryParse(txtValue.Text, out newValue))
				{
					bcon.Entries[curEntry].Value = newValue;
					bcon.IsDirty = true;
					// The row shows the stored value turned back into text, so typing "007" shows
					// as 7.
					lvConstants.Items[curEntry].SubItems[1].Text = bcon.Entries[curEntry].Value.ToString();
				}
			}
		}

		private void txtLabel_TextChanged(object sender, System.EventArgs e)
		{
			// PopulateViewer and list selection both set this box, so both guards are checked. The
			// box is enabled only when a TRCN was found.
			if (!flagChangeList && !flagInitialize && lvConstants.SelectedIndices.Count > 0)
			{
				// curLabel equals curEntry from the last selection, so the label edited sits at
				// the same index as the row.
				trcn.Labels[curLabel].Label = txtLabel.Text;
				trcn.IsDirty = true;
				lvConstants.Items[curEntry].SubItems[2].Text = trcn.Labels[curLabel].Label;
			}
		}

		private void btnRevert_Click(object sender, System.EventArgs e)
		{
			// The default button is Cancel, so pressing Enter does not discard the edits.
			System.Windows.Forms.DialogResult confirm = System.Windows.Forms.MessageBox.Show(this, "File will revert to the last saved instance and all changes will be lost. Continue?", "Revert to last save", System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Warning, System.Windows.Forms.MessageBoxDefaultButton.Button2);
			if(confirm == System.Windows.Forms.DialogResult.OK)
			{
				// The BCON and its TRCN are rebuilt from their RawData and swapped into their
				// sub-files, so labels added or removed since the last save go with the entries.
				RalroNo.Types.TS2.BCON newFile = new RalroNo.Types.TS2.BCON();
				// RawData is parsed into a fresh object, which drops the in-place edits made to
				// the old one.
				newFile.Load(bcon.RawData);
				m_file.FileObject = newFile;
				if (flagTRCN)
				{
					RalroNo.Types.TS2.TRCN newLabels = new RalroNo.Types.TS2.TRCN();
					newLabels.Load(trcn.RawData);
					trcnFile.FileObject = newLabels;
				}
				// PopulateViewer finds the TRCN again and reads the object just swapped into its
				// sub-file, so the labels shown come from the reverted data.
				this.PopulateViewer();
			}
		}
	}
}
