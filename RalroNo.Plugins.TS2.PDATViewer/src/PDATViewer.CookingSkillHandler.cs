/*
 * Stores the cooking spinner value times 100 in entry.Skills.Cooking and writes entry back to
 * pdat.Entry unless flagInitialize is set.
 */
using System;

namespace RalroNo.Plugins.TS2
{
	partial class PDATViewer
	{
		private void nudCooking_ValueChanged(object sender, EventArgs e)
		{
			if (false == flagInitialize)
			{
				entry.Skills.Cooking = (ushort)(nudCooking.Value*100);
				pdat.Entry = entry;
			}//if
		}//function nudCooking_ValueChanged
	}//PDATViewer
}//namespace RalroNo.Plugins.TS2
