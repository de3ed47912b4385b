/*
 * Scales the cleaning spinner value by 100 into entry.Skills.Cleaning and writes entry back to
 * pdat.Entry, skipped while flagInitialize is set.
 */
using System;

namespace RalroNo.Plugins.TS2
{
	partial class PDATViewer
	{
		private void nudCleaning_ValueChanged(object sender, EventArgs e)
		{
			if (false == flagInitialize)
			{
				entry.Skills.Cleaning = (ushort)(nudCleaning.Value*100);
				pdat.Entry = entry;
			}//if
		}//function nudCleaning_ValueChanged
	}//PDATViewer
}//namespace RalroNo.Plugins.TS2
