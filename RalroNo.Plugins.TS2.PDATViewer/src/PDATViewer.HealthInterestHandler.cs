/*
 * Stores the health spinner value times 100 in entry.Interests.Health and assigns entry to
 * pdat.Entry unless flagInitialize is set.
 */
using System;

namespace RalroNo.Plugins.TS2
{
	partial class PDATViewer
	{
		private void nudHealth_ValueChanged(object sender, EventArgs e)
		{
			if (false == flagInitialize)
			{
				entry.Interests.Health = (ushort)(nudHealth.Value * 100);
				pdat.Entry = entry;
			}//if
		}//function nudHealth_ValueChanged
	}//PDATViewer
}//namespace RalroNo.Plugins.TS2
