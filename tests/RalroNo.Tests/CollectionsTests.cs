/*
 * Checks that the red-black tree keeps its remaining values in key order after deletions,
 * including deletion of an absent key and of a reinserted one.
 */
using DraleRen.Collections.Trees;
using Xunit;

namespace RalroNo.Tests
{
	/// <summary>The red-black tree that the type names are looked up in.</summary>
	public class CollectionsTests
	{
		[Fact]
		public void RedBlackTreeDeletesKeysAndKeepsTheRestInOrder()
		{
			RedBlackTree tree = new RedBlackTree();
			for (int i = 1; i <= 10; i++)
				tree.Insert(i, "v" + i);
			tree.Find(4);
			tree.Delete(4);
			tree.Delete(8);
			tree.Delete(1);
			// Deleting the absent key 99 must leave the tree unchanged.
			tree.Delete(99);
			tree.Insert(4, "again");
			tree.Delete(4);
			Assert.Equal(new object[] { "v2", "v3", "v5", "v6", "v7", "v9", "v10" }, tree.OrderedListing.ToArray());
		}
	}
}
