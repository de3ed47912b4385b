/*
 * Dialog that takes a library path, typed or picked with a file dialog, and a plug-in class name
 * that starts as "*". It passes both to PluginManager.Install on each Register click. Register has
 * no DialogResult, so the form stays open and several libraries can be registered in turn. Only
 * Close or Escape ends it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using RalroNo.Plugins;

namespace RalroNo.Apps
{
	/// <summary>
	/// Registers the plug-ins of a library (all of them, or the one named) through
	/// PluginManager.Install, as the --install command line does.
	/// </summary>
	public class PluginRegistration : Form
	{
		private TextBox txtLibrary;
		private Button btnBrowse;
		private TextBox txtName;
		private Button btnRegister;
		private Button btnClose;

		public PluginRegistration()
		{
			Label lblLibrary = new Label();
			lblLibrary.Text = "Plug-in library:";
			lblLibrary.Location = new Point(8, 12);
			lblLibrary.Size = new Size(90, 20);
			txtLibrary = new TextBox();
			txtLibrary.Location = new Point(100, 10);
			txtLibrary.Size = new Size(240, 20);
			btnBrowse = new Button();
			btnBrowse.Text = "...";
			btnBrowse.Location = new Point(346, 9);
			btnBrowse.Size = new Size(30, 22);
			btnBrowse.Click += new EventHandler(btnBrowse_Click);
			Label lblName = new Label();
			lblName.Text = "Plug-in class:";
			lblName.Location = new Point(8, 40);
			lblName.Size = new Size(90, 20);
			txtName = new TextBox();
			txtName.Text = "*";
			txtName.Location = new Point(100, 38);
			txtName.Size = new Size(240, 20);
			btnRegister = new Button();
			btnRegister.Text = "Register";
			btnRegister.Location = new Point(220, 70);
			btnRegister.Click += new EventHandler(btnRegister_Click);
			btnClose = new Button();
			btnClose.Text = "Close";
			btnClose.DialogResult = DialogResult.Cancel;
			btnClose.Location = new Point(301, 70);
			Controls.AddRange(new Control[] {lblLibrary, txtLibrary, btnBrowse, lblName, txtName, btnRegister, btnClose});
			// Enter runs Register, not Close.
			AcceptButton = btnRegister;
			CancelButton = btnClose;
			Text = "Register Plug-ins";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(384, 102);
		}

		private void btnBrowse_Click(object sender, EventArgs e)
		{
			OpenFileDialog ofd = new OpenFileDialog();
			ofd.Title = "Plug-in library";
			ofd.Filter = "Plug-in Libraries (*.dll)|*.dll|All Files (*.*)|*.*";
			// On cancel the path box keeps whatever text it already had.
			if(ofd.ShowDialog(this) == DialogResult.OK)
				txtLibrary.Text = ofd.FileName;
		}

		private void btnRegister_Click(object sender, EventArgs e)
		{
			// Both texts go to Install exactly as typed, including an empty path. Any checking of
			// them is left to Install.
			string retval = PluginManager.Install(txtLibrary.Text, txtName.Text);
			// Only an empty string counts as success. Any other return value, null included, takes
			// the error branch and is appended after the fixed message.
			if(retval == string.Empty)
				MessageBox.Show(this, "All plugins were successfully installed.", "Register Plug-ins");
			else
				MessageBox.Show(this, "Errors encountered during plugin installation:\n" + retval, "Register Plug-ins", MessageBoxButtons.OK, MessageBoxIcon.Error);
		}
	}
}
