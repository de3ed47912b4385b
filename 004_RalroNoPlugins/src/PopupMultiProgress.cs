using System.Drawing;
using System.Windows.Forms;

namespace RalroNo.Plugins {
	/// <summary>
	/// A window that shows the progress of a job with two levels: the overall progress (cur1 of
	/// total1) and the progress within the current item (cur2 of total2). One shared window is
	/// shown by Display and closed by Remove.
	/// </summary>
	public class PopupMultiProgress : Form {
		private PictureBox picImage;
		private Label lblCaption;
		private Label lblDetail;
		private ProgressBar prgTotal;
		private ProgressBar prgCurrent;
		private static PopupMultiProgress m_win = null;

		public PopupMultiProgress() {
			InitializeComponent();
		}

		private void InitializeComponent() {
			this.picImage = new PictureBox();
			this.lblCaption = new Label();
			this.lblDetail = new Label();
			this.prgTotal = new ProgressBar();
			this.prgCurrent = new ProgressBar();
			this.SuspendLayout();

			this.picImage.Location = new Point(8, 8);
			this.picImage.Size = new Size(48, 48);
			this.picImage.SizeMode = PictureBoxSizeMode.CenterImage;

			this.lblCaption.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold);
			this.lblCaption.Location = new Point(64, 8);
			this.lblCaption.Size = new Size(216, 16);

			this.lblDetail.Location = new Point(64, 24);
			this.lblDetail.Size = new Size(216, 40);

			this.prgTotal.Location = new Point(8, 64);
			this.prgTotal.Size = new Size(272, 16);

			this.prgCurrent.Location = new Point(8, 84);
			this.prgCurrent.Size = new Size(272, 16);

			this.ClientSize = new Size(288, 109);
			this.ControlBox = false;
			this.Controls.Add(this.prgCurrent);
			this.Controls.Add(this.prgTotal);
			this.Controls.Add(this.lblDetail);
			this.Controls.Add(this.lblCaption);
			this.Controls.Add(this.picImage);
			this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
			this.Name = "PopupMultiProgress";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "Progress";
			this.ResumeLayout(false);
		}

		public static void Display(string title, Bitmap img, string caption, string detail, int total1, int cur1, int total2, int cur2) {
			if (m_win == null)
				m_win = new PopupMultiProgress();
			m_win.Text = title;
			m_win.picImage.Image = img;
			m_win.lblCaption.Text = caption;
			m_win.lblDetail.Text = detail;
			m_win.prgTotal.Maximum = total1;
			m_win.prgTotal.Value = cur1;
			m_win.prgCurrent.Maximum = total2;
			m_win.prgCurrent.Value = cur2;
			m_win.Show();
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
