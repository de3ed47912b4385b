/*
 * Reads and writes a binary resource made of a 64-byte ASCII name field, a three-value header and
 * a list of entries. The header's Identity chooses one entry kind for the whole list: at
 * 0xFFE00000 each entry is a pair of unsigned 32-bit values, otherwise a pair of length-prefixed
 * strings. Load decodes the base's bytes before OnLoaded, and Save encodes Entries back into
 * rawData unless raw data was set directly. Integers are little-endian, as BinaryReader and
 * BinaryWriter use them.
 */
using System;
using System.IO;
using System.Text;
using RalroNo.DBPF.IO;

namespace RalroNo.Types.SC4
{
	public class STXR : Unknown, ILoadable, ISavable, IRawData, IFileStats, ICloneable, IDisposable
	{
		/// <summary>
		/// Kept to at most 64 characters by the setter, matching the fixed field.
		/// </summary>
		private string m_sfilename;
		private STXRHeader m_header;
		private STXREntryCollection m_entries;
		
		public STXR() : base()
		{
			m_sfilename = "";
			m_header = new STXRHeader();
			m_entries = new STXREntryCollection ();
		}
		
		public STXRHeader Header
		{
			get
			{
				return m_header; 
			}
		}
		public STXREntryCollection Entries
		{
			get
			{
				return m_entries;
			}
		}
		public string Filename
		{
			get
			{
				return m_sfilename;
			}
			set
			{
				// A 70-character name keeps its first 64 characters; Encode later pads shorter
				// names with zero bytes.
				string name = value;
				if (name.Length > 64)
					name = name.Substring (0, 64);
				m_sfilename = name;

			}
		}
		
		
		#region		Exposed Base Functionality
		public override void Load (string filename)
		{
			suppressLoadEvent = true;
			base.Load(filename);
			Decode();
			suppressLoadEvent = false;
			OnLoaded();
		}
		
		public override void Load(byte[] data)
		{
			suppressLoadEvent = true;
			base.Load (data);
			Decode();
			suppressLoadEvent = false;
			OnLoaded();
		}
		
		public override void Load(Stream stream, uint size)
		{
			suppressLoadEvent = true;
			base.Load (stream, size);
			Decode();
			suppressLoadEvent = false;
			OnLoaded();
		}
		
		public override void Save(string filename)
		{
			if (!this.newRawData)
				this.Encode ();
			base.Save (filename);
		}
		
		public override byte[] Save()
		{
			if (!this.newRawData)
				this.Encode ();
			return base.Save ();
		}
		
		public override void Save(Stream stream)
		{
			if (!this.newRawData)
				this.Encode ();
			base.Save (stream);
		}
		
		public override byte[] RawData
		{
			get
			{
				return base.RawData;
			}
			set
			{
				base.RawData = value;
			}
		}

		public override bool IsNew
		{
			get
			{
				return base.IsNew;
			}
			set
			{
				base.IsNew = value;
			}
		}

		public override bool IsLoaded
		{
			get
			{
				return base.IsLoaded;
			}
		}
		
		public override bool IsCompressed
		{
			get
			{
				return base.IsCompressed;
			}
			set
			{
				base.IsCompressed = value; 
			}
		}
		
		public override bool IsDirty
		{
			get
			{
				return base.IsDirty;
			}
		}
		
		public override object Clone ()
		{
			return (STXR)base.Clone();
		}
		
		protected override void Dispose (bool disposing)
		{
			base.Dispose (disposing);
		}
		#endregion
		
		#region		Encode/Decode
		 
		protected virtual void Decode()
		{
			BinaryReader br = new BinaryReader(new MemoryStream (rawData));
			// The whole field is decoded, so zero padding becomes trailing '\0' characters in the
			// name, and bytes above 127 become '?'.
			byte[] fname = br.ReadBytes (64);
			m_sfilename = Encoding.ASCII.GetString (fname);
			m_header.Load(br);
			// A new collection on each decode, so a reload replaces earlier entries.
			m_entries = new STXREntryCollection ();
			// The header's Count decides how many entries are read; data shorter than that throws
			// EndOfStreamException.
			if(m_header.Identity == 0xFFE00000)
			{
				for (int i=0; i<m_header.Count; i++)
				{
					STXRDataEntry entry = new STXRDataEntry ();
					entry.Load (br);
					m_entries.Add (entry);
				}
			}
			else
			{
				for (int i=0; i<m_header.Count; i++)
				{
					STXRStringEntry entry = new STXRStringEntry ();
					entry.Load (br);
					m_entries.Add (entry);
				}
			}
		}
		
