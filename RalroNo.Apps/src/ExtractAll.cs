/*
 * A modal dialog that collects bulk-export options: an output folder, several flags and an
 * optional per-Type or per-Group subfolder layout. The caller reads these through read-only
 * properties after ShowDialog returns. Export closes the dialog with OK only when the path box is
 * non-empty. Cancel is bound as the form's CancelButton and closes it with Cancel.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace RalroNo.Apps
{
	public class ExtractAll : System.Windows.Forms.Form
	{
		private System.Windows.Forms.RadioButton rdoSubdirGID;
		private System.Windows.Forms.RadioButton rdoSubdirTID;
		private System.Windows.Forms.CheckBox chkSaveBatch;
		private System.Windows.Forms.CheckBox chkSaveTGI;
		private System.Windows.Forms.CheckBox chkDecompAll;
		private System.Windows.Forms.Button btnOutput;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnExport;
		private System.Windows.Forms.FolderBrowserDialog fbd;
		private System.Windows.Forms.TextBox txtOutput;
		private System.Windows.Forms.CheckBox chkHideProg;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public ExtractAll() => InitializeComponent();

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components is not null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ExtractAll));
			this.rdoSubdirGID = new System.Windows.Forms.RadioButton();
			this.rdoSubdirTID = new System.Windows.Forms.RadioButton();
			this.chkSaveBatch = new System.Windows.Forms.CheckBox();
			this.chkSaveTGI = new System.Windows.Forms.CheckBox();
			this.chkDecompAll = new System.Windows.Forms.CheckBox();
			this.btnOutput = new System.Windows.Forms.Button();
			this.txtOutput = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnExport = new System.Windows.Forms.Button();
			this.fbd = new System.Windows.Forms.FolderBrowserDialog();
			this.chkHideProg = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			// 
			// rdoSubdirGID
			// 
			this.rdoSubdirGID.Location = new System.Drawing.Point(8, 144);
			this.rdoSubdirGID.Name = "rdoSubdirGID";
			this.rdoSubdirGID.Size = new System.Drawing.Size(272, 24);
			this.rdoSubdirGID.TabIndex = 13;
			this.rdoSubdirGID.Text = "Create subfolders for each Group ID";
			// 
			// rdoSubdirTID
			// 
			this.rdoSubdirTID.Location = new System.Drawing.Point(8, 120);
			this.rdoSubdirTID.Name = "rdoSubdirTID";
			this.rdoSubdirTID.Size = new System.Drawing.Size(272, 24);
			this.rdoSubdirTID.TabIndex = 12;
			this.rdoSubdirTID.Text = "Create subfolders for each Type ID";
			// 
			// chkSaveBatch
			// 
			this.chkSaveBatch.Checked = true;
			this.chkSaveBatch.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkSaveBatch.Location = new System.Drawing.Point(136, 88);
			this.chkSaveBatch.Name = "chkSaveBatch";
			this.chkSaveBatch.Size = new System.Drawing.Size(144, 24);
			this.chkSaveBatch.TabIndex = 11;
			this.chkSaveBatch.Text = "Save a .xml batch file";
			// 
			// chkSaveTGI
			// 
			this.chkSaveTGI.Location = new System.Drawing.Point(8, 88);
			this.chkSaveTGI.Name = "chkSaveTGI";
			this.chkSaveTGI.Size = new System.Drawing.Size(128, 24);
			this.chkSaveTGI.TabIndex = 10;
			this.chkSaveTGI.Text = "Save .tgi files";
			// 
			// chkDecompAll
			// 
			this.chkDecompAll.Checked = true;
			this.chkDecompAll.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkDecompAll.Location = new System.Drawing.Point(8, 56);
			this.chkDecompAll.Name = "chkDecompAll";
			this.chkDecompAll.Size = new System.Drawing.Size(272, 24);
			this.chkDecompAll.TabIndex = 9;
			this.chkDecompAll.Text = "Decompress all files";
			// 
			// btnOutput
			// 
			this.btnOutput.FlatStyle = FlatStyle.System;
			this.btnOutput.Location = new System.Drawing.Point(256, 32);
			this.btnOutput.Name = "btnOutput";
			this.btnOutput.Size = new System.Drawing.Size(24, 23);
			this.btnOutput.TabIndex = 16;
			this.btnOutput.Text = "...";
			this.btnOutput.Click += this.btnOutput_Click;
			// 
			// txtOutput
			// 
			this.txtOutput.Location = new System.Drawing.Point(8, 32);
			this.txtOutput.Name = "txtOutput";
			this.txtOutput.Size = new System.Drawing.Size(240, 20);
			this.txtOutput.TabIndex = 15;
			this.txtOutput.Text = "";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.TabIndex = 14;
			this.label1.Text = "Output folder:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.FlatStyle = FlatStyle.System;
			this.btnCancel.Location = new System.Drawing.Point(8, 208);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.TabIndex = 17;
			this.btnCancel.Text = "Cancel";
			// 
			// btnExport
			// 
			this.btnExport.FlatStyle = FlatStyle.System;
			this.btnExport.Location = new System.Drawing.Point(208, 208);
			this.btnExport.Name = "btnExport";
			this.btnExport.TabIndex = 18;
			this.btnExport.Text = "Export";
			this.btnExport.Click += this.btnExport_Click;
			// 
			// fbd
			// 
			this.fbd.Description = "Select the folder to save exported files to:";
			// 
			// chkHideProg
			// 
			this.chkHideProg.Location = new System.Drawing.Point(8, 176);
			this.chkHideProg.Name = "chkHideProg";
			this.chkHideProg.Size = new System.Drawing.Size(272, 24);
			this.chkHideProg.TabIndex = 19;
			this.chkHideProg.Text = "Hide progress (slightly faster for many files)";
			this.chkHideProg.CheckedChanged += this.chkHideProg_CheckedChanged;
			// 
			// ExtractAll
			// 
			this.AcceptButton = this.btnExport;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(288, 234);
			this.Controls.Add(this.chkHideProg);
			this.Controls.Add(this.btnExport);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOutput);
			this.Controls.Add(this.txtOutput);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.rdoSubdirGID);
			this.Controls.Add(this.rdoSubdirTID);
			this.Controls.Add(this.chkSaveBatch);
			this.Controls.Add(this.chkSaveTGI);
			this.Controls.Add(this.chkDecompAll);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.HelpButton = true;
			this.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ExtractAll";
			this.Text = "ExtractAll";
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Each property reads the live control state at the moment it is called rather than a
		/// value saved when the dialog closed.
		/// </summary>
		public bool Decompress   => chkDecompAll.Checked;
		public bool SaveBatch    => chkSaveBatch.Checked;
		public bool SaveTGI      => chkSaveTGI.Checked;
		/// <summary>
		/// Neither subfolder radio button starts checked, so DirsForType and DirsForGroup are both
		/// false unless the user picks one. Both buttons sit on the form itself, so checking one
		/// clears the other.
		/// </summary>
		public bool DirsForType  => rdoSubdirTID.Checked;
		public bool DirsForGroup => rdoSubdirGID.Checked;
		public string OutputPath => txtOutput.Text;
		/// <summary>
		/// The value is inverted, so a checked Hide progress box yields false.
		/// </summary>
		public bool ShowProgress => !chkHideProg.Checked;

		#region Events
		#region Initialization
		private void btnOutput_Click(object sender, EventArgs e)
		{
			// The text box is overwritten only when the folder dialog returns OK, so cancelling
			// keeps any path already typed.
			if (fbd.ShowDialog() == DialogResult.OK)
				txtOutput.Text = fbd.SelectedPath;
		}
		#endregion
		private void btnExport_Click(object sender, EventArgs e)
		{
			// Only an exactly empty string is rejected; whitespace or a folder that does not exist
			// still reaches the caller.
			if (txtOutput.Text == string.Empty)
			{
				MessageBox.Show(this, "You must supply an output path.", "Missing path");
				return;
			}
			// ShowDialog hands this value back to the caller, and Close ends the modal loop.
			DialogResult = DialogResult.OK;
			Close();
		}
		private void chkHideProg_CheckedChanged(object sender, EventArgs e) { }
		#endregion
	}
}
