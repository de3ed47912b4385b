/*
 * Loads one XML configuration file into per-section objects and exposes them through a single
 * lazily created shared instance. Initialize reads the sections in a fixed order and raises
 * ConfigEvent twice per section: Ending false before it is read and true after it. Some event
 * names (Performance, FileTemplates) are raised with no parsing between them. A section missing
 * from the file leaves its property null. Save writes only the recent-files and exceptions
 * sections back into the loaded document and saves it to the path passed to Initialize.
 */
namespace RalroNo.Apps.Configuration
{
    using System;
    using System.Xml;
    using System.IO;

    public class ConfigManager
    {
        /// <summary>
        /// Volatile so that a thread reading it outside the lock in Instance sees a fully built
        /// object once the field is non-null.
        /// </summary>
        private static volatile ConfigManager m_instance;
        private static object m_syncRoot = new Object();
        private ConfigEventHandler m_configEvent;
        private ListHeaderConfig m_listHeaderCfg;
        private ErrorHandleConfig m_errHandleCfg;
        private FileGroupsConfig m_fileGroupCfg;
        private MRUConfig m_mruCfg;
        private FileTypesConfig m_fileTypesCfg;
        private PathsConfig m_pathsCfg;
        private XmlDocument m_doc;
        private bool m_isInitialized = false;
        private string m_cfgPath = string.Empty;

        private ConfigManager()
        {
        }

        public static ConfigManager Instance
        {
            get
            {
                // Double-checked locking: the outer test skips the lock once the instance exists,
                // and the inner test stops two racing threads from each creating one.
                if(m_instance==null)
                {
                    lock(m_syncRoot)
                    {
                        if(m_instance==null)
                            m_instance=new ConfigManager();
                    }
                }
                return m_instance;
            }
		}

        public event ConfigEventHandler ConfigEvent
        {
			// Synchronized locks on this instance, so concurrent subscribe and unsubscribe calls
			// cannot lose a delegate while the combined handler is rebuilt.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add { m_configEvent+=value; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove { m_configEvent-=value; }
        }

        private void OnConfigEvent(ConfigEventArgs e)
        {
            // With no subscribers the delegate is null, and invoking it would throw a
            // NullReferenceException.
            if(m_configEvent!=null)
                m_configEvent(this, e);
        }

        public bool IsInitialized
        {
            get { return m_isInitialized; }
        }

        public ListHeaderConfig ListHeaderCfg
        {
            get { return m_listHeaderCfg; }
        }

        public ErrorHandleConfig ErrorHandlerCfg
        {
            get { return m_errHandleCfg; }
        }

        public FileGroupsConfig FileGroupsCfg
        {
            get { return m_fileGroupCfg; }
        }

        public MRUConfig RecentFilesCfg
        {
            get { return m_mruCfg; }
        }

        public FileTypesConfig FileTypesCfg
        {
            get { return m_fileTypesCfg; }
        }

        public PathsConfig PathsCfg
        {
            get { return m_pathsCfg; }
        }

