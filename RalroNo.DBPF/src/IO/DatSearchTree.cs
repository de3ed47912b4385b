/*
 * Stores .dat index entries in four levels of nested red-black trees, keyed in turn by type ID,
 * local group ID, instance ID and resource ID, and answers exact or wildcard lookups over them.
 * The Add overloads pass collections down to single entries. Each entry first goes through an
 * optional filter of ID ranges, then its tree path is built on demand and the entry is stored or
 * replaced at the leaf. The m_max and m_cur fields are shared progress counters: the outermost Add
 * that finds m_max zero sets the total, each entry advances m_cur, both events report these
 * values, and that same call resets both to zero. Find either follows one exact path or, for each
 * ID not flagged in the method mask, walks every child at that level.
 */
using System;
using System.IO;
using System.Collections;
using System.Runtime.CompilerServices;
using DraleRen.Collections.Trees;

namespace RalroNo.DBPF.IO
{
	/// <summary>
	/// A tree-based data structure designed for relatively low-level searching of .dat namespaces
	/// </summary>
	public class DatSearchTree
	{
		/// <summary>
		/// The .Net <see cref="BinaryTree"/>-derived collection
		/// </summary>
		RedBlackTree m_netTID;

		/// <summary>
		/// Holds the ID-range mappings. When it is empty every entry is accepted; otherwise an
		/// entry is kept only if it lies inside at least one mapping.
		/// </summary>
		TGIMappingSet m_filter;

		string m_datFilename;

		/// <summary>
		/// Total entry count used for progress. Zero means no Add batch is running, which lets the
		/// next Add overload claim and later reset the counters.
		/// </summary>
		int m_max;

		/// <summary>
		/// Entries seen in the current batch, counting those the filter rejects, so it tracks
		/// position against m_max.
		/// </summary>
		int m_cur;

		/// <summary>
		/// Initializes a new instance of the <see cref="DatSearchTree"/> class.
		/// </summary>
		public DatSearchTree()
		{
			m_netTID    = new RedBlackTree();
			m_filter    = new TGIMappingSet();
		}
		

		event  DatSearchTreeEventHandler m_itemAdded;

		public  event DatSearchTreeEventHandler ItemAdded
		{
			// Synchronized locks the instance while a handler is combined, so concurrent
			// subscriptions cannot overwrite each other's result.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add {m_itemAdded=(DatSearchTreeEventHandler) Delegate.Combine(m_itemAdded, value);}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { m_itemAdded=(DatSearchTreeEventHandler) Delegate.Remove(m_itemAdded, value); }
		}


		event  DatSearchTreeEventHandler m_fileAdded;

		public  event DatSearchTreeEventHandler FileAdded
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add {m_fileAdded=(DatSearchTreeEventHandler) Delegate.Combine(m_fileAdded, value);}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { m_fileAdded=(DatSearchTreeEventHandler) Delegate.Remove(m_fileAdded, value); }
		}

		void OnItemAdded(DatSearchTreeEventArgs e)
		{
			if (m_itemAdded != null) m_itemAdded(this, e); 

		}

		void OnFileAdded(DatSearchTreeEventArgs e)
		{
			if (m_fileAdded != null) m_fileAdded(this, e); 

		}

		/// <summary>
		/// Adds a filter mapping: the IDs whose flag is set in mask must equal tgi's, the others
		/// match any ID. Once a filter is set, only entries some mapping contains are added.
		/// </summary>
		public void SetFilter(TGIEntry tgi, TGIMethodFlags mask)
		{
			TGIMapping map;
			// For example, a mask with only TypeID set gives a single-value type range and full
			// ranges for the other three IDs, so the mapping matches every entry of that type.
			map.tidRange = ((mask & TGIMethodFlags.TypeID) != 0) ? new IDRange(tgi.TypeID, tgi.TypeID) : IDRange.Full;
			map.gidRange = ((mask & TGIMethodFlags.GroupID) != 0) ? new IDRange(tgi.GroupID, tgi.GroupID) : IDRange.Full;
			map.iidRange = ((mask & TGIMethodFlags.InstanceID) != 0) ? new IDRange(tgi.InstanceID, tgi.InstanceID) : IDRange.Full;
			map.ridRange = ((mask & TGIMethodFlags.ResourceID) != 0) ? new IDRange(tgi.ResourceID, tgi.ResourceID) : IDRange.Full;
			m_filter.Add(map);
		}

		public void RemoveFilter(TGIEntry tgi)
		{
		}

		public void RemoveFilter(TGIEntry tgi, TGIMethodFlags mask)
		{
		}

		public void ClearFilter()
		{
			m_filter.Clear();
		}

