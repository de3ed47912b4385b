namespace RalroNo.DBPF.IO
{
	#region File Status Enumeration
	/// <summary>
	/// Enumeration of status codes for dat files.
	/// </summary>
	public enum DatFileStates
	{
		/// <summary>
		/// Values are not independent bits: Errored 0x0F includes the bits of Open, Loading and
		/// Saving.
		/// </summary>
		Closed			= 0x0000,		// No file open
		Open			= 0x0001,
		Errored			= 0x000F,		// Read/Write error
		Disconnected	= 0x0004,
		Loading			= 0x0009,		// Mid-read
		Saving			= 0x000A		// Mid-Write
	}
	#endregion
}
