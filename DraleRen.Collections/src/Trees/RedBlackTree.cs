/*
 * Red-black search tree derived from BinaryTree. It declares its own nil sentinel, root and
 * lastFound of type RBNode, which hide the base fields, so the methods here work only on RBNode
 * links. Insert does a plain search-tree insertion of a red node, then insertFixup recolors and
 * rotates to restore the red-black rules. Delete splices out a node the way the base class does
 * and calls deleteFixup when the removed node was black. Find and Replace fill the lastFound cache
 * that Delete reuses, and four traversal properties copy node data into new ArrayLists.
 */
using System;
using System.Collections;

namespace DraleRen.Collections.Trees
{
	/// <summary>
	/// Creates a tree with red black nodes. This is a binary search tree
	/// which publicizes nil and root members. Sentinal node nil is used extensively.
	/// </summary>
	public class RedBlackTree : BinaryTree
	{
		/// <summary>
		/// Single shared sentinel: every absent child points at it, it is read as black, and Delete
		/// sets its parent temporarily.
		/// </summary>
		public RBNode nil;
		public RBNode root;

		protected RBNode lastFound  = null;

		public RedBlackTree() : base()
		{
			nil = new RBNode();
			root = nil;
		}

		/// <summary>
		/// In-order walk, so data comes out in ascending key order; for example, keys inserted as
		/// 5, 2, 8 give the data for 2, 5, 8. ReverseOrderedListing gives the same data in
		/// descending order.
		/// </summary>
		public ArrayList OrderedListing {
			get{
				ArrayList list = new ArrayList();
				InOrderList(list, root);

				return list;
			}
		}

		public ArrayList ReverseOrderedListing {
			get{
				ArrayList list = new ArrayList();
				ReverseOrderList(list, root);
				return list;
			}
		}

		public ArrayList PreOrderedListing {
			get{
				ArrayList l = new ArrayList();
				PreOrderList(l, root);
				return l;
			}
		}

		public ArrayList PostOrderedListing {
			get{
				ArrayList l = new ArrayList();
				PostOrderList(l, root);
				return l;
			}
		}

		/// <summary>
		/// Unlike the base Find, this returns the data rather than the node, or null when the key
		/// is absent.
		/// </summary>
		public override object Find(IComparable key){
			
			RBNode current = root;
			
			while(!current.IsNil){
				if(key.CompareTo(current.key) == 0){
					lastFound = current;
					return current.data;
				}
				
				if(key.CompareTo(current.key) < 0){
					current = current.left;
				}else{
					current = current.right;
				}
			}
			
			return null;
		}

		/// <summary>
		/// Inserts a key in the tree by performing the standard tree insertion
		/// and then performing the checks and balances required by Red-Black trees.
		/// </summary>
		/// <param name="key"></param>
		/// <param name="data"></param>
		public override void Insert(IComparable key, object data){

			RBNode current = root;
			RBNode old = null;

			if(key == null){
				throw new ArgumentException("Can not insert null key into the tree. Aborting.", "key");
			}
			if(data == null){
				throw new ArgumentException("Can not insert null data into the tree. Aborting.", "data");
			}
			
			while(!current.IsNil){
				if(key.CompareTo(current.key) == 0)
					throw new BSTreeException("Key already exists in the tree. Unable to insert.");

				old = current;
				if(key.CompareTo(current.key) < 0 ){
					current = current.left;
				}else{
					current = current.right;
				}
			}
			// The new node is red and has black nil children, so black counts on every path stay
			// the same. Only the rule against a red node with a red parent can break, and
			// insertFixup repairs it. The root keeps a null parent.
			RBNode newNode = new RBNode(key, data);
			newNode.parent = old;
			newNode.left = nil;
			newNode.right = nil;

			if(old != null && !old.IsNil){
				if(key.CompareTo(old.key) < 0)
					old.left = newNode;
				else
					old.right = newNode;
			}else{
				root = newNode;
			}
			
			insertFixup(newNode);
		}

