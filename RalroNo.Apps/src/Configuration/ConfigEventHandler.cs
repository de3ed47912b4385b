using RalroNo.DBPF.IO;

namespace RalroNo.Apps.Configuration
{
    /// <summary>
    /// Represents the method that will handle an event raised within the business input
    /// layer.
    /// </summary>
	public delegate void ConfigEventHandler(object sender, ConfigEventArgs e);
}
