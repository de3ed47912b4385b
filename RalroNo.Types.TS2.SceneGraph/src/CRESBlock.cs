/*
 * Serializes a block whose layout is chosen by a type code byte that follows the base block data.
 * Code 0 holds an object graph node, a 16-bit value, Purpose and FirstNodeLocation. Code 1 holds a
 * resource header, a composition tree node, an object graph node, a counted list of CRESRep
 * entries, a byte and Purpose. Load creates only the sub-blocks its code needs, and Save uses the
 * same code to choose what to write. CRESRep is a 6-byte pair of a 16-bit Enabled value and a
 * 32-bit Location.
 */
using System;
using System.IO;
using System.Collections;

namespace RalroNo.Types.TS2.SceneGraph
{
	public class CRESRepCollection : CollectionBase
	{
		public CRESRep this[int index]
		{
			// Uses 'as', so an element of another type reads back as null.
			get { return List[index] as CRESRep; }
			set { List[index] = value; }
		}

		public int Add(CRESRep item) { return List.Add(item); }
		public void Remove(CRESRep item) { List.Remove(item); }
		public int IndexOf(CRESRep item) { return List.IndexOf(item); }
		public bool Contains(CRESRep item) { return List.Contains(item); }
	}

	/// <summary>
	/// Summary description for CRESBlock.
	/// </summary>
	public class CRESBlock : RCOLBlock, IRCOLBlock
	{
		SGResourceBlock				m_sgRes;
		CompositionTreeNodeBlock	m_ctnBlock;
		ObjectGraphNodeBlock		m_ognBlock;
		uint						m_purpose;
		ushort						m_unk1_0;
		uint						m_firstNode;
		CRESRepCollection			m_reps;
		byte						m_unk1_1;

		/// <summary>
		/// Selects which of the two layouts Load and Save use; set to 0 in the constructor.
		/// </summary>
		byte				m_typeCode;
		
		public SGResourceBlock SGRes
		{
			get { return m_sgRes; }
			set { m_sgRes = value; }
		}

		public CompositionTreeNodeBlock CTNBlock
		{
			get { return m_ctnBlock; }
			set { m_ctnBlock = value; }
		}

		public ObjectGraphNodeBlock OGNBlock
		{
			get { return m_ognBlock; }
			set { m_ognBlock = value; }
		}

		public uint Purpose
		{
			get { return m_purpose; }
			set { m_purpose = value; }
		}

		public ushort Unk1_0
		{
			get { return m_unk1_0; }
			set { m_unk1_0 = value; }
		}

		public uint FirstNodeLocation
		{
			get { return m_firstNode; }
			set { m_firstNode = value; }
		}

		public CRESRepCollection Reps
		{
			get { return m_reps; }
			set { m_reps = value; }
		}

		public byte Unk1_1
		{
			get { return m_unk1_1; }
			set { m_unk1_1 = value; }
		}

		public byte TypeCode
		{
			get { return m_typeCode; }
			set { m_typeCode = value; }
		}

		/// <summary>
		/// The sub-blocks are not created here. Load assigns them, so Save needs them set by Load
		/// or through the properties before it runs.
		/// </summary>
		public CRESBlock() : base (0x7BA3838C)
		{
			m_typeCode = 0x00;
			m_reps = new CRESRepCollection();
		}

		public override void Load(BinaryReader br)
		{
			base.Load(br);
			// For any value other than 0 or 1, nothing more is read after this byte, and Save then
			// writes only the byte back.
			m_typeCode = br.ReadByte();
			// Code 0 order: node, 16-bit value, Purpose, first node. This differs from code 1,
			// where Purpose comes last, after a byte.
			if(m_typeCode == 0x00)
			{
				m_ognBlock = new ObjectGraphNodeBlock();
				m_ognBlock.Load(br);
				m_unk1_0 = br.ReadUInt16();
				m_purpose = br.ReadUInt32();
				m_firstNode = br.ReadUInt32();
			} 
			else if(m_typeCode == 0x01)
			{
				// Code 1 loads its sub-blocks in the order resource, composition node, graph node,
				// and the reps follow them.
				m_sgRes = new SGResourceBlock();
				m_ctnBlock = new CompositionTreeNodeBlock();
				m_ognBlock = new ObjectGraphNodeBlock();
				m_sgRes.Load(br);
				m_ctnBlock.Load(br);
				m_ognBlock.Load(br);
				uint count = br.ReadUInt32();
				// Reps are added to the existing collection one by one, in stream order.
				for(int i=0; i<count; i++)
				{
					CRESRep rep = new CRESRep();
					rep.Load(br);
					m_reps.Add(rep);
				}
				m_unk1_1 = br.ReadByte();
				m_purpose = br.ReadUInt32();
			}
		}

		public override void Save(BinaryWriter bw)
		{
			base.Save(bw);
			bw.Write(m_typeCode);
			// The cases mirror Load field for field, and the rep count is written from Reps.Count
			// so it matches the entries saved after it.
			switch(m_typeCode)
			{
				case 0x00:
					m_ognBlock.Save(bw);
					bw.Write(m_unk1_0);
					bw.Write(m_purpose);
					bw.Write(m_firstNode);
					break;
				case 0x01:
					m_sgRes.Save(bw);
					m_ctnBlock.Save(bw);
					m_ognBlock.Save(bw);
					uint count = (uint) m_reps.Count;
					bw.Write(count);
					foreach(CRESRep rep in m_reps)
						rep.Save(bw);
					bw.Write(m_unk1_1);
					bw.Write(m_purpose);
					break;
			}
		}
	}

	/// <summary>
	/// Summary description for CRESRep.
	/// </summary>
	public class CRESRep
	{
		ushort			m_enabled;
		uint			m_loc;

		public ushort Enabled
		{
			get { return m_enabled; }
			set { m_enabled = value; }
		}

		public uint Location
		{
			get { return m_loc; }
			set { m_loc = value; }
		}

		public CRESRep()
		{
			m_enabled = 0;
			m_loc = 0;
		}

		/// <summary>
		/// Reads a 2-byte Enabled value and a 4-byte Location, so each entry takes 6 bytes in the
		/// stream.
		/// </summary>
		public void Load(BinaryReader br)
		{
			m_enabled = br.ReadUInt16();
			m_loc = br.ReadUInt32();
		}

		public void Save(BinaryWriter bw)
		{
			bw.Write(m_enabled);
			bw.Write(m_loc);
		}
	}
}
