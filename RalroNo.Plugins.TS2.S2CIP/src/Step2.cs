/*
 * Collects the files an installer will carry. Add lets the user pick several files at once and,
 * for each one, stores a FileItem holding the full source path, the destination text and the two
 * checkbox states as they stand at that moment; the list row shows the file name and the
 * destination. Remove deletes the selected rows. Files hands the wizard the live list rows, not a
 * copy.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace RalroNo.Plugins.TS2.S2CIP
{
	/// <summary>
	/// Wizard step 2: the files the installer carries, each with the folder it goes to.
	/// </summary>
	public class Step2 : UserControl
	{
		private System.Windows.Forms.Label lblInfo;
		private System.Windows.Forms.ListView lvFiles;
		private System.Windows.Forms.ColumnHeader colFile;
		private System.Windows.Forms.ColumnHeader colDest;
		private System.Windows.Forms.Label lblDest;
		private System.Windows.Forms.TextBox txtDest;
		private System.Windows.Forms.CheckBox chkRequired;
		private System.Windows.Forms.CheckBox chkFixed;
		private System.Windows.Forms.Button btnAdd;
		private System.Windows.Forms.Button btnRemove;

		public Step2()
		{
			InitializeComponent();
		}

		/// <summary>
		/// The listed files; each item's Tag is its FileItem.
		/// </summary>
		public ListView.ListViewItemCollection Files
		{
			get { return lvFiles.Items; }
		}

		/// <summary>
		/// Required starts checked and Fixed unchecked, so a file added without touching either box
		/// is required and not fixed.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblInfo = new System.Windows.Forms.Label();
			this.lvFiles = new System.Windows.Forms.ListView();
			this.colFile = new System.Windows.Forms.ColumnHeader();
			this.colDest = new System.Windows.Forms.ColumnHeader();
			this.lblDest = new System.Windows.Forms.Label();
			this.txtDest = new System.Windows.Forms.TextBox();
			this.chkRequired = new System.Windows.Forms.CheckBox();
			this.chkFixed = new System.Windows.Forms.CheckBox();
			this.btnAdd = new System.Windows.Forms.Button();
			this.btnRemove = new System.Windows.Forms.Button();
			this.SuspendLayout();
			this.lblInfo.Location = new System.Drawing.Point(8, 8);
			this.lblInfo.Size = new System.Drawing.Size(400, 32);
			this.lblInfo.Text = "Step 2 of 4: add the files to install and the folder each one goes to.";
			this.colFile.Text = "File";
			this.colFile.Width = 200;
			this.colDest.Text = "Destination";
			this.colDest.Width = 190;
			this.lvFiles.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.colFile, this.colDest });
			this.lvFiles.FullRowSelect = true;
			this.lvFiles.Location = new System.Drawing.Point(8, 40);
			this.lvFiles.Name = "lvFiles";
			this.lvFiles.Size = new System.Drawing.Size(400, 232);
			this.lvFiles.View = System.Windows.Forms.View.Details;
			this.lblDest.Location = new System.Drawing.Point(8, 280);
			this.lblDest.Size = new System.Drawing.Size(72, 20);
			this.lblDest.Text = "Destination:";
			this.txtDest.Location = new System.Drawing.Point(88, 280);
			this.txtDest.Name = "txtDest";
			this.txtDest.Size = new System.Drawing.Size(320, 20);
			this.chkRequired.Checked = true;
			this.chkRequired.Location = new System.Drawing.Point(88, 304);
			this.chkRequired.Name = "chkRequired";
			this.chkRequired.Size = new System.Drawing.Size(120, 20);
			this.chkRequired.Text = "Required";
			this.chkFixed.Location = new System.Drawing.Point(216, 304);
			this.chkFixed.Name = "chkFixed";
			this.chkFixed.Size = new System.Drawing.Size(120, 20);
			this.chkFixed.Text = "Fixed";
			this.btnAdd.Location = new System.Drawing.Point(248, 336);
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.Text = "Add...";
			this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
			this.btnRemove.Location = new System.Drawing.Point(332, 336);
			this.btnRemove.Name = "btnRemove";
			this.btnRemove.Text = "Remove";
			this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
			this.Controls.Add(this.lblInfo);
			this.Controls.Add(this.lvFiles);
			this.Controls.Add(this.lblDest);
			this.Controls.Add(this.txtDest);
			this.Controls.Add(this.chkRequired);
			this.Controls.Add(this.chkFixed);
			this.Controls.Add(this.btnAdd);
			this.Controls.Add(this.btnRemove);
			this.Name = "Step2";
			this.Size = new System.Drawing.Size(424, 381);
			this.ResumeLayout(false);
		}

		private void btnAdd_Click(object sender, System.EventArgs e)
		{
			OpenFileDialog dialog = new OpenFileDialog();
			dialog.Multiselect = true;
			// Cancelling the dialog adds nothing.
			if (dialog.ShowDialog(this) != DialogResult.OK)
				return;
			foreach (string path in dialog.FileNames)
			{
				FileItem item = new FileItem();
				item.srcPath = path;
				// Destination and flags are copied per file when it is added, so changing the box
				// or checkboxes later leaves rows already listed unchanged.
				item.dstPath = txtDest.Text;
				item.isRequired = chkRequired.Checked;
				item.isFixed = chkFixed.Checked;
				// The row shows only the file name, while the FileItem in Tag keeps the full path.
				ListViewItem lvi = new ListViewItem(new string[] { Path.GetFileName(path), item.dstPath });
				lvi.Tag = item;
				lvFiles.Items.Add(lvi);
			}
		}

		private void btnRemove_Click(object sender, System.EventArgs e)
		{
			// Each pass removes the first selected row, which shrinks SelectedItems, so the loop
			// ends once nothing is left selected.
			while (lvFiles.SelectedItems.Count > 0)
				lvFiles.Items.Remove(lvFiles.SelectedItems[0]);
		}
	}
}