        /// <summary>
        /// Does nothing if already initialized or if the file does not exist, and IsInitialized
        /// then stays as it was. An exception from Load propagates before the flag is set, so a
        /// later call tries again.
        /// </summary>
        public void Initialize(string cfgPath)
        {
            if(!m_isInitialized && File.Exists(cfgPath))
            {
                m_cfgPath=cfgPath;
                m_doc=new XmlDocument();
                m_doc.Load(m_cfgPath);
                XmlElement root = m_doc.DocumentElement;
                OnConfigEvent(new ConfigEventArgs("RecentFiles", false));
                // GetElementsByTagName searches all descendants, and indexing an empty result
                // gives null, so an absent element leaves the section property null.
                XmlElement filesElem = (XmlElement)(root.GetElementsByTagName("recentfiles")[0]);
                if(filesElem!=null)
                    m_mruCfg = new MRUConfig(filesElem);
                OnConfigEvent(new ConfigEventArgs("RecentFiles", true));
                // Each pause blocks the calling thread. Eight 200 ms pauses and two 100 ms pauses
                // add about 1.8 seconds to every successful Initialize.
                System.Threading.Thread.Sleep(200);
                OnConfigEvent(new ConfigEventArgs("Paths", false));
                XmlElement pathsElem = (XmlElement)(root.GetElementsByTagName("paths")[0]);
                if(pathsElem!=null)
                    m_pathsCfg = new PathsConfig(pathsElem);
                OnConfigEvent(new ConfigEventArgs("Paths", true));
                System.Threading.Thread.Sleep(200);
                // These two sections only raise their start and end events; nothing is read for
                // them.
                OnConfigEvent(new ConfigEventArgs("Performance", false));
                System.Threading.Thread.Sleep(100);
                OnConfigEvent(new ConfigEventArgs("Performance", true));
                System.Threading.Thread.Sleep(200);
                OnConfigEvent(new ConfigEventArgs("FileTemplates", false));
                System.Threading.Thread.Sleep(100);
                OnConfigEvent(new ConfigEventArgs("FileTemplates", true));
                System.Threading.Thread.Sleep(200);
                OnConfigEvent(new ConfigEventArgs("FileGroups", false));
                XmlElement templElem = (XmlElement)(root.GetElementsByTagName("filegroups")[0]);
                if(templElem!=null)
                    m_fileGroupCfg = new FileGroupsConfig(templElem);
                OnConfigEvent(new ConfigEventArgs("FileGroups", true));
                System.Threading.Thread.Sleep(200);
                OnConfigEvent(new ConfigEventArgs("FileTypes", false));
                XmlElement typesElem = (XmlElement)(root.GetElementsByTagName("filetypes")[0]);
                if(typesElem!=null)
                    m_fileTypesCfg = new FileTypesConfig(typesElem);
                OnConfigEvent(new ConfigEventArgs("FileTypes", true));
                System.Threading.Thread.Sleep(200);
                OnConfigEvent(new ConfigEventArgs("ErrorHandler", false));
                XmlElement exceptElem = (XmlElement)root.GetElementsByTagName("exceptions")[0];
                if(exceptElem!=null)
                    m_errHandleCfg = new ErrorHandleConfig(exceptElem);
                OnConfigEvent(new ConfigEventArgs("ErrorHandler", true));
                System.Threading.Thread.Sleep(200);
                OnConfigEvent(new ConfigEventArgs("ListColumns", false));
                XmlElement colsElem = (XmlElement)root.GetElementsByTagName("listcolumns")[0];
                if(colsElem!=null)
                    m_listHeaderCfg = new ListHeaderConfig(colsElem);
                OnConfigEvent(new ConfigEventArgs("ListColumns", true));
                System.Threading.Thread.Sleep(200);
                // Set only after every section has been read, so an exception part way through
                // leaves this false.
                m_isInitialized=true;
            }
        }

        public void Save()
        {
            // Before any Initialize call has loaded a document, Save writes nothing.
            if(m_doc!=null)
            {
                XmlElement root = m_doc.DocumentElement;
                XmlElement filesElem = (XmlElement)root.GetElementsByTagName("recentfiles")[0];
                if(filesElem==null)
                {
                    // Creates the element if it is missing, so the section has a place to write
                    // into.
                    filesElem = m_doc.CreateElement("recentfiles");
                    root.AppendChild(filesElem);
                }
                // Skipped if the file had no recentfiles element at load time, since the section
                // object was never created.
                if(m_mruCfg!=null)
                    m_mruCfg.Save(filesElem, m_doc);
                filesElem=null;
                XmlElement exceptElem = (XmlElement)root.GetElementsByTagName("exceptions")[0];
                if(exceptElem==null)
                {
                    exceptElem = m_doc.CreateElement("exceptions");
                    root.AppendChild(exceptElem);
                }
                // Skipped if the file had no exceptions element at load time, since the section
                // object was never created.
                if(m_errHandleCfg!=null)
                    m_errHandleCfg.Save(exceptElem, m_doc);
                exceptElem=null;
                // Overwrites the file at the path given to Initialize. Sections other than these
                // two keep the XML they had when loaded.
                m_doc.Save(m_cfgPath);
            }
        }

    }
}
