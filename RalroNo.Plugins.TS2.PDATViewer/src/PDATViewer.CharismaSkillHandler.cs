/*
 * Scales the charisma spinner value by 100 into entry.Skills.Charisma and assigns entry to
 * pdat.Entry, except while flagInitialize is set.
 */
using System;

namespace RalroNo.Plugins.TS2
{
	partial class PDATViewer
	{
		private void nudCharisma_ValueChanged(object sender, EventArgs e)
		{
			if (false == flagInitialize)
			{
				entry.Skills.Charisma = (ushort)(nudCharisma.Value*100);
				pdat.Entry = entry;
			}//if
		}//function nudCharisma_ValueChanged
	}//PDATViewer
}//namespace RalroNo.Plugins.TS2
