/*
 * Holds one entry record of strings and small numbers in a fixed order. Its animation names are
 * kept as an array but stored as a single comma-separated string. CINERepCollection is a typed
 * CollectionBase list of these records, filled by CINEBlock.
 */
using System;
using System.IO;
using System.ComponentModel;
using System.Collections;

namespace RalroNo.Types.TS2.SceneGraph
{
	public class CINERepCollection : CollectionBase
	{
		public CINERep this[int index]
		{
			// Uses 'as', so an element of another type reads back as null instead of throwing.
			get { return List[index] as CINERep; }
			set { List[index] = value; }
		}

		public int Add(CINERep item) { return List.Add(item); }
		public void Remove(CINERep item) { List.Remove(item); }
		public void Insert(int index, CINERep item) { List.Insert(index, item); }
		public int IndexOf(CINERep item) { return List.IndexOf(item); }
		public bool Contains(CINERep item) { return List.Contains(item); }
	}

	/// <summary>
	/// Summary description for CINERep.
	/// </summary>
	public class CINERep
	{
		string			m_repDesc;
		byte			m_unk1;
		string			m_objName;
		uint			m_unk2;
		byte			m_linked;
		byte			m_unk3;
		string			m_cine;
		string[]		m_anims;		// This is a "," delimited list

		public string Description
		{
			get { return m_repDesc; }
			set { m_repDesc = value; }
		}

		public byte Unk1
		{
			get { return m_unk1; }
			set { m_unk1 = value; }
		}

		public string ObjName
		{
			get { return m_objName; }
			set { m_objName = value; }
		}

		public uint Unk2
		{
			get { return m_unk2; }
			set { m_unk2 = value; }
		}

		public byte Linked
		{
			get { return m_linked; }
			set { m_linked = value; }
		}

		public byte Unk3
		{
			get { return m_unk3; }
			set { m_unk3 = value; }
		}

		public string Cine
		{
			get { return m_cine; }
			set { m_cine = value; }
		}

		public string[] Anims
		{
			get { return m_anims; }
			set { m_anims = value; }
		}

		/// <summary>
		/// Every string starts empty and Anims starts as a zero-length array, so Save on a new
		/// record does not hit a null string, which BinaryWriter rejects.
		/// </summary>
		public CINERep()
		{
			m_repDesc = "";
			m_unk1 = 0x00;
			m_objName = "";
			m_unk2 = 0x00;
			m_linked = 0x00;
			m_unk3 = 0x00;
			m_cine = "";
			m_anims = new string[0];
		}

		public void Load(BinaryReader br)
		{
			m_repDesc = br.ReadString();
			m_unk1 = br.ReadByte();
			m_objName = br.ReadString();
			m_unk2 = br.ReadUInt32();
			m_linked = br.ReadByte();
			m_unk3 = br.ReadByte();
			m_cine = br.ReadString();
			// Split always returns at least one element. An empty string gives [""] rather than an
			// empty array, and "a,b" gives ["a","b"].
			string animStr = br.ReadString();
			m_anims = animStr.Split(new char[] {','});
		}

		public void Save(BinaryWriter bw)
		{
			bw.Write(m_repDesc);
			bw.Write(m_unk1);
			bw.Write(m_objName);
			bw.Write(m_unk2);
			bw.Write(m_linked);
			bw.Write(m_unk3);
			bw.Write(m_cine);
			// Joins the names with commas, so ["a","b"] becomes "a,b" and a zero-length array
			// becomes "", which Load reads back as one empty name. A name that itself contains a
			// comma splits into extra entries on reload.
			string animStr = "";
			for(int i=0; i<m_anims.Length; i++)
			{
				if(i>0)
					animStr += ",";
				animStr += m_anims[i];
			}
			bw.Write(animStr);
		}
	}
}
