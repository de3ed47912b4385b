/*
 * Holds two 64-bit values stored as a fixed 16-byte resource, with CRC2 first and CRC1 second in
 * both Decode and Encode. Load fills rawData through the base class, and Decode parses it only
 * when exactly 16 bytes are present. Save rebuilds rawData with Encode unless bytes were assigned
 * through RawData. The setters for both values mark the object dirty.
 */
using System;
using System.IO;
using RalroNo.DBPF;
using RalroNo.DBPF.IO;

namespace RalroNo.Types.TS2
{
	public class CRID : Unknown, IFileStats, IDisposable, ICloneable
	{
		private UInt64							m_cridCRC1;
		private UInt64							m_cridCRC2;


		public CRID()
		{
			m_cridCRC1 = 0;
			m_cridCRC2 = 0;
		}

		public ulong CRC1
		{
			get
			{
				return m_cridCRC1;
			}
			set
			{
				m_cridCRC1 = value;
				isDirty = true;
			}
		}

		public ulong CRC2
		{
			get
			{
				return m_cridCRC2;
			}
			set
			{
				m_cridCRC2 = value;
				isDirty = true;
			}
		}

		public new void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// This type has no fields of its own to release, so only the base class's disposal runs.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing) 
			{
			}
			base.Dispose (disposing);
		}

		public new object Clone()
		{
			CRID newObj = (CRID)base.Clone();
			newObj.m_cridCRC1 = m_cridCRC1;
			newObj.m_cridCRC2 = m_cridCRC2;
			return newObj;
		}

		public new bool IsDirty
		{
			get{return isDirty;}
			set{isDirty = value;}
		}

		public new bool IsLoaded
		{
			get{return isLoaded;}
		}

		public new bool IsNew
		{
			get{return isNew;}
			set{isNew = value;}
		}

		public new bool IsCompressed
		{
			get{return isCompressed;}
			set{isCompressed = value;}
		}

		public override byte [] RawData
		{
			get {return rawData;}
			set
			{
				rawData = value;
				newRawData = true;
				isDirty = true;
			}
		}

		public override void Load(string filename)
		{
			suppressLoadEvent = true;
			base.Load(filename);
			Decode();
			suppressLoadEvent = false;
			base.OnLoaded();
		}

		public override void Load(byte[] data)
		{
			suppressLoadEvent = true;
			base.Load(data);
			Decode();
			suppressLoadEvent = false;
			base.OnLoaded();
		}

		public override void Load(System.IO.Stream stream, uint size)
		{
			suppressLoadEvent = true;
			base.Load(stream,size);
			Decode();
			suppressLoadEvent = false;
			base.OnLoaded();
		}

		public override void Save(string filename)
		{
			if (!newRawData)
				Encode();
			base.Save (filename);
		}

		public override byte[] Save()
		{
			if (!newRawData)
				Encode();
			byte[] data = base.Save();
			base.OnSaved();
			return data;
		}

		public override void Save(System.IO.Stream stream)
		{
			if (!newRawData)
				Encode();
			base.Save (stream);
		}

		private void Decode()
		{
			// Any other length, or null, leaves both values as they were, and isDirty is still
			// cleared below.
			if(rawData != null && rawData.Length == 16)
			{			
				// BinaryReader reads little-endian, so bytes 0-7 form CRC2 and bytes 8-15 form
				// CRC1.
				BinaryReader br = new BinaryReader(new MemoryStream(rawData));
				//First eight bytes hold CRC2
				m_cridCRC2 = br.ReadUInt64();
				//Second eight bytes hold CRC1
				m_cridCRC1 = br.ReadUInt64();
			}
			isDirty = false;
		}

		private void Encode()
		{
			MemoryStream ms = new MemoryStream();
			BinaryWriter bw = new BinaryWriter(ms);

			// The order must mirror Decode for a save and reload to round-trip: CRC2 then CRC1, 8
			// bytes each, 16 bytes in total.
			bw.Write(m_cridCRC2);
			bw.Write(m_cridCRC1);
			rawData = ms.ToArray();
		}
	}
}
