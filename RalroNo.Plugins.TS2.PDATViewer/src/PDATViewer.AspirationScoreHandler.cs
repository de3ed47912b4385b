using System;

namespace RalroNo.Plugins.TS2
{
	partial class PDATViewer
	{
		private void txtAspirationScore_TextChanged(object sender, EventArgs e)
		{
			if (false == flagInitialize)
			{
				entry.Aspiration.Score = short.Parse(txtAspirationScore.Text);
				pdat.Entry = entry;
			}//if
		}//txtAspirationScore_TextChanged
	}//PDATViewer
}//namespace RalroNo.Plugins.TS2
