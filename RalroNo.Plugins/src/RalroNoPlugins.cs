using System.Windows.Forms;
using System.Drawing;

using DraleRen;
using DraleRen.Forms;

using RalroNo.DBPF;
using RalroNo.DBPF.IO;

namespace RalroNo.Plugins {
	#region Plugin Interfaces

	#region The Base Plugin
	/// <summary>
	/// This interface represents a RalroNo Plugin.
	/// </summary>
	public interface IRalroNoPlugin {
		/// <summary>
		/// This property should return a string containing the name of the Plugin to be displayed in the UI.
		/// </summary>
		string			PluginName { get; }
		/// <summary>
		/// This property should return a string containing a description of the Plugin to be displayed in the UI.
		/// </summary>
		string			PluginDescription { get; }
		/// <summary>
		/// This property should return an Icon to be displayed in on the plugin tab in the UI.
		/// </summary>
		Icon			PluginIcon { get; }
		/// <summary>
		/// This property should return a member of the RalroNoPluginType enumeration indicating the type of plugin.
		/// </summary>
		RalroNoPluginType	PluginType { get; }
		/// <summary>
		/// This property should return a TGIMappingSet listing the plugin's data types.
		/// </summary>
		RalroNo.DBPF.IO.TGIMappingSet		TGIMap { get; }
		/// <summary>
		/// This property should return a DataMapping to make some values available via property names.
		/// </summary>
		DataMapping			DataMap { get; }
		/// <summary>
		/// A plugin which is only compatible with certain games should return that games name here.
		/// </summary>
		/// <remarks>
		/// <para>returning an empty string indicates that the plugin is compatible with all games.</para>
		/// </remarks>
		string			GameName { get; }
		/// <summary>
		/// This property will have been set prior to InitiatePlugin being called
		/// </summary>
		DatFile				CurrentDBPF { set; }
		/// <summary>
		/// This property will have been set prior to InitiatePlugin being called
		/// </summary>
		DatNamespace		CurrentNamespace { set; }
		/// <summary>
		/// This property will have been set prior to InitiatePlugin being called
		/// </summary>
		DatNamespaceCollection		AllNamespaces { set; }
		/// <summary>
		/// This property will have been set prior to InitiatePlugin being called
		/// </summary>
		DatNamespace		LocaleDBPF { set; }

		/// <summary>
		/// This property gets/sets the path in the UI to which the last selected item belongs.  Can be used to update things in the UI (e.g. label.Text).
		/// </summary>
		string				BasePath { get; set; }
	}
	#endregion
	#region Specific Plugin Types
	/// <summary>
	/// This interface represents a ViewerPlugin.
	/// </summary>
	public interface IRalroNoViewer {
		/// <summary>
		/// Return a UserControl to which the RalroNo UI can append itself.
		/// </summary>
		UserControl		ViewerInterface { get; }
		/// <summary>
		/// This will contain the selected file.
		/// </summary>
		DatSubFile		SelectedFile { set; }
	}

	/// <summary>
	/// This interface represents an ItemActivateEventPlugin.
	/// </summary>
	public interface IRalroNoPluginItemActivate {
		/// <summary>
		/// Raised by the plugin with an ItemActivationType in the event args, telling the host
		/// whether an item was selected, deselected, clicked, double clicked or context clicked.
		/// </summary>
		event ItemActivateEventHandler		ItemActivated;
	}

	/// <summary>
	/// This interface represents a BrowserPlugin.
	/// </summary>
	public interface IRalroNoBrowser {
		/// <summary>
		/// Returns a UserControl to which the UI can append itself.
		/// </summary>
		UserControl			BrowserInterface { get; }
		/// <summary>
		/// Returns a CommandBar which can be placed in the browser toolbar.
		/// </summary>
		CommandBar			BrowserToolBar { get; }
		/// <summary>
		/// Returns an Icon for the browser to display in a clickable button
		/// </summary>
		Icon				BrowserIcon { get; }
		/// <summary>
		/// Initializes the browser.
		/// </summary>
		BrowserInitState	InitBrowser();
	}

