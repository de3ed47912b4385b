namespace DraleRen.Forms
{
	/// <summary>
	/// The border a DraleRen control draws around itself.
	/// </summary>
	public enum BorderStyleEx
	{
		None,
		Sunken
	}
}
