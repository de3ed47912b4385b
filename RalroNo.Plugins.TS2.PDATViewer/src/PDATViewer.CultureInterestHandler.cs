/*
 * Scales the culture spinner value by 100 into entry.Interests.Culture and assigns entry to
 * pdat.Entry, except while flagInitialize is set.
 */
using System;

namespace RalroNo.Plugins.TS2
{
	partial class PDATViewer
	{
		private void nudCulture_ValueChanged(object sender, EventArgs e)
		{
			if (false == flagInitialize)
			{
				entry.Interests.Culture = (ushort)(nudCulture.Value * 100);
				pdat.Entry = entry;
			}//if
		}//function nudCulture_ValueChanged
	}//PDATViewer
}//namespace RalroNo.Plugins.TS2
