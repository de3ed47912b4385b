/*
 * A modal error dialog whose static Show picks between two button sets and returns the choice as a
 * DialogResult. The constructor creates all three buttons. Show then hides the ones that do not
 * apply and sets the accept and cancel buttons for the case.
 */
using System.Drawing;
using System.Windows.Forms;

namespace RalroNo.Apps
{
	/// <summary>
	/// Shows a logged error. A fatal error can only be acknowledged (Abort); any other error can be
	/// reported (Yes) or passed over (No).
	/// </summary>
	public class ErrorMessageBox : Form
	{
		private Label lblInfo;
		private TextBox txtError;
		private Button btnReport;
		private Button btnContinue;
		private Button btnAbort;

		public ErrorMessageBox()
		{
			lblInfo = new Label();
			lblInfo.Location = new Point(8, 8);
			lblInfo.Size = new Size(464, 20);
			txtError = new TextBox();
			txtError.Multiline = true;
			txtError.ReadOnly = true;
			txtError.ScrollBars = ScrollBars.Both;
			txtError.WordWrap = false;
			txtError.Location = new Point(8, 32);
			txtError.Size = new Size(464, 220);
			btnReport = new Button();
			btnReport.Text = "Report";
			btnReport.DialogResult = DialogResult.Yes;
			btnReport.Location = new Point(316, 260);
			btnContinue = new Button();
			btnContinue.Text = "Continue";
			btnContinue.DialogResult = DialogResult.No;
			btnContinue.Location = new Point(397, 260);
			btnAbort = new Button();
			btnAbort.Text = "Close RalroNo";
			btnAbort.DialogResult = DialogResult.Abort;
			// Sits in the same spot as Report and Continue. Only one set is ever visible, because
			// Show hides the other.
			btnAbort.Location = new Point(372, 260);
			btnAbort.Size = new Size(100, 23);
			Controls.AddRange(new Control[] {lblInfo, txtError, btnReport, btnContinue, btnAbort});
			Text = "RalroNo Error";
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(480, 292);
		}

		public static DialogResult Show(IWin32Window owner, string error, bool fatal)
		{
			ErrorMessageBox dlg = new ErrorMessageBox();
			// Brings every line ending to CRLF so the multiline box breaks lines: "a\nb" and
			// "a\r\nb" both become "a\r\nb". Doing the first Replace first keeps an existing CRLF
			// from turning into CR CR LF.
			dlg.txtError.Text = error.Replace("\r\n", "\n").Replace("\n", "\r\n");
			if(fatal)
			{
				dlg.lblInfo.Text = "A fatal error occurred. RalroNo must close.";
				dlg.btnReport.Visible = false;
				dlg.btnContinue.Visible = false;
				dlg.AcceptButton = dlg.btnAbort;
			}
			else
			{
				dlg.lblInfo.Text = "An error occurred. Report it, or continue working.";
				dlg.btnAbort.Visible = false;
				dlg.AcceptButton = dlg.btnContinue;
				// Enter and Escape both give No, so only the Report button gives Yes.
				dlg.CancelButton = dlg.btnContinue;
			}
			DialogResult result = dlg.ShowDialog(owner);
			dlg.Dispose();
			// Closing the fatal box by its title bar still ends the program.
			if(fatal)
				return DialogResult.Abort;
			return result;
		}
	}
}
