/*
 * Holds a node's property set and maps it to a "cGZPropertySetString" element whose children mix
 * typed values with XML comments. Save writes a name comment and the wantID and id values, then
 * groups the rest behind fixed section comments; it writes the score override only when
 * m_HasOverride is set. Load reads everything by position, treating the comments as fixed slots,
 * and tells the two layouts apart by whether child 9 is a comment. MakeNode chooses each element's
 * name and type attribute from the value's CLR type name.
 */
using System;
using System.Xml;

namespace RalroNo.Types.TS2
{
	public class WTREEPropSet
	{
		#region Attributes
		private XmlDocument m_doc;	// the document Save builds, in which MakeNode creates its elements
		private string	m_Name;
		private uint	m_GUID;
		private uint	m_ID;
		private bool	m_Visible;
		private int		m_Lifetime;
		private int		m_Frequency;
		private bool	m_Regeneration;
		private int		m_scoreOverride;
		private uint	m_objectField;
		private uint	m_integerField;
		private bool	m_inheritSubject;
		private int		m_minScore;
		private int		m_maxScore;
		/// <summary>
		/// Only Load sets this and it has no accessor, so a property set built in code saves
		/// without the score override even when scoreOverride is set.
		/// </summary>
		private bool	m_HasOverride;
		#endregion
		#region Constructors
		public WTREEPropSet()
		{
			m_Name			= "";
			m_GUID			= 0x00;
			m_ID			= 0x00;
			m_Visible		= false;
			m_Lifetime		= 0x00000000;
			m_Frequency		= 0x00000000;
			m_Regeneration	= false;
			m_scoreOverride	= 0x00000000;
			m_objectField	= 0x00000000;
			m_integerField	= 0x00000000;
			m_inheritSubject= false;
			m_minScore		= 0x00000000;
			m_maxScore		= 0x00000000;
			m_HasOverride	= false;
		}
		#endregion
		#region Accessors
		public string Name { get{return m_Name;} set{ m_Name = value; } }
		public uint GUID { get{ return m_GUID;} set{ m_GUID = value; } }
		public uint ID {get{ return m_ID;} set{ m_ID = value; } }
		public bool Visible { get{ return m_Visible;} set{ m_Visible = value; } }
		public int Lifetime { get { return m_Lifetime; } set { m_Lifetime = value; } }
		public int Frequency { get{ return m_Frequency; } set{ m_Frequency = value; } }
		public bool Regeneration { get{ return m_Regeneration; } set { m_Regeneration = value; } }
		public int scoreOverride { get{ return m_scoreOverride; } set{ m_scoreOverride = value; } }
		public uint objectField { get{ return m_objectField;} set{ m_objectField = value; } }
		public uint integerField { get{ return m_integerField;} set{ m_integerField = value; } }
		public bool inheritSubject { get{ return m_inheritSubject; } set{ m_inheritSubject = value; } }
		public int minScore { get{ return m_minScore; } set{ m_minScore = value; } }
		public int maxScore { get{ return m_maxScore; } set{ m_maxScore = value; } }
		#endregion
		#region Internal methods
		internal void Load( XmlNode baseNode )
		{
			XmlNodeList tags = baseNode.ChildNodes;

			XmlComment comment = ( XmlComment ) tags[0];
			// Drops the first 13 characters, the length of the "Want name is " prefix Save writes,
			// leaving the name. A comment shorter than 13 characters makes Substring throw.
			m_Name = comment.Value.Substring(13, comment.Value.Length - 13);
			// Skips the "0x" and parses the next 8 characters as hex, matching Save's "0x"
			// followed by eight lowercase digits. For example, "0x00001a2b" gives 6699.
			m_GUID= uint.Parse( tags[1].InnerText.Substring(2, 8), System.Globalization.NumberStyles.HexNumber );
			m_ID = uint.Parse( tags[2].InnerText );
			// Children 3 and 8 are section comments written by Save, so they are skipped.
			m_Visible = bool.Parse( tags[4].InnerText );
			m_Lifetime = int.Parse( tags[5].InnerText );
			m_Frequency = int.Parse( tags[6].InnerText );
			m_Regeneration = bool.Parse( tags[7].InnerText );
			// Without an override, child 9 is the "node properties" comment and every later value
			// sits one position earlier than with it. For example, maxScore is child 16 without
			// the override and child 17 with it.
			if(tags[9].GetType() == typeof(XmlComment))
			{
				m_HasOverride = false;
				m_objectField = uint.Parse( tags[10].InnerText );
				m_integerField = uint.Parse( tags[11].InnerText );
				m_inheritSubject = bool.Parse( tags[13].InnerText );
				m_minScore = int.Parse( tags[15].InnerText );
				m_maxScore = int.Parse( tags[16].InnerText );
			}
			else
			{
				m_HasOverride = true;
				m_scoreOverride = int.Parse( tags[9].InnerText );
				m_objectField = uint.Parse( tags[11].InnerText );
				m_integerField = uint.Parse( tags[12].InnerText );
				m_inheritSubject = bool.Parse( tags[14].InnerText );
				m_minScore = int.Parse( tags[16].InnerText );
				m_maxScore = int.Parse( tags[17].InnerText );
			}
		}


