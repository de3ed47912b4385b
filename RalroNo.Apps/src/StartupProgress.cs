/*
 * A fixed-size splash form reports startup progress with a bold step label, a sub-step label, a
 * progress bar and a row of five icon slots. Callers drive it through Update, NextIcon and
 * FinalIcon. Each of these repaints at once and pumps pending messages, so the form stays drawn
 * while startup work blocks the thread. NextIcon and FinalIcon share iconCount.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DraleRen.Forms;

namespace RalroNo.Apps
{
	public class StartupProgress : System.Windows.Forms.Form
	{
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label lblStep;
		private System.Windows.Forms.Panel pnlIcons;
		private System.Windows.Forms.PictureBox picIcon3;
		private System.Windows.Forms.Label lblSubStep;
		private System.Windows.Forms.PictureBox picIcon5;
		private System.Windows.Forms.PictureBox picIcon4;
		private System.Windows.Forms.PictureBox picIcon2;
		private System.Windows.Forms.PictureBox picIcon1;
		private SimpleProgressBar progress;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Counts every NextIcon call and keeps growing past 5. Only its comparison with 5 matters,
		/// so only the values 0 to 4 are ever used as panel indexes.
		/// </summary>
		private int iconCount = 0;

		public StartupProgress()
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
			// Runs whether or not disposing is true, so the Form's own cleanup is never skipped.
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(StartupProgress));
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.lblStep = new System.Windows.Forms.Label();
			this.lblSubStep = new System.Windows.Forms.Label();
			this.pnlIcons = new System.Windows.Forms.Panel();
			this.picIcon1 = new System.Windows.Forms.PictureBox();
			this.picIcon2 = new System.Windows.Forms.PictureBox();
			this.picIcon3 = new System.Windows.Forms.PictureBox();
			this.picIcon4 = new System.Windows.Forms.PictureBox();
			this.picIcon5 = new System.Windows.Forms.PictureBox();
			this.progress = new DraleRen.Forms.SimpleProgressBar();
			this.pnlIcons.SuspendLayout();
			this.SuspendLayout();
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(8, 8);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(56, 64);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.pictureBox1.TabIndex = 1;
			this.pictureBox1.TabStop = false;
			// 
			// lblStep
			// 
			this.lblStep.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblStep.Location = new System.Drawing.Point(72, 8);
			this.lblStep.Name = "lblStep";
			this.lblStep.Size = new System.Drawing.Size(216, 16);
			this.lblStep.TabIndex = 2;
			this.lblStep.Text = "Starting RalroNo...";
			// 
			// lblSubStep
			// 
			this.lblSubStep.Location = new System.Drawing.Point(72, 24);
			this.lblSubStep.Name = "lblSubStep";
			this.lblSubStep.Size = new System.Drawing.Size(216, 32);
			this.lblSubStep.TabIndex = 3;
			this.lblSubStep.Text = "Initializing...";
			// 
			// pnlIcons
			// 
			this.pnlIcons.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.pnlIcons.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.pnlIcons.Controls.Add(this.picIcon1);
			this.pnlIcons.Controls.Add(this.picIcon2);
			this.pnlIcons.Controls.Add(this.picIcon3);
			this.pnlIcons.Controls.Add(this.picIcon4);
			this.pnlIcons.Controls.Add(this.picIcon5);
			this.pnlIcons.Location = new System.Drawing.Point(8, 80);
			this.pnlIcons.Name = "pnlIcons";
			this.pnlIcons.Size = new System.Drawing.Size(280, 56);
			this.pnlIcons.TabIndex = 4;
			// 
			// picIcon1
			// 
			this.picIcon1.Location = new System.Drawing.Point(8, 8);
			this.picIcon1.Name = "picIcon1";
			this.picIcon1.Size = new System.Drawing.Size(40, 40);
			this.picIcon1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.picIcon1.TabIndex = 4;
			this.picIcon1.TabStop = false;
			// 
			// picIcon2
			// 
			this.picIcon2.Location = new System.Drawing.Point(64, 8);
			this.picIcon2.Name = "picIcon2";
			this.picIcon2.Size = new System.Drawing.Size(40, 40);
			this.picIcon2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.picIcon2.TabIndex = 3;
			this.picIcon2.TabStop = false;
			// 
			// picIcon3
			// 
			this.picIcon3.Location = new System.Drawing.Point(120, 8);
			this.picIcon3.Name = "picIcon3";
			this.picIcon3.Size = new System.Drawing.Size(40, 40);
			this.picIcon3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.picIcon3.TabIndex = 2;
			this.picIcon3.TabStop = false;
			// 
			// picIcon4
			// 
			this.picIcon4.Location = new System.Drawing.Point(176, 8);
			this.picIcon4.Name = "picIcon4";
			this.picIcon4.Size = new System.Drawing.Size(40, 40);
			this.picIcon4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.picIcon4.TabIndex = 1;
			this.picIcon4.TabStop = false;
			// 
			// picIcon5
			// 
			this.picIcon5.Location = new System.Drawing.Point(232, 8);
			this.picIcon5.Name = "picIcon5";
			this.picIcon5.Size = new System.Drawing.Size(40, 40);
			this.picIcon5.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.picIcon5.TabIndex = 0;
			this.picIcon5.TabStop = false;
			// 
			// progress
			// 
			this.progress.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.progress.BackColor = System.Drawing.SystemColors.Control;
			this.progress.BackGradEnd = System.Drawing.SystemColors.ControlLightLight;
			this.progress.BackGradStart = System.Drawing.SystemColors.ControlDark;
			this.progress.BarColor = System.Drawing.SystemColors.Highlight;
			this.progress.BarGradEnd = System.Drawing.SystemColors.ControlDark;
			this.progress.BarGradient = true;
			this.progress.BarGradStart = System.Drawing.SystemColors.Control;
			this.progress.BorderColor = System.Drawing.SystemColors.ControlDark;
			this.progress.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
			this.progress.HatchColor1 = System.Drawing.SystemColors.ControlDark;
			this.progress.HatchColor2 = System.Drawing.SystemColors.ControlLight;
			this.progress.Location = new System.Drawing.Point(64, 56);
			this.progress.Maximum = 100;
			this.progress.Minimum = 0;
			this.progress.Name = "progress";
			this.progress.PercentType = true;
			this.progress.ShowPercent = false;
			this.progress.Size = new System.Drawing.Size(224, 16);
			this.progress.Step = 5;
			this.progress.TabIndex = 6;
			this.progress.Value = 0;
			// 
			// StartupProgress
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(292, 144);
			this.ControlBox = false;
			this.Controls.Add(this.progress);
			this.Controls.Add(this.pnlIcons);
			this.Controls.Add(this.lblSubStep);
			this.Controls.Add(this.lblStep);
			this.Controls.Add(this.pictureBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "StartupProgress";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Starting RalroNo...Please wait...";
			this.pnlIcons.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Worked example: Percent 0.4 gives (int)(100 * 0.4) = 40. The cast truncates, so 0.999
		/// gives 99, not 100.
		/// </summary>
		public void Update(string Step, string SubStep, float Percent)
		{
			// Percent is a fraction, not a percentage: with Maximum 100, 0.25 gives 25.
			progress.Value = (int)(progress.Maximum * Percent);
			lblStep.Text = Step;
			lblSubStep.Text = SubStep;
			// This calls the parameterless Control.Update and not this method. It repaints now,
			// and DoEvents pumps pending messages so the splash redraws while startup work holds
			// the UI thread.
			this.Update();
			Application.DoEvents();
		}

		/// <summary>
		/// Replaces the caption set in InitializeComponent.
		/// </summary>
		public void SetTitle(string title)
		{
			Text = title;
		}

		public void FinalIcon(Image image)
		{
			// Only the centre slot keeps an image. iconCount is left as is, so a later NextIcon
			// keeps shifting.
			picIcon1.Image = null;
			picIcon2.Image = null;
			picIcon3.Image = image;
			picIcon4.Image = null;
			picIcon5.Image = null;
			this.Update();
			Application.DoEvents();
		}

		public void NextIcon(Image image)
		{
			// On the sixth call iconCount is 5, so the shifting branch runs from then on.
			if (iconCount < 5)
			{
				// The Controls index follows add order, so index 0 is picIcon1 at the left and
				// slots fill left to right.
				PictureBox pb = (PictureBox) pnlIcons.Controls[iconCount];
				pb.Image = image;
				iconCount++;
			}
			else
			{
				// Once all five slots are full, images shift one slot left, the oldest drops out
				// and the new one enters at the right.
				picIcon1.Image = picIcon2.Image;
				picIcon2.Image = picIcon3.Image;
				picIcon3.Image = picIcon4.Image;
				picIcon4.Image = picIcon5.Image;
				picIcon5.Image = image;
				iconCount++;
			}
			this.Update();
			Application.DoEvents();
		}

	}
}
