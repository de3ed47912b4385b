using System;

namespace RalroNo.Plugins.TS2
{
	partial class PDATViewer
	{
		private void txtMoodBooster_TextChanged(object sender, EventArgs e)
		{
			if (false == flagInitialize)
			{
				entry.Aspiration.MoodBooster = ushort.Parse(txtMoodBooster.Text);
				pdat.Entry = entry;
			}//if
		}//txtMoodBooster_TextChanged
	}//PDATViewer
}//namespace RalroNo.Plugins.TS2
