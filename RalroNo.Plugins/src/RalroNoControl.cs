/*
 * Empty Windows Forms user control; construction sets only its name and 576 by 376 size.
 */
using System.Windows.Forms;
using System.Drawing;

using RalroNo.Support;

namespace RalroNo.Plugins {
	public class RalroNoControl : UserControl {
		private void InitializeComponent(){
			Name = "RalroNoControl";
			
			Size = new System.Drawing.Size(576, 376);
		}
		
		public RalroNoControl() : base() {
			InitializeComponent();
		}
	}
}
