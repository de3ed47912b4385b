/*
 * Holds a resource laid out as a 64-byte ASCII filename, then a header that carries an entry
 * count, then that many entries. The Load overloads let the base class fill rawData; Decode then
 * parses it and clears isDirty before the loaded event is raised. The Save overloads call Encode
 * to rebuild rawData unless RawData was set directly. Header.Cnt follows the entry collection
 * through CountChanged and is set again in Encode.
 */
using System;
using System.IO;
using System.Text;

namespace RalroNo.Types.TS2 {
	/// <summary>
	/// Summary description for GTAB.
	/// </summary>
	public class GTAB : RalroNo.DBPF.IO.Unknown, IDisposable, ICloneable, RalroNo.DBPF.IO.IFileTypeFilename, RalroNo.DBPF.IO.IFileStats, RalroNo.DBPF.IO.IRawData, RalroNo.DBPF.IO.ILoadable, RalroNo.DBPF.IO.ISavable {
		// fields
		private string m_gtabFilename;
		private GTABHeader m_gtabHeader;
		private GTABEntryCollection m_gtabEntries;

		#region Constructor
		// constructor
		public GTAB() {
			// An empty filename encodes as 64 zero bytes of filler.
			m_gtabFilename = "";
			m_gtabHeader = new GTABHeader();
			m_gtabEntries = new GTABEntryCollection();
			m_gtabEntries.CountChanged += new EventHandler(entries_CountChanged);
			m_gtabEntries.ItemChanged += new EventHandler(entries_ItemChanged);
		}
		#endregion

		#region Class Properties
		// class properties
		public GTABHeader Header {
			get {
				return m_gtabHeader;
			}
			set {
				m_gtabHeader = value;
				isDirty = true;
			}
		}
		public GTABEntryCollection Entries {
			get {
				return m_gtabEntries;
			}
		}
		#endregion

		#region Class Event Handlers
		// entry collection events
		private void entries_CountChanged(object sender, EventArgs e) {
			m_gtabHeader.Cnt = m_gtabEntries.Count;
			isDirty = true;
		}
		private void entries_ItemChanged(object sender, EventArgs e) {
			isDirty = true;
		}
		#endregion

		#region IDisposable
		// destructor
		public new void Dispose() {
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		protected override void Dispose(bool disposing) {
			// clean up class variables
			if(disposing) {
				m_gtabEntries.Clear();
				m_gtabEntries = null;
			}

			base.Dispose(disposing);
		}
		#endregion

		#region ICloneable
		// copy constructor
		public new object Clone() {
			GTAB copy = (GTAB)base.Clone();

			copy.m_gtabFilename = this.m_gtabFilename;
			copy.m_gtabHeader = this.m_gtabHeader;
			// The header object is shared by reference with the original, while the entry
			// collection is copied through its own Clone.
			copy.m_gtabEntries = (GTABEntryCollection)this.m_gtabEntries.Clone();

			return copy;
		}
		#endregion

		#region IFileTypeFilename
		// file type filename
		public string Filename {
			get {
				return m_gtabFilename;
			}
			set {
				m_gtabFilename = value;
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

			Decode();

			// The flag is cleared before OnLoaded. Decode has already reset isDirty, so a freshly
			// loaded object reports itself clean.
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

			// write the data to file
			base.Save(filename);
		}
		/// <summary>
		/// Unlike the other overloads, this one raises the saved event itself after base.Save
		/// returns the bytes.
		/// </summary>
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
			if(rawData != null && rawData.Length >= 87) {
				BinaryReader br = new BinaryReader(new MemoryStream(rawData));

				byte[] filenameBytes = br.ReadBytes(64);
				// All 64 bytes are decoded, so any zero padding stays in the string. A
				// 10-character name padded with 54 zeros decodes to a 64-character string, and
				// Encode then writes no filler for it.
				m_gtabFilename = Encoding.ASCII.GetString(filenameBytes);
				// If Clear raises CountChanged, it sets Cnt to zero. Doing it before
				// m_gtabHeader.Load leaves the count read from the data as the loop bound.
				m_gtabEntries.Clear();
				m_gtabHeader.Load(br);
				// Entries are added to the collection, which is cleared before the header is read.
				for(int x = m_gtabHeader.Cnt, i = 0; i < x; i++) {
					GTABEntry gtabEntry = new GTABEntry();
					gtabEntry.Load(br);
					m_gtabEntries.Add(gtabEntry);
				}
			}

			// This runs even when the buffer is too short to decode, so the object is marked clean
			// with its previous fields intact.
			isDirty = false;
		}

		// encode the data
		private void Encode() {
			// Encode builds no bytes unless the header's TypeHandler equals this constant. Every
			// Save overload that encodes therefore throws before base.Save when it differs.
			if(m_gtabHeader.TypeHandler != 0x47746162) {
				throw new System.NullReferenceException("File is not of type GTAB.");
			} else {
				// encode the property values
				MemoryStream ms = new MemoryStream();
				BinaryWriter bw = new BinaryWriter(ms);

				// write the filename
				if(m_gtabFilename.Length != 0) {
					bw.Write(Encoding.ASCII.GetBytes(m_gtabFilename));
				}
				// The filler pads the filename to 64 bytes; a 10-character name gets 54 zero
				// bytes. This keeps the header at offset 64, where Decode expects it.
				byte[] filler = new byte[64 - m_gtabFilename.Length];
				bw.Write(filler);

				// write the header
				m_gtabHeader.Cnt = m_gtabEntries.Count;
				m_gtabHeader.Save(bw);

				// write each entry
				m_gtabEntries.TrimToSize();
				for(int i = 0; i < m_gtabEntries.Count; i++) {
					m_gtabEntries[i].Save(bw);
				}

				// The Save overloads pass this replaced rawData to base.Save.
				rawData = ms.ToArray();
			}
		}
		#endregion
	}
}
