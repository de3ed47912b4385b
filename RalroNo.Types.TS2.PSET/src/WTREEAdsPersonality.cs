/*
 * Holds a weight, two flags and ten boolean traits, and moves them to and from XML. Save builds an
 * "ads" element with weight, superZero and locked as attributes and one "bool" child per trait,
 * then appends it under the given node. Load reads that layout back, taking each trait by child
 * position rather than by key. Both methods must keep the same trait order for a save and reload
 * to restore each trait to its own field.
 */
using System;
using System.Xml;

namespace RalroNo.Types.TS2
{
	public class WTREEAdsPersonality
	{
		/// <summary>
		/// Written with ToString and read back with Int32.Parse, so the text must be a whole number
		/// within the Int32 range.
		/// </summary>
		private Int32 m_Weight;
		private Boolean m_SuperZero;
		private Boolean m_Locked;
		private Boolean m_Mean;
		private Boolean m_Nice;
		private Boolean m_Sloppy;
		private Boolean m_Neat;
		private Boolean m_Shy;
		private Boolean m_Outgoing;
		private Boolean m_Lazy;
		private Boolean m_Active;
		private Boolean m_Playful;
		private Boolean m_Serious;

		/// <summary>
		/// Every field is reset to its default, so an instance that is never loaded saves weight 0
		/// and all flags as False.
		/// </summary>
		public WTREEAdsPersonality()
		{
			m_Weight = 0;
			m_SuperZero = false;
			m_Locked = false;
			m_Mean = false;
			m_Nice = false;
			m_Sloppy = false;
			m_Neat = false;
			m_Shy = false;
			m_Outgoing = false;
			m_Lazy = false;
			m_Active = false;
			m_Playful = false;
			m_Serious = false;
		}

		public Int32 Weight
		{
			get
			{
				return m_Weight;
			}

			set
			{
				m_Weight = value;
			}
		}

		public Boolean SuperZero
		{
			get
			{
				return m_SuperZero;
			}

			set
			{
				m_SuperZero = value;
			}
		}

		public Boolean Locked
		{
			get
			{
				return m_Locked;
			}

			set
			{
				m_Locked = value;
			}
		}

		public Boolean Mean
		{
			get
			{
				return m_Mean;
			}

			set
			{
				m_Mean = value;
			}
		}

		public Boolean Nice
		{
			get
			{
				return m_Nice;
			}

			set
			{
				m_Nice = value;
			}
		}

		public Boolean Sloppy
		{
			get
			{
				return m_Sloppy;
			}

			set
			{
				m_Sloppy = value;
			}
		}

		public Boolean Neat
		{
			get
			{
				return m_Neat;
			}

			set
			{
				m_Neat = value;
			}
		}

		public Boolean Shy
		{
			get
			{
				return m_Shy;
			}

			set
			{
				m_Shy = value;
			}
		}

		public Boolean Outgoing
		{
			get
			{
				return m_Outgoing;
			}

			set
			{
				m_Outgoing = value;
			}
		}

		public Boolean Lazy
		{
			get
			{
				return m_Lazy;
			}

			set
			{
				m_Lazy = value;
			}
		}

		public Boolean Active
		{
			get
			{
				return m_Active;
			}

			set
			{
				m_Active = value;
			}
		}

		public Boolean Playful
		{
			get
			{
				return m_Playful;
			}

			set
			{
				m_Playful = value;
			}
		}

		public Boolean Serious
		{
			get
			{
				return m_Serious;
			}

			set
			{
				m_Serious = value;
			}
		}

