/*
 * Holds an SPR2 resource as a 64-byte ASCII name field, a header and a list of frames, layered
 * over raw bytes kept by the base class. Each Load overload lets the base fill rawData, then
 * Decode parses it before the loaded event fires. Each Save overload first rebuilds rawData with
 * Encode unless RawData was set directly, then lets the base write it. The frame list's
 * CountChanged event keeps Header.FrameCount equal to the list size and marks the object dirty.
 */
using System;
using System.IO;

namespace RalroNo.Types.TS2
{
	public class SPR2 : RalroNo.DBPF.IO.Unknown, IDisposable, ICloneable, RalroNo.DBPF.IO.IFileTypeFilename, RalroNo.DBPF.IO.IFileStats, RalroNo.DBPF.IO.IRawData, RalroNo.DBPF.IO.ILoadable, RalroNo.DBPF.IO.ISavable
	{
		private String			m_spr2Filename;
		private SPR2Header		m_spr2Header;
		private SPR2FrameCollection m_spr2Frames;

		public SPR2() : base()
		{
			this.m_spr2Filename = "";
			this.m_spr2Header = new SPR2Header();
			this.m_spr2Frames = new SPR2FrameCollection();

			// Without these subscriptions, adding or removing frames would leave Header.FrameCount
			// stale and isDirty unset.
			this.m_spr2Frames.CountChanged += new EventHandler(this.entries_CountChanged);
			this.m_spr2Frames.ItemChanged += new EventHandler(this.entries_ItemChanged);
		}

		#region SPR2 Sub-class Attributes

		public SPR2Header Header
		{ 
			get { return this.m_spr2Header; }
			set { this.m_spr2Header = value; this.isDirty = true; }
		}

		public SPR2FrameCollection Frames
		{ 
			get { return this.m_spr2Frames; }
		}

		#endregion Sub-class Attributes

		#region Event Handlers
		private void entries_CountChanged( object sender, EventArgs e )
		{
			this.m_spr2Header.FrameCount = m_spr2Frames.Count;
			this.isDirty = true;
		}

		private void entries_ItemChanged( object sender, EventArgs e )
		{
			this.isDirty = true;
		}

		#endregion Event Handlers

		#region Disposers

		public void Dispose()
		{
			this.Dispose( true );
			System.GC.SuppressFinalize( this );
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				m_spr2Frames.Clear();
				m_spr2Frames = null;
			}

			base.Dispose( disposing );
		}

		#endregion Disposers

		#region ICloneable

		new public object Clone() 
		{
			SPR2 rval = (SPR2)base.Clone();
			rval.m_spr2Filename = this.m_spr2Filename;
			rval.m_spr2Header = this.m_spr2Header;
			// The cloned collection holds the same SPR2Frame objects as this one.
			rval.m_spr2Frames = (SPR2FrameCollection)this.m_spr2Frames.Clone();
			return rval;
		}

		#endregion ICloneable

		#region IDataType Members

		new public String Filename
		{
			get { return this.m_spr2Filename; }
			set { this.m_spr2Filename = value; this.isDirty = true; }
		}

		new public bool IsDirty
		{
			get { return this.isDirty; }
			set { base.IsDirty = value; }
		}

		new public bool IsLoaded
		{
			get { return this.isLoaded; }
		}

		new public bool IsNew
		{
			get { return base.IsNew; }
			set { base.IsNew = value; }
		}

		new public bool IsCompressed
		{
			get { return this.isCompressed; }
			set { this.isCompressed = value; }
		}

		#endregion IDataType Members

		#region IRawData Members

		public override Byte[] RawData
		{
			get { return this.rawData; }
			set { this.rawData = value; this.newRawData = true; this.isDirty = true; }
		}

		#endregion

		#region ILoadable Members

		public override void Load( String filename )
		{
			this.suppressLoadEvent = true;	// guard against recursive raw Load calls
			base.Load( filename );
			this.Decode();
			this.suppressLoadEvent = false;
			// Raised after Decode has run and the flag is cleared, so listeners see the parsed
			// header and frames.
			base.OnLoaded();
		}

