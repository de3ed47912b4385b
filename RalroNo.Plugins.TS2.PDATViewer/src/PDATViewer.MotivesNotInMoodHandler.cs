using System;
using System.Globalization;

namespace RalroNo.Plugins.TS2
{
	partial class PDATViewer
	{
		private void txtMotiveNot_TextChanged(object sender, EventArgs e)
		{
			if (false == flagInitialize)
			{
				entry.MotiveDecay.MotivesNotInMood = System.UInt16.Parse(txtMotiveNot.Text, NumberStyles.HexNumber);
				pdat.Entry = entry;
			}//if
		}//function txtMotiveNot_TextChanged
	}//PDATViewer
}//namespace RalroNo.Plugins.TS2
