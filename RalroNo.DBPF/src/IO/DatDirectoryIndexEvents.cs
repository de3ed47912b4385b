/*
 * Declares the handler signature for directory-index-loaded notifications.
 */
namespace RalroNo.DBPF.IO
{
	internal delegate void DirectoryIndexLoadedEventHandler( object sender, DirectoryIndexLoadedEventArgs e );
}
