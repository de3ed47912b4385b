using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.Remoting.Activation;
using System.Resources;
using System.Configuration.Assemblies;
using System.IO;
using System.Diagnostics;
using System.Globalization;
using System.Xml;
using System.Reflection.Emit;
using System.ComponentModel;
using System.Runtime.Remoting.Contexts;
using DraleRen.Collections;
using RalroNo.Support;
using RalroNo.DBPF.IO;

namespace RalroNo.Plugins
{
    #region Types and Support Classes

    /// <summary>
    /// Common base form for RalroNo forms which need specific things from RalroNo
    /// </summary>
    public class RalroNoForm : Form
    {
        /// <summary>
        /// Default Constructor to establish a generic RalroNoForm
        /// </summary>
        public RalroNoForm()
            : base()
        {
        }
    }

    /// <summary>
    /// Base class for RalroNo Plugins that manage packages.
    /// </summary>
    public abstract class RalroNoPluginBase
    {
        /// <summary>
        /// default constructor
        /// </summary>
        protected RalroNoPluginBase() { }
    }

    /// <summary>
    /// The arguments sent with the plugin's ItemActivated event
    /// </summary>
    public class ItemActivateEventArgs : EventArgs
    {
        /// <summary>
        /// The item which has been activated, or double-clicked by the user.
        /// </summary>
        public object ActivatedItem;
        /// <summary>
        /// Extra data associated with the item or how it was activated.
        /// </summary>
        /// <remarks>
        /// This varies by user interface being used.  Eg, for WindowsControlsUI the
        /// activation data for a package is a ListView hit-test object; For web interface
        /// this will be a <value>WebPanel</value> object.
        /// </remarks>
        public object ActivationData;
        /// <summary>
        /// Indicates whether the plugin handled the item or if the RalroNo subsystem should handle it itself.
        /// </summary>
        /// <remarks>Used by the ItemActivated event to indicate if event is completely handled and should not be passed on.</remarks>
        public bool HandlingComplete;
        /// <summary>
        /// Indicates the type of activation which took place on the item in question.
        /// </summary>
        /// <remarks>This property is used to hint at how a plugin should handle the item.  E.g. many times a plugin will want
        /// to handle double-clicks itself, but for right-click events it may just want to open the item in a default view.</remarks>
        public ItemActivationType ActivationType;
        private ActivationCallback CallBack;

        /// <summary>
        /// Creates a new ItemActivateEventArgs event data structure.
        /// </summary>
        /// <param name="activatedItem">The item in question</param>
        /// <param name="activationData">Any associated activation data</param>
        public ItemActivateEventArgs( object activatedItem, object activationData )
        {
            this.ActivatedItem = activatedItem;
            this.ActivationData = activationData;
            // This constructor treats the activation as a double-click. HandlingComplete starts
            // false, so the subsystem handles the item unless a plugin sets it to true.
            this.ActivationType = ItemActivationType.DoubleClicked;
            this.HandlingComplete = false;
        }
        /// <summary>
        /// Creates a new ItemActivateEventArgs event data structure.
        /// </summary>
        /// <param name="activatedItem">The item in question</param>
        /// <param name="activationData">Any associated activation data</param>
        /// <param name="activationType">The type of activation which occurred</param>
        public ItemActivateEventArgs( object activatedItem, object activationData, ItemActivationType activationType )
        {
            this.ActivatedItem = activatedItem;
            this.ActivationData = activationData;
            this.ActivationType = activationType;
            this.HandlingComplete = false;
        }
        /// <summary>
        /// Creates a new ItemActivateEventArgs event data structure.
        /// </summary>
        /// <param name="activatedItem">The item in question</param>
        /// <param name="activationData">Any associated activation data</param>
        /// <param name="activationType">The type of activation which occurred</param>
        /// <param name="callBack">A callback delegate associated with the activation</param>
        public ItemActivateEventArgs( object activatedItem, object activationData, ItemActivationType activationType, ActivationCallback callBack )
        {
            this.ActivatedItem = activatedItem;
            this.ActivationData = activationData;
            this.ActivationType = activationType;
            this.HandlingComplete = false;
            // Only this constructor stores a callback. The other two leave CallBack null.
            this.CallBack = callBack;
        }
    }

    /// <summary>
    /// Description of a RalroNo Plugin
    /// </summary>
    /// <remarks>
    /// <para>This class contains the description of a RalroNo plugin, as loaded from a plugin descriptor xml file.</para>
    /// </remarks>
    public class RalroNoPlugin
    {
        private String m_name;
        private String m_version;
        private String m_desc;
        private String m_qualName;
        private String m_asmPath;
        private String m_type;
        private String m_gameName;
        private TGIMappingSet m_TGIMap;

