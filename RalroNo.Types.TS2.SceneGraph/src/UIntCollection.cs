/*
 * Gives CollectionBase's untyped list a uint-only surface. Each call forwards to the inner List,
 * which stores values boxed, so searches match by value and the indexer unboxes straight back to
 * uint.
 */
using System;
using System.Collections;

namespace RalroNo.Types.TS2.SceneGraph
{
	public class UIntCollection : CollectionBase
	{
		public uint this[int index]
		{
			get { return (uint)List[index]; }
			set { List[index] = value; }
		}

		public int Add(uint item)
		{
			return List.Add(item);
		}

		public void Remove(uint item)
		{
			List.Remove(item);
		}

		public void Insert(int index, uint item)
		{
			List.Insert(index, item);
		}

		public int IndexOf(uint item)
		{
			return List.IndexOf(item);
		}

		public bool Contains(uint item)
		{
			return List.Contains(item);
		}
	}
}
