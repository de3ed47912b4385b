using System;
using System.IO;

using RalroNo.DBPF;
using RalroNo.DBPF.IO;

namespace RalroNo.Types.SC4
{
	/// <summary>
	/// Localized text block: a size word, a 16-byte id, a text-type byte, UTF-16 characters, and a
	/// trailing zero byte.
	/// </summary>
	public class DELOC : Unknown, ILoadable, ICloneable, IDisposable
	{
		private char[] m_unicode;

		public DELOC() : base()
		{
		}

		#region Load/Save Specific Routines

		/// <summary>
		/// Used to load the data from a file to the object
		/// </summary>
		/// <param name="filename">The filename from which to load the rawdata</param>
		public override void Load(string filename)
		{
			this.suppressLoadEvent	= true;
			base.Load (filename);
			this.Decode();
			base.OnLoaded();
		}

		/// <summary>
		/// Used to load the data from a byte array
		/// </summary>
		/// <param name="data">A byte array containing the rawdata</param>
		public override void Load(byte[] data)
		{
			this.suppressLoadEvent	= true;
			base.Load (data);
			this.Decode();
			base.OnLoaded();
		}

		/// <summary>
		/// Used to load the object from file
		/// </summary>
		/// <param name="stream">The stream of data to be used to load rawdata</param>
		/// <param name="size">The size of the data to read from the stream</param>
		public override void Load(Stream stream, uint size)
		{
			this.suppressLoadEvent	= true;
			base.Load (stream, size);
			this.Decode();
			base.OnLoaded();
		}

		/// <summary>
		/// Used to save the rawdata to a file
		/// </summary>
		/// <param name="filename">The filename of the file to save the data to</param>
		public override void Save(string filename)
		{
			this.Encode();
			base.Save (filename);
		}

		/// <summary>
		/// Used to save the rawdata to a byte array.
		/// </summary>
		/// <returns>A byte array containing the byte data.</returns>
		public override byte[] Save()
		{
			this.Encode();
			return base.Save();
		}

		/// <summary>
		/// Used to save the data to a stream
		/// </summary>
		/// <param name="stream">The stream into which to save the data</param>
		public override void Save(Stream stream)
		{
			this.Encode();
			base.Save (stream);
		}

		#endregion

		#region Handler Specific Properties

		public override byte[] RawData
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

		public override bool IsDirty
		{
			get { return base.IsDirty; }
		}

		#endregion

		#region ICloneable Members

		public object Clone()
		{
			return null;
		}

		#endregion

		#region IDisposable Members

		public void Dispose()
		{
		}

		#endregion

		protected virtual void Decode()
		{
			BinaryReader	br		= new BinaryReader( new MemoryStream(this.rawData), System.Text.Encoding.Unicode );

			uint	blockSize		= br.ReadUInt32();

			// The 18 fixed bytes (16 id, 1 type, 1 trailing zero) are counted in the size, and the
			// check rejects text longer than the data. For example, a size of 28 gives (28 − 18) /
			// 2 = 5 characters.
			if( blockSize < 18 || (blockSize - 18) / 2 > br.BaseStream.Length - br.BaseStream.Position )
				throw new DBPFException("Invalid block size.");

			// The id and the type byte are read only to move the position past them.
			byte[]	guid			= br.ReadBytes(16);
			byte	textType		= br.ReadByte();

			this.m_unicode			= br.ReadChars( (int)((blockSize - 18) / 2) );

			byte	zero			= br.ReadByte();
		}

		protected virtual void Encode()
		{

		}
	}
}
