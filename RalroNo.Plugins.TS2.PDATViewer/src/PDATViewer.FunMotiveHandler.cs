/*
 * Stores the fun motive from txtFun as a signed 16-bit decimal, but only outside initialization
 * and when the text parses.
 */
using System;

namespace RalroNo.Plugins.TS2
{
	partial class PDATViewer
	{
		private void txtFun_TextChanged(object sender, EventArgs e)
		{
			short fun;
			if (false == flagInitialize && short.TryParse(txtFun.Text, out fun))
			{
				entry.MotiveDecay.Fun = fun;
				pdat.Entry = entry;
			}//if
		}//function txtFun_TextChanged
	}//PDATViewer
}//namespace RalroNo.Plugins.TS2
