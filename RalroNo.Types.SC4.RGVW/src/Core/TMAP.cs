using System;
using System.IO;
using RalroNo.DBPF;
using RalroNo.DBPF.IO;

namespace RalroNo.Types.SC4.Core
{
	/// <summary>
	/// SimCity4 City TileMap FileArchive.
	/// </summary>
	public class TMAP : Unknown, ILoadable, ISavable, IRawData, IFileStats, ICloneable, IDisposable
	{
		public TMAP()
		{
		}

		/// <summary>
		/// Implementation of an ILoadable event.
		/// </summary>
		/// <param name="filename">A <see langword="string" /> holding a filename.</param>
		public override void Load(string filename)
		{
			// The load event is held back during the base load and raised once after Decode runs.
			this.suppressLoadEvent = true;
			base.Load(filename);
			this.Decode();
			this.suppressLoadEvent = false;
			base.OnLoaded();
		}

		/// <summary>
		/// Implementation of an ILoadable event.
		/// </summary>
		/// <param name="data">A <see langword="byte[]" /> holding raw, uncompressed data.</param>
		public override void Load(byte[] data)
		{
			this.suppressLoadEvent = true;
			base.Load(data);
			this.Decode();
			this.suppressLoadEvent = false;
			base.OnLoaded();
		}

		/// <summary>
		/// Implementation of an ILoadable event.
		/// </summary>
		/// <param name="stream">A <see cref="Stream"/> object holding raw, uncompressed data.</param>
		public override void Load(Stream stream, uint size)
		{
			this.suppressLoadEvent = true;
			base.Load(stream, size);
			this.Decode();
			this.suppressLoadEvent = false;
			base.OnLoaded();
		}

		/// <summary>
		/// Implementation of an ISavable event.
		/// </summary>
		/// <param name="filename">The <see cref="String"/> holding the path and filename where to save.</param>
		public override void Save(string filename)
		{
			// Encode runs before the base save, so the bytes written are whatever Encode leaves in
			// rawData; bytes set by hand through RawData are written as they are.
			if (!this.newRawData)
				this.Encode();
			base.Save (filename);
		}

		/// <summary>
		/// Implementation of an ISavable event.
		/// </summary>
		/// <returns>The <see cref="byte[]"/> with the uncompressed data.</returns>
		public override byte[] Save()
		{
			if (!this.newRawData)
				this.Encode();
			return base.Save ();
		}

		/// <summary>
		/// Implementation of an ISavable event.
		/// </summary>
		/// <param name="stream">The <see cref="Stream"/> where to save to.</param>
		public override void Save(Stream stream)
		{
			if (!this.newRawData)
				this.Encode();
			base.Save (stream);
		}

		/// <summary>
		/// This member hides the base RawData instead of overriding it, so callers holding a
		/// base-typed reference reach the base member directly.
		/// </summary>
		public new byte[] RawData
		{
			get { return base.RawData; }
			set { base.RawData = value; }
		}
		
		public override bool IsNew
		{
			get { return base.IsNew; }
			set { base.IsNew = value; }
		}
		
		public override bool IsLoaded
		{
			get { return base.IsLoaded; }
		}

		public override bool IsCompressed
		{
			get { return base.IsCompressed; }
			set { base.IsCompressed = value; }
		}

		/// <summary>
		/// Only a getter is exposed here, so the dirty flag cannot be set through a TMAP reference.
		/// </summary>
		public override bool IsDirty
		{
			get { return base.IsDirty; }
		}
		
		
		public new object Clone()
		{
			// Copying is left entirely to the base Clone, because this class adds no fields of its
			// own.
			return (TMAP)base.Clone ();
		}

		
		protected override void Dispose(bool disposing)
		{
			base.Dispose (disposing);
		}

		
		protected virtual void Decode()
		{
			BinaryReader br = new BinaryReader(new MemoryStream(this.rawData));
		}
		
		
		protected virtual void Encode()
		{
			MemoryStream ms = new MemoryStream();
			BinaryWriter bw = new BinaryWriter(ms);

			this.rawData = ms.ToArray();
		}


		
	}
}
