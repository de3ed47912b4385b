/*
 * Copies the aspiration level typed in txtAspirationRaw into entry and pdat, but only when the
 * text parses as an unsigned 16-bit number.
 */
using System;

namespace RalroNo.Plugins.TS2
{
	partial class PDATViewer
	{
		private void txtAspirationRaw_TextChanged(object sender, EventArgs e)
		{
			if (false == flagInitialize)
			{
				ushort level;
				if (false == ushort.TryParse(txtAspirationRaw.Text, out level)) return;
				entry.Aspiration.Level = level;
				pdat.Entry = entry;
			}//if
		}//function txtAspirationRaw_TextChanged
	}//PDATViewer
}//namespace RalroNo.Plugins.TS2
