/*
 * Scales the animals spinner value by 100, stores it in entry.Interests.Animals and writes entry
 * back to pdat.Entry, unless flagInitialize is set.
 */
using System;

namespace RalroNo.Plugins.TS2
{
	partial class PDATViewer
	{
		private void nudAnimals_ValueChanged(object sender, EventArgs e)
		{
			if (false == flagInitialize)
			{
				entry.Interests.Animals = (ushort)(nudAnimals.Value * 100);
				pdat.Entry = entry;
			}//if
		}//function nudAnimals_ValueChanged
	}//PDATViewer
}//namespace RalroNo.Plugins.TS2
