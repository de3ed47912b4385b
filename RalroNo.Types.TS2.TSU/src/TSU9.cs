/*
 * Holds a single 32-bit Version value that is decoded from the raw bytes the base class loads and
 * encoded back before saving. Each Load overload suppresses the loaded event while the base reads
 * the bytes and Decode runs, then raises it once. Each Save overload rebuilds the bytes through
 * Encode unless newRawData is set, in which case the raw bytes are written as they are.
 */
using System;
using System.IO;
using RalroNo.DBPF;
using RalroNo.DBPF.IO;

namespace RalroNo.Types.TS2
{
	public class TSU9 : Unknown, ILoadable, ISavable
	{
		private int		m_version;

		public TSU9()
		{
			this.m_version = 0;
		}

		public int Version
		{
			get
			{
				return this.m_version;
			}
			set
			{
				this.m_version = value;
			}
		}



		// ILoadable

		public override void Load(string filename)
		{
			// Decode must run before OnLoaded so that handlers see the new Version and not the
			// value left from before.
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
			// When newRawData is set, Encode is skipped, so a change made through Version is not
			// saved.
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
			return (TSU9)base.Clone();
		}

		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
		}

		// I/O

		protected virtual void Decode()
		{
			// Reads a single 4-byte little-endian int. Fewer than 4 bytes throws
			// EndOfStreamException, and any later bytes are ignored and then lost on the next
			// Encode.
			MemoryStream ms = new MemoryStream(this.rawData);
			BinaryReader br = new BinaryReader(ms);
			this.m_version = br.ReadInt32();
		}

		protected virtual void Encode()
		{
			// Always produces a new 4-byte array. Flush makes sure the value has reached the
			// MemoryStream before ToArray copies it out.
			MemoryStream ms = new MemoryStream();
			BinaryWriter bw = new BinaryWriter(ms);
			bw.Write(this.m_version);
			bw.Flush();
			this.rawData = ms.ToArray();
		}
	}
}
