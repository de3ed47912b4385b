namespace RalroNo.DBPF.IO
{
	#region Miscellaneous Support Classes
	#region Search Enumerations
	/// <summary>
	/// Enumeration constants for search functions.
	/// The search constants can search using one element of the tgi, or a 
	/// combination.
	/// </summary>
	public enum DatFindFileMethod
	{
		/// <summary>
		/// Values other than ByPosition are single bits so they can be combined; bit 1 is never
		/// used.
		/// </summary>
		ByPosition		=	0,	// 0000, no flags, i == position
		ByLocation		=   2,	// ...0010, [0] == l
		BySize			=   4,  // ...0100, [0] == s
		ByType			=	8,	// ...1000, [0] == t, [1] == tg, [2] == tgi
		ByGroup			=  16,  // ..10000, [0] == g, [1] == tg
		ByInstance		=  32,	// .100000, [0] == i, [2] == tgi
		ByResource		=  64	// 1000000
	}

	/// <summary>
	/// Flags identifying the parts of a TGI
	/// </summary>
	public enum TGIMethodFlags
	{
		/// <summary>
		/// Bit flags, so several parts of a TGI can be chosen at once.
		/// </summary>
		TypeID			=	1,
		GroupID			=	2,
		InstanceID		=	4,
		ResourceID		=	8
	}
	#endregion
	#endregion

	#region Events / Delegates
	/// <summary>
	/// Raised with DatSearchTreeEventArgs during search tree operations.
	/// </summary>
	public delegate void DatSearchTreeEventHandler( object sender, DatSearchTreeEventArgs e );
	#endregion Events
}
