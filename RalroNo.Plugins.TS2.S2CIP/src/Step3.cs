/*
 * Collects the files that must be installed before the package. Add takes one file, records its
 * full path, the web page text and the file's MD5 hash, and lists path and page. Remove deletes
 * the selected rows. Dependancies exposes the live list rows, each carrying its DependItem in Tag.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Windows.Forms;

namespace RalroNo.Plugins.TS2.S2CIP
{
	/// <summary>
	/// Wizard step 3: the files the package needs installed first, each with the web page it is
	/// got from.
	/// </summary>
	public class Step3 : UserControl
	{
		private System.Windows.Forms.Label lblInfo;
		private System.Windows.Forms.ListView lvDepends;
		private System.Windows.Forms.ColumnHeader colPath;
		private System.Windows.Forms.ColumnHeader colUrl;
		private System.Windows.Forms.Label lblUrl;
		private System.Windows.Forms.TextBox txtUrl;
		private System.Windows.Forms.Button btnAdd;
		private System.Windows.Forms.Button btnRemove;

		public Step3()
		{
			InitializeComponent();
		}

		/// <summary>
		/// The listed dependancies; each item's Tag is its DependItem.
		/// </summary>
		public ListView.ListViewItemCollection Dependancies
		{
			get { return lvDepends.Items; }
		}

		private void InitializeComponent()
		{
			this.lblInfo = new System.Windows.Forms.Label();
			this.lvDepends = new System.Windows.Forms.ListView();
			this.colPath = new System.Windows.Forms.ColumnHeader();
			this.colUrl = new System.Windows.Forms.ColumnHeader();
			this.lblUrl = new System.Windows.Forms.Label();
			this.txtUrl = new System.Windows.Forms.TextBox();
			this.btnAdd = new System.Windows.Forms.Button();
			this.btnRemove = new System.Windows.Forms.Button();
			this.SuspendLayout();
			this.lblInfo.Location = new System.Drawing.Point(8, 8);
			this.lblInfo.Size = new System.Drawing.Size(400, 32);
			this.lblInfo.Text = "Step 3 of 4: add the files that must be installed before this package, and where to get them.";
			this.colPath.Text = "File";
			this.colPath.Width = 200;
			this.colUrl.Text = "Web page";
			this.colUrl.Width = 190;
			this.lvDepends.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.colPath, this.colUrl });
			this.lvDepends.FullRowSelect = true;
			this.lvDepends.Location = new System.Drawing.Point(8, 40);
			this.lvDepends.Name = "lvDepends";
			this.lvDepends.Size = new System.Drawing.Size(400, 232);
			this.lvDepends.View = System.Windows.Forms.View.Details;
			this.lblUrl.Location = new System.Drawing.Point(8, 280);
			this.lblUrl.Size = new System.Drawing.Size(72, 20);
			this.lblUrl.Text = "Web page:";
			this.txtUrl.Location = new System.Drawing.Point(88, 280);
			this.txtUrl.Name = "txtUrl";
			this.txtUrl.Size = new System.Drawing.Size(320, 20);
			this.btnAdd.Location = new System.Drawing.Point(248, 336);
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.Text = "Add...";
			this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
			this.btnRemove.Location = new System.Drawing.Point(332, 336);
			this.btnRemove.Name = "btnRemove";
			this.btnRemove.Text = "Remove";
			this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
			this.Controls.Add(this.lblInfo);
			this.Controls.Add(this.lvDepends);
			this.Controls.Add(this.lblUrl);
			this.Controls.Add(this.txtUrl);
			this.Controls.Add(this.btnAdd);
			this.Controls.Add(this.btnRemove);
			this.Name = "Step3";
			this.Size = new System.Drawing.Size(424, 381);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Adds the chosen file with the web page typed in and the MD5 hash of the file, which the
		/// installer compares with the installed one.
		/// </summary>
		private void btnAdd_Click(object sender, System.EventArgs e)
		{
			OpenFileDialog dialog = new OpenFileDialog();
			// Cancelling the dialog adds nothing.
			if (dialog.ShowDialog(this) != DialogResult.OK)
				return;
			DependItem item = new DependItem();
			item.depPath = dialog.FileName;
			// The web page text is taken as typed and is not checked; an empty box stores an empty
			// string.
			item.webUrl = txtUrl.Text;
			// The file is hashed while the dialog is still in scope, and the using block closes
			// the stream before the row is added.
			using (FileStream fs = File.OpenRead(dialog.FileName))
				item.depHash = BitConverter.ToString(MD5.Create().ComputeHash(fs)).Replace("-", "");
			// Unlike Step2, the first column shows the full path, not just the file name.
			ListViewItem lvi = new ListViewItem(new string[] { item.depPath, item.webUrl });
			lvi.Tag = item;
			lvDepends.Items.Add(lvi);
		}

		private void btnRemove_Click(object sender, System.EventArgs e)
		{
			// Each pass removes the first selected row until none stay selected.
			while (lvDepends.SelectedItems.Count > 0)
				lvDepends.Items.Remove(lvDepends.SelectedItems[0]);
		}
	}
}
