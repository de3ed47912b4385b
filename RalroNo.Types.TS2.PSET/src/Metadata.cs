/*
 * Defines four small records, Category, PersonData, Skill and Career, each mapping its properties
 * to attributes of one XML element. Each Load reads only the attributes that are present and
 * leaves the other fields as they were. Each Save appends a new element with every attribute to
 * baseNode. Ids written in hex use "0x" plus eight digits, and Load parses them by skipping the
 * first two characters.
 */
using System;
using System.Xml;

namespace RalroNo.Types.TS2
{
	#region Category class
	
	/// <summary>
	/// A category with a decimal id, a name and two icon ids stored as hex text.
	/// </summary>
	public class Category
	{
		public Category()
		{
			m_ID = 0;
			m_Name = "";
			m_PrimaryIcon = 0x00000000;
			m_SecondaryIcon = 0x00000000;
			}
		
		
		private int m_ID;
		private string m_Name;
		private uint m_PrimaryIcon;
		private uint m_SecondaryIcon;
		
		public int ID
		{
			get
			{
				return m_ID;
				}
			set
			{
				m_ID = value;
				}
			}
		
		public string Name
		{
			get
			{
				return m_Name;
				}
			set
			{
				m_Name = value;
				}
			}
		
		public uint PrimaryIcon
		{
			get
			{
				return m_PrimaryIcon;
				}
			set
			{
				m_PrimaryIcon = value;
				}
			}
		
		public uint SecondaryIcon
		{
			get
			{
				return m_SecondaryIcon;
				}
			set
			{
				m_SecondaryIcon = value;
				}
			}
		
		#region Load n' Save
	
	/// <summary>
	/// Attributes missing from the element keep the constructor defaults or earlier values. The id
	/// must be decimal text that int.Parse accepts.
	/// </summary>
	internal void Load(XmlNode baseNode)
	{
		XmlElement element = (XmlElement)baseNode;

		if (element.HasAttribute("id"))
			{
			m_ID = int.Parse(element.Attributes["id"].Value);
			}
		if (element.HasAttribute("name"))
			{
			m_Name = element.Attributes["name"].Value;
			}
		if (element.HasAttribute("primaryIcon"))
			{
			// Takes the eight characters after the two-character prefix as hex, e.g. "0x1a2b3c4d"
			// gives 0x1A2B3C4D. A value shorter than ten characters makes Substring throw.
			m_PrimaryIcon = uint.Parse(element.Attributes["primaryIcon"].Value.Substring(2, 8), System.Globalization.NumberStyles.HexNumber);
			}
		if (element.HasAttribute("secondaryIcon"))
			{
			m_SecondaryIcon = uint.Parse(element.Attributes["secondaryIcon"].Value.Substring(2, 8), System.Globalization.NumberStyles.HexNumber);
			}

		}
	
	/// <summary>
	/// Writes all four attributes even when the name is empty or an icon is zero, so a saved
	/// category reloads to the same values.
	/// </summary>
	internal void Save(ref XmlNode baseNode)
	{
		XmlDocument xmlDoc = baseNode.OwnerDocument;
		
		XmlElement node = xmlDoc.CreateElement("category");
		XmlAttribute attribute = null;
		
		attribute = xmlDoc.CreateAttribute ("id");
		attribute.Value = m_ID.ToString();
		node.Attributes.Append (attribute);

		attribute = xmlDoc.CreateAttribute ("name");
		attribute.Value = m_Name;
		node.Attributes.Append (attribute);

		attribute = xmlDoc.CreateAttribute ("primaryIcon");
		// Zero-padded lowercase hex, e.g. icon 255 becomes "0x000000ff", which always gives Load
		// the full ten characters it slices.
		attribute.Value = "0x" + m_PrimaryIcon.ToString("X8").ToLower();
		node.Attributes.Append (attribute);
		
		attribute = xmlDoc.CreateAttribute ("secondaryIcon");
		attribute.Value = "0x" + m_SecondaryIcon.ToString("X8").ToLower();
		node.Attributes.Append (attribute);

		baseNode.AppendChild (node);
		}
		
		#endregion
		}
	#endregion
	#region Person class
	
	/// <summary>
	/// Id and name record with the same attribute handling as Skill.
	/// </summary>
	public class PersonData
	{
		public PersonData()
		{
			m_ID = 0;
			m_Name = "";
			}
		
		
		private int m_ID;
		private string m_Name;
		
		public int ID
		{
			get
			{
				return m_ID;
				}
			set
			{
				m_ID = value;
				}
			}
		
		public string Name
		{
			get
			{
				return m_Name;
				}
			set
			{
				m_Name = value;
				}
			}
		#region Load n' Save
	
