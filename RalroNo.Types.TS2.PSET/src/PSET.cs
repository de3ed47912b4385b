using System;
using System.IO;
using RalroNo.DBPF.IO;
using System.Runtime.CompilerServices;
using System.Text;
using System.Xml;

namespace RalroNo.Types.TS2
{
	/// <summary>
	/// Property set stored as ASCII XML. Load parses the raw bytes into m_properties, and Save
	/// rebuilds the XML from m_properties before the base class writes it.
	/// </summary>
	public class PSET : BasePSET, ILoadable, ISavable, IRawData, ICloneable, IDisposable
	{
		#region Constructors / Destructors
		public PSET() : base()
		{
		}

		#endregion

		#region ILoadable Members

		public new event LoadSaveEventHandler Loaded
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { base.Loaded += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { base.Loaded -= value; }
		}

		/// <summary>
		/// OnLoaded is raised only after Decode has run, so listeners see the decoded properties.
		/// </summary>
		public override void Load(string filename) 
		{
			suppressLoadEvent=true;
			base.Load(filename);
			Decode();
			base.OnLoaded();
		}

		public override void Load(byte[] data) 
		{
			suppressLoadEvent=true;
			base.Load(data);
			Decode();
			base.OnLoaded();
		}

		public override void Load(Stream stream, uint size) 
		{
			suppressLoadEvent = true;
			base.Load(stream, size);
			Decode();
			base.OnLoaded();
		}

		#endregion

		#region ISavable Members

		public new event LoadSaveEventHandler Saved
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { base.Saved += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { base.Saved -= value; }
		}

		/// <summary>
		/// Encode must run first, unless raw data was set by hand, so that rawData holds the current
		/// properties when the base writes it.
		/// </summary>
		public override void Save(string filename) 
		{
			if (!newRawData)
				Encode();
			base.Save(filename);
		}

		public override byte [] Save()
		{
			if (!newRawData)
				Encode();
			return base.Save();
		}

		public override void Save(Stream stream)
		{
			if (!newRawData)
				Encode();
			base.Save(stream);
		}
		#endregion

		#region IRawData Members

		public override byte[] RawData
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
		#endregion

		#region ICloneable Members

		public object Clone()
		{
			return null;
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

