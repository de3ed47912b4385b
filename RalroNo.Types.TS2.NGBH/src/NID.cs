/*
 * Turns a record's raw bytes, held by the base class Unknown, into typed fields and back. Each
 * Load overload lets the base read the bytes, then Decode parses them. Each Save overload first
 * runs Encode to rebuild the bytes from the fields, unless bytes were set through RawData. The
 * leading version number decides what follows: the type and second string are present from version
 * 5, and the two trailing integers from version 7.
 */
#region Using Directives

using System;
using System.Text;
using System.IO;
using RalroNo.DBPF;
using RalroNo.DBPF.IO;

#endregion

namespace RalroNo.Types.TS2
{
	public class NID : Unknown, IFileStats, IRawData
	{
		private int m_nidVersion;
		/// <summary>
		/// Length prefix for m_nidPrefixH; Encode overwrites it with the string's length before
		/// writing, so it never has to be kept in step by hand.
		/// </summary>
		private int m_nidStrLenH;
		private string m_nidPrefixH;
		private int m_nidID;
		private int m_nidType;
		/// <summary>
		/// Same role for m_nidPrefixC, and it is read and written only from version 5.
		/// </summary>
		private int m_nidStrLenC;
		private string m_nidPrefixC;

		/// <summary>
		/// This field and m_Unk are in the bytes only from version 7; for older versions they keep
		/// whatever value they already held.
		/// </summary>
		private int m_isDowntown;
		private int m_Unk;

		public NID()
		{
			m_nidVersion = 0;
			m_nidStrLenH = 0;
			m_nidPrefixH = "";
			m_nidID = 0;
			m_nidType = 0;
			m_nidStrLenC = 0;
			m_nidPrefixC = "";
			m_isDowntown = 0;
			m_Unk = 0;
		}

		#region Attributes
		public int Version
		{
			get { return m_nidVersion; }
			set { m_nidVersion = value; isDirty = true; }
		}

		public string BaseHood
		{
			get { return m_nidPrefixH; }
			set { m_nidPrefixH = value; isDirty = true; }
		}

		public int ID
		{
			get { return m_nidID; }
			set { m_nidID = value; isDirty = true; }
		}

		public int Type
		{
			get { return m_nidType; }
			set { m_nidType = value; isDirty = true; }
		}

		public string SubHood
		{
			get { return m_nidPrefixC; }
			set { m_nidPrefixC = value; isDirty = true; }
		}

		public int IsDowntown
		{
			get { return m_isDowntown; }
			set { m_isDowntown = value; isDirty = true; }
		}

		public int Unk
		{
			get { return m_Unk; }
			set { m_Unk = value; isDirty = true; }
		}
		#endregion

		#region IDisposable Members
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

		#region ICloneable Members
		public new object Clone()
		{
			NID clone = (NID)base.Clone();

			clone.m_nidVersion = this.m_nidVersion;
			clone.m_nidStrLenH = this.m_nidStrLenH;
			clone.m_nidPrefixH = this.m_nidPrefixH;
			clone.m_nidID = this.m_nidID;
			clone.m_nidType = this.m_nidType;
			clone.m_nidStrLenC = this.m_nidStrLenC;
			clone.m_nidPrefixC = this.m_nidPrefixC;

			return clone;
		}
		#endregion

		#region IFileStats Members
		public bool IsDirty
		{
			get { return isDirty; }
			set { this.isDirty = value; }
		}

		public bool IsLoaded
		{
			get { return isLoaded; }
		}

		public bool IsNew
		{
			get { return isNew; }
			set { this.isNew = value; }
		}

		public bool IsCompressed
		{
			get { return isCompressed; }
			set { this.isCompressed = value; }
		}
		#endregion

		#region IRawData Members
		public override byte[] RawData
		{
			get { return this.rawData; }
			// Setting bytes directly raises newRawData, which makes each Save overload here skip
			// Encode while it stays set, so field values are not written over these bytes.
			set { this.rawData = value; this.newRawData = true; this.isDirty = true; }
		}
		#endregion

		#region ILoadable Members
		public override void Load(string filename)
		{
			// suppressLoadEvent stays true while the base reads the bytes and Decode fills the
			// fields, and it is cleared before OnLoaded is called explicitly, so that call comes
			// after the fields hold decoded values.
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
			// Encode runs first so the raw bytes the base class saves reflect the current field
			// values. Bytes set by hand through RawData are written as they are.
			if (!newRawData)
				Encode();
			base.Save(filename);
		}

		public override byte[] Save()
		{
			// Unlike the file and stream overloads, this one calls OnSaved after the base returns
			// the bytes.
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
            // Shorter data is not parsed and every field keeps its prior value. Example: version 7
            // with BaseHood "ABCD" and an empty SubHood takes 4+4+4+4+4+4+0+4+4 = 32 bytes.
            if (rawData != null && rawData.Length >= 16)   // 0x0010 -> 4 data values  
            {
                var mReader = new BinaryReader(new MemoryStream(rawData));

                m_nidVersion	= mReader.ReadInt32();
                m_nidStrLenH	= mReader.ReadInt32();
                m_nidPrefixH = "";
                // The prefix counts characters; for ASCII text each ReadChar consumes one byte,
                // which matches what Encode writes.
                for (int a = 0; a < m_nidStrLenH; a++)
                    m_nidPrefixH += mReader.ReadChar();
                m_nidID = mReader.ReadInt32();
                if (m_nidVersion >= 5)
                {
                    m_nidType       = mReader.ReadInt32();
                    m_nidStrLenC	= mReader.ReadInt32();
                    m_nidPrefixC = "";
                    for (int a = 0; a < m_nidStrLenC; a++)
                        m_nidPrefixC += mReader.ReadChar();
                }
                if (m_nidVersion >= 7)
                {
                    m_isDowntown   = mReader.ReadInt32();
                    m_Unk          = mReader.ReadInt32();
                }
            }
			// Cleared even when nothing was parsed, so a just-loaded object reports no unsaved
			// changes.
			isDirty = false;
		}

		private void Encode()
		{
			var mStream = new MemoryStream();
            var mWriter = new BinaryWriter(mStream);
            mWriter.Write(m_nidVersion);
            // Recomputed from the string so the written length always matches the current prefix.
            m_nidStrLenH = m_nidPrefixH.Length;
            mWriter.Write(m_nidStrLenH);
            if ((m_nidPrefixH.Length == 0) || (m_nidPrefixH == null)) {
                // Do nothing!
            } else {
                mWriter.Write(Encoding.ASCII.GetBytes(m_nidPrefixH));
            }
            mWriter.Write(m_nidID);
            // These version gates mirror Decode, so bytes written at a given version read back
            // into the same fields.
            if (m_nidVersion >= 5)
            {
                mWriter.Write(m_nidType);
                m_nidStrLenC = m_nidPrefixC.Length;
                mWriter.Write(m_nidStrLenC);
                if ((m_nidPrefixC.Length == 0) || (m_nidPrefixC == null))
                {
                    // Do nothing!
                }
                else
                {
                    mWriter.Write(Encoding.ASCII.GetBytes(m_nidPrefixC));
                }
            }
            if (m_nidVersion >= 7)
            {
                mWriter.Write(m_isDowntown);
                mWriter.Write(m_Unk);
            }
            rawData = mStream.ToArray();
		}
	}
}
