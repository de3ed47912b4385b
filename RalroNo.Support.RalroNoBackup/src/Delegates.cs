namespace RalroNo.Support
{
	/// <summary>
	/// Handles an event with the specified sender and arguments.
	/// </summary>
	public delegate void BackupEventHandler(object sender, BackupEventArgs e);
}