        /// <summary>
        /// Default constructor
        /// </summary>
        public RalroNoPlugin()
        {
            // These defaults describe a plugin whose descriptor was not loaded. Both constructors
            // set the same values so that every property returns a non-null string.
            m_name = "Unknown Plugin";
            m_version = "0.0";
            m_desc = "Unknown";
            m_qualName = String.Empty;
            m_asmPath = String.Empty;
            m_type = "None";
            m_gameName = "Unknown";
            m_TGIMap = new TGIMappingSet();
        }

        /// <summary>
        /// Creates a plugin description record from an xml element
        /// </summary>
        /// <param name="el">The xml element holding the description of the plugin</param>
        /// <remarks>
        /// This constructor expects that the XmlNode passed will be an element with the name "plugin" and
        /// having two attributes: "name" and "version".
        /// </remarks>
		public RalroNoPlugin( XmlElement el )
		{
			m_name = "Unknown Plugin";
			m_version = "0.0";
			m_desc = "Unknown";
			m_qualName = String.Empty;
			m_asmPath = String.Empty;
			m_type = "None";
			m_gameName = "Unknown";
            m_TGIMap = new TGIMappingSet();
            // The descriptor is read only when the element is named "plugin", carries a "name"
            // attribute and has child nodes. Any other element, including null, leaves every field
            // at the defaults set above.
            if (el != null &&
				el.Name == "plugin" &&
				el.HasAttribute( "name" ) &&
				el.HasChildNodes )
			{
				// The name is required, since the element is only read when the attribute exists.
				// The version is optional and otherwise stays "0.0".
				m_name = el.Attributes[ "name" ].Value;
				if ( el.HasAttribute( "version" ) )
					m_version = el.Attributes[ "version" ].Value;
				//Let's load our top values... name, description, class, asm path, and type
				XmlNodeList _elementlst = el.GetElementsByTagName( "desc" );
				// The first desc element anywhere beneath the plugin element is used, and any
				// later ones are ignored. The same rule applies to type and class.
				if ( _elementlst.Count > 0 )
					m_desc = ((XmlElement) _elementlst[0]).InnerText;
				_elementlst = el.GetElementsByTagName( "type" );
				if ( _elementlst.Count > 0 )
					m_type = ((XmlElement) _elementlst[0]).InnerText;
				_elementlst = el.GetElementsByTagName( "class" );
				if ( _elementlst.Count > 0 )
				{
					XmlElement _subel = (XmlElement) _elementlst[0];
					// A class element must carry both qualifiedname and library. If either is
					// missing, the indexer returns null and reading Value throws, which aborts the
					// whole constructor.
					m_qualName = (_subel.Attributes[ "qualifiedname" ].Value);
					m_asmPath = (_subel.Attributes[ "library" ].Value);
				}
                /*
                 * Attribute Format:
                 *  hex values are expected to start with 0x or 0X
                 *  o tid="value" - Type ID value to match 
                 *  o gid="value" - Group ID to match
                 *  o iid="value" - Instance ID to match
                 *  o rid="value" - Resource ID to match
                 *  A missing attribute or a value of '*' matches the full range.
                 *  
                 * TGIInstance:
                 *  <tgiinstance $attributes />
                 * 
                 * TGIRange:
                 *  <tgirange tid1="low" tid2="high" gid1="low" gid2="high" ... />
                 *  attributes: tid1/tid2, gid1/gid2, iid1/iid2, rid1/rid2
                 *  the low value may be a '*'; without a high value the range ends at the low value
                 */ 
                if (el.GetElementsByTagName( "tgimap" ) != null)
                {
                    // Only the first tgimap element is used. GetElementsByTagName searches all
                    // descendants, so a tgimap nested deeper under the plugin element is also
                    // found.
                    XmlElement _tgimap = (XmlElement)el.GetElementsByTagName( "tgimap" )[0];
                    if (_tgimap != null)
                    {
                        XmlNodeList _instlist = _tgimap.GetElementsByTagName( "tgiinstance" );
                        foreach (XmlElement _el in _instlist)
                        {
                            // Each tgiinstance starts from TGIMapping.Empty, and the four IDs are
                            // set independently. A missing attribute or "*" for one ID widens only
                            // that ID to IDRange.Full.
                            TGIMapping map = TGIMapping.Empty;
                            //assign the tid ranges to tgi record
                            if (_el.HasAttribute("tid"))
                            {
                                // A value whose second character is 'x' or 'X' has its first two
                                // characters dropped. The rest is always parsed as hex, even
                                // without the prefix, so "0x1A" gives 26 and "10" gives 16.
                                string val = _el.Attributes["tid"].Value;
                                if (val != "*")
                                {
                                    //cut off the 0x
                                    if (val.Length > 1 && (val[1] == 'x' || val[1] == 'X'))
                                        val = val.Substring(2, val.Length - 2);

                                    map.tidRange.start = uint.Parse(val, NumberStyles.HexNumber);
                                    // A single instance matches one value, so start and end are
                                    // equal. For example, tid="0x1A" gives the range 26..26.
                                    map.tidRange.end = map.tidRange.start;
                                }
                                else
                                    map.tidRange = IDRange.Full;
                            }
                            else
                                map.tidRange = IDRange.Full;

                            //assign gid ranges to tgi record
                            if (_el.HasAttribute("gid"))
                            {
                                string val = _el.Attributes["gid"].Value;
                                if (val != "*")
                                {
                                    //cut off the 0x
                                    if (val.Length > 1 && (val[1] == 'x' || val[1] == 'X'))
                                        val = val.Substring(2, val.Length - 2);

                                    map.gidRange.start = uint.Parse(val, NumberStyles.HexNumber);
                                    map.gidRange.end = map.gidRange.start;
                                }
                                else
                                    map.gidRange = IDRange.Full;
                            }
                            else
                                map.gidRange = IDRange.Full;
                            //assign iid ranges to tgi record
                            if (_el.HasAttribute("iid"))
                            {
                                string val = _el.Attributes["iid"].Value;
                                if (val != "*")
                                {
                                    //cut off the 0x
                                    if (val.Length > 1 && (val[1] == 'x' || val[1] == 'X'))
                                        val = val.Substring(2, val.Length - 2);

                                    map.iidRange.start = uint.Parse(val, NumberStyles.HexNumber);
                                    map.iidRange.end = map.iidRange.start;
                                }
                                else
                                    map.iidRange = IDRange.Full;
                            }
                            else
                                map.iidRange = IDRange.Full;

                            //assign rid ranges to tgi record
                            if (_el.HasAttribute("rid"))
                            {
                                string val = _el.Attributes["rid"].Value;
                                if (val != "*")
                                {
                                    //cut off the 0x
                                    if (val.Length > 1 && (val[1] == 'x' || val[1] == 'X'))
                                        val = val.Substring(2, val.Length - 2);

                                    map.ridRange.start = uint.Parse(val, NumberStyles.HexNumber);
                                    map.ridRange.end = map.ridRange.start;
                                }
                                else
                                    map.ridRange = IDRange.Full;
                            }
                            else
                                map.ridRange = IDRange.Full;

                            this.m_TGIMap.Add( map );
                        }
                        _instlist = null;

                        // Range mappings are added after all instance mappings, so the set holds
                        // every tgiinstance first and then every tgirange, in document order.
                        XmlNodeList _rangelist = _tgimap.GetElementsByTagName( "tgirange" );
                        foreach (XmlElement _el in _rangelist)
                        {
                            TGIMapping map = TGIMapping.Empty;
                            //assign tid ranges
                            if (_el.HasAttribute("tid1"))
                            {
                                string val = _el.Attributes["tid1"].Value;
                                if (val != "*")
                                {
                                    //cut off the 0x
                                    if (val.Length > 1 && (val[1] == 'x' || val[1] == 'X'))
                                        val = val.Substring(2, val.Length - 2);

                                    // When tid1 is "*", start keeps whatever TGIMapping.Empty
                                    // holds instead of becoming the full range. Only a missing
                                    // tid1 gives IDRange.Full.
                                    map.tidRange.start = uint.Parse(val, NumberStyles.HexNumber);
                                }
                                if (_el.HasAttribute( "tid2" ))
								{
                                    val = _el.Attributes["tid2"].Value;
                                    //cut off the 0x
                                    if (val.Length > 1 && (val[1] == 'x' || val[1] == 'X'))
                                        val = val.Substring(2, val.Length - 2);

                                    // The high value is parsed the same way as the low one. For
                                    // example, tid1="0x10" with tid2="0x1F" gives the range
                                    // 16..31.
                                    map.tidRange.end = val == "*" ? IDRange.Full.end : uint.Parse(val, NumberStyles.HexNumber);
								}
								else
									map.tidRange.end = map.tidRange.start;
                            }
                            else
                            {
                                // If tid1 is absent, the range is Full even when tid2 is present,
                                // because tid2 is only read inside the tid1 branch.
                                map.tidRange = IDRange.Full;
                            }

                            //assign gid ranges
                            if (_el.HasAttribute("gid1"))
                            {
                                string val = _el.Attributes["gid1"].Value;
                                if (val != "*")
                                {
                                    //cut off the 0x
                                    if (val.Length > 1 && (val[1] == 'x' || val[1] == 'X'))
                                        val = val.Substring(2, val.Length - 2);

                                    map.gidRange.start = uint.Parse(val, NumberStyles.HexNumber);
                                }
								if (_el.HasAttribute( "gid2" ))
								{
                                    val = _el.Attributes["gid2"].Value;
                                    //cut off the 0x
                                    if (val.Length > 1 && (val[1] == 'x' || val[1] == 'X'))
                                        val = val.Substring(2, val.Length - 2);

                                    map.gidRange.end = val == "*" ? IDRange.Full.end : uint.Parse(val, NumberStyles.HexNumber);
								}
								else
									map.gidRange.end = map.gidRange.start;
                            }
                            else
                            {
                                // As with tid, a gid2 without gid1 is ignored and the whole group
                                // range matches.
                                map.gidRange = IDRange.Full;
                            }
                            
                            //assign iid ranges
                            if (_el.HasAttribute("iid1"))
                            {
                                string val = _el.Attributes["iid1"].Value;
                                if (val != "*")
                                {
                                    //cut off the 0x
                                    if (val.Length > 1 && (val[1] == 'x' || val[1] == 'X'))
                                        val = val.Substring(2, val.Length - 2);

                                    map.iidRange.start = uint.Parse(val, NumberStyles.HexNumber);
                                }
								if (_el.HasAttribute( "iid2" ))
								{
                                    val = _el.Attributes["iid2"].Value;
                                    //cut off the 0x
                                    if (val.Length > 1 && (val[1] == 'x' || val[1] == 'X'))
                                        val = val.Substring(2, val.Length - 2);

                                    map.iidRange.end = val == "*" ? IDRange.Full.end : uint.Parse(val, NumberStyles.HexNumber);
                                }
								else
									map.iidRange.end = map.iidRange.start;
                            }
                            else
                            {
                                map.iidRange = IDRange.Full;
                            }
                                
                            //assign rid ranges
                            if (_el.HasAttribute("rid1"))
                            {
                                string val = _el.Attributes["rid1"].Value;
                                if (val != "*")
                                {
                                    //cut off the 0x
                                    if (val.Length > 1 && (val[1] == 'x' || val[1] == 'X'))
                                        val = val.Substring(2, val.Length - 2);

                                    map.ridRange.start = uint.Parse(val, NumberStyles.HexNumber);
                                }
								if (_el.HasAttribute( "rid2" ))
								{
                                    val = _el.Attributes["rid2"].Value;
                                    //cut off the 0x
                                    if (val.Length > 1 && (val[1] == 'x' || val[1] == 'X'))
                                        val = val.Substring(2, val.Length - 2);

                                    map.ridRange.end = val == "*" ? IDRange.Full.end : uint.Parse(val, NumberStyles.HexNumber);
								}
								else
									map.ridRange.end = map.ridRange.start;
                            }
                            else
                            {
                                map.ridRange = IDRange.Full;
                            }
                            this.m_TGIMap.Add( map );
                        }

                        // Once a tgimap element is present, the set is never left empty, because a
                        // single Empty mapping is added when it holds neither instances nor
                        // ranges. Without a tgimap element the set stays empty.
                        if (this.m_TGIMap.Count == 0)
                        {
                            //create a default mapping for the plugin
                            TGIMapping map = TGIMapping.Empty;
                            this.m_TGIMap.Add( map );
                        }

                    }
                }
            }
		}

