/*
 * Turns the filetypes element into a dictionary from typeset name to an array of FileType records.
 * Each record is built from the attributes of a filetype element, and its extensions are derived
 * from the filter.
 */
namespace RalroNo.Apps.Configuration
{
    using System;
    using System.Xml;
    using System.Collections.Specialized;

    public class FileTypesConfig
    {
        private ListDictionary m_typeSets;

        public FileTypesConfig(XmlElement root)
        {
            ParseFileTypes(root);
        }

        public ListDictionary TypeSets
        {
            get
            {
                return m_typeSets;
            }
        }

        private void ParseFileTypes(XmlElement root)
        {
            m_typeSets=new ListDictionary();
            if(root!=null && root.Name=="filetypes")
            {
                XmlNodeList typeNodes=root.GetElementsByTagName("typeset");
                foreach(XmlElement typeElem in typeNodes)
                {
                    // Typesets without a name attribute are skipped entirely.
                    if(typeElem.HasAttribute("name"))
                    {
                        string typeName = typeElem.Attributes["name"].Value;
                        XmlNodeList fileNodes = typeElem.GetElementsByTagName("filetype");
                        // The array is sized to every filetype element found at any depth. An
                        // element missing name, filter or defaultext does not advance j, so the
                        // next valid element takes its slot.
                        FileType[] types = new FileType[fileNodes.Count];
                        int j=0;
                        foreach(XmlElement fileElem in fileNodes)
                        {
                            types[j]=new FileType();
                            if(fileElem.HasAttribute("name") && fileElem.HasAttribute("filter") && fileElem.HasAttribute("defaultext"))
                            {
                                types[j].type=typeName;
                                types[j].name=fileElem.Attributes["name"].Value;
                                types[j].filter=fileElem.Attributes["filter"].Value;
                                types[j].defext=fileElem.Attributes["defaultext"].Value;
                                // Splitting on ';' and removing every '*' turns the filter
                                // "*.txt;*.log" into the extensions ".txt" and ".log".
                                types[j].extensions=types[j].filter.Split(new char[]{';'});
								for(int k=0; k<types[j].extensions.Length; k++)
									types[j].extensions[k]=types[j].extensions[k].Replace("*","");
								types[j].isdefault=false;
								if(fileElem.HasAttribute("default"))
								{
									string defString = fileElem.Attributes["default"].Value;
									// Only "true", in any letter case, marks the default; any
									// other value or an absent attribute leaves it false.
									if(defString.ToLower()=="true")
										types[j].isdefault=true;
								}
								if(fileElem.HasAttribute("gamename"))
								{
									string gameName=fileElem.Attributes["gamename"].Value;
									types[j].gamename=gameName;
								}
								else
									types[j].gamename=String.Empty;
								j++;
							}
						}
						// A duplicate typeset name makes ListDictionary.Add throw
						// ArgumentException.
						m_typeSets.Add(typeName, types);
					}
				}
			}
		}
	}

	public class FileType
	{
		public string	type;
		public string	name;
		public string	filter;
		public string[]	extensions;
		public string	defext;
		public string	gamename;
		public bool		isdefault;
	}
}