		/// <summary>
		/// Returns true when the entry must be rejected. The four ranges of one mapping must all
		/// contain the entry's IDs, and any one such mapping is enough to keep it; with no mappings
		/// nothing is rejected.
		/// </summary>
		bool FilterEntry(DatIndexEntry entry)
		{
			if (m_filter.Count > 0)
			{
				foreach (TGIMapping mapping in m_filter)
				{
					IDRange tid = mapping.tidRange;
					if (tid.Contains(entry.TGI.TypeID))
					{
						IDRange gid = mapping.gidRange;
						if (gid.Contains(entry.TGI.GroupID))
						{
							IDRange iid = mapping.iidRange;
							if (iid.Contains(entry.TGI.InstanceID))
							{
								IDRange rid = mapping.ridRange;
								if (rid.Contains(entry.TGI.ResourceID))
									return false;
							}
						}
					}
				}
				return true;
			}
			else return false;
		}

		public bool Add(DatIndexEntry entry)
		{
			// Counted before filtering, so rejected entries still move the progress position
			// forward.
			m_cur ++;

			if (FilterEntry(entry))
				return false;

			// Raised before insertion, reporting the entry's TGI text and the batch progress.
			OnItemAdded(new DatSearchTreeEventArgs(entry.TGI.ToString(true), m_max, m_cur));

			// Each of the next three levels is looked up and created if missing, so nIID always
			// exists by the time the resource level is reached.
			RedBlackTree nTID = (RedBlackTree)m_netTID.Find(new UInt32Comparer(entry.TGI.TypeID));
			
			if (nTID == null)
			{
				nTID = new RedBlackTree();
				m_netTID.Insert(new UInt32Comparer(entry.TGI.TypeID), nTID);
			}

			RedBlackTree nGID = (RedBlackTree)nTID.Find(new UInt32Comparer(entry.TGI.LocalGroupID));
			
			if (nGID == null)
			{
				nGID = new RedBlackTree();
				nTID.Insert(new UInt32Comparer(entry.TGI.LocalGroupID), nGID);
			}


			RedBlackTree nIID = (RedBlackTree)nGID.Find(new UInt32Comparer(entry.TGI.InstanceID));
			
			if (nIID == null)
			{
				nIID = new RedBlackTree();
				nGID.Insert(new UInt32Comparer(entry.TGI.InstanceID), nIID);
			}

			
			// Replace is tried first, so an entry with the same four IDs overwrites the earlier
			// one. Insert runs only when Replace returns false.
			if (!nIID.Replace(new UInt32Comparer(entry.TGI.ResourceID), entry))
				nIID.Insert(new UInt32Comparer(entry.TGI.ResourceID), entry);

			return true;
		}

		public bool Add(DatFile file)
		{
			// Only the call that finds m_max zero owns the counters. Calls nested from the
			// namespace overloads leave them alone, so the reset below happens once, in the
			// outermost call.
			bool do_max = false;
			if (m_max == 0)
			{
				m_max = file.Index.Count;
				do_max = true;
			}
			int added = 0;
			for (int i=0; i<file.Index.Count; i++)
			{
				// Raised inside the loop, so it fires once per index entry with the file's path. A
				// file with an empty index raises none.
				OnFileAdded(new DatSearchTreeEventArgs(file.Path, m_max, m_cur));
				DatIndexEntry e = file.Index[i];
				if (Add(e))
					added ++;
			}
			if (do_max) 
			{
				m_max = 0;
				m_cur = 0;
			}
			// True when at least one entry passed the filter.
			if (added > 0)
				return true;
			else return false;
		}

		public bool Add(DatNamespace space)
		{
			bool do_max = false;
			if (m_max == 0)
			{
				m_max = space.IndexEntryCount;
				do_max = true;
			}
			int added = 0;
			for (int i=0; i<space.DatFiles.Count; i++)
			{
				DatFile file = space.DatFiles[i];
				// added counts files that contributed at least one entry, not individual entries.
				if (Add(file))
					added ++;
			}
			if (do_max) 
			{
				m_max = 0;
				m_cur = 0;
			}
			if (added > 0)
				return true;
			else return false;
		}

		public bool Add(DatNamespaceCollection spaces)
		{
			bool do_max = false;
			if (m_max == 0)
			{
				m_max = spaces.IndexEntryCount;
				do_max = true;
			}
			int added = 0;
			for (int i=0; i<spaces.Count; i++)
			{
				DatNamespace space = spaces[i];
				if (Add(space))
					added ++;
			}
			if (do_max) 
			{
				m_max = 0;
				m_cur = 0;
			}
			if (added > 0)
				return true;
			else return false;
		}

		public bool Add(DatIndex index)
		{
			bool do_max = false;
			if (m_max == 0)
			{
				m_max = index.Count;
				do_max = true;
			}
			int added = 0;
			for (int i=0; i<index.Count; i++)
			{
				DatIndexEntry e = index[i];
				if (Add(e))
					added ++;
			}
			if (do_max) 
			{
				m_max = 0;
				m_cur = 0;
			}
			if (added > 0)
				return true;
			else return false;
		}

