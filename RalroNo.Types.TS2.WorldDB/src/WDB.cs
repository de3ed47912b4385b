/*
 * Converts between a raw byte buffer and a parsed name plus one data block. Load fills rawData
 * through the base class, and Decode then reads a 64-byte zero-padded name and a block chosen by
 * the 32-bit signature at offset 64. Save calls Encode to rebuild rawData from the name and block,
 * unless RawData was assigned directly. When decoding fails, problem and poffset record the
 * failure and where it happened.
 */
using System;
using System.Text;
using System.IO;

namespace RalroNo.Types.TS2.WorldDB
{
	public class WDB : RalroNo.DBPF.IO.Unknown, IDisposable, ICloneable, RalroNo.DBPF.IO.IFileTypeFilename, RalroNo.DBPF.IO.IFileStats, RalroNo.DBPF.IO.IRawData, RalroNo.DBPF.IO.ILoadable, RalroNo.DBPF.IO.ISavable, RalroNo.DBPF.IO.ITGIPassback
	{
		string m_wdbFilename;
		WDBBlock m_block;
		RalroNo.DBPF.IO.TGIEntry m_fileTGI;

		/// <summary>
		/// Set by Decode when the block signature is unknown or the block's own load reports a
		/// problem.
		/// </summary>
		public bool problem;
		/// <summary>
		/// Reader position at the moment problem was set.
		/// </summary>
		public long poffset;

		public WDB()
			: base()
		{
			m_wdbFilename = "";
		}



		#region A:> Members
		public WDBBlock Block
		{
			get { return m_block; }
			set { m_block = value; }
		}
		#endregion


		#region B:> Data Extraction
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
			}
			base.Dispose (disposing);
		}
		#endregion

		#region C:> Overridden Members
		public new object Clone()
		{
			WDB clone = (WDB) (base.Clone());
			clone.m_wdbFilename				= this.m_wdbFilename;
			// The clone gets the same block reference; the block itself is not rebuilt.
			clone.m_block					= this.m_block;
			clone.problem					= this.problem;
			clone.poffset					= this.poffset;
			return clone;
		}
		#endregion

		#region IFileTypeFilename Members

		public string Filename
		{
			get { return m_wdbFilename; }
			set 
			{
				m_wdbFilename = value;
				isDirty = true;
			}
		}

		#endregion

		#region IFileStats Members

		public bool IsDirty
		{
			get { return isDirty; }
			set { isDirty = value; }
		}

		public bool IsLoaded
		{
			get { return isLoaded; }
		}

		public bool IsNew
		{
			get { return isNew; }
			set { isNew = value; }
		}

		public bool IsCompressed
		{
			get { return isCompressed; }
			set { isCompressed = value; }
		}

		#endregion

		#region IRawData Members

		public override byte[] RawData
		{
			get { return rawData; }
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
			// The load event is held back during the base load, and OnLoaded runs only after
			// Decode, so listeners see the parsed name and block.
			suppressLoadEvent = true;
			base.Load(filename);
			Decode();
			base.OnLoaded();
		}

		public override void Load(byte[] data)
		{
			suppressLoadEvent = true;
			base.Load(data);
			Decode();
			base.OnLoaded();
		}

		public override void Load(Stream stream, uint size)
		{
			suppressLoadEvent = true;
			base.Load(stream, size);
			Decode();
			base.OnLoaded();
		}

		#endregion

		#region ISavable Members

		public override void Save(string filename)
		{
			// Encode first so the base save writes rawData rebuilt from the current name and
			// block.
			// Bytes set by hand through RawData are written as they are.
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

		#region Data Accessor
		private void Decode()
		{
			// A buffer that is null or shorter than 73 bytes is not parsed, but isDirty is still
			// cleared below.
			if (rawData != null && rawData.Length >= 73)
			{
				BinaryReader br = new BinaryReader(new MemoryStream(rawData));
				byte[] sb = new byte[64];
				sb = br.ReadBytes(64);
				int i = 0;
				// The name ends at the first zero byte, or after 64 bytes if there is none.
				while (i < 64 && sb[i] != (byte)(0x00))
				{
					m_wdbFilename += (Char)sb[i];
					i++;
				}
				// The signature is read without moving the reader, so block.Load starts at offset
				// 64 and reads the signature bytes too.
				uint blockSig = System.BitConverter.ToUInt32 (rawData, 64);
				IWDBBlock block = WDBClassFactory.Instance.CreateBlock (blockSig);
				// An unknown signature stops decoding, as in RCOL: problem is set, poffset records
				// where decoding stopped, and no block is kept.
				if (block == null)
				{
					problem = true;
					poffset = br.BaseStream.Position;
					br.Close();
					return;
				}
				WDBBlock bl = (WDBBlock) block;
				// Only Array2DBlock receives this file's TGI, and it gets it before Load runs.
				if (block.GetType() == typeof(Array2DBlock)) bl.FileTGI = FileTGI;
				block.Load (br);
				if (bl.problem == true)
				{
					problem = true;
					poffset = br.BaseStream.Position;
				}
				this.m_block = (WDBBlock) block;
				br.Close();
			}
			isDirty = false;
		}

		private void Encode()
		{
			
			MemoryStream st = new MemoryStream();
			BinaryWriter bw = new BinaryWriter(st);
			if (m_wdbFilename.Length != 0) bw.Write(System.Text.Encoding.ASCII.GetBytes (m_wdbFilename));
			// Zero padding brings the name field to 64 bytes. For example, "abc" is written as 3
			// bytes followed by 61 zeros, so the block starts at offset 64 as Decode expects.
			byte[] sb = new byte[64-m_wdbFilename.Length];
			bw.Write (sb);
			IWDBBlock block = m_block;
			block.Save (bw);
			rawData = st.ToArray();
			bw.Close();
			st = null;
		}

		#endregion

		#region ITGIPassback Members

		public RalroNo.DBPF.IO.TGIEntry FileTGI
		{
			get
			{
				return m_fileTGI;
			}
			set
			{
				m_fileTGI = value;
			}
		}

		#endregion
	}
}
