/*
 * Stores the SciFi spinner value times 100 in entry.Interests.SciFi and assigns entry to
 * pdat.Entry unless flagInitialize is set.
 */
using System;

namespace RalroNo.Plugins.TS2
{
	partial class PDATViewer
	{
		private void nudSciFi_ValueChanged(object sender, EventArgs e)
		{
			if (false == flagInitialize)
			{
				entry.Interests.SciFi = (ushort)(nudSciFi.Value * 100);
				pdat.Entry = entry;
			}//if
		}//function nudSciFi_ValueChanged
	}//PDATViewer
}//namespace RalroNo.Plugins.TS2
