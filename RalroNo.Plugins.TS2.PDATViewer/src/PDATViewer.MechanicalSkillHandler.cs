/*
 * Stores the mechanical spinner value times 100 in entry.Skills.Mechanical and writes entry back
 * to pdat.Entry, skipped while flagInitialize is set.
 */
using System;

namespace RalroNo.Plugins.TS2
{
	partial class PDATViewer
	{
		private void nudMechanical_ValueChanged(object sender, EventArgs e)
		{
			if (false == flagInitialize)
			{
				entry.Skills.Mechanical = (ushort)(nudMechanical.Value*100);
				pdat.Entry = entry;
			}//if
		}//function nudMechanical_ValueChanged
	}//PDATViewer
}//namespace RalroNo.Plugins.TS2
