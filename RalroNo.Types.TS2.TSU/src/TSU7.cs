/*
 * Reads a record of one 16-bit value followed by one 32-bit value from the raw bytes the base
 * class loads, and writes it back to those bytes before saving. Each Load overload lets the base
 * read the bytes, calls Decode to fill the two fields, then raises the loaded event once. Each
 * Save overload calls Encode to rebuild the bytes from the fields unless newRawData is set, in
 * which case the existing raw bytes are written unchanged.
 */
using System.IO;
using RalroNo.DBPF;
using RalroNo.DBPF.IO;

namespace RalroNo.Types.TS2
{
	public class TSU7 : Unknown, ILoadable, ISavable
	{
		private short m_sunk1;

		private int m_iunk1;

		public TSU7()
		{
			this.m_sunk1 = 0;
			this.m_iunk1 = 0;
		}


		public short SUnk1
		{
			get
			{
				return this.m_sunk1;
			}
			set
			{
				this.m_sunk1 = value;
			}
		}

		public int IUnk1
		{
			get
			{
				return this.m_iunk1;
			}
			set
			{
				this.m_iunk1 = value;
			}
		}



		// ILoadable

		public override void Load(string filename)
		{
			// The event is suppressed while the base reads the bytes and Decode runs, then raised
			// once at the end, so listeners only see the decoded field values.
			this.suppressLoadEvent = true;
			base.Load(filename);
			this.Decode();
			this.suppressLoadEvent = false;
			base.OnLoaded();
		}

		public override void Load(byte[] data)
		{
			this.suppressLoadEvent = true;
			base.Load(data);
			this.Decode();
			this.suppressLoadEvent = false;
			base.OnLoaded();
		}

		public override void Load(Stream stream, uint size)
		{
			this.suppressLoadEvent = true;
			base.Load(stream, size);
			this.Decode();
			this.suppressLoadEvent = false;
			base.OnLoaded();
		}

		// ISavable

		public override void Save(string filename)
		{
			// Encode replaces rawData with bytes built from the fields, so any edit made through
			// SUnk1 or IUnk1 reaches the output here.
			if (!this.newRawData)
				this.Encode();
			base.Save(filename);
		}

		public override byte[] Save()
		{
			if (!this.newRawData)
				this.Encode();
			return base.Save();
		}

		public override void Save(Stream stream)
		{
			if (!this.newRawData)
				this.Encode();
			base.Save(stream);
		}

		// IRawData

		public override byte[] RawData
		{
			get
			{
				return base.RawData;
			}
			set
			{
				base.RawData = value;
			}
		}

		// IFileStats

		public override bool IsNew
		{
			get
			{
				return base.IsNew;
			}
			set
			{
				base.IsNew = value;
			}
		}

		public override bool IsLoaded
		{
			get
			{
				return base.IsLoaded;
			}
		}

		public override bool IsCompressed
		{
			get
			{
				return base.IsCompressed;
			}
			set
			{
				base.IsCompressed = value;
			}
		}

		public override bool IsDirty
		{
			get
			{
				return base.IsDirty;
			}
		}

		public override object Clone()
		{
			return (TSU7)base.Clone();
		}

		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
		}

		// I/O

		protected virtual void Decode()
		{
			// Reads exactly 6 little-endian bytes: a 2-byte short, then a 4-byte int. Fewer than 6
			// bytes makes a read throw EndOfStreamException, and any bytes after the sixth are
			// ignored and then dropped by the next Encode.
			MemoryStream ms = new MemoryStream(this.rawData);
			BinaryReader br = new BinaryReader(ms);
			this.m_sunk1 = br.ReadInt16();
			this.m_iunk1 = br.ReadInt32();
		}

		protected virtual void Encode()
		{
			// Always produces a new 6-byte array in the same order Decode reads, so a decode
			// followed by an encode gives back the first 6 bytes unchanged.
			MemoryStream ms = new MemoryStream();
			BinaryWriter bw = new BinaryWriter(ms);
			bw.Write(this.m_sunk1);
			bw.Write(this.m_iunk1);
			bw.Flush();
			this.rawData = ms.ToArray();
		}
	}
}
