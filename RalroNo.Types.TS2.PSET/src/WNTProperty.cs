/*
 * Holds one typed key/value entry of an XML property set: a string, float, bool, unsigned or
 * signed 32-bit integer, or an XML comment. Load reads the entry from an element's key and type
 * attributes and its text, and Save writes it back as a new node appended to a document's root
 * element. The 32-bit type code decides both how the text is parsed and which element name is
 * written. Setting Data picks the code from the CLR type of the value.
 */
using System;
using System.Xml;

namespace RalroNo.Types.TS2
{
    public class WNTProperty
    {
        /// <summary>
        /// Save reads only this node's NodeType to choose between writing a comment and writing an
        /// element, so Load must run before Save.
        /// </summary>
        internal XmlNode node;

        /// <summary>
        /// One of five type codes, set by Load from the type attribute or by the Data setter. The
        /// constructor leaves it 0, which no switch case matches.
        /// </summary>
        private uint m_dataType;
        private string m_name;
        /// <summary>
        /// For an element this is a string, float, bool, uint or int matching m_dataType. For a
        /// comment it is the comment text.
        /// </summary>
        private Object m_data;

        public WNTProperty()
        {
            node = null;

            m_dataType = 0;
            m_name = "";
            m_data = null;
        }
        public UInt32 DataType { get { return m_dataType; } }
        /// <summary>
        /// Unknown codes show as eight hex digits, so 0 gives "Unknown (00000000)".
        /// </summary>
        public string DataTypeName
        {
            get {
                switch (m_dataType)
                {
                    case 0x0B8BEA18: return "String";
                    case 0xABC78708: return "Float32";
                    case 0xCBA908E1: return "Boolean";
                    case 0xEB61E4F7: return "UInt32";
                    case 0x0C264712: return "Int32";
                    default: return "Unknown (" + m_dataType.ToString("X8") + ")";
                }
            }
        }

        public String Name { get { return m_name; } set { m_name = value; } }
        /// <summary>
        /// GetType().Name is the short CLR name, so 3.5f is "Single" and gets the float code
        /// 0xABC78708.
        /// </summary>
        public Object Data
        {
            get { return m_data; }
            // A null value throws on GetType.
            set
            {
                m_data = value;
                //the data type is set here based on the actual object type we were given

                switch (m_data.GetType().Name)
                {
                    case "UInt32": m_dataType = 0xEB61E4F7; break;
                    case "String": m_dataType = 0x0B8BEA18; break;
                    case "Boolean": m_dataType = 0xCBA908E1; break;
                    case "Int32": m_dataType = 0x0C264712; break;
                    case "Single": m_dataType = 0xABC78708; break;
                    default: break; //keep the data we have, there's no good way to express the other types so it's not like we can change it
                }
            }
        }

        /// <summary>
        /// Comment nodes keep their text as data. Elements are read only when they have both key
        /// and type attributes. The element's own name is never read.
        /// </summary>
        internal void Load(XmlNode baseNode)
        {
            node = baseNode;

            //actual basenode type (Element, text, comment, etc.)
            if (node.NodeType == XmlNodeType.Comment)
            {
                m_name = node.Name; //this needs to be == "#comment"
                m_data = node.Value;
            }
            else
            {
                //element type
                XmlElement el = (XmlElement)node;
                // An element that lacks either attribute leaves name, type and data as they were,
                // which after the constructor means "", 0 and null.
                if (el.HasAttribute("key") && el.HasAttribute("type"))
                {
                    m_name = el.Attributes["key"].Value;
                    String dataType = el.Attributes["type"].Value.ToLower();
                
                    //handle type parsing
                    dataType = dataType.ToLower();
                    // "0x0B8BEA18" becomes "0b8bea18" before the hex parse.
                    if (dataType.Length > 1 && dataType[1] == 'x') dataType = dataType.Substring(2, dataType.Length - 2);
                    // HexNumber does not accept a "0x" prefix, which is why the prefix is stripped
                    // above.
                    m_dataType = UInt32.Parse(dataType, System.Globalization.NumberStyles.HexNumber);

                    switch (m_dataType)
                    {
                        // The string is kept exactly as the element's text, whitespace included.
                        case 0x0B8BEA18: m_data = el.InnerText; break; //string
                        // The float is parsed with the invariant culture, and Save formats it the
                        // same way, so the decimal separator is a point on every machine.
                        case 0xABC78708: m_data = Single.Parse(el.InnerText, System.Globalization.CultureInfo.InvariantCulture); break; //float
                        case 0xCBA908E1: //bool
                            {
                                // The text forms compare without case, so "True" and "False", as
                                // written by Save, load back as bools.
                                String theData = el.InnerText.ToLower();
                                if (theData == "false") m_data = false;
                                else if (theData == "true") m_data = true;
                                else
                                {
                                    // Any other text must parse as a byte, 0 to 255, or Byte.Parse
                                    // throws.
                                    Byte theRealData = Byte.Parse(el.InnerText);
                                    if (theRealData != 0) m_data = false;
                                    else m_data = true; //inverted, this matches XPBD's output
                                }
                                break;
                            }
                        case 0xEB61E4F7: //UInt32
                            {
                                //hex or decimal
                                String theData = el.InnerText;
                                // Hex text such as "0x1F" parses to 31. A leading minus goes
                                // through Int32, so "-1" becomes 4294967295 in the default
                                // unchecked context.
                                if (theData.Length > 1 && theData[1] == 'x')
                                {
                                    theData = theData.Substring(2, theData.Length - 2);
                                    m_data = UInt32.Parse(theData, System.Globalization.NumberStyles.HexNumber);
                                }
                                else if (theData[0] == '-') m_data = (UInt32)Int32.Parse(theData);
                                else m_data = UInt32.Parse(theData);
                                break;
                            }
                        case 0x0C264712: m_data = Int32.Parse(el.InnerText); break; //Int32
                        // The type code is still stored here, but m_data keeps its previous value.
                        default: break; //ignore, don't try to parse unknown types
                    }
                }
            }
        }

