using System;

namespace RalroNo.Plugins.TS2
{
	partial class PDATViewer
	{
		private void txtFun_TextChanged(object sender, EventArgs e)
		{
			if (false == flagInitialize)
			{
				entry.MotiveDecay.Fun = short.Parse(txtFun.Text);
				pdat.Entry = entry;
			}//if
		}//function txtFun_TextChanged
	}//PDATViewer
}//namespace RalroNo.Plugins.TS2
