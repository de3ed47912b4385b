using System.ComponentModel;
using System.Windows.Forms;
using RalroNo.DBPF;
using RalroNo.Plugins;
using RalroNo.Support;
using RalroNo.Types.Global;
using RalroNo.Types.TS2.Core;
using RalroNo.Types.TS2.Character;
using RalroNo.Types.TS2.Neighborhood;
using RalroNo.Types.TS2.Object;
using DraleRen.Forms;

namespace RalroNo.Plugins.TS2.Charred
{
    /// <summary>
    ///     Character Editor for The Sims 2
    /// </summary>
    [PluginInfo("CHARRED", "Character Editor for The Sims 2", 14, Plugin.PluginType.PLUGIN_UTILITY)]
    public class Charred : Plugin {
        /// <summary>
        /// Holds the wants and fears tab. The class only declares it and never creates it here.
        /// </summary>
        private TabWants m_tabWants;

        /// <summary>
        /// Hosts the editor's tab pages, one of which is the wants and fears tab.
        /// </summary>
        private TabControl tabControl1;
    }
}
