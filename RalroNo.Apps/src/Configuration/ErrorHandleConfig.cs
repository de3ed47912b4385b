/*
 * Holds the settings for local exception logging and for sending error reports, along with login
 * details for the reporting service. The constructor sets defaults and then lays over them
 * whatever an exceptions element supplies, so a null element or one with another name leaves every
 * default in place. Callers can change values through the properties. Save then writes the current
 * state back as child elements of an exceptions element, in the layout ParseErrorHandleConfig
 * reads. No value is checked when it is set; bad text fails only when it is parsed.
 */
namespace RalroNo.Apps.Configuration
{
    using System;
    using System.Xml;

    public partial class ErrorHandleConfig
    {
        private string m_localPath;
        private long m_maxLogSize;
        private bool m_archive;
        /// <summary>
        /// The constructor gives this field no value, so it stays false unless a locallog element
        /// carries an enable attribute.
        /// </summary>
        private bool m_enable;
        private string m_reportUrl;
        private bool m_reportEnable;
        private bool m_autoReport;
        private string m_loginFirst;
        private string m_loginLast;
        /// <summary>
        /// The constructor does not set this field, so it stays null until a login element is read
        /// or the property is assigned.
        /// </summary>
        private string m_loginUsername;
        private Guid m_loginKey=Guid.Empty;

        /// <summary>
        /// Defaults are set first so values absent from the element keep them; the maximum log size
        /// 4194304 is 4 * 1024 * 1024 bytes, which is 4 MB.
        /// </summary>
        public ErrorHandleConfig(XmlElement root)
        {
            // The %datgenpath% token is stored as written; nothing in this class expands it.
            m_localPath="%datgenpath%\\logs\\exceptions.log";
            m_maxLogSize=4194304;
            m_archive=false;

            m_reportUrl="http://www.errorreports.example/webservice/ExceptionReporting.aspx";
            m_reportEnable=true;
            m_autoReport=false;
            m_loginFirst=string.Empty;
            m_loginLast=string.Empty;
            m_loginKey=Guid.Empty;
            // Parsing runs last so that values read from the element overwrite the defaults above.
            ParseErrorHandleConfig(root);
        }

        /// <summary>
        /// The setters here and below store values without checks, and nothing reaches the XML
        /// until Save runs.
        /// </summary>
        public string LocalPath
        {
            get
            {
                return m_localPath;
            }
            set
            {
                m_localPath=value;
            }
        }

        public long MaxLogSize
        {
            get
            {
                return m_maxLogSize;
            }
            set
            {
                m_maxLogSize=value;
            }
        }

        public bool Archive
        {
            get
            {
                return m_archive;
            }
            set
            {
                m_archive=value;
            }
        }

        public bool Enable
        {
            get { return m_enable; }
            set { m_enable=value; }
        }

        public string ReportingUrl
        {
            get
            {
                return m_reportUrl;
            }
            set
            {
                m_reportUrl=value;
            }
        }

        public bool ReportingEnable
        {
            get
            {
                return m_reportEnable;
            }
            set
            {
                m_reportEnable=value;
            }
        }

        public bool AutoReporting
        {
            get
            {
                return m_autoReport;
            }
            set
            {
                m_autoReport=value;
            }
        }

        public string LoginFirst
        {
            get
            {
                return m_loginFirst;
            }
            set
            {
                m_loginFirst=value;
            }
        }

        public string LoginLast
        {
            get
            {
                return m_loginLast;
            }
            set
            {
                m_loginLast=value;
            }
        }

        public string Username
        {
            get
            {
                return m_loginUsername;
            }
            set
            {
                m_loginUsername=value;
            }
        }

        /// <summary>
        /// Holds Guid.Empty when no userKey was read; Save writes it either way.
        /// </summary>
        public Guid LoginKey
        {
            get
            {
                return m_loginKey;
            }
            set
            {
                m_loginKey=value;
            }
        }

