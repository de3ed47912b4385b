/*
 * Stores the body spinner value times 100 in entry.Skills.Body and writes entry back to
 * pdat.Entry, unless flagInitialize is set.
 */
using System;

namespace RalroNo.Plugins.TS2
{
	partial class PDATViewer
	{
		private void nudBody_ValueChanged(object sender, EventArgs e)
		{
			if (false == flagInitialize)
			{
				entry.Skills.Body = (ushort)(nudBody.Value*100);
				pdat.Entry = entry;
			}//if
		}//function nudBody_ValueChanged
	}//PDATViewer
}//namespace RalroNo.Plugins.TS2
