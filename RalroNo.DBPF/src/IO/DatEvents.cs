/*
 * Declares the public handler signatures for dat file collection, single file, progress and
 * namespace collection events, each taking a sender and typed arguments.
 */
namespace RalroNo.DBPF.IO
{
	#region Miscellaneous Support Classes
	#region Events / Delegates
	public delegate void DatFileCollectionEventHandler( object sender, DatFileCollectionEventArgs e );
	public delegate void DatFileEventHandler( object sender, DatFileEventArgs e );
	public delegate void DatFileProgressEventHandler( object sender, DatFileProgressEventArgs e );
	public delegate void DatNamespaceCollectionEventHandler( object sender, DatNamespaceCollectionEventArgs e );
	#endregion Events
	#endregion
}
