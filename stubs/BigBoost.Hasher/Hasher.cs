// Stands in for BigBoost.Hasher (an outside hash calculator that no package registry serves):
// Hasher.Popup() opens a window that shows the hashes of the text typed in, computed by the
// program's own RalroNo.CRCHash.
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using RalroNo;

namespace BigBoost.Hasher
{
	public class Hasher : Form
	{
		private TextBox txtInput;
		private TextBox txtHashes;

		public Hasher()
		{
			txtInput = new TextBox();
			txtInput.Location = new Point(8, 8);
			txtInput.Size = new Size(344, 20);
			txtInput.TextChanged += new EventHandler(txtInput_TextChanged);
			txtHashes = new TextBox();
			txtHashes.Multiline = true;
			txtHashes.ReadOnly = true;
			txtHashes.Font = new Font(FontFamily.GenericMonospace, 9f);
			txtHashes.Location = new Point(8, 36);
			txtHashes.Size = new Size(344, 80);
			Controls.Add(txtInput);
			Controls.Add(txtHashes);
			Text = "Hasher";
			FormBorderStyle = FormBorderStyle.FixedToolWindow;
			ClientSize = new Size(360, 124);
			txtInput_TextChanged(this, EventArgs.Empty);
		}

		public static void Popup()
		{
			new Hasher().Show();
		}

		private void txtInput_TextChanged(object sender, EventArgs e)
		{
			byte[] data = Encoding.ASCII.GetBytes(txtInput.Text);
			txtHashes.Text = "CRC32:       0x" + CRCHash.GenerateCRC32(data).ToString("X8") + "\r\n"
				+ "CRC32 (TS2): 0x" + CRCHash.GenerateCRC32_TS2(data).ToString("X8") + "\r\n"
				+ "CRC24 (TS2): 0x" + CRCHash.GenerateCRC24_TS2(data).ToString("X6") + "\r\n"
				+ "CRC24 (LUA): 0x" + CRCHash.GenerateCRC24_LUA(data).ToString("X6");
		}
	}
}
