/*
 * Stores the family social decay value from its text box as a short. Text that is not numeric or
 * lies outside -32768 to 32767 is skipped.
 */
using System;

namespace RalroNo.Plugins.TS2
{
	partial class PDATViewer
	{
		private void txtSocialFam_TextChanged(object sender, EventArgs e)
		{
			if (false == flagInitialize)
			{
				short socialFamily;
				if (short.TryParse(txtSocialFam.Text, out socialFamily))
				{
					entry.MotiveDecay.SocialFamily = socialFamily;
					pdat.Entry = entry;
				}//if
			}//if
		}//txtSocialFam_TextChanged
	}//PDATViewer
}//namespace RalroNo.Plugins.TS2
