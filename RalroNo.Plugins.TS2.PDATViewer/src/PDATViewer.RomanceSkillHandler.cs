/*
 * Stores the romance spinner value times 100 in entry.Skills.Romance and assigns entry to
 * pdat.Entry unless flagInitialize is set.
 */
using System;

namespace RalroNo.Plugins.TS2
{
	partial class PDATViewer
	{
		private void nudRomance_ValueChanged(object sender, EventArgs e)
		{
			if (false == flagInitialize)
			{
				entry.Skills.Romance = (ushort)(nudRomance.Value * 100);
				pdat.Entry = entry;
			}//if
		}//function nudRomance_ValueChanged
	}//PDATViewer
}//namespace RalroNo.Plugins.TS2
