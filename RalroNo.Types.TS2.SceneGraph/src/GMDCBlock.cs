/*
 * Serializes a model block in a fixed order: the base data, a resource header, counted sections of
 * elements, linkages and groups, the model data, and counted subsets. Each item receives the
 * block's Version through its constructor before it loads. Four typed CollectionBase wrappers hold
 * the sections, and their indexers use 'as', so an entry of another type reads back as null. Save
 * writes each count as a 32-bit int just ahead of its items.
 */
using System;
using System.IO;
using System.Collections;

namespace RalroNo.Types.TS2.SceneGraph
{
	/// <summary>
	/// Summary description for ElementCollection.
	/// </summary>
	public class ElementCollection : CollectionBase
	{
		public Element this[int index]
		{
			get { return List[index] as Element; }
			set { List[index] = value; }
		}

		public int Add(Element item) { return List.Add(item); }
		public void Remove(Element item) { List.Remove(item); }
		public bool Contains(Element item) { return List.Contains(item); }
		public int IndexOf(Element item) { return List.IndexOf(item); }
	}
	
	/// <summary>
	/// Summary description for LinkageCollection.
	/// </summary>
	public class LinkageCollection : CollectionBase
	{
		public Linkage this[int index]
		{
			get { return List[index] as Linkage; }
			set { List[index] = value; }
		}

		public int Add(Linkage item) { return List.Add(item); }
		public void Remove(Linkage item) { List.Remove(item); }
		public bool Contains(Linkage item) { return List.Contains(item); }
		public int IndexOf(Linkage item) { return List.IndexOf(item); }
	}
	
	/// <summary>
	/// Summary description for GroupCollection.
	/// </summary>
	public class GroupCollection : CollectionBase
	{
		public Group this[int index]
		{
			get { return List[index] as Group; }
			set { List[index] = value; }
		}

		public int Add(Group item) { return List.Add(item); }
		public void Remove(Group item) { List.Remove(item); }
		public bool Contains(Group item) { return List.Contains(item); }
		public int IndexOf(Group item) { return List.IndexOf(item); }
	}

	/// <summary>
	/// Summary description for SubsetCollection.
	/// </summary>
	public class SubsetCollection : CollectionBase
	{
		public Subset this[int index]
		{
			get { return List[index] as Subset; }
			set { List[index] = value; }
		}

		public int Add(Subset item) { return List.Add(item); }
		public void Remove(Subset item) { List.Remove(item); }
		public bool Contains(Subset item) { return List.Contains(item); }
		public int IndexOf(Subset item) { return List.IndexOf(item); }
	}

	/// <summary>
	/// Summary description for GMDCBlock.
	/// </summary>
	public class GMDCBlock : RCOLBlock, IRCOLBlock
	{
		SGResourceBlock		m_sgRes;
		ElementCollection	m_elementCol;
		LinkageCollection	m_linkCol;
		GroupCollection		m_groupCol;
		SubsetCollection	m_subsCol;
		Model				m_model;

		/// <summary>
		/// The collections exist from construction, but m_sgRes and m_model are created only in
		/// Load, so Save needs a prior Load.
		/// </summary>
		public GMDCBlock() : base (0)
		{
			m_elementCol = new ElementCollection();
			m_linkCol = new LinkageCollection();
			m_groupCol = new GroupCollection();
			m_subsCol = new SubsetCollection();
		}

		public SGResourceBlock SGRes
		{
			get { return m_sgRes; }
		}

		public ElementCollection Elements
		{
			get { return m_elementCol; }
		}

		public LinkageCollection Linkages
		{
			get { return m_linkCol; }
		}

		public GroupCollection Groups
		{
			get { return m_groupCol; }
		}

		public SubsetCollection SubSets
		{
			get { return m_subsCol; }
		}

		public Model ModelData
		{
			get { return m_model; }
		}

		/// <summary>
		/// Counts are signed ints, so a zero or negative count skips its loop and leaves that
		/// section unchanged. Items are appended to the collections in stream order.
		/// </summary>
		public override void Load(BinaryReader br)
		{
			base.Load(br);
			m_sgRes = new SGResourceBlock();
			m_sgRes.Load(br);
			int count = br.ReadInt32();
			for(int i=0; i<count; i++)
			{
				// Version is passed as it stands after base.Load has run.
				Element e = new Element(Version);
				e.Load(br);
				m_elementCol.Add(e);
			}
			count = br.ReadInt32();
			for(int i=0; i<count; i++)
			{
				Linkage l = new Linkage(Version);
				l.Load(br);
				m_linkCol.Add(l);
			}
			count = br.ReadInt32();
			for(int i=0; i<count; i++)
			{
				Group g = new Group(Version);
				g.Load(br);
				m_groupCol.Add(g);
			}
			// The model sits between groups and subsets and has no count of its own.
			m_model = new Model(Version);
			m_model.Load(br);
			count = br.ReadInt32();
			for(int i=0; i<count; i++)
			{
				Subset s = new Subset(Version);
				s.Load(br);
				m_subsCol.Add(s);
			}
		}

		/// <summary>
		/// Section order must match Load exactly. For example, 2 elements and 0 linkages write 2,
		/// the two elements, and then 0 before the group count.
		/// </summary>
		public override void Save(BinaryWriter bw)
		{
			base.Save(bw);
			m_sgRes.Save(bw);
			// Count is an int, matching the ReadInt32 in Load.
			bw.Write(m_elementCol.Count);
			for(int i=0; i<m_elementCol.Count; i++)
			{
				Element e = m_elementCol[i];
				e.Save(bw);
			}
			bw.Write(m_linkCol.Count);
			for(int i=0; i<m_linkCol.Count; i++)
			{
				Linkage l = m_linkCol[i];
				l.Save(bw);
			}
			bw.Write(m_groupCol.Count);
			for(int i=0; i<m_groupCol.Count; i++)
			{
				Group g = m_groupCol[i];
				g.Save(bw);
			}
			m_model.Save(bw);
			bw.Write(m_subsCol.Count);
			for(int i=0; i<m_subsCol.Count; i++)
			{
				Subset s = m_subsCol[i];
				s.Save(bw);
			}
		}
	}
}
