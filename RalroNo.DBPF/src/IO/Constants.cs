using System;
using System.IO;

namespace RalroNo.DBPF.IO
{
	#region Events
	public class LoadSaveEventArgs: EventArgs
	{
		public Unknown FileObject; 
		public LoadSaveEventArgs(Unknown unk)
		{
			this.FileObject = unk;
		}
	}
	#endregion

	#region DatDirectory
	public class DatDirectory
	{
		private DraleRen.Collections.Trees.RedBlackTree m_searchTree;
		private DatDirectoryEntry[] m_entries;	// holds the directory
		private int m_count;
		private int m_capacity;
		private int m_verMaj;
		private int m_verMin;

		#region Constructors
		/// <summary>
		/// size is the starting capacity, not a count of entries; 0 is allowed because Expand
		/// handles it.
		/// </summary>
		public DatDirectory(int size)
		{
			m_searchTree = new DraleRen.Collections.Trees.RedBlackTree();
			m_entries = new DatDirectoryEntry[size];
			m_count = 0;
			m_capacity = size;
			m_verMaj = 1;
			m_verMin = 0;
		}

		public DatDirectory()
		{
			m_searchTree = new DraleRen.Collections.Trees.RedBlackTree();
			m_entries = new DatDirectoryEntry[10];
			m_count = 0;
			m_capacity = 10;
			m_verMaj = 1;
			m_verMin = 0;
		}
		#endregion

		#region Properties
		public int Count
		{
			get { return m_count; }
		}
		
		/// <summary>
		/// Only slots below Count are reachable. The setter replaces the array slot but does not
		/// touch the search tree, so Find still answers with the old identifiers.
		/// </summary>
		public DatDirectoryEntry this[int index]
		{
			get
			{
				// ensure that the index exists
				if (index < m_count && index < m_entries.Length)
					return m_entries[index];
				else // throw an exception otherwise
					throw new IndexOutOfRangeException("There is no DatDirectoryEntry at the position specified.");
			}
			set
			{
				// ensure that index exists
				if (index < m_count && index < m_entries.Length)
					m_entries[index] = value;
				else
					throw new IndexOutOfRangeException("You are trying to set an entry that is not within the bounds of the DatDirectory.");
			}
		}

		public int VerMajor
		{
			get { return m_verMaj; }
			set { m_verMaj = value; }
		}

		public int VerMinor
		{
			get { return m_verMin; }
			set { m_verMin = value; }
		}
		#endregion

		#region Functions
		/// <summary>
		/// Expands the directory to accommodate a new entry.
		/// Inserts the entry into the directory.
		/// Makes the entry searchable.
		/// </summary>
		/// <param name="entry">DatDirectoryEntry containing the information for the file to be added to this directory</param>
		/// <returns>Index where the new entry was placed.</returns>
		public int Add(DatDirectoryEntry entry)
		{
			// Expand must run first so that m_entries[m_count] exists when the directory is full.
			this.Expand();
			m_entries[m_count] = entry;
			// MakeSearchable runs before m_count is incremented, so the index it stores is the
			// slot just written. That slot is also the value returned, m_count - 1.
			this.MakeSearchable(entry, m_count);
			m_count++;
			return m_count - 1;
		}

		/// <summary>
		/// Expands the directory to accommodate a new entry.
		/// Inserts the entry into the directory.
		/// Makes the new entry searchable.
		/// </summary>
		/// <param name="tgi">TGIEntry identifying the file to be added to this directory</param>
		/// <param name="size">Size of the new file (in bytes)</param>
		/// <returns>Index at which the new entry was placed</returns>
		public int Add(TGIEntry tgi, uint size)
		{
			DatDirectoryEntry entry = DatDirectoryEntry.Create();
			entry.TGI = tgi;
			entry.RealSize = size;
			return this.Add(entry);
		}

		/// <summary>
		/// Removes the entry at the specified index.
		/// </summary>
		/// <param name="index">Position of the entry to be removed</param>
		public void RemoveAt(int index)
		{
			// An index at or beyond Count is ignored without an error.
			if (index < m_entries.Length && index < m_count)
				this.ShiftAndRemove(index);
		}

