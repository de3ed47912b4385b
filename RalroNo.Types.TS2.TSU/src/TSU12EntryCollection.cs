/*
 * Holds a typed list of TSU19Entry records and the record itself, which is a single 32-bit integer
 * read and written with BinaryReader and BinaryWriter in little-endian order. Add, Insert and
 * Remove raise CountChanged to any subscribers; setting an item through the indexer raises
 * nothing.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.IO;

namespace RalroNo.Types.TS2
{
	public class TSU19EntryCollection: CollectionBase, ICloneable
	{
		public TSU19EntryCollection():  base() {}

		public TSU19Entry this[int index]
		{
			get { return this.List[index] as TSU19Entry;	}
			set { this.List[index] = value; }
		}

		public int Add (TSU19Entry item)
		{
			Debug.Assert(item != null);
			int i = List.Add(item);
			OnCountChanged();
			return i;
		}

		public bool Contains(TSU19Entry item)
		{
			return List.Contains(item);
		}

		public int IndexOf(TSU19Entry item)
		{
			return List.IndexOf(item);
		}

		public void Insert(int index, TSU19Entry item)
		{
			Debug.Assert(item != null);
			List.Insert(index, item);
			OnCountChanged();
		}

		public void Remove(TSU19Entry item)
		{
			List.Remove(item);
			OnCountChanged();
		}

		public void TrimToSize()
		{
			// Shrinks the backing ArrayList so its capacity equals its count, which frees spare
			// slots; later adds grow it again.
			InnerList.Capacity = InnerList.Count;
		}

		internal event EventHandler CountChanged;
		internal event EventHandler ItemChanged;

		private void OnCountChanged()
		{
			if (CountChanged!=null)
			{
				CountChanged(this, null);
			}
		}
		
		private void OnItemChanged()
		{
			if (ItemChanged!=null)
			{
				ItemChanged(this, null);
			}
		}

		public object Clone()
		{
			TSU19EntryCollection res = new TSU19EntryCollection();
			// Copies references, not entries: the clone and this collection share the same
			// TSU19Entry objects, so editing one entry shows in both.
			for(int i=0; i<this.List.Count; i++)
				res.Add(this[i]);
			return (object)res;
		}
	}



	public class TSU19Entry
	{
		public TSU19Entry()
		{
			m_iunk1 = 0;
		}

		public int m_iunk1;

		public int IUnk1
		{
			get { return m_iunk1; }
			set { m_iunk1 = value; }
		}

		internal void Load(BinaryReader br)
		{
			m_iunk1 = br.ReadInt32();
		}

		internal void Save(BinaryWriter bw)
		{
			bw.Write(m_iunk1);
		}
	}
}
