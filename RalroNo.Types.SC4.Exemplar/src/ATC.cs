using System;
using System.IO;

using RalroNo.DBPF;
using RalroNo.DBPF.IO;

namespace RalroNo.Types.SC4
{
	/// <summary>
	/// One animation record in a fixed 48-byte layout: magic, three ids of this record, type and
	/// group of the target records, one instance per zoom level (five slots), then a frame count.
	/// </summary>
	public class ATC : Unknown, ILoadable, ICloneable, IDisposable
	{
		private uint	m_atcType,
						m_atcGroup,
						m_atcInstance,
						m_avpType,
						m_avpGroup;
		private uint[]	m_avpInstances;
		private uint	m_frameCount;

		public	ATC()
		{
			this.m_atcType			= 0;
			this.m_atcGroup			= 0;
			this.m_atcInstance		= 0;
			this.m_avpType			= 0;
			this.m_avpGroup			= 0;
			// Always five slots, one per zoom level; Decode and Encode index all five without
			// checking the length.
			this.m_avpInstances		= new uint[5];
			this.m_frameCount		= 0;
		}

		public uint AVPType
		{
			get { return this.m_avpType; }
			set { this.m_avpType = value; }
		}

		public uint AVPGroup
		{
			get { return this.m_avpGroup; }
			set { this.m_avpGroup = value; }
		}

		/// <summary>
		/// A replacement array needs at least five elements, or Encode will throw.
		/// </summary>
		public uint[] AVPInstances
		{
			get { return this.m_avpInstances; }
			set { this.m_avpInstances = value; }
		}

		public uint FrameCount
		{
			get { return this.m_frameCount; }
			set { this.m_frameCount = value; }
		}

		/// <summary>
		/// The zoom is zero-based: 0 is the first zoom level and 4 the fifth.
		/// </summary>
		public void SetInstance( uint inst, int zoom )
		{
			if( zoom < 0 || zoom >= 5 )
				throw new IndexOutOfRangeException("The zoom must be between 0 and 4 (zooms 1-5).");

			this.m_avpInstances[zoom]	= inst;
		}

		#region ILoadable Members

		/// <summary>
		/// Used to load the object from disk.
		/// </summary>
		/// <param name="filename">The name of the file from which to load the raw data.</param>
		public override void Load(string filename)
		{
			// Loaded is suppressed while the base reads the bytes, so OnLoaded fires once, after
			// Decode has filled the fields.
			this.suppressLoadEvent	= true;
			base.Load (filename);
			this.Decode();
			this.suppressLoadEvent	= false;
			base.OnLoaded();
		}

		/// <summary>
		/// Used to load the data from a byte array
		/// </summary>
		/// <param name="data">An array containing the data to be loaded into the object.</param>
		public override void Load(byte[] data)
		{
			this.suppressLoadEvent	= true;
			base.Load (data);
			this.Decode();
			this.suppressLoadEvent	= false;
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
			this.suppressLoadEvent	= false;
			base.OnLoaded();
		}

		/// <summary>
		/// Used to save the raw data to a file
		/// </summary>
		/// <param name="filename">The filename of the file to save the raw data into.</param>
		public override void Save(string filename)
		{
			// Encode runs first so the base writes bytes that match the current fields, unless the
			// bytes were set by hand through RawData; those are written as they are.
			if (!this.newRawData)
				this.Encode();
			base.Save (filename);
		}

		/// <summary>
		/// Save the raw data to a byte array.
		/// </summary>
		/// <returns>A byte array containing the raw data.</returns>
		public override byte[] Save()
		{
			if (!this.newRawData)
				this.Encode();
			return base.Save ();
		}

		/// <summary>
		/// Save the raw data to a stream.
		/// </summary>
		/// <param name="stream">The stream into which to save the raw data.</param>
		public override void Save(Stream stream)
		{
			if (!this.newRawData)
				this.Encode();
			base.Save (stream);
		}

		/// <summary>
		/// Get or set the raw, byte data for the file.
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

		public override bool IsDirty
		{
			get { return base.IsDirty; }
		}

		#endregion

		#region ICloneable Members

		/// <summary>
		/// Used to clone the object
		/// </summary>
		/// <returns>An object containing a clone of the existing object.</returns>
		public new object Clone()
		{
			return (ATC)base.Clone();
		}

		#endregion

		#region IDisposable Members

		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
		}

		#endregion

		#region Decode and Encode

		protected virtual void Decode()
		{
			// Every field is a little-endian uint32, so the offset is 4 times its position; the
			// frame count sits at byte 44.
			BinaryReader	br	= new BinaryReader( new MemoryStream( this.rawData ));

			uint	magic		= br.ReadUInt32();

			// Any other leading value is rejected before a field is changed, so the old values
			// stay in place.
			if( magic != 0x29A5D1EC )
				throw new DBPFException("Invalid file identifier.");

			this.m_atcType			= br.ReadUInt32();
			this.m_atcGroup			= br.ReadUInt32();
			this.m_atcInstance		= br.ReadUInt32();

			this.m_avpType			= br.ReadUInt32();
			this.m_avpGroup			= br.ReadUInt32();

			for( int i = 0 ; i < 5 ; ++i )
			{
				this.m_avpInstances[i]	= br.ReadUInt32();
			}

			this.m_frameCount		= br.ReadUInt32();
		}

		protected virtual void Encode()
		{
			MemoryStream	ms	= new MemoryStream();
			BinaryWriter	bw	= new BinaryWriter(ms);

			// The field order here must match Decode exactly.
			bw.Write( (uint)0x29A5D1EC );

			bw.Write( this.m_atcType );
			bw.Write( this.m_atcGroup );
			bw.Write( this.m_atcInstance );

			bw.Write( this.m_avpType );
			bw.Write( this.m_avpGroup );

			for( int i = 0 ; i < 5 ; ++i )
				bw.Write( this.m_avpInstances[i] );
				
			bw.Write( this.m_frameCount );

			this.rawData	= ms.ToArray();
		}

		#endregion
	}
}
