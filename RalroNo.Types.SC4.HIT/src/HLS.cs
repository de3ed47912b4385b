/*
 * Reads and writes a small table: a 16-bit major version, a 16-bit minor version, a 32-bit count,
 * then that many 32-bit IDs, all little-endian. Decode fills the version fields and m_iidList from
 * rawData, and Encode rebuilds rawData from them, so a round trip yields 8 + 4 × count bytes. Load
 * calls Decode after the base has loaded rawData, and Save calls Encode unless newRawData is set.
 */
using System;

namespace RalroNo.Types.SC4
{
	public class HLS : RalroNo.DBPF.IO.Unknown, RalroNo.DBPF.IO.ILoadable, RalroNo.DBPF.IO.ISavable, RalroNo.DBPF.IO.IRawData, RalroNo.DBPF.IO.IFileStats, ICloneable, IDisposable
	{
		private short m_verMaj;
		private short m_verMin;
		private uint[] m_iidList;

		/// <summary>
		/// A new object encodes to eight bytes: 01 00 00 00 for version 1.0, then a zero count.
		/// </summary>
		public HLS()
		{
			m_verMaj = 1;
			m_verMin = 0;
			m_iidList = new uint[0];
		}


		#region ILoadable Members

		/// <summary>
		/// OnLoaded runs only after Decode has filled the fields, because suppressLoadEvent is held
		/// through both steps.
		/// </summary>
		public override void Load(string filename)
		{
			suppressLoadEvent = true;
			base.Load(filename);
			Decode();
			suppressLoadEvent = false;
			OnLoaded();
		}


		public override void Load(byte[] data)
		{
			suppressLoadEvent = true;
			base.Load(data);
			Decode();
			suppressLoadEvent = false;
			OnLoaded();
		}


		public override void Load(System.IO.Stream stream, uint size)
		{
			suppressLoadEvent = true;
			base.Load(stream, size);
			Decode();
			suppressLoadEvent = false;
			OnLoaded();
		}

		#endregion

		#region ISavable Members

		public override void Save(string filename)
		{
			if (!newRawData)
				Encode();
			base.Save(filename);
		}


		public override byte[] Save()
		{
			if (!newRawData)
				Encode();
			return base.Save();
		}


		public override void Save(System.IO.Stream stream)
		{
			if (!newRawData)
				Encode();
			base.Save(stream);
		}

		#endregion

		#region IRawData Members

		public new byte[] RawData
		{
			get { return base.RawData; }
			set { base.RawData = value; }
		}


		#endregion

		#region IFileStats Members

		public override bool IsNew
		{
			get { return base.IsNew; }
			set { base.IsNew = value; }
		}


		public override bool IsLoaded
		{
			get { return base.IsLoaded; }
		}


		public override bool IsCompressed
		{
			get { return base.IsCompressed; }
			set { base.IsCompressed = value; }
		}


		public override bool IsDirty
		{
			get { return base.IsDirty; }
		}

		#endregion

		#region ICloneable Members

		public new object Clone()
		{
			return (HLS)base.Clone();
		}

		#endregion

		protected override void Dispose(bool disposing)
		{
			base.Dispose (disposing);			
		}


		protected virtual void Decode()
		{
			System.IO.BinaryReader br = new System.IO.BinaryReader(new System.IO.MemoryStream(rawData));

			// A buffer shorter than eight bytes ends in EndOfStreamException before the count is
			// checked.
			m_verMaj = br.ReadInt16();
			m_verMin = br.ReadInt16();

			int count = br.ReadInt32();
			// Rejects a count the remaining bytes can't hold before anything is allocated. For
			// example, with 20 bytes in total, 12 remain after the header, so at most 3 entries
			// pass. Extra trailing bytes are ignored here and are dropped by the next Encode.
			if (count < 0 || count > (br.BaseStream.Length - br.BaseStream.Position) / 4)
				throw new RalroNo.DBPF.DBPFException("Invalid entry count.");
			m_iidList = new uint[count];

			for (int index = 0; index < count; index++)
				m_iidList[index] = br.ReadUInt32();
		}


		protected virtual void Encode()
		{
			System.IO.MemoryStream ms = new System.IO.MemoryStream();
			System.IO.BinaryWriter bw = new System.IO.BinaryWriter(ms);

			bw.Write(m_verMaj);
			bw.Write(m_verMin);

			bw.Write(m_iidList.Length);
			for (int index = 0; index < m_iidList.Length; index++)
				bw.Write(m_iidList[index]);

			rawData = ms.ToArray();
		}
	}
}
