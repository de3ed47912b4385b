/*
 * Scales the sports spinner value by 100 into entry.Interests.Sports and writes entry back to
 * pdat.Entry unless flagInitialize is set.
 */
using System;

namespace RalroNo.Plugins.TS2
{
	partial class PDATViewer
	{
		private void nudSports_ValueChanged(object sender, EventArgs e)
		{
			if (false == flagInitialize)
			{
				entry.Interests.Sports = (ushort)(nudSports.Value * 100);
				pdat.Entry = entry;
			}//if
		}//function nudSports_ValueChanged
	}//PDATViewer
}//namespace RalroNo.Plugins.TS2