	/// <summary>
	/// Reads id as decimal and name as-is; absent attributes leave the fields untouched.
	/// </summary>
	internal void Load(XmlNode baseNode)
	{
		XmlElement element = (XmlElement)baseNode;

		if (element.HasAttribute("id"))
			{
			m_ID = int.Parse(element.Attributes["id"].Value);
			}
		if (element.HasAttribute("name"))
			{
			m_Name = element.Attributes["name"].Value;
			}
		}
	
	internal void Save(ref XmlNode baseNode)
	{
		XmlDocument xmlDoc = baseNode.OwnerDocument;
		
		XmlElement node = xmlDoc.CreateElement("category");
		XmlAttribute attribute = null;
		
		attribute = xmlDoc.CreateAttribute ("id");
		attribute.Value = m_ID.ToString();
		node.Attributes.Append (attribute);

		attribute = xmlDoc.CreateAttribute ("name");
		attribute.Value = m_Name;
		node.Attributes.Append (attribute);

		baseNode.AppendChild (node);
		}
		
		#endregion
		}
	#endregion
	#region Skill class
	
	/// <summary>
	/// Id and name record written as a skill element.
	/// </summary>
	public class Skill
	{
		public Skill()
		{
			m_ID = 0;
			m_Name = "";
			}
		
		
		private int m_ID;
		private string m_Name;
		
		public int ID
		{
			get
			{
				return m_ID;
				}
			set
			{
				m_ID = value;
				}
			}
		
		public string Name
		{
			get
			{
				return m_Name;
				}
			set
			{
				m_Name = value;
				}
			}
		
		#region Load n' Save
	
	internal void Load(XmlNode baseNode)
	{
		XmlElement element = (XmlElement)baseNode;

		if (element.HasAttribute("id"))
			{
			m_ID = int.Parse(element.Attributes["id"].Value);
			}
		if (element.HasAttribute("name"))
			{
			m_Name = element.Attributes["name"].Value;
			}
		}
	
	/// <summary>
	/// Appends a new skill element with decimal id and name attributes to baseNode.
	/// </summary>
	internal void Save(ref XmlNode baseNode)
	{
		XmlDocument xmlDoc = baseNode.OwnerDocument;
		
		XmlElement node = xmlDoc.CreateElement("skill");
		XmlAttribute attribute = null;
		
		attribute = xmlDoc.CreateAttribute ("id");
		attribute.Value = m_ID.ToString();
		node.Attributes.Append (attribute);

		attribute = xmlDoc.CreateAttribute ("name");
		attribute.Value = m_Name;
		node.Attributes.Append (attribute);

		baseNode.AppendChild (node);
		}
		#endregion
		}
	#endregion
	#region Career class
	
	/// <summary>
	/// A career keyed by an unsigned id stored as hex text, plus a type string and a name.
	/// </summary>
	public class Career
	{
		public Career()
		{
			m_ID = 0x00000000;
			m_CareerType = "";
			m_Name = "";
			}
		
		
		private uint m_ID;
		private string m_CareerType;
		private string m_Name;
		
		public uint ID
		{
			get
			{
				return m_ID;
				}
			set
			{
				m_ID = value;
				}
			}
		
		public string CareerType
		{
			get
			{
				return m_CareerType;
				}
			set
			{
				m_CareerType = value;
				}
			}
		
		public string Name
		{
			get
			{
				return m_Name;
				}
			set
			{
				m_Name = value;
				}
			}
		
		#region Load n' Save
	
	internal void Load(XmlNode baseNode)
	{
		XmlElement element = (XmlElement)baseNode;

		if (element.HasAttribute("id"))
			{
			// Uses the same "0x" plus eight-digit hex form as the icon ids, e.g. "0x00000010"
			// gives 16.
			m_ID = uint.Parse(element.Attributes["id"].Value.Substring(2, 8), System.Globalization.NumberStyles.HexNumber);
			}
		if (element.HasAttribute("type"))
			{
			m_CareerType = element.Attributes["type"].Value;
			}
		if (element.HasAttribute("name"))
			{
			m_Name = element.Attributes["name"].Value;
			}
		}
	
	internal void Save(ref XmlNode baseNode)
	{
		XmlDocument xmlDoc = baseNode.OwnerDocument;
		
		XmlElement node = xmlDoc.CreateElement("career");
		XmlAttribute attribute = null;
		
		attribute = xmlDoc.CreateAttribute ("id");
		// Zero-padded lowercase hex, so Load's Substring(2, 8) finds a full value; for example, ID
		// 16 is written as "0x00000010".
		attribute.Value = "0x" + m_ID.ToString("X8").ToLower();
		node.Attributes.Append (attribute);

		attribute = xmlDoc.CreateAttribute ("type");
		attribute.Value = m_CareerType;
		node.Attributes.Append (attribute);

		attribute = xmlDoc.CreateAttribute ("name");
		attribute.Value = m_Name;
		node.Attributes.Append (attribute);

		baseNode.AppendChild (node);
		}
		#endregion
		}
	#endregion
}
