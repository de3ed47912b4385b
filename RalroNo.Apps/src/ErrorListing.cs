/*
 * A modal dialog that lists error items under a message. The static Show builds it, fills it,
 * shows it and disposes it.
 */
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace RalroNo.Apps
{
	/// <summary>
	/// Lists the errors of a batch job (for example the files that failed to extract).
	/// </summary>
	public class ErrorListing : Form
	{
		private Label lblMessage;
		private ListBox lstErrors;
		private Button btnOK;

		public ErrorListing()
		{
			lblMessage = new Label();
			lblMessage.Location = new Point(8, 8);
			lblMessage.Size = new Size(424, 32);
			lstErrors = new ListBox();
			lstErrors.Location = new Point(8, 44);
			lstErrors.Size = new Size(424, 200);
			// Long error lines get a sideways scroll bar instead of being cut off.
			lstErrors.HorizontalScrollbar = true;
			btnOK = new Button();
			btnOK.Text = "OK";
			btnOK.DialogResult = DialogResult.OK;
			btnOK.Location = new Point(357, 252);
			Controls.Add(lblMessage);
			Controls.Add(lstErrors);
			Controls.Add(btnOK);
			AcceptButton = btnOK;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(440, 284);
		}

		public static void Show(IWin32Window owner, string title, string msg, ArrayList errors)
		{
			ErrorListing dlg = new ErrorListing();
			dlg.Text = title;
			dlg.lblMessage.Text = msg;
			// Each item is shown by its ToString, so the list can hold strings or any other
			// objects.
			foreach(object err in errors)
				dlg.lstErrors.Items.Add(err.ToString());
			// Blocks until the user closes the dialog, and OK is its only button.
			dlg.ShowDialog(owner);
			dlg.Dispose();
		}
	}
}
