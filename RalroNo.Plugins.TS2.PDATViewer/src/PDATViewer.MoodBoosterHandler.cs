/*
 * Copies the mood booster box into the aspiration data and back into the record; empty, negative
 * or over-65535 text is ignored until it parses.
 */
using System;

namespace RalroNo.Plugins.TS2
{
	partial class PDATViewer
	{
		private void txtMoodBooster_TextChanged(object sender, EventArgs e)
		{
			if (false == flagInitialize)
			{
				ushort moodBooster;
				if (false == ushort.TryParse(txtMoodBooster.Text, out moodBooster))
				{
					return;
				}//if
				entry.Aspiration.MoodBooster = moodBooster;
				pdat.Entry = entry;
			}//if
		}//txtMoodBooster_TextChanged
	}//PDATViewer
}//namespace RalroNo.Plugins.TS2
