namespace RalroNo.DBPF.IO
{
	/// <summary>
	/// The index subtype a version 1.1 header stores: SHORT entries carry no resource IDs, LONG
	/// entries (index 7.1) do.
	/// </summary>
	public enum DatIndexSubType : uint
	{
		SHORT	= 1,
		LONG	= 2
	}
}
