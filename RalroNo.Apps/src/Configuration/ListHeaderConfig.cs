/*
 * Keeps column layouts for lists. Each list is keyed by name and holds named sets, and each set
 * holds an ordered sequence of columns with a number, name, position and visibility. The layouts
 * are parsed from the listcolumns element, can be extended at run time with CreateSet, and are
 * written back by Save, which rebuilds that element entirely from memory.
 */
namespace RalroNo.Apps.Configuration
{
    using System;
    using System.Xml;
    using System.Collections;
    using System.Collections.Specialized;

    public class ListHeaderConfig
    {
        private ListDictionary m_lists;

        public ListHeaderConfig(XmlElement root)
        {
            m_lists=new ListDictionary();
            ParseListColumns(root);
        }

        public ListDictionary Lists
        {
            get { return m_lists; }
        }

        /// <summary>
        /// Creates the list on first use. In the else branch the cast yields a struct copy, but
        /// ListSets is a reference, so the set still lands in the stored list's dictionary. A set
        /// name already present in that list throws ArgumentException.
        /// </summary>
        public void CreateSet(string listName, CFGListSet listSet)
        {
            if(m_lists[listName]==null)
            {
                CFGList l = CFGList.Empty;
                l.Name=listName;
                l.ListSets.Add(listSet.Name, listSet);
                m_lists.Add(listName, l);
            }
            else
            {
                ((CFGList)m_lists[listName]).ListSets.Add(listSet.Name, listSet);
            }
        }

        public void RemoveSet(string listName, string setName)
        {
        }

        public void Save(XmlElement root, XmlDocument doc)
        {
            // Any element other than listcolumns is left untouched.
            if(root.Name=="listcolumns")
            {
                // RemoveAll drops the element's children and its attributes before the whole
                // section is rewritten, so nothing from the loaded XML survives.
                root.RemoveAll();
                foreach(CFGList list in m_lists.Values)
                {
                    XmlElement listElem=doc.CreateElement("list");
                    XmlAttribute listAttr=doc.CreateAttribute("name");
                    listAttr.Value=list.Name;
                    listElem.Attributes.Append(listAttr);
                    foreach(CFGListSet set in list.ListSets.Values)
                    {
                        XmlElement setElem=doc.CreateElement("listset");
                        XmlAttribute setAttr=doc.CreateAttribute("name");
                        setAttr.Value=set.Name;
                        setElem.Attributes.Append(setAttr);
                        setAttr=doc.CreateAttribute("current");
                        // bool.ToString writes "True" or "False". This parses back correctly
                        // because ParseListColumns compares the lower-cased text with "true".
                        setAttr.Value=set.Current.ToString();
                        setElem.Attributes.Append(setAttr);
                        foreach(CFGListColumn column in set.ListColumns)
                        {
                            XmlElement colElem=doc.CreateElement("column");
                            XmlAttribute colAttr=doc.CreateAttribute("num");
                            colAttr.Value=column.Num.ToString();
                            colElem.Attributes.Append(colAttr);
                            colAttr=doc.CreateAttribute("name");
                            colAttr.Value=column.Name;
                            colElem.Attributes.Append(colAttr);
                            colAttr=doc.CreateAttribute("position");
                            colAttr.Value=column.Position.ToString();
                            colElem.Attributes.Append(colAttr);
                            colAttr=doc.CreateAttribute("visible");
                            colAttr.Value=column.Visible.ToString();
                            colElem.Attributes.Append(colAttr);
                            setElem.AppendChild(colElem);
                        }
                        listElem.AppendChild(setElem);
                    }
                    root.AppendChild(listElem);
                }
            }
        }

        /// <summary>
        /// A missing name, current, num, position or visible attribute throws when Value is read. A
        /// non-numeric num or position makes int.Parse throw FormatException.
        /// </summary>
        private void ParseListColumns(XmlElement root)
        {
            if(root!=null && root.Name=="listcolumns")
            {
                XmlNodeList listNodes = root.GetElementsByTagName("list");
                foreach(XmlElement listElem in listNodes)
                {
                    CFGList list = CFGList.Empty;
                    list.Name=listElem.Attributes["name"].Value;
                    XmlNodeList setNodes = listElem.GetElementsByTagName("listset");
                    foreach(XmlElement setElem in setNodes)
                    {
                        CFGListSet set = CFGListSet.Empty;
                        set.Name=setElem.Attributes["name"].Value;
                        string curSet = setElem.Attributes["current"].Value;
                        // Only "true", in any letter case, counts; every other value means false.
                        if(curSet.ToLower()=="true")
                            set.Current=true;
                        else
                            set.Current=false;
                        XmlNodeList colNodes = setElem.GetElementsByTagName("column");
                        foreach(XmlElement colElem in colNodes)
                        {
                            CFGListColumn col = CFGListColumn.Empty;
                            col.Num=int.Parse(colElem.Attributes["num"].Value);
                            col.Name=colElem.Attributes["name"].Value;
                            col.Position=int.Parse(colElem.Attributes["position"].Value);
                            string isVis = colElem.Attributes["visible"].Value;
                            if(isVis.ToLower()=="true")
                                col.Visible=true;
                            else
                                col.Visible=false;
                            // Columns keep their document order in the list, independent of their
                            // position attribute.
                            set.ListColumns.Add(col);
                        }
                        // A repeated set name within a list, or a repeated list name on the next
                        // add, makes ListDictionary.Add throw ArgumentException.
                        list.ListSets.Add(set.Name, set);
                    }
                    m_lists.Add(list.Name, list);
                }
            }
        }

    }

    public struct CFGList
    {
        public static CFGList Empty
        {
            get
            {
                // Empty gives each value its own dictionary, so copies built from it do not share
                // sets.
                return new CFGList() {Name=string.Empty, ListSets=new ListDictionary()};
            }
        }

        public string Name;
        public ListDictionary ListSets;

    }

    public struct CFGListSet
    {
        public static CFGListSet Empty
        {
            get
            {
                return new CFGListSet() {Name=string.Empty, ListColumns=new ArrayList()};
            }
        }

        public string Name;
        public bool Current;
        public ArrayList ListColumns;
    }

    public struct CFGListColumn
    {
        public static CFGListColumn Empty
        {
            get
            {
                // Parsing overwrites every one of these defaults from the column's attributes.
                return new CFGListColumn() {Name=string.Empty, Num=-1, Position=-1, Visible=true};
            }
        }

        public string Name;
        public int Num;
        public int Position;
        public bool Visible;
    }
}
