using System;
using System.IO;
using System.Text;
using RalroNo.DBPF;
using RalroNo.DBPF.IO;

namespace RalroNo.Types.TS2
{
	/// <summary>
	/// Description of TS2 OBJD FIle Type.
	/// </summary>
	public class OBJD : Unknown, IDisposable, ICloneable, IFileTypeFilename, IFileStats, IRawData, ILoadable, ISavable
	{
		/// <summary>
		/// Type ID of OBJD resources.
		/// </summary>
		public const uint TypeID = 0x4F424A44;

		#region Private Members
		/// <summary>
		/// 64 byte internal filename
		/// </summary>
		private string m_objdFilename;
		/// <summary>
        /// Data of OBJD file
        /// </summary>
        private OBJDdata m_objdData;
		/// <summary>
		/// Is the data a simPE corupted one?
		/// </summary>
		internal bool m_simpeCorrupted = false;
		#endregion

		#region Construction, Finalization etc.
		/// <summary>
		/// Default constructor. No parameters to initialize.
		/// </summary>
		public OBJD()
		{
			// Standard and default values for attributes
			this.m_objdFilename = "";
			// default object data
			this.m_objdData = new OBJDdata();
		}
		#endregion

		#region Public Property Accessors
		/// <summary>
		/// Gets or sets the Data property
		/// </summary>
		public OBJDdata Data
		{
			get {return m_objdData;}
			// Only assigning a new value through this setter marks the entry dirty.
			set {m_objdData = value; this.isDirty=true;}
		}
		/// <summary>
		/// Is the data a simPE corupted one?
		/// </summary>
		public bool SimPECorrupted
		{
			get { return m_simpeCorrupted; }
		}
		#endregion

		#region instance of the IDispose interface
		/// <summary>
		/// Standard IDisposable implementation helper method
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		/// <summary>
		/// Standard IDisposable implementation helper method
		/// </summary>
		/// <param name="disposing">disposing resources</param>
		protected override void Dispose(bool disposing)
		{
			// If disposing equals true, dispose all managed 
			// and unmanaged resources. 
			if(disposing) 
			{
				// Dispose managed resources.
			}

			// Call the appropriate methods to clean up 
			// unmanaged resources here. 
			// If disposing is false, 
			// only the following code is executed.

			base.Dispose (disposing);
		}
		/// <summary>
		/// Clone this instance
		/// </summary>
		/// <returns>Clone of the current instance</returns>
		public object Clone()
		{
			OBJD i = (OBJD)base.Clone();
			i.m_objdFilename = this.m_objdFilename;
			i.m_objdData = this.m_objdData;
			return i;
		}
		#endregion
		#region instance of IFileTypePath
		/// <summary>
		/// Gets or sets the filename of this file
		/// </summary>
        public string Filename
		{
			get { return m_objdFilename; }
			set
			{
				m_objdFilename = value;
				isDirty=true;
			}
		}
    
		#endregion
		#region instance of IFileStats
		/// <summary>
		/// Gets a value indicating whether this instance is dirty.
		/// </summary>
		/// <value><c>true</c> if this instance is dirty; otherwise, <c>false</c>.</value>
		public new bool IsDirty 
		{
			get { return isDirty; }
			// The setter goes through base.IsDirty while the getter reads the isDirty field
			// directly.
			set { base.IsDirty=value; }
		}
  
		/// <summary>
		/// Gets a value indicating whether this instance is loaded.
		/// </summary>
		/// <value><c>true</c> if this instance is loaded; otherwise, <c>false</c>.</value>
		public bool IsLoaded 
		{
			get { return isLoaded; }
		}
  
		/// <summary>
		/// Gets a value indicating whether this instance is new.
		/// </summary>
		/// <value><c>true</c> if this instance is new; otherwise, <c>false</c>.</value>
		public bool IsNew 
		{
			// IsNew is the inverse of isLoaded, the field IsLoaded returns.
			get { return !isLoaded; }
			set { isLoaded = !value; }
		}

		/// <summary>
		/// Gets a value indicating whether this instance is compressed.
		/// </summary>
		/// <value><c>true</c> if this instance is compressed; otherwise, <c>false</c>.</value>
		public bool IsCompressed 
		{
			get { return isCompressed; }
			set { isCompressed = value; }
		}
		#endregion

		#region instance of the IRawData interface
		/// <summary>
		/// Gets or sets the RawData property of this resource
		/// </summary>
		public override byte[] RawData 
		{
			get { return rawData; }
			set 
			{
				// Setting bytes marks dirty without decoding; Filename and Data change only on the
				// next Load.
				rawData = value; 
				newRawData = true;
				isDirty = true;
			}
		}
		#endregion

