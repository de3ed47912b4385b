using System.Drawing;
using System.Windows.Forms;

namespace RalroNo.Plugins {
	/// <summary>
	/// A dialog that shows a message above an error report the user can read and copy.
	/// </summary>
	public class ErrorReportList : Form {
		private Label lblMessage;
		private TextBox txtReport;
		private Button btnOK;

		public ErrorReportList() {
			InitializeComponent();
		}

		private void InitializeComponent() {
			this.lblMessage = new Label();
			this.txtReport = new TextBox();
			this.btnOK = new Button();
			this.SuspendLayout();

			this.lblMessage.Location = new Point(8, 8);
			this.lblMessage.Size = new Size(416, 32);

			this.txtReport.Location = new Point(8, 44);
			this.txtReport.Size = new Size(416, 200);
			this.txtReport.Multiline = true;
			this.txtReport.ReadOnly = true;
			this.txtReport.ScrollBars = ScrollBars.Both;

			this.btnOK.DialogResult = DialogResult.OK;
			this.btnOK.Location = new Point(349, 252);
			this.btnOK.Size = new Size(75, 23);
			this.btnOK.Text = "OK";

			this.AcceptButton = this.btnOK;
			this.ClientSize = new Size(432, 283);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.txtReport);
			this.Controls.Add(this.lblMessage);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ErrorReportList";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Shows the report and waits until the user closes it.
		/// </summary>
		public static void Display(string title, string message, string report) {
			ErrorReportList win = new ErrorReportList();
			win.Text = title;
			win.lblMessage.Text = message;
			// The reports are built with "\n" line ends, which a TextBox shows only as "\r\n".
			win.txtReport.Text = report.Replace("\r\n", "\n").Replace("\n", "\r\n");
			win.ShowDialog();
			win.Dispose();
		}
	}
}
