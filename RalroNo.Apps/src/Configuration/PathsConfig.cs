namespace RalroNo.Apps.Configuration
{
    using System;
    using System.Xml;
    using System.Collections.Specialized;

    /// <summary>
    /// Named folder locations from the paths section, in groups keyed by group code; file-group
    /// paths refer to them as %group:item%.
    /// </summary>
    public class PathsConfig
    {
        private ListDictionary m_pathGroups;

        public PathsConfig(XmlElement root)
        {
            m_pathGroups=new ListDictionary();
            ParsePaths(root);
        }

        public ListDictionary PathGroups
        {
            get { return m_pathGroups; }
        }

        /// <summary>
        /// Reads paths &gt; group[@code] &gt; path[@code] with the location as the element text.
        /// </summary>
        private void ParsePaths(XmlElement root)
        {
            if(root!=null && root.Name=="paths")
            {
                foreach(XmlElement groupElem in root.GetElementsByTagName("group"))
                {
                    PathGroup group = new PathGroup();
                    group.Code=groupElem.Attributes["code"].Value;
                    group.Paths=new ListDictionary();
                    foreach(XmlElement pathElem in groupElem.GetElementsByTagName("path"))
                    {
                        PathItem item = new PathItem();
                        item.Code=pathElem.Attributes["code"].Value;
                        item.Location=pathElem.InnerText;
                        group.Paths.Add(item.Code, item);
                    }
                    m_pathGroups.Add(group.Code, group);
                }
            }
        }
    }

    public struct PathGroup
    {
        public string Code;
        public ListDictionary Paths;
    }

    public struct PathItem
    {
        public string Code;
        public string Location;
    }
}