		public override void Load( Byte[] data )
		{
			this.suppressLoadEvent = true;	// guard against recursive raw Load calls
			
			base.Load( data );
			this.Decode();
			
			this.suppressLoadEvent = false;
			base.OnLoaded();
		}

		public override void Load( Stream stream, UInt32 size )
		{
			this.suppressLoadEvent = true;	// guard against recursive raw Load calls
			
			base.Load( stream, size );
			this.Decode();

			this.suppressLoadEvent = false;
			base.OnLoaded();
		}

		#endregion ILoadable Members

		#region ISavable Members

		public override void Save( String filename )
		{
			// newRawData means bytes were assigned through RawData; they are written as given, and
			// edits to Header or Frames are not encoded.
			if (!this.newRawData)
				this.Encode();

			base.Save( filename );
		}

		public override byte[] Save()
		{
			if (!this.newRawData)
				this.Encode();

			byte[] data = base.Save ();
			base.OnSaved();
			return data;
		}

		public override void Save( Stream stream )
		{
			if (!this.newRawData)
				this.Encode();

			base.Save( stream );
		}

		#endregion ISavable Members

		#region Raw Decoder
		private void Decode()
		{
			// At least 80 bytes are needed, 64 for the name plus 16; shorter or null data leaves
			// the fields as they were but still clears isDirty.
			if ( this.rawData != null && this.rawData.Length >= (64+16) )
			{
				BinaryReader br = new BinaryReader( new MemoryStream( this.rawData ) );
				Byte[] fn = br.ReadBytes( 64 );
				// The name keeps any zero padding from the 64-byte field as '\0' characters.
				this.m_spr2Filename = System.Text.Encoding.ASCII.GetString( fn );
				this.m_spr2Header.Load( br );
                // Taken into a local because each Add below fires CountChanged, which overwrites
                // Header.FrameCount with the growing list size.
                Int32 count = this.m_spr2Header.FrameCount;
				for ( Int32 i=0; i<count; i++ )
				{
					// Saving the position makes the reader advance exactly 4 bytes per frame
					// whatever Load consumed, so with a table at 100 the frames are read at 100,
					// 104, 108.
					Int64 position = br.BaseStream.Position;
					SPR2Frame spr2Frame = new SPR2Frame();
					spr2Frame.Load( br );
					m_spr2Frames.Add( spr2Frame );
					br.BaseStream.Position = position + 4; // skip past the offset to the next frame header
				}
			}

			this.isDirty = false;
		}

		private void Encode()
		{
			if (this.m_spr2Header.ClassHandler != 1000) throw new NullReferenceException( "Unknown version type detected." );
			MemoryStream    ms = new MemoryStream();
			BinaryWriter    bw = new BinaryWriter( ms );

			if ( this.m_spr2Filename.Length > 0 )
				bw.Write( System.Text.Encoding.ASCII.GetBytes(this.m_spr2Filename) );

            // Pads the name to 64 bytes, so a 10-character name gets 54 zero bytes; a name longer
            // than 64 gives a negative size, and the array creation throws OverflowException.
            Byte [] zeroPad = new Byte[64 - this.m_spr2Filename.Length];
			bw.Write( zeroPad );

			this.m_spr2Header.FrameCount = this.m_spr2Frames.Count;
			this.m_spr2Header.Save( bw );

			this.m_spr2Frames.TrimToSize();

			for ( int i=0; i < m_spr2Frames.Count; i++ )
				m_spr2Frames[i].SaveOffset( bw );

			// The fill count is the first frame's BlockOffset minus (12 + 4 per frame): 3 frames
			// with BlockOffset 40 give 40 − 24 = 16 bytes of 0xA3. A result of zero or less writes
			// nothing, and an empty frame list throws on index 0.
			Int32 multiple = m_spr2Frames[0].BlockOffset - (12 + (4 * m_spr2Header.FrameCount ));
			for ( Int32 i=0; i < multiple; i++ )
				bw.Write( (Byte) 0xA3 );

			for ( Int32 i=0; i < m_spr2Frames.Count; i++ )
				m_spr2Frames[i].Save( bw );

			this.rawData = ms.ToArray();
		}
		#endregion Raw Decoder
	}
}
