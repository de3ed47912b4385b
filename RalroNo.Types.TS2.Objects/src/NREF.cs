using System;
using System.IO;
using RalroNo.DBPF.IO;
using System.Text;

namespace RalroNo.Types.TS2
{
	/// <summary>
	/// description of the NREF Format
	/// </summary>
	public class NREF : Unknown, IDisposable, ICloneable, IFileStats, IRawData, ILoadable, ISavable
	{
		#region Attributes
		string m_nrefName;
		#endregion

		/// <summary>
		/// default constructor
		/// </summary>
		public NREF()
		{
			// Name starts empty and Encode rejects an empty name, so Name must be set before
			// saving.
			this.m_nrefName = "";
		}
		#region Access Data
		/// <summary>
		/// Gets or sets the name of the NREF file.
		/// </summary>
		public string Name
		{
			get { return  this.m_nrefName; }
			set { this.m_nrefName = value;  this.isDirty = true; }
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
			// Only the name needs copying; strings are immutable, so sharing the reference is
			// enough.
			NREF n = (NREF)base.Clone();
			n.m_nrefName = this.m_nrefName;
			return n;
		}
    

		#region instance of IFileTypePath
		// not used, as an nref file does not contain any filename.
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
				// Setting bytes here decodes them into Name and marks dirty.
				this.rawData = value; 
				this.Decode();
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
			// OnLoaded is called only after Decode has set Name.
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
			// Encode replaces rawData from Name before base.Save writes it.
			this.Encode();
			base.Save(filename);
		}
  
		/// <summary>
		/// Returns the current rawdata of the Object
		/// </summary>
		/// <returns>rawdata</returns>
		public override byte[] Save() 
		{
			this.Encode();
			byte[] result = base.Save(); 
			base.OnSaved();
			return result;
		}
		/// <summary>
		/// Saves the current rawdata to a stream.
		/// </summary>
		/// <param name="stream">stream to save to</param>
		public override void Save(Stream stream) 
		{ 
			this.Encode();
			base.Save(stream); 
		}
		#endregion
		#region methods manipulating the rawdata

		/// <summary>
		/// decodes the loaded nref file, that is all.
		/// </summary>
		private void Decode () 
		{
			// Any non-empty buffer decodes; null or empty data leaves Name unchanged, yet dirty is
			// still cleared.
			if (this.rawData!= null && this.rawData.Length > 0)
			{
				//read all informations from the rawdata array
				BinaryReader reader = new BinaryReader(new MemoryStream(this.rawData));
				// The entry has no header, length prefix or terminator: every byte is part of the
				// name, decoded as ASCII.
				this.m_nrefName = new ASCIIEncoding().GetString(this.rawData);
			}
			this.isDirty = false;
		}
    
		/// <summary>
		/// Encodes the current nref fileinformation to a byte array used for saving.
		/// </summary>
		private void Encode() 
		{
			MemoryStream filedata = new MemoryStream();
			BinaryWriter bw = new BinaryWriter(filedata);

			// An empty name stops the save before rawData is replaced; a null one also ends in
			// NullReferenceException.
			if (this.m_nrefName.Length == 0 || this.m_nrefName == null)
				throw new NullReferenceException("no valid reference name detected.");

			// Written with no prefix or terminator, so the entry length equals the name length;
			// "foo" gives 3 bytes and decodes back to "foo".
			bw.Write(new ASCIIEncoding().GetBytes(this.m_nrefName));

			this.rawData = filedata.ToArray();
		}
		#endregion

	}
}
