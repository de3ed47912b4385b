#region Using Directives
using System;
using System.Collections;
#endregion

namespace RalroNo.Types.TS2.SceneGraph
{
	/// <summary>
	/// 
	/// </summary>
	public class ExtensionRepCollection : CollectionBase
	{
		/// <summary>
		/// 
		/// </summary>
		/// <param name="index"></param>
		public ExtensionRep this[int index]
		{
			get
			{
				// Yields null for a stored object that is not an ExtensionRep, because of the
				// as-cast, rather than throwing InvalidCastException.
				return base.List[index] as ExtensionRep;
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
		public int Add(ExtensionRep item)
		{
			// Returns the index of the new entry. This order is the order ObjectGraphNodeBlock
			// writes the entries.
			return base.List.Add(item);
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="item"></param>
		public void Remove(ExtensionRep item)
		{
			 base.List.Remove(item);
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="index"></param>
		/// <param name="item"></param>
		public void Insert(int index, ExtensionRep item)
		{
			// Inserting shifts later entries up by one, which changes their saved positions.
			base.List.Insert(index,item);
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="item"></param>
		public int IndexOf(ExtensionRep item)
		{
			return base.List.IndexOf(item);
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="item"></param>
		public bool Contains(ExtensionRep item)
		{
			return base.List.Contains(item);
		}
	}
}
