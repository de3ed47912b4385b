/*
 * Holds a binary resource made of a header, an entry count, a list of entries and a footer. The
 * Load overloads let the base class fill rawData, then Decode parses those bytes into the fields.
 * The Save overloads rebuild rawData with Encode unless RawData was assigned directly. Changes to
 * the header, the footer or the entry collection set isDirty. m_descEntryCount is kept in step
 * with the collection and is written ahead of the entries.
 */
using System;
using System.IO;

namespace RalroNo.Types.TS2 {
	public class DESC : RalroNo.DBPF.IO.Unknown, IDisposable, ICloneable, RalroNo.DBPF.IO.IFileStats, RalroNo.DBPF.IO.IRawData, RalroNo.DBPF.IO.ILoadable, RalroNo.DBPF.IO.ISavable {
		// private fields
		private DESCHeader m_descHeader;
		private int m_descEntryCount;
		private DESCEntryCollection m_descEntries;
		private DESCFooter m_descFooter;

		#region Constructor
		// constructor
		public DESC() {
			m_descHeader = new DESCHeader();
			m_descEntryCount = 0;
			m_descEntries = new DESCEntryCollection();
			// These subscriptions keep m_descEntryCount equal to the collection size and mark the
			// object dirty on any entry edit. Clone repeats them for the copy's own collection.
			m_descEntries.CountChanged += new EventHandler(entries_CountChanged);
			m_descEntries.ItemChanged += new EventHandler(entries_ItemChanged);
			m_descFooter = new DESCFooter();
		}
		#endregion

		#region Class Properties
		// class properties
		public DESCHeader Header {
			get {
				return m_descHeader;
			}
			set {
				m_descHeader = value;
				isDirty = true;
			}
		}
		public DESCEntryCollection Entries {
			get {
				return m_descEntries;
			}
		}
		public DESCFooter Footer {
			get {
				return m_descFooter;
			}
			set {
				m_descFooter = value;
				isDirty = true;
			}
		}
		#endregion

		#region Class Event Handlers
		// entry collection events
		private void entries_CountChanged(object sender, EventArgs e) {
			// Encode writes this field, not Entries.Count, so this handler is what keeps the
			// written count matching the entries written after it.
			m_descEntryCount = m_descEntries.Count;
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
				m_descEntries.Clear();
				m_descEntries = null;
			}

			base.Dispose(disposing);
		}
		#endregion

		#region ICloneable
		// copy constructor
		public new object Clone() {
			DESC copy = (DESC)base.Clone();

			copy.m_descHeader = this.m_descHeader;
			copy.m_descEntryCount = this.m_descEntryCount;
			// Only the entry collection is cloned; the header and footer references are shared
			// with the original. The copy's own handlers are attached so its count and dirty flag
			// follow its own collection.
			copy.m_descEntries = (DESCEntryCollection)this.m_descEntries.Clone();
			copy.m_descEntries.CountChanged += new EventHandler(copy.entries_CountChanged);
			copy.m_descEntries.ItemChanged += new EventHandler(copy.entries_ItemChanged);
			copy.m_descFooter = this.m_descFooter;

			return copy;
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
				// Setting newRawData makes every Save overload write these bytes as given instead
				// of re-encoding the header, entries and footer.
				newRawData = true;
				isDirty = true;
			}
		}
		#endregion

		#region ILoadable
		// ILoadable implementations
		public override void Load(string filename) {
			// The flag is set before base.Load fills rawData. The loaded event is then raised by
			// OnLoaded only after Decode has parsed those bytes.
			suppressLoadEvent = true;

			base.Load(filename);

			Decode(rawData);

			base.OnLoaded();
		}
		public override void Load(byte[] data) {
			suppressLoadEvent = true;

			base.Load(data);

			Decode(rawData);

			base.OnLoaded();
		}
		public override void Load(Stream stream, uint size) {
			suppressLoadEvent = true;

			base.Load (stream, size);

			Decode(rawData);

			base.OnLoaded();
		}
		#endregion

		#region ISavable
		// ISavable implementations
		public override void Save(string filename) {
			// encode the property values
			if(!newRawData)
				rawData = Encode();

			// base.Save raises the saved event after it has written the bytes Encode refreshed.

			// write the data to file
			base.Save(filename);
		}
		/// <summary>
		/// Unlike the other two overloads, this one raises the saved event itself after base.Save
		/// returns the bytes.
		/// </summary>
		public override byte[] Save() {
			// encode the property values
			if(!newRawData)
				rawData = Encode();

			// write the data to file
			byte[] data = base.Save();
			base.OnSaved();
			return data;
		}
		public override void Save(Stream stream) {
			// encode the property values
			if(!newRawData)
				rawData = Encode();

			// write the data to file
			base.Save(stream);
		}
		#endregion

		#region Methods
		// private methods
		private void Decode(byte[] data) {
			int offset = 0;

			if(data != null) {
				// Shorter buffers are ignored, which leaves the current header, entries and footer
				// unchanged.
				if(data.Length >= 53) {
					m_descHeader = DESCHeader.Load(data, ref offset);
					m_descEntries.Clear();
					// The count is read at the offset where the header ended. For example, if the
					// header ends at offset h, the count occupies h to h+3, offset becomes h+4,
					// and each DESCEntry.Load advances it further.
					m_descEntryCount = BitConverter.ToInt32(data, offset);
					offset += sizeof(Int32);
					// The loop count comes from the data, not from Entries. Existing entries are
					// cleared before the decoded ones are added.
					for(int x = m_descEntryCount, i = 0; i < x; i++) {
						DESCEntry tmpEntry = DESCEntry.Load(data, ref offset);
						m_descEntries.Add(tmpEntry);
					}
					// The footer is read from wherever the last entry left the offset, so a wrong
					// count misplaces it.
					m_descFooter = DESCFooter.Load(data, ref offset);
				}
			}
		}

		// encode the data
		private byte[] Encode() {
			// Writes the header, the count, the entries and then the footer, which is the order
			// Decode reads them in.
			MemoryStream ms = new MemoryStream();
			BinaryWriter bw = new BinaryWriter(ms);

			DESCHeader.Save(bw, m_descHeader);
			bw.Write(m_descEntryCount);
			m_descEntries.TrimToSize();
			for(int i = 0; i < m_descEntries.Count; i++) {
				DESCEntry.Save(bw, m_descEntries[i]);
			}
			DESCFooter.Save(bw, this.m_descFooter);

			byte[] data = new byte[ms.Length];
			data = ms.ToArray();
			
			return data;
		}
		#endregion
	}
}
