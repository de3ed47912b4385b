using System;
using System.IO;
using RalroNo.DBPF.IO;
using System.Text;

namespace RalroNo.Types.TS2
{
	/// <summary>
	/// description of the FWav Format;//file type wave -> 
	/// maps an audio file over to a specific location in the game, based on the given globalname
	/// </summary>
	public class FWave : Unknown, IDisposable, ICloneable, IFileTypeFilename, IFileStats, IRawData, ILoadable, ISavable
	{
		#region Attributes
		string m_fwavFilename;
		string m_fwavSoundName;
		#endregion

		/// <summary>
		/// default constructor
		/// </summary>
		public FWave()
		{
			// Both fields start empty, and Encode refuses an empty sound name, so a new FWave
			// cannot be saved until SoundName is set.
			m_fwavFilename = "";
			m_fwavSoundName = "";
		}
		#region Access Data
		/// <summary>
		/// Gets or sets the soundname of the FWav File.
		/// </summary>
		public string SoundName
		{
			get { return m_fwavSoundName; }
			set { m_fwavSoundName = value; this.isDirty = true; }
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
			FWave fw = (FWave)base.Clone();
			fw.m_fwavFilename = this.m_fwavFilename;
			fw.m_fwavSoundName = this.m_fwavSoundName;
			return fw;
		}


		#region instance of IFileTypePath
		/// <summary>
		/// Gets or sets the Filename of the FWav file. set Dirty also
		/// </summary>
		public string Filename 
		{
			get { return m_fwavFilename; }
			set
			{
				m_fwavFilename = value;
				isDirty = true;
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
			get { return isDirty; }
			set { isDirty=value; }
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
		/// Gets or sets a value indicating whether this instance is new.
		/// </summary>
		/// <value><c>true</c> if this instance is new; otherwise, <c>false</c>.</value>
		public bool IsNew 
		{
			// IsNew is the inverse of isLoaded, the field IsLoaded returns.
			get { return !isLoaded; }
			set { isLoaded = !value; }
		}

		/// <summary>
		/// Gets or sets a value indicating whether this instance is compressed.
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
		/// Gets or sets the RawData of this file
		/// </summary>
		public override byte[] RawData 
		{
			get { return rawData; }
			set 
			{
				// Assigning bytes here marks the entry dirty but does not run Decode, so Filename
				// and SoundName keep their old values until the next Load.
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
			// OnLoaded is called only after Decode, so the filename and sound name are already
			// filled when it runs.
			suppressLoadEvent = true;
			base.Load(filename);
			Decode();
			suppressLoadEvent = false;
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
			Decode();
			suppressLoadEvent = false;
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
			Decode();
			suppressLoadEvent = false;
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
			// Encode must run first so that base.Save writes bytes rebuilt from the current fields
			// rather than the last loaded ones.
			// Bytes set by hand through RawData are written as they are.
			if (!newRawData)
				Encode();
			base.Save(filename);
		}
  
		/// <summary>
		/// Returns the current rawdata of the Object
		/// </summary>
		/// <returns>rawdata</returns>
		public override byte[] Save() 
		{ 
			if (!newRawData)
				Encode();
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
				Encode();
			base.Save(stream); 
		}
		#endregion
		#region methods manipulating the rawdata

		/// <summary>
		/// decodes the loaded fwav file, that is all.
		/// </summary>
		private void Decode () 
		{
			// At least 65 bytes are needed: the 64-byte filename field plus one byte of sound
			// name. Shorter or null data leaves both fields unchanged.
			if (this.rawData!= null && rawData.Length >= (64+1))
			{
				//read all informations from the rawdata array
				BinaryReader reader = new BinaryReader(new MemoryStream(rawData));
				byte[] fname = reader.ReadBytes(64);
				// The padding is not trimmed, so Filename keeps all 64 characters with the
				// trailing NULs, and Encode then appends no padding.
				this.m_fwavFilename = new ASCIIEncoding().GetString(fname);
				// Everything after the filename field, less the terminating zero byte that Encode
				// writes back, becomes the sound name.
				byte[] sname = reader.ReadBytes(rawData.Length-64);
				this.m_fwavSoundName = new ASCIIEncoding().GetString(sname).TrimEnd(new char[]{'\0'});
				
			}
			// Dirty is cleared even when the data was too short to decode.
			this.isDirty = false;
		}
    
		/// <summary>
		/// Encodes the current fwav fileinformation to a byte array used for saving.
		/// </summary>
		private void Encode() 
		{
			MemoryStream filedata = new MemoryStream();
			BinaryWriter bw = new BinaryWriter(filedata);

			if (this.m_fwavSoundName.Length == 0)
				throw new NullReferenceException("no valid soundname detected.");

			if (this.m_fwavFilename.Length != 0)
				bw.Write(new ASCIIEncoding().GetBytes(this.m_fwavFilename));
			// Pads the filename to exactly 64 bytes, e.g. "abc" gives 3 bytes plus 61 zeros. A
			// filename over 64 characters makes the size negative and throws.
			byte[] tmp01 = new byte[64-this.m_fwavFilename.Length];
			bw.Write(tmp01);

			if (this.m_fwavSoundName.Length != 0)
				bw.Write(new ASCIIEncoding().GetBytes(this.m_fwavSoundName));
			
			byte tmp02 = 0;
			bw.Write(tmp02);
			
			// Layout is the 64-byte filename, the sound name, then one zero byte; "abc" with "snd"
			// gives 64 + 3 + 1 = 68 bytes.
			this.rawData = filedata.ToArray();
		}
		#endregion
	}
}
