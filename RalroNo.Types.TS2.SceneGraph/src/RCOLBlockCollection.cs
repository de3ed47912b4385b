#region Using Directives
using System;
using System.Collections;
#endregion

namespace RalroNo.Types.TS2.SceneGraph
{
	/// <summary>
	/// 
	/// </summary>
	public class RCOLBlockCollection : CollectionBase
	{		
		#region Properties
		
		/// <summary>
		/// 
		/// </summary>
		/// <param name="index"></param>
		public RCOLBlock this[int index]
		{
			get
			{
				// Returns null through the as-cast if the stored object is not an RCOLBlock.
				return base.List[index] as RCOLBlock;
			}
			set
			{
				base.List[index] = value;
			}
		}
		
		#endregion

		#region Constructors
		
		/// <summary>
		/// 
		/// </summary>
		public RCOLBlockCollection()
		{
		}
		
		#endregion

		#region Methods
		
		/// <summary>
		/// 
		/// </summary>
		/// <param name="item"></param>
		public int Add(RCOLBlock item)
		{
			// Returns the new index. Decode adds blocks in id order, so this index lines up with
			// BlockIDIndex.
			return base.List.Add(item);
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="item"></param>
		public void Remove(RCOLBlock item)
		{
			 // Removing a block shifts later ones down, so BlockIDIndex must be changed to match
			 // or Encode pairs ids with the wrong blocks.
			 base.List.Remove(item);
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="item"></param>
		public bool Contains(RCOLBlock item)
		{
			return base.List.Contains(item);
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="item"></param>
		public int IndexOf(RCOLBlock item)
		{
			return base.List.IndexOf(item);
		}
		
		#endregion		
	}
}
