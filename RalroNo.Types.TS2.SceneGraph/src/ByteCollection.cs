/*
 * Gives CollectionBase's untyped list a byte-only surface. Each call forwards to the inner List,
 * which stores bytes boxed, so IndexOf, Contains and Remove match by value and Add returns the new
 * index.
 */
using System;
using System.Collections;

namespace RalroNo.Types.TS2.SceneGraph
{
	public class ByteCollection : CollectionBase
	{
		public byte this[int index]
		{
			get { return (byte)List[index]; }
			set { List[index] = value; }
		}

		public int Add(byte item)
		{
			return List.Add(item);
		}

		public void Remove(byte item)
		{
			List.Remove(item);
		}

		public void Insert(int index, byte item)
		{
			List.Insert(index, item);
		}

		public int IndexOf(byte item)
		{
			return List.IndexOf(item);
		}

		public bool Contains(byte item)
		{
			return List.Contains(item);
		}
	}
}
