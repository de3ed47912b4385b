using System.Drawing;
using System.Windows.Forms;

namespace RalroNo.Plugins {
	/// <summary>
	/// A window that shows the progress of a job in steps: an image, the step, a detail line and a
	/// progress bar of cur out of max. One shared window is shown by Display and closed by Remove.
	/// </summary>
	public class PopupProgress : Form {
		private PictureBox picImage;
		private Label lblStep;
		private Label lblInfo;
		private ProgressBar prgProgress;
		private static PopupProgress m_win = null;

		public PopupProgress() {
			InitializeComponent();
		}

		private void InitializeComponent() {
			this.picImage = new PictureBox();
			this.lblStep = new Label();
			this.lblInfo = new Label();
			this.prgProgress = new ProgressBar();
			this.SuspendLayout();

			this.picImage.Location = new Point(8, 8);
			this.picImage.Size = new Size(48, 48);
			this.picImage.SizeMode = PictureBoxSizeMode.CenterImage;

			this.lblStep.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold);
			this.lblStep.Location = new Point(64, 8);
			this.lblStep.Size = new Size(216, 16);

			this.lblInfo.Location = new Point(64, 24);
			this.lblInfo.Size = new Size(216, 40);

			this.prgProgress.Location = new Point(8, 64);
			this.prgProgress.Size = new Size(272, 16);

			this.ClientSize = new Size(288, 89);
			this.ControlBox = false;
			this.Controls.Add(this.prgProgress);
			this.Controls.Add(this.lblInfo);
			this.Controls.Add(this.lblStep);
			this.Controls.Add(this.picImage);
			this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
			this.Name = "PopupProgress";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "Progress";
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Shows the progress. img is an Image, the file name of an image embedded in this library
		/// (e.g. "popup_search.png"), or null for none.
		/// </summary>
		public static void Display(string title, object img, string step, string info, int max, int cur) {
			if (m_win == null)
				m_win = new PopupProgress();
			if (img is string)
				img = new Bitmap(typeof(PopupProgress).Assembly.GetManifestResourceStream("RalroNo.Plugins." + (string)img));
			m_win.ShowProgress(title, (Image)img, step, info, max, cur);
		}

		/// <summary>
		/// Fills the window, shows it and lets it paint.
		/// </summary>
		protected void ShowProgress(string title, Image img, string step, string info, int max, int cur) {
			this.Text = title;
			this.picImage.Image = img;
			this.lblStep.Text = step;
			this.lblInfo.Text = info;
			this.prgProgress.Maximum = max;
			this.prgProgress.Value = cur;
			this.Show();
			// Lets the window paint while the caller keeps the UI thread busy.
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
