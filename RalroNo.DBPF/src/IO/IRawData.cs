namespace RalroNo.DBPF.IO
{
	#region Raw Data Passback Interface
	/// <summary>
	/// Interface providing methods for raw data passback
	/// </summary>
	public interface IRawData
	{
		/// <summary>
		/// Get/Set/Get-Set raw data
		/// </summary>
		byte[] RawData { get; set; }
	}
	#endregion
}
