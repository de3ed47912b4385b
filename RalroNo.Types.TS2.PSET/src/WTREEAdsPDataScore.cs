/*
 * Stores a weight, superZero and locked flags and a min/max range for one score, with XML load and
 * save. Load reads attributes from an ads element, plus min and max from its first child. Save
 * builds that element and its range child through the document that owns the target node, then
 * appends it.
 */
using System;
using System.Xml;
namespace RalroNo.Types.TS2 {
	public class WTREEAdsPDataScore {
		private int m_Weight;
		private bool m_SuperZero;
		private bool m_Locked;
		private int m_Min;
		private int m_Max;
		public WTREEAdsPDataScore() {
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
		/// A missing attribute makes .Value fail on a null attribute, and non-numeric text makes
		/// Int32.Parse throw; fields assigned earlier stay overwritten.
		/// </summary>
		internal void Load(XmlNode baseNode) {
			XmlElement basenode = (XmlElement) baseNode;
			m_Weight = Int32.Parse(basenode.Attributes["weight"].Value);
			m_SuperZero = Boolean.Parse(basenode.Attributes["superZero"].Value);
			m_Locked = Boolean.Parse(basenode.Attributes["locked"].Value);
			m_Min = Int32.Parse(basenode.ChildNodes[0].Attributes["min"].Value);
			m_Max = Int32.Parse(basenode.ChildNodes[0].Attributes["max"].Value);
        }
		internal void Save(ref XmlNode baseNode) {
			// Nodes must be created by the document that owns baseNode before they can be appended
			// to it.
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
			// The range child is attached before the ads element is added, so it is always that
			// element's first child, which is where Load looks.
			ele.AppendChild(tmp);
            baseNode.AppendChild(ele);
        }
    }
}
