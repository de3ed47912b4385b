using System;
using System.IO;
using RalroNo.DBPF.IO;
using System.Text;

namespace RalroNo.Types.TS2
{
	/// <summary>
	/// description of the GLOB Format
	/// </summary>
	public class GLOB : Unknown, IDisposable, ICloneable, IFileTypeFilename, IFileStats, IRawData, ILoadable, ISavable
	{
		#region Attributes
		string m_globFilename;
		string m_globGlobal;
		#endregion

		/// <summary>
		/// default constructor
		/// </summary>
		public GLOB()
		{
			// Both fields start empty; Encode rejects an empty global name, so GlobalName must be
			// set before saving.
			this.m_globFilename = "";
			this.m_globGlobal = "";
		}
		#region Access Data
		/// <summary>
		/// Gets or sets the objectname of the GlobFile.
		/// </summary>
		public string GlobalName
		{
			get { return  this.m_globGlobal; }
			set { this.m_globGlobal = value;  this.isDirty = true; }
		}
		#endregion


		/// <summary>
		/// methond from IDispose interface, disposing the resources
		/// used by this object
		/// </summary>
		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
		/// <summary>
		/// internal method from IDispose interface, disposing the resources
		/// used by this object
		/// </summary>
		/// <param name="disposing">Is in the dispose phase?</param>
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
		/// Create a clone of this object
		/// </summary>
		/// <returns>a cloned Object</returns>
		public object Clone()
		{
			GLOB g = (GLOB)base.Clone();
			g.m_globFilename = this.m_globFilename;
			g.m_globGlobal = this.m_globGlobal;
			return g;
		}


		#region instance of IFileTypePath
		/// <summary>
		/// Gets or sets the Filename of the GlobFile. This must be extracted from the String
		/// read from the File. set Dirty also
		/// </summary>
		public string Filename 
		{
			get { return  this.m_globFilename; }
			set
			{
				this.m_globFilename = value;
				this.isDirty = true;
			}
		}
		#endregion
		#region instance of IFileStats
		/// <summary>
		/// Gets or sets a value indicating whether this instance is dirty.
		/// </summary>
		/// <value><c>true</c> if this instance is dirty; otherwise, <c>false</c>.</value>
		public bool IsDirty 
		{
			get { return this.isDirty; }
			set { this.isDirty=value; }
		}
  
		/// <summary>
		/// Gets a value indicating whether this instance is loaded.
		/// </summary>
		/// <value><c>true</c> if this instance is loaded; otherwise, <c>false</c>.</value>
		public bool IsLoaded 
		{
			get { return this.isLoaded; }
		}
  
		/// <summary>
		/// Gets or sets a value indicating whether this instance is new.
		/// </summary>
		/// <value><c>true</c> if this instance is new; otherwise, <c>false</c>.</value>
		public bool IsNew 
		{
			// IsNew is the inverse of isLoaded, the field IsLoaded returns.
			get { return !this.isLoaded; }
			set { this.isLoaded = !value; }
		}

		/// <summary>
		/// Gets or sets a value indicating whether this instance is compressed.
		/// </summary>
		/// <value><c>true</c> if this instance is compressed; otherwise, <c>false</c>.</value>
		public bool IsCompressed 
		{
			get { return this.isCompressed; }
			set { this.isCompressed = value; }
		}
		#endregion

