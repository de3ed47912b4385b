/*
 * Keeps a short name taken from the first bytes of the payload. Decode runs after each base load
 * and builds Name from at most the first three bytes. Encode runs before each save, unless raw
 * bytes were set through RawData, and writes the ASCII bytes of Name as the whole payload. Both
 * are virtual, so a derived type can replace either step.
 */
namespace RalroNo.Types.TS2
{
	using System;
	using System.IO;
	using System.Runtime.CompilerServices;
	using System.Text;
	using RalroNo.DBPF.IO;

	public class SIG : RalroNo.DBPF.IO.Unknown, IDisposable, ICloneable, IFileStats, IRawData, ILoadable, ISavable
	{
		private String m_sigName;

		#region Contructors etc
		public SIG() : base()
		{
			m_sigName = "";
		}

		public String Name
		{
			get { return m_sigName; }
			set 
			{
				m_sigName = value;
				isDirty = true;
			}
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
			SIG sigClone = (SIG)base.Clone();
			sigClone.m_sigName = this.m_sigName;
			return sigClone;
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
			// Encode comes first so that rawData reflects Name; bytes set through RawData are
			// written as they are.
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

		protected virtual void Decode()
		{
			if ( rawData != null)
			{
				BinaryReader br = new BinaryReader(new MemoryStream(rawData));
				
				// Each byte becomes the char with the same code and is appended to the current
				// name. Example: bytes 41 42 43 44 give "ABC", and a 2-byte payload gives a
				// 2-character name.
				for (int i = 0; i < 3 && i < rawData.Length; ++i)
				{
					m_sigName += (char)rawData[i];
				}
			}
			isDirty = false;
		}

		protected virtual void Encode()
		{
			MemoryStream ms = new MemoryStream();
			BinaryWriter bw = new BinaryWriter(ms);

			// needs to be 3 and only 3 bytes
			if (m_sigName.Length > 0 && m_sigName != null)
			{
				bw.Write(Encoding.ASCII.GetBytes(m_sigName));
			}
			// The payload has exactly as many bytes as Name has characters, and an empty name
			// gives an empty array; Decode reads back at most three of them.
			rawData = ms.ToArray();
		}

	}
}