		/// <summary>
		/// Finds an entry assuming the entry is already searchable.
		/// </summary>
		/// <param name="tgi">TGIEntry entry which identifies the file to be found</param>
		/// <returns>DatDirectoryEntry that was found.  Exception is thrown if file can't be found.</returns>
		public DatDirectoryEntry Find(TGIEntry tgi)
		{
			// search hierarchically
			try
			{
				// Lookup walks the nested trees: type, then group, then instance, then resource
				// when the minor version is above 0. The innermost value is the slot index in
				// m_entries. A miss at any level, or any exception, returns
				// DatDirectoryEntry.Empty rather than throwing.
				DraleRen.Collections.Trees.RedBlackTree group_tree = (DraleRen.Collections.Trees.RedBlackTree)m_searchTree.Find(tgi.TypeID);
				if (group_tree != null)
				{
					DraleRen.Collections.Trees.RedBlackTree inst_tree = (DraleRen.Collections.Trees.RedBlackTree)group_tree.Find(tgi.GroupID);
					if (inst_tree != null)
						// The resource tree ONLY exists for dbpf files > v1.0
						if (m_verMin > 0)
						{
							DraleRen.Collections.Trees.RedBlackTree res_tree = (DraleRen.Collections.Trees.RedBlackTree)inst_tree.Find(tgi.InstanceID);
							if (res_tree != null)
							{
								// The stored index is only correct while the trees match the
								// array, which is why every shift rebuilds them.
								int index = (int)res_tree.Find(tgi.ResourceID);
								return m_entries[index];
							}
						}
						else
						{
							int index = (int)inst_tree.Find(tgi.InstanceID);
							return m_entries[index];
						}
				}
			}
			catch {}
			return DatDirectoryEntry.Empty;
		}

		public void Save(Stream stream)
		{
			// Only the first Count entries are written, in array order. That order is the on-disk
			// order and the order of the indices.
			for (int i = 0; i < m_entries.Length && i < m_count; i++)
				m_entries[i].Save(stream, m_verMaj, m_verMin);
		}

		public void Load(Stream stream, int count)
		{
			for (int i = 0; i < count; i++)
			{
				DatDirectoryEntry tmp = new DatDirectoryEntry();
				tmp.Load(stream, m_verMaj, m_verMin);
				// Entries are appended after any already present. VerMajor and VerMinor must be
				// set before loading, because the minor version decides whether each record is
				// read as 16 or 20 bytes.
				this.Add(tmp);
			}
		}

		/// <summary>
		/// Only the array is replaced; the count, capacity and search tree keep their values.
		/// </summary>
		internal void Clear()
		{
			m_entries = new DatDirectoryEntry[0];
		}
		#endregion

		#region Helper Functions
		/// <summary>
		/// This function is used internally by the Add() function
		/// </summary>
		/// <param name="entry">DatDirectoryEntry</param>
		/// <param name="index">Index is the position of the entry in the directory</param>
		private void MakeSearchable(DatDirectoryEntry entry, int index)
		{
			// Any failure is written to the debug output and swallowed. The entry is then still in
			// the array and counted, but may not be findable.
			try
			{
				TGIEntry tmp = entry.TGI;
				// see if a group already exists
				DraleRen.Collections.Trees.RedBlackTree group_tree = (DraleRen.Collections.Trees.RedBlackTree)m_searchTree.Find(tmp.TypeID);
				if (group_tree == null)	// create one since it doesn't exist
				{
					group_tree = new DraleRen.Collections.Trees.RedBlackTree();
					m_searchTree.Insert(tmp.TypeID, group_tree);
				}

				// see if an instance already exists
				DraleRen.Collections.Trees.RedBlackTree inst_tree = (DraleRen.Collections.Trees.RedBlackTree)group_tree.Find(tmp.GroupID);
				if (inst_tree == null) // create one since it doesn't exist
				{
					inst_tree = new DraleRen.Collections.Trees.RedBlackTree();
					group_tree.Insert(tmp.GroupID, inst_tree);
				}

				// resource tree only used for DBPF file version 1.1 or later
				if (m_verMin > 0)
				{
					// see if a resource already exists
					DraleRen.Collections.Trees.RedBlackTree res_tree = (DraleRen.Collections.Trees.RedBlackTree)inst_tree.Find(tmp.InstanceID);
					if (res_tree == null) // create one since it doesn't exist
					{
						res_tree = new DraleRen.Collections.Trees.RedBlackTree();
						inst_tree.Insert(tmp.InstanceID, res_tree);
					}
					// again see if the RID already exists
					// the tree needed to check is res_tree not inst_tree, be careful
					// there should be no duplicates!
					if (res_tree.Find(tmp.ResourceID) == null)
						res_tree.Insert(tmp.ResourceID, index);
				}
				else
					inst_tree.Insert(tmp.InstanceID, index);
			}
			catch (Exception e)
			{
				System.Diagnostics.Debug.WriteLine(e.Message);
				System.Diagnostics.Debug.WriteLine(e.StackTrace);
			}
		}

