#region Using Directives

using System;
using System.Collections;

#endregion

namespace RalroNo.Types.TS2.SceneGraph
{
	/// <summary>
	/// 
	/// </summary>
	public class PartCollection : CollectionBase
	{
		/// <summary>
		/// 
		/// </summary>
		/// <param name="index"></param>
		public Part this[int index]
		{
			get
			{
				// The as-cast returns null instead of throwing if something other than a Part was
				// stored through the untyped IList view of the base class.
				return base.List[index] as Part;
			}
			set
			{
				base.List[index] = value;
			}
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="item"></param>
		public int Add(Part item)
		{
			// Returns the position the item was stored at, which equals the count before the call.
			return base.List.Add(item);
		}


		/// <summary>
		/// 
		/// </summary>
		/// <param name="item"></param>
		public void Remove(Part item)
		{
			 base.List.Remove(item);
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="index"></param>
		/// <param name="item"></param>
		public void Insert(int index, Part item)
		{
			base.List.Insert(index,item);
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="item"></param>
		public int IndexOf(Part item)
		{
			return base.List.IndexOf(item);
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="item"></param>
		public bool Contains(Part item)
		{
			return base.List.Contains(item);
		}
	}
}
