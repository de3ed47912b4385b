using System;
using System.IO;
using System.Xml;
using System.Reflection;
using System.Diagnostics;
using System.Collections;
using System.Globalization;
using System.Windows.Forms;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Collections.Specialized;

using DraleRen.Collections;
using DraleRen.Collections.Trees;

using RalroNo.DBPF.IO;
using RalroNo.Support;

namespace RalroNo.Plugins
{
	/// <summary>
	/// The PluginManager class is responsible for initializing, loading and
	/// managing RalroNo plugins.
	/// </summary>
	public class PluginManager
	{
		private static object m_syncRoot = new object();
		private ListDictionary m_pluginsets;
		private BucketList m_flatplugins;
		private string m_basePath;
		private static volatile PluginManager m_instance;
		private AssemblyCache m_asmCache;
		private bool m_initialized;
		
		/// <summary>
		/// Creates an instance of the PluginManager class.
		/// </summary>
		private PluginManager()
		{
			this.m_initialized = false;

			this.m_asmCache = new AssemblyCache();
			this.m_asmCache.ParentClasses = new System.Type[] {
				typeof(RalroNoPluginBase),
				typeof(RalroNoControl),
				typeof(RalroNoForm)
			};
			this.m_asmCache.RequiredInterfaces = new System.Type[] {
				typeof(IRalroNoPlugin)
			};
			this.m_asmCache.OptionalInterfaces = new System.Type[] {
				typeof(IRalroNoViewer),
				typeof(IRalroNoBrowser),
				typeof(IRalroNoEditor),
				typeof(IRalroNoImportFilter),
				typeof(IRalroNoExportFilter),
				typeof(IRalroNoTool),
				typeof(IRalroNoStandAlone)
			};
			this.m_basePath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
		}

		/// <summary>
		/// Gets the singleton instance of the PluginManager.
		/// </summary>
		public static PluginManager Instance
		{
			get
			{
				// Creation runs under the lock, so at most one instance is ever made. The inner
				// lock takes the same monitor again, which is allowed because Monitor is
				// re-entrant.
				lock (m_syncRoot) {
					if (m_instance == null) {
						lock (m_syncRoot) {
							m_instance = new PluginManager();
						}
					}
				}
				return m_instance;
			}
		}
		
		/// <summary>
		/// Initializes the PluginManager with the plugins contained with the
		/// plugin factory database.
		/// </summary>
		public void Initialize()
		{
			// The domain is created before the plugin libraries are added and released after the
			// loop. The release also runs when the factory file is missing, and m_initialized is
			// then set with empty collections, so the Get methods find no plugins.
			this.m_asmCache.CreateDomain();
			this.m_pluginsets = new ListDictionary();
			this.m_flatplugins = new BucketList();

			if ( File.Exists(this.m_basePath + "config\\plugins.factory.xml")	== true ) {
				XmlDocument doc = new XmlDocument();
				doc.Load(this.m_basePath + "config\\plugins.factory.xml");
				XmlElement root = doc.DocumentElement;

				try {
					//	first we need to read the plugin set database and load
					//	all the plugins that are found for each game.
					// first we pull all the plugin sets out, the plugin sets
					// are used to filter the plugins based on game name.
					XmlNodeList pluginsets = root.GetElementsByTagName("pluginset");
					foreach (XmlElement pluginset in pluginsets) {
						if (pluginset.HasAttribute("game") == true) {
							// pull the game name that the plugin set will be
							// applied to.
							string gamename = pluginset.Attributes["game"].Value;
							// create the root range tree node for the game.
							RangeTree tree = new RangeTree();
							try {
								// get all the plugins for the game.
								XmlNodeList plugins = pluginset.GetElementsByTagName("plugin");
								foreach(XmlElement plugin in plugins) {
									try {
										// create the plugin and tell it what
										// game it belongs to.
										RalroNoPlugin pluginDesc = new RalroNoPlugin(plugin);
										pluginDesc.GameName = gamename;
										// add the plugin library to the
										// assembly cache so that it can pull
										// in any dependencies.
										this.m_asmCache.Add(this.m_basePath + "plugins\\" + pluginDesc.LibraryPath);
										// check if the plugin has any TGI mappings else
										// it is useless for being placed into the TGI
										// filtering range tree.
										if (pluginDesc.TGIMap.Count > 0) {
											// loop through all the TGI mappings
											foreach(TGIMapping tgiMap in pluginDesc.TGIMap) {
												try {
													// check if we have a existing TGI tree, if so
													// then pull it as we may be able to insert this
													// plugin into it
													RangeTree tidTree = (RangeTree)tree.Find(tgiMap.tidRange);
													// The tree has four levels, TID then GID then IID
													// then RID. Each level is reused when Find returns a
													// node for the same range, so plugins with equal
													// ranges share one branch.
													if (tidTree == null) {
														// create the root tree node and add it
														tidTree = new RangeTree();
														tree.Insert(tgiMap.tidRange, tidTree);
													}													

													// now repeat for the gid
													RangeTree gidTree = (RangeTree)tidTree.Find(tgiMap.gidRange);
													if (gidTree == null) {
														gidTree = new RangeTree();
														tidTree.Insert(tgiMap.gidRange, gidTree);
													}
													
													// now repeat for the iid
													RangeTree iidTree = (RangeTree)gidTree.Find(tgiMap.iidRange);
													if (iidTree == null) {
														iidTree = new RangeTree();
														gidTree.Insert(tgiMap.iidRange, iidTree);
													}
													// and now the rid, but this time it doesn't contain
													// its own tree so we need to make a list for holding
													// the plugins
													ListDictionary pluginList = (ListDictionary)iidTree.Find(tgiMap.ridRange);
													// The RID level holds a ListDictionary keyed by
													// plugin name, not another RangeTree. A second
													// plugin with the same name under the same four
													// ranges makes Add throw ArgumentException, which
													// the catch below logs; that one mapping is skipped
													// while the plugin stays in the flat list.
													if (pluginList == null) {
														pluginList = new ListDictionary();
														iidTree.Insert(tgiMap.ridRange, pluginList);
													}
													// add the plugin to the list!
													pluginList.Add(pluginDesc.Name, pluginDesc);
												} catch (ArgumentException e) {
													Debug.WriteLine(e.Message);
													Debug.WriteLine(e.StackTrace);
												}
											}
										}

										// the final task is to insert the
										// plugin description into the flat
										// plugin collection with its type.
										this.m_flatplugins.Add(pluginDesc, pluginDesc.Type.ToUpper());
									} catch (AssemblyReferenceException e) {
										ErrorLogger.Instance.LogError(e);
									} catch (Exception e) {
										ErrorLogger.Instance.LogError(e);
									}
								}
							} catch (Exception e) {
								MessageBox.Show(e.Message+e.StackTrace);
								Debug.WriteLine(e.Message);
								Debug.WriteLine(e.StackTrace);
							}
							// add the game tree to the list of games
							this.m_pluginsets.Add(gamename, tree);
						}
					}
				} catch (Exception e) {
					Debug.WriteLine(e.Message);
					Debug.WriteLine(e.StackTrace);
				}
			}

			this.m_asmCache.ReleaseDomain();
			GC.Collect(GC.MaxGeneration-1);
			this.m_initialized = true;
		}