		/// <summary>
		/// This function is used internally by the ShiftAndInsert and
		/// ShiftAndRemove functions.
		/// </summary>
		private void RebuildSearchTree()
		{
			// clear tree
			m_searchTree = new DraleRen.Collections.Trees.RedBlackTree();
			for (int index = 0; index < m_entries.Length; index++)
				MakeSearchable(m_entries[index], index);
		}

		/// <summary>
		/// Expands the size of the directory in the DatFile.
		/// </summary>
		private void Expand()
		{
			// Capacity doubles only when the array is full. A default directory grows 10, 20, 40,
			// and a directory built with size 0 goes to 4.
			if (m_count == m_capacity)
			{
				if (m_capacity == 0)
					m_capacity = 4;
				else
					m_capacity *= 2;

				DatDirectoryEntry[] old = new DatDirectoryEntry[m_capacity];
				System.Array.Copy(m_entries, 0, old, 0, m_entries.Length);
				m_entries = old;
				old = null;
			}
		}

		/// <summary>
		/// This function inserts a new entry at the specified poisiton and
		/// places all of the old entries back into the directory.
		/// </summary>
		/// <param name="entry"></param>
		/// <param name="index"></param>
		private void ShiftAndInsert(DatDirectoryEntry entry, int index)
		{
			// make sure there is enough size for directory
			this.Expand();
			DatDirectoryEntry[] old = new DatDirectoryEntry[m_capacity];
			Array.Copy(m_entries, 0, old, 0, index - 1);
			old[index] = entry;
			Array.Copy(m_entries, index, old, index + 1, m_entries.Length - index);
			m_entries = old;
			m_count++;
			this.RebuildSearchTree();
		}

		/// <summary>
		/// This function removes the entry at the specified position and
		/// places all of the other entries back into the directory.
		/// </summary>
		/// <param name="index"></param>
		private void ShiftAndRemove(int index)
		{
			// Entries after index move down one slot. For [A,B,C] with index 1 the result is
			// [A,C], and C's stored index changes from 2 to 1, so the search tree must be rebuilt.
			DatDirectoryEntry[] old = new DatDirectoryEntry[m_capacity];
			Array.Copy(m_entries, 0, old, 0, index);
			Array.Copy(m_entries, index+1, old, index, m_entries.Length - index - 1);
			m_entries = old;
			m_count--;
			this.RebuildSearchTree();
		}
		#endregion
	}
	#endregion

	#region DatDirectoryEntry
	public struct DatDirectoryEntry
	{
		public TGIEntry TGI;
		public uint RealSize;

		// overloaded logical operators
		public static bool operator ==(DatDirectoryEntry a, DatDirectoryEntry b)
		{
			// Equality compares only size and TGI, so any entry with an empty TGI and size 0
			// equals DatDirectoryEntry.Empty. That is how a failed Find can be recognised.
			if (a.RealSize == b.RealSize && a.TGI == b.TGI) return true;
			else return false;
		}

		public static bool operator !=(DatDirectoryEntry a, DatDirectoryEntry b)
		{
			if (a.RealSize == b.RealSize && a.TGI == b.TGI) return false;
			else return true;
		}

		public static DatDirectoryEntry Empty
		{
			get
			{
				DatDirectoryEntry d = new DatDirectoryEntry();
				d.TGI = TGIEntry.Empty;
				d.RealSize = 0;
				return d;
			}
		}
		public static DatDirectoryEntry Create()
		{
			DatDirectoryEntry d = new DatDirectoryEntry();
			d.TGI = TGIEntry.Empty;
			d.RealSize = 0;
			return d;
		}

		public void Save(Stream stream, int verMaj, int verMin)
		{
			// Each field is 4 bytes in the machine's byte order from BitConverter. A record is 16
			// bytes when the minor version is 0 and 20 bytes otherwise, with the resource id
			// before the size.
			stream.Write(System.BitConverter.GetBytes(TGI.TypeID), 0, 4);
			stream.Write(System.BitConverter.GetBytes(TGI.GroupID), 0, 4);
			stream.Write(System.BitConverter.GetBytes(TGI.InstanceID), 0, 4);
			if (verMin > 0)	// resource ids only for > 1.0
				stream.Write(System.BitConverter.GetBytes(TGI.ResourceID), 0, 4);
			stream.Write(System.BitConverter.GetBytes(RealSize), 0, 4);
		}

