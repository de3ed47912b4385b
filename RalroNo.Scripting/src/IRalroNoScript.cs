using RalroNo.Plugins;

namespace RalroNo.Scripting
{
	/// <summary>
	/// Represents the base interface for a script.
	/// </summary>
	/// <remarks>
	/// Also inherits from <see cref="IRalroNoPlugin"/> for compatability with the browser asking for generic namespace and DBPF settter methods.
	/// </remarks>
	public interface IRalroNoScript : IRalroNoPlugin
	{
		/// <summary>
		/// The entry point method for scripts.
		/// </summary>
		void ScriptMain();
	}
}