		#region IO Methods
		private void Decode()
		{
			// ASCII on both read and write; bytes outside ASCII decode as '?'.
			string xmltext = System.Text.Encoding.ASCII.GetString(rawData);
			System.Xml.XmlDocument xml = new System.Xml.XmlDocument();
			xml.LoadXml(xmltext);
			XmlNodeList list = xml.DocumentElement.ChildNodes;
			// Every child of the root must be an element, since the foreach cast throws on any
			// other node kind.
			foreach(XmlElement node in list ){
				// Elements without both key and type are skipped entirely.
				if(node.HasAttribute("key") && node.HasAttribute("type")){
					Property prop = new Property();
					prop.parent = this;
					prop.Name = node.Attributes["key"].Value;
					uint val=0;
					string tval = node.Attributes["type"].Value;
					tval = tval.ToLower();
					// Strips a "0x" prefix, so "0x0C264712" becomes "0c264712" and parses as hex
					// 0x0C264712.
					if(tval.Length > 1 && tval[1]=='x') tval = tval.Substring(2,tval.Length-2);
					val = UInt32.Parse(tval, System.Globalization.NumberStyles.HexNumber); 
					switch(val){
							//Values within XML as defined in dbpf.dtd that are not found under the EATEXT's Resource.cfg
							//Values within Resource.cfg that are not found in dbpf.dtd are not processed by the XML decoder
						case 0x0C264712://TYPE_int32
							prop.Data = Int32.Parse(node.InnerText); 
							break;
						case 0xB8BEA18://TYPE_string
							prop.Data = node.InnerText; 
							break;
						case 0xABC78708://TYPE_float32
							// Single.Parse here and ToString in Encode both use the invariant
							// culture, so the decimal separator is a point on every machine.
							prop.Data = Single.Parse(node.InnerText, System.Globalization.CultureInfo.InvariantCulture);
							break;
						case 0xCBA908E1://TYPE_boolean
							string tv = node.InnerText.ToLower();
							Byte v;
							if(tv=="false"){
								prop.Data = false;
							}else if(tv=="true"){
								prop.Data = true;
							}else{
								// Any other text must parse as a byte from 0 to 255; nonzero means
								// true.
								v = Byte.Parse(node.InnerText);
								if(v == 0)
									prop.Data = false;
								else
									prop.Data = true;
							}
							break;
						case 0xEB61E4F7:
							string str = node.InnerText;
							// Negative text is parsed as Int32 and cast, so "-1" is stored as
							// 4294967295 and Encode writes it back in that form.
							if(str[0]=='-')
								prop.Data = (uint)Int32.Parse(str);//TYPE_AnyUint32
							else
								prop.Data = UInt32.Parse(str);//TYPE_AnyUint32
							break;
					}
					m_properties.Add(prop);
				}
			}
		}
		private void Encode()
		{
			XmlDocument xml = new System.Xml.XmlDocument();
			// The root is always cGZPropertySetString, whatever root the loaded text had.
			xml.LoadXml("<cGZPropertySetString />");
			XmlElement ele;
			XmlAttribute attr;
			string str;
			foreach(Property prop in m_properties) 
			{
				// Only these five type codes are written; properties of any other DataType are
				// left out of the output.
				switch(prop.DataType){
						//Values within Resource.cfg that can be encoded into the XML
					case 0x0C264712://TYPE_int32
						ele = xml.CreateElement("AnyInt32");
						attr = xml.CreateAttribute("key");
						attr.Value = prop.Name.ToString();
						ele.Attributes.Append(attr);
						attr = xml.CreateAttribute("type");
						attr.Value = "0x0C264712";
						ele.Attributes.Append(attr);
						ele.InnerText = prop.Data.ToString();
						xml.DocumentElement.AppendChild(ele);
						break;
					case 0xB8BEA18://TYPE_string
						ele = xml.CreateElement("AnyString");
						attr = xml.CreateAttribute("key");
						attr.Value = prop.Name.ToString();
						ele.Attributes.Append(attr);
						attr = xml.CreateAttribute("type");
						// Written with a leading zero; this is the same value as the 0xB8BEA18
						// case.
						attr.Value = "0x0B8BEA18";
						ele.Attributes.Append(attr);
						ele.InnerText = prop.Data.ToString();
						xml.DocumentElement.AppendChild(ele);
						break;
					case 0xABC78708://TYPE_float32
						ele = xml.CreateElement("AnyFloat32");
						attr = xml.CreateAttribute("key");
						attr.Value = prop.Name.ToString();
						ele.Attributes.Append(attr);
						attr = xml.CreateAttribute("type");
						attr.Value = "0xABC78708";
						ele.Attributes.Append(attr);
						ele.InnerText = Convert.ToString(prop.Data, System.Globalization.CultureInfo.InvariantCulture);
						xml.DocumentElement.AppendChild(ele);
						break;
					case 0xCBA908E1://TYPE_boolean
						ele = xml.CreateElement("AnyBoolean");
						attr = xml.CreateAttribute("key");
						attr.Value = prop.Name.ToString();
						ele.Attributes.Append(attr);
						attr = xml.CreateAttribute("type");
						attr.Value = "0xCBA908E1";
						ele.Attributes.Append(attr);
						// A bool Data writes "True" or "False". Decode lowercases the text before
						// comparing, so it reads back.
						ele.InnerText = prop.Data.ToString();
						xml.DocumentElement.AppendChild(ele);
						break;
					case 0xEB61E4F7://TYPE_AnyUint32
						ele = xml.CreateElement("AnyUint32");
						attr = xml.CreateAttribute("key");
						attr.Value = prop.Name.ToString();
						ele.Attributes.Append(attr);
						attr = xml.CreateAttribute("type");
						attr.Value = "0xEB61E4F7";
						ele.Attributes.Append(attr);
						ele.InnerText = prop.Data.ToString();
						xml.DocumentElement.AppendChild(ele);
						break;
				}
			}
			str = xml.InnerXml;
			// InnerXml carries no XML declaration.
			rawData = System.Text.Encoding.ASCII.GetBytes(str);
		}
		#endregion
	}
}
