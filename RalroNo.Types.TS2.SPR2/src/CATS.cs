/*
 * Holds a record made of a 64-byte filename field, a text string and a comment string, and
 * converts between those fields and the raw bytes kept by the RalroNo.DBPF.IO.Unknown base. Load
 * lets the base read the bytes, then Decode splits them into the three fields. Save runs Encode to
 * rebuild the bytes from the fields, unless RawData was assigned directly, in which case those
 * bytes are written as given. The setters mark the object dirty, and Decode clears the flag.
 */
using System;
using System.IO;

namespace RalroNo.Types.TS2
{
	public class CATS : RalroNo.DBPF.IO.Unknown, IDisposable, ICloneable, RalroNo.DBPF.IO.IFileTypeFilename, RalroNo.DBPF.IO.IFileStats, RalroNo.DBPF.IO.IRawData, RalroNo.DBPF.IO.ILoadable, RalroNo.DBPF.IO.ISavable
	{
		private string m_catsFilename;
		private string m_catsText;
		private string m_catsComment;

		/// <summary>
		/// All three strings start empty rather than null because Encode reads their Length without
		/// a null check.
		/// </summary>
		public CATS() : base()
		{
			m_catsFilename = "";
			m_catsText = "";
			m_catsComment = "";
		}

		public string Text
		{
			get { return m_catsText; }
			set { m_catsText = value; isDirty = true; }
		}

		public string Comment
		{
			get { return m_catsComment; }
			set { m_catsComment = value; isDirty = true; }
		}
		#region IDisposable Members
		new public void Dispose()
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

		#region ICloneable Members

		/// <summary>
		/// Strings cannot be changed in place in .NET, so the clone sharing them cannot alter this
		/// object's values.
		/// </summary>
		new public object Clone()
		{
			CATS clone = (CATS)base.Clone();
			clone.m_catsFilename = m_catsFilename;
			clone.m_catsText = m_catsText;
			clone.m_catsComment = m_catsComment;
			return clone;
		}

		#endregion
		#region IFileTypeFilename Members
		new public string Filename
		{
			get	{ return m_catsFilename; }
			set { m_catsFilename = value; isDirty = true; }
		}
		#endregion
		#region IFileStats Members
		new public bool IsDirty
		{
			get { return isDirty; }
			set { base.IsDirty = value; }
		}
		new public bool IsLoaded
		{
			get { return isLoaded; }
		}
		new public bool IsNew
		{
			get { return base.IsNew; }
			set { base.IsNew = value; }
		}
		new public bool IsCompressed
		{
			get { return isCompressed; }
			set { isCompressed = value; }
		}
		#endregion
		#region IRawData Members
		override public byte[] RawData
		{
			get { return rawData; }
			// Setting RawData sets newRawData, which makes every Save overload skip Encode and
			// write these bytes instead of bytes rebuilt from Filename, Text and Comment.
			set { rawData = value; newRawData = true; isDirty = true;}
		}
		#endregion
		#region ILoadable Members
		override public void Load(string filename)
		{
			// suppressLoadEvent stays true while the base reads the bytes and Decode fills the
			// fields; OnLoaded is raised once, after the fields match the data.
			suppressLoadEvent = true;
			base.Load(filename);
			Decode();
			suppressLoadEvent = false;
			base.OnLoaded();
		}

		override public void Load(byte[] data)
		{
			suppressLoadEvent = true;
			base.Load(data);
			Decode();
			suppressLoadEvent = false;
			base.OnLoaded();
		}

		override public void Load(Stream stream, uint size)
		{
			suppressLoadEvent = true;
			base.Load(stream, size);
			Decode();
			suppressLoadEvent = false;
			base.OnLoaded();
		}
		#endregion
		#region ISavable Members
		override public void Save(string filename)
		{
			if (!newRawData)
				Encode();
			base.Save(filename);
		}

		/// <summary>
		/// Of the three Save overloads, only this one calls OnSaved.
		/// </summary>
		override public byte[] Save()
		{
			if (!newRawData)
				Encode();
			byte[] data = base.Save();
			base.OnSaved();
			return data;
		}

		override public void Save(Stream stream)
		{
			if (!newRawData)
				Encode();
			base.Save(stream);
		}
		#endregion
		#region Protected Methods
		private void Decode()
		{
			// Needs at least 66 bytes: 64 for the filename plus one zero terminator each for text
			// and comment. Shorter or null data leaves the fields unchanged but still clears the
			// dirty flag.
			if(rawData != null && rawData.Length >= 64 + 1 + 1)
			{
				BinaryReader r = new BinaryReader(new MemoryStream(rawData));
				byte[] filenameData = r.ReadBytes(64);
				// All 64 bytes become the filename, padding zeros included, so after a decode
				// Filename.Length is 64 and Encode adds no padding.
				m_catsFilename = System.Text.Encoding.ASCII.GetString(filenameData);
				m_catsText = "";
				m_catsComment = "";
				// Text is read one char at a time with the reader's default UTF-8 decoding, up to
				// the first zero. If there is no zero, ReadChar at the end of the stream throws
				// EndOfStreamException.
				while(r.PeekChar() != 0)
					m_catsText += r.ReadChar();
				// Skips the zero that ends the text.
				r.ReadByte();
				// The comment stops at a zero or at the end of the data, where PeekChar returns
				// -1.
				while(r.PeekChar() > 0)
					m_catsComment += r.ReadChar();
			}
			isDirty = false;
		}
		private void Encode()
		{
			MemoryStream m = new MemoryStream();
			BinaryWriter w = new BinaryWriter(m);
			// The layout mirrors Decode: the filename padded with zeros to 64 bytes, then text,
			// zero, comment, zero.
			if(m_catsFilename.Length > 0)
				w.Write(System.Text.Encoding.ASCII.GetBytes(m_catsFilename));
			// A 10-character filename gets 54 zero bytes. A name longer than 64 characters makes
			// the array size negative, and the allocation throws.
			byte[] spaces = new byte[64-m_catsFilename.Length];
			w.Write(spaces);
			if(m_catsText.Length > 0)
				w.Write(System.Text.Encoding.ASCII.GetBytes(m_catsText));
			// Each string ends with a single zero byte, which is what Decode's loops stop on.
			byte terminator = 0x00;
			w.Write(terminator);
			if(m_catsComment.Length > 0)
				w.Write(System.Text.Encoding.ASCII.GetBytes(m_catsComment));
			w.Write(terminator);
			// rawData is replaced with the new bytes, and newRawData is left unchanged.
			rawData = m.ToArray();
		}
		#endregion
	}
}
