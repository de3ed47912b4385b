/*
 * Holds no state, and its constructor does nothing.
 */
namespace DraleRen.Collections.Trees
{
	public class Heap
	{
		public Heap()
		{
		}
	}
}