		/// <summary>
		/// Gets a value that shows if the plugin manager has been initialized.
		/// </summary>
		public bool IsInitialized
		{
			get { return this.m_initialized; }
		}
		
		/// <summary>
		/// Gets an list of plugins that are Viewers.
		/// </summary>
		/// <returns>An <code>ArrayList</code>.</returns>
		public ArrayList GetViewers()
		{
			ArrayList viewers = new ArrayList();
			ArrayList list = this.m_flatplugins["VIEWER"];
			if (list != null) {
				Assembly asm;
				object inst;
				RalroNoPluginStub stub;
				IRalroNoPlugin plugin;
				IRalroNoViewer viewer;

				foreach(RalroNoPlugin plugDesc in list) {
					asm = this.m_asmCache.GetAssemblyWithName(plugDesc.LibraryPath);
					if (asm != null) {
						// The instance is made only long enough to read its type and description.
						// The stub keeps a reference to the instance and then drops it through
						// ClearInstance, so the returned list carries descriptions, not live
						// plugins.
						inst = asm.CreateInstance(plugDesc.ClassName, false, BindingFlags.CreateInstance, null, null, CultureInfo.CurrentCulture, null);
						if (inst != null) {
							stub = new RalroNoPluginStub(inst);
							plugin = (IRalroNoPlugin)inst;
							// The registered type string is not trusted here. An entry whose class
							// reports another PluginType is dropped, and the cast to IRalroNoPlugin
							// throws InvalidCastException if the class does not implement it.
							if (plugin.PluginType == RalroNoPluginType.Viewer) {
								viewer = (IRalroNoViewer)inst;

								stub.PluginDesc = plugDesc;
								stub.ClearInstance();
								inst = null;

								if (this.LacksPlugin(viewers, stub))
									viewers.Add(stub);
							}
						}
					}
				}
			}
			return viewers;
		}
		
