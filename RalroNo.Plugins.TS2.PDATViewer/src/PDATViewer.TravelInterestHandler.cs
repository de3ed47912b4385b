/*
 * Scales the travel spinner value by 100 into entry.Interests.Travel and writes entry back to
 * pdat.Entry unless flagInitialize is set.
 */
using System;

namespace RalroNo.Plugins.TS2
{
	partial class PDATViewer
	{
		private void nudTravel_ValueChanged(object sender, EventArgs e)
		{
			if (false == flagInitialize)
			{
				entry.Interests.Travel = (ushort)(nudTravel.Value * 100);
				pdat.Entry = entry;
			}//if
		}//function nudTravel_ValueChanged
	}//PDATViewer
}//namespace RalroNo.Plugins.TS2
