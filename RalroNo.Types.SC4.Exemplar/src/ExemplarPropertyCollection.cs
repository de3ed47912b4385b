/*
 * Typed list of ExemplarProperty items built on CollectionBase; unlike the frame collection, it
 * has no owner and marks nothing dirty when it changes.
 */
using System;
using System.Collections;
using DraleRen.Collections;
using RalroNo;
using RalroNo.Support;

namespace RalroNo.Types.SC4
{
	#region SC4 Exemplar PropertySet
	/// <summary>A collection <see cref="ExemplarProperty">ExemplarProperties</see>.</summary>
	public class ExemplarPropertyCollection : System.Collections.CollectionBase
	{
		public ExemplarPropertyCollection()
		{
		}

		public ExemplarProperty this[int index]
		{
			// The as cast yields null for a null entry or one of another type instead of throwing.
			get { return List[index] as ExemplarProperty; }
			set { List[index] = value; }
		}

		public int Add(ExemplarProperty prop) { return List.Add(prop); }
		public void Remove(ExemplarProperty prop) { List.Remove(prop); }
		/// <summary>
		/// new hides CollectionBase.RemoveAt only to delegate to it, so an out-of-range index still
		/// throws.
		/// </summary>
		public new void RemoveAt(int index) { base.RemoveAt(index); }
		public bool Contains(ExemplarProperty prop) { return List.Contains(prop); }
		public int IndexOf(ExemplarProperty prop) { return List.IndexOf(prop); }
	}
	#endregion
}
