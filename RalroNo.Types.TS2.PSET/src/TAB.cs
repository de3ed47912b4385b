/*
 * Parses a line-based text table of comment blocks and key definitions into an ordered list, and
 * writes that list back. Load lets the base class fill rawData, then Decode turns the text into
 * TABComment and KeyDefinition objects in Items, and only then raises Loaded. Save first rebuilds
 * rawData from Items with Encode, unless RawData was assigned directly, and raises Saved after the
 * base call returns. The suppress flags are set around each base call, and the event is raised
 * here after Decode or Encode.
 */
using System;
using System.IO;
using RalroNo.DBPF.IO;
using System.Runtime.CompilerServices;
using System.Collections;
using System.Collections.Specialized;

namespace RalroNo.Types.TS2
{
	public class TAB : Unknown, IDisposable, ICloneable, IFileStats, IRawData, ILoadable, ISavable
	{
		#region Private Variables
		private string							m_TABType;
		/// <summary>
		/// Holds TABComment and KeyDefinition objects in file order; Decode replaces this list and
		/// Encode reads it.
		/// </summary>
		private System.Collections.ArrayList	m_items;
		#endregion

		#region Constructors / Destructors
		public TAB() : base()
		{
			m_TABType = "";
			m_items = new System.Collections.ArrayList();
		}
		#endregion

		#region Public Properties
		public string TABType
		{
			get
			{
				return m_TABType;
			}
			set
			{
				m_TABType = value;
			}
		}

		public System.Collections.ArrayList Items
		{
			get
			{
				return m_items;
			}
			set
			{
				m_items = value;
			}
		}
		#endregion

		#region IDisposable Members

		public void	Dispose() 
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected override void	Dispose(bool disposing) 
		{
			if(disposing) 
			{
			}
			// Release unmanaged resources. If disposing is false,
			// only the following code is executed.
			// Call Dispose on your base class.
			base.Dispose(disposing);
		}


		#endregion

		#region ICloneable Members

		public override object Clone()
		{
			// Make shallow copy
			TAB tab = (TAB)base.Clone();

			tab.m_TABType = this.m_TABType;
			// The clone gets the same ArrayList instance, so adding or removing items in either
			// TAB also changes the other.
			tab.m_items = this.m_items;

			return tab;
		}

		#endregion

		#region IFileStats Members

		public bool IsDirty
		{
			get{ return isDirty; }
			// The setter goes through base.IsDirty, while the getter reads the field directly.
			set{ base.IsDirty = value; }
		}

		public bool IsLoaded
		{
			get{ return isLoaded; }
		}

		public bool IsNew
		{
			get{ return isNew; }
			set{ isNew = value; }
		}

		public bool IsCompressed
		{
			get{ return isCompressed; }
			set{ isCompressed = value; }
		}
		
		public override byte[] RawData
		{
			get
			{
				return rawData;
			}
			set
			{
				rawData = value;
				// With newRawData set, each Save overload skips Encode and writes these bytes as
				// they are, so edits to Items are not saved.
				newRawData = true;
				isDirty = true;
			}
		}
		
		#endregion
		#region ILoadable Members
		public override void Load(string filename) 
		{
			suppressLoadEvent=true;
			base.Load(filename);
			Decode();
			// The flag is cleared before OnLoaded, so the Loaded event is raised with Items
			// already filled.
			suppressLoadEvent=false;
			base.OnLoaded();
		}

		public override void Load(byte[] data) 
		{
			suppressLoadEvent = true;
			base.Load(data);
			Decode();
			suppressLoadEvent = false;
			base.OnLoaded();
		}

		public override void Load(Stream stream, uint size) 
		{
			suppressLoadEvent = true;
			base.Load(stream, size);
			Decode();
			suppressLoadEvent = false;
			base.OnLoaded();
		}
		#endregion

		#region ISavable Members
		/// <summary>
		/// rawData is refreshed first, unless it was set by hand. suppressSaveEvent is set while the
		/// base writes the data, and Saved is raised after that.
		/// </summary>
		public override void Save(string filename) 
		{
			if (!newRawData)
				Encode();
			suppressSaveEvent=true;
			base.Save(filename);
			suppressSaveEvent=false;
			base.OnSaved();
		}

		public override byte [] Save()
		{
			if (!newRawData)
				Encode();
			suppressSaveEvent=true;
			byte[] data = base.Save();
			suppressSaveEvent=false;
			base.OnSaved();
			return data;
		}

		public override void Save(Stream stream)
		{
			if (!newRawData)
				Encode();
			suppressSaveEvent=true;
			base.Save(stream);
			suppressSaveEvent=false;
			base.OnSaved();
		}
		#endregion

