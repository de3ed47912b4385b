/*
 * A user control that lists a part's 16-bit values in three aligned list boxes: as decoded floats,
 * as hex and as binary. Populate rebuilds all three lists with one row per value in the same
 * order, so a row index means the same value in every list. Selecting a row in any list copies its
 * text to the read-only box above it and moves the other two lists to the same row.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

using DraleRen.Forms;
using RalroNo.Types.TS2.SceneGraph;
using RalroNo.Support;

namespace RalroNo.Plugins.TS2.SceneGraph.RCOLViewer
{
	public class ANIMP4Viewer : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox txtValDec;
		private System.Windows.Forms.TextBox txtValHex;
		private System.Windows.Forms.TextBox txtValBin;
		private System.Windows.Forms.ListBox lstValsDec;
		private System.Windows.Forms.ListBox lstValsHex;
		private System.Windows.Forms.ListBox lstValsBin;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public ANIMP4Viewer()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.label5 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.txtValDec = new System.Windows.Forms.TextBox();
			this.txtValHex = new System.Windows.Forms.TextBox();
			this.txtValBin = new System.Windows.Forms.TextBox();
			this.lstValsDec = new System.Windows.Forms.ListBox();
			this.lstValsHex = new System.Windows.Forms.ListBox();
			this.lstValsBin = new System.Windows.Forms.ListBox();
			this.SuspendLayout();
			// 
			// label5
			// 
			this.label5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.label5.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label5.Location = new System.Drawing.Point(232, 8);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(129, 16);
			this.label5.TabIndex = 10;
			this.label5.Text = "Binary";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label4
			// 
			this.label4.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label4.Location = new System.Drawing.Point(120, 8);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(104, 16);
			this.label4.TabIndex = 9;
			this.label4.Text = "Hex";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label3
			// 
			this.label3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label3.Location = new System.Drawing.Point(8, 8);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(104, 16);
			this.label3.TabIndex = 8;
			this.label3.Text = "Decimal";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// txtValDec
			// 
			this.txtValDec.Location = new System.Drawing.Point(8, 32);
			this.txtValDec.Name = "txtValDec";
			this.txtValDec.ReadOnly = true;
			this.txtValDec.Size = new System.Drawing.Size(104, 20);
			this.txtValDec.TabIndex = 11;
			this.txtValDec.Text = "";
			// 
			// txtValHex
			// 
			this.txtValHex.Location = new System.Drawing.Point(120, 32);
			this.txtValHex.Name = "txtValHex";
			this.txtValHex.ReadOnly = true;
			this.txtValHex.Size = new System.Drawing.Size(104, 20);
			this.txtValHex.TabIndex = 12;
			this.txtValHex.Text = "";
			// 
			// txtValBin
			// 
			this.txtValBin.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.txtValBin.Location = new System.Drawing.Point(232, 32);
			this.txtValBin.Name = "txtValBin";
			this.txtValBin.ReadOnly = true;
			this.txtValBin.Size = new System.Drawing.Size(129, 20);
			this.txtValBin.TabIndex = 13;
			this.txtValBin.Text = "";
			// 
			// lstValsDec
			// 
			this.lstValsDec.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left)));
			this.lstValsDec.IntegralHeight = false;
			this.lstValsDec.Location = new System.Drawing.Point(8, 64);
			this.lstValsDec.Name = "lstValsDec";
			this.lstValsDec.Size = new System.Drawing.Size(104, 248);
			this.lstValsDec.TabIndex = 14;
			this.lstValsDec.SelectedIndexChanged += new System.EventHandler(this.lstValsDec_SelectedIndexChanged);
			// 
			// lstValsHex
			// 
			this.lstValsHex.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left)));
			this.lstValsHex.IntegralHeight = false;
			this.lstValsHex.Location = new System.Drawing.Point(120, 64);
			this.lstValsHex.Name = "lstValsHex";
			this.lstValsHex.Size = new System.Drawing.Size(104, 248);
			this.lstValsHex.TabIndex = 15;
			this.lstValsHex.SelectedIndexChanged += new System.EventHandler(this.lstValsHex_SelectedIndexChanged);
			// 
			// lstValsBin
			// 
			this.lstValsBin.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.lstValsBin.IntegralHeight = false;
			this.lstValsBin.Location = new System.Drawing.Point(232, 64);
			this.lstValsBin.Name = "lstValsBin";
			this.lstValsBin.Size = new System.Drawing.Size(129, 248);
			this.lstValsBin.TabIndex = 16;
			this.lstValsBin.SelectedIndexChanged += new System.EventHandler(this.lstValsBin_SelectedIndexChanged);
			// 
			// ANIMP4Viewer
			// 
			this.Controls.Add(this.lstValsBin);
			this.Controls.Add(this.lstValsHex);
			this.Controls.Add(this.lstValsDec);
			this.Controls.Add(this.txtValBin);
			this.Controls.Add(this.txtValHex);
			this.Controls.Add(this.txtValDec);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label3);
			this.Name = "ANIMP4Viewer";
			this.Size = new System.Drawing.Size(368, 320);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Clears all boxes and lists first, so calling it again replaces the previous part's rows.
		/// An empty Values list leaves everything blank.
		/// </summary>
		public void Populate(ANIMP4 part)
		{
			txtValDec.Text = "";
			txtValHex.Text = "";
			txtValBin.Text = "";

			lstValsDec.Items.Clear();
			lstValsHex.Items.Clear();
			lstValsBin.Items.Clear();

			for (int i = 0; i < part.Values.Count; i++)
			{
				uint dec = 0;
				ushort val = part.Values[i];
				// Bit 15 is the sign, bits 11-14 a 4-bit exponent (0-15), and bits 0-10 an 11-bit
				// mantissa.
				bool isNeg = (val >> 15) == 1;
				uint exp = (uint)((val >> 11) & 0x0F);
				uint mant = (uint)(val & 0x7ff);
				
				if (isNeg) dec |= 0x80000000;
				uint top = 0;
				uint bot = 0;
				if (exp > 0 && exp <= 15)
				{
					byte signExt = (byte)((exp >> 3) & 0x01);
					byte notSignExt = (byte)(~signExt & 0x01);
					// Widens the 4-bit exponent to the 8-bit float exponent. Exponent bit 3 is
					// copied to the top bit, its inverse fills bits 3-6, and bits 0-2 are kept.
					// For example, 0x3C00 has exponent 7, which becomes 0x7F (127), so the value
					// is 1.0. Exponent 8 becomes 128.
					top = (uint)((((byte)((signExt << 7) | (notSignExt << 6) | (notSignExt << 5) | (notSignExt << 4) | (notSignExt << 3) | ((exp & 0x07)))) & 0xFF));
					top <<= 23;
					// The 11 mantissa bits go to float mantissa bits 12-22, and the low 12 bits
					// stay zero. For example, 0x3A00 has exponent 7 and mantissa 0x200, giving
					// 0x3FA00000, which is 1.25.
					bot = ((mant << 12) & 0x7FF000);
					dec += (top + bot);
				}
				else if (mant != 0)
				{
					uint num = 0;
					int bits = 0;
					// With exponent 0, this finds the highest set mantissa bit so the value can be
					// normalised.
					for (bits = 10; bits >= 0; bits--)
					{
						num = mant >> bits;
						if (num != 0) 
						{
							break;
						}
					}
					// The leading bit is dropped and the rest moves up under the float mantissa.
					// For example, mantissa 0x300 gives bits 9 and float exponent 119, so the
					// value is 1.5 × 2^-8.
					short exponent = (short)(10 - bits);
					top = (uint)((120 - exponent));
					top <<= 23;
					uint andVal = (uint)(0x7FF >> (exponent+1));
					bot = (mant & andVal) << (23 - bits);
					dec += (top + bot);
				}
				// Reads the assembled bits back as a float. A value with zero exponent and zero
				// mantissa gives 0, or -0 if the sign bit is set.
				byte[] hexBytes = BitConverter.GetBytes(dec);
				float intVal = BitConverter.ToSingle(hexBytes, 0);
				
				lstValsDec.Items.Add(intVal.ToString());
				lstValsHex.Items.Add(part.Values[i].ToString("X4"));
				lstValsBin.Items.Add(Convert.ToString((int)part.Values[i], 2).PadLeft(16, '0'));
			}
		}

		#region Event Handling

		private void lstValsBin_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			txtValBin.Text = (string)lstValsBin.SelectedItem;
			// Setting the other lists' indices raises their own handlers, which fill their text
			// boxes too.
			lstValsHex.SelectedIndex = lstValsBin.SelectedIndex;
			lstValsDec.SelectedIndex = lstValsBin.SelectedIndex;
		}

		private void lstValsHex_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			txtValHex.Text = (string)lstValsHex.SelectedItem;
			lstValsBin.SelectedIndex = lstValsHex.SelectedIndex;
			lstValsDec.SelectedIndex = lstValsHex.SelectedIndex;
		}

		private void lstValsDec_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			txtValDec.Text = (string)lstValsDec.SelectedItem;
			lstValsBin.SelectedIndex = lstValsDec.SelectedIndex;
			lstValsHex.SelectedIndex = lstValsDec.SelectedIndex;
		}

		#endregion
	}
}