		/// <summary>
		/// Replaces the data for a specified key. 
		/// </summary>
		/// <param name="key"></param>
		/// <param name="data"></param>
		/// <returns>True if the replace was successful, otherwise false</returns>
		public virtual bool Replace(IComparable key, object data){
			// Same search as Find; on a match the data is overwritten in place, and the key and
			// tree shape stay unchanged.
			RBNode current = root;
			
			while(!current.IsNil){
				
				if(key.CompareTo(current.key) == 0){
					lastFound = current;
					current.data = data;
					return true;
				}
				
				if(key.CompareTo(current.key) < 0){
					current = current.left;
				}else{
					current = current.right;
				}
			}
			return false;
		}

		public override void Delete(IComparable key){
			RBNode x = nil, y = null, z = null;

			// The node cached by Find or Replace is reused when its key matches. The cache is
			// cleared below before the nil check, so a delete that finds nothing also clears it.
			if(lastFound != null && key.CompareTo(lastFound.key) == 0){
				z = lastFound;
			}else{
				z = root;
				while(!z.IsNil){
					if(key.CompareTo(z.key) == 0)
						break;

					if(key.CompareTo(z.key) < 0){ //move down the tree
						z = z.left;	
					}else{
						z = z.right;
					}
				}
			}

			lastFound = null;
			if(z.IsNil)
				return;

			// A node with at most one child is spliced out itself. With two children, the in-order
			// successor is spliced out instead and its key and data are copied into z further
			// down.
			if(z.left.IsNil || z.right.IsNil){ //it has only one subtree
				y = z; 
			}else{
				y = z.right; //it has two subtrees and is the successor node
				while(!y.left.IsNil){
					y = y.left;
				}
			}

			if(!y.left.IsNil)
				x = y.left;
			else
				x = y.right;

			if(!x.IsNil)
				x.parent = y.parent;

			if(y.parent != null && !y.parent.IsNil){
				if(y == y.parent.left) y.parent.left = x;
				else y.parent.right = x;
			}else{
				root = x;
			}

			if(y!=z) {
				z.key = y.key;
				z.data = y.data;
			}

			// Removing a black y leaves the paths through x one black short, so deleteFixup treats
			// x as carrying an extra black. x may be the nil sentinel, so its parent is set here
			// even then, letting the fixup climb from it.
			if(y.color == RBColor.Black){
				x.parent = y.parent;
				deleteFixup(x);
			}
		}

		/// <summary>
		/// Recursion stops at null or the sentinel; its depth follows the tree's height.
		/// </summary>
		private void InOrderList(ArrayList list, RBNode node){
			if(node != null && node != nil){
				InOrderList(list, node.left);
				list.Add(node.data);
				InOrderList(list, node.right);
			}
		}

		private void ReverseOrderList(ArrayList list, RBNode node){
			if(node != null && node != nil){
				ReverseOrderList(list, node.right);
				list.Add(node.data);
				ReverseOrderList(list, node.left);
			}
		}

		private void PreOrderList(ArrayList list, RBNode node){
			if(node != null && node != nil){
				list.Add(node.data);
				PreOrderList(list, node.left);
				PreOrderList(list, node.right);
			}
		}

		private void PostOrderList(ArrayList list, RBNode node){
			if(node != null && node != nil){
				PostOrderList(list, node.left);
				PostOrderList(list, node.right);
				list.Add(node.data);
			}
		}

		/// <summary>
		/// y, the right child of x, takes x's place under x's parent, or becomes root when x.parent
		/// is null. y's left subtree moves over to become x's right subtree, and x becomes y's left
		/// child. For subtrees A, B, C, the in-order sequence A x B y C is the same before and
		/// after.
		/// </summary>
		private void rotateLeft(RBNode x){
			RBNode y = x.right;
			x.right = y.left;

			if(!y.left.IsNil)
				y.left.parent = x;

			if(!y.IsNil)
				y.parent = x.parent;

			if(x.parent != null){
				if(x == x.parent.left)
					x.parent.left = y;
				else
					x.parent.right = y;
			}else{
				root = y;
			}
			y.left = x;

			if(!x.IsNil)
				x.parent = y;

		}

		/// <summary>
		/// Mirror of rotateLeft: y, the left child of x, moves up, y's right subtree becomes x's
		/// left subtree, and x becomes y's right child.
		/// </summary>
		private void rotateRight(RBNode x){
			RBNode y = x.left;
			x.left = y.right;
			if(!y.right.IsNil)
				y.right.parent = x;
			if(!y.IsNil)
				y.parent = x.parent;
			if(x.parent != null){
				if(x == x.parent.right)
					x.parent.right = y;
				else
					x.parent.left = y;
			}else{
				root = y;
			}
			y.right = x;
			if(!x.IsNil)
				x.parent = y;
		}

