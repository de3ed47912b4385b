// Stands in for Skybound.VisualStyles.VisualStyleProvider, the component that turned on Windows XP
// visual styles for the controls given to it; here it only records which controls asked for them.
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
