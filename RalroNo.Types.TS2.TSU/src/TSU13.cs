using RalroNo.DBPF;
using RalroNo.DBPF.IO;

namespace RalroNo.Types.TS2
{
	/// <summary>
	/// Summary description for TSU13.
	/// </summary>
	public class TSU13 : Unknown
	{
		/// <summary>
		/// The raw data begins with three int32 values and then one int16, 14 bytes in declaration
		/// order.
		/// </summary>
		private int		m_typeid;
		private int		m_version;
		private int		m_nullvar;
		private short	m_unk1;


		public TSU13()
		{
			m_typeid	= 0;
			m_version	= 0;
			m_nullvar	= 0;
			m_unk1		= 0;
		}

		#region Attributes

		public int TypeID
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

		public int Version
		{
			get
			{
				return m_version;
			}
			set
			{
				m_version = value;
			}
		}

		public int NullVar
		{
			get
			{
				return m_nullvar;
			}
			set
			{
				m_nullvar = value;
			}
		}

		public short Unk1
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

		#endregion

		#region Public member methods
		/// <summary>
		/// Load the item from a file.
		/// </summary>
		public override void Load(string filename)
		{
			// Suppress 'Loaded' event
			suppressLoadEvent	= true;
            
			// Execute Base Load
			base.Load(filename);

			// Decode contents
			Decode();

			// Unsuppress 'Loaded' event
            suppressLoadEvent = false;
			// Raised here, after Decode, so subscribers see the decoded fields. suppressLoadEvent
			// kept the base load from raising it earlier.
			base.OnLoaded();
		}

		/// <summary>
		/// Load the item from a raw data array.
		/// </summary>
		public override void Load(byte[] data)
		{
            // Same order as the file overload: suppress, base load, decode, then raise Loaded
            // once.
            suppressLoadEvent = true;
			base.Load(data);
			Decode();
			suppressLoadEvent = false;
			base.OnLoaded();
		}

		/// <summary>
		/// Load the item from a stream.
		/// </summary>
		public override void Load(System.IO.Stream stream, System.UInt32 size)
		{
			// Same sequence again, so Loaded fires once, after decoding, whichever overload is
			// used.
			suppressLoadEvent = true;
			base.Load(stream, size);
			Decode();
			suppressLoadEvent = false;
			base.OnLoaded();
		}

		/// <summary>
		/// Save item to a file.
		/// </summary>
		public override void Save(string filename)
		{
			if (!newRawData)
				Encode();
			base.Save(filename);
		}

		/// <summary>
		/// Save item to a raw data array.
		/// </summary>
		override public byte[] Save()
		{
			if (!newRawData)
				Encode();
			return base.Save();
		}

		/// <summary>
		/// Save item to a stream.
		/// </summary>
		override public void Save(System.IO.Stream stream)
		{
			if (!newRawData)
				Encode();
			base.Save(stream);
		}

		/// <summary>
		/// Gets or sets the raw data.
		/// </summary>
		override public byte[] RawData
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

		/// <summary>
		/// Indicates if item is a new item.
		/// </summary>
		override public bool IsNew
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

		/// <summary>
		/// Indicates if item is loaded.
		/// </summary>
		override public bool IsLoaded
		{
			get 
			{
				return base.IsLoaded;
			}
		}

		/// <summary>
		/// Indicates if item is compressed.
		/// </summary>
		override public bool IsCompressed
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

		/// <summary>
		/// Indicates if item is dirty.
		/// </summary>
		override public bool IsDirty
		{
			get 
			{
				return base.IsDirty;
			}
		}

        /// <summary>
        /// Deep clone the item.
        /// </summary>
        public override object Clone()
        {
            TSU13 u = (TSU13)base.Clone();
            
            return u;
        }
        #endregion

        #region Destruction
        /// <summary>
        /// Release any resources.
        /// </summary>
        override protected void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }
        #endregion

        #region Private member methods
        /// <summary>
        /// Decode raw data.
        /// </summary>
        protected virtual void Decode()
        {
            // Parses from the start of rawData. Fewer than 14 bytes throws EndOfStreamException,
            // and any bytes after the first 14 are not read.
            System.IO.BinaryReader r = new System.IO.BinaryReader(new System.IO.MemoryStream(rawData));

			m_typeid	= r.ReadInt32();
			m_version	= r.ReadInt32();
			m_nullvar	= r.ReadInt32();
			m_unk1		= r.ReadInt16();
        }

		/// <summary>
		/// Encode raw data.
		/// </summary>
		protected virtual void Encode()
		{
			System.IO.MemoryStream outstream = new System.IO.MemoryStream();
			System.IO.BinaryWriter outwriter = new System.IO.BinaryWriter(outstream);

			// Writes the same 14-byte layout Decode reads: three int32 values, then an int16.
			outwriter.Write(m_typeid);
			outwriter.Write(m_version);
			outwriter.Write(m_nullvar);
			outwriter.Write(m_unk1);
			outwriter.Flush();
			rawData = outstream.ToArray();
		}
		#endregion
	}
}
