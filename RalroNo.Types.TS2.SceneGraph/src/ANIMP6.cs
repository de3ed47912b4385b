/*
 * Holds one record of seven float/byte pairs read from and written to a binary stream, plus a
 * typed collection that can deep-copy such records. Load skips two leading 32-bit values, then
 * reads each float followed by its byte. Save writes in the same order, putting ANIMBlock.filler
 * in the two leading positions. The collection stores records in CollectionBase's list, and Clone
 * builds a new collection of field-by-field copies, so editing a clone's records leaves the source
 * records unchanged.
 */
using System;
using System.IO;
using System.Collections;

namespace RalroNo.Types.TS2.SceneGraph
{
	/// <summary>
	/// Summary description for ANIMP6.
	/// </summary>
	public class ANIMP6
	{
		/// <summary>
		/// Fields pair up as float then byte (01/02, 03/04 … 13/14), matching the interleaved order
		/// that Load reads and Save writes.
		/// </summary>
		private float m_unk01;
		private byte m_unk02;
		private float m_unk03;
		private byte m_unk04;
		private float m_unk05;
		private byte m_unk06;
		private float m_unk07;
		private byte m_unk08;
		private float m_unk09;
		private byte m_unk10;
		private float m_unk11;
		private byte m_unk12;
		private float m_unk13;
		private byte m_unk14;

		public float Unk01
		{
			get { return m_unk01; }
			set { m_unk01 = value; }
		}

		public byte Unk02
		{
			get { return m_unk02; }
			set { m_unk02 = value; }
		}

		public float Unk03
		{
			get { return m_unk03; }
			set { m_unk03 = value; }
		}

		public byte Unk04
		{
			get { return m_unk04; }
			set { m_unk04 = value; }
		}

		public float Unk05
		{
			get { return m_unk05; }
			set { m_unk05 = value; }
		}

		public byte Unk06
		{
			get { return m_unk06; }
			set { m_unk06 = value; }
		}

		public float Unk07
		{
			get { return m_unk07; }
			set { m_unk07 = value; }
		}

		public byte Unk08
		{
			get { return m_unk08; }
			set { m_unk08 = value; }
		}

		public float Unk09
		{
			get { return m_unk09; }
			set { m_unk09 = value; }
		}

		public byte Unk10
		{
			get { return m_unk10; }
			set { m_unk10 = value; }
		}

		public float Unk11
		{
			get { return m_unk11; }
			set { m_unk11 = value; }
		}

		public byte Unk12
		{
			get { return m_unk12; }
			set { m_unk12 = value; }
		}

		public float Unk13
		{
			get { return m_unk13; }
			set { m_unk13 = value; }
		}

		public byte Unk14
		{
			get { return m_unk14; }
			set { m_unk14 = value; }
		}

		public ANIMP6()
		{
		}

		/// <summary>
		/// Reads 8 bytes it does not keep, then 7 × (4-byte float + 1-byte byte) = 35 bytes, 43
		/// bytes in all. A stream that ends early makes the reader throw EndOfStreamException, and
		/// fields read before that point keep their new values.
		/// </summary>
		public void Load(BinaryReader br)
		{
			// These two 32-bit values are read only to advance the stream; their contents are not
			// stored.
			br.ReadUInt32();
			br.ReadUInt32();
			m_unk01 = br.ReadSingle();
			m_unk02 = br.ReadByte();
			m_unk03 = br.ReadSingle();
			m_unk04 = br.ReadByte();
			m_unk05 = br.ReadSingle();
			m_unk06 = br.ReadByte();
			m_unk07 = br.ReadSingle();
			m_unk08 = br.ReadByte();
			m_unk09 = br.ReadSingle();
			m_unk10 = br.ReadByte();
			m_unk11 = br.ReadSingle();
			m_unk12 = br.ReadByte();
			m_unk13 = br.ReadSingle();
			m_unk14 = br.ReadByte();
		}

		/// <summary>
		/// The order must match Load field for field, or a saved record would not read back into
		/// the same properties.
		/// </summary>
		public void Save(BinaryWriter bw)
		{
			// These two writes fill the positions that Load reads past before Unk01.
			bw.Write(ANIMBlock.filler);
			bw.Write(ANIMBlock.filler);
			bw.Write(m_unk01);
			bw.Write(m_unk02);
			bw.Write(m_unk03);
			bw.Write(m_unk04);
			bw.Write(m_unk05);
			bw.Write(m_unk06);
			bw.Write(m_unk07);
			bw.Write(m_unk08);
			bw.Write(m_unk09);
			bw.Write(m_unk10);
			bw.Write(m_unk11);
			bw.Write(m_unk12);
			bw.Write(m_unk13);
			bw.Write(m_unk14);
		}
	}

	/// <summary>
	/// Summary description for ANIMP6Collection.
	/// </summary>
	public class ANIMP6Collection : CollectionBase, ICloneable
	{
		/// <summary>
		/// Casts the stored object back to ANIMP6; an element of another type throws
		/// InvalidCastException here.
		/// </summary>
		public ANIMP6 this[int index]
		{
			get { return (ANIMP6) List[index]; }
			set { List[index] = value; }
		}

		public int Add(ANIMP6 value) { return List.Add(value); }
		public int IndexOf(ANIMP6 value) { return List.IndexOf(value); }
		public void Insert(int index, ANIMP6 value) { List.Insert(index, value); }
		public void Remove(ANIMP6 value) { List.Remove(value); }
		public bool Contains(ANIMP6 value) { return List.Contains(value); }
		public void CopyTo(ANIMP6[] array, int index) { List.CopyTo(array, index); }

		object ICloneable.Clone()
		{
			return null;
		}

		/// <summary>
		/// Adds a fresh copy of each record in list order, so the clone shares no ANIMP6 instances
		/// with this collection. An empty collection gives an empty clone.
		/// </summary>
		public ANIMP6Collection Clone()
		{
			ANIMP6Collection copy = new ANIMP6Collection();
			foreach(ANIMP6 item in List)
				copy.Add(CopyItem(item));
			return copy;
		}

		/// <summary>
		/// A null entry is copied as null instead of throwing, so null slots keep their positions
		/// in the clone.
		/// </summary>
		private static ANIMP6 CopyItem(ANIMP6 src)
		{
			if(src == null)
				return null;
			ANIMP6 dst = new ANIMP6();
			dst.Unk01 = src.Unk01;
			dst.Unk02 = src.Unk02;
			dst.Unk03 = src.Unk03;
			dst.Unk04 = src.Unk04;
			dst.Unk05 = src.Unk05;
			dst.Unk06 = src.Unk06;
			dst.Unk07 = src.Unk07;
			dst.Unk08 = src.Unk08;
			dst.Unk09 = src.Unk09;
			dst.Unk10 = src.Unk10;
			dst.Unk11 = src.Unk11;
			dst.Unk12 = src.Unk12;
			dst.Unk13 = src.Unk13;
			dst.Unk14 = src.Unk14;
			return dst;
		}

		public ANIMP6Collection()
		{
		}
	}
}
