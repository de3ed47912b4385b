/*
 * Writes the aspiration score text into entry and pdat as a signed 16-bit value; nothing changes
 * while flagInitialize is set or when the text fails to parse.
 */
using System;

namespace RalroNo.Plugins.TS2
{
	partial class PDATViewer
	{
		private void txtAspirationScore_TextChanged(object sender, EventArgs e)
		{
			if (false == flagInitialize)
			{
				short score;
				if (false == short.TryParse(txtAspirationScore.Text, out score))
					return;
				entry.Aspiration.Score = score;
				pdat.Entry = entry;
			}//if
		}//txtAspirationScore_TextChanged
	}//PDATViewer
}//namespace RalroNo.Plugins.TS2
