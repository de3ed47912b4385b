/*
 * Binary search tree node with public links. The parameterless constructor makes a nil sentinel,
 * whose IsNil is true, and the trees use that sentinel in place of absent children.
 */
namespace DraleRen.Collections.Trees
{
	public class BSTNode
	{
		private bool isNil;

		public BSTNode(){
			data = null;
			key = null;
			parent = left = right = null;
			isNil = true;
		}

		public BSTNode(object key, object data){
			this.key = key;
			this.data = data;
			isNil = false;
		}

		public BSTNode parent;
		public BSTNode left, right;
		public object data;
		public object key;

		public bool IsNil {
			get{
				return isNil;
			}
		}
	}
}
