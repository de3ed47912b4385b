/*
 * Scales the logic spinner value by 100 into entry.Skills.Logic and writes entry back to
 * pdat.Entry unless flagInitialize is set.
 */
using System;

namespace RalroNo.Plugins.TS2
{
	partial class PDATViewer
	{
		private void nudLogic_ValueChanged(object sender, EventArgs e)
		{
			if (false == flagInitialize)
			{
				entry.Skills.Logic = (ushort)(nudLogic.Value*100);
				pdat.Entry = entry;
			}//if
		}//nudLogic_ValueChanged
	}//PDATViewer
}//namespace RalroNo.Plugins.TS2
