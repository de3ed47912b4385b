namespace RalroNo.DBPF.IO
{
	#region File Status Interface
	/// <summary>
	/// Interface for exposure of file status information.
	/// </summary>
	public interface IFileStats
	{
		/// <summary>
		/// Per-entry state flags shared by archive entry types.
		/// </summary>
		bool IsDirty { get; set; }
		bool IsLoaded { get; }
		bool IsNew { get; set; }
		bool IsCompressed { get; set; }
	}
	#endregion

	#region DatFileFilename Interface
	/// <summary>
	/// Interface for file types that are filename based
	/// </summary>
	public interface IFileTypeFilename
	{
		/// <summary>
		/// Implemented by entry types that are identified by a file name.
		/// </summary>
		string Filename { get; set; }
	}
	#endregion
}
