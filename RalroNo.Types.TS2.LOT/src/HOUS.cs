using System;
using System.IO;
using System.Text;

namespace RalroNo.Types.TS2 {
	/// <summary>
	/// Summary description for HOUS.
	/// </summary>
	public class HOUS : RalroNo.DBPF.IO.Unknown, IDisposable, ICloneable, RalroNo.DBPF.IO.IFileTypeFilename, RalroNo.DBPF.IO.IFileStats, RalroNo.DBPF.IO.IRawData, RalroNo.DBPF.IO.ILoadable, RalroNo.DBPF.IO.ISavable {
		// fields
		string m_housFilename;
		HOUSHeader m_housHeader;

		#region Constructor
		// constructor
		public HOUS() {
			m_housFilename = "";
			m_housHeader = new HOUSHeader();
		}
		#endregion

		#region Class Properties
		// class properties
		public HOUSHeader Header {
			get {
				return m_housHeader;
			}
			set {
				m_housHeader = value;
				isDirty = true;
			}
		}
		#endregion

		#region IDisposable
		// destructor
		public new void Dispose() {
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		protected override void Dispose(bool disposing) {
			base.Dispose(disposing);
		}
		#endregion

		#region ICloneable
		// copy constructor
		public new object Clone() {
			HOUS copy = (HOUS)base.Clone();

			copy.m_housFilename = this.m_housFilename;
			// Both fields are assigned as they are; this record has no entry collection to copy.
			copy.m_housHeader = this.m_housHeader;

			return copy;
		}
		#endregion

		#region IFileTypeFilename
		// file type filename
		public string Filename {
			get {
				return m_housFilename;
			}
			set {
				m_housFilename = value;
				isDirty = true;
			}
		}
		#endregion

		#region IFileStats
		// file stats
		public new bool IsDirty {
			get {
				return isDirty;
			}
			set {
				isDirty = value;
			}
		}
		public new bool IsLoaded {
			get {
				return isLoaded;
			}
		}
		public new bool IsNew {
			get {
				return isNew;
			}
			set {
				isNew = value;
			}
		}
		public new bool IsCompressed {
			get {
				return isCompressed;
			}
			set {
				isCompressed = value;
			}
		}
		#endregion

		#region IRawData
		// IRawData implementation
		public override byte[] RawData {
			get {
				return rawData;
			}
			set {
				rawData = value;
				newRawData = true;
				isDirty = true;
			}
		}
		#endregion

		#region ILoadable
		// ILoadable implementations
		public override void Load(string filename) {
			suppressLoadEvent = true;

			base.Load(filename);

			// The load event is raised only after Decode has filled the filename and header.
			Decode();

			suppressLoadEvent = false;
			base.OnLoaded();
		}
		public override void Load(byte[] data) {
			suppressLoadEvent = true;

			base.Load(data);

			Decode();

			suppressLoadEvent = false;
			base.OnLoaded();
		}
		public override void Load(Stream stream, uint size) {
			suppressLoadEvent = true;

			base.Load (stream, size);

			Decode();

			suppressLoadEvent = false;
			base.OnLoaded();
		}
		#endregion

		#region ISavable
		// ISavable implementations
		public override void Save(string filename) {
			// encode the property values
			if(!newRawData)
				Encode();

			// The saved event is raised after base.Save has written the bytes Encode refreshed.

			// write the data to file
			base.Save(filename);
		}
		public override byte[] Save() {
			// encode the property values
			if(!newRawData)
				Encode();

			// write the data to file
			byte[] data = base.Save();
			base.OnSaved();
			return data;
		}
		public override void Save(Stream stream) {
			// encode the property values
			if(!newRawData)
				Encode();

			// write the data to file
			base.Save(stream);
		}
		#endregion

		#region Methods
		// private methods
		private void Decode() {
			// decode the data
			if(rawData != null && rawData.Length >= 77) {
				// Reached only with 77 or more bytes; null or shorter data leaves the filename and
				// header unchanged.
				BinaryReader br = new BinaryReader(new MemoryStream(rawData));

				// The filename is always a 64-byte field, and trailing zero bytes stay in the
				// string as '\0' characters.
				byte[] filenameBytes = br.ReadBytes(64);
				m_housFilename = Encoding.ASCII.GetString(filenameBytes);
				m_housHeader.Load(br);
			}

			// Cleared whether or not anything was decoded.
			isDirty = false;
		}

		// encode the data
		private void Encode() {
			// Any other TypeHandler value throws and leaves rawData as it was.
			if(m_housHeader.TypeHandler != 0x484f5553) {
				throw new System.NullReferenceException("File is not of type HOUS.");
			} else {
				// encode the property values
				MemoryStream ms = new MemoryStream();
				BinaryWriter bw = new BinaryWriter(ms);

				// write the filename
				if(m_housFilename.Length != 0) {
					bw.Write(Encoding.ASCII.GetBytes(m_housFilename));
				}
				// A 10-character name gives 10 bytes plus 54 zero bytes, 64 in all. A name over 64
				// characters makes the size negative, and the array creation throws
				// OverflowException.
				byte[] filler = new byte[64 - m_housFilename.Length];
				bw.Write(filler);

				// write the header
				m_housHeader.Save(bw);

				rawData = ms.ToArray();
			}
		}
		#endregion
	}
}