		/// <summary>
		/// Runs while x's parent is red. A red parent cannot be the black root, so a grandparent
		/// exists. If the uncle y is red, the parent and uncle turn black, the grandparent turns
		/// red, and the check moves up two levels. If the uncle is black and x is an inner child, a
		/// rotation at the parent makes it an outer child. The parent then turns black, the
		/// grandparent turns red, and a rotation at the grandparent ends the loop because x's
		/// parent is now black.
		/// </summary>
		private void insertFixup(RBNode x){
			RBNode y;
			while(x != root && x.parent.color == RBColor.Red){
				if(x.parent == x.parent.parent.left){
					y = x.parent.parent.right;
					if(y.color == RBColor.Red) {
						x.parent.color = RBColor.Black;
						y.color = RBColor.Black;
						x.parent.parent.color = RBColor.Red;
						x = x.parent.parent;
					}
					else {
						if(x == x.parent.right){
							x = x.parent;
							rotateLeft(x);
						}
						x.parent.color = RBColor.Black;
						x.parent.parent.color = RBColor.Red;
						rotateRight(x.parent.parent);
					}
				}else{
					y = x.parent.parent.left;
					if(y.color == RBColor.Red){
						x.parent.color = RBColor.Black;
						y.color = RBColor.Black;
						x.parent.parent.color = RBColor.Red;
						x = x.parent.parent;
					}else{
						if(x == x.parent.left){
							x = x.parent;
							rotateRight(x);
						}
						x.parent.color = RBColor.Black;
						x.parent.parent.color = RBColor.Red;
						rotateLeft(x.parent.parent);
					}
				}
			}
			// The red-uncle case can color the root red; this keeps the root black.
			root.color = RBColor.Black;
		}


		/// <summary>
		/// x carries an extra black and w is its sibling. A red sibling is rotated above the parent
		/// so that the new sibling is black. If both of the sibling's children are black, the
		/// sibling turns red and the extra black moves up to the parent. If only the sibling's far
		/// child is black, a rotation at the sibling makes its red near child the new sibling. A
		/// red far child is fixed by recoloring and rotating at the parent, and x = root ends the
		/// loop. The else branch mirrors this for a right-hand x.
		/// </summary>
		private void deleteFixup(RBNode x){
			RBNode w;

			while(x != root && x.color == RBColor.Black){
				if(x == x.parent.left){
					w = x.parent.right;
					if(w.color == RBColor.Red){
						w.color = RBColor.Black;
						x.parent.color = RBColor.Red;
						rotateLeft(x.parent);
						w = x.parent.right;
					}
					if(w.left.color == RBColor.Black && w.right.color == RBColor.Black){
						w.color = RBColor.Red;
						x = x.parent;
					}else{
						if(w.right.color == RBColor.Black){
							w.left.color = RBColor.Black;
							w.color = RBColor.Red;
							rotateRight(w);
							w = x.parent.right;
						}
						w.color = x.parent.color;
						x.parent.color = RBColor.Black;
						w.right.color = RBColor.Black;
						rotateLeft(x.parent);
						x = root;
					}
				}else{
					w = x.parent.left;
					if(w.color == RBColor.Red){
						w.color = RBColor.Black;
						x.parent.color = RBColor.Red;
						rotateRight(x.parent);
						w = x.parent.left;
					}
					if(w.right.color == RBColor.Black && w.left.color == RBColor.Black){
						w.color = RBColor.Red;
						x = x.parent;
					}else{
						if(w.left.color == RBColor.Black){
							w.right.color = RBColor.Black;
							w.color = RBColor.Red;
							rotateLeft(w);
							w = x.parent.left;
						}
						w.color = x.parent.color;
						x.parent.color = RBColor.Black;
						w.left.color = RBColor.Black;
						rotateRight(x.parent);
						x = root;
					}
				}
			}
			// A red x absorbs the extra black by turning black. When x is the sentinel, this
			// writes black to it again.
			x.color = RBColor.Black;
		}
	}
}
