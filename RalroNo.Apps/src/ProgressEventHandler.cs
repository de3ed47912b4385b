/*
 * Declares the delegate type for handlers of progress events carrying ProgressEventArgs.
 */
namespace RalroNo.Apps
{
	public delegate void ProgressEventHandler(object sender, ProgressEventArgs e);
}
