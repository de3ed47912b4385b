using System.Windows.Forms;

namespace RalroNo.Plugins {
	/// <summary>
	/// A small window that shows the status of a long job: a message with either a detail line or
	/// a percentage. One shared window is shown by Display and closed by Remove.
	/// </summary>
	public class PopupStatus : Form {
		private Label lblStatus;
		private Label lblDetail;
		private ProgressBar prgPercent;
		private static PopupStatus m_win = null;

		public PopupStatus() {
			InitializeComponent();
		}

		private void InitializeComponent() {
			this.lblStatus = new Label();
			this.lblDetail = new Label();
			this.prgPercent = new ProgressBar();
			this.SuspendLayout();

			this.lblStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Bold);
			this.lblStatus.Location = new System.Drawing.Point(8, 8);
			this.lblStatus.Size = new System.Drawing.Size(272, 16);

			this.lblDetail.Location = new System.Drawing.Point(8, 28);
			this.lblDetail.Size = new System.Drawing.Size(272, 16);

			this.prgPercent.Location = new System.Drawing.Point(8, 28);
			this.prgPercent.Size = new System.Drawing.Size(272, 16);
			this.prgPercent.Maximum = 100;

			this.ClientSize = new System.Drawing.Size(288, 52);
			this.ControlBox = false;
			this.Controls.Add(this.prgPercent);
			this.Controls.Add(this.lblDetail);
			this.Controls.Add(this.lblStatus);
			this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
			this.Name = "PopupStatus";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "Please wait...";
			this.ResumeLayout(false);
		}

		private static void Show(string status) {
			if (m_win == null)
				m_win = new PopupStatus();
			m_win.lblStatus.Text = status;
			m_win.Show();
		}

		/// <summary>
		/// Shows the status with a detail line, e.g. the name of the file being read.
		/// </summary>
		public static void Display(string status, string detail) {
			Show(status);
			m_win.prgPercent.Visible = false;
			m_win.lblDetail.Visible = true;
			m_win.lblDetail.Text = detail;
			// Lets the window paint while the caller keeps the UI thread busy.
			Application.DoEvents();
		}

		/// <summary>
		/// Shows the status with a percentage (0 to 100) in the progress bar.
		/// </summary>
		public static void Display(string status, int percent) {
			Show(status);
			m_win.lblDetail.Visible = false;
			m_win.prgPercent.Visible = true;
			m_win.prgPercent.Value = percent;
			Application.DoEvents();
		}

		public static void Remove() {
			if (m_win != null) {
				m_win.Close();
				m_win = null;
			}
		}
	}
}