		internal void Load(XmlNode baseNode)
		{
			// The cast throws InvalidCastException if the node is not an element.
			XmlElement thisNode = (XmlElement)baseNode;

			// A missing attribute makes the indexer return null, so reading Value throws; text
			// that Parse cannot read throws FormatException.
			m_Weight = Int32.Parse(thisNode.Attributes["weight"].Value);
			m_SuperZero = Boolean.Parse(thisNode.Attributes["superZero"].Value);
			m_Locked = Boolean.Parse(thisNode.Attributes["locked"].Value);

			// Children 0 to 9 are read by position and their key attributes are never checked.
			// Reordered children swap traits, and a missing index yields a null node and an
			// exception.
			m_Mean = Boolean.Parse(thisNode.ChildNodes[0].Attributes["value"].Value);
			m_Nice = Boolean.Parse(thisNode.ChildNodes[1].Attributes["value"].Value);
			m_Sloppy = Boolean.Parse(thisNode.ChildNodes[2].Attributes["value"].Value);
			m_Neat = Boolean.Parse(thisNode.ChildNodes[3].Attributes["value"].Value);
			m_Shy = Boolean.Parse(thisNode.ChildNodes[4].Attributes["value"].Value);
			m_Outgoing = Boolean.Parse(thisNode.ChildNodes[5].Attributes["value"].Value);
			m_Lazy = Boolean.Parse(thisNode.ChildNodes[6].Attributes["value"].Value);
			m_Active = Boolean.Parse(thisNode.ChildNodes[7].Attributes["value"].Value);
			m_Playful = Boolean.Parse(thisNode.ChildNodes[8].Attributes["value"].Value);
			m_Serious = Boolean.Parse(thisNode.ChildNodes[9].Attributes["value"].Value);
		}

		/// <summary>
		/// The new element is appended as the last child of baseNode and is created by baseNode's
		/// owner document; the reference itself is never reassigned.
		/// </summary>
		internal void Save(ref XmlNode baseNode)
		{
			XmlDocument thisDoc = baseNode.OwnerDocument;
			XmlElement thisNode = thisDoc.CreateElement("ads");

			XmlAttribute thisAttribute = thisDoc.CreateAttribute("key");
			// This key is written for the element but Load does not read it.
			thisAttribute.Value = "personality";
			thisNode.Attributes.Append(thisAttribute);

			thisAttribute = thisDoc.CreateAttribute("weight");
			thisAttribute.Value = m_Weight.ToString();
			thisNode.Attributes.Append(thisAttribute);

			thisAttribute = thisDoc.CreateAttribute("superZero");
			// Boolean.ToString yields "True" or "False", which Boolean.Parse in Load accepts.
			thisAttribute.Value = m_SuperZero.ToString();
			thisNode.Attributes.Append(thisAttribute);

			thisAttribute = thisDoc.CreateAttribute("locked");
			thisAttribute.Value = m_Locked.ToString();
			thisNode.Attributes.Append(thisAttribute);

			// This order sets the positions Load uses: Mean is child 0 and Serious is child 9.
			thisNode.AppendChild(MakeNode(thisDoc, "Mean", m_Mean));
			thisNode.AppendChild(MakeNode(thisDoc, "Nice", m_Nice));
			thisNode.AppendChild(MakeNode(thisDoc, "Sloppy", m_Sloppy));
			thisNode.AppendChild(MakeNode(thisDoc, "Neat", m_Neat));
			thisNode.AppendChild(MakeNode(thisDoc, "Shy", m_Shy));
			thisNode.AppendChild(MakeNode(thisDoc, "Outgoing", m_Outgoing));
			thisNode.AppendChild(MakeNode(thisDoc, "Lazy", m_Lazy));
			thisNode.AppendChild(MakeNode(thisDoc, "Active", m_Active));
			thisNode.AppendChild(MakeNode(thisDoc, "Playful", m_Playful));
			thisNode.AppendChild(MakeNode(thisDoc, "Serious", m_Serious));

			baseNode.AppendChild(thisNode);
		}

		/// <summary>
		/// Returns a detached "bool" element that the caller must append; for example, ("Shy",
		/// true) gives key "Shy" and value "True".
		/// </summary>
		private XmlElement MakeNode(XmlDocument tmpDoc, String key, Boolean val)
		{
			XmlElement tmpNode = tmpDoc.CreateElement("bool");

			XmlAttribute tmpAttribute = tmpDoc.CreateAttribute("key");
			tmpAttribute.Value = key;
			tmpNode.Attributes.Append(tmpAttribute);

			tmpAttribute = tmpDoc.CreateAttribute("value");
			tmpAttribute.Value = val.ToString();
			tmpNode.Attributes.Append(tmpAttribute);

			return tmpNode;
		}
	}
}
