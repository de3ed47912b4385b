/*
 * Scales the politics spinner value by 100 into entry.Interests.Politics and writes entry back to
 * pdat.Entry, except while flagInitialize is set.
 */
using System;

namespace RalroNo.Plugins.TS2
{
	partial class PDATViewer
	{
		private void nudPolitics_ValueChanged(object sender, EventArgs e)
		{
			if (false == flagInitialize)
			{
				entry.Interests.Politics = (ushort)(nudPolitics.Value * 100);
				pdat.Entry = entry;
			}//if
		}//function nudPolitics_ValueChanged
	}//PDATViewer
}//namespace RalroNo.Plugins.TS2
