/*
 * First wizard page, which holds the package name, author, logo and border colour in its own
 * controls. The public properties read those controls directly, so each call returns what is shown
 * at that moment. The two buttons open dialogs and write only to the picture box or the colour
 * panel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace RalroNo.Plugins.TS2.S2CIP
{
	/// <summary>
	/// Wizard step 1: the package's logo, the border colour of the installer, the author and the
	/// package name.
	/// </summary>
	public class Step1 : UserControl
	{
		private System.Windows.Forms.Label lblInfo;
		private System.Windows.Forms.Label lblName;
		private System.Windows.Forms.TextBox txtName;
		private System.Windows.Forms.Label lblAuthor;
		private System.Windows.Forms.TextBox txtAuthor;
		private System.Windows.Forms.PictureBox picLogo;
		private System.Windows.Forms.Button btnLogo;
		private System.Windows.Forms.Panel pnlColor;
		private System.Windows.Forms.Button btnColor;

		public Step1()
		{
			InitializeComponent();
		}

		/// <summary>
		/// The logo shown by the installer (none until one is chosen).
		/// </summary>
		public Image LogoImage
		{
			get { return picLogo.Image; }
		}

		/// <summary>
		/// The colour of the installer's border.
		/// </summary>
		public Color BorderColor
		{
			// The panel's background is the stored colour. It is SteelBlue from
			// InitializeComponent until btnColor_Click changes it.
			get { return pnlColor.BackColor; }
		}

		public string PropAuthor
		{
			// Returns the text as typed, with no trimming, so it is empty if nothing was entered.
			get { return txtAuthor.Text; }
		}

		public string PropName
		{
			get { return txtName.Text; }
		}

		private void InitializeComponent()
		{
			this.lblInfo = new System.Windows.Forms.Label();
			this.lblName = new System.Windows.Forms.Label();
			this.txtName = new System.Windows.Forms.TextBox();
			this.lblAuthor = new System.Windows.Forms.Label();
			this.txtAuthor = new System.Windows.Forms.TextBox();
			this.picLogo = new System.Windows.Forms.PictureBox();
			this.btnLogo = new System.Windows.Forms.Button();
			this.pnlColor = new System.Windows.Forms.Panel();
			this.btnColor = new System.Windows.Forms.Button();
			this.SuspendLayout();
			this.lblInfo.Location = new System.Drawing.Point(8, 8);
			this.lblInfo.Size = new System.Drawing.Size(400, 32);
			this.lblInfo.Text = "Step 1 of 4: name your package and choose how its installer looks.";
			this.lblName.Location = new System.Drawing.Point(8, 48);
			this.lblName.Size = new System.Drawing.Size(96, 20);
			this.lblName.Text = "Package name:";
			this.txtName.Location = new System.Drawing.Point(112, 48);
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(296, 20);
			this.lblAuthor.Location = new System.Drawing.Point(8, 80);
			this.lblAuthor.Size = new System.Drawing.Size(96, 20);
			this.lblAuthor.Text = "Author:";
			this.txtAuthor.Location = new System.Drawing.Point(112, 80);
			this.txtAuthor.Name = "txtAuthor";
			this.txtAuthor.Size = new System.Drawing.Size(296, 20);
			this.picLogo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.picLogo.Location = new System.Drawing.Point(112, 112);
			this.picLogo.Name = "picLogo";
			this.picLogo.Size = new System.Drawing.Size(296, 96);
			this.picLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.btnLogo.Location = new System.Drawing.Point(8, 112);
			this.btnLogo.Name = "btnLogo";
			this.btnLogo.Size = new System.Drawing.Size(96, 23);
			this.btnLogo.Text = "Logo...";
			this.btnLogo.Click += new System.EventHandler(this.btnLogo_Click);
			this.pnlColor.BackColor = System.Drawing.Color.SteelBlue;
			this.pnlColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnlColor.Location = new System.Drawing.Point(112, 216);
			this.pnlColor.Name = "pnlColor";
			this.pnlColor.Size = new System.Drawing.Size(296, 23);
			this.btnColor.Location = new System.Drawing.Point(8, 216);
			this.btnColor.Name = "btnColor";
			this.btnColor.Size = new System.Drawing.Size(96, 23);
			this.btnColor.Text = "Border colour...";
			this.btnColor.Click += new System.EventHandler(this.btnColor_Click);
			this.Controls.Add(this.lblInfo);
			this.Controls.Add(this.lblName);
			this.Controls.Add(this.txtName);
			this.Controls.Add(this.lblAuthor);
			this.Controls.Add(this.txtAuthor);
			this.Controls.Add(this.picLogo);
			this.Controls.Add(this.btnLogo);
			this.Controls.Add(this.pnlColor);
			this.Controls.Add(this.btnColor);
			this.Name = "Step1";
			this.Size = new System.Drawing.Size(424, 381);
			this.ResumeLayout(false);
		}

		private void btnLogo_Click(object sender, System.EventArgs e)
		{
			OpenFileDialog dialog = new OpenFileDialog();
			dialog.Filter = "Images (*.png;*.jpg;*.bmp;*.gif)|*.png;*.jpg;*.bmp;*.gif";
			// Cancelling keeps any logo chosen before.
			if (dialog.ShowDialog(this) == DialogResult.OK)
				picLogo.Image = Image.FromFile(dialog.FileName);
		}

		private void btnColor_Click(object sender, System.EventArgs e)
		{
			ColorDialog dialog = new ColorDialog();
			// The dialog opens on the current colour, and only OK replaces it.
			dialog.Color = pnlColor.BackColor;
			if (dialog.ShowDialog(this) == DialogResult.OK)
				pnlColor.BackColor = dialog.Color;
		}
	}
}
