/*
 * A modal Windows Forms dialog that collects options for inserting files. The user picks either
 * one batch file or several individual files, a compression mode with a byte threshold, TGI
 * settings, and flags for insert position, logging and overwriting. Insert and Cancel close the
 * dialog through their DialogResult values, and the caller then reads the public properties. Most
 * properties read their control at the moment they are called. The compression mode, the decrement
 * flag and the individual file list are held in fields, which event handlers keep up to date.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace RalroNo.Apps
{
	/// <summary>
	/// Dialog that gathers insert options; the caller reads them back through the properties after
	/// it closes.
	/// </summary>
	public class InsertFiles : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnInsert;
		private System.Windows.Forms.TextBox txtBatch;
		private System.Windows.Forms.Button btnBrowseBatch;
		private System.Windows.Forms.GroupBox grpBatchComp;
		private System.Windows.Forms.RadioButton rdoBatchCompInBatch;
		private System.Windows.Forms.RadioButton rdoBatchCompAll;
		private System.Windows.Forms.RadioButton rdoBatchCompNone;
		private System.Windows.Forms.CheckBox chkBatchInsertBegin;
		private System.Windows.Forms.RadioButton rdoBatchCompLarge;
		private System.Windows.Forms.TextBox txtCompThresh;
		private System.Windows.Forms.Button btnBrowseFiles;
		private System.Windows.Forms.TextBox txtFiles;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.CheckBox chkSelUseTGIFiles;
		private System.Windows.Forms.CheckBox chkSelType;
		private System.Windows.Forms.CheckBox chkSelGroup;
		private System.Windows.Forms.CheckBox chkSelInst;
		private System.Windows.Forms.TextBox txtSelGroupID;
		private System.Windows.Forms.TextBox txtSelInstanceID;
		private System.Windows.Forms.RadioButton rdoSelIncInst;
		private System.Windows.Forms.RadioButton rdoSelDecInst;
		private System.Windows.Forms.ToolTip toolTip;
		private System.Windows.Forms.Label lblBatchBytes;
		private System.Windows.Forms.CheckBox chkBatchLog;
		private System.Windows.Forms.RadioButton radioButton1;
		private System.Windows.Forms.RadioButton radioButton2;
		private System.Windows.Forms.CheckBox chkOverwrite;
		/// <summary>
		/// Holds the ToolTip, so that Dispose(true) releases it with the form.
		/// </summary>
		private System.ComponentModel.IContainer components;

		private string m_batchFile;
		private string[] m_indivFiles = null;
		/// <summary>
		/// Starts as AsInBatch to match rdoBatchCompInBatch. The designer checks that button before
		/// it attaches the handler, so the handler never sets this value at startup.
		/// </summary>
		private CompressMethod m_compStyle = CompressMethod.AsInBatch;
		private bool m_insBeginning = false;
		private bool m_log = false;
		private bool m_useTGI = true;
		private bool m_autoTypeID = true;
		private bool m_useGID = false;
		private bool m_useIID = false; 
		/// <summary>
		/// Starts false to match rdoSelIncInst, which the designer also checks before it attaches
		/// its handler.
		/// </summary>
		private bool m_decIID = false;
		private uint m_GID = 0;
		private uint m_IID = 0;


		public InsertFiles()
		{
			// Required for Windows Form Designer support
			InitializeComponent();		
		}

		/// <summary>
		/// Releases components only when disposing is true. When disposing is false, only the base
		/// class cleanup runs.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if ( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		// NOTE: The following procedure is required by the Windows Form Designer
		// It can be modified using the Windows Form Designer.  
		// Do not modify it using the code editor.
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(InsertFiles));
			this.chkBatchLog = new System.Windows.Forms.CheckBox();
			this.chkBatchInsertBegin = new System.Windows.Forms.CheckBox();
			this.grpBatchComp = new System.Windows.Forms.GroupBox();
			this.lblBatchBytes = new System.Windows.Forms.Label();
			this.txtCompThresh = new System.Windows.Forms.TextBox();
			this.rdoBatchCompLarge = new System.Windows.Forms.RadioButton();
			this.rdoBatchCompNone = new System.Windows.Forms.RadioButton();
			this.rdoBatchCompAll = new System.Windows.Forms.RadioButton();
			this.rdoBatchCompInBatch = new System.Windows.Forms.RadioButton();
			this.btnBrowseBatch = new System.Windows.Forms.Button();
			this.txtBatch = new System.Windows.Forms.TextBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.rdoSelDecInst = new System.Windows.Forms.RadioButton();
			this.rdoSelIncInst = new System.Windows.Forms.RadioButton();
			this.txtSelInstanceID = new System.Windows.Forms.TextBox();
			this.txtSelGroupID = new System.Windows.Forms.TextBox();
			this.chkSelInst = new System.Windows.Forms.CheckBox();
			this.chkSelGroup = new System.Windows.Forms.CheckBox();
			this.chkSelType = new System.Windows.Forms.CheckBox();
			this.chkSelUseTGIFiles = new System.Windows.Forms.CheckBox();
			this.btnBrowseFiles = new System.Windows.Forms.Button();
			this.txtFiles = new System.Windows.Forms.TextBox();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnInsert = new System.Windows.Forms.Button();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.radioButton1 = new System.Windows.Forms.RadioButton();
			this.radioButton2 = new System.Windows.Forms.RadioButton();
			this.chkOverwrite = new System.Windows.Forms.CheckBox();
			this.grpBatchComp.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// chkBatchLog
			// 
			this.chkBatchLog.Location = new System.Drawing.Point(192, 392);
			this.chkBatchLog.Name = "chkBatchLog";
			this.chkBatchLog.Size = new System.Drawing.Size(192, 24);
			this.chkBatchLog.TabIndex = 5;
			this.chkBatchLog.Text = "Log results and errors";
			// 
			// chkBatchInsertBegin
			// 
			this.chkBatchInsertBegin.Location = new System.Drawing.Point(8, 392);
			this.chkBatchInsertBegin.Name = "chkBatchInsertBegin";
			this.chkBatchInsertBegin.Size = new System.Drawing.Size(176, 24);
			this.chkBatchInsertBegin.TabIndex = 4;
			this.chkBatchInsertBegin.Text = "Insert at beginning";
			// 
			// grpBatchComp
			// 
			this.grpBatchComp.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.grpBatchComp.Controls.Add(this.lblBatchBytes);
			this.grpBatchComp.Controls.Add(this.txtCompThresh);
			this.grpBatchComp.Controls.Add(this.rdoBatchCompLarge);
			this.grpBatchComp.Controls.Add(this.rdoBatchCompNone);
			this.grpBatchComp.Controls.Add(this.rdoBatchCompAll);
			this.grpBatchComp.Controls.Add(this.rdoBatchCompInBatch);
			this.grpBatchComp.Location = new System.Drawing.Point(8, 264);
			this.grpBatchComp.Name = "grpBatchComp";
			this.grpBatchComp.Size = new System.Drawing.Size(376, 120);
			this.grpBatchComp.TabIndex = 3;
			this.grpBatchComp.TabStop = false;
			this.grpBatchComp.Text = "Compression";
			// 
			// lblBatchBytes
			// 
			this.lblBatchBytes.Location = new System.Drawing.Point(264, 88);
			this.lblBatchBytes.Name = "lblBatchBytes";
			this.lblBatchBytes.Size = new System.Drawing.Size(100, 24);
			this.lblBatchBytes.TabIndex = 5;
			this.lblBatchBytes.Text = "bytes";
			this.lblBatchBytes.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// txtCompThresh
			// 
			this.txtCompThresh.Location = new System.Drawing.Point(160, 88);
			this.txtCompThresh.Name = "txtCompThresh";
			this.txtCompThresh.TabIndex = 4;
			this.txtCompThresh.Text = "131072";
			this.txtCompThresh.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// rdoBatchCompLarge
			// 
			this.rdoBatchCompLarge.Location = new System.Drawing.Point(8, 88);
			this.rdoBatchCompLarge.Name = "rdoBatchCompLarge";
			this.rdoBatchCompLarge.Size = new System.Drawing.Size(160, 24);
			this.rdoBatchCompLarge.TabIndex = 3;
			this.rdoBatchCompLarge.Text = "Compress files larger than:";
			this.rdoBatchCompLarge.CheckedChanged += new System.EventHandler(this.rdoBatchCompLarge_CheckedChanged);
			// 
			// rdoBatchCompNone
			// 
			this.rdoBatchCompNone.Location = new System.Drawing.Point(8, 64);
			this.rdoBatchCompNone.Name = "rdoBatchCompNone";
			this.rdoBatchCompNone.Size = new System.Drawing.Size(360, 24);
			this.rdoBatchCompNone.TabIndex = 2;
			this.rdoBatchCompNone.Text = "Do not compress any files";
			this.rdoBatchCompNone.CheckedChanged += new System.EventHandler(this.rdoBatchCompNone_CheckedChanged);
			// 
			// rdoBatchCompAll
			// 
			this.rdoBatchCompAll.Location = new System.Drawing.Point(8, 40);
			this.rdoBatchCompAll.Name = "rdoBatchCompAll";
			this.rdoBatchCompAll.Size = new System.Drawing.Size(360, 24);
			this.rdoBatchCompAll.TabIndex = 1;
			this.rdoBatchCompAll.Text = "Compress all files";
			this.rdoBatchCompAll.CheckedChanged += new System.EventHandler(this.rdoBatchCompAll_CheckedChanged);
			// 
			// rdoBatchCompInBatch
			// 
			this.rdoBatchCompInBatch.Checked = true;
			this.rdoBatchCompInBatch.Location = new System.Drawing.Point(8, 16);
			this.rdoBatchCompInBatch.Name = "rdoBatchCompInBatch";
			this.rdoBatchCompInBatch.Size = new System.Drawing.Size(360, 24);
			this.rdoBatchCompInBatch.TabIndex = 0;
			this.rdoBatchCompInBatch.TabStop = true;
			this.rdoBatchCompInBatch.Text = "Compress as specified in batch file";
			this.rdoBatchCompInBatch.CheckedChanged += new System.EventHandler(this.rdoBatchCompInBatch_CheckedChanged);
			// 
			// btnBrowseBatch
			// 
			this.btnBrowseBatch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnBrowseBatch.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnBrowseBatch.Location = new System.Drawing.Point(360, 32);
			this.btnBrowseBatch.Name = "btnBrowseBatch";
			this.btnBrowseBatch.Size = new System.Drawing.Size(24, 23);
			this.btnBrowseBatch.TabIndex = 2;
			this.btnBrowseBatch.Text = "...";
			this.btnBrowseBatch.Click += new System.EventHandler(this.btnBrowseBatch_Click);
			// 
			// txtBatch
			// 
			this.txtBatch.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.txtBatch.Location = new System.Drawing.Point(8, 32);
			this.txtBatch.Name = "txtBatch";
			this.txtBatch.Size = new System.Drawing.Size(344, 20);
			this.txtBatch.TabIndex = 1;
			this.txtBatch.Text = "";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.rdoSelDecInst);
			this.groupBox1.Controls.Add(this.rdoSelIncInst);
			this.groupBox1.Controls.Add(this.txtSelInstanceID);
			this.groupBox1.Controls.Add(this.txtSelGroupID);
			this.groupBox1.Controls.Add(this.chkSelInst);
			this.groupBox1.Controls.Add(this.chkSelGroup);
			this.groupBox1.Controls.Add(this.chkSelType);
			this.groupBox1.Controls.Add(this.chkSelUseTGIFiles);
			this.groupBox1.Location = new System.Drawing.Point(8, 112);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(376, 144);
			this.groupBox1.TabIndex = 7;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "TGI Configuration";
			// 
			// rdoSelDecInst
			// 
			this.rdoSelDecInst.Location = new System.Drawing.Point(136, 112);
			this.rdoSelDecInst.Name = "rdoSelDecInst";
			this.rdoSelDecInst.Size = new System.Drawing.Size(128, 24);
			this.rdoSelDecInst.TabIndex = 7;
			this.rdoSelDecInst.Text = "Decrement Instance";
			// 
			// rdoSelIncInst
			// 
			this.rdoSelIncInst.Checked = true;
			this.rdoSelIncInst.Location = new System.Drawing.Point(8, 112);
			this.rdoSelIncInst.Name = "rdoSelIncInst";
			this.rdoSelIncInst.Size = new System.Drawing.Size(128, 24);
			this.rdoSelIncInst.TabIndex = 6;
			this.rdoSelIncInst.TabStop = true;
			this.rdoSelIncInst.Text = "Increment Instance";
			this.rdoSelIncInst.CheckedChanged += new System.EventHandler(this.rdoSelIncInst_CheckedChanged);
			// 
			// txtSelInstanceID
			// 
			this.txtSelInstanceID.Location = new System.Drawing.Point(184, 88);
			this.txtSelInstanceID.Name = "txtSelInstanceID";
			this.txtSelInstanceID.TabIndex = 5;
			this.txtSelInstanceID.Text = "";
			// 
			// txtSelGroupID
			// 
			this.txtSelGroupID.Location = new System.Drawing.Point(184, 64);
			this.txtSelGroupID.Name = "txtSelGroupID";
			this.txtSelGroupID.TabIndex = 4;
			this.txtSelGroupID.Text = "";
			// 
			// chkSelInst
			// 
			this.chkSelInst.Location = new System.Drawing.Point(8, 88);
			this.chkSelInst.Name = "chkSelInst";
			this.chkSelInst.Size = new System.Drawing.Size(176, 24);
			this.chkSelInst.TabIndex = 3;
			this.chkSelInst.Text = "Use the following Instance ID:";
			// 
			// chkSelGroup
			// 
			this.chkSelGroup.Location = new System.Drawing.Point(8, 64);
			this.chkSelGroup.Name = "chkSelGroup";
			this.chkSelGroup.Size = new System.Drawing.Size(176, 24);
			this.chkSelGroup.TabIndex = 2;
			this.chkSelGroup.Text = "Use the following Group ID:";
			// 
			// chkSelType
			// 
			this.chkSelType.Checked = true;
			this.chkSelType.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkSelType.Location = new System.Drawing.Point(8, 40);
			this.chkSelType.Name = "chkSelType";
			this.chkSelType.Size = new System.Drawing.Size(360, 24);
			this.chkSelType.TabIndex = 1;
			this.chkSelType.Text = "Attempt to determine TypeID from file extension and data";
			this.toolTip.SetToolTip(this.chkSelType, "The type id 0xFFFFFFFF will be used if one can not be determined.");
			// 
			// chkSelUseTGIFiles
			// 
			this.chkSelUseTGIFiles.Checked = true;
			this.chkSelUseTGIFiles.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkSelUseTGIFiles.Location = new System.Drawing.Point(8, 16);
			this.chkSelUseTGIFiles.Name = "chkSelUseTGIFiles";
			this.chkSelUseTGIFiles.Size = new System.Drawing.Size(360, 24);
			this.chkSelUseTGIFiles.TabIndex = 0;
			this.chkSelUseTGIFiles.Text = "Use .tgi files, if found, for selected files";
			this.toolTip.SetToolTip(this.chkSelUseTGIFiles, "Settings below will be used otherwise");
			// 
			// btnBrowseFiles
			// 
			this.btnBrowseFiles.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnBrowseFiles.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnBrowseFiles.Location = new System.Drawing.Point(360, 80);
			this.btnBrowseFiles.Name = "btnBrowseFiles";
			this.btnBrowseFiles.Size = new System.Drawing.Size(24, 23);
			this.btnBrowseFiles.TabIndex = 5;
			this.btnBrowseFiles.Text = "...";
			this.btnBrowseFiles.Click += new System.EventHandler(this.btnBrowseFiles_Click);
			// 
			// txtFiles
			// 
			this.txtFiles.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.txtFiles.Location = new System.Drawing.Point(8, 80);
			this.txtFiles.Name = "txtFiles";
			this.txtFiles.Size = new System.Drawing.Size(344, 20);
			this.txtFiles.TabIndex = 4;
			this.txtFiles.Text = "";
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnCancel.Location = new System.Drawing.Point(8, 446);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.TabIndex = 1;
			this.btnCancel.Text = "Cancel";
			// 
			// btnInsert
			// 
			this.btnInsert.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnInsert.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnInsert.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnInsert.Location = new System.Drawing.Point(314, 446);
			this.btnInsert.Name = "btnInsert";
			this.btnInsert.TabIndex = 2;
			this.btnInsert.Text = "Insert";
			this.btnInsert.Click += new System.EventHandler(this.btnInsert_Click);
			// 
			// radioButton1
			// 
			this.radioButton1.Checked = true;
			this.radioButton1.Location = new System.Drawing.Point(8, 8);
			this.radioButton1.Name = "radioButton1";
			this.radioButton1.TabIndex = 8;
			this.radioButton1.TabStop = true;
			this.radioButton1.Text = "Batch file (.xml):";
			// 
			// radioButton2
			// 
			this.radioButton2.Location = new System.Drawing.Point(8, 56);
			this.radioButton2.Name = "radioButton2";
			this.radioButton2.TabIndex = 9;
			this.radioButton2.Text = "Invididual files:";
			// 
			// chkOverwrite
			// 
			this.chkOverwrite.Location = new System.Drawing.Point(8, 416);
			this.chkOverwrite.Name = "chkOverwrite";
			this.chkOverwrite.Size = new System.Drawing.Size(376, 24);
			this.chkOverwrite.TabIndex = 10;
			this.chkOverwrite.Text = "Overwrite files in DBPF that match inserted file\'s TGIRs";
			// 
			// InsertFiles
			// 
			this.AcceptButton = this.btnInsert;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(394, 472);
			this.Controls.Add(this.chkOverwrite);
			this.Controls.Add(this.radioButton2);
			this.Controls.Add(this.radioButton1);
			this.Controls.Add(this.btnInsert);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.chkBatchLog);
			this.Controls.Add(this.chkBatchInsertBegin);
			this.Controls.Add(this.grpBatchComp);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.btnBrowseFiles);
			this.Controls.Add(this.txtFiles);
			this.Controls.Add(this.txtBatch);
			this.Controls.Add(this.btnBrowseBatch);
			this.DockPadding.All = 3;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.HelpButton = true;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "InsertFiles";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Insert files...";
			this.grpBatchComp.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion


		#region Properties

		public string BatchFile
		{
			// Read straight from the box, so a typed path counts as well as a browsed one.
			get { return txtBatch.Text; }
		}

		public string[] IndividualFiles
		{
			// Set only by the browse button, so text typed into txtFiles is not reflected here;
			// null until files are picked.
			get { return m_indivFiles; }
		}


		/// <summary>
		/// Comes from the field that the four compression radio handlers set, not from a control.
		/// </summary>
		public CompressMethod CompressStyle
		{
			get { return m_compStyle; }
		}

		public int CompressThreshold
		{
			// An empty box gives 128*1024 = 131072, the same as the default text, so clearing it
			// changes nothing. Any non-numeric text makes int.Parse throw FormatException.
			get { if ( txtCompThresh.Text != "" ) return int.Parse(txtCompThresh.Text); else return 128*1024; }
		}


		public bool InsertAtBeginning
		{
			get { return chkBatchInsertBegin.Checked; }
		}

		public bool LogResultAndErrors
		{
			get { return chkBatchLog.Checked; }
		}


		public bool UseTGIFiles
		{
			get { return chkSelUseTGIFiles.Checked; }
		}

		public bool AutoTypeID
		{
			get { return chkSelType.Checked; }
		}

		public bool UseGID
		{
			get { return chkSelGroup.Checked; }
		}

		public bool UseIID
		{
			get { return chkSelInst.Checked; }
		}

		/// <summary>
		/// Set by rdoSelIncInst_CheckedChanged, so it is true exactly when Decrement Instance is
		/// selected.
		/// </summary>
		public bool DecrementIID
		{
			get { return m_decIID; }
		}

		public uint GroupID
		{
			// Parsed as decimal, or as hex when prefixed with 0x. A value above
			// uint.MaxValue throws OverflowException. An empty box gives 0.
			get { if ( txtSelGroupID.Text != "" ) return ParseID(txtSelGroupID.Text); else return 0; }
		}

		/// <summary>
		/// Follows the same rules as GroupID: decimal, or hex with a 0x prefix, and 0 when the box
		/// is empty.
		/// </summary>
		public uint InstanceID
		{
			get { if ( txtSelInstanceID.Text != "" ) return ParseID(txtSelInstanceID.Text); else return 0; }
		}

		/// <summary>
		/// For example, "0x1F" drops its prefix and "1F" is read as hex, which gives 31, while "31"
		/// is read as decimal. A bare "0x" leaves an empty string, and uint.Parse throws
		/// FormatException on it.
		/// </summary>
		private static uint ParseID(string text)
		{
			if ( text.StartsWith("0x") || text.StartsWith("0X") )
				return uint.Parse(text.Substring(2), System.Globalization.NumberStyles.HexNumber);
			return uint.Parse(text);
		}

		public bool OverwriteExisting
		{
			get { return chkOverwrite.Checked; }
		}

		#endregion


		#region Event handlers

		/// <summary>
		/// The dialog closes with OK because of btnInsert.DialogResult, not because of anything
		/// this handler does.
		/// </summary>
		private void btnInsert_Click(object sender, System.EventArgs e)
		{

		}

		private void tabsInsertType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			System.Diagnostics.Debug.WriteLine("InsertFiles.cs: Test tab changed");
		}

		/// <summary>
		/// Cancelling the picker leaves the earlier m_indivFiles and txtFiles text unchanged.
		/// </summary>
		private void btnBrowseFiles_Click(object sender, System.EventArgs e)
		{
			OpenFileDialog openFileDialog = new OpenFileDialog();
			openFileDialog.Title = "Insert files...";
			openFileDialog.Filter = "All Files (*.*)|*.*";
			openFileDialog.FilterIndex = 1;
			openFileDialog.Multiselect = true;
			openFileDialog.ValidateNames = true;
			openFileDialog.DereferenceLinks = true;
			openFileDialog.AddExtension = false;
			if ( openFileDialog.ShowDialog(this) == DialogResult.OK )
			{
				string fn = "";
				// Stores the full path array that the IndividualFiles property returns.
				m_indivFiles = openFileDialog.FileNames;

				// Each name gets a "; " after it, so picking a and b shows "a; b; " with a
				// trailing separator.
				foreach ( string f in openFileDialog.FileNames )
					fn += f + "; ";
				txtFiles.Text = fn;
			}
		}

		private void btnBrowseBatch_Click(object sender, System.EventArgs e)
		{
			OpenFileDialog openFileDialog = new OpenFileDialog();
			openFileDialog.Title = "Insert files...";

			openFileDialog.Filter = "Text Batch Files|*.txt;*.bat;*.batch|Xml Batch Files|*.xml|All Files (*.*)|*.*";
			// FilterIndex is 1-based, so 2 preselects the Xml filter.
			openFileDialog.FilterIndex = 2;
			// Together with AddExtension, this appends .xml to a typed name that has no extension.
			openFileDialog.DefaultExt = "xml";
			// Only one batch file is allowed, so FileName is read rather than FileNames.
			openFileDialog.Multiselect = false;
			openFileDialog.ValidateNames = true;
			openFileDialog.DereferenceLinks = true;
			openFileDialog.AddExtension = true;
			if ( openFileDialog.ShowDialog(this) == DialogResult.OK )
			{
				txtBatch.Text = openFileDialog.FileName;
			}
		}

		private void rdoBatchCompInBatch_CheckedChanged(object sender, System.EventArgs e)
		{
			// CheckedChanged also fires on the button being unchecked; acting only on Checked
			// keeps the previous selection from overwriting the new one.
			if ( rdoBatchCompInBatch.Checked )
				m_compStyle = CompressMethod.AsInBatch;
		}

		private void rdoBatchCompAll_CheckedChanged(object sender, System.EventArgs e)
		{
			if ( rdoBatchCompAll.Checked )
				m_compStyle = CompressMethod.CompressAll;
		}

		private void rdoBatchCompNone_CheckedChanged(object sender, System.EventArgs e)
		{
			if ( rdoBatchCompNone.Checked )
				m_compStyle = CompressMethod.NoCompression;
		}

		/// <summary>
		/// Selecting ByThreshold is the only mode in which the caller needs CompressThreshold.
		/// </summary>
		private void rdoBatchCompLarge_CheckedChanged(object sender, System.EventArgs e)
		{
			if ( rdoBatchCompLarge.Checked )
				m_compStyle = CompressMethod.ByThreshold;
		}

		private void rdoSelIncInst_CheckedChanged(object sender, System.EventArgs e)
		{
			// Only the increment button has this handler. Both buttons share groupBox1, so
			// checking Decrement unchecks Increment and fires this with Checked false.
			if ( rdoSelIncInst.Checked )
				m_decIID = false;
			else
				m_decIID = true;
		}

		#endregion	
	}
}
