/*
 * Shows the fields of an ANIMP3 part in read-only boxes. Populate fills a decimal, hex and binary
 * form of Unk and UnkNib, and only a decimal form of Fields. No TextChanged handlers are attached,
 * so writing the boxes never changes the part.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using RalroNo.Types.TS2.SceneGraph;

namespace RalroNo.Plugins.TS2.SceneGraph.RCOLViewer
{
	public class ANIMP3Viewer : System.Windows.Forms.UserControl {
		#region Windows Designer Code
		private System.Windows.Forms.TextBox txtUnk3Bin;
		private System.Windows.Forms.TextBox txtUnk3Hex;
		private System.Windows.Forms.TextBox txtUnk3Dec;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.TextBox txtUnk2Dec;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.TextBox txtUnk1Bin;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox txtUnk1Hex;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox txtUnk1Dec;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label2;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		#endregion

		public ANIMP3Viewer() 
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Designer generated code
		private void InitializeComponent() {
			this.txtUnk3Bin = new System.Windows.Forms.TextBox();
			this.txtUnk3Hex = new System.Windows.Forms.TextBox();
			this.txtUnk3Dec = new System.Windows.Forms.TextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.txtUnk2Dec = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.txtUnk1Bin = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.txtUnk1Hex = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.txtUnk1Dec = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// txtUnk3Bin
			// 
			this.txtUnk3Bin.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.txtUnk3Bin.Location = new System.Drawing.Point(232, 144);
			this.txtUnk3Bin.Name = "txtUnk3Bin";
			this.txtUnk3Bin.ReadOnly = true;
			this.txtUnk3Bin.Size = new System.Drawing.Size(129, 20);
			this.txtUnk3Bin.TabIndex = 31;
			this.txtUnk3Bin.Text = "";
			// 
			// txtUnk3Hex
			// 
			this.txtUnk3Hex.Location = new System.Drawing.Point(120, 144);
			this.txtUnk3Hex.Name = "txtUnk3Hex";
			this.txtUnk3Hex.ReadOnly = true;
			this.txtUnk3Hex.Size = new System.Drawing.Size(104, 20);
			this.txtUnk3Hex.TabIndex = 30;
			this.txtUnk3Hex.Text = "";
			// 
			// txtUnk3Dec
			// 
			this.txtUnk3Dec.Location = new System.Drawing.Point(8, 144);
			this.txtUnk3Dec.Name = "txtUnk3Dec";
			this.txtUnk3Dec.ReadOnly = true;
			this.txtUnk3Dec.Size = new System.Drawing.Size(104, 20);
			this.txtUnk3Dec.TabIndex = 29;
			this.txtUnk3Dec.Text = "";
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(8, 128);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(216, 16);
			this.label7.TabIndex = 28;
			this.label7.Text = "Bits 3 and 4 of Original Data:";
			this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtUnk2Dec
			// 
			this.txtUnk2Dec.Location = new System.Drawing.Point(8, 96);
			this.txtUnk2Dec.Name = "txtUnk2Dec";
			this.txtUnk2Dec.ReadOnly = true;
			this.txtUnk2Dec.Size = new System.Drawing.Size(104, 20);
			this.txtUnk2Dec.TabIndex = 25;
			this.txtUnk2Dec.Text = "";
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(8, 80);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(216, 16);
			this.label6.TabIndex = 24;
			this.label6.Text = "Floats per Frame (derived from bits 1, 2):";
			this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtUnk1Bin
			// 
			this.txtUnk1Bin.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.txtUnk1Bin.Location = new System.Drawing.Point(232, 48);
			this.txtUnk1Bin.Name = "txtUnk1Bin";
			this.txtUnk1Bin.ReadOnly = true;
			this.txtUnk1Bin.Size = new System.Drawing.Size(129, 20);
			this.txtUnk1Bin.TabIndex = 23;
			this.txtUnk1Bin.Text = "";
			// 
			// label5
			// 
			this.label5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.label5.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label5.Location = new System.Drawing.Point(232, 8);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(129, 16);
			this.label5.TabIndex = 22;
			this.label5.Text = "Binary";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// txtUnk1Hex
			// 
			this.txtUnk1Hex.Location = new System.Drawing.Point(120, 48);
			this.txtUnk1Hex.Name = "txtUnk1Hex";
			this.txtUnk1Hex.ReadOnly = true;
			this.txtUnk1Hex.Size = new System.Drawing.Size(104, 20);
			this.txtUnk1Hex.TabIndex = 21;
			this.txtUnk1Hex.Text = "";
			// 
			// label4
			// 
			this.label4.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label4.Location = new System.Drawing.Point(120, 8);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(104, 16);
			this.label4.TabIndex = 20;
			this.label4.Text = "Hex";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// txtUnk1Dec
			// 
			this.txtUnk1Dec.Location = new System.Drawing.Point(8, 48);
			this.txtUnk1Dec.Name = "txtUnk1Dec";
			this.txtUnk1Dec.ReadOnly = true;
			this.txtUnk1Dec.Size = new System.Drawing.Size(104, 20);
			this.txtUnk1Dec.TabIndex = 19;
			this.txtUnk1Dec.Text = "";
			// 
			// label3
			// 
			this.label3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label3.Location = new System.Drawing.Point(8, 8);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(104, 16);
			this.label3.TabIndex = 18;
			this.label3.Text = "Decimal";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 32);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(216, 16);
			this.label2.TabIndex = 17;
			this.label2.Text = "Original Data Remainder:";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// ANIMP3Viewer
			// 
			this.Controls.Add(this.txtUnk3Bin);
			this.Controls.Add(this.txtUnk3Hex);
			this.Controls.Add(this.txtUnk3Dec);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.txtUnk2Dec);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.txtUnk1Bin);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.txtUnk1Hex);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.txtUnk1Dec);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Name = "ANIMP3Viewer";
			this.Size = new System.Drawing.Size(376, 320);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// No reference to the part is kept and no guard flag is needed, since nothing here writes
		/// back to it.
		/// </summary>
		public void Populate(RalroNo.Types.TS2.SceneGraph.ANIMP3 part) {
			this.txtUnk1Dec.Text = part.Unk.ToString();
			this.txtUnk2Dec.Text = part.Fields.ToString();
			this.txtUnk3Dec.Text = part.UnkNib.ToString();

			// Unk is shown as 4 hex digits and 16 bits, and UnkNib as 2 hex digits and 8 bits. For
			// example, UnkNib 5 shows as "05" and "00000101".
			this.txtUnk1Hex.Text = part.Unk.ToString("X4");
			this.txtUnk3Hex.Text = part.UnkNib.ToString("X2");

			this.txtUnk1Bin.Text = Convert.ToString(part.Unk, 2).PadLeft(16,'0');
			this.txtUnk3Bin.Text = Convert.ToString(part.UnkNib, 2).PadLeft(8,'0');
		}
	}
}
