/*
 * Scales the food spinner value by 100 into entry.Interests.Food and writes entry back to
 * pdat.Entry unless flagInitialize is set.
 */
using System;

namespace RalroNo.Plugins.TS2
{
	partial class PDATViewer
	{
		private void nudFood_ValueChanged(object sender, EventArgs e)
		{
			if (false == flagInitialize)
			{
				entry.Interests.Food = (ushort)(nudFood.Value * 100);
				pdat.Entry = entry;
			}//if
		}//function nudFood_ValueChanged
	}//PDATViewer
}//namespace RalroNo.Plugins.TS2
