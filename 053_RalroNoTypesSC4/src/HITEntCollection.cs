using System;

namespace RalroNo.Types.SC4
{
	/// <summary>A collection of <see cref="HITEnt">HITEnts</see> belonging to a HIT file.</summary>
	public class HITEntCollection : System.Collections.CollectionBase
	{
		private HIT m_owner;

		public HITEntCollection()
		{
		}
		internal HITEntCollection(HIT owner)
		{
			m_owner = owner;
		}

		private void DirtyOwner()
		{
			if ( m_owner != null )
				m_owner.SetDirty();
		}

		public HITEnt this[int index]
		{
			get { return List[index] as HITEnt; }
			set
			{
				List[index] = value;
				DirtyOwner();
			}
		}

		public int Add(HITEnt item)
		{
			int result = List.Add(item);
			item.m_owner = m_owner;
			DirtyOwner();
			return result;
		}
		public void Insert(int index, HITEnt item)
		{
			List.Insert(index, item);
			item.m_owner = m_owner;
			DirtyOwner();
		}
		public void Remove(HITEnt item)
		{
			List.Remove(item);
			DirtyOwner();
		}
		public new void RemoveAt(int index)
		{
			base.RemoveAt(index);
			DirtyOwner();
		}
		public bool Contains(HITEnt item)
		{
			return List.Contains(item);
		}
		public int IndexOf(HITEnt item)
		{
			return List.IndexOf(item);
		}
		public new void Clear()
		{
			base.Clear();
			DirtyOwner();
		}
	}
}
