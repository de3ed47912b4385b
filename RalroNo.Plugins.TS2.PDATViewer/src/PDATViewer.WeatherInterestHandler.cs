/*
 * Stores the weather spinner value times 100 in entry.Interests.Weather, then assigns entry to
 * pdat.Entry, except while flagInitialize is set.
 */
using System;

namespace RalroNo.Plugins.TS2
{
	partial class PDATViewer
	{
		private void nudWeather_ValueChanged(object sender, EventArgs e)
		{
			if (false == flagInitialize)
			{
				entry.Interests.Weather = (ushort)(nudWeather.Value * 100);
				pdat.Entry = entry;
			}//if
		}//function nudWeather_ValueChanged
	}//PDATViewer
}//namespace RalroNo.Plugins.TS2
