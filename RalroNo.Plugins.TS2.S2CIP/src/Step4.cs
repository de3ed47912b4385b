/*
 * Holds the path of the installer to write, either typed or picked in a Save dialog filtered to
 * .exe. The Compile button raises the Compile event, and the wizard reads CompileTarget when it
 * handles it.
 */
using System;
using System.Windows.Forms;

namespace RalroNo.Plugins.TS2.S2CIP
{
	/// <summary>
	/// Wizard step 4: the installer file to write; Compile asks the wizard to build it.
	/// </summary>
	public class Step4 : UserControl
	{
		private System.Windows.Forms.Label lblInfo;
		private System.Windows.Forms.Label lblTarget;
		private System.Windows.Forms.TextBox txtTarget;
		private System.Windows.Forms.Button btnBrowse;
		private System.Windows.Forms.Button btnCompile;

		/// <summary>
		/// Raised by the Compile button.
		/// </summary>
		public event EventHandler Compile;

		public Step4()
		{
			InitializeComponent();
		}

		/// <summary>
		/// The path of the installer to write.
		/// </summary>
		public string CompileTarget
		{
			// Returns the box text as it stands, so it can be empty if nothing was entered.
			get { return txtTarget.Text; }
		}

		private void InitializeComponent()
		{
			this.lblInfo = new System.Windows.Forms.Label();
			this.lblTarget = new System.Windows.Forms.Label();
			this.txtTarget = new System.Windows.Forms.TextBox();
			this.btnBrowse = new System.Windows.Forms.Button();
			this.btnCompile = new System.Windows.Forms.Button();
			this.SuspendLayout();
			this.lblInfo.Location = new System.Drawing.Point(8, 8);
			this.lblInfo.Size = new System.Drawing.Size(400, 32);
			this.lblInfo.Text = "Step 4 of 4: choose where to save the installer, then compile it.";
			this.lblTarget.Location = new System.Drawing.Point(8, 48);
			this.lblTarget.Size = new System.Drawing.Size(72, 20);
			this.lblTarget.Text = "Installer:";
			this.txtTarget.Location = new System.Drawing.Point(88, 48);
			this.txtTarget.Name = "txtTarget";
			this.txtTarget.Size = new System.Drawing.Size(240, 20);
			this.btnBrowse.Location = new System.Drawing.Point(332, 46);
			this.btnBrowse.Name = "btnBrowse";
			this.btnBrowse.Text = "Browse...";
			this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
			this.btnCompile.Location = new System.Drawing.Point(332, 88);
			this.btnCompile.Name = "btnCompile";
			this.btnCompile.Text = "Compile";
			this.btnCompile.Click += new System.EventHandler(this.btnCompile_Click);
			this.Controls.Add(this.lblInfo);
			this.Controls.Add(this.lblTarget);
			this.Controls.Add(this.txtTarget);
			this.Controls.Add(this.btnBrowse);
			this.Controls.Add(this.btnCompile);
			this.Name = "Step4";
			this.Size = new System.Drawing.Size(424, 381);
			this.ResumeLayout(false);
		}

		private void btnBrowse_Click(object sender, System.EventArgs e)
		{
			SaveFileDialog dialog = new SaveFileDialog();
			dialog.Filter = "Installer (*.exe)|*.exe";
			// Cancelling the dialog leaves the typed path unchanged.
			if (dialog.ShowDialog(this) == DialogResult.OK)
				txtTarget.Text = dialog.FileName;
		}

		private void btnCompile_Click(object sender, System.EventArgs e)
		{
			// With no subscriber, pressing Compile does nothing.
			if (Compile != null)
				Compile(this, e);
		}
	}
}