		#region instances of the ILoadable interface
		/// <summary>
		/// Load the rawdata from the specified stream
		/// </summary>
		/// <param name="filename">filename to load</param>
		public override void Load(string filename) 
		{ 
			// Decode throws for data shorter than 280 bytes, so OnLoaded is then never reached.
			suppressLoadEvent = true;			
			base.Load(filename); 
			Decode(rawData);
			base.OnLoaded();
		}
		/// <summary>
		/// Load the rawdata from the specified stream
		/// </summary>
		/// <param name="data">raw data</param>
		public override void Load(byte[] data) 
		{ 
			suppressLoadEvent = true;			
			base.Load(data); 
			Decode(rawData);
			base.OnLoaded();
		}
		/// <summary>
		/// Load the rawdata from the specified stream
		/// </summary>
		/// <param name="stream">stream positioned at begin of rawdata</param>
		/// <param name="size">the size of the data starting at the current position of the stream</param>
		public override void Load(Stream stream, uint size) 
		{ 
			suppressLoadEvent = true;
            base.Load(stream, size); 
			Decode(rawData);
			base.OnLoaded();
		}
		#endregion
  
		#region instances of the ISavable interface
		/// <summary>
		/// Saves the current rawdata to the file.
		/// </summary>
		/// <param name="filename">filename to save to</param>
		public override void Save(string filename) 
		{ 
			// Rebuild rawData from Filename and Data first; base.Save writes whatever rawData
			// holds.
			// Bytes set by hand through RawData are written as they are.
			if (!newRawData)
				rawData = Encode();
			base.Save(filename);
		}
  
		/// <summary>
		/// Returns the current rawdata of the Object
		/// </summary>
		/// <returns>rawdata</returns>
		public override byte[] Save() 
		{ 
			if (!newRawData)
				rawData = Encode();
			byte[] data = base.Save(); 
			base.OnSaved();
			return data;
		}
		/// <summary>
		/// Saves the current rawdata to a stream.
		/// </summary>
		/// <param name="stream">stream to save to</param>
		public override void Save(Stream stream) 
		{ 
			if (!newRawData)
				rawData = Encode();
			base.Save(stream); 
		}
		#endregion
    
		#region methods manipulating the rawdata

		/// <summary>
		/// decodes the loaded objd file.
		/// </summary>
		private void Decode (byte[] data) 
		{
			int i = 0;
			// Needs at least 280 bytes, the 64-byte filename field included; shorter or null data
			// throws NotSupportedException and leaves dirty unchanged.
			if (data != null && data.Length >= 280)
			{
			    // Copies bytes as characters until a zero byte or the 64th byte; the body always
			    // runs once, and zero bytes are skipped.
			    m_objdFilename = "";
			    do              // 64 bytes dummy filename
			    {
				   if (data[i] != 0x00)
					    m_objdFilename += (char) (data[i]);
				   ++i;
			    }
			    while ( (data[i] != 0x00) && (i < 64) );

	    		// The object data always begins at byte 64, wherever the name ended.
	    		i = 64;         // this is a constant offset !

                // load the object data
                m_objdData = OBJDdata.Load(data, i, this);
                this.isDirty = false;
            }
            else
                throw new NotSupportedException("invalid file length detected.");
		}
    
		/// <summary>
		/// Encodes the current object data to a byte array used for saving.
		/// </summary>
		private byte[] Encode() 
        {
            MemoryStream mstream = new MemoryStream();
            BinaryWriter bw = new BinaryWriter(mstream);

            if (m_objdFilename.Length != 0)
                bw.Write(new ASCIIEncoding().GetBytes(m_objdFilename));

            // Pads the name to exactly 64 bytes, e.g. "chair" gets 59 zeros; names longer than 64
            // characters make the size negative and throw.
            byte[] tmp01 = new byte[64 - m_objdFilename.Length];
            bw.Write(tmp01);

            // store keyvalues
            if (m_objdData.Name2 != m_objdFilename)
            {
                // Name2 and NameLength follow Filename before writing, so Filename wins over a
                // Name2 set through Data; "chair" gives NameLength 5.
                m_objdData.Name2 = m_objdFilename;
                m_objdData.NameLength = m_objdData.Name2.Length;
            }
            // The object data goes straight after the 64-byte field, matching the offset Decode
            // reads from.
            OBJDdata.Save(bw, m_objdData);

            byte[] buffer = new byte[mstream.Length];
            buffer = mstream.ToArray();

            return buffer;
        }

		#endregion
	}
}
