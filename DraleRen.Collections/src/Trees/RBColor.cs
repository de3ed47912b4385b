namespace DraleRen.Collections.Trees
{
	/// <summary>
	/// RBColor in an enum used to indicate the color of a node in a red black
	/// tree.
	/// </summary>
	public enum RBColor {Red = 0, Black = 1};
}
