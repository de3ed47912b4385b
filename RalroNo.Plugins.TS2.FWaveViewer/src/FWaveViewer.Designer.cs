using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace RalroNo.Plugins.TS2
{
	public partial class FWaveViewer : RalroNoControl
	{        
		//UserControl overrides dispose to clean up the component list.
		protected override void Dispose(bool disposing)
		{
			if (disposing) 
			{
                if (components is object) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
              

		//Required by the Windows Form Designer
		//Do not modify it using the code editor.
		private void InitializeComponent()
		{
			this.lblFilename = new System.Windows.Forms.Label();
			this.lblSoundName = new System.Windows.Forms.Label();
			this.cmdRevert = new System.Windows.Forms.Button();
			this.txtFileName = new System.Windows.Forms.TextBox();
			this.txtName = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// lblFilename
			// 
			this.lblFilename.Location = new System.Drawing.Point(8, 8);
			this.lblFilename.Name = "lblFilename";
			this.lblFilename.Size = new System.Drawing.Size(72, 23);
			this.lblFilename.TabIndex = 0;
			this.lblFilename.Text = "Filename";
			this.lblFilename.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblSoundName
			// 
			this.lblSoundName.Location = new System.Drawing.Point(8, 56);
			this.lblSoundName.Name = "lblSoundName";
			this.lblSoundName.Size = new System.Drawing.Size(72, 23);
			this.lblSoundName.TabIndex = 1;
			this.lblSoundName.Text = "Sound Name";
			this.lblSoundName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// cmdRevert
			// 
			this.cmdRevert.Anchor = (System.Windows.Forms.AnchorStyles)(AnchorStyles.Top | AnchorStyles.Right);
			this.cmdRevert.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.cmdRevert.Location = new System.Drawing.Point(472, 8);
			this.cmdRevert.Name = "cmdRevert";
			this.cmdRevert.TabIndex = 6;
			this.cmdRevert.Text = "Revert";
			this.cmdRevert.Click += new System.EventHandler(this.cmdRevert_Click);
			// 
			// txtFileName
			// 
			this.txtFileName.Location = new System.Drawing.Point(80, 8);
			this.txtFileName.Name = "txtFileName";
			this.txtFileName.Size = new System.Drawing.Size(256, 20);
			this.txtFileName.TabIndex = 7;
			this.txtFileName.Text = "";
			this.txtFileName.TextChanged += new System.EventHandler(this.txtFileName_TextChanged);
			// 
			// txtName
			// 
			this.txtName.Location = new System.Drawing.Point(80, 56);
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(256, 20);
			this.txtName.TabIndex = 8;
			this.txtName.Text = "";
			this.txtName.TextChanged += new System.EventHandler(this.txtName_TextChanged);
			// 
			// FWaveViewer
			// 
			this.Controls.Add(this.txtName);
			this.Controls.Add(this.txtFileName);
			this.Controls.Add(this.cmdRevert);
			this.Controls.Add(this.lblSoundName);
			this.Controls.Add(this.lblFilename);
			this.Name = "FWaveViewer";
			this.Size = new System.Drawing.Size(552, 208);
			this.ResumeLayout(false);

		}

		#region Fields
		
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label lblFilename;
		private System.Windows.Forms.Label lblSoundName;
		private System.Windows.Forms.Button cmdRevert;
		private System.Windows.Forms.TextBox txtFileName;
		private System.Windows.Forms.TextBox txtName;
		
		#endregion
		
	}
}
