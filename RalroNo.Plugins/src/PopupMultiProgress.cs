using System.Drawing;
using System.Windows.Forms;

namespace RalroNo.Plugins {
	/// <summary>
	/// A window that shows the progress of a job with two levels: the overall progress (cur1 of
	/// total1) and, in a second bar below PopupProgress's, the progress within the current item
	/// (cur2 of total2). One shared window is shown by Display and closed by Remove.
	/// </summary>
	public class PopupMultiProgress : PopupProgress {
		private ProgressBar prgCurrent;
		private static PopupMultiProgress m_win = null;

		public PopupMultiProgress() {
			this.prgCurrent = new ProgressBar();
			this.prgCurrent.Location = new Point(8, 84);
			this.prgCurrent.Size = new Size(272, 16);
			this.ClientSize = new Size(288, 109);
			this.Controls.Add(this.prgCurrent);
			this.Name = "PopupMultiProgress";
		}

		public static void Display(string title, Bitmap img, string caption, string detail, int total1, int cur1, int total2, int cur2) {
			if (m_win == null)
				m_win = new PopupMultiProgress();
			m_win.prgCurrent.Maximum = total2;
			m_win.prgCurrent.Value = cur2;
			m_win.ShowProgress(title, img, caption, detail, total1, cur1);
		}

		public static new void Remove() {
			if (m_win != null) {
				m_win.Close();
				m_win = null;
			}
		}
	}
}
