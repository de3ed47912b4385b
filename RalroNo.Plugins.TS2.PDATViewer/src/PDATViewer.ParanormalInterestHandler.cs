/*
 * Stores the paranormal spinner value times 100 in entry.Interests.Paranormal and writes entry
 * back to pdat.Entry unless flagInitialize is set.
 */
using System;

namespace RalroNo.Plugins.TS2
{
	partial class PDATViewer
	{
		private void nudParanormal_ValueChanged(object sender, EventArgs e)
		{
			if (false == flagInitialize)
			{
				entry.Interests.Paranormal = (ushort)(nudParanormal.Value * 100);
				pdat.Entry = entry;
			}//if
		}//function nudParanormal_ValueChanged
	}//PDATViewer
}//namespace RalroNo.Plugins.TS2
