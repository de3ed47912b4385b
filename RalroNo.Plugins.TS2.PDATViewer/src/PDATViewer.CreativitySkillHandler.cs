/*
 * Scales the creativity spinner by 100 into entry.Skills.Creativity and writes entry back to
 * pdat.Entry; nothing happens while flagInitialize is set.
 */
using System;

namespace RalroNo.Plugins.TS2
{
	partial class PDATViewer
	{
		private void nudCreativity_ValueChanged(object sender, EventArgs e)
		{
			if (false == flagInitialize)
			{
				entry.Skills.Creativity = (ushort)(nudCreativity.Value*100);
				pdat.Entry = entry;
			}//if
		}//ffunction nudCreativity_ValueChanged
	}//PDATViewer
}//namespace RalroNo.Plugins.TS2
