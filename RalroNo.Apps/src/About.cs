/*
 * Builds a fixed-size modal dialog in code: the label reads the assembly's product name and
 * version, and the OK button closes it through its DialogResult and answers Enter as AcceptButton.
 */
using System.Drawing;
using System.Windows.Forms;

namespace RalroNo.Apps
{
	/// <summary>
	/// The Help > About window: the program's name and version.
	/// </summary>
	public class About : Form
	{
		private Label lblAbout;
		private Button btnOK;

		public About()
		{
			lblAbout = new Label();
			lblAbout.Location = new Point(12, 12);
			lblAbout.Size = new Size(300, 60);
			lblAbout.Text = Application.ProductName + "\nVersion " + Application.ProductVersion
				+ "\n\nAn editor for DBPF packages.";
			btnOK = new Button();
			btnOK.Text = "OK";
			btnOK.DialogResult = DialogResult.OK;
			btnOK.Location = new Point(237, 80);
			Controls.Add(lblAbout);
			Controls.Add(btnOK);
			AcceptButton = btnOK;
			Text = "About RalroNo";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(324, 114);
		}

		public static void Show(IWin32Window owner)
		{
			About dlg = new About();
			dlg.ShowDialog(owner);
			// ShowDialog does not dispose the form when it closes, so it is disposed here.
			dlg.Dispose();
		}
	}
}
