/*
 * Parses txtMotiveEnvOver as hexadecimal without a 0x prefix into the environment score override;
 * entry is written back to pdat even when parsing fails and the old value stays.
 */
using System;
using System.Globalization;

namespace RalroNo.Plugins.TS2
{
	partial class PDATViewer
	{
		private void txtMotiveEnvOver_TextChanged(object sender, EventArgs e)
		{
			if (false == flagInitialize)
			{
				System.UInt16 value;
				if (System.UInt16.TryParse(txtMotiveEnvOver.Text, NumberStyles.HexNumber, CultureInfo.CurrentCulture, out value))
					entry.MotiveDecay.EnvScoreOverride = value;
				pdat.Entry = entry;
			}//if
		}//function txtMotiveEnvOver_TextChanged
	}//PDATViewer
}//namespace RalroNo.Plugins.TS2
