using System;

namespace RalroNo.Plugins {
	#region Structs and Exception
	/// <summary>
	/// This structure represents information about a plugin which can be displayed in UI.
	/// </summary>
	public struct PluginRegisterInfo {
		/// <summary>
		/// Path of the assembly the plugin type was loaded from, as passed by the caller; not
		/// checked or normalised here.
		/// </summary>
		public string		Library;
		public string		Name;
		public string		Description;
		/// <summary>
		/// Type name supplied by the caller, kept separately so the plugin can be found again
		/// without holding the instance.
		/// </summary>
		public string		QualifiedName;

		/// <summary>
		/// Name and Description are read once from the plugin at construction; later changes in the
		/// plugin are not reflected. A null iPlugin throws a NullReferenceException.
		/// </summary>
		public PluginRegisterInfo(IRalroNoPlugin iPlugin, string asmPath, string typeName) {
			this.Library		= asmPath;
			this.Name			= iPlugin.PluginName;
			this.Description	= iPlugin.PluginDescription;
			this.QualifiedName	= typeName;
		}
	}

	/// <summary>
	/// This exception is thrown when any critical plugin-related error occurs.
	/// </summary>
	public class PluginException : Exception {
		/// <summary>
		/// Carries only a message, with no inner exception, so the original cause must be folded
		/// into msg if it is needed.
		/// </summary>
		public PluginException (string msg) : base (msg) { }
	}
	#endregion
	#region Enumerations
	/// <summary>
	/// This enumeration represents the type of plugin.
	/// </summary>
	public enum RalroNoPluginType {
		/// <summary>
		/// The order of members fixes their integer values, which start at zero; inserting a member
		/// shifts every later value.
		/// </summary>
		Viewer,
		Browser,
		Editor,
		ImportFilter,
		ExportFilter,
		StandAlone,
		Tool,
		Script
	}

	/// <summary>
	/// This enumeration represents the activation type of an item in a listbox.
	/// Items in the listbox can be selcted, deselected, clicked, double clicked or context clicked.
	/// </summary>
	public enum ItemActivationType {
		/// <summary>
		/// Values are positional from zero; add new kinds at the end so stored or compared values
		/// keep their meaning.
		/// </summary>
		Selected,
		Deselected,
		Clicked,
		DoubleClicked,
		ContextClicked
	}

	/// <summary>
	/// This enumeration is returned by a editor plugin when it is initialized.
	/// </summary>
	public enum EditorInitState {
		/// <summary>
		/// Skipped is distinct from Errored, so a host can tell a plugin that declined to run from
		/// one that failed.
		/// </summary>
		Success,
		Skipped,
		Errored
	}

	/// <summary>
	/// This enumeration is returned by an import or export plugin when an import or export is performed.
	/// </summary>
	public enum FilterResult {
		/// <summary>
		/// Import and Export are expected to return the same value as ConfigureFilter, so these
		/// members cover both the configuration step and the filter step.
		/// </summary>
		Success,
		Failure,
		Canceled,
		Closed,
		Skipped
	}

	/// <summary>
	/// This enumeration is returned by a browser plugin when it is initialized.
	/// </summary>
	public enum BrowserInitState {
		Success,
		Skipped,
		Errored
	}

	/// <summary>
	/// This enumeration is returned by a tool plugin when it is executed.
	/// </summary>
	public enum ToolResult {
		/// <summary>
		/// Repeat is the only result here with no counterpart in FilterResult or the init states.
		/// </summary>
		Success,
		Failure,
		Repeat,
		Canceled,
		Closed
	}
	#endregion
	#region Delegates
	/// <summary>
	/// This is the delegate for handling ItemActivateEvents.
	/// </summary>
	public delegate void ItemActivateEventHandler (object sender, ItemActivateEventArgs e);

	/// <summary>
	/// This is the delegate for a callback method that can be used for an Editor when only one instance should open and a restart may be required
	/// </summary>
	public delegate void ActivationCallback(object data);
	#endregion
}
