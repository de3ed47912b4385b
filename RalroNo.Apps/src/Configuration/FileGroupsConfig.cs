/*
 * Turns the filegroups element into a dictionary of named sets. Each set holds groups, and each
 * group holds folder entries and file entries. Every group is tagged with the gamename attribute
 * of its set. DoReplacements expands placeholders in a path string using the paths section that
 * ConfigManager.Instance loaded, so that section must be present before it is called.
 */
namespace RalroNo.Apps.Configuration
{
    using System;
    using System.Xml;
    using System.Collections;
    using System.Collections.Specialized;

    public class FileGroupsConfig
    {
        private ListDictionary m_sets;

        public FileGroupsConfig(XmlElement root)
        {
            ParseFileGroups(root);
        }

        public ListDictionary Sets
        {
            get { return m_sets; }
        }

        private void ParseFileGroups(XmlElement root)
        {
            m_sets=new ListDictionary();
            // Any other element still leaves Sets as an empty dictionary rather than null.
            if(root!=null && root.Name=="filegroups")
            {
                // GetElementsByTagName matches descendants at any depth, not only direct children.
                // The same holds for the group, folder and file lookups below.
                XmlNodeList setNodes=root.GetElementsByTagName("set");
                foreach(XmlElement setElem in setNodes)
                {
                    // A missing name or gamename attribute makes the indexer return null, and
                    // reading Value then throws. A duplicate set name makes ListDictionary.Add
                    // throw ArgumentException.
                    string setName = setElem.Attributes["name"].Value;
                    string gameName = setElem.Attributes["gamename"].Value;
                    ArrayList groups=new ArrayList();
                    XmlNodeList groupNodes = setElem.GetElementsByTagName("group");
                    foreach(XmlElement groupElem in groupNodes)
                    {
                        // Empty supplies a fresh ArrayList, so each group gets its own item list;
                        // the placeholder name is overwritten on the next line.
                        FileGroup group=FileGroup.Empty;
                        group.Name=groupElem.Attributes["name"].Value;
                        group.GameName=gameName;
                        XmlNodeList folderNodes = groupElem.GetElementsByTagName("folder");
                        foreach(XmlElement folderElem in folderNodes)
                        {
                            // A missing attribute leaves Exts or Name null and Recursive false.
                            FolderItem folder = new FolderItem();
                            folder.Desc = folderElem.InnerText;
                            if(folderElem.HasAttribute("extensions"))
                                folder.Exts = folderElem.Attributes["extensions"].Value;
                            if(folderElem.HasAttribute("name"))
                                folder.Name = folderElem.Attributes["name"].Value;
                            if(folderElem.HasAttribute("recursive"))
                            {
                                // Lower-casing makes the test case-insensitive: "Yes" or "TRUE"
                                // enable it, and any other value leaves it false.
                                string value = folderElem.Attributes["recursive"].Value.ToLower();
                                if(value=="true" || value=="yes")
                                    folder.Recursive=true;
                            }
                            // GroupItems mixes boxed FolderItem and FileItem values. All folders
                            // come before all files, whatever their order in the XML.
                            group.GroupItems.Add(folder);
                        }
                        XmlNodeList fileNodes = groupElem.GetElementsByTagName("file");
                        foreach(XmlElement fileElem in fileNodes)
                        {
                            FileItem file = new FileItem();
                            file.Desc = fileElem.InnerText;
                            if(fileElem.HasAttribute("name"))
                                file.Name = fileElem.Attributes["name"].Value;
                            group.GroupItems.Add(file);
                        }
                        groups.Add(group);
                    }
                    FileSet set = new FileSet();
                    set.Name=setName;
                    set.Groups=groups;
                    m_sets.Add(setName, set);
                }
            }
        }

        /// <summary>
        /// First replaces %mydocuments% with the user's Personal folder. It then replaces each
        /// %groupcode:itemcode% token with that path item's Location; for group code "g" and item
        /// code "t", "%g:t%\\x" becomes Location + "\\x". Replace is case-sensitive. Groups are
        /// applied in dictionary order, so a Location that contains a later token is expanded too.
        /// </summary>
        public string DoReplacements(string path)
        {
            path = path.Replace("%mydocuments%", Environment.GetFolderPath(Environment.SpecialFolder.Personal));
			// Throws NullReferenceException if the configuration had no paths element, because
			// PathsCfg is then null.
			ListDictionary cfgGroups=ConfigManager.Instance.PathsCfg.PathGroups;
			foreach(DictionaryEntry groupEntry in cfgGroups)
			{
				PathGroup group=(PathGroup)groupEntry.Value;
				foreach(DictionaryEntry item in group.Paths)
				{
					PathItem pi=(PathItem)item.Value;
					path=path.Replace("%"+group.Code+":"+pi.Code+"%", pi.Location);
				}
			}
            return path;
        }
    }

    public struct FileSet
    {
        public string Name;
        public ArrayList Groups;

        public override string ToString()
        {
            return Name;
        }
    }

    public struct FileGroup
    {
        public static FileGroup Empty
        {
            get
            {
                return new FileGroup() {Name="Unknown", GroupItems=new ArrayList(2)};
            }
        }

        public string Name;
        public string GameName;
        public ArrayList GroupItems;

        public override string ToString()
        {
            // A group named "Base" with game name "G" displays as "Base(G)".
            return Name+"("+GameName+")";
        }
    }

    public struct FileItem
    {
        public string Name;
        public string Desc;

        public override string ToString()
        {
            return Name;
        }
    }

    public struct FolderItem
    {
        public string Name;
        public string Exts;
        public bool Recursive;
        public string Desc;

        public override string ToString()
        {
            return Name;
        }
    }
}
