/*
 * Reads and writes a resource with one of two layouts, chosen by its byte length. One is a 12-byte
 * form holding a version, a group id and two 16-bit values; the other is a version followed by a
 * counted list of CREGEntry routes. Decode picks the layout after the base class fills rawData and
 * records it in m_cregType, and Encode later writes whichever layout that field names. Route edits
 * mark the object dirty through event handlers, and Save skips Encode when raw bytes were assigned
 * directly.
 */
using System;
using System.IO;
using RalroNo.DBPF;
using RalroNo.DBPF.IO;

namespace RalroNo.Types.TS2
{
	public class CREG : Unknown, IFileStats, IDisposable, ICloneable
	{
		/// <summary>
		/// Holds 1 for the fixed 12-byte layout and 2 for the route list. A new object holds 0,
		/// which Encode treats the same as 2.
		/// </summary>
		private UInt32							m_cregType;
		private UInt32							m_cregVersion;
		private UInt32							m_cregGID;
		private UInt16							m_cregWUnk1;
		private UInt16							m_cregWUnk2;
		private CREGEntryCollection		m_cregEntries;


		public CREG()
		{
			m_cregType = 0;
			m_cregVersion = 0;
			m_cregGID = 0;
			m_cregWUnk1 = 0;
			m_cregWUnk2 = 0;

			m_cregEntries = new CREGEntryCollection();
			m_cregEntries.CountChanged +=new EventHandler(entries_CountChanged);
			m_cregEntries.ItemChanged  +=new EventHandler(entries_ItemChanged);
		}

		public uint Version
		{
			get
			{
				return m_cregVersion;
			}
			set
			{
				m_cregVersion = value;
				isDirty = true;
			}
		}

		public uint GroupID
		{
			get
			{
				return m_cregGID;
			}
			set
			{
				m_cregGID = value;
				isDirty = true;
			}
		}

		public ushort Unk1
		{
			get
			{
				return m_cregWUnk1;
			}
			set
			{
				m_cregWUnk1 = value;
				isDirty = true;
			}
		}

		public ushort Unk2
		{
			get
			{
				return m_cregWUnk2;
			}
			set
			{
				m_cregWUnk2 = value;
				isDirty = true;
			}
		}

		public CREGEntryCollection Routes
		{
			get
			{
				return m_cregEntries;
			}
		}

		private void entries_CountChanged(object sender, EventArgs e)
		{
			isDirty = true;
		}

		private void entries_ItemChanged(object sender, EventArgs e)
		{
			isDirty = true;
		}

		public new void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing) 
			{
				m_cregEntries.Clear();
				m_cregEntries = null;
			}
			base.Dispose (disposing);
		}

		public new object Clone()
		{
			CREG newObj = (CREG)base.Clone();
			newObj.m_cregType = m_cregType;
			newObj.m_cregVersion = m_cregVersion;
			newObj.m_cregGID = m_cregGID;
			newObj.m_cregWUnk1 = m_cregWUnk1;
			newObj.m_cregWUnk2 = m_cregWUnk2;
			newObj.m_cregEntries = (CREGEntryCollection)m_cregEntries.Clone();
			// The cloned collection is a new instance, so the copy's own handlers are attached
			// here to make route edits on the copy set the copy's isDirty.
			newObj.m_cregEntries.CountChanged +=new EventHandler(newObj.entries_CountChanged);
			newObj.m_cregEntries.ItemChanged  +=new EventHandler(newObj.entries_ItemChanged);
			return newObj;
		}

		public new bool IsDirty
		{
			get{return isDirty;}
			set{isDirty = value;}
		}

		public new bool IsLoaded
		{
			get{return isLoaded;}
		}

		public new bool IsNew
		{
			get{return isNew;}
			set{isNew = value;}
		}

		public new bool IsCompressed
		{
			get{return isCompressed;}
			set{isCompressed = value;}
		}

		public override byte [] RawData
		{
			get {return rawData;}
			set
			{
				rawData = value;
				newRawData = true;
				isDirty = true;
			}
		}

		public override void Load(string filename)
		{
			suppressLoadEvent = true;
			base.Load(filename);
			Decode();
			suppressLoadEvent = false;
			// Raised only after Decode has filled the fields, because suppressLoadEvent held it
			// back during base.Load.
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

		public override void Load(System.IO.Stream stream, uint size)
		{
			suppressLoadEvent = true;
			base.Load(stream,size);
			Decode();
			suppressLoadEvent = false;
			base.OnLoaded();
		}

		public override void Save(string filename)
		{
			if (!newRawData)
				Encode();
			base.Save (filename);
		}

		public override byte[] Save()
		{
			if (!newRawData)
				Encode();
			byte[] data = base.Save();
			base.OnSaved();
			return data;
		}

		public override void Save(System.IO.Stream stream)
		{
			if (!newRawData)
				Encode();
			base.Save (stream);
		}

		private void Decode()
		{
			if(rawData != null)
			{			
				BinaryReader br = new BinaryReader(new MemoryStream(rawData));
				//First four bytes specify file version
				m_cregVersion = br.ReadUInt32();
				// Example: a 4-byte version plus a 4-byte group id and two 2-byte values total
				// exactly 12. Any other length takes the list branch, including an empty route
				// list, which is 8 bytes.
				if(rawData.Length == 12)
				{	//If the file size is 12 then it is probably a road lot resource
					m_cregType = 1;
					m_cregGID = br.ReadUInt32();
					m_cregWUnk1 = br.ReadUInt16();
					m_cregWUnk2 = br.ReadUInt16();
				}
				else //otherwise it is a bus/train resource
				{
					m_cregType = 2;
					// The count read here drives the loop, and each CREGEntry.Load consumes its
					// own variable-length record from the same reader.
					int tmpNumEntries = br.ReadInt32();
					m_cregEntries.Clear();
					for(int i=0;i<tmpNumEntries;i++)
					{
						CREGEntry newEntry = new CREGEntry();
						newEntry.Load(br);
						m_cregEntries.Add(newEntry);
					}
				}
			}
			// Also runs when rawData is null, so the fields keep their previous values and the
			// object is reported clean.
			isDirty = false;
		}

		private void Encode()
		{
			MemoryStream ms = new MemoryStream();
			BinaryWriter bw = new BinaryWriter(ms);

			bw.Write(m_cregVersion);
			// Routes are written for any type other than 1, so routes edited on an object with the
			// fixed layout are not saved.
			if(m_cregType == 1)
			{
				bw.Write(m_cregGID);
				bw.Write(m_cregWUnk1);
				bw.Write(m_cregWUnk2);
			}
			else
			{
				int numEntries = m_cregEntries.Count;
				bw.Write(numEntries);
				for(int i=0; i<numEntries; i++)
					m_cregEntries[i].Save(bw);
			}
			rawData = ms.ToArray();
		}
	}
}
