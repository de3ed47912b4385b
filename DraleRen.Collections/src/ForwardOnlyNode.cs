/*
 * Singly linked node holding one data object and a reference to the next node, which stays null at
 * the end of a chain.
 */
namespace DraleRen.Collections
{
	internal class ForwardOnlyNode{
		private ForwardOnlyNode next;
		private object data;

		public ForwardOnlyNode(){}
		public ForwardOnlyNode(object data){ this.data = data;}


		public ForwardOnlyNode Next{
			get{return next;}
			set{next  = value;}
		}

		public object Data{
			get{return data;}
			set{data = value;}
		}
	}
}