		/// <summary>
		/// Gets an list of plugins that are Viewers and are valid for a
		/// *specific* game.
		/// </summary>
		/// <param name="gamename">The name of the game.</param>
		/// <param name="tgi">The TGI entry.</param>
		/// <returns>An <code>ArrayList</code>.</returns>
		public ArrayList GetViewers(string gamename, TGIEntry tgi)
		{
			ArrayList viewers = new ArrayList();
			StringCollection existmarker = new StringCollection();
			TGIMapping map = TGIMapping.Empty;

			// setup the TGI mapping.
			map.tidRange.start = tgi.TypeID;
			map.tidRange.end = tgi.TypeID;
			map.gidRange = IDRange.Full;
			map.iidRange = IDRange.Full;
			map.ridRange = IDRange.Full;
			
			// perform the viewer lookup for each level in the tree, there may
			// be viewers that only use a TID or GID or IID/RID wildcard.
			this.GetViewer(gamename, map, viewers, existmarker);
			// only GID mapping.
			map.gidRange.start = tgi.GroupID;
			map.gidRange.end = tgi.GroupID;
			this.GetViewer(gamename, map, viewers, existmarker);
			// only IID mapping
			map.iidRange.start = tgi.InstanceID;
			map.iidRange.end = tgi.InstanceID;
			this.GetViewer(gamename, map, viewers, existmarker);
			// only RID mapping
			map.ridRange.start = tgi.ResourceID;
			map.ridRange.end = tgi.ResourceID;
			this.GetViewer(gamename, map, viewers, existmarker);
			// GID/RID
			map.gidRange = IDRange.Full;
			map.ridRange = IDRange.Full;
			this.GetViewer(gamename, map, viewers, existmarker);
			// IID/RID
			map.ridRange.start = tgi.ResourceID;
			map.ridRange.end = tgi.ResourceID;
			this.GetViewer(gamename, map, viewers, existmarker);
			// IID/GID
			map.iidRange = IDRange.Full;
			this.GetViewer(gamename, map, viewers, existmarker);
			// TID mapping
			map.gidRange.start = tgi.GroupID;
			map.gidRange.end = tgi.GroupID;
			this.GetViewer(gamename, map, viewers, existmarker);
			
			// return back all found viewers.
			return viewers;
		}

