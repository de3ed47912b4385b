/*
 * Writes the entertainment spinner value times 100 into entry.Interests.Entertainment, then
 * assigns entry to pdat.Entry; ignored while flagInitialize is set.
 */
using System;

namespace RalroNo.Plugins.TS2
{
	partial class PDATViewer
	{
		private void nudEntertainment_ValueChanged(object sender, EventArgs e)
		{
			if (false == flagInitialize)
			{
				entry.Interests.Entertainment = (ushort)(nudEntertainment.Value * 100);
				pdat.Entry = entry;
			}//if
		}//function nudEntertainment_ValueChanged
	}//PDATViewer
}//namespace RalroNo.Plugins.TS2