		#region TAB In Out Methods
		private void Decode()
		{
			// ReadLine accepts \n, \r and \r\n endings, and StreamReader detects a byte order mark
			// if one is present.
			StreamReader sr = new StreamReader(new System.IO.MemoryStream(rawData));
			m_items = new System.Collections.ArrayList();
			string line="";
			string data="";
			string comd="";
			// CD tracks the current state: 0 means nothing is pending, 1 means data holds one key
			// line, 2 means comd holds a comment block. For example, the lines ";a", ";b", "K",
			// "L" give one comment ";a\n;b", then separate KeyDefinitions for K and L.
			int CD=0;
			while ((line = sr.ReadLine()) != null)
			{
				if (line.Length > 0)
				{
					if (line[0] == ';')
					{
						// A pending key line is stored first, so a comment that follows a key
						// starts a new TABComment block.
						if(CD==1){ //End of Process and new Commend
							KeyDefinition key = new KeyDefinition(data);
							m_items.Add(key);
							data = string.Empty;
							CD=0;
						}
						if(CD==2){ //Staying within comment state
							comd = comd+"\n"+line;
						}else{ //New Comment
							CD=2;
							comd=line;
						}
					}else{
						// Each non-comment line becomes its own KeyDefinition, so the previous key
						// line is stored before data is replaced.
						if(CD==1){
							KeyDefinition key = new KeyDefinition(data);
							m_items.Add(key);
							data = string.Empty;
						}
						if(CD==2){ // End of Comment and New KD
							TABComment comment = new TABComment(comd);
							m_items.Add(comment);
							comd = string.Empty;
							CD=1;
							data=line;
						}else{ //Staying within KD state
							CD=1;
							data=line;
						}
					}
				}
			}
			// The last pending item has no following line to trigger its flush, so it is stored
			// here.
			if(CD==1) {
				KeyDefinition key = new KeyDefinition(data);//Store Last Entry in stream
				m_items.Add(key);
				data = string.Empty;
			}
			if(CD==2){
				TABComment comment = new TABComment(comd);
				m_items.Add(comment);
				comd=string.Empty;
			}
			// A freshly decoded table is not dirty, even though m_items was replaced.
			isDirty=false;
		}

		private void Encode()
		{
			MemoryStream ms = new MemoryStream();
			// StreamWriter(Stream) writes UTF-8 without a byte order mark.
			StreamWriter sw = new StreamWriter(ms);
			for(int i=0; i<m_items.Count; i++)
			{
				object o = m_items[i];
				// These checks compare exact types, so any other object in Items, including a
				// subclass, is skipped.
				if(o.GetType()==typeof(TABComment))
				{
					TABComment entry = (TABComment)m_items[i];
					entry.Save(sw);
				}
				if(o.GetType()==typeof(KeyDefinition))
				{
					KeyDefinition entry = (KeyDefinition)m_items[i];
					entry.Save(sw);
				}
			}
			// Without Flush, text still buffered in the writer would be missing from ms.ToArray().
			sw.Flush();
			rawData = ms.ToArray();
		}
		#endregion
	}

	/// <summary>
	/// Holds one block of consecutive ';' lines. Save adds a blank line after the block, and Decode
	/// skips blank lines, so the separator does not change what is loaded back.
	/// </summary>
	public class TABComment
	{
		#region Private Variables
		private System.Collections.Specialized.StringCollection m_comment;
		#endregion

		#region ConDeCons
		public TABComment(string comd)
		{
			m_comment = new StringCollection();
			Load(comd);
		}
		#endregion

		#region Public
		public System.Collections.Specialized.StringCollection Comment
		{
			get
			{
				return m_comment;
			}
		}
		#endregion

		#region Private
		private void Load(string comd)
		{
			StringReader sr = new StringReader(comd);
			string line = string.Empty;
			while ((line = sr.ReadLine()) != null)
			{
				if (line.Length > 0)
				{
					// Lines that do not start with ';' are dropped, so only comment lines are
					// kept.
					if (line.StartsWith(";")) m_comment.Add(line);
				}
			}

		}
		#endregion

		#region Streaming
		internal void Save(StreamWriter sw)
		{
			for(int i=0;i<m_comment.Count; i++)
			{
				string comment = m_comment[i];
				sw.WriteLine(comment);
			}
			sw.WriteLine();
		}
		#endregion
	}

	/// <summary>
	/// Holds one parsed key line of the form keys = id data "name", with up to three key words and
	/// up to three data words.
	/// </summary>
	public class KeyDefinition
	{
		#region Private Variables
		private string m_key1;
		private string m_key2;
		private string m_key3;
		private string m_id;
		private string m_data1;
		private string m_data2;
		private string m_data3;
		private string m_name;
		#endregion

