using System;

namespace RalroNo.Plugins.TS2
{
	partial class PDATViewer
	{
		private void txtSocialFam_TextChanged(object sender, EventArgs e)
		{
			if (false == flagInitialize)
			{
				entry.MotiveDecay.SocialFamily = short.Parse(txtSocialFam.Text);
				pdat.Entry = entry;
			}//if
		}//txtSocialFam_TextChanged
	}//PDATViewer
}//namespace RalroNo.Plugins.TS2