        /// <summary>
        /// The plugin name
        /// </summary>
        public String Name { get { return m_name; } }
        /// <summary>
        /// The plugin version string
        /// </summary>
        public String Version { get { return m_version; } }
        /// <summary>
        /// A description of the plugin
        /// </summary>
        public String Description { get { return m_desc; } }
        /// <summary>
        /// The full class name of the plugin's entry point class.
        /// </summary>
        public String ClassName { get { return m_qualName; } }
        /// <summary>
        /// Path to the library housing the plugin code.
        /// </summary>
        public String LibraryPath { get { return m_asmPath; } }
        /// <summary>
        /// The type of plugin (e.g. editor, encoder, datatype, browser)
        /// </summary>
        public String Type { get { return m_type; } }
        /// <summary>
        /// The name of the Game to which this plugin applies
        /// </summary>
        public String GameName
        {
            get { return m_gameName; }
            // GameName is the only descriptor value with a setter, and the XML constructor never
            // reads it, so it stays "Unknown" until assigned.
            set { m_gameName = value; }
        }
        /// <summary>
        /// The TGI(Type/Group/Instance) Mapping set associated with the plugin.
        /// </summary>
        /// <remarks>
        /// The TGIMappingSet describes what sorts of data are applied to the plugin, so that the RalroNo
        /// system can load the proper plugin for the proper data.  This property is readonly as there
        /// is no second way to obtain this data at this time, so you'll need to use the plugin interface
        /// to push data into the mappings.
        /// </remarks>
        public TGIMappingSet TGIMap
        {
            // The set itself cannot be replaced, but the returned set is the live instance, so
            // mappings can be added to it directly.
            get { return m_TGIMap; }
        }
	}