		#region ConDeCons
		public KeyDefinition(string data) { Load(data); }
		#endregion

		#region Public
		public string Key1
		{
			get{ return m_key1; }
			set{ m_key1 = value; }
		}
		public string Key2
		{
			get{ return m_key2; }
			set{ m_key2 = value; }
		}
		public string Key3
		{
			get{ return m_key3; }
			set{ m_key3 = value; }
		}
		public string FunctID
		{
			get{ return m_id; }
			set{ m_id = value; }
		}
		public string Data1
		{
			get{ return m_data1; }
			set{ m_data1 = value; }
		}
		public string Data2
		{
			get{ return m_data2; }
			set{ m_data2 = value; }
		}
		public string Data3
		{
			get{ return m_data3; }
			set{ m_data3 = value; }
		}
		public string FunctName
		{
			get{ return m_name; }
			set{ m_name = value; }
		}
		#endregion

		#region Private
		private void Load(string data)
		{
			StringReader sr = new StringReader(data);
			string line = string.Empty;
			while ((line = sr.ReadLine()) != null)
			{
				char c = line[0];
				if(line.Length > 0)
				{
					//Define Key
					string row = line;
					// Only the text before the first '=' is used as the key, and only the text
					// between the first and second '=' as pieces.
					string[] split1 = row.Split('=');
					string[] split2;
					string key = split1[0];
					key = key.Trim();
					string pieces = split1[1];
					pieces = pieces.Trim();
					// Splitting on single spaces means repeated spaces create empty parts that
					// count toward the length; four or more parts match no case, and the key
					// fields keep their earlier values.
					split2 = key.Split(' ');
					switch(split2.Length)
					{
						case 1: 
						{
							m_key1 = split2[0];
							m_key2 = string.Empty;
							m_key3 = string.Empty;
							break;
						}
						case 2: 
						{
							m_key1 = split2[0];
							m_key2 = split2[1];
							m_key3 = string.Empty;
							break;
						}
						case 3: 
						{
							m_key1 = split2[0];
							m_key2 = split2[1];
							m_key3 = split2[2];
							break;
						}
					}
					// If pieces has no space, m_id, the data fields and m_name all stay unset.
					int id = pieces.IndexOf(' ');
					if (id >= 0)
					{
						m_id = pieces.Substring(0, id);
						m_id = m_id.Trim();
						int name = pieces.IndexOf('"');
						if ((name) >= 0)
						{
							// Trace for pieces `0x10 x y "Name"`: the space is at 4 and the quote
							// at 9, so Substring(4, 4) is " x y", which trims to data1 "x" and
							// data2 "y".
							string d = pieces.Substring(id, name - 1 - id);
							d = d.Trim();
							if (d.Length > 0)
							{
								string[] data2 = d.Split(' ');
								switch(data2.Length)
								{
									case 1: 
									{
										m_data1 = data2[0];
										m_data2 = string.Empty;
										m_data3 = string.Empty;
										break;
									}
									case 2: 
									{
										m_data1 = data2[0];
										m_data2 = data2[1];
										m_data3 = string.Empty;
										break;
									}
									case 3: 
									{
										m_data1 = data2[0];
										m_data2 = data2[1];
										m_data3 = data2[2];
										break;
									}
								}
							}
							else
							{
								m_data1 = string.Empty;
								m_data2 = string.Empty;
								m_data3 = string.Empty;
							}
							// This drops the last character of pieces, which is expected to be the
							// closing quote; in the trace, Substring(10, 15-9-2) gives "Name".
							m_name = pieces.Substring(name + 1, pieces.Length - name - 2);
						}
					}
				}
			}
		}
		#endregion

		#region Streaming
		internal void Save(StreamWriter sw)
		{
			string item = "";
			item = item+m_key1;
			if(m_key2!=string.Empty) item = item+' '+m_key2;
			if(m_key3!=string.Empty) item = item+' '+m_key3;
			// The keys are padded to 23 characters, so the '=' falls at column 24 whenever the
			// keys are shorter than that, e.g. "A B" plus 20 spaces, then `= 0x10 x y "Name"`.
			item = item.PadRight(23, ' ');
			item = item+"= "+m_id;
			if(m_data1!=string.Empty) item = item+' '+m_data1;
			if(m_data2!=string.Empty) item = item+' '+m_data2;
			if(m_data3!=string.Empty) item = item+' '+m_data3;
			item = item+' '+'"'+m_name+'"';

			sw.WriteLine(item);
		}
		#endregion
	}
}