	/// <summary>
	/// This interface represents an EditorPlugin.
	/// </summary>
	public interface IRalroNoEditor {
		/// <summary>
		/// Returns a UserControl to which the UI can append itself.
		/// </summary>
		UserControl			EditorInterface { get; }
		/// <summary>
		/// Returns a CommandBar which can be placed in the editor toolbar.
		/// </summary>
		CommandBar			EditorToolBar { get; }
		/// <summary>
		/// Returns an Icon for the editor to display in a clickable button.
		/// </summary>
		Icon				EditorIcon { get; }
		/// <summary>
		/// Initializes the editor.
		/// </summary>
		EditorInitState		InitEditor();
	}

	/// <summary>
	/// Error reporters can be used to allow plugins to report an error that occurred during initialization.
	/// This is useful when there was a non-critical initialization sequence that failed to load a
	/// resource.
	/// </summary>
	public interface IRalroNoErrorReporter {
		/// <summary>
		/// Read after initialization reports a non-critical failure; it may hold an exception even
		/// when the init state was Success.
		/// </summary>
		System.Exception	LastException { get; }
	}

	/// <summary>
	/// Localizable plugins will be passed the values needed to localize strings provided by the UI.
	/// </summary>
	public interface IRalroNoLocalizable {
		/// <summary>
		/// Four overloads so the host can pass no values, a language, a resource manager, or both;
		/// an implementer must handle every combination, including when no language is given.
		/// </summary>
		void ApplyLocalization();
		void ApplyLocalization(string lang);
		void ApplyLocalization(System.Resources.ResourceManager localRM);
		void ApplyLocalization(System.Resources.ResourceManager localRM, string lang);
	}

	/// <summary>
	/// This interface represents an ImportFilterPlugin.
	/// </summary>
	public interface IRalroNoImportFilter {
		/// <summary>
		/// This property should return a list of file extensions which are handled by the import filter.  Return string.Empty in each array entry for each extensionless file handled by this plugin.
		/// </summary>
		string[]			ImportableTypes { get; }
		/// <summary>
		/// The name of each file to import will be placed in this array.
		/// </summary>
		string[]			FilesToImport { set; }
		/// <summary>
		/// The TGIs of the imported resources will be placed in this array.
		/// </summary>
		TGIEntry[]		ImportedTGIs { set; }
		/// <summary>
		/// Import filters allow the plugin to display a UI when the user wishes to bring in new resources.
		/// </summary>
		FilterResult		ConfigureFilter();
		/// <summary>
		/// Import the requested files. Your FilterResult should be the same as that returned by ConfigureFilter().
		/// </summary>
		FilterResult		Import();
	}

	/// <summary>
	/// This interfaces represents an ExportFilterPlugin.
	/// </summary>
	public interface IRalroNoExportFilter{
		/// <summary>
		/// This property should return a TGIMappingSet of the resources which are handled by the export filter.
		/// </summary>
		TGIMappingSet			ExportableTGIRs { get; }
		/// <summary>
		/// The files which are to be exported will be placed in this array.
		/// </summary>
		Unknown[]		FilesToExport { set; }
		/// <summary>
		/// The names of the exported files will be placed in this array.
		/// </summary>
		string[]			ExportedFilenames { set; }
		/// <summary>
		/// Export filters allow the plugin to display a UI when the user wishes to export files.
		/// </summary>
		FilterResult		ConfigureFilter();
		/// <summary>
		/// Export the requested files to the exported file names. Your FilterResult should be the same as that returned by ConfigureFilter().
		/// </summary>
		FilterResult		Export();
	}

	/// <summary>
	/// This interface represents a ToolPlugin.
	/// </summary>
	public interface IRalroNoTool {
		/// <summary>
		/// This property will contain the listed files.
		/// </summary>
		TGICollection ListedFiles { set; }
		/// <summary>
		/// Lets the user configure the tool before it is executed.
		/// </summary>
		ToolResult			ConfigureTool();
		/// <summary>
		/// The user interface interaction with the tool is complete. Either the tool should be executed or 'ToolResult.Canceled' should be returned.
		/// </summary>
		ToolResult			ExecuteTool();
	}

	/// <summary>
	/// This interface represents a StandAlonePlugin.
	/// </summary>
	public interface IRalroNoStandAlone {
	}
	#endregion
	#endregion
}
