/*
 * Stores the fashion spinner value times 100 in entry.Interests.Fashion, then assigns entry to
 * pdat.Entry, except while flagInitialize is set.
 */
using System;

namespace RalroNo.Plugins.TS2
{
	partial class PDATViewer
	{
		private void nudFashion_ValueChanged(object sender, EventArgs e)
		{
			if (false == flagInitialize)
			{
				entry.Interests.Fashion = (ushort)(nudFashion.Value * 100);
				pdat.Entry = entry;
			}//if
		}//function nudFashion_ValueChanged
	}//PDATViewer
}//namespace RalroNo.Plugins.TS2
