/*
 * Models a record of three 16-bit values framed by two 32-bit values, with a typed collection that
 * deep-copies records. Load reads 4 + 3×2 + 4 = 14 bytes and keeps only the three ushorts. Save
 * writes ANIMBlock.filler at both framing positions. ConfigStr is carried by the object and by
 * Clone but is not read or written by the stream methods.
 */
using System;
using System.IO;
using System.Collections;

namespace RalroNo.Types.TS2.SceneGraph
{
	/// <summary>
	/// Summary description for ANIMP7.
	/// </summary>
	public class ANIMP7
	{
		private ushort m_unk1;
		private ushort m_unk2;
		private ushort m_unk3;
		private string m_str;

		public ushort Unk1
		{
			get { return m_unk1; }
			set { m_unk1 = value; }
		}

		public ushort Unk2
		{
			get { return m_unk2; }
			set { m_unk2 = value; }
		}

		public ushort Unk3
		{
			get { return m_unk3; }
			set { m_unk3 = value; }
		}

		public string ConfigStr
		{
			get { return m_str; }
			set { m_str = value; }
		}

		public ANIMP7()
		{
		}

		/// <summary>
		/// The leading and trailing 32-bit values are consumed without being stored.
		/// </summary>
		public void Load(BinaryReader br)
		{
			br.ReadUInt32();
			m_unk1 = br.ReadUInt16();
			m_unk2 = br.ReadUInt16();
			m_unk3 = br.ReadUInt16();
			br.ReadUInt32();
		}

		/// <summary>
		/// The write order matches Load, so the three ushorts sit between the two framing values.
		/// </summary>
		public void Save(BinaryWriter bw)
		{
			bw.Write(ANIMBlock.filler);	// 1st Block_Index
			bw.Write(m_unk1);
			bw.Write(m_unk2);
			bw.Write(m_unk3);
			bw.Write(ANIMBlock.filler); // 2nd Block_Index
		}
	}

	/// <summary>
	/// Summary description for ANIMP7Collection.
	/// </summary>
	public class ANIMP7Collection : CollectionBase, ICloneable
	{
		public ANIMP7 this[int index]
		{
			get { return (ANIMP7) List[index]; }
			set { List[index] = value; }
		}

		public int Add(ANIMP7 value) { return List.Add(value); }
		public int IndexOf(ANIMP7 value) { return List.IndexOf(value); }
		public void Insert(int index, ANIMP7 value) { List.Insert(index, value); }
		public void Remove(ANIMP7 value) { List.Remove(value); }
		public bool Contains(ANIMP7 value) { return List.Contains(value); }
		public void CopyTo(ANIMP7[] array, int index) { List.CopyTo(array, index); }

		object ICloneable.Clone()
		{
			return null;
		}

		public ANIMP7Collection Clone()
		{
			ANIMP7Collection copy = new ANIMP7Collection();
			foreach(ANIMP7 item in List)
				copy.Add(CopyItem(item));
			return copy;
		}

		/// <summary>
		/// Copies all four properties, ConfigStr included, into a new instance; a null entry stays
		/// null.
		/// </summary>
		private static ANIMP7 CopyItem(ANIMP7 src)
		{
			if(src == null)
				return null;
			ANIMP7 dst = new ANIMP7();
			dst.Unk1 = src.Unk1;
			dst.Unk2 = src.Unk2;
			dst.Unk3 = src.Unk3;
			dst.ConfigStr = src.ConfigStr;
			return dst;
		}

		public ANIMP7Collection()
		{
		}
	}
}
