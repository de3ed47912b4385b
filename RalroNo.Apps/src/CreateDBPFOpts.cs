/*
 * A modal dialog that collects a target path and two format flags for a new DBPF file. Callers
 * read Filename, UseVer11 and UseNewIndex after ShowDialog returns OK. The OK and Cancel buttons
 * close it through their DialogResult values, and nothing on the form checks the file name before
 * it closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace RalroNo.Apps
{
	/// <summary>
	/// Asks for the file name and format of a new DBPF file: version 1.0 (index 7.0) or 1.1, and
	/// with 1.1 the old (7.1) or new (7.2) index.
	/// </summary>
	public class CreateDBPFOpts : Form
	{
		private TextBox txtFilename;
		private Button btnBrowse;
		private CheckBox chkVer11;
		private CheckBox chkNewIndex;
		private Button btnOK;
		private Button btnCancel;

		public CreateDBPFOpts()
		{
			Label lbl = new Label();
			lbl.Text = "File name:";
			lbl.Location = new Point(8, 12);
			lbl.Size = new Size(70, 20);
			txtFilename = new TextBox();
			txtFilename.Location = new Point(80, 10);
			txtFilename.Size = new Size(230, 20);
			btnBrowse = new Button();
			btnBrowse.Text = "...";
			btnBrowse.Location = new Point(316, 9);
			btnBrowse.Size = new Size(30, 22);
			btnBrowse.Click += new EventHandler(btnBrowse_Click);
			chkVer11 = new CheckBox();
			chkVer11.Text = "DBPF version 1.1 (The Sims 2)";
			chkVer11.Location = new Point(80, 40);
			chkVer11.Size = new Size(260, 20);
			// Set before the handler is attached, so chkVer11_CheckedChanged does not run here,
			// and the index box starts enabled to match.
			chkVer11.Checked = true;
			chkVer11.CheckedChanged += new EventHandler(chkVer11_CheckedChanged);
			chkNewIndex = new CheckBox();
			chkNewIndex.Text = "New index format (7.2)";
			chkNewIndex.Location = new Point(96, 64);
			chkNewIndex.Size = new Size(240, 20);
			btnOK = new Button();
			btnOK.Text = "OK";
			btnOK.Location = new Point(190, 96);
			btnOK.DialogResult = DialogResult.OK;
			btnCancel = new Button();
			btnCancel.Text = "Cancel";
			btnCancel.DialogResult = DialogResult.Cancel;
			btnCancel.Location = new Point(271, 96);
			Controls.AddRange(new Control[] {lbl, txtFilename, btnBrowse, chkVer11, chkNewIndex, btnOK, btnCancel});
			AcceptButton = btnOK;
			CancelButton = btnCancel;
			Text = "Create New DBPF File";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(356, 130);
		}

		public string Filename
		{
			get { return txtFilename.Text; }
		}

		public bool UseVer11
		{
			get { return chkVer11.Checked; }
		}

		/// <summary>
		/// Reports the box state even while the box is disabled, so it can be true when UseVer11 is
		/// false.
		/// </summary>
		public bool UseNewIndex
		{
			get { return chkNewIndex.Checked; }
		}

		/// <summary>
		/// Keeps the index choice available only for version 1.1. The check mark itself is left as
		/// it was.
		/// </summary>
		private void chkVer11_CheckedChanged(object sender, EventArgs e)
		{
			chkNewIndex.Enabled = chkVer11.Checked;
		}

		private void btnBrowse_Click(object sender, EventArgs e)
		{
			SaveFileDialog sfd = new SaveFileDialog();
			sfd.Title = "New DBPF file";
			sfd.Filter = "DBPF Files (*.dat;*.package)|*.dat;*.package|All Files (*.*)|*.*";
			// The text box changes only when the save dialog returns OK.
			if(sfd.ShowDialog(this) == DialogResult.OK)
				txtFilename.Text = sfd.FileName;
		}
	}
}