        /// <summary>
        /// Appends to doc.DocumentElement, so the document needs a root element. Each call adds one
        /// node after the existing children, so the order of calls sets the order in the output. A
        /// type code outside the five cases appends nothing.
        /// </summary>
        internal void Save(ref XmlDocument doc)
        {
            XmlElement parent = doc.DocumentElement;

            if (node.NodeType == XmlNodeType.Comment)
            {
                // The comment text is m_data cast to string.
                XmlComment comment = doc.CreateComment((string)m_data);
                parent.AppendChild(comment);
            }
            else
            {
                switch (m_dataType)
                {
                    case 0x0B8BEA18: //string
                        {
                            // The element name depends only on the type code. Load ignores it and
                            // reads only the key and type attributes.
                            XmlElement outputNode = doc.CreateElement("AnyString");
                            XmlAttribute attrib = doc.CreateAttribute("key");
                            attrib.Value = m_name.ToString();
                            outputNode.Attributes.Append(attrib);
                            attrib = doc.CreateAttribute("type");
                            attrib.Value = "0x0B8BEA18";
                            outputNode.Attributes.Append(attrib);
                            outputNode.InnerText = m_data.ToString();

                            parent.AppendChild(outputNode);
                            break;
                        }
                    case 0xABC78708: //float
                        {
                            XmlElement outputNode = doc.CreateElement("AnyFloat32");
                            XmlAttribute attrib = doc.CreateAttribute("key");
                            attrib.Value = m_name.ToString();
                            outputNode.Attributes.Append(attrib);
                            attrib = doc.CreateAttribute("type");
                            attrib.Value = "0xABC78708";
                            outputNode.Attributes.Append(attrib);
                            outputNode.InnerText = Convert.ToString(m_data, System.Globalization.CultureInfo.InvariantCulture);

                            parent.AppendChild(outputNode);
                            break;
                        }
                    case 0xCBA908E1: //bool
                        {
                            XmlElement outputNode = doc.CreateElement("AnyBoolean");
                            XmlAttribute attrib = doc.CreateAttribute("key");
                            attrib.Value = m_name.ToString();
                            outputNode.Attributes.Append(attrib);
                            attrib = doc.CreateAttribute("type");
                            attrib.Value = "0xCBA908E1";
                            outputNode.Attributes.Append(attrib);
                            // Boolean.ToString gives "True" or "False", never the numeric form
                            // that Load also accepts.
                            outputNode.InnerText = m_data.ToString();

                            parent.AppendChild(outputNode);
                            break;
                        }
                    case 0xEB61E4F7: //UInt32
                        {
                            XmlElement outputNode = doc.CreateElement("AnyUint32");
                            XmlAttribute attrib = doc.CreateAttribute("key");
                            attrib.Value = m_name.ToString();
                            outputNode.Attributes.Append(attrib);
                            attrib = doc.CreateAttribute("type");
                            attrib.Value = "0xEB61E4F7";
                            outputNode.Attributes.Append(attrib);
                            // The value is always written in decimal, so a value loaded from
                            // "0x1F" is saved as "31".
                            outputNode.InnerText = m_data.ToString();

                            parent.AppendChild(outputNode);
                            break;
                        }
                    case 0x0C264712: //Int32
                        {
                            XmlElement outputNode = doc.CreateElement("AnySint32");
                            XmlAttribute attrib = doc.CreateAttribute("key");
                            attrib.Value = m_name.ToString();
                            outputNode.Attributes.Append(attrib);
                            attrib = doc.CreateAttribute("type");
                            attrib.Value = "0x0C264712";
                            outputNode.Attributes.Append(attrib);
                            // A negative Int32 is written with its minus sign, and Load reads it
                            // back through Int32.Parse.
                            outputNode.InnerText = m_data.ToString();

                            parent.AppendChild(outputNode);
                            break;
                        }
                }
            }
        }
    }
}
