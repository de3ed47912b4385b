/*
 * Holds one want's GUID, optional object id, count and name. It reads them from a want element
 * plus the comment that follows it, and writes them back as the same element-and-comment pair.
 */
using System;
using System.Globalization;
using System.Xml;

namespace RalroNo.Types.TS2
{
	/// <summary>
	/// Summary description for LifetimeWant.
	/// </summary>
	public class LifetimeWant
	{
		public LifetimeWant ()
		{
			m_GUID = 0x00000000;
			m_ObjID = 0x00000000;
			m_Number = 0;
			m_Name = "";
			}
		
		private uint m_GUID;
		private uint m_ObjID;
		private int  m_Number;
		private string m_Name;
		
		public uint GUID
		{
			get
			{
				return m_GUID;
				}
			set
			{
				m_GUID = value;
				}
			}
		
		public uint ObjID
		{
			get
			{
				return m_ObjID;
				}
			set
			{
				m_ObjID = value;
				}
			}
		
		public int Number
		{
			get
			{
				return m_Number;
				}
			set
			{
				m_Number = value;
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
		/// A missing guid, object or number attribute leaves that field unchanged. comment must be
		/// non-null, because its Value becomes the name.
		/// </summary>
		internal void Load(XmlNode want, XmlComment comment)
		{
			XmlElement element = (XmlElement)want;
			
			
			if (element.HasAttribute("guid"))
				{
				m_GUID = uint.Parse(element.Attributes["guid"].Value.Substring(2, 8), NumberStyles.HexNumber);
				}
			if (element.HasAttribute("object"))
				{
				m_ObjID = uint.Parse(element.Attributes["object"].Value.Substring(2, 8), NumberStyles.HexNumber);
				}
			if (element.HasAttribute("number"))
				{
				m_Number = int.Parse(element.Attributes["number"].Value);
				}
				
			m_Name = comment.Value;
			}
		
		internal void Save(ref XmlNode baseNode)
		{
			XmlDocument xmlDoc = baseNode.OwnerDocument;
			
			XmlElement node = xmlDoc.CreateElement("want");
			XmlAttribute attribute = xmlDoc.CreateAttribute("guid");

			attribute.Value = "0x" + m_GUID.ToString("X8").ToLower();
			node.Attributes.Append(attribute);

			// Object and number are written only when ObjID is nonzero and Number is positive.
			// When they are left out, a fresh instance loading the result keeps its zero defaults.
			if (m_ObjID != 0)
				{
				attribute = xmlDoc.CreateAttribute("object");
				// The object id is written in uppercase hex, unlike the guid; parsing with
				// NumberStyles.HexNumber accepts either case.
				attribute.Value = "0x" + m_ObjID.ToString("X8").ToUpper();
				node.Attributes.Append(attribute);
				}

			if (m_Number > 0)
				{
				attribute = xmlDoc.CreateAttribute("number");
				attribute.Value = m_Number.ToString();
				node.Attributes.Append(attribute);
				}

			// The comment is appended right after the element so a reader can pair the two by
			// position.
			baseNode.AppendChild(node);
			
			XmlComment comment = xmlDoc.CreateComment(m_Name);
			baseNode.AppendChild(comment);
			}
			
		#endregion
		}
}
