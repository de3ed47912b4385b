/*
 * Presents export options and exposes them through read-only properties, each of which reads its
 * control's state at the moment it is called. The Export and Cancel buttons close the dialog only
 * through their DialogResult values, with no validation. The form's only logic beyond layout is
 * two handlers: the "..." button fills the path box from a folder browser, and choosing Selected
 * disables the cross-DBPF box.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DraleRen;

namespace RalroNo.Apps
{
	/// <summary>
	/// Options dialog for exporting selected or marked entries, optionally across all loaded DBPFs.
	/// </summary>
	public class ExtractFiles : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.CheckBox chkCrossDBPF;
		private System.Windows.Forms.CheckBox chkDecompAll;
		private System.Windows.Forms.CheckBox chkSaveTGI;
		private System.Windows.Forms.CheckBox chkSaveBatch;
		private System.Windows.Forms.Button btnOutput;
		private System.Windows.Forms.Button btnCancel;
		/// <summary>
		/// The two subfolder radios are placed in their own panel, so they form a radio group apart
		/// from Selected and Marked.
		/// </summary>
		private System.Windows.Forms.RadioButton rdoSubdirTID;
		private System.Windows.Forms.RadioButton rdoSubdirGID;
		private System.Windows.Forms.Button btnExport;
		private System.Windows.Forms.FolderBrowserDialog fbd;
		private System.Windows.Forms.RadioButton rdoSelected;
		private System.Windows.Forms.RadioButton rdoMarked;
		private System.Windows.Forms.CheckBox chkShowProgress;
		private System.Windows.Forms.TextBox txtOutputPath;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Each new instance starts from the designer defaults, because the constructor does
		/// nothing beyond building the controls.
		/// </summary>
		public ExtractFiles() { InitializeComponent(); }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components is not null) components.Dispose();
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ExtractFiles));
			this.rdoSubdirGID = new System.Windows.Forms.RadioButton();
			this.rdoSubdirTID = new System.Windows.Forms.RadioButton();
			this.chkSaveBatch = new System.Windows.Forms.CheckBox();
			this.chkSaveTGI = new System.Windows.Forms.CheckBox();
			this.chkDecompAll = new System.Windows.Forms.CheckBox();
			this.chkCrossDBPF = new System.Windows.Forms.CheckBox();
			this.btnOutput = new System.Windows.Forms.Button();
			this.txtOutputPath = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.btnExport = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.fbd = new System.Windows.Forms.FolderBrowserDialog();
			this.rdoSelected = new System.Windows.Forms.RadioButton();
			this.rdoMarked = new System.Windows.Forms.RadioButton();
			this.chkShowProgress = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			// 
			// rdoSubdirGID
			// 
			this.rdoSubdirGID.Location = new System.Drawing.Point(0, 24);
			this.rdoSubdirGID.Name = "rdoSubdirGID";
			this.rdoSubdirGID.Size = new System.Drawing.Size(376, 24);
			this.rdoSubdirGID.TabIndex = 8;
			this.rdoSubdirGID.Text = "Create subfolders for each Group ID";
			// 
			// rdoSubdirTID
			// 
			this.rdoSubdirTID.Location = new System.Drawing.Point(0, 0);
			this.rdoSubdirTID.Name = "rdoSubdirTID";
			this.rdoSubdirTID.Size = new System.Drawing.Size(376, 24);
			this.rdoSubdirTID.TabIndex = 7;
			this.rdoSubdirTID.Text = "Create subfolders for each Type ID";
			// 
			// chkSaveBatch
			// 
			this.chkSaveBatch.Checked = true;
			this.chkSaveBatch.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkSaveBatch.Location = new System.Drawing.Point(200, 144);
			this.chkSaveBatch.Name = "chkSaveBatch";
			this.chkSaveBatch.Size = new System.Drawing.Size(184, 24);
			this.chkSaveBatch.TabIndex = 6;
			this.chkSaveBatch.Text = "Save a .xml batch file";
			// 
			// chkSaveTGI
			// 
			this.chkSaveTGI.Location = new System.Drawing.Point(8, 144);
			this.chkSaveTGI.Name = "chkSaveTGI";
			this.chkSaveTGI.Size = new System.Drawing.Size(184, 24);
			this.chkSaveTGI.TabIndex = 5;
			this.chkSaveTGI.Text = "Save .tgi files";
			// 
			// chkDecompAll
			// 
			this.chkDecompAll.Checked = true;
			this.chkDecompAll.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkDecompAll.Location = new System.Drawing.Point(8, 112);
			this.chkDecompAll.Name = "chkDecompAll";
			this.chkDecompAll.Size = new System.Drawing.Size(376, 24);
			this.chkDecompAll.TabIndex = 4;
			this.chkDecompAll.Text = "Decompress all files";
			// 
			// chkCrossDBPF
			// 
			this.chkCrossDBPF.Location = new System.Drawing.Point(8, 80);
			this.chkCrossDBPF.Name = "chkCrossDBPF";
			this.chkCrossDBPF.Size = new System.Drawing.Size(376, 24);
			this.chkCrossDBPF.TabIndex = 3;
			this.chkCrossDBPF.Text = "Cross-DBPF Export (export all marked files in all loaded DBPFs)";
			// 
			// btnOutput
			// 
			this.btnOutput.FlatStyle = FlatStyle.System;
			this.btnOutput.Location = new System.Drawing.Point(360, 32);
			this.btnOutput.Name = "btnOutput";
			this.btnOutput.Size = new System.Drawing.Size(24, 23);
			this.btnOutput.TabIndex = 2;
			this.btnOutput.Text = "...";
			this.btnOutput.Click += this.btnOutput_Click;
			// 
			// txtOutputPath
			// 
			this.txtOutputPath.Location = new System.Drawing.Point(8, 32);
			this.txtOutputPath.Name = "txtOutputPath";
			this.txtOutputPath.Size = new System.Drawing.Size(352, 20);
			this.txtOutputPath.TabIndex = 1;
			this.txtOutputPath.Text = "";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.TabIndex = 0;
			this.label1.Text = "Output folder:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// btnExport
			// 
			this.btnExport.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.btnExport.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnExport.FlatStyle = FlatStyle.System;
			this.btnExport.Location = new System.Drawing.Point(305, 264);
			this.btnExport.Name = "btnExport";
			this.btnExport.TabIndex = 4;
			this.btnExport.Text = "Export";
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.FlatStyle = FlatStyle.System;
			this.btnCancel.Location = new System.Drawing.Point(7, 264);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "Cancel";
			// 
			// fbd
			// 
			this.fbd.Description = "Folder to save extracted files to:";
			// 
			// rdoSelected
			// 
			this.rdoSelected.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.rdoSelected.Location = new System.Drawing.Point(8, 56);
			this.rdoSelected.Name = "rdoSelected";
			this.rdoSelected.Size = new System.Drawing.Size(176, 24);
			this.rdoSelected.TabIndex = 9;
			this.rdoSelected.Text = "Selected files";
			this.rdoSelected.CheckedChanged += this.rdoSelected_CheckedChanged;
			// 
			// rdoMarked
			// 
			this.rdoMarked.Checked = true;
			this.rdoMarked.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.rdoMarked.Location = new System.Drawing.Point(192, 56);
			this.rdoMarked.Name = "rdoMarked";
			this.rdoMarked.Size = new System.Drawing.Size(192, 24);
			this.rdoMarked.TabIndex = 10;
			this.rdoMarked.TabStop = true;
			this.rdoMarked.Text = "Marked files";
			// 
			// chkShowProgress
			// 
			this.chkShowProgress.Location = new System.Drawing.Point(8, 232);
			this.chkShowProgress.Name = "chkShowProgress";
			this.chkShowProgress.Size = new System.Drawing.Size(376, 24);
			this.chkShowProgress.TabIndex = 12;
			this.chkShowProgress.Text = "Hide progress (slightly faster for many files)";
			// 
			// ExtractFiles
			// 
			this.AcceptButton = this.btnExport;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(386, 290);
			this.Controls.Add(this.chkShowProgress);
			this.Controls.Add(this.rdoMarked);
			this.Controls.Add(this.txtOutputPath);
			this.Controls.Add(this.chkSaveBatch);
			this.Controls.Add(this.chkDecompAll);
			this.Controls.Add(this.rdoSelected);
			this.Controls.Add(this.btnExport);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.chkCrossDBPF);
			this.Controls.Add(this.btnOutput);
			this.Controls.Add(this.label1);
			System.Windows.Forms.Panel pnlSubdir = new System.Windows.Forms.Panel();
			pnlSubdir.Location = new System.Drawing.Point(8, 176);
			pnlSubdir.Size = new System.Drawing.Size(376, 48);
			pnlSubdir.Controls.Add(this.rdoSubdirGID);
			pnlSubdir.Controls.Add(this.rdoSubdirTID);
			this.Controls.Add(pnlSubdir);
			this.Controls.Add(this.chkSaveTGI);
			this.DockPadding.All = 5;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.HelpButton = true;
			this.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ExtractFiles";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Export files...";
			this.ResumeLayout(false);
		}
		#endregion

		#region Properties
		/// <summary>
		/// Export closes with OK through its DialogResult without any check, so OutputPath may be
		/// empty.
		/// </summary>
		public string OutputPath      => txtOutputPath.Text;
		public bool CrossDBPF         => chkCrossDBPF.Checked;
		/// <summary>
		/// Decompress all and the batch file start checked, while .tgi files, cross-DBPF and
		/// hide-progress start unchecked.
		/// </summary>
		public bool DecompressAll     => chkDecompAll.Checked;
		public bool SaveTGI           => chkSaveTGI.Checked;
		public bool SaveBatch         => chkSaveBatch.Checked;
		/// <summary>
		/// Neither subfolder radio starts checked, so both properties stay false until one is
		/// chosen.
		/// </summary>
		public bool DirsForGroups     => rdoSubdirGID.Checked && !rdoSubdirTID.Checked;
		/// <summary>
		/// No "none" option shares the subfolder panel, so once either radio is clicked, both
		/// cannot be cleared again from the dialog.
		/// </summary>
		public bool DirsForTypes      => rdoSubdirTID.Checked && !rdoSubdirGID.Checked;
		/// <summary>
		/// Marked is the default; false means the selected files.
		/// </summary>
		public bool ExportMarked      => rdoMarked.Checked;
		/// <summary>
		/// The box reads "Hide progress", so its state is inverted.
		/// </summary>
		public bool ShowProgress      => !chkShowProgress.Checked;
		#endregion

		#region Events
		#region Initialization
		/// <summary>
		/// Cross-DBPF export covers marked files only. Disabling the box keeps its check state, so
		/// CrossDBPF can still read true while Selected is chosen.
		/// </summary>
		private void rdoSelected_CheckedChanged(object sender, EventArgs e)
		{
			// This handler runs when Selected is checked and when it is unchecked, so switching
			// back to Marked re-enables the box.
			chkCrossDBPF.Enabled = !rdoSelected.Checked;
		}
		private void btnOutput_Click(object sender, EventArgs e)
		{
			// The path box changes only when the browser returns OK, so cancelling the browser
			// keeps any path already typed.
			if (fbd.ShowDialog(this) == DialogResult.OK)
				txtOutputPath.Text = fbd.SelectedPath;
		}
		#endregion
		#endregion
	}
}
