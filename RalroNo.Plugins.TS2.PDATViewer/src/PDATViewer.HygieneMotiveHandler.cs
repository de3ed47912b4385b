using System;

namespace RalroNo.Plugins.TS2
{
	partial class PDATViewer
	{
		private void txtHygiene_TextChanged(object sender, EventArgs e)
		{
			if (false == flagInitialize)
			{
				entry.MotiveDecay.Hygiene = short.Parse(txtHygiene.Text);
				pdat.Entry = entry;
			}//if
		}//function txtHygiene_TextChanged
	}//PDATViewer
}//namespace RalroNo.Plugins.TS2
