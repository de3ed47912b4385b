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
				entry.MotiveDecay.EnvScoreOverride = System.UInt16.Parse(txtMotiveEnvOver.Text, NumberStyles.HexNumber);
				pdat.Entry = entry;
			}//if
		}//function txtMotiveEnvOver_TextChanged
	}//PDATViewer
}//namespace RalroNo.Plugins.TS2
