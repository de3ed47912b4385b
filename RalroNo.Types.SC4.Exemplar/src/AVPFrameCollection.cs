/*
 * Holds an ordered list of AVPFrame objects for an AVP owner, calling the owner's SetDirty after
 * every indexer set, Add, Insert, Remove, RemoveAt or Clear. Add and Insert also give each frame
 * the collection's owner. A collection built with the public constructor has no owner.
 */
using System;
using DraleRen.Collections;
using RalroNo;
using RalroNo.Support;

namespace RalroNo.Types.SC4
{
	#region SC4.AVP Animated Prop File
	/// <summary>A collection of <see cref="AVPFrame">AVPFrames</see> belonging to an AVP file.</summary>
	public class AVPFrameCollection : System.Collections.CollectionBase
	{
		private AVP m_owner;

		public AVPFrameCollection()
		{
		}
		internal AVPFrameCollection(AVP owner)
		{
			m_owner = owner;
		}

		/// <summary>
		/// The null check lets an ownerless collection change without marking anything dirty.
		/// </summary>
		private void DirtyOwner()
		{
			if ( m_owner != null )
				m_owner.SetDirty();
		}

		public AVPFrame this[int index]
		{
			get { return List[index]as AVPFrame; }
			set
			{
				List[index] = value;
				DirtyOwner();
			}
		}

		public int Add(AVPFrame item)
		{
			int result = List.Add(item);
			// The frame takes this collection's owner, which is null for an ownerless collection.
			item.m_owner = m_owner;
			DirtyOwner();
			return result;
		}
		public void Insert(int index, AVPFrame item)
		{
			List.Insert(index, item);
			item.m_owner = m_owner;
			DirtyOwner();
		}
		public void Remove(AVPFrame item)
		{
			List.Remove(item);
			DirtyOwner();
		}
		public new void RemoveAt(int index)
		{
			base.RemoveAt(index);
			DirtyOwner();
		}
		public bool Contains(AVPFrame item)
		{
			return List.Contains(item);
		}
		public int IndexOf(AVPFrame item)
		{
			return List.IndexOf(item);
		}
		public new void Clear()
		{
			base.Clear();
			DirtyOwner();
		}
	}
	#endregion
}
