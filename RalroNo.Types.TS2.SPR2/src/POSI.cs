/*
 * Holds a record made of a 64-byte filename field, a POSIHeader, two lists of POSIEntry objects
 * called nodes and gotos, two bytes that are read and discarded, and a POSIComment. Load has the
 * base read the bytes, and Decode parses them in that order, each part reading from the same
 * BinaryReader, with the header's NumNodes and NumGotos giving the list lengths. Save runs Encode,
 * which sets those counts from the lists before writing, unless RawData was assigned directly. The
 * constructor attaches no handlers to the two lists, so editing Nodes or Gotos does not set the
 * dirty flag.
 */
using System;
using System.IO;

namespace RalroNo.Types.TS2
{
	public class POSI : RalroNo.DBPF.IO.Unknown, IDisposable, ICloneable, RalroNo.DBPF.IO.IFileTypeFilename, RalroNo.DBPF.IO.IFileStats, RalroNo.DBPF.IO.IRawData, RalroNo.DBPF.IO.ILoadable, RalroNo.DBPF.IO.ISavable
	{
		private string m_posiFilename;
		private POSIHeader m_posiHeader;
		/// <summary>
		/// Nodes and gotos use the same entry type; which list an entry goes into depends only on
		/// its position in the data.
		/// </summary>
		private POSIEntryCollection m_posiNodes;
		private POSIEntryCollection m_posiGotos;
		private POSIComment m_posiComment;

		public POSI() : base()
		{
			m_posiFilename = "";
			m_posiHeader = new POSIHeader();
			m_posiNodes = new POSIEntryCollection();
			m_posiGotos = new POSIEntryCollection();
			m_posiComment = new POSIComment();
		}

		public POSIHeader Header
		{
			get { return m_posiHeader; }
			// A replaced header's NumNodes, NumGotos and NumEntries are overwritten from the lists
			// by Encode before it is written.
			set { m_posiHeader = value; isDirty = true; }
		}

		public POSIEntryCollection Nodes
		{
			get { return m_posiNodes; }
		}

		public POSIEntryCollection Gotos
		{
			get { return m_posiGotos; }
		}

		public POSIComment Comment
		{
			get { return m_posiComment; }
			set { m_posiComment = value; isDirty = true; }
		}

		private void entries_CountChanged(object sender, EventArgs e)
		{
			isDirty = true;
		}

		private void entries_ItemChanged(object sender, EventArgs e) { isDirty = true; }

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
				m_posiNodes.Clear();
				// After Dispose, Nodes and Gotos are null, and any member that touches them throws
				// NullReferenceException.
				m_posiNodes = null;
				m_posiGotos.Clear();
				m_posiGotos = null;
			}
			base.Dispose(disposing);
		}
		#endregion

		#region ICloneable Members

		new public object Clone()
		{
			// Both lists are copied shallowly, so they share their POSIEntry objects; the header
			// and comment are assigned, not rebuilt.
			POSI clone = (POSI)base.Clone();
			clone.m_posiFilename = m_posiFilename;
			clone.m_posiHeader = m_posiHeader;
			clone.m_posiNodes = (POSIEntryCollection)m_posiNodes.Clone();
			clone.m_posiGotos = (POSIEntryCollection)m_posiGotos.Clone();
			clone.m_posiComment = m_posiComment;
			return clone;
		}

		#endregion
		#region IFileTypeFilename Members
		new public string Filename
		{
			get	{ return m_posiFilename; }
			set { m_posiFilename = value; isDirty = true; }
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
			get { return isNew; }
			set { isNew = value; }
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
			set { rawData = value; newRawData = true; isDirty = true;}
		}
		#endregion
		#region ILoadable Members
		override public void Load(string filename)
		{
			// Unlike the other types here, this clears suppressLoadEvent before Decode runs, so
			// the flag is false while the fields are parsed; OnLoaded follows Decode.
			suppressLoadEvent = true;
			base.Load(filename);
			suppressLoadEvent = false;
			Decode();
			base.OnLoaded();
		}

		override public void Load(byte[] data)
		{
			suppressLoadEvent = true;
			base.Load(data);
			suppressLoadEvent = false;
			Decode();
			base.OnLoaded();
		}

		override public void Load(Stream stream, uint size)
		{
			suppressLoadEvent = true;
			base.Load(stream, size);
			suppressLoadEvent = false;
			Decode();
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

		override public byte[] Save()
		{
			if (!newRawData)
				Encode();
			byte[] data = base.Save();
			// Only this overload calls OnSaved after saving.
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
			// Needs at least 77 bytes: the 64-byte filename plus 13 more. Shorter or null data
			// leaves the fields unchanged but still clears the dirty flag.
			if(rawData != null && rawData.Length >= (64 + 13) )
							{
								BinaryReader r = new BinaryReader(new MemoryStream(rawData));
								byte[] filenameData = r.ReadBytes(64);
								m_posiFilename = System.Text.Encoding.ASCII.GetString(filenameData);
								m_posiHeader.Load(r);
								// Entries are read in file order: all NumNodes node entries, then
								// all NumGotos goto entries. For example, counts of 2 and 1 read
								// three entries, and the third goes to Gotos.
								int numNodes = m_posiHeader.NumNodes;
								for (int i = 0; i < numNodes; i++)
								{
									POSIEntry entry = new POSIEntry();
									entry.Load(r);
									m_posiNodes.Add(entry);
								}
								numNodes = m_posiHeader.NumGotos;
								for (int i = 0; i < numNodes; i++)
								{
									POSIEntry entry = new POSIEntry();
									entry.Load(r);
									m_posiGotos.Add(entry);
								}
								// The two bytes between the entries and the comment are read into
								// np and not used; Encode writes a fixed value in their place.
								ushort np = r.ReadUInt16();
								m_posiComment.Load(r);
							}
							isDirty = false;
						}
						/// <summary>
						/// Unlike DGRP and PALT, this Encode checks no version or class field
						/// before writing.
						/// </summary>
						private void Encode()
						{
							MemoryStream m = new MemoryStream();
							BinaryWriter w = new BinaryWriter(m);
							if(m_posiFilename.Length > 0)
								w.Write(System.Text.Encoding.ASCII.GetBytes(m_posiFilename));
							// Zeros fill the filename field to 64 bytes. A name longer than 64
							// characters makes the size negative, and the allocation throws.
							byte[] spaces = new byte[64-m_posiFilename.Length];
							w.Write(spaces);
							m_posiNodes.TrimToSize();
							m_posiHeader.NumNodes = m_posiNodes.Count;
							m_posiGotos.TrimToSize();
							m_posiHeader.NumGotos = m_posiGotos.Count;
							// NumEntries is the sum of the two counts; for example, 4 nodes and 2
							// gotos give NumEntries 6, written with the header.
							m_posiHeader.NumEntries = m_posiHeader.NumNodes + m_posiHeader.NumGotos;
							m_posiHeader.Save(w);
							// Nodes are written before gotos, the order in which Decode reads them
							// back.
							for(int i = 0; i < m_posiNodes.Count; i++)
								m_posiNodes[i].Save(w);
							for(int i = 0; i < m_posiGotos.Count; i++)
								m_posiGotos[i].Save(w);
							// Written where Decode reads and drops two bytes, so the comment
							// starts at the offset Decode expects.
							ushort padding = 0xA4A3;
							w.Write(padding);
							m_posiComment.Save(w);
							rawData = m.ToArray();
						}
						#endregion
	}

}
