/*
 * Edits three fields of an ANIMP2 part. Populate stores the part and fills the boxes, and later
 * edits in the boxes are written back to that part. Each number has a decimal box, a hex box and a
 * binary box, and all three must stay in step. The hex and binary handlers only rewrite the
 * decimal box, and the decimal handler then refreshes the other two and stores the value. The
 * m_P2Upd flag stops these changes from starting each other again.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Globalization;
using RalroNo.Types.TS2.SceneGraph;

namespace RalroNo.Plugins.TS2.SceneGraph.RCOLViewer
{
	public class ANIMP2Viewer : System.Windows.Forms.UserControl { 
		#region Windows Designer Code
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtTransforms;
		private System.Windows.Forms.TextBox txtUnk2Bin;
		private System.Windows.Forms.TextBox txtUnk2Hex;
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

		/// <summary>
		/// Set only by Populate and written by every TextChanged handler, so Populate must run
		/// before the user can edit the boxes.
		/// </summary>
		RalroNo.Types.TS2.SceneGraph.ANIMP2 m_part;
		/// <summary>
		/// While true, every TextChanged handler returns at once, so text the code writes itself is
		/// not parsed and stored back into the part.
		/// </summary>
		bool m_P2Upd = false;

		public ANIMP2Viewer() 
		{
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
			this.label1 = new System.Windows.Forms.Label();
			this.txtTransforms = new System.Windows.Forms.TextBox();
			this.txtUnk2Bin = new System.Windows.Forms.TextBox();
			this.txtUnk2Hex = new System.Windows.Forms.TextBox();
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
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(72, 23);
			this.label1.TabIndex = 0;
			this.label1.Text = "Transforms:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtTransforms
			// 
			this.txtTransforms.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.txtTransforms.Location = new System.Drawing.Point(72, 8);
			this.txtTransforms.Name = "txtTransforms";
			this.txtTransforms.Size = new System.Drawing.Size(296, 20);
			this.txtTransforms.TabIndex = 1;
			this.txtTransforms.Text = "";
			this.txtTransforms.TextChanged += new System.EventHandler(this.txtTransforms_TextChanged);
			// 
			// txtUnk2Bin
			// 
			this.txtUnk2Bin.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.txtUnk2Bin.Location = new System.Drawing.Point(235, 128);
			this.txtUnk2Bin.Name = "txtUnk2Bin";
			this.txtUnk2Bin.Size = new System.Drawing.Size(128, 20);
			this.txtUnk2Bin.TabIndex = 23;
			this.txtUnk2Bin.Text = "";
			this.txtUnk2Bin.TextChanged += new System.EventHandler(this.txtUnk2Bin_TextChanged);
			// 
			// txtUnk2Hex
			// 
			this.txtUnk2Hex.Location = new System.Drawing.Point(123, 128);
			this.txtUnk2Hex.Name = "txtUnk2Hex";
			this.txtUnk2Hex.Size = new System.Drawing.Size(104, 20);
			this.txtUnk2Hex.TabIndex = 22;
			this.txtUnk2Hex.Text = "";
			this.txtUnk2Hex.TextChanged += new System.EventHandler(this.txtUnk2Hex_TextChanged);
			// 
			// txtUnk2Dec
			// 
			this.txtUnk2Dec.Location = new System.Drawing.Point(11, 128);
			this.txtUnk2Dec.Name = "txtUnk2Dec";
			this.txtUnk2Dec.Size = new System.Drawing.Size(104, 20);
			this.txtUnk2Dec.TabIndex = 21;
			this.txtUnk2Dec.Text = "";
			this.txtUnk2Dec.TextChanged += new System.EventHandler(this.txtUnk2Dec_TextChanged);
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(14, 112);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(104, 16);
			this.label6.TabIndex = 20;
			this.label6.Text = "Unknown 2 (byte):";
			this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtUnk1Bin
			// 
			this.txtUnk1Bin.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.txtUnk1Bin.Location = new System.Drawing.Point(235, 80);
			this.txtUnk1Bin.Name = "txtUnk1Bin";
			this.txtUnk1Bin.Size = new System.Drawing.Size(128, 20);
			this.txtUnk1Bin.TabIndex = 19;
			this.txtUnk1Bin.Text = "";
			this.txtUnk1Bin.TextChanged += new System.EventHandler(this.txtUnk1Bin_TextChanged);
			// 
			// label5
			// 
			this.label5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.label5.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label5.Location = new System.Drawing.Point(235, 40);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(128, 16);
			this.label5.TabIndex = 18;
			this.label5.Text = "Binary";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// txtUnk1Hex
			// 
			this.txtUnk1Hex.Location = new System.Drawing.Point(123, 80);
			this.txtUnk1Hex.Name = "txtUnk1Hex";
			this.txtUnk1Hex.Size = new System.Drawing.Size(104, 20);
			this.txtUnk1Hex.TabIndex = 17;
			this.txtUnk1Hex.Text = "";
			this.txtUnk1Hex.TextChanged += new System.EventHandler(this.txtUnk1Hex_TextChanged);
			// 
			// label4
			// 
			this.label4.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label4.Location = new System.Drawing.Point(123, 40);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(104, 16);
			this.label4.TabIndex = 16;
			this.label4.Text = "Hex";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// txtUnk1Dec
			// 
			this.txtUnk1Dec.Location = new System.Drawing.Point(11, 80);
			this.txtUnk1Dec.Name = "txtUnk1Dec";
			this.txtUnk1Dec.Size = new System.Drawing.Size(104, 20);
			this.txtUnk1Dec.TabIndex = 15;
			this.txtUnk1Dec.Text = "";
			this.txtUnk1Dec.TextChanged += new System.EventHandler(this.txtUnk1Dec_TextChanged);
			// 
			// label3
			// 
			this.label3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label3.Location = new System.Drawing.Point(11, 40);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(104, 16);
			this.label3.TabIndex = 14;
			this.label3.Text = "Decimal";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(11, 64);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(104, 16);
			this.label2.TabIndex = 13;
			this.label2.Text = "Unknown 1 (short):";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// ANIMP2Viewer
			// 
			this.Controls.Add(this.txtUnk2Bin);
			this.Controls.Add(this.txtUnk2Hex);
			this.Controls.Add(this.txtUnk2Dec);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.txtUnk1Bin);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.txtUnk1Hex);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.txtUnk1Dec);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.txtTransforms);
			this.Controls.Add(this.label1);
			this.Name = "ANIMP2Viewer";
			this.Size = new System.Drawing.Size(375, 320);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The flag is raised first because each assignment below fires a TextChanged handler that
		/// would otherwise write the value back into the part.
		/// </summary>
		public void Populate(RalroNo.Types.TS2.SceneGraph.ANIMP2 part) {
			m_part = part;
			m_P2Upd = true;
			this.txtTransforms.Text = part.Transforms;
			this.txtUnk1Dec.Text = part.Unk1.ToString();
			this.txtUnk2Dec.Text = part.Unk2.ToString();

			this.txtUnk1Hex.Text = part.Unk1.ToString("X8");
			this.txtUnk2Hex.Text = part.Unk2.ToString("X8");
			// Convert.ToString in base 2 drops leading zeros and PadLeft puts them back to a full
			// 32 digits, e.g. 5 gives "101", then 29 zeros followed by "101".
			this.txtUnk1Bin.Text = Convert.ToString(part.Unk1, 2).PadLeft(32,'0');
			this.txtUnk2Bin.Text = Convert.ToString(part.Unk2, 2).PadLeft(32,'0');
			
			// Lowered only after every box is filled, so that from now on user edits are stored.
			m_P2Upd = false;
		}

		/// <summary>
		/// The boxes are emptied under the flag, and m_part keeps the part it had.
		/// </summary>
		public void Clear() {
			m_P2Upd = true;
			this.txtTransforms.Text = "";
			this.txtUnk1Dec.Text = "";
			this.txtUnk2Dec.Text = "";
			this.txtUnk1Hex.Text = "";
			this.txtUnk2Hex.Text = "";
			this.txtUnk1Bin.Text = "";
			this.txtUnk2Bin.Text = "";
			m_P2Upd = false;
		}

		private void txtUnk1Dec_TextChanged(object sender, System.EventArgs e) {
			if (m_P2Upd) return;

			uint U1;
			// Non-numeric, negative or too large text is left in the box and not stored.
			if (uint.TryParse(txtUnk1Dec.Text, out U1)) {
				// Raised before the hex and binary boxes are written, so their handlers return
				// instead of parsing the value back into this box.
				m_P2Upd = true;

				txtUnk1Hex.Text = U1.ToString("X8");
				txtUnk1Bin.Text = Convert.ToString(U1, 2).PadLeft(32,'0');

				// Only the decimal handlers store a value, because hex and binary edits both come
				// through the decimal box.
				m_part.Unk1 = U1;
				m_P2Upd = false;
			}
		}

		private void txtUnk1Hex_TextChanged(object sender, System.EventArgs e) {
			if (m_P2Upd) return;

			uint U1;
			// Hex text is turned into decimal text, which fires txtUnk1Dec_TextChanged to
			// refresh binary and store the value. Text that is no hex number, or one above
			// FFFFFFFF, is left in the box and not stored.
			if (uint.TryParse(txtUnk1Hex.Text, System.Globalization.NumberStyles.HexNumber, null, out U1)) {
				// For example, hex "FF" makes the decimal box "255", and its handler then writes
				// "000000FF", 24 zeros followed by "11111111", and stores 255.
				txtUnk1Dec.Text = U1.ToString();
			}
		}

		private void txtUnk1Bin_TextChanged(object sender, System.EventArgs e) {
			if (m_P2Upd) return;

			uint U1;
			// Text that is no binary number of 32 bits is left in the box and not stored.
			if (TryParseBinary(txtUnk1Bin.Text, out U1)) {
				txtUnk1Dec.Text = U1.ToString();
			}
		}

		/// <summary>
		/// Convert.ToUInt32 with base 2 has no TryParse form. It throws for empty text, a sign, a
		/// digit other than 0 or 1, or a value above 32 bits, and this then returns false.
		/// </summary>
		private static bool TryParseBinary(string text, out uint value) {
			// Assigned before the try because an out parameter must be set on every path,
			// including the ones that return false.
			value = 0;
			try {
				value = Convert.ToUInt32(text, 2);
				return true;
			} catch (FormatException) {
			} catch (OverflowException) {
			} catch (ArgumentException) {
			}
			return false;
		}

		/// <summary>
		/// Follows the same path as the Unk1 decimal handler, storing into Unk2.
		/// </summary>
		private void txtUnk2Dec_TextChanged(object sender, System.EventArgs e) {
			if (m_P2Upd) return;

			uint U2;
			if (uint.TryParse(txtUnk2Dec.Text, out U2)) {
				m_P2Upd = true;

				txtUnk2Hex.Text = U2.ToString("X8");
				txtUnk2Bin.Text = Convert.ToString(U2, 2).PadLeft(32,'0');

				m_part.Unk2 = U2;
				m_P2Upd = false;
			}
		}

		private void txtUnk2Hex_TextChanged(object sender, System.EventArgs e) {
			if (m_P2Upd) return;

			uint U2;
			if (uint.TryParse( txtUnk2Hex.Text , NumberStyles.HexNumber | NumberStyles.AllowHexSpecifier, null, out U2 )) {
				txtUnk2Dec.Text = U2.ToString();
			}
		}

		private void txtUnk2Bin_TextChanged(object sender, System.EventArgs e) {
			if (m_P2Upd) return;

			uint U2;
			if (TryParseBinary(txtUnk2Bin.Text, out U2)) {
				txtUnk2Dec.Text = U2.ToString();
			}
		}

		/// <summary>
		/// The text is stored as typed, with no parsing, on every change the user makes.
		/// </summary>
		private void txtTransforms_TextChanged(object sender, System.EventArgs e) {
			if (m_P2Upd) return;

			m_part.Transforms = txtTransforms.Text;
		}
	}
}
