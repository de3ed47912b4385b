/*
 * Scales the environment spinner value by 100 into entry.Interests.Environment and writes entry
 * back to pdat.Entry unless flagInitialize is set.
 */
using System;

namespace RalroNo.Plugins.TS2
{
	partial class PDATViewer
	{
		private void nudEnvironment_ValueChanged(object sender, EventArgs e)
		{
			if (false == flagInitialize)
			{
				entry.Interests.Environment = (ushort)(nudEnvironment.Value * 100);
				pdat.Entry = entry;
			}//if
		}//function nudEnvironment_ValueChanged
	}//PDATViewer
}//namespace RalroNo.Plugins.TS2
