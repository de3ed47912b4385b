/*
 * Scales the work spinner value by 100 into entry.Interests.Work and writes entry back to
 * pdat.Entry unless flagInitialize is set.
 */
using System;

namespace RalroNo.Plugins.TS2
{
	partial class PDATViewer
	{
		private void nudWork_ValueChanged(object sender, EventArgs e)
		{
			if (false == flagInitialize)
			{
				// The cast drops any fraction left after scaling, so 2.345 becomes 234, and a
				// decimal result outside 0 to 65535 throws OverflowException.
				entry.Interests.Work = (ushort)(nudWork.Value * 100);
				pdat.Entry = entry;
			}//if
		}//function nudWork_ValueChanged
	}//PDATViewer
}//namespace RalroNo.Plugins.TS2
