using System;
using System.IO;
using System.Text;
using RalroNo.DBPF;
using RalroNo.DBPF.IO;

namespace RalroNo.Types.SC4
{
	/// <summary>
	/// Model object designed to represent LTEXT File
	/// </summary>
	public class LTEXT : Unknown
	{
		/// <summary>
		/// Holds the character count from the header on load, or the string length after Data is
		/// set; the two can differ.
		/// </summary>
		private int nLength;
		private string sData;

		/// <summary>
		/// Default constructor
		/// </summary>
		public LTEXT()
		{
			//initialize Object
			this.nLength = 0;
			// Empty rather than null so the Data setter and Encode always have a string to work
			// with.
			this.sData = "";
		}
		
		#region Property Definitions
		
		/// <summary>
		/// Length of the data section
		/// </summary>
		public int Length
		{
			get { return nLength; } 
			set { nLength= value; }
		}
		
		/// <summary>
		/// Data Value
		/// </summary>
		public string Data
		{
			get { return sData; } 
			// Setting the text always resets Length to the character count, replacing any value
			// read from the header.
			set { 
                // Set Object property
				sData= value;
				 
				// Update length property
				nLength = this.sData.Length;

				// Mark the edit so that the package saves this resource
				isDirty = true;
			}
		}
		#endregion
		#region Method Implementations

		/// <summary>
		/// Loads a DBPF file from the path specified.
		/// </summary>
		/// <param name="filename">Full path to the file to load.</param>
		public override void Load(string filename)
		{
			//flag this Load as internal so OnLoaded 
			//event is not yet fired.
			this.suppressLoadEvent = true;
						
			//call base Load method
			base.Load(filename);
			
			//interpret rawdata
			Decode();
			
			//unflag the Load process and fire event
			this.suppressLoadEvent = false;
			// Fired only after Decode so that handlers already see the decoded Data and Length.
			base.OnLoaded();
		}
		
		/// <summary>
		/// Loads a DBPF file from the binary data provided.
		/// </summary>
		/// <param name="data">Binary data which represents a DBPF file</param>
		public override void Load(byte[] data)
		{
			//flag this Load as internal so OnLoaded 
			//event is not yet fired.
			this.suppressLoadEvent = true;
			
			//call base Load method
			base.Load(data);
			
			//interpret rawdata
			Decode();
			
			//unflag the Load process and fire event
			this.suppressLoadEvent = false;
			// As with the file overload, the event waits until Decode has filled Data and Length.
			base.OnLoaded();
		}
		
		/// <summary>
		/// Loads a DBPF file from the stream provided.
		/// </summary>
		/// <param name="stream">Input Stream</param>
		public override void Load(Stream stream, uint size)
		{
			//flag this Load as internal so OnLoaded 
			//event is not yet fired.
			this.suppressLoadEvent = true;
			
			//call base Load method
			base.Load(stream, size);
			
			//interpret rawdata
			Decode();
			
			//unflag the Load process and fire event
			this.suppressLoadEvent = false;
			// Runs last, once base loading and decoding have both finished.
			base.OnLoaded();
		}
		
		/// <summary>
		/// Saves a DBPF file to the path specified.
		/// </summary>
		/// <param name="filename">Full way to the file to save.</param>
		public override void Save(string filename)
		{
			
			//encode DATA string
			if (!newRawData)
				Encode();
			
			//call base Save method
			base.Save (filename);
		}
		
		/// <summary>
		/// Returns the DBPF file in binary format (byte[]).
		/// </summary>
		/// <returns>Bytes of the DBPF file</returns>
		public override byte[] Save()
		{
			
			//encode DATA string
			if (!newRawData)
				Encode();
			
			//call base Save method
			return base.Save();
		}
		
		/// <summary>
		/// Saves the DBPF file to a given stream.
		/// </summary>
		/// <param name="stream">Output Stream</param>
		public override void Save(Stream stream)
		{
			
			//encode DATA string
			if (!newRawData)
				Encode();
			
			//call base Save method
			base.Save(stream);
		}
		#endregion
		#region IComponent Method Implementation

		/// <summary> 
		/// Provides direct access to the raw section data within the DBPF file.
		/// This includes any record data, but excludes record headers or footers.
		/// </summary>
		/// <remarks> 
		/// Setting this value will update all other object accessors to the values in this raw data.
		/// </remarks>
		public override byte[] RawData
		{
			get { return this.rawData; }
			// Any assignment decodes again at once, so at least four bytes are needed or Decode
			// throws.
			set { 
				// set rawdata element
				base.RawData = value;
				
				// interpret rawdata
				Decode();
			}
		}
		
		/// <summary>
		/// Flags the DBPF file as a new, unsaved file.
		/// </summary>
		public override bool IsNew
		{
			get { return base.IsNew; }
			set { base.IsNew = value; }
		}
		
		/// <summary>
		/// Determines whether this object has been loaded.
		/// </summary>
		public override bool IsLoaded
		{
			get { return base.IsLoaded; }
		}
		
		/// <summary>
		/// Flags the DBPF file as to whether it should be written to a save format
		/// which supports file compression.
		/// </summary>
		public override bool IsCompressed
		{
			get { return base.IsCompressed; }
			set { base.IsCompressed = value; }
		}
		
		/// <summary>
		/// Determines whether this object has been changed since it was last saved.
		/// </summary>
		public override bool IsDirty
		{
			get { return base.IsDirty; }
		}
		
		/// <summary>
		/// Creates a copy of this object.
		/// </summary>
		/// <returns>A deep copy of the current DBPFFile object.</returns>
		public override object Clone()
		{
			// No LTEXT fields are copied here; the clone holds whatever the base copy carries.
			return (LTEXT) base.Clone();
		}
		
		/// <summary>
		/// Tidies up and consumed resources
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// call inherited  method
			base.Dispose(disposing);
		}

		#endregion
		#region Private methods

		/// <summary>
		/// Interprets this.rawData 
		/// </summary> 
		private void Decode()
		{
			//create reader for the raw data
			//[LTEXT uses LittleEndian]
			BinaryReader br = new BinaryReader(new MemoryStream(this.rawData));
			
			//interpret Length value
			int nLen = br.ReadInt16();
			
			//skip next two bytes
			br.ReadBytes(2);
			
			//read all text as bytes
			byte[] baData = br.ReadBytes(Convert.ToInt32(br.BaseStream.Length - 4));
			
			//convert all text to a string (two bytes per character)
			string scriptData = System.Text.Encoding.Unicode.GetString(baData);

			// The text is everything after the four-byte header read as UTF-16, so 10 trailing
			// bytes give 5 characters.
			sData = scriptData;
			// Length keeps the 16-bit header value as read and is not checked against the decoded
			// text.
			nLength = nLen;
			br.Close();
		}
		
		/// <summary>
		/// Writes the properties of this object to a writer.
		/// </summary>	
		private void Encode()
		{
			//create output stream
			MemoryStream ms = new MemoryStream();
			
			//create writer
			//[LTEXT uses LittleEndian]
			BinaryWriter bw = new BinaryWriter(ms);
			
			//write the length and header values (16 bits each, as Decode reads them)
			bw.Write((short)this.nLength);
			// The header value is fixed and is written the same way on every save.
			bw.Write((short)17);
			
			//write the sData string (two bytes per character)
			bw.Write(System.Text.Encoding.Unicode.GetBytes(this.sData));
			
			//close the stream
			bw.Close();
			this.rawData = ms.ToArray();
		}
		#endregion
	}
}