		#region instance of the IRawData interface
		/// <summary>
		/// Gets or sets the RawData of this file
		/// </summary>
		public override byte[] RawData 
		{
			get { return this.rawData; }
			set 
			{
				// Setting bytes directly marks dirty without decoding them; GlobalName and
				// Filename change only on the next Load.
				this.rawData = value; 
				this.newRawData = true;
				this.isDirty = true;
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
			// Decode runs before OnLoaded, so both names are filled when it is called.
			this.suppressLoadEvent = true;
			base.Load(filename);
			this.Decode();
			this.suppressLoadEvent = false;
			base.OnLoaded();
		}
		/// <summary>
		/// Load the rawdata from the specified stream
		/// </summary>
		/// <param name="data">raw data</param>
		public override void Load(byte[] data) 
		{ 
			this.suppressLoadEvent = true;
			base.Load(data); 
			this.Decode();
			this.suppressLoadEvent = false;
			base.OnLoaded();
		}
		/// <summary>
		/// Load the rawdata from the specified stream
		/// </summary>
		/// <param name="stream">stream positioned at begin of rawdata</param>
		/// <param name="size">the size of the data starting at the current position of the stream</param>
		public override void Load(Stream stream, uint size) 
		{ 
			this.suppressLoadEvent = true;
			base.Load(stream, size);
			this.Decode();
			this.suppressLoadEvent = false;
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
			// Rebuild rawData from the names first; base.Save writes whatever rawData holds.
			// Bytes set by hand through RawData are written as they are.
			if (!this.newRawData)
				this.Encode();
			base.Save(filename);
		}
  
		/// <summary>
		/// Returns the current rawdata of the Object
		/// </summary>
		/// <returns>rawdata</returns>
		public override byte[] Save() 
		{
			if (!this.newRawData)
				this.Encode();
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
			if (!this.newRawData)
				this.Encode();
			base.Save(stream); 
		}
		#endregion
		#region methods manipulating the rawdata

		/// <summary>
		/// decodes the loaded glob file, that is all.
		/// </summary>
		private void Decode () 
		{
			// Needs the 64-byte filename field plus at least one byte; shorter or null data leaves
			// the names unchanged but still clears dirty.
			if (this.rawData!= null && this.rawData.Length >= (64+1))
			{
				//read all informations from the rawdata array
				BinaryReader reader = new BinaryReader(new MemoryStream(this.rawData));
				byte[] name = reader.ReadBytes(64);
				// NUL padding is trimmed, so Filename holds only the name; Encode pads it back to
				// 64 bytes.
				this.m_globFilename = new ASCIIEncoding().GetString(name).TrimEnd(new char[]{'\0'});
                // These two filenames store the global name as a BinaryWriter string, a 7-bit
                // encoded length prefix followed by UTF-8 bytes. The comparison is exact,
                // including case and hyphen.
                if ( (this.m_globFilename == "semi global file") || (this.m_globFilename == "Semi-global file") )
                    this.m_globGlobal = reader.ReadString();
                else
                {
				    // For any other filename the rest of the buffer is read as ASCII, without the
				    // terminating zero byte that Encode writes back.
				    byte[] obj = reader.ReadBytes(this.rawData.Length-64);
				    this.m_globGlobal = new ASCIIEncoding().GetString(obj).TrimEnd(new char[]{'\0'});
                }
			}
			this.isDirty = false;
		}
    
		/// <summary>
		/// Encodes the current glob fileinformation to a byte array used for saving.
		/// </summary>
		private void Encode() 
		{
			MemoryStream filedata = new MemoryStream();
			BinaryWriter bw = new BinaryWriter(filedata);

			// An empty global name stops the save before any bytes are produced; a null one also
			// ends in NullReferenceException.
			if (this.m_globGlobal.Length == 0 || this.m_globGlobal == null)
				throw new NullReferenceException("no valid globalname detected.");

			if (this.m_globFilename.Length != 0)
				bw.Write(new ASCIIEncoding().GetBytes(this.m_globFilename));
			// Pads to exactly 64 bytes; "abc" gets 61 zeros. Names longer than 64 characters make
			// the size negative and throw.
			byte[] tmp01 = new byte[64-this.m_globFilename.Length];
			bw.Write(tmp01);

            // Length-prefixed with no terminator, so the ReadString in Decode can read it back.
            if (this.m_globFilename == "semi global file")
                bw.Write(this.m_globGlobal);
            else if (this.m_globFilename == "Semi-global file" )
            {
                bw.Write( this.m_globGlobal );
                // After the prefixed name, bytes of value 163 are added until the entry is 145
                // bytes long; a 10-character name gives 64 + 1 + 10 = 75, then 70 fill bytes.
                // Entries already 145 bytes or longer get none.
                byte fll = 163;
                while (filedata.Length < 145) bw.Write(fll);
            }
            else
            {
			    // Plain ASCII followed by one zero byte.
			    bw.Write(new ASCIIEncoding().GetBytes(this.m_globGlobal));
			
			    byte tmp02 = 0;
			    bw.Write(tmp02);
            }
			this.rawData = filedata.ToArray();
		}
		#endregion

	}
}
