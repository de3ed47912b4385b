/*
 * Gives CollectionBase's untyped list a float-only surface. Each call forwards to the inner List,
 * which stores values boxed; searches use float equality, under which a stored NaN matches NaN.
 */
using System;
using System.Collections;

namespace RalroNo.Types.TS2.SceneGraph
{
	public class FloatCollection : CollectionBase
	{
		public float this[int index]
		{
			get { return (float)List[index]; }
			set { List[index] = value; }
		}

		public int Add(float item)
		{
			return List.Add(item);
		}

		public void Remove(float item)
		{
			List.Remove(item);
		}

		public void Insert(int index, float item)
		{
			List.Insert(index, item);
		}

		public int IndexOf(float item)
		{
			return List.IndexOf(item);
		}

		public bool Contains(float item)
		{
			return List.Contains(item);
		}
	}
}
