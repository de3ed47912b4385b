/*
 * Treats the whole payload as one ASCII string. Decode runs after each base load and turns every
 * byte of rawData into Name. Encode runs before each save, unless raw bytes were set through
 * RawData, and writes the ASCII bytes of that string back with no length prefix or terminator.
 * Name has no setter, so the text changes only through loading or cloning.
 */
namespace RalroNo.Types.TS2
{
	using System;
	using System.IO;
	using System.Runtime.CompilerServices;
	using System.Text;
	using RalroNo.DBPF.IO;

	public class PTBP : RalroNo.DBPF.IO.Unknown, IDisposable, ICloneable, IFileStats, IRawData, ILoadable, ISavable
	{
		/// <summary>
		/// Empty until a non-empty payload is decoded.
		/// </summary>
		private String m_ptbpName;

		#region Contructors etc
		public PTBP() : base()
		{
			m_ptbpName = "";
		}

		public String Name
		{
			get { return m_ptbpName; }
		}
		#endregion

		#region IDisposable methods
		public new void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
			}
			base.Dispose(disposing);
		}
		#endregion

		#region ICloneable methods
		public new object Clone()
		{
			PTBP ptbpClone = (PTBP)base.Clone();
			ptbpClone.m_ptbpName = this.m_ptbpName;
			return ptbpClone;
		}
		#endregion

		#region IFileStats Members
		public bool IsDirty
		{
			get
			{
				return isDirty;
			}
			set
			{
				isDirty = value;
			}
		}

		public bool IsLoaded
		{
            get
			{
				return isLoaded;
			}
		}

		public bool IsNew
		{
			get
			{
				return isNew;
			}
			set
			{
				isNew = value;
			}
		}

		public bool IsCompressed
		{
			get
			{
				return isCompressed;
			}
			set
			{
				isCompressed = value;
			}
		}
		#endregion

		#region IRawData Members
		public override byte[] RawData
		{
			get
			{
				return rawData;
			}
			set
			{
				rawData = value;
				newRawData = true;
				isDirty = true;
			}
		}
		#endregion

		#region ILoadable Members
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

		public override void Load(Stream stream, uint size)
		{
			suppressLoadEvent = true;
			base.Load(stream, size);
			Decode();
			suppressLoadEvent = false;
			base.OnLoaded();
		}
		#endregion

		#region ISavable Members
		public override void Save(string filename)
		{
			// Encode runs first so that rawData reflects Name; bytes set through RawData are kept
			// as given.
			if (!newRawData)
				Encode();
			base.Save(filename);
		}

		public override byte[] Save()
		{
			if (!newRawData)
				Encode();
			byte[] data = base.Save();
			base.OnSaved();
			return data;
		}

		public override void Save(Stream stream)
		{
			if (!newRawData)
				Encode();
			base.Save(stream);
		}
		#endregion

		private void Decode()
		{
			// Check there's something to decode
			if ( rawData != null && rawData.Length > 0 )
			{
				BinaryReader br = new BinaryReader(new MemoryStream(rawData));
				
				// ASCII decoding turns any byte above 0x7F into '?', so such bytes do not survive
				// a load and save; an empty payload leaves Name unchanged.
				m_ptbpName = Encoding.ASCII.GetString(rawData);
			}
			isDirty = false;
		}

		private void Encode()
		{
			MemoryStream ms = new MemoryStream();
			BinaryWriter bw = new BinaryWriter(ms);

			if (m_ptbpName.Length > 0 && m_ptbpName != null)
			{
				bw.Write(Encoding.ASCII.GetBytes(m_ptbpName));
			}
			// With an empty name rawData becomes an empty array. Example: Name "abcd" gives
			// exactly the 4 bytes 61 62 63 64.
			rawData = ms.ToArray();
		}

	}
}
