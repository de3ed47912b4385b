using System;

namespace RalroNo.Plugins.TS2
{
	partial class PDATViewer
	{
		private void txtSocial_TextChanged(object sender, EventArgs e)
		{
			if (false == flagInitialize)
			{
				entry.MotiveDecay.Social = short.Parse(txtSocial.Text);
				pdat.Entry = entry;
			}//if
		}//function txtSocial_TextChanged
	}//PDATViewer
}//namespace RalroNo.Plugins.TS2
