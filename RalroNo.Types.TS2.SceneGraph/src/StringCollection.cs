/*
 * Gives CollectionBase's untyped list a string-only surface. Each call forwards to the inner List;
 * the indexer uses as, so an entry that is not a string reads back as null instead of throwing.
 */
using System;
using System.Collections;

namespace RalroNo.Types.TS2.SceneGraph
{
	public class StringCollection : CollectionBase
	{
		public string this[int index]
		{
			get { return List[index] as string; }
			set { List[index] = value; }
		}

		public int Add(string item)
		{
			return List.Add(item);
		}

		public void Remove(string item)
		{
			List.Remove(item);
		}

		public void Insert(int index, string item)
		{
			List.Insert(index, item);
		}

		public int IndexOf(string item)
		{
			return List.IndexOf(item);
		}

		public bool Contains(string item)
		{
			return List.Contains(item);
		}
	}
}
