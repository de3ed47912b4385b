using RalroNo.DBPF.IO;
using RalroNo.Plugins;

namespace RalroNo.Scripting
{
	/// <summary>
	/// The base class that all scripts must inherit from. All the methods and
	/// properties here are implemented, so your scripts can overload them.
	/// </summary>
	public class ScriptBase : IRalroNoScript
	{
		/// <summary>
		/// The collection of namespaces that is open in the browser currently.
		/// </summary>
		protected DatNamespaceCollection m_allSpaces;
		/// <summary>
		/// The current namespace.
		/// </summary>
		protected DatNamespace m_curSpace;
		/// <summary>
		/// The current DBPF that was selected in the browser.
		/// </summary>
		protected DatFile m_curDat;
		/// <summary>
		/// The path where RalroNo is installed.
		/// </summary>
		protected string m_basePath;

		/// <summary>
		/// Entry point for scripts.
		/// </summary>
		public virtual void ScriptMain()
		{

		}

		#region IRalroNoScript Members
		/// <summary>
		/// Reports the script plugin type so code that enumerates plugins can tell a script from a
		/// real plugin.
		/// </summary>
		public RalroNoPluginType PluginType
		{
			get
			{
				return RalroNoPluginType.Script;
			}
		}

		/// <summary>
		/// The value "ALL" does not tie the script to any one game.
		/// </summary>
		public string GameName
		{
			get { return "ALL"; }
		}

		public string PluginName
		{
			get { return "RalroNo Script"; }
		}

		public string PluginDescription
		{
			get { return "RalroNo Script. NOT A PLUGIN."; }
		}

		public DatNamespaceCollection AllNamespaces
		{
			set { m_allSpaces = value; }
		}

		public DatNamespace CurrentNamespace
		{
			set { m_curSpace = value; }
		}

		public DatFile CurrentDBPF
		{
			set { m_curDat = value; }
		}

		/// <summary>
		/// Does nothing with the value, so a script never receives the locale namespace.
		/// </summary>
		public DatNamespace LocaleDBPF
		{
			set { return;}
		}

		/// <summary>
		/// A script has no icon, type-group-instance map or data map, so these three return null.
		/// </summary>
		public System.Drawing.Icon PluginIcon
		{
			get { return null; }
		}

		public TGIMappingSet TGIMap
		{
			get { return null; }
		}

		public DataMapping DataMap
		{
			get { return null; }
		}

		/// <summary>
		/// RunLast never sets this, so a script reads null unless a caller assigns it.
		/// </summary>
		public string BasePath
		{
			get { return m_basePath; }
			set { m_basePath = value; }
		}
		#endregion
	}

}
