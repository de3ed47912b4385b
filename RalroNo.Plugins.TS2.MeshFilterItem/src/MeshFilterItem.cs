/*
 * Pairs a name with a plugin stub; ToString returns only the name, for display.
 */
using System.Windows.Forms;

namespace RalroNo.Plugins.TS2
{
    struct MeshFilterItem
    {
        public string Name;
        public RalroNoPluginStub Stub;

        public override string ToString()
        {
            return Name;
        }
    }
}