		/// <summary>
		/// Adds the viewers matching the TGI mapping to the plugin list.
		/// </summary>
		/// <param name="gamename">The name of the game.</param>
		/// <param name="tgiMap">The TGI mapping.</param>
		/// <param name="list">The plugin list.</param>
		/// <param name="names">The exists marker list.</param>
		public void GetViewer(string gamename, TGIMapping tgiMap, ArrayList list, StringCollection names)
		{
			if (gamename == null) return;

			// get the game tree
			RangeTree gametree = (RangeTree)this.m_pluginsets[gamename];
			if (gametree != null) {
				// get the TID mappings that match the TGI
				RangeTree tidtree = (RangeTree)gametree.MatchRange(tgiMap.tidRange);
				if (tidtree != null) {
					// get the GID mappings that match the TGI
					RangeTree gidtree = (RangeTree)tidtree.MatchRange(tgiMap.gidRange);
					if (gidtree != null) {
						// get the IID mappings that match the TGI
						RangeTree iidtree = (RangeTree)gidtree.MatchRange(tgiMap.iidRange);
						if (iidtree != null) {
							// get the viewers that are mapped to the RID
							ListDictionary viewers = (ListDictionary)iidtree.MatchRange(tgiMap.ridRange);
							if (viewers != null) {
								Assembly asm;
								object inst;
								RalroNoPluginStub stub;
								IRalroNoPlugin plugin;
								// scan through the viewers and create an instance of
								// them. only include the plugins that are of IRalroNoViewer
								// interface and not already specified.
								foreach(RalroNoPlugin desc in viewers.Values) {
									asm = this.m_asmCache.GetAssemblyWithName(desc.LibraryPath);
									if (asm != null) {
										// The class name is checked before an instance is created,
										// so a plugin already found by an earlier, more specific
										// lookup for the same TGI is neither created again nor
										// listed twice. The name is only recorded once the stub
										// has been added.
										if (names.Contains(desc.ClassName)) continue;
										inst = asm.CreateInstance(desc.ClassName, false, BindingFlags.CreateInstance, null, null, CultureInfo.CurrentCulture, null);
										if (inst != null) {
											stub = new RalroNoPluginStub(inst);
											plugin = (IRalroNoPlugin)inst;
											if (plugin.PluginType == RalroNoPluginType.Viewer) {
												stub.PluginDesc = desc;
												if (this.LacksPlugin(list, stub)) {
													list.Add(stub);
													names.Add(desc.ClassName);
												} else
													stub.ClearInstance();
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Gets an list of plugins that are Browsers.
		/// </summary>
		/// <returns>An <code>ArrayList</code>.</returns>
		public ArrayList GetBrowsers()
		{
			ArrayList browsers = new ArrayList();
			ArrayList list = this.m_flatplugins["BROWSER"];
			if (list != null) {
				Assembly asm;
				object inst;
				RalroNoPluginStub stub;
				IRalroNoPlugin plugin;
				IRalroNoBrowser browser;
				
				foreach(RalroNoPlugin plugDesc in list) {
					asm = this.m_asmCache.GetAssemblyWithName(plugDesc.LibraryPath);
					if (asm != null) {
						inst = asm.CreateInstance(plugDesc.ClassName, false, BindingFlags.CreateInstance, null, null, CultureInfo.CurrentCulture, null);
						if (inst != null) {
							stub = new RalroNoPluginStub(inst);
							plugin = (IRalroNoPlugin)inst;
							if (plugin.PluginType == RalroNoPluginType.Browser) {
								browser = (IRalroNoBrowser)inst;

								// The icon and toolbar are read before ClearInstance, while the
								// instance is still held.
								stub.PluginIcon = browser.BrowserIcon;
								stub.PluginToolbar = browser.BrowserToolBar;
								stub.PluginDesc = plugDesc;
								stub.ClearInstance();
								inst = null;

								if (this.LacksPlugin(browsers, stub))
									browsers.Add(stub);
							}
						}
					}
				}
			}
			return browsers;
		}

		/// <summary>
		/// Gets an list of plugins that are Editors.
		/// </summary>
		/// <returns>An <code>ArrayList</code>.</returns>
		public ArrayList GetEditors()
		{
			ArrayList editors = new ArrayList();
			ArrayList list = this.m_flatplugins["EDITOR"];
			if (list != null) {
				Assembly asm;
				object inst;
				RalroNoPluginStub stub;
				IRalroNoPlugin plugin;
				IRalroNoEditor editor;
				
				foreach(RalroNoPlugin plugDesc in list) {
					asm = this.m_asmCache.GetAssemblyWithName(plugDesc.LibraryPath);
					if (asm != null) {
						inst = asm.CreateInstance(plugDesc.ClassName, false, BindingFlags.CreateInstance, null, null, CultureInfo.CurrentCulture, null);
						if (inst != null) {
							stub = new RalroNoPluginStub(inst);
							plugin = (IRalroNoPlugin)inst;
							if (plugin.PluginType == RalroNoPluginType.Editor) {
								editor = (IRalroNoEditor)inst;

								stub.PluginIcon = editor.EditorIcon;
								stub.PluginDesc = plugDesc;
								stub.ClearInstance();
								inst = null;

								if (this.LacksPlugin(editors, stub))
									editors.Add(stub);
							}
						}
					}
				}
			}
			return editors;
		}

		/// <summary>
		/// Gets an list of plugins that are Importfilters.
		/// </summary>
		/// <returns>An <code>ArrayList</code>.</returns>
		public ArrayList GetImportFilters()
		{
			return null;
		}
		
		/// <summary>
		/// Gets an list of plugins that are ExportFilters.
		/// </summary>
		/// <returns>An <code>ArrayList</code>.</returns>
		public ArrayList GetExportFilters()
		{
			ArrayList filters = new ArrayList();
			ArrayList list = this.m_flatplugins["EXPORTFILTER"];
			if (list != null) {
				Assembly asm;
				object inst;
				RalroNoPluginStub stub;
				IRalroNoPlugin plugin;
				IRalroNoExportFilter filter;

				foreach(RalroNoPlugin plugDesc in list) {
					asm = this.m_asmCache.GetAssemblyWithName(plugDesc.LibraryPath);
					if (asm != null) {
						inst = asm.CreateInstance(plugDesc.ClassName, false, BindingFlags.CreateInstance, null, null, CultureInfo.CurrentCulture, null);
						if (inst != null) {
							stub = new RalroNoPluginStub(inst);
							plugin = (IRalroNoPlugin)inst;
							if (plugin.PluginType == RalroNoPluginType.ExportFilter) {
								filter = (IRalroNoExportFilter)inst;

								stub.PluginDesc = plugDesc;
								stub.ClearInstance();
								inst = null;

								if (this.LacksPlugin(filters, stub))
									filters.Add(stub);
							}
						}
					}
				}
			}
			return filters;
		}
		
		/// <summary>
		/// Gets an list of plugins that are Export Filters and match the
		/// provided TGI enties i.e any export filters that can be used on
		/// the specified type of file.
		/// </summary>
		/// <param name="gamename">Name of the game.</param>
		/// <param name="tgi">The TGI entry.</param>
		/// <returns>An <code>ArrayList</code>.</returns>
		public ArrayList GetExportFilters(string gamename, TGIEntry tgi)
		{
			ArrayList filters = new ArrayList();
			StringCollection existmarker = new StringCollection();
			TGIMapping map = TGIMapping.Empty;

			// setup the TGI mapping.
			map.tidRange.start = tgi.TypeID;
			map.tidRange.end = tgi.TypeID;
			map.gidRange = IDRange.Full;
			map.iidRange = IDRange.Full;
			map.ridRange = IDRange.Full;
			
			// perform the export filter lookup for each level in the tree, there may
			// be export filters that only use a TID or GID or IID/RID wildcard.
			this.GetExportFilter(gamename, map, filters, existmarker);
			// only GID mapping.
			map.gidRange.start = tgi.GroupID;
			map.gidRange.end = tgi.GroupID;
			this.GetExportFilter(gamename, map, filters, existmarker);
			// only IID mapping
			map.iidRange.start = tgi.InstanceID;
			map.iidRange.end = tgi.InstanceID;
			this.GetExportFilter(gamename, map, filters, existmarker);
			// only RID mapping
			map.ridRange.start = tgi.ResourceID;
			map.ridRange.end = tgi.ResourceID;
			this.GetExportFilter(gamename, map, filters, existmarker);
			// GID/RID
			map.gidRange = IDRange.Full;
			map.ridRange = IDRange.Full;
			this.GetExportFilter(gamename, map, filters, existmarker);
			// IID/RID
			map.ridRange.start = tgi.ResourceID;
			map.ridRange.end = tgi.ResourceID;
			this.GetExportFilter(gamename, map, filters, existmarker);
			// IID/GID
			map.iidRange = IDRange.Full;
			this.GetExportFilter(gamename, map, filters, existmarker);
			// TID mapping
			map.gidRange.start = tgi.GroupID;
			map.gidRange.end = tgi.GroupID;
			this.GetExportFilter(gamename, map, filters, existmarker);
				
			// return back all found export filters.
			return filters;
		}

		/// <summary>
		/// Adds the export filters matching the TGI mapping to the plugin list.
		/// </summary>
		/// <param name="gamename">The name of the game.</param>
		/// <param name="tgiMap">The TGI mapping.</param>
		/// <param name="list">The plugin list.</param>
		/// <param name="names">The exists marker list.</param>
		public void GetExportFilter(string gamename, TGIMapping tgiMap, ArrayList list, StringCollection names)
		{
			if (gamename == null) return;

			// get the game tree
			RangeTree gametree = (RangeTree)this.m_pluginsets[gamename];
			if (gametree != null) {
				// get the TID mappings that match the TGI
				RangeTree tidtree = (RangeTree)gametree.MatchRange(tgiMap.tidRange);
				if (tidtree != null) {
					// get the GID mappings that match the TGI
					RangeTree gidtree = (RangeTree)tidtree.MatchRange(tgiMap.gidRange);
					if (gidtree != null) {
						// get the IID mappings that match the TGI
						RangeTree iidtree = (RangeTree)gidtree.MatchRange(tgiMap.iidRange);
						if (iidtree != null) {
							// get the plugins that are mapped to the RID
							ListDictionary filters = (ListDictionary)iidtree.MatchRange(tgiMap.ridRange);
							if (filters != null) {
								Assembly asm;
								object inst;
								RalroNoPluginStub stub;
								IRalroNoPlugin plugin;
								// scan through the plugins and create an instance of
								// them. only include the plugins that are export filters
								// and not already specified.
								foreach(RalroNoPlugin desc in filters.Values) {
									asm = this.m_asmCache.GetAssemblyWithName(desc.LibraryPath);
									if (asm != null) {
										// The class name is checked before an instance is created,
										// so a filter already found by an earlier lookup pass for
										// the same TGI is neither created again nor listed twice.
										if (names.Contains(desc.ClassName)) continue;
										inst = asm.CreateInstance(desc.ClassName, false, BindingFlags.CreateInstance, null, null, CultureInfo.CurrentCulture, null);
										if (inst != null) {
											stub = new RalroNoPluginStub(inst);
											plugin = (IRalroNoPlugin)inst;
											if (plugin.PluginType == RalroNoPluginType.ExportFilter) {
												stub.PluginDesc = desc;
												if (this.LacksPlugin(list, stub)) {
													list.Add(stub);
													names.Add(desc.ClassName);
												} else
													stub.ClearInstance();
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}
		/// <summary>
		/// Gets an list of plugins that are StandAlone type.
		/// </summary>
		/// <returns>An <code>ArrayList</code>.</returns>
		public ArrayList GetStandAlone()
		{
			return null;
		}
		
		/// <summary>
		/// Gets an list of plugins that are general tools/utilities.
		/// </summary>
		/// <returns>An <code>ArrayList</code>.</returns>
		public ArrayList GetTools()
		{
			ArrayList tools = new ArrayList();
			ArrayList list = this.m_flatplugins["TOOL"];
			if ( list != null) {
				Assembly asm;
				object inst;
				RalroNoPluginStub stub;
				IRalroNoPlugin plugin;
				IRalroNoTool tool;

				foreach(RalroNoPlugin plugDesc in list) {
					asm = this.m_asmCache.GetAssemblyWithName(plugDesc.LibraryPath);
					if (asm != null) {
						inst = asm.CreateInstance(plugDesc.ClassName, false, BindingFlags.CreateInstance, null, null, CultureInfo.CurrentCulture, null);
						if (inst != null) {
							stub = new RalroNoPluginStub(inst);
							plugin = (IRalroNoPlugin)inst;
							if (plugin.PluginType == RalroNoPluginType.Tool) {
								// Only this list catches failures. A bad tool is skipped and the
								// rest are still listed, while the other Get methods let the
								// exception escape.
								try {
									tool = (IRalroNoTool)inst;

									stub.PluginDesc = plugDesc;
									stub.PluginIcon = plugin.PluginIcon;
									stub.ClearInstance();
									inst = null;

									if (this.LacksPlugin(tools, stub))
										tools.Add(stub);
								} catch (Exception e) {
									Debug.WriteLine(e.Message);
									Debug.WriteLine(e.StackTrace);
								}
							}
						}
					}
				}
			}
			return tools;
		}
		
		/// <summary>
		/// Creates an instance of the specified plugin.
		/// </summary>
		/// <param name="plugin">The plugin.</param>
		/// <returns>The instance of the plugin.</returns>
		public object GetInstance(RalroNoPlugin plugin)
		{
			Assembly asm = this.m_asmCache.GetAssemblyWithName(plugin.LibraryPath);
			if (asm != null) {
				// The caller owns the returned instance. Null comes back when the library is not
				// cached or the class is not found, because the throw-on-error flag is off and
				// CreateInstance then returns null.
				object inst = asm.CreateInstance(plugin.ClassName, false, BindingFlags.CreateInstance, null, null, CultureInfo.CurrentCulture, null);
				if (inst != null) {
					return inst;
				}
			}
			return null;
		}
		
		/// <summary>
		/// Installs the plugins of a library into the plugins folder of this
		/// instance of RalroNo and registers them in the plugin factory.
		/// </summary>
		/// <param name="path">Path of the RalroNo plugin library.</param>
		/// <returns>A <code>String</code>, empty unless an error occurred.</returns>
		public static string Install(string path)
		{
			return Install(path, "*");
		}
		
		/// <summary>
		/// Installs the plugins of a library into the plugins folder of this
		/// instance of RalroNo and registers them in the plugin factory.
		/// </summary>
		/// <param name="path">Path of the RalroNo plugin library.</param>
		/// <param name="name">The class name of the plugin, use a name of *
		/// if you want to install all plugins in the library.</param>
		/// <returns>A <code>String</code>, empty unless an error occurred.</returns>
		public static string Install(string path, string name)
		{
			if (File.Exists(path) == true) {
				FileInfo finfo = new FileInfo(path);
				Assembly asm;
				try {
					// LoadFile is tried first so the exact file on disk is used. Loading by
					// assembly name is only the fallback, and when that also fails the install
					// stops with FileLoadException.
					asm = Assembly.LoadFile(finfo.FullName);
				} catch {
					// ok if we couldn't pull in from the file lets see if
					// its in the GAC, etc, so use the assembly name route
					try {
						asm =  AppDomain.CurrentDomain.Load(AssemblyName.GetAssemblyName(path));
					} catch (Exception e) {
						throw new FileLoadException("Unable to load required assembly. Failing install.", path, e);
					}
				}
			
				return PluginManager.Install(asm, finfo.FullName, name);
			} else
				return "Unagle to register, missing plugin (.dgplugin) file.";
		}

		public static string Install(Assembly asm, string initPath, string name)
		{
			string errors = String.Empty;
			// init the lockers.
			bool interfacepass = false;
			bool providerpass = false;
			bool nameMatch = true;
			// grab the base path for the app startup.
			string basePath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
			string origPath = initPath;
			// turn the path into a file info.
			FileInfo finfo = new FileInfo(initPath);

			// load up the factory to open for edit
			XmlDocument doc = new XmlDocument();
			// This path adds a backslash after the application base, while Initialize joins them
			// directly.
			doc.Load(basePath +"\\config\\plugins.factory.xml");
			XmlElement root = doc.DocumentElement;
			
			// load up each class in the assembly to verify it is a RalroNo plugin
			Type[] classes = asm.GetTypes();
			foreach(Type classtype in classes) {
				// assume we are worthy!
				interfacepass = providerpass = false;
				nameMatch = true;
				// are we searching for a specific match?

				if ((name == "*") || (name != "*" && (classtype.Name == name || classtype.FullName == name))) {
					// load all the interface of the new class to verify it is
					// one of us! Make sure to pull it from the new database!
					Type[] interfaces = classtype.GetInterfaces();
					foreach(Type inter in interfaces) {
						string fullstring = inter.FullName;
                        // Interfaces are matched by full name and not by Type identity, since the
                        // library may be loaded in its own context where the Type objects differ.
                        switch ( fullstring ) {
                            case "RalroNo.Plugins.IRalroNoPlugin":
                                // we have to have idatgenplugin interface
                                interfacepass = true;
                                break;
                            case "RalroNo.Plugins.IRalroNoViewer":
                            case "RalroNo.Plugins.IRalroNoBrowser":
                            case "RalroNo.Plugins.IRalroNoEditor":
                            case "RalroNo.Plugins.IRalroNoTool":
                            case "RalroNo.Plugins.IRalroNoImportFilter":
                            case "RalroNo.Plugins.IRalroNoExportFilter":
                            case "RalroNo.Plugins.IRalroNoStandAlone":
                                // are we one of the valid bases?
                                providerpass = true;
                                break;
                        }
					}
					
					// ok if our class implements all the basic interfaces
					// then we can continue.
					if (interfacepass == true) {
						if (providerpass == true) {
							// move the plugin location
							if (finfo.DirectoryName != basePath + "plugins") {
								origPath = basePath + "plugins\\" + finfo.Name;
								File.Copy(initPath, origPath, true);
								// if it exists move the debugging datastore(pdb)
								string dbpath = initPath;
								// The debug file path comes from replacing the extension text. For
								// example, "C:\x\View.dll" becomes "C:\x\View.pdb". Every place
								// that text appears in the path is replaced.
								dbpath = dbpath.Replace(finfo.Extension, ".pdb");
								if (File.Exists(dbpath) == true) {
									FileInfo dbInfo = new FileInfo(dbpath);
									File.Copy(dbpath, basePath + "plugins\\" + dbInfo.Name,  true);
								}
							}						
							
							try {
								// grab the plugin instance and add it into the database.
								IRalroNoPlugin plugin = (IRalroNoPlugin)asm.CreateInstance(classtype.FullName, false, BindingFlags.CreateInstance, null, null, null, null);

								// find the plugin set for the particular game
								XmlNodeList pluginsets = root.GetElementsByTagName("pluginset");
								foreach (XmlElement pluginset in pluginsets) {
									// Only sets whose game attribute equals the plugin's GameName
									// get an entry. When no set matches, nothing is registered and
									// no error is reported.
									if (pluginset.Attributes["game"].Value == plugin.GameName) {
										// scan all the plugins to see if we are new
										XmlNodeList plugins = pluginset.GetElementsByTagName("plugin");
										foreach(XmlElement regplugin in plugins) {
											FileInfo pluginInfo = new FileInfo(origPath);
											XmlElement regclass = (XmlElement)regplugin.GetElementsByTagName("class")[0];
											string libname = regclass.Attributes["library"].Value;
											string clsname = regclass.Attributes["qualifiedname"].Value;
											// A plugin counts as already registered when both the
											// library file name and the full class name match. In
											// that case no entry is written.
											if (pluginInfo.Name == libname && classtype.FullName == clsname) {
												nameMatch = false;
												break;
											}
										}
											
										if (nameMatch == true) {
											XmlElement newplugin = doc.CreateElement("plugin");
											XmlAttribute attrib = doc.CreateAttribute("name");
											attrib.Value = plugin.PluginName;
											newplugin.Attributes.Append(attrib);
											attrib = doc.CreateAttribute("version");
											attrib.Value = "";
											newplugin.Attributes.Append(attrib);
												
											// setup the class location
											XmlElement clsloc = doc.CreateElement("class");
											FileInfo finfo2 = new FileInfo(origPath);
											attrib = doc.CreateAttribute("library");
											attrib.Value = finfo2.Name;
											clsloc.Attributes.Append(attrib);
											attrib = doc.CreateAttribute("qualifiedname");
											attrib.Value = classtype.FullName;
											clsloc.Attributes.Append(attrib);
											newplugin.AppendChild(clsloc);
												
											// setup the TGI Mappings
											if (plugin.TGIMap != null) {
												XmlElement tgimap = doc.CreateElement("tgimap");
												foreach(TGIMapping tgienum in plugin.TGIMap) {
													// setup an instance entry
													if (tgienum.tidRange.IsSingle) {
														if (tgienum.gidRange.IsSingle) {
															if (tgienum.iidRange.IsSingle) {
																if (tgienum.ridRange.IsSingle) {
																	// setup an instance entry
																	XmlElement tgiinstance = doc.CreateElement("tgiinstance");
																	attrib = doc.CreateAttribute("tid");
																	attrib.Value = tgienum.tidRange.start.ToString("X8");
																	tgiinstance.Attributes.Append(attrib);
																	if (tgienum.gidRange != IDRange.Empty) {
																		attrib = doc.CreateAttribute("gid");
																		attrib.Value = tgienum.gidRange.start.ToString("X8");
																		tgiinstance.Attributes.Append(attrib);
																	}
																	if (tgienum.iidRange != IDRange.Empty) {
																		attrib = doc.CreateAttribute("iid");
																		attrib.Value = tgienum.iidRange.start.ToString("X8");
																		tgiinstance.Attributes.Append(attrib);
																	}
																	if (tgienum.ridRange != IDRange.Empty) {
																		attrib = doc.CreateAttribute("rid");
																		attrib.Value = tgienum.ridRange.start.ToString("X8");
																		tgiinstance.Attributes.Append(attrib);
																	}
											
																	// append back in!
																	tgimap.AppendChild(tgiinstance);
																	continue; // inner foreach
																}
															}
														}
													}
													// setup a range entry
													XmlElement tgirange = doc.CreateElement("tgirange");
													attrib = doc.CreateAttribute("tid1");
													attrib.Value = tgienum.tidRange.start.ToString("X8");
													tgirange.Attributes.Append(attrib);
													attrib = doc.CreateAttribute("tid2");
													attrib.Value = tgienum.tidRange.end.ToString("X8");
													tgirange.Attributes.Append(attrib);
													if (tgienum.gidRange != IDRange.Empty) {
														attrib = doc.CreateAttribute("gid1");
														attrib.Value = tgienum.gidRange.start.ToString("X8");
														tgirange.Attributes.Append(attrib);
														attrib = doc.CreateAttribute("gid2");
														attrib.Value = tgienum.gidRange.end.ToString("X8");
														tgirange.Attributes.Append(attrib);
													}
													if (tgienum.iidRange != IDRange.Empty) {
														attrib = doc.CreateAttribute("iid1");
														attrib.Value = tgienum.iidRange.start.ToString("X8");
														tgirange.Attributes.Append(attrib);
														attrib = doc.CreateAttribute("iid2");
														attrib.Value = tgienum.iidRange.end.ToString("X8");
														tgirange.Attributes.Append(attrib);
													}
													if (tgienum.ridRange != IDRange.Empty) {
														attrib = doc.CreateAttribute("rid1");
														attrib.Value = tgienum.ridRange.start.ToString("X8");
														tgirange.Attributes.Append(attrib);
														attrib = doc.CreateAttribute("rid2");
														attrib.Value = tgienum.ridRange.end.ToString("X8");
														tgirange.Attributes.Append(attrib);
													}
													tgimap.AppendChild(tgirange);
												}
												newplugin.AppendChild(tgimap);
											}
											
											// plugin type
											XmlElement type = doc.CreateElement("type");
											switch(plugin.PluginType) {
												case RalroNoPluginType.Viewer:
													type.InnerText = "Viewer";
													break;
												case RalroNoPluginType.Browser:
													type.InnerText = "Browser";
													break;
												case RalroNoPluginType.Editor:
													type.InnerText = "Editor";
													break;
												case RalroNoPluginType.Tool:
													type.InnerText = "Tool";
													break;
												case RalroNoPluginType.ImportFilter:
													type.InnerText = "ImportFilter";
													break;
												case RalroNoPluginType.ExportFilter:
													type.InnerText = "ExportFilter";
													break;
												case RalroNoPluginType.StandAlone:
													type.InnerText = "StandAlone";
													break;
											}
											newplugin.AppendChild(type);
												
											// add in a description
											XmlElement desc = doc.CreateElement("desc");
											desc.InnerText = plugin.PluginDescription;
											newplugin.AppendChild(desc);
												
											// append it into the factory
											pluginset.AppendChild(newplugin);
										}
									}
								}
							} catch (Exception e) {
								// Errors build up in the returned string, one block per failed
								// class, and the remaining classes are still tried. An empty
								// string means every matching class was registered.
								errors += "\n\nThere was an error registering the plugin. The class " + classtype.FullName + " in assembly " + asm.ToString() + ".";
								errors += "\nException: " + e.Message;
								errors += "\nStack Trace: " + e.StackTrace;
								Console.WriteLine(errors);
							}
						}
					}
				}
			}
			// back it up!
			File.Copy(basePath + "\\config\\plugins.factory.xml", basePath + "\\config\\plugins.factory." + Guid.NewGuid().ToString("N") + ".bak", true);

			doc.Save(basePath +"\\config\\plugins.factory.xml");
			return errors;
		}

		public static ArrayList ProbePlugins(string path)
		{
			return null;
		}

		/// <summary>
		/// Gets an list of plugins that are found in a specified DLL.
		/// </summary>
		/// <param name="path">The path to the DLL.</param>
		/// <returns>An <code>ArrayList</code>.</returns>
		public static ArrayList FindPlugins(string path)
		{
			ArrayList plugins = new ArrayList();
			if (File.Exists(path) == true) {
				Assembly asm = Assembly.LoadFile(path);
				Type[] ttype = asm.GetTypes();
				
				foreach(Type t in ttype) {
					// GetInterface here matches by short name only. Every class found is also
					// created, so its constructor runs during the scan.
					if (t.IsClass == true && t.GetInterface("IRalroNoPlugin") != null) {
						IRalroNoPlugin plugin = (IRalroNoPlugin)asm.CreateInstance(t.FullName, false, BindingFlags.CreateInstance, null, null, null, null);
						PluginRegisterInfo info = new PluginRegisterInfo(plugin, path, t.FullName);
						plugins.Add(info);
					}
				}
			}
			return plugins;
		}
		
		/// <summary>
		/// Scans through a specified list of RalroNo plugin stubs to see if it
		/// still lacks an entry of a plugin of the same name.
		/// </summary>
		/// <param name="list">A stub <code>ArrayList</code></param>
		/// <param name="stub">The stub to scan for</param>
		/// <returns>A <code>Boolean</code></returns>
		private bool LacksPlugin(ArrayList list, RalroNoPluginStub stub)
		{
			foreach(RalroNoPluginStub item in list) {
				// Returns false when a stub with the same PluginDesc.Name is already in the list
				// and true otherwise. Names are compared by exact ordinal string equality.
				if (item.PluginDesc.Name == stub.PluginDesc.Name)
					return false;
			}
			return true;
		}
	}
}
