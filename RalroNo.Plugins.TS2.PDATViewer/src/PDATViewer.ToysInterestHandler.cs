/*
 * Stores the toys spinner value times 100 in entry.Interests.Toys and assigns entry to pdat.Entry
 * unless flagInitialize is set.
 */
using System;

namespace RalroNo.Plugins.TS2
{
	partial class PDATViewer
	{
		private void nudToys_ValueChanged(object sender, EventArgs e)
		{
			if (false == flagInitialize)
			{
				entry.Interests.Toys = (ushort)(nudToys.Value * 100);
				pdat.Entry = entry;
			}//if
		}//function nudToys_ValueChanged
	}//PDATViewer
}//namespace RalroNo.Plugins.TS2