		/// <summary>
		/// Follows one exact path using tgi's LocalGroupID at the group level. It returns
		/// DatIndexEntry.Empty when the type, group or instance level is missing; otherwise it
		/// returns the leaf lookup's result as is.
		/// </summary>
		public DatIndexEntry Find(TGIEntry tgi)
		{
			RedBlackTree nTID = (RedBlackTree)m_netTID.Find(new UInt32Comparer(tgi.TypeID));
			
			if (nTID != null)
			{
				RedBlackTree nGID = (RedBlackTree)nTID.Find(new UInt32Comparer(tgi.LocalGroupID));
			
				if (nGID != null)
				{
					RedBlackTree nIID = (RedBlackTree)nGID.Find(new UInt32Comparer(tgi.InstanceID));
			
					if (nIID != null)
					{
						return (DatIndexEntry)nIID.Find(new UInt32Comparer(tgi.ResourceID));
					}
				}
			}

			return DatIndexEntry.Empty;
		}


		/// <summary>
		/// Adds the matches into the caller's index instead of returning a new one.
		/// </summary>
		public void Find(uint tid, uint gid, uint iid, uint rid, TGIMethodFlags method, DatIndex index)
		{
			DatIndex i = Find(tid, gid, iid, rid, method);
			index.Merge(i);
		}

		public void Find(TGIEntry tgi, TGIMethodFlags method, DatIndex index)
		{
			Find(tgi.TypeID, tgi.GroupID, tgi.InstanceID, tgi.ResourceID, method, index);
		}

		public DatIndex Find(uint tid, uint gid, uint iid, uint rid, TGIMethodFlags method)
		{
			return Find(TGIEntry.Create(tid, gid, iid, rid), method);
		}

		/// <summary>
		/// At each level, a flagged ID narrows the walk to at most one child found by exact key,
		/// and an unflagged ID takes every child from OrderedListing. For example, flags
		/// TypeID|InstanceID with type 5 and instance 9 visit the type-5 subtree, then all of its
		/// groups, then the instance-9 subtree in each group, and return every resource found
		/// there.
		/// </summary>
		public DatIndex Find(TGIEntry tgi, TGIMethodFlags method)
		{
			ArrayList netList = null;
			ArrayList gidList = null;
			ArrayList iidList = null;
			ArrayList ridList = null;

			DatIndex resultsIndex = new DatIndex(0, DatIndexOptionalFields.IncludeTGI, 1);

			if ((method & TGIMethodFlags.TypeID) == TGIMethodFlags.TypeID)
			{
				RedBlackTree nTID = (RedBlackTree)m_netTID.Find(new UInt32Comparer(tgi.TypeID));
				netList = new ArrayList();
				if (nTID != null)
				{
					netList.Add(nTID);
				}
			}
			else netList = m_netTID.OrderedListing;
			if (netList != null)
			{
				foreach (RedBlackTree nTID in netList)
				{
					if (nTID == null) continue;

					if ((method & TGIMethodFlags.GroupID) == TGIMethodFlags.GroupID)
					{
						RedBlackTree nGID = (RedBlackTree)nTID.Find(new UInt32Comparer(tgi.LocalGroupID));
						gidList = new ArrayList();
						if (nGID != null)
							gidList.Add(nGID);
					}
					else gidList = nTID.OrderedListing;
  
					if (gidList != null)
					{
						foreach (RedBlackTree nGID in gidList)
						{
							if (nGID == null) continue;

							if ((method & TGIMethodFlags.InstanceID) == TGIMethodFlags.InstanceID)
							{
								RedBlackTree nIID = (RedBlackTree)nGID.Find(new UInt32Comparer(tgi.InstanceID));
								iidList = new ArrayList();
								if (nIID != null)
									iidList.Add(nIID);
							}
							else iidList = nGID.OrderedListing;

							if (iidList != null)
							{
								foreach (RedBlackTree nIID in iidList)
								{
									if (nIID == null) continue;

									if ((method & TGIMethodFlags.ResourceID) == TGIMethodFlags.ResourceID)
									{
										DatIndexEntry entry = (DatIndexEntry)nIID.Find(new UInt32Comparer(tgi.ResourceID));
										ridList = new ArrayList();
										// The exact resource lookup adds the entry only when it
										// differs from DatIndexEntry.Empty.
										if (entry != DatIndexEntry.Empty)
											ridList.Add(entry);
									}
									else ridList = nIID.OrderedListing;

									if (ridList != null)
									{
										for (int i=0; i<ridList.Count; i++)
										{
											DatIndexEntry entry = (DatIndexEntry)ridList[i];
									
											resultsIndex.Add(entry);
										}
									}
								}
							}
						}
					}
				}
			}
			
			return resultsIndex;
		}

		/// <summary>
		/// Only the tree is replaced. Filter mappings and progress counters keep their values.
		/// </summary>
		public void Clear()
		{
			m_netTID = null;
			m_netTID = new RedBlackTree();
		}
	}
}
