/*
 * Keeps a most-recent-first list of file path and type pairs, capped at ten entries when new ones
 * are inserted. The list is loaded from and written back to the recentfiles element.
 */
namespace RalroNo.Apps.Configuration
{
    using System;
    using System.Xml;
    using System.Collections;

    public class MRUConfig
    {
        private ArrayList m_files;
        /// <summary>
        /// The cap is enforced only by Insert, so a file holding more entries keeps all of them
        /// until the next Insert.
        /// </summary>
        private int m_max=10;

        public MRUConfig(XmlElement root)
        {
            m_files=new ArrayList();
            ParseMRU(root);
        }

        public ArrayList Files
        {
            get
            {
                return m_files;
            }
        }

        private void ParseMRU(XmlElement root)
        {
            if(root.Name=="recentfiles")
            {
                XmlNodeList files = root.GetElementsByTagName("recentfile");
                foreach(XmlElement e in files)
                {
                    if(e.HasAttribute("path"))
                    {
                        MRUItem item = MRUItem.Empty;
                        item.Path=e.Attributes["path"].Value;
                        // The XML attribute "type" is stored as GameName; when it is absent,
                        // GameName stays the empty string.
                        if(e.HasAttribute("type"))
                            item.GameName=e.Attributes["type"].Value;
                        m_files.Add(item);
                    }
                }
            }
        }

        public void Insert(string Path, string GameName)
        {
            MRUItem itm = MRUItem.Empty;
            itm.Path=Path;
            itm.GameName=GameName;
            // Contains compares the struct field by field. The same path with a different GameName
            // is a separate entry, and both are kept.
            if(m_files.Contains(itm))
                m_files.Remove(itm);
            m_files.Insert(0, itm);
            if(m_files.Count > m_max)
            {
                // With ten entries, inserting a new path makes eleven, and the loop removes index
                // 10, the oldest, leaving ten.
                for(int i=m_files.Count-1; m_files.Count>m_max; i--)
                    m_files.RemoveAt(i);
            }
        }

        public void Save(XmlElement root, XmlDocument doc)
        {
            if(root.Name=="recentfiles")
            {
                root.RemoveAll();
                foreach(MRUItem item in m_files)
                {
                    XmlElement fileElem=doc.CreateElement("recentfile");
                    XmlAttribute fileAttr=doc.CreateAttribute("path");
                    fileAttr.Value=item.Path;
                    fileElem.Attributes.Append(fileAttr);
                    // The type attribute is written only when GameName is not empty, which mirrors
                    // how ParseMRU treats an absent attribute.
                    if(item.GameName!="")
                    {
                        fileAttr=doc.CreateAttribute("type");
                        fileAttr.Value=item.GameName;
                        fileElem.Attributes.Append(fileAttr);
                    }
                    root.AppendChild(fileElem);
                }
            }
        }

    }

    public struct MRUItem
    {
        public static MRUItem Empty
        {
            get
            {
                return new MRUItem() {Path=string.Empty, GameName=string.Empty};
            }
        }

        public string Path;
        public string GameName;
    }
}