		protected virtual void Encode()
		{
			MemoryStream ms = new MemoryStream ();
			BinaryWriter bw = new BinaryWriter (ms);
			byte[] fname = new byte[64];
			// Characters outside ASCII become '?', one byte each, so the byte count equals the
			// character count.
			byte[] name = Encoding.ASCII.GetBytes (m_sfilename);
			// Name bytes past 64 are dropped, and the rest of the 64-byte field stays zero.
			Array.Copy (name, fname, Math.Min (name.Length, 64));
			bw.Write (fname);
			// Count is set from Entries, so the written count always matches the number of entries
			// written.
			m_header.Count = m_entries.Count;
			m_header.Save (bw);
			// Every entry must be of the kind Identity selects, or its cast throws
			// InvalidCastException.
			if(m_header.Identity == 0xFFE00000)
			{
				for (int i=0; i<m_entries.Count; i++)
				{
					STXRDataEntry entry = (STXRDataEntry) m_entries[i];
					
					entry.Save (bw);
				}
			}
			else
			{
				for (int i=0; i<m_entries.Count; i++)
				{
					STXRStringEntry entry = (STXRStringEntry) m_entries[i];
					
					entry.Save (bw);
				}
			}
			
			rawData =  ms.ToArray();
		}
		#endregion
	}

	#region		STXR Header
	public class STXRHeader
	{
		private uint m_typeid;
		private uint m_identity;
		/// <summary>
		/// Entry count; Encode sets it from Entries before saving.
		/// </summary>
		private int m_collectioncount;
		
		public STXRHeader ()
		{
			m_typeid = 0;
			m_identity = 0;
			m_collectioncount = 0;
		}
		
		public uint TypeID
		{
			get
			{
				return m_typeid;
			}
			set
			{
				m_typeid = value;
			}
		}
		public uint Identity
		{
			get
			{
				return m_identity;
			}
			set
			{
				m_identity = value;
			}
		}
		
		internal int Count
		{
			get
			{
				return m_collectioncount;
			}
			set
			{
				m_collectioncount = value;
			}
		}
		
		
		/// <summary>
		/// Three 32-bit values in order: type id, identity and count.
		/// </summary>
		internal void Load(BinaryReader br)
		{
			m_typeid = br.ReadUInt32();
			m_identity = br.ReadUInt32();
			m_collectioncount = br.ReadInt32();
		}
		internal void Save (BinaryWriter bw)
		{
			bw.Write (m_typeid);
			bw.Write (m_identity);
			bw.Write (m_collectioncount);
		}
		

	}
	#endregion
	
	#region		STXR STRING ENTRY
	public class STXRStringEntry
	{
		private string m_groupname;
		private string m_applied;
		
		public STXRStringEntry()
		{
			m_groupname = "";
			m_applied = "";
		}
		
		public string Groupname
		{
			get
			{
				return m_groupname;
			}
			set
			{
				m_groupname = value;
			}
		}
		public string Appliedname
		{
			get
			{
				return m_applied;
			}
			set
			{
				m_applied = value;
			}
		}
		
		/// <summary>
		/// ReadString reads a 7-bit encoded length prefix, then that many UTF-8 bytes; "abc" is
		/// stored as byte 3 followed by three bytes.
		/// </summary>
		internal void Load (BinaryReader br)
		{
			m_groupname = br.ReadString();
			m_applied = br.ReadString();
		}
		internal void Save (BinaryWriter bw)
		{
			bw.Write (m_groupname);
			bw.Write (m_applied);
		}
	}
	#endregion
	
	#region		STXR DATA ENTRY
	/// <summary>
	/// Eight bytes per entry: two unsigned 32-bit values, read and written as they are.
	/// </summary>
	public class STXRDataEntry
	{
		private uint m_unk1;
		private uint m_unk2;
		
		public STXRDataEntry()
		{
			m_unk1 = 0;
			m_unk2 = 0;
		}
		
		public uint Unk1
		{
			get
			{
				return m_unk1;
			}
			set
			{
				m_unk1 = value;
			}
		}
		
		public uint Unk2
		{
			get
			{
				return m_unk2;
			}
			set
			{
				m_unk2 = value;
			}
		}

		internal void Load (BinaryReader br)
		{
			m_unk1 = br.ReadUInt32();
			m_unk2 = br.ReadUInt32();
		}
		internal void Save (BinaryWriter bw)
		{
			bw.Write (m_unk1);
			bw.Write (m_unk2);
		}
	}
	#endregion
}
