/*
 * A progress window for an extraction, with an overall bar, a per-file bar and labels for the
 * current package and file name. Each method writes straight to the controls and then calls
 * Application.DoEvents so the window repaints while the caller works on the same thread. The field
 * lt records the last time messages were pumped, and only UpdateFile resets it.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using DraleRen.Forms;

namespace RalroNo.Apps
{
	public class ExtractProgress : Form
	{
		private System.Windows.Forms.Label label1;
		private DraleRen.Forms.SimpleProgressBar progTotal;
		private System.Windows.Forms.Label label2;
		private DraleRen.Forms.SimpleProgressBar progFile;
		private System.Windows.Forms.Label lblFile;
		private System.Windows.Forms.Label lblDBPF;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private System.TimeSpan ts;
		/// <summary>
		/// Because lt starts at MinValue, the first update call always pumps messages.
		/// </summary>
		private DateTime lt = DateTime.MinValue;

		public ExtractProgress() => InitializeComponent();
		protected override void Dispose(bool disposing)
		{
			if (disposing && components is not null) components.Dispose();
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.progTotal = new SimpleProgressBar();
			this.label2 = new System.Windows.Forms.Label();
			this.progFile = new SimpleProgressBar();
			this.lblFile = new System.Windows.Forms.Label();
			this.lblDBPF = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(96, 23);
			this.label1.TabIndex = 0;
			this.label1.Text = "Overall progress:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// progTotal
			// 
			this.progTotal.BackColor = System.Drawing.SystemColors.Window;
			this.progTotal.BackGradEnd = System.Drawing.SystemColors.Window;
			this.progTotal.BackGradStart = System.Drawing.SystemColors.ControlDark;
			this.progTotal.BarColor = System.Drawing.SystemColors.Highlight;
			this.progTotal.BarGradEnd = System.Drawing.SystemColors.ControlDarkDark;
			this.progTotal.BarGradient = true;
			this.progTotal.BarGradStart = System.Drawing.SystemColors.ControlLight;
			this.progTotal.BorderColor = System.Drawing.SystemColors.ControlDark;
			this.progTotal.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F);
			this.progTotal.HatchColor1 = System.Drawing.SystemColors.ControlDark;
			this.progTotal.HatchColor2 = System.Drawing.SystemColors.ControlLight;
			this.progTotal.Location = new System.Drawing.Point(8, 32);
			this.progTotal.Maximum = 100;
			this.progTotal.Minimum = 0;
			this.progTotal.Name = "progTotal";
			this.progTotal.PercentType = false;
			this.progTotal.ShowPercent = false;
			this.progTotal.Size = new System.Drawing.Size(336, 16);
			this.progTotal.Step = 5;
			this.progTotal.TabIndex = 1;
			this.progTotal.Value = 0;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 56);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(336, 23);
			this.label2.TabIndex = 2;
			this.label2.Text = "Current file progress:";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// progFile
			// 
			this.progFile.BackColor = System.Drawing.SystemColors.Window;
			this.progFile.BackGradEnd = System.Drawing.SystemColors.Window;
			this.progFile.BackGradStart = System.Drawing.SystemColors.ControlDark;
			this.progFile.BarColor = System.Drawing.SystemColors.Highlight;
			this.progFile.BarGradEnd = System.Drawing.SystemColors.ControlDarkDark;
			this.progFile.BarGradient = true;
			this.progFile.BarGradStart = System.Drawing.SystemColors.ControlLight;
			this.progFile.BorderColor = System.Drawing.SystemColors.ControlDark;
			this.progFile.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F);
			this.progFile.HatchColor1 = System.Drawing.SystemColors.ControlDark;
			this.progFile.HatchColor2 = System.Drawing.SystemColors.ControlLight;
			this.progFile.Location = new System.Drawing.Point(8, 120);
			this.progFile.Maximum = 100;
			this.progFile.Minimum = 0;
			this.progFile.Name = "progFile";
			this.progFile.PercentType = false;
			this.progFile.ShowPercent = false;
			this.progFile.Size = new System.Drawing.Size(336, 16);
			this.progFile.Step = 5;
			this.progFile.TabIndex = 3;
			this.progFile.Value = 0;
			// 
			// lblFile
			// 
			this.lblFile.Location = new System.Drawing.Point(8, 80);
			this.lblFile.Name = "lblFile";
			this.lblFile.Size = new System.Drawing.Size(336, 40);
			this.lblFile.TabIndex = 4;
			this.lblFile.Text = "(no file)";
			// 
			// lblDBPF
			// 
			this.lblDBPF.Location = new System.Drawing.Point(104, 8);
			this.lblDBPF.Name = "lblDBPF";
			this.lblDBPF.Size = new System.Drawing.Size(240, 23);
			this.lblDBPF.TabIndex = 5;
			this.lblDBPF.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// ExtractProgress
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(354, 144);
			this.Controls.Add(this.lblDBPF);
			this.Controls.Add(this.lblFile);
			this.Controls.Add(this.progFile);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.progTotal);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "ExtractProgress";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "File extract progress";
			this.ResumeLayout(false);
		}
		#endregion

		public void UpdateOverall(int cur, int max)
		{
			progTotal.Maximum = max;
			progTotal.Value = cur;
			progTotal.Invalidate();
			// This half-second check uses lt but never resets it. Once half a second has passed
			// since the last pump in UpdateFile, every overall update pumps until UpdateFile moves
			// lt forward again.
			ts = DateTime.Now - lt;
			if (ts.TotalSeconds > 0.5)
				Application.DoEvents();
		}

		/// <summary>
		/// Name changes pump messages at once, with no throttling, so the new label shows
		/// immediately.
		/// </summary>
		public void SetFileName(string filename)
		{
			lblFile.Text = filename;
			Application.DoEvents();
		}

		public void UpdateFile(int cur, int max)
		{
			progFile.Maximum = max;
			progFile.Value = cur;
			progFile.Invalidate();
			ts = DateTime.Now - lt;
			// Calls made 0.3 s apart pump only on the fourth call (1.2 s > 1), after which lt
			// moves to now.
			if (ts.TotalSeconds > 1)
			{
				Application.DoEvents();
				lt = DateTime.Now;
			}
		}

		public void SetDBPFName(string dbpfname)
		{
			lblDBPF.Text = dbpfname;
			Application.DoEvents();
		}
	}
}
