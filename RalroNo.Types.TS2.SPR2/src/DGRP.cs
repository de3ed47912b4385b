/*
 * Holds a record made of a 64-byte filename field, a 16-bit version and a counted list of
 * DGRPImage objects, and converts between those fields and the raw bytes held by the base class.
 * Load has the base read the bytes, and Decode rebuilds the list, each DGRPImage reading its own
 * part from the shared BinaryReader. Save calls Encode, which writes the header and has each image
 * write itself, unless RawData was assigned directly. The image list reports count changes through
 * an event, so the stored count and the dirty flag follow edits made through Images.
 */
using System;
using System.IO;

namespace RalroNo.Types.TS2
{
	public class DGRP : RalroNo.DBPF.IO.Unknown, IDisposable, ICloneable, RalroNo.DBPF.IO.IFileTypeFilename, RalroNo.DBPF.IO.IFileStats, RalroNo.DBPF.IO.IRawData, RalroNo.DBPF.IO.ILoadable, RalroNo.DBPF.IO.ISavable
	{
		private string m_dgrpFilename;
		private ushort m_dgrpVersion;
		/// <summary>
		/// Holds the image count as read from the data; the CountChanged handler and Encode both
		/// reset it to Images.Count.
		/// </summary>
		private int m_dgrpImageCount;
		private DGRPImageCollection m_dgrpImages;

		public DGRP() : base()
		{
			m_dgrpFilename = "";
			m_dgrpVersion = 0;
			m_dgrpImageCount = 0;
			m_dgrpImages = new DGRPImageCollection();
			// Count changes keep m_dgrpImageCount in step with the list; Encode takes it from
			// Images.Count before writing it.
			m_dgrpImages.CountChanged += new EventHandler(images_CountChanged);
			m_dgrpImages.ItemChanged += new EventHandler(images_ItemChanged);
		}

		public ushort Version
		{
			get { return m_dgrpVersion; }
			set { m_dgrpVersion = value; isDirty = true; }
		}

		/// <summary>
		/// Images has no setter, so callers edit the list in place. Only Add, Insert and Remove
		/// raise CountChanged; Clear, RemoveAt and assignment through the indexer do not, so those
		/// edits leave the dirty flag as it was.
		/// </summary>
		public DGRPImageCollection Images
		{
			get { return m_dgrpImages; }
		}

		private void images_CountChanged(object sender, EventArgs e)
		{
			m_dgrpImageCount = m_dgrpImages.Count;
			isDirty = true;
		}

		private void images_ItemChanged(object sender, EventArgs e) { isDirty = true; }
		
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
				// Images becomes null, so after Dispose any member that touches the list throws
				// NullReferenceException.
				m_dgrpImages.Clear();
				m_dgrpImages = null;
			}
			base.Dispose(disposing);
		}
		#endregion

		#region ICloneable Members

		new public object Clone()
		{
			// The cloned list holds the same DGRPImage objects as the original, not copies, so
			// editing an image through one DGRP changes it in the other. Handlers are attached to
			// the clone's own list so that its count changes update the clone, not this object.
			DGRP clone = (DGRP)base.Clone();
			clone.m_dgrpFilename = m_dgrpFilename;
			clone.m_dgrpVersion = m_dgrpVersion;
			clone.m_dgrpImageCount = m_dgrpImageCount;
			clone.m_dgrpImages = (DGRPImageCollection)m_dgrpImages.Clone();
			clone.m_dgrpImages.CountChanged += new EventHandler(clone.images_CountChanged);
			clone.m_dgrpImages.ItemChanged += new EventHandler(clone.images_ItemChanged);
			return clone;
		}

		#endregion
		#region IFileTypeFilename Members
		new public string Filename
		{
			get	{ return m_dgrpFilename; }
			set { m_dgrpFilename = value; isDirty = true; }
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
			// The load event stays suppressed until Decode has rebuilt Images; OnLoaded then fires
			// once.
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
			// Encode runs before base.Save, unless raw data was set by hand, so the saved bytes are
			// rebuilt from the fields; if Encode throws, nothing is saved.
			if (!newRawData)
				Encode();
			base.Save(filename);
		}

		override public byte[] Save()
		{
			if (!newRawData)
				Encode();
			// Only this overload calls OnSaved after saving.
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
			// Decode needs at least 80 bytes. Shorter or null data leaves the fields as they were
			// but still marks the object clean.
			if(rawData != null && rawData.Length >= (64 + 2 + 2 + 4 + 8))
			{
				BinaryReader r = new BinaryReader(new MemoryStream(rawData));
				byte[] filenameData = r.ReadBytes(64);
				// The full 64 bytes are kept as the filename, trailing zeros included.
				m_dgrpFilename = System.Text.Encoding.ASCII.GetString(filenameData);
				m_dgrpVersion = r.ReadUInt16();
				// Clearing first makes a second load replace the images instead of appending to
				// them; Clear itself raises no CountChanged.
				m_dgrpImages.Clear();
				// The local copy fixes the loop bound. Each Add below raises CountChanged, which
				// overwrites m_dgrpImageCount with the growing list size (1, 2, 3, ...) until it
				// again equals the value read.
				int numSprites = m_dgrpImageCount = r.ReadInt32();
				for (int i = 0; i < numSprites; i++)
				{
					// Each image gets this DGRP as its owner and reads its own bytes, so the
					// reader's position after one image is where the next one begins.
					DGRPImage image = new DGRPImage(this);
					image.Load(r);
					m_dgrpImages.Add(image);
				}
			}
			// The Adds above set isDirty through the handler; clearing it here makes a fresh load
			// count as unchanged.
			isDirty = false;
		}
		private void Encode()
		{
			// Encode accepts only version 0x4E24 and otherwise throws a NullReferenceException
			// with a message. A new DGRP starts at version 0, so Version must be set before it can
			// be saved.
			if (m_dgrpVersion != 0x4E24)
				throw new NullReferenceException("Unknown version type detected.");
			MemoryStream m = new MemoryStream();
			BinaryWriter w = new BinaryWriter(m);
			if(m_dgrpFilename.Length > 0)
				w.Write(System.Text.Encoding.ASCII.GetBytes(m_dgrpFilename));
			// Zeros fill the filename field to 64 bytes. A name over 64 characters makes the size
			// negative, and the allocation throws.
			byte[] spaces = new byte[64-m_dgrpFilename.Length];
			w.Write(spaces);
			w.Write(m_dgrpVersion);
			// The count is taken from the list just before it is written, so it matches the number
			// of images saved.
			m_dgrpImageCount = m_dgrpImages.Count;
			w.Write(m_dgrpImageCount);
			// Shrinking the capacity does not change the items or their order.
			m_dgrpImages.TrimToSize();
			for(int i = 0; i < m_dgrpImages.Count; i++)
				m_dgrpImages[i].Save(w);
			rawData = m.ToArray();
		}
#endregion
	}
}
