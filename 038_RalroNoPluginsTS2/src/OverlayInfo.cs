using System.Windows.Forms;

namespace RalroNo.Plugins.TS2
{
	/// <summary>
	/// Panel the Skin Manager shows when a facial overlay category is selected: what the categories
	/// hold.
	/// </summary>
	public class OverlayInfo : UserControl
	{
		private System.Windows.Forms.Label lblHeader;
		private System.Windows.Forms.Label lblInfo;

		public OverlayInfo()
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
			this.lblHeader.Text = "Facial Overlays";
			this.lblInfo.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblInfo.Name = "lblInfo";
			this.lblInfo.Text = "Facial overlays (eyebrows, facial hair, stubble, makeup, glasses and more) are "
				+ "listed by the kind of overlay they are, then by family; each shows its texture and mesh "
				+ "property sets. Select a file to view it.";
			this.Controls.Add(this.lblInfo);
			this.Controls.Add(this.lblHeader);
			this.Name = "OverlayInfo";
			this.Size = new System.Drawing.Size(531, 480);
			this.ResumeLayout(false);
		}
	}
}