		public void Load(Stream stream, int verMaj, int verMin)
		{
			// rid stays 0 when the minor version is 0, so such entries carry ResourceID 0.
			uint tid, gid, iid, rid=0;
			byte[] tmp = new byte[4];
			stream.Read(tmp, 0, 4);	tid = System.BitConverter.ToUInt32(tmp, 0);
			stream.Read(tmp, 0, 4);	gid = System.BitConverter.ToUInt32(tmp, 0);
			stream.Read(tmp, 0, 4);	iid = System.BitConverter.ToUInt32(tmp, 0);
			if (verMin > 0)	// resource ids only for > 1.0
			{
				stream.Read(tmp, 0, 4); rid = System.BitConverter.ToUInt32(tmp, 0);
			}
			this.TGI.TypeID = tid;
			this.TGI.GroupID = gid;
			this.TGI.InstanceID = iid;
			this.TGI.ResourceID = rid;
			// The return value of Read is not checked, so a short stream leaves earlier bytes in
			// tmp.
			stream.Read(tmp, 0, 4);	RealSize = System.BitConverter.ToUInt32(tmp, 0);
		}
	}
	#endregion

	#region DatFile Search
	public struct DatFindFileCriteria
	{
		public int Position;
		public byte PositionMethod;
		public int Location;		// relative offset to the beginning of the file
		public byte LocationMethod;
		public int Size;
		public byte SizeMethod;
		public uint TypeID;
		public uint GroupID;
		public uint InstanceID;
		public uint ResourceID;
		public TGIMethodFlags TGIMethod;

		public static DatFindFileCriteria Empty
		{
			get
			{
				DatFindFileCriteria t = new DatFindFileCriteria();
				t.Position = 0; t.PositionMethod = 0; t.Location = 0;
				t.LocationMethod = 0; t.Size = 0; t.SizeMethod = 0;
				t.TypeID = 0; t.GroupID = 0; t.InstanceID = 0; t.ResourceID = 0;
				t.TGIMethod = 0;
				return t;
			}
		}

		/// <summary>
		/// Sets all four TGIMethod flags, so every identifier takes part in the match.
		/// </summary>
		public static DatFindFileCriteria ByTGIR(TGIEntry entry)
		{
			return ByTGIR(entry.TypeID, entry.GroupID, entry.InstanceID, entry.ResourceID);
		}

		public static DatFindFileCriteria ByTGI(uint tid, uint gid, uint iid)
		{
			DatFindFileCriteria t = DatFindFileCriteria.Empty;
			t.TypeID = tid; t.GroupID = gid; t.InstanceID = iid;
			t.TGIMethod = TGIMethodFlags.TypeID | TGIMethodFlags.GroupID | TGIMethodFlags.InstanceID;
			return t;
		}

		public static DatFindFileCriteria ByTGIR(uint tid, uint gid, uint iid, uint rid)
		{
			DatFindFileCriteria t = DatFindFileCriteria.ByTGI(tid, gid, iid);
			t.ResourceID = rid;
			t.TGIMethod |= TGIMethodFlags.ResourceID;
			return t;
		}

		/// <summary>
		/// method alone chooses which of the four identifiers are matched; the others are stored
		/// but ignored.
		/// </summary>
		public static DatFindFileCriteria ByTGIRCombo(uint tid, uint gid, uint iid,
			uint rid, TGIMethodFlags method)
		{
			DatFindFileCriteria t = DatFindFileCriteria.Empty;
			t.TypeID = tid; t.GroupID = gid; t.InstanceID = iid; t.ResourceID = rid;
			t.TGIMethod = method;
			return t;
		}
	}
	#endregion

	#region DatFile
	public class DatFileEventArgs: EventArgs
	{
		public readonly DatFile Dat;
		/// <summary>
		/// Starts false; an event handler sets it to ask the sender to stop the operation.
		/// </summary>
		public bool Cancel;
		public readonly DatFileStates State;
		public DatFileEventArgs(DatFile dat, DatFileStates state)
		{
			this.Dat = dat;
			this.State = state;
			this.Cancel = false;
		}
	}

	public class DatFileProgressEventArgs: DatFileEventArgs
	{
		/// <summary>
		/// Progress is reported against MaxProgress, for example 3 of 10 entries.
		/// </summary>
		public int Progress;
		public int MaxProgress;
		public DatFileProgressEventArgs(DatFile dat, DatFileStates state,
			int prog, int maxprog) : base(dat, state)
		{
			this.Progress = prog;
			this.MaxProgress = maxprog;
		}
	}
	#endregion
}
