using System.Drawing;
using System.Windows.Forms;

namespace RalroNo.Apps
{
	/// <summary>
	/// Tells the user, on the first start after an upgrade, which version is now installed.
	/// </summary>
	public class RalroNoUpgrade : Form
	{
		public RalroNoUpgrade()
		{
			Label lbl = new Label();
			lbl.Location = new Point(12, 12);
			lbl.Size = new Size(300, 40);
			lbl.Text = "RalroNo has been upgraded to version " + Application.ProductVersion + ".";
			Button btnOK = new Button();
			btnOK.Text = "OK";
			btnOK.DialogResult = DialogResult.OK;
			btnOK.Location = new Point(237, 60);
			Controls.Add(lbl);
			Controls.Add(btnOK);
			AcceptButton = btnOK;
			Text = "RalroNo Upgrade";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(324, 94);
		}
	}
}
