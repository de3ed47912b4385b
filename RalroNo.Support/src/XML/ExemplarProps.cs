/*
 * Reads a property description file into a single process-wide lookup of ExemplarPropInfo records,
 * grouped by name. Instance creates the one object lazily under a lock, and PropertyDictionary
 * holds nothing until Load has read a file. Load walks every group element and turns each property
 * element carrying one hex number, or a hex range, into one record per number, added under the
 * group's name. A property that fails to parse is written to debug output and skipped, and the
 * rest still load.
 */
using System.Xml;
using System.Diagnostics;
using DraleRen.Collections;
namespace RalroNo.Support.XML
{
	public struct ExemplarPropInfo
	{
		public int number;
		public string name;
		public string type;
		public string desc;
		public string example;
		/// <summary>
		/// True means fixed length; it is set when lengthtype is missing or equals fixed, and any
		/// other lengthtype value makes it false.
		/// </summary>
		public bool lengthType;
		/// <summary>
		/// Defaults to 0 for fixed and 1 for variable length unless a length attribute gives the
		/// count.
		/// </summary>
		public int defReps;
		public string defVals;
		/// <summary>
		/// Strings start empty rather than null, so fields the file omits read as empty strings.
		/// </summary>
		public static ExemplarPropInfo Empty { get { return new ExemplarPropInfo() { number = 0, name = string.Empty, type = string.Empty, desc = string.Empty, example = string.Empty, lengthType = false, defReps = 0, defVals = string.Empty }; } }
	}
	public class ExemplarProps
	{
		// Singleton pattern.
		private static volatile ExemplarProps m_instance;
		private static object m_syncRoot = new object();
		public static ExemplarProps Instance
		{
			get
			{
				// The unlocked check skips locking once the instance exists. The second check
				// inside the lock stops two racing threads from each creating one, and volatile
				// makes the stored reference visible to other threads.
				if (m_instance == null)
				{
					lock (m_syncRoot)
					{
						if (m_instance == null)
							m_instance = new ExemplarProps();
					}
				}
				return m_instance;
			}
		}
		
		/// <summary>
		/// Null until Load reads an existing file; each Load that parses its file replaces it with
		/// a new dictionary.
		/// </summary>
		private CategoryDictionary m_propDict;
		public CategoryDictionary PropertyDictionary { get { return m_propDict; } }
		private ExemplarProps()
		{

		}
		public void Load(string path)
		{
			// A missing file leaves the current dictionary as it was and raises no error.
			if (!System.IO.File.Exists(path)) return;
			
			XmlDocument doc = new XmlDocument();
			// With no resolver, external DTDs or entities referenced by the file are not fetched.
			doc.XmlResolver = null;
			doc.Load(path);
			XmlElement root = doc.DocumentElement;
			// The // path matches group elements at any depth, not only children of the root.
			XmlNodeList groupList = root.SelectNodes("//group");

			m_propDict = new CategoryDictionary();
			foreach (XmlElement group in groupList)
			{
				if (group.HasChildNodes && group.HasAttribute("name"))
				{
					string groupName = group.Attributes["name"].Value;				
					XmlNodeList propList = group.SelectNodes("property");
					foreach (XmlElement property in propList)
					{
						// Holds the parsed number for the debug message; it stays 0 for range
						// properties or when parsing fails before it is set.
						uint num = 0;
						try
						{
							if (property.HasAttribute("num") && property.HasAttribute("name"))
							{
								ExemplarPropInfo prop = ExemplarPropInfo.Empty;
								// Characters 2 to 9 are read as hex after a two-character prefix,
								// so 0x0000001A gives 26; a value shorter than ten characters
								// throws and lands in the catch.
								prop.number = System.Int32.Parse(property.Attributes["num"].Value.Substring(2, 8), System.Globalization.NumberStyles.HexNumber);
								prop.name = property.Attributes["name"].Value;
								if (property.HasAttribute("desc"))
									prop.desc = property.Attributes["desc"].Value;
								if (property.HasAttribute("type"))
									prop.type = property.Attributes["type"].Value;
								prop.lengthType = true;
								if (property.HasAttribute("lengthtype"))
								{
									string lengthTypeString = property.Attributes["lengthtype"].Value;
									if (lengthTypeString == "fixed")
										prop.lengthType = true;
									else // Assume variable length.
										prop.lengthType = false;
								}
								if (prop.lengthType)
									prop.defReps = 0;
								else 
									prop.defReps = 1;
								if (property.HasAttribute("length"))
									prop.defReps = System.Int32.Parse(property.Attributes["length"].Value);
								prop.defVals = "";
								if (property.HasAttribute("value"))
									prop.defVals = property.Attributes["value"].Value;
								num = (uint)prop.number;
								m_propDict.Add(groupName, prop.number, prop);
							}
							else if (property.HasAttribute("num1") && property.HasAttribute("num2") && property.HasAttribute("name"))
							{
								string name = property.Attributes["name"].Value;
								string desc = "";
								if (property.HasAttribute("desc"))
									desc = property.Attributes["desc"].Value;
								string type = "";
								if (property.HasAttribute("type"))
									type = property.Attributes["type"].Value;
								int num1 = System.Int32.Parse(property.Attributes["num1"].Value.Substring(2, 8), System.Globalization.NumberStyles.HexNumber);
								int num2 = System.Int32.Parse(property.Attributes["num2"].Value.Substring(2, 8), System.Globalization.NumberStyles.HexNumber);
								// Swapping lets the two ends of the range appear in either order.
								if (num1 > num2)
								{
									int tempNum = num2;
									num2 = num1;
									num1 = tempNum;
								}
								// The upper end is excluded: num1 0x10 and num2 0x13 add 0x10,
								// 0x11 and 0x12, all with the same name, description and type.
								for (int i = num1; i < num2; i++)
								{
									ExemplarPropInfo prop = ExemplarPropInfo.Empty;
									prop.number = i;
									prop.name = name;
									prop.desc = desc;
									prop.type = type;
									prop.lengthType = true;
									if (property.HasAttribute("lengthtype"))
									{
										string lengthTypeString = property.Attributes["lengthtype"].Value;
										if (lengthTypeString == "fixed")
											prop.lengthType = true;
										else // Assume variable length.
											prop.lengthType = false;
									}
									if (prop.lengthType)
										prop.defReps = 0;
									else
										prop.defReps = 1;
									if (property.HasAttribute("length"))
										prop.defReps = System.Int32.Parse(property.Attributes["length"].Value);
									prop.defVals = "";
									if (property.HasAttribute("value"))
										prop.defVals = property.Attributes["value"].Value;
									m_propDict.Add(groupName, i, prop);
								}
							}
						}
						catch(System.Exception e)
						{
							// Because the catch is per property, one bad entry does not stop the
							// remaining properties or groups.
							Debug.WriteLine("RalroNo.Support.XML: Error parsing properties.xml: Number = 0x" + num.ToString("X8"));
							Debug.WriteLine(e);
						}
					}
				}
			}
		}
	}
}
