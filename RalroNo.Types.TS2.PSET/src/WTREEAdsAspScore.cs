/*
 * Holds one weighted score setting (a weight, two flags and a min/max range) and moves it to and
 * from XML. Load fills the fields from an ads element whose first child carries the range. Save
 * writes the same shape back, so a node it writes can be loaded again.
 */
using System;
using System.Xml;
namespace RalroNo.Types.TS2 {
	public class WTREEAdsAspScore {
		private int m_Weight;
		private bool m_SuperZero;
		private bool m_Locked;
		/// <summary>
		/// Min and Max are stored as given, and neither the setters nor Load check that Min is not
		/// above Max.
		/// </summary>
		private int m_Min;
		private int m_Max;
		public WTREEAdsAspScore() {
			m_Weight = 0;
			m_SuperZero = false;
			m_Locked = false;
			m_Min = 0;
			m_Max = 0;
		}
		public int Weight {
			get {
				return m_Weight;
            }
			set {
				m_Weight = value;
            }
		}
		public bool SuperZero {
			get {
				return m_SuperZero;
            }
			set {
				m_SuperZero = value;
            }
		}
		public bool Locked {
			get {
				return m_Locked;
            }
			set {
				m_Locked = value;
            }
		}
		public int Min {
			get {
				return m_Min;
            }
			set {
				m_Min = value;
            }
		}
		public int Max {
			get {
				return m_Max;
            }
			set {
				m_Max = value;
            }
		}
		/// <summary>
		/// Throws if the node is not an element, if an attribute is missing or if a value does not
		/// parse; fields assigned before the failure keep their new values.
		/// </summary>
		internal void Load(XmlNode baseNode) {
			XmlElement basenode = (XmlElement) baseNode;
			m_Weight = Int32.Parse(basenode.Attributes["weight"].Value);
			m_SuperZero = Boolean.Parse(basenode.Attributes["superZero"].Value);
			m_Locked = Boolean.Parse(basenode.Attributes["locked"].Value);
			// The range values are read from the first child node, which Save writes as the range
			// element.
			m_Min = Int32.Parse(basenode.ChildNodes[0].Attributes["min"].Value);
			m_Max = Int32.Parse(basenode.ChildNodes[0].Attributes["max"].Value);
        }
		internal void Save(ref XmlNode baseNode) {
			XmlDocument doc = baseNode.OwnerDocument;
			XmlElement ele;
			XmlElement tmp;
			XmlAttribute att;
			ele = doc.CreateElement("ads");
			att = doc.CreateAttribute("key");
			att.Value = "aspirationScore";
			ele.Attributes.Append(att);
			att = doc.CreateAttribute("weight");
			att.Value = m_Weight.ToString();
			ele.Attributes.Append(att);
			att = doc.CreateAttribute("superZero");
			att.Value = m_SuperZero.ToString();
			ele.Attributes.Append(att);
			att = doc.CreateAttribute("locked");
			att.Value = m_Locked.ToString();
			ele.Attributes.Append(att);
			tmp = doc.CreateElement("range");
			att = doc.CreateAttribute("key");
			att.Value = "aspirationScore";
			tmp.Attributes.Append(att);
			att = doc.CreateAttribute("min");
			att.Value = m_Min.ToString();
			tmp.Attributes.Append(att);
			att = doc.CreateAttribute("max");
			att.Value = m_Max.ToString();
			tmp.Attributes.Append(att);
			ele.AppendChild(tmp);
            baseNode.AppendChild(ele);
        }
    }
}
