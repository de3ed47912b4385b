// Stands in for Skybound.VisualStyles (a Windows visual styles component that no package
// registry serves). Windows Forms on Mono draws its own style, so the provider only records which
// controls asked for visual style support.
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace Skybound.VisualStyles
{
	public class VisualStyleProvider : Component
	{
		private Hashtable m_support = new Hashtable();

		public void SetVisualStyleSupport(Control control, bool value)
		{
			m_support[control] = value;
		}
	}
}
