/*
 * Red-black node: sentinels start black and real nodes start red. Its RBNode-typed links hide
 * BSTNode's.
 */
namespace DraleRen.Collections.Trees
{
	public class RBNode : BSTNode
	{
		public RBColor color;
		public RBNode parent, left, right;

		public RBNode() : base()
		{
			color = RBColor.Black;
		}

		public RBNode(object key, object data) : base(key, data){
			color = RBColor.Red;
		}
	}
}
