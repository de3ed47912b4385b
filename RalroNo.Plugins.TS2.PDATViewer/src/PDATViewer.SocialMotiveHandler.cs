/*
 * Stores the social decay value as a short whenever the text parses. Anything else, such as 40000,
 * leaves the value unchanged.
 */
using System;

namespace RalroNo.Plugins.TS2
{
	partial class PDATViewer
	{
		private void txtSocial_TextChanged(object sender, EventArgs e)
		{
			if (false == flagInitialize)
			{
				short social;
				if (short.TryParse(txtSocial.Text, out social))
				{
					entry.MotiveDecay.Social = social;
					pdat.Entry = entry;
				}//if
			}//if
		}//function txtSocial_TextChanged
	}//PDATViewer
}//namespace RalroNo.Plugins.TS2
