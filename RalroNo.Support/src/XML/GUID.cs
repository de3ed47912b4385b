/*
 * Loads an XML file once and keeps a map from numeric ids to names, built from the entry children
 * of the root objects element. LookupTableValue returns the name for an id, or null when the id is
 * absent.
 */
using System;
using System.Xml;
using System.Collections.Specialized;
namespace RalroNo.Support.XML
{
	public class GUID
	{
		private XmlDocument	m_doc;
		private String		m_path;
		private ListDictionary m_table;
		
		public GUID(String path)
		{
			m_doc= new XmlDocument();
			m_path = path;
			m_doc.Load(m_path);

			XmlElement root = m_doc.DocumentElement;
			uint x;
			m_table = new ListDictionary();
			XmlNodeList guids = root.SelectSingleNode("/objects").SelectNodes("entry");
			foreach (XmlElement e in guids)
			{
				// Skips the first two characters and parses the next eight as hex, so an id of
				// 0x0000ABCD gives the key 43981.
				x = UInt32.Parse((e.Attributes["id"]).Value.Substring(2,8), System.Globalization.NumberStyles.HexNumber);
				if (e.HasAttribute("id") && e.HasAttribute("name"))
				{
					m_table.Add(x, (e.Attributes["name"]).Value);
				}
			}
		}

		public ListDictionary Table
		{
			get{ return m_table;}
		}

		public String LookupTableValue(uint guid)
		{
			ListDictionary table = m_table;
			if (table.Contains(guid)) return (String)table[guid];
			return null;
		}
	}
}
