/*
 * Copies the motives-not-in-mood box, read as hexadecimal, into the motive decay data and back
 * into the record while not loading.
 */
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
				System.UInt16 motivesNotInMood;
				// HexNumber takes no "0x" prefix; e.g. "1A" stores 26.
				if (false == System.UInt16.TryParse(txtMotiveNot.Text, NumberStyles.HexNumber, NumberFormatInfo.CurrentInfo, out motivesNotInMood))
					return;
				entry.MotiveDecay.MotivesNotInMood = motivesNotInMood;
				pdat.Entry = entry;
			}//if
		}//function txtMotiveNot_TextChanged
	}//PDATViewer
}//namespace RalroNo.Plugins.TS2
