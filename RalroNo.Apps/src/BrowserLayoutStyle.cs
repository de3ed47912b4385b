namespace RalroNo.Apps
{
	/// <summary>
	/// Simplification of different layouts for browser and content pane in main RalroNo UI.
	/// </summary>
	public enum BrowserLayoutStyle
	{
		/// <summary>
		/// Each member names which side the browser pane sits on and whether the split is
		/// horizontal or vertical.
		/// </summary>
		HorizBottom,
		HorizTop,
		VertLeft,
		VertRight,
	}
}
