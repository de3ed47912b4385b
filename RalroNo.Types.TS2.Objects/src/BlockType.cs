namespace RalroNo.Types.TS2
{
	/// <summary>
	/// Kinds of an ETREE node (the values of ETREENode.BlockType), in the order the editor lists them.
	/// </summary>
	public static class BlockType
	{
		public const uint Normal = 0;
		public const uint TrueNode = 1;
		public const uint FalseNode = 2;
		public const uint Comment = 3;
		public const uint GoTo = 4;
		public const uint ComeFrom = 5;
	}
}
