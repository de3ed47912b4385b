namespace RalroNo.Plugins.TS2.S2CIP
{
	/// <summary>
	/// A file the package needs installed first (the tag of a step 3 list item): its path, the web
	/// page it is got from, and the MD5 hash (hex) of the file.
	/// </summary>
	public class DependItem
	{
		public string depPath;
		public string webUrl;
		public string depHash;
	}
}