		internal void Save( ref XmlNode baseNode )
		{
			XmlDocument doc = baseNode.OwnerDocument;
			m_doc = doc;
			XmlElement node = doc.CreateElement( "cGZPropertySetString" );

			// The name is stored only in this comment, not in a typed element; Load recovers it by
			// stripping the prefix.
			XmlComment comment = doc.CreateComment( "Want name is " + this.m_Name );
			node.AppendChild( comment );

			string type;
			string key;

			// GetType().Name gives the CLR names UInt32, Int32 or Boolean for these fields, and
			// MakeNode turns each into an element name and type attribute.
			type = this.m_GUID.GetType().Name;
			key = "0x" + this.m_GUID.ToString("X8").ToLower();
			node.AppendChild( MakeNode( type, "wantID", key ) );

			type = this.m_ID.GetType().Name;
			key = this.m_ID.ToString();
			node.AppendChild( MakeNode( type, "id", key ) );

			comment = doc.CreateComment( "simulation parameters" );
			node.AppendChild( comment );

			type = this.m_Visible.GetType().Name;
			key = this.m_Visible.ToString();
			// Every value after wantID uses the key "id". Load goes by position, so the repeated
			// key does not affect reading back.
			node.AppendChild( MakeNode( type, "id", key ) );

			type = this.m_Lifetime.GetType().Name;
			key = this.m_Lifetime.ToString();
			node.AppendChild( MakeNode( type, "id", key ) );
		
			type = this.m_Frequency.GetType().Name;
			key = this.m_Frequency.ToString();
			node.AppendChild( MakeNode( type, "id", key ) );

			type = this.m_Regeneration.GetType().Name;
			key = this.m_Regeneration.ToString();
			node.AppendChild( MakeNode( type, "id", key ) );

			comment = doc.CreateComment( "want override properties" );
			node.AppendChild( comment );

			// Writing or leaving out this one child is what moves the later values between the two
			// layouts Load recognises.
			if(this.m_HasOverride)
			{
				type = this.m_scoreOverride.GetType().Name;
				key = this.m_scoreOverride.ToString();
				node.AppendChild( MakeNode( type, "id", key ) );
			}

			comment = doc.CreateComment( "node properties" );
			node.AppendChild( comment );

			type = this.m_objectField.GetType().Name;
			key = this.m_objectField.ToString();
			node.AppendChild( MakeNode( type, "id", key ) );

			type = this.m_integerField.GetType().Name;
			key = this.m_integerField.ToString();
			node.AppendChild( MakeNode( type, "id", key ) );

			comment = doc.CreateComment( "simulation properties" );
			node.AppendChild( comment );

			type = this.m_inheritSubject.GetType().Name;
			key = this.m_inheritSubject.ToString();
			node.AppendChild( MakeNode( type, "id", key ) );

			comment = doc.CreateComment( "ad properties" );
			node.AppendChild( comment );

			type = this.m_minScore.GetType().Name;
			key = this.m_minScore.ToString();
			node.AppendChild( MakeNode( type, "id", key ) );

			type = this.m_maxScore.GetType().Name;
			key = this.m_maxScore.ToString();
			node.AppendChild( MakeNode( type, "id", key ) );

			baseNode.AppendChild( node );
		}


		/// <summary>
		/// Builds an element with no parent, taking its name and "type" attribute from the switch,
		/// key as the "key" attribute and inner as its text. Save passes only the UInt32, Int32 and
		/// Boolean names; a name outside the four cases leaves elem null and the attribute append
		/// throws. m_doc must already be set by Save.
		/// </summary>
		private XmlElement MakeNode( string type, string key, string inner )
		{
			XmlDocument doc;
			XmlElement elem;
			XmlAttribute id, val;

			doc = m_doc;
			elem = null;
			id = doc.CreateAttribute( "key" );
			val = doc.CreateAttribute( "type" );

			switch( type )
			{
				// Each case pairs an element name with a fixed hex code written to the "type"
				// attribute.
				case "UInt32":
					elem = doc.CreateElement( "AnyUint32" );
					val.Value = "0xEB61E4F7";
					break;

				case "String":
					elem = doc.CreateElement( "AnyString" );
					val.Value = "0x0B8BEA18";
					break;

				case "Boolean":
					elem = doc.CreateElement( "AnyBoolean" );
					val.Value = "0xCBA908E1";
					break;

                case "Int32":
					elem = doc.CreateElement( "AnySint32" );
					val.Value = "0x0C264712";
					break;
			}
			id.Value = key;

			elem.Attributes.Append( id );
			elem.Attributes.Append( val );
			elem.InnerText = inner;

			return elem;

		}
		#endregion
	}
}
