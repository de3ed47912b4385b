/*
 * Keeps one shared progress popup for long-running work. Display builds the window on first use
 * and reuses it after that. Each call updates the title, step, info text and the bar's range and
 * position, shows the window and pumps pending messages so it repaints while the caller keeps
 * working. Remove closes the window and clears the shared reference.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace RalroNo.Plugins.TS2.Charred
{
	public class PopupProgress : System.Windows.Forms.Form
	{
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label lblStep;
		private System.Windows.Forms.Label lblInfo;
        private DraleRen.Forms.SimpleProgressBar sprgProgress;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Shared popup instance; null whenever no popup has been created or after Remove.
        /// </summary>
        private static PopupProgress m_win = null;
		public PopupProgress()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.lblStep = new System.Windows.Forms.Label();
			this.lblInfo = new System.Windows.Forms.Label();
			this.sprgProgress = new DraleRen.Forms.SimpleProgressBar();
			this.SuspendLayout();

            System.Resources.ResourceManager resources = new 
            System.Resources.ResourceManager(typeof(PopupProgress));
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(8, 8);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(48, 48);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.pictureBox1.TabIndex = 0;
			this.pictureBox1.TabStop = false;

			this.lblStep.Font = new Font("Microsoft Sans Serif", 8.25f,FontStyle.Bold,GraphicsUnit.Point, ((byte)(0)));
			this.lblStep.Location = new System.Drawing.Point(64, 8);
			this.lblStep.Name = "lblStep";
			this.lblStep.Size = new System.Drawing.Size(216, 16);
			this.lblStep.TabIndex = 1;
			this.lblStep.Text = "Step";

			this.lblInfo.Location = new System.Drawing.Point(64, 24);
			this.lblInfo.Name = "lblInfo";
			this.lblInfo.Size = new System.Drawing.Size(216, 40);
			this.lblInfo.TabIndex = 2;
			this.lblInfo.Text = "Info";

			this.sprgProgress.BackColor = System.Drawing.Color.White;
			this.sprgProgress.BackGradEnd = System.Drawing.Color.LightGray;
			this.sprgProgress.BackGradStart = System.Drawing.Color.Gray;
			this.sprgProgress.BarColor = System.Drawing.Color.DarkGray;
			this.sprgProgress.BarGradEnd = System.Drawing.Color.Gray;
			this.sprgProgress.BarGradient = true;
			this.sprgProgress.BarGradStart = System.Drawing.Color.LightGray;
			this.sprgProgress.BorderColor = System.Drawing.Color.DarkGray;
			this.sprgProgress.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F);
			this.sprgProgress.HatchColor1 = System.Drawing.SystemColors.Control;
			this.sprgProgress.HatchColor2 = System.Drawing.SystemColors.ControlDark;
			this.sprgProgress.Location = new System.Drawing.Point(8, 64);
			this.sprgProgress.Maximum = 100;
			this.sprgProgress.Minimum = 0;
			this.sprgProgress.Name = "sprgProgress";
			this.sprgProgress.PercentType = true;
			this.sprgProgress.ShowPercent = false;
			this.sprgProgress.Size = new System.Drawing.Size(272, 16);
			this.sprgProgress.Step = 5;
			this.sprgProgress.TabIndex = 3;
			this.sprgProgress.Value = 0;

			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(288, 89);
			this.ControlBox = false;
			this.Controls.Add(this.sprgProgress);
			this.Controls.Add(this.lblInfo);
			this.Controls.Add(this.lblStep);
			this.Controls.Add(this.pictureBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "PopupProgress";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Progress";
			this.ResumeLayout(false);
		}
		#endregion
		public static void Display(string Title, string Step, string Info,int max, int cur)
		{
			if(m_win == null)
				m_win = new PopupProgress();
			m_win.Text = Title;
			m_win.lblStep.Text = Step;
			m_win.lblInfo.Text = Info;
			m_win.sprgProgress.Maximum = max;
			m_win.sprgProgress.Value = cur;
			m_win.Show();
			// Processes queued window messages so the new text and bar value paint even though the
			// calling thread stays busy.
			System.Windows.Forms.Application.DoEvents();
		}
		public static void Remove()
		{
			if(m_win != null)
			{
				m_win.Close();
				// Clearing the reference makes the next Display create a new form instead of
				// reusing the closed one.
				m_win = null;
			}
		}
	}
}
