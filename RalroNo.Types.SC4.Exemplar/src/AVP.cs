using System;
using System.IO;

using RalroNo.DBPF;
using RalroNo.DBPF.IO;

namespace RalroNo.Types.SC4
{
	/// <summary>
	/// Animation frame list: magic, a size word, major and minor version, four reserved words, the
	/// frame count, then 8-byte frames.
	/// </summary>
	public class AVP : Unknown, ILoadable, ICloneable, IDisposable
	{
		private int						m_verMaj,
										m_verMin;
		private uint[]					m_reserved;
		private AVPFrameCollection		m_frames;

		public	AVP()
		{
			this.m_reserved				= new uint[4];
			// Frames are owned by this record; the collection receives the owner.
			this.m_frames				= new AVPFrameCollection( this );
		}

		#region internal members

		/// <summary>
		/// Lets frames and the collection mark the record changed without exposing the flag.
		/// </summary>
		internal void	SetDirty()	{ isDirty = true; }

		#endregion

		#region ILoadable Members

		/// <summary>
		/// Used to load the object from disk.
		/// </summary>
		/// <param name="filename">The name of the file from which to load the raw data.</param>
		public override void Load(string filename)
		{
			// Loaded is held back until Decode has built the frame list, so handlers never see a
			// half-read record.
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
			return (AVP)base.Clone();
		}

		#endregion

		#region IDisposable Members

		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
		}

		#endregion

		#region Decode and Encode

		/// <summary>
		/// Used to decode the raw, byte data into its more meaningful aspects for data
		/// manipulation
		/// </summary>
		/// <exception cref="DBPFException">
		/// Thrown when the file identifier is an unsupported one.
		/// </exception>
		protected virtual void Decode()
		{
			BinaryReader	br	= new BinaryReader( new MemoryStream( this.rawData ));

			uint	magic		= br.ReadUInt32();

			if( magic == 0x09ADCD75 )
			{
				// Skipped on read; Encode writes the frame count into this slot.
				uint	size		= br.ReadUInt32(); // size not used...

				this.m_verMaj		= br.ReadInt32();
				this.m_verMin		= br.ReadInt32();

				for( int i = 0 ; i < 4 ; ++i )
					this.m_reserved[i]	= br.ReadUInt32();

				// The same variable is reused as the real frame count; zero gives an empty list.
				size				= br.ReadUInt32();

				this.m_frames		= new AVPFrameCollection( this );

				for( int i = 0 ; i < size ; ++i )
				{
					// Each frame takes exactly 8 bytes, so N frames need 8 × N bytes after the
					// header.
					AVPFrame	frame	= AVPFrame.Load(br);
					this.m_frames.Add( frame );
				}
			}
			else
				throw new DBPFException("Invalid file identifier.");
		}

		/// <summary>
		/// Used to encode the more specific aspects of the data into its raw, byte
		/// data.
		/// </summary>
		protected virtual void Encode()
		{
			MemoryStream	ms		= new MemoryStream();
			BinaryWriter	bw		= new BinaryWriter(ms);

			bw.Write( (uint)0x09ADCD75 ); // file id

			// Decode ignores this word, so it does not affect a reload.
			bw.Write( (uint)this.m_frames.Count );

			bw.Write( this.m_verMaj );
			bw.Write( this.m_verMin );

			for( int i = 0 ; i < 4 ; ++i )
				bw.Write( this.m_reserved[i] );

			bw.Write( (uint)this.m_frames.Count );

			// The frames are written in list order, which is the order they were read in.
			for( int i = 0 ; i < this.m_frames.Count ; ++i )
			{
				AVPFrame.Save( bw, this.m_frames[i] );
			}

			this.rawData	= ms.ToArray();
		}

		#endregion
	}

	/// <summary>
	/// One 8-byte frame: plane, type, a 16-bit start point, width, height and start x/y as single
	/// bytes.
	/// </summary>
	public class AVPFrame
	{
		public byte			Plane;
		public AVPFrameType	FrameType;
		public ushort		StartPoint;
		public byte			PixelWidth,
							PixelHeight,
							StartX,
							StartY;

		internal AVP		m_owner;

		public	AVPFrame()
		{
			this.Plane			= 0;
			this.FrameType		= AVPFrameType.Normal;
			this.StartPoint		= 0;
			// The default size is 1×1 pixels, not 0×0.
			this.PixelWidth		= (byte)1;
			this.PixelHeight	= (byte)1;
			this.StartX			= (byte)0;
			this.StartY			= (byte)0;
		}

		public static AVPFrame Load( BinaryReader br )
		{
			AVPFrame	frame		= new AVPFrame();
			frame.Plane				= br.ReadByte();
			// The byte is cast without a range check, so unlisted values come through as plain
			// numbers.
			frame.FrameType			= (AVPFrameType)br.ReadByte();
			frame.StartPoint		= br.ReadUInt16();
			frame.PixelWidth		= br.ReadByte();
			frame.PixelHeight		= br.ReadByte();
			frame.StartX			= br.ReadByte();
			frame.StartY			= br.ReadByte();
			return frame;
		}

		public static void Save( BinaryWriter bw, AVPFrame frame )
		{
			// A null frame writes nothing at all.
			if( frame != null )
			{
				bw.Write( frame.Plane );
				bw.Write( (byte)frame.FrameType );
				bw.Write( frame.StartPoint );
				bw.Write( frame.PixelWidth );
				bw.Write( frame.PixelHeight );
				bw.Write( frame.StartX );
				bw.Write( frame.StartY );
			}
		}
	}
}
