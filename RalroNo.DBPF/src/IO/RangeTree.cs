using System;
using DraleRen.Collections.Trees;

namespace RalroNo.DBPF.IO
{
	/// <summary>
	/// The RangeTree is a variation of the red-black tree, which handles keys which are ranges of numbers, and where the ranges are unique (no two ranges overlap).
	/// </summary>
	/// <seealso cref="IDRange" />

	public class RangeTree : RedBlackTree
	{
		/// <summary>
		/// Creates a new, empty RangeTree.
		/// </summary>

		public RangeTree()
		{
		}

		/// <summary>
		/// Returns the data associated with the IDRange that the given id lies within.
		/// </summary>
		/// <param name="id">The ID for which to search.</param>

		public object MatchID( uint id )
		{
			// Because of the reversed CompareTo, higher ranges are in the left subtree, so an ID
			// below the key goes right and one above goes left.
			RBNode node = this.root;
			while( !node.IsNil )
			{
				if( ((IDRange) node.key).Contains( id ) ) return node.data;

				IDRange idr = (IDRange) node.key;
				// IDs that lie outside all ranges hit neither branch, leaving the loop stuck on
				// the same node.
				if( id < idr.start ) node = node.right;
				else if( id > idr.end ) node = node.left;
			}
			// After the walk, the highest-keyed node is checked once more as a last try.
			node = this.GetLast();
			if( node != null )
				if( ((IDRange) node.key).Contains( id ) )
					return node.data;
			return null;
		}

		public object MatchRange( IDRange idr )
		{
			RBNode node = this.root;
			while( !node.IsNil )
			{
				if( ((IDRange) node.key).Contains( idr ) ) return node.data;

				IDRange key_idr = (IDRange) node.key;
				// A range overlapping the key without fitting inside it stops the search at this
				// node.
				if( idr.start < key_idr.start && idr.end < key_idr.end ) node = node.right;
				else if( idr.end > key_idr.end && idr.start > key_idr.start ) node = node.left;
				else
				{
					break;
				}
			}
			node = this.GetLast();
			if( node != null )
				if( ((IDRange) node.key).Contains(idr ) )
					return node.data;
			return null;
		}
		public object MatchIntersection( IDRange idr )
		{
			RBNode node = this.root;
			while( !node.IsNil )
			{
				if ( ((IDRange) node.key).Intersects( idr ) ) return node.data;

				IDRange key_idr = (IDRange) node.key;
				// As in MatchID, a range that neither intersects nor lies wholly to one side keeps
				// the loop on this node.
				if( idr.start < key_idr.start && idr.end < key_idr.start ) node = node.right;
				else if( idr.end > key_idr.end && idr.start > key_idr.end ) node = node.left;
			}
			node = this.GetLast();
			// This last check needs containment, which is stricter than the intersection tested in
			// the loop.
			if( node != null && ((IDRange) node.key).Contains( idr ) )
				return node.data;
			else
				return null;
		}

		/// <summary>
		/// Retrieves the RedBlackTree node with the highest key in the tree.
		/// </summary>

		public RBNode GetLast()
		{
			// Returns null for an empty tree. Under the reversed ordering, the leftmost node holds
			// the highest range.
			if( this.root != null && !this.root.IsNil )
			{
				RBNode node = this.root;
				while( !node.left.IsNil ) node = node.left;
				return node;
			}
			else
				return null;
		}
	}
}
