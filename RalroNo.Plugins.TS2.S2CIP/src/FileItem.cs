namespace RalroNo.Plugins.TS2.S2CIP
{
	/// <summary>
	/// A file of the package (the tag of a step 2 list item): where it is read from, the folder the
	/// installer puts it in, whether the user may leave it out, and whether its folder is fixed.
	/// </summary>
	public class FileItem
	{
		public string srcPath;
		public string dstPath;
		public bool isRequired;
		public bool isFixed;
	}
}
