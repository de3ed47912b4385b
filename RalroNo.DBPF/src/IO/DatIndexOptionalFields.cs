namespace RalroNo.DBPF.IO
{
	/// <summary>
	/// Index layouts a DatIndex is made with: IncludeTGI is the major index version 7, whose
	/// entries carry the type, group and instance IDs.
	/// </summary>
	public class DatIndexOptionalFields
	{
		public const int IncludeTGI = 7;
	}
}
