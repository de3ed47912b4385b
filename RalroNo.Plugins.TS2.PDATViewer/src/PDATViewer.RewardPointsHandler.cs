/*
 * Copies the reward points spent into entry's aspiration data when the text parses as a ushort.
 * Other text, such as -5 or 70000, is ignored.
 */
using System;

namespace RalroNo.Plugins.TS2
{
	partial class PDATViewer
	{
		private void txtRewardPtsSpent_TextChanged(object sender, EventArgs e)
		{
			if (false == flagInitialize)
			{
				ushort rewardPts;
				if (false == ushort.TryParse(txtRewardPtsSpent.Text, out rewardPts))
					return;
				entry.Aspiration.RewardPts = rewardPts;
				pdat.Entry = entry;
			}//if
		}//txtRewardPtsSpent_TextChanged
	}//PDATViewer
}//namespace RalroNo.Plugins.TS2
