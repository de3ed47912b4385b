/*
 * Reads and writes an object-function table laid out as a 64-byte name, a header and a run of
 * entries. Each Load overload lets the base class fill rawData, then Decode parses it into fields
 * while the load event is suppressed, and only then raises the loaded notification. Each Save
 * overload first rebuilds rawData with Encode unless newRawData is set, then hands off to the base
 * save. Changes reported by the entry collection mark the object dirty.
 */
using System;
using System.IO;
using System.Text;

using RalroNo.DBPF;
using RalroNo.DBPF.IO;

namespace RalroNo.Types.TS2
{
	/// <summary>
	/// Object Functions (OBJF): the table of guard and action tree IDs of an object.
	/// </summary>
	public class OBJF : Unknown, IDisposable, IFileTypeFilename
	{
		//64 char			File name
		//OBJF_Header		Header data
		//OBJF_Entry[n]		entries

		string m_objfFilename;
		OBJFHeader m_objfHeader;
		OBJFEntryCollection m_objfEntries;

		public OBJF() : base()
		{
			m_objfFilename = "";
			m_objfHeader = new OBJFHeader();
			m_objfEntries = new OBJFEntryCollection();
			// Each ItemChanged raised by the entry collection marks the whole object dirty.
			m_objfEntries.ItemChanged += new EventHandler(entries_ItemChanged);
		}

		public OBJFEntryCollection Entries { get { return m_objfEntries; } }
		void entries_ItemChanged(object sender, EventArgs e)
		{ isDirty = true; }

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				m_objfEntries.Clear();
				m_objfEntries = null;
			}
			base.Dispose(disposing);
		}

		public string Filename
		{
			get { return m_objfFilename; }
			set
			{
				m_objfFilename = value;
				isDirty = true;
			}
		}
		public override void Load(string filename)
		{
			// The loaded notification is held back until Decode has turned rawData into fields.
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
		public override void Save(string filename)
		{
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

		void Decode()
		{
			// a 64 byte name and the 16 byte header come first
			if (rawData != null && rawData.Length >= (64 + 16))
			{
				BinaryReader br = new BinaryReader(new MemoryStream(rawData));
				// The name keeps its trailing zero characters, so it stays 64 characters and
				// re-encodes to 64 bytes with no padding.
				m_objfFilename = Encoding.ASCII.GetString(br.ReadBytes(64));
				m_objfHeader.Load(br);
				// The header's entry count sets how many entries are read, and each entry takes
				// its own bytes from the same reader in order.
				int cnt = m_objfHeader.NumEntries;
				for (int i = 0; i < cnt; i++)
				{
					OBJFEntry e = new OBJFEntry();
					e.Load(br);
					m_objfEntries.Add(e);
				}
			}
			// The object is marked clean even when the data was too short to decode and the fields
			// kept their earlier values.
			isDirty = false;
		}
		void Encode()
		{
			MemoryStream ms = new MemoryStream();
			BinaryWriter bw = new BinaryWriter(ms);
			if (m_objfFilename.Length != 0)
				bw.Write(Encoding.ASCII.GetBytes(m_objfFilename));
			// Pads the name field to exactly 64 bytes, e.g. "abc" gives 3 name bytes plus 61
			// zeros.
			bw.Write(new byte[64 - m_objfFilename.Length]);
			m_objfHeader.Save(bw);
			m_objfEntries.TrimToSize();
			for (int i = 0; i < m_objfEntries.Count; i++)
				m_objfEntries[i].Save(bw);
			rawData = ms.ToArray();
		}
	}
}
