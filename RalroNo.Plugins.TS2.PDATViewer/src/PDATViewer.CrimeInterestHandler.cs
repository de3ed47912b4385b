/*
 * Stores the crime spinner value times 100 in entry.Interests.Crime and writes entry back to
 * pdat.Entry unless flagInitialize is set.
 */
using System;

namespace RalroNo.Plugins.TS2
{
	partial class PDATViewer
	{
		private void nudCrime_ValueChanged(object sender, EventArgs e)
		{
			if (false == flagInitialize)
			{
				entry.Interests.Crime = (ushort)(nudCrime.Value * 100);
				pdat.Entry = entry;
			}//if
		}//function nudCrime_ValueChanged
	}//PDATViewer
}//namespace RalroNo.Plugins.TS2
