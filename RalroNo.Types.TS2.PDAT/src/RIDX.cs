/*
 * Holds a record made of a header and a list of entries, turning it to and from the raw bytes kept
 * by the Unknown base. The Load overloads let the base read the bytes, Decode fills the header and
 * entries, and only then is the loaded event raised. The Save overloads run Encode to rebuild the
 * bytes from the header and entries, unless bytes were set through RawData. Changes to the entry
 * list come back through event handlers that keep the header count in step and mark the object
 * dirty.
 */
using RalroNo.DBPF;
using RalroNo.DBPF.IO;
using System;
using System.IO;

namespace RalroNo.Types.TS2
{
	public class RIDX : Unknown, IDisposable, ICloneable
	{
		#region Attributes
		RIDXHeader		m_ridxHeader;
		RIDXEntryCollection	m_ridxEntries;
		#endregion

		#region Constructors

		/// <summary>
		/// </summary>
		public RIDX() : base()
		{
			m_ridxHeader = new RIDXHeader();

			m_ridxEntries = new RIDXEntryCollection();
			// Subscribing here keeps the header count and the dirty flag in step with the changes
			// the collection reports, including the adds Decode makes.
			m_ridxEntries.CountChanged += new EventHandler(entries_CountChanged);
			m_ridxEntries.ItemChanged += new EventHandler(entries_ItemChanged);
		}
		#endregion

		#region Accessor methods

		/// <summary>
		/// </summary>
		public RIDXHeader Header
		{
			get { return m_ridxHeader;	}
		}

		/// <summary>
		/// </summary>
		public RIDXEntryCollection Entries
		{
			get { return m_ridxEntries; }
		}
		#endregion

		#region Event Handlers

		/// <summary>
		/// </summary>
		private void entries_CountChanged(object sender, EventArgs e)
		{
			// The cast keeps only the low 16 bits, so a list of 65,536 entries would record a
			// count of 0.
			m_ridxHeader.Cnt = (ushort)m_ridxEntries.Count;

			isDirty = true;
		}

		/// <summary>
		/// </summary>
		private void entries_ItemChanged(object sender, EventArgs e)
		{
			isDirty = true;
		}
		#endregion

		#region Disposal
		public new void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing) 
			{
				//	Free the other stuff
				m_ridxEntries.Clear();
				// After disposal Entries returns null, so decoding or saving this object again
				// would throw.
				m_ridxEntries = null;
			}

			base.Dispose(disposing);
		}
		#endregion

		#region ICloneable methods

		/// <summary>
		/// </summary>
		public new object Clone()
		{
			RIDX ridx = (RIDX)base.Clone();

			ridx.m_ridxHeader = m_ridxHeader;
			// The entry list is copied through the collection's Clone, while the header reference
			// is assigned as it is.
			ridx.m_ridxEntries = (RIDXEntryCollection)m_ridxEntries.Clone();

			return ridx;
		}
		#endregion

        #region Implement IFileStats
        public new bool IsDirty
        {
            get
            {
                return isDirty;
            }
            set
            {
                base.IsDirty = value;
            }
        }
        public new bool IsLoaded
        {
            get
            {
                return isLoaded;
            }
        }
        public new bool IsNew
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
        public new bool IsCompressed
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

        #region Implement IRawData

        public override byte[] RawData
		{
			get
			{
				return rawData;
			}
			set
			{
				rawData = value;
				// Setting raw bytes does not refresh the header or entries; the next save writes
				// these bytes as they are.
				newRawData = true;
				isDirty = true;
			}
		}

		#endregion

		#region Implement ILoadable
		/// <summary>
		/// 
		/// </summary>
		/// <param name="filename"></param>
		public override void Load(string filename) 
		{
			// The loaded event is held back while the base reads the bytes and is raised once
			// Decode has filled the header and entries, so listeners see the decoded record.
			suppressLoadEvent = true;
			base.Load(filename);
			Decode();
			suppressLoadEvent = false;
			base.OnLoaded();
		}

		///	<summary>
		///	</summary>
		public override void Load(byte[] data) 
		{
			suppressLoadEvent = true;
			base.Load(data);
			Decode();
			suppressLoadEvent = false;
			base.OnLoaded();
		}

		/// <summary>
		/// </summary>
		public override void Load(Stream stream, uint size) 
		{
			suppressLoadEvent = true;
			base.Load(stream, size);
			Decode();
			suppressLoadEvent = false;
			base.OnLoaded();
		}
		#endregion

		#region Implement ISavable
		
		/// <summary>
		/// Save to a file
		/// </summary>
		/// <param name="filename"></param>
		public override void Save(string filename) 
		{
			// Encode runs first so the base save writes bytes built from the current header and
			// entries.
			// Bytes set by hand through RawData are written as they are.
			if (!newRawData)
				Encode();
			base.Save(filename);
		}

		///	<summary>
		///	</summary>
		public override byte[] Save() 
		{
			if (!newRawData)
				Encode();
			byte[] data = base.Save();
			base.OnSaved();
			return data;
		}

		/// <summary>
		/// </summary>
		public override void Save(Stream stream) 
		{
			if (!newRawData)
				Encode();
			base.Save(stream);
		}
		#endregion

		#region De/Encoding
		/// <summary>
		/// </summary>
		private void Decode() 
		{
			// No bytes, or fewer than 12, leave the header, the entries and the dirty flag as they
			// were.
			if (rawData == null || rawData.Length < 12)
				return;
			
			BinaryReader reader = new BinaryReader(new MemoryStream(rawData));

			m_ridxHeader.Load(reader);

			// The count is copied first because entries_CountChanged rewrites Cnt from the list
			// size when the collection reports a count change.
			int subcount = m_ridxHeader.Cnt;
			for (int i = 0; i < subcount; i += 1) 
			{
				RIDXEntry entry = new RIDXEntry();
				// Each entry is read using the header's ClassHandler, so the header must be read
				// before any entry.
				entry.Load(reader, m_ridxHeader.ClassHandler);
				m_ridxEntries.Add(entry);
			}

			// Cleared last because the adds above can set the flag through the collection's event
			// handlers.
			isDirty = false;
		}

		/// <summary>
		/// </summary>
		private void Encode() 
		{
			// Throws before anything is built, so rawData keeps its earlier bytes when the header
			// lacks the one accepted TypeHandler value.
			if (m_ridxHeader.TypeHandler != 0xDEADBEEF)
				throw new NullReferenceException("No valid TypeHandler detected.");

			MemoryStream stream = new MemoryStream();
			BinaryWriter writer = new BinaryWriter(stream);

			// Header first, then the entries in list order with the same ClassHandler Decode uses,
			// giving the layout Decode reads back.
			m_ridxHeader.Save(writer);

			//	Folding the length
			m_ridxEntries.TrimToSize();

			for (int i = 0; i < m_ridxEntries.Count; i += 1) 
				m_ridxEntries[i].Save(writer, m_ridxHeader.ClassHandler);

			rawData = stream.ToArray();
		}
		#endregion
	}
}
