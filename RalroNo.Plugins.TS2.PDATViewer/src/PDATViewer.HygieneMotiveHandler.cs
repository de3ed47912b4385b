/*
 * Stores the hygiene motive from txtHygiene as a signed 16-bit decimal; unparsable text or a set
 * flagInitialize leaves entry and pdat untouched.
 */
using System;

namespace RalroNo.Plugins.TS2
{
	partial class PDATViewer
	{
		private void txtHygiene_TextChanged(object sender, EventArgs e)
		{
			if (false == flagInitialize)
			{
				short hygiene;
				if (short.TryParse(txtHygiene.Text, out hygiene))
				{
					entry.MotiveDecay.Hygiene = hygiene;
					pdat.Entry = entry;
				}//if
			}//if
		}//function txtHygiene_TextChanged
	}//PDATViewer
}//namespace RalroNo.Plugins.TS2
