/*
 * Unbalanced binary search tree ordered by IComparable keys. A shared nil sentinel fills every
 * absent child, and the root has a null parent. Insert walks down from the root and hangs the new
 * node under the last real node it passed. Find walks the same path and remembers the hit in
 * lastFound; Delete reuses that node when called with the same key, skipping its own search.
 */
using System;

namespace DraleRen.Collections.Trees
{
	/// <summary>
	/// Binary Search Tree
	/// </summary>
	public class BinaryTree
	{
		public BinaryTree()
		{
			nil = new BSTNode();
			root = nil;
		}

		private BSTNode nil;
		private BSTNode root;

		private BSTNode lastFound  = null;
		private BSTNode lastInserted = null;
		private BSTNode lastDeleted = null;

		public virtual void Insert(IComparable key, Object data){

			BSTNode current = root;
			BSTNode old = null;

			if(key == null){
				throw new ArgumentException("Can not insert null key into the tree. Aborting.", "key");
			}
			if(data == null){
				throw new ArgumentException("Can not insert null data into the tree. Aborting.", "data");
			}
			
			// A key comparing equal to any node on the path throws BSTreeException, so keys stay
			// unique; smaller keys go left, larger ones right.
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
			BSTNode newNode = new BSTNode(key, data);
			newNode.parent = old;
			newNode.left = nil;
			newNode.right = nil;

			// old is null only when the tree was empty, so the new node becomes the root with a
			// null parent.
			if(old != null){
				if(key.CompareTo(old.key) < 0)
					old.left = newNode;
				else
					old.right = newNode;
			}else{
				root = newNode;
			}
			
			lastInserted = newNode;
		}

		public virtual void Delete(IComparable key){
			BSTNode x = nil, y = null, z = null;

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

			if(z.IsNil)
				return;

			// A node with at most one child is spliced out directly. With two children, its
			// in-order successor y, the leftmost node of the right subtree, is spliced out instead
			// and its key and data are copied into z. y has no left child, so at most one child x
			// takes its place.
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
			
			lastDeleted = y;
			lastFound = null;
		}

		/// <summary>
		/// Returns the node itself, not its data, or null when the key is absent.
		/// </summary>
		public virtual Object Find(IComparable key){
			BSTNode current = root;
			
			while(!current.IsNil){
				
				if(key.CompareTo(current.key) == 0){
					lastFound = current;
					return current;
				}
				
				if(key.CompareTo(current.key) < 0){
					current = current.left;
				}else{
					current = current.right;
				}
			}
			
			return null;
		}
	}
}
