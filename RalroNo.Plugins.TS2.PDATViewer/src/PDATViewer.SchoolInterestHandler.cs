/*
 * Scales the school spinner value by 100 into entry.Interests.School and writes entry back to
 * pdat.Entry unless flagInitialize is set.
 */
using System;

namespace RalroNo.Plugins.TS2
{
	partial class PDATViewer
	{
		private void nudSchool_ValueChanged(object sender, EventArgs e)
		{
			if (false == flagInitialize)
			{
				entry.Interests.School = (ushort)(nudSchool.Value * 100);
				pdat.Entry = entry;
			}//if
		}//function nudSchool_ValueChanged
	}//PDATViewer
}//namespace RalroNo.Plugins.TS2