        /// <summary>
        /// Reads what Save writes: locallog[@path,@maxsize,@archive,@enable] and
        /// reporting[@url,@enable,@autoreport] with its login[@first,@last,@username,@userKey];
        /// an attribute that is absent keeps its default.
        /// </summary>
        private void ParseErrorHandleConfig(XmlElement root)
        {
            // A null root, or one with another name, is skipped without error, so the object keeps
            // all its defaults.
            if(root!=null && root.Name=="exceptions")
            {
                // GetElementsByTagName searches all descendants and its indexer returns null when
                // nothing matches. So the first locallog anywhere below root is used, and a
                // missing one is caught by the null check.
                XmlElement elem=(XmlElement)root.GetElementsByTagName("locallog")[0];
                if(elem!=null)
                {
                    if(elem.HasAttribute("path"))
                        m_localPath=elem.GetAttribute("path");
                    // long.Parse and bool.Parse throw FormatException on text they cannot read,
                    // and that escapes the constructor. bool.Parse ignores case, so the "True" or
                    // "False" that Save writes reads back.
                    if(elem.HasAttribute("maxsize"))
                        m_maxLogSize=long.Parse(elem.GetAttribute("maxsize"));
                    if(elem.HasAttribute("archive"))
                        m_archive=bool.Parse(elem.GetAttribute("archive"));
                    if(elem.HasAttribute("enable"))
                        m_enable=bool.Parse(elem.GetAttribute("enable"));
                }
                XmlElement infoElem=(XmlElement)root.GetElementsByTagName("reporting")[0];
                if(infoElem!=null)
                {
                    if(infoElem.HasAttribute("url"))
                        m_reportUrl=infoElem.GetAttribute("url");
                    if(infoElem.HasAttribute("enable"))
                        m_reportEnable=bool.Parse(infoElem.GetAttribute("enable"));
                    if(infoElem.HasAttribute("autoreport"))
                        m_autoReport=bool.Parse(infoElem.GetAttribute("autoreport"));
                    // The search is limited to this reporting element, but because it covers all
                    // descendants, a login nested deeper inside reporting also matches.
                    XmlElement loginElem=(XmlElement)infoElem.GetElementsByTagName("login")[0];
                    if(loginElem!=null)
                    {
                        // GetAttribute returns an empty string for a missing attribute. When a
                        // login element exists without these attributes, the three fields become
                        // empty rather than keeping their earlier values.
                        m_loginFirst=loginElem.GetAttribute("first");
                        m_loginLast=loginElem.GetAttribute("last");
                        m_loginUsername=loginElem.GetAttribute("username");
                        // The empty-string test keeps Guid.Empty when userKey is missing or blank.
                        // The braced empty key that Save writes is not an empty string, so it goes
                        // through new Guid, which accepts braces and gives Guid.Empty again. Any
                        // other unreadable text throws FormatException.
                        if(loginElem.GetAttribute("userKey")!=string.Empty)
                            m_loginKey=new Guid(loginElem.GetAttribute("userKey"));
                    }
                }
            }
        }

        /// <summary>
        /// Clears the exceptions element and writes it back in full, so any child or attribute not
        /// listed here is lost. An element with any other name is left untouched.
        /// </summary>
        public void Save(XmlElement root, XmlDocument doc)
        {
            // root must not be null, since its Name is read first. doc must be the document that
            // owns root, because AppendChild rejects nodes created by another document.
            if(root.Name=="exceptions")
            {
                root.RemoveAll();
                // The one attr variable is reused: each attribute is created, filled and appended
                // before the next CreateAttribute replaces the reference.
                XmlElement elem;
                XmlAttribute attr;
                elem=doc.CreateElement("locallog");
                attr=doc.CreateAttribute("path");
                attr.Value=m_localPath;
                elem.Attributes.Append(attr);
                attr=doc.CreateAttribute("maxsize");
                // Written with plain ToString so that long.Parse in the parser reads it back.
                attr.Value=m_maxLogSize.ToString();
                elem.Attributes.Append(attr);
                attr=doc.CreateAttribute("archive");
                // bool.ToString writes "True" or "False" with a capital letter.
                attr.Value=m_archive.ToString();
                elem.Attributes.Append(attr);
                attr=doc.CreateAttribute("enable");
                attr.Value=m_enable.ToString();
                elem.Attributes.Append(attr);
                root.AppendChild(elem);
                XmlElement infoElem=doc.CreateElement("reporting");
                attr=doc.CreateAttribute("url");
                attr.Value=m_reportUrl;
                infoElem.Attributes.Append(attr);
                attr=doc.CreateAttribute("enable");
                attr.Value=m_reportEnable.ToString();
                infoElem.Attributes.Append(attr);
                attr=doc.CreateAttribute("autoreport");
                attr.Value=m_autoReport.ToString();
                infoElem.Attributes.Append(attr);
                // The login element is written every time, even with empty names, so on reload the
                // parser always takes its login branch.
                XmlElement loginElem = doc.CreateElement("login");
                attr=doc.CreateAttribute("first");
                attr.Value=m_loginFirst;
                loginElem.Attributes.Append(attr);
                attr=doc.CreateAttribute("last");
                attr.Value=m_loginLast;
                loginElem.Attributes.Append(attr);
                attr=doc.CreateAttribute("username");
                attr.Value=m_loginUsername;
                loginElem.Attributes.Append(attr);
                attr=doc.CreateAttribute("userKey");
                // Format "B" writes the key in braces, for example
                // {00000000-0000-0000-0000-000000000000} for an empty key.
                attr.Value=m_loginKey.ToString("B");
                loginElem.Attributes.Append(attr);
                // login is placed inside reporting, which is where the parser looks for it.
                infoElem.AppendChild(loginElem);
                // reporting is appended after locallog; the parser finds each by tag name, so it
                // does not depend on this order.
                root.AppendChild(infoElem);
            }
        }

    }
}
