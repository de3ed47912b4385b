using System;

namespace RalroNo.Plugins.TS2
{
	partial class PDATViewer
	{
		private void txtMemScore_TextChanged(object sender, EventArgs e)
		{
			if (false == flagInitialize)
			{
				entry.Aspiration.MemoryScore = ushort.Parse(txtMemScore.Text);
				pdat.Entry = entry;
			}//if
		}//function txtMemScore_TextChanged
	}//PDATViewer
}//namespace RalroNo.Plugins.TS2
