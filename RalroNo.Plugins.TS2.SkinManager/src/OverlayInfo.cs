namespace RalroNo.Plugins.TS2
{
	/// <summary>
	/// Panel the Skin Manager shows when a facial overlay category is selected: what the categories
	/// hold.
	/// </summary>
	public class OverlayInfo : HairToneInfo
	{
		public OverlayInfo()
		{
			this.lblHeader.Text = "Facial Overlays";
			this.lblInfo.Text = "Facial overlays (eyebrows, facial hair, stubble, makeup, glasses and more) are "
				+ "listed by the kind of overlay they are, then by family; each shows its texture and mesh "
				+ "property sets. Select a file to view it.";
			this.Name = "OverlayInfo";
		}
	}
}
