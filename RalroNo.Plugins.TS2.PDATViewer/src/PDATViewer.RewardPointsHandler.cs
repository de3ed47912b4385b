using System;

namespace RalroNo.Plugins.TS2
{
	partial class PDATViewer
	{
		private void txtRewardPtsSpent_TextChanged(object sender, EventArgs e)
		{
			if (false == flagInitialize)
			{
				entry.Aspiration.RewardPts = ushort.Parse(txtRewardPtsSpent.Text);
				pdat.Entry = entry;
			}//if
		}//txtRewardPtsSpent_TextChanged
	}//PDATViewer
}//namespace RalroNo.Plugins.TS2
