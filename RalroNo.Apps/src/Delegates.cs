/*
 * Declares the callback delegates for filtering and searching. It also declares plain option
 * structs that carry settings for extracting entries, inserting entries and grouping entries by
 * category.
 */
namespace RalroNo.Apps
{
	public delegate void ReFilterCallbackDelegate(ReFilterSettings settings);
	public delegate void ReSearchCallbackDelegate(ReSearchSettings settings);

	#region Extract Related

	public struct ExtractOpts
	{
		public bool MarkedOnly;
		public bool Decomp;
		public bool DirsForGroups;
		public bool DirsForTypes;
		public bool SaveTGI;
		public string OutputPath;
	}
	#endregion

	#region Insert Related Declarations

	public enum CompressMethod
	{
		AsInBatch = 0,
		CompressAll = 1,
		NoCompression = 2,
		ByThreshold = 3
	}
	
	public struct InsertOpts
	{
		public bool InsertAtBeginning;
		public bool LogResultsErrors;

		public string BatchPath;
		public string[] FileList;

		public CompressMethod CompressStyle;
		public int CompressThreshold;

		public bool UseTGIs;

		public bool DetermineTID;
		public bool UseGID;
		public bool UseIID;

		public uint FixedGID;
		public uint BaseIID;

		public bool Overwrite;
		public short IIDDirection;
	}

	#endregion

	#region Category Management Related

	public struct GroupNode
	{
		public string Name;
		/// <summary>
		/// Untyped ArrayList, so the element type is not fixed by this struct and readers must cast
		/// what they take out.
		/// </summary>
		public System.Collections.ArrayList EntryNodes;
	}

	#endregion
}