    /// <summary>
    /// Structure for carrying plugin information.
    /// </summary>
    /// <remarks>
    /// <para>The <c>RalroNoPluginStub</c> class provides description and utility methods for working with a
    /// plugin easily, including providing lazy evaluation (loading) of the actual plugin instance.</para>
    /// </remarks>
    public class RalroNoPluginStub
    {
        private RalroNoPlugin m_pluginDesc;
        private object m_pluginInst;
        private Icon m_icon;
        private DraleRen.Forms.CommandBar m_toolbar;

        /// <summary>
        /// Constructor, requires an actual plugin instance
        /// </summary>
        /// <param name="pluginInst">A plugin instance object</param>
        public RalroNoPluginStub( object pluginInst ) { m_pluginInst = pluginInst; }

        /// <summary>
        /// A RalroNoPlugin description record
        /// </summary>
        public RalroNoPlugin PluginDesc 
		{
			get { return m_pluginDesc; }
			set { m_pluginDesc = value; }
		}
        /// <summary>
        /// Plugin instance provider
        /// </summary>
        /// <value>An object instance</value>
        /// <remarks>
        /// <para>The plugin instancer provides lazy evaluation of plugin instances.  Meaning that the first time
        /// this property is accessed, if a plugin instance has not yet been created, it will use the PluginManager
        /// to perform the load and instancing.  Future accesses to this property will return the instance created
        /// on first access.</para>
        /// </remarks>
        public object PluginInst
        {
            get 
            {
                if (m_pluginInst == null)
                {
                    // The instance is created only while the field is null. After ClearInstance
                    // the next read loads a fresh instance and fetches its toolbar again.
                    m_pluginInst = PluginManager.Instance.GetInstance( m_pluginDesc );
                    //set the toolbar if any
                    switch ( m_pluginDesc.Type.ToUpper() )  
                    {
                        case "BROWSER":
                            // A plugin declared as a browser must implement IRalroNoBrowser, and an
                            // editor must implement IRalroNoEditor. Otherwise the cast throws
                            // InvalidCastException after m_pluginInst has already been stored.
                            IRalroNoBrowser _browser = (IRalroNoBrowser) m_pluginInst;
                            m_toolbar = _browser.BrowserToolBar;
                            break;
                        case "EDITOR":
                            IRalroNoEditor _editor = (IRalroNoEditor) m_pluginInst;
                            m_toolbar = _editor.EditorToolBar;
                            break;
                        default:
                            break;
                    }
                }
                return m_pluginInst; 
            }
        }
        /// <summary>
        /// An icon associated with the plugin
        /// </summary>
        /// <remarks>
        /// Used for User Interfaces which support displaying plugin related graphics beside text in places like menus.
        /// </remarks>
        public Icon PluginIcon 
        {
            get { return m_icon; }
            set { m_icon = value; }
        }
        /// <summary>
        /// The toolbar that goes with the plugin if the plugin supports it.
        /// </summary>
        public DraleRen.Forms.CommandBar PluginToolbar
        {
            get { return m_toolbar; }
            set { m_toolbar = value; }
        }
        /// <summary>
        /// Clears any reference to the plugin instance held.
        /// </summary>
        public void ClearInstance()
        {
            // Any failure is written to debug output and swallowed. This covers a null instance,
            // an instance that is not IDisposable, and an exception thrown by Dispose itself.
            try
            {
                ((IDisposable) m_pluginInst).Dispose();
            }
            catch (Exception __x)
            {
                //We don't care. 
                System.Diagnostics.Debug.WriteLine( __x.Message );
            }
            // The reference is cleared whether or not Dispose succeeded, so the stub always
            // returns to the unloaded state.
            m_pluginInst = null;
        }
	}
    #endregion
}
