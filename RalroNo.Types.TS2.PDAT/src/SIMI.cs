/*
 * Holds a record made of a 64-byte ASCII name, a header, a main block and a list of entries,
 * turning it to and from the raw bytes kept by the Unknown base. The Load overloads let the base
 * read the bytes, then Decode fills the fields before the loaded event is raised. The Save
 * overloads run Encode to rebuild the bytes from the fields, unless bytes were set through
 * RawData. Setters and entry list events mark the object dirty, and Decode clears that flag once
 * it has read everything.
 */
using System;
using System.IO;
using System.Text;
using RalroNo.DBPF;
using RalroNo.DBPF.IO;

namespace RalroNo.Types.TS2
{
	public class SIMI : Unknown, IDisposable, ICloneable, IFileTypeFilename
	{
		#region Attributes
		/// <summary>
		/// Empty from the constructor; after Decode it holds all 64 bytes as characters, trailing
		/// zero bytes included, since ASCII GetString does not trim them.
		/// </summary>
		String			m_simiFilename;	

		SIMIHeader		m_simiHeader;
		SIMIMain		m_simiMain;
		SIMIEntryCollection	m_simiEntries;
		#endregion

		#region Constructors

		/// <summary>
		/// </summary>
		public SIMI()
		{
			m_simiFilename = "";

			m_simiHeader = new SIMIHeader();
			m_simiMain = new SIMIMain();

			m_simiEntries = new SIMIEntryCollection();
			// These handlers only mark the object dirty; no header field tracks the entry count
			// here.
			m_simiEntries.CountChanged += new EventHandler(entries_CountChanged);
			m_simiEntries.ItemChanged += new EventHandler(entries_ItemChanged);
		}
		#endregion

		#region Accessor methods

		/// <summary>
		/// </summary>
		public SIMIHeader Header
		{
			get { return m_simiHeader; }
			set 
			{ 
				m_simiHeader = value; 
				isDirty = true;
			}
		}

		/// <summary>
		/// </summary>
		public SIMIMain Main
		{
			get { return m_simiMain; }
			set 
			{ 
				m_simiMain = value; 
				isDirty = true;
			}
		}

		/// <summary>
		/// </summary>
		public SIMIEntryCollection Entries
		{
			get { return m_simiEntries; }
		}
		#endregion

		#region Event Handlers

		/// <summary>
		/// </summary>
		private void entries_CountChanged(object sender, EventArgs e)
		{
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
				m_simiEntries.Clear();
				m_simiEntries = null;
			}

			base.Dispose(disposing);
		}
		#endregion

		#region ICloneable methods

		/// <summary>
		/// </summary>
		public new object Clone() 
		{
			SIMI simi = (SIMI)base.Clone();

			simi.m_simiFilename = m_simiFilename;
			simi.m_simiHeader = m_simiHeader;
			simi.m_simiMain = m_simiMain;
			simi.m_simiEntries = (SIMIEntryCollection)m_simiEntries.Clone();

			return simi;
		}
		#endregion

		#region Implement IFileTypeFilename
		public string Filename 
		{
			get 
			{ 
				return m_simiFilename; 
			}
			set
			{
				m_simiFilename = value;
				isDirty = true;
			}
		}
		#endregion

		#region Implement IFileStats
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
				newRawData = true;
				// Setting raw bytes does not refresh the name, header, main or entries; the next
				// save writes these bytes as they are.
				isDirty = true;
			}
		}

		#endregion

		#region Implement ILoadable

		/// <summary>
		/// </summary>
		public override void Load(string filename) 
		{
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
		/// </summary>
		/// <param name="filename"></param>
		public override void Save(string filename) 
		{
			// Encode runs first so the base save writes bytes built from the current fields.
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
			// Anything shorter than 77 bytes leaves every field and the dirty flag as they were.
			if (rawData == null || rawData.Length < 77)
				return;
			
			BinaryReader reader = new BinaryReader(new MemoryStream(rawData));

			byte[] textbytes = reader.ReadBytes(64);
			// The name keeps its zero padding, so a 10-character name read back gives a
			// 64-character string.
			m_simiFilename = Encoding.ASCII.GetString(textbytes);

			m_simiHeader.Load(reader);
			// The main block is read using the header's ClassHandler, so the header must be read
			// first.
			m_simiMain.Load(reader, m_simiHeader.ClassHandler);

			// Exactly six entries are read whatever the data holds, while Encode writes however
			// many the list contains.
			int subcount = 6;
			for (int i = 0; i < subcount; i += 1) 
			{
				SIMIEntry entry = new SIMIEntry();
				entry.Load(reader);
				m_simiEntries.Add(entry);
			}
			// Cleared last because the adds above can set the flag through the entry list's event
			// handlers.
			isDirty = false;
		}

		/// <summary>
		/// </summary>
		private void Encode() 
		{
			MemoryStream stream = new MemoryStream();
			BinaryWriter writer = new BinaryWriter(stream);	

			// Each character becomes one ASCII byte, with characters outside ASCII written as '?',
			// so the byte count matches the string length used for the filler.
			if (m_simiFilename.Length > 0)
				writer.Write(Encoding.ASCII.GetBytes(m_simiFilename));

			// Pads the name to 64 bytes: a 10-character name gets 54 zero bytes, a decoded
			// 64-character name gets none, and a name over 64 characters makes the array size
			// negative, which throws OverflowException.
			byte[] filler = new byte[64 - m_simiFilename.Length];
			writer.Write(filler);

			m_simiHeader.Save(writer);
			// Written in the order Decode reads: name, header, main block with ClassHandler, then
			// the entries.
			m_simiMain.Save(writer, m_simiHeader.ClassHandler);

			//	Folding the length
			m_simiEntries.TrimToSize();

			for (int i = 0; i < m_simiEntries.Count; i += 1) 
				m_simiEntries[i].Save(writer);

			rawData = stream.ToArray();
		}	
		#endregion
	}
}
