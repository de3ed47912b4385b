/*
 * Panel with a bold header docked along the top and a text label filling the rest; both labels are
 * protected so a derived panel can retitle them.
 */
using System.Windows.Forms;

namespace RalroNo.Plugins.TS2
{
	/// <summary>
	/// Panel the Skin Manager shows when a hair tone category is selected: what the categories
	/// hold.
	/// </summary>
	public class HairToneInfo : UserControl
	{
		protected System.Windows.Forms.Label lblHeader;
		protected System.Windows.Forms.Label lblInfo;

		public HairToneInfo()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.lblHeader = new System.Windows.Forms.Label();
			this.lblInfo = new System.Windows.Forms.Label();
			this.SuspendLayout();
			this.lblHeader.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
			this.lblHeader.Name = "lblHeader";
			this.lblHeader.Size = new System.Drawing.Size(531, 24);
			this.lblHeader.Text = "Hair Tones";
			this.lblInfo.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblInfo.Name = "lblInfo";
			this.lblInfo.Text = "Hair tones are grouped by the colour bucket they belong to (black, brown, blond, red, grey, "
				+ "other/styled), under Hair or, for hat variants, Hats. A custom hair tone lists the skin "
				+ "tone sections of its family underneath. Select a file to view it, or use the Hairtone "
				+ "Category Editor to group hair tones into one family.";
			this.Controls.Add(this.lblInfo);
			this.Controls.Add(this.lblHeader);
			this.Name = "HairToneInfo";
			this.Size = new System.Drawing.Size(531, 480);
			this.ResumeLayout(false);
		}
	}
}
