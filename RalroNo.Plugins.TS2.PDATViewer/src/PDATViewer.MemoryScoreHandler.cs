/*
 * Copies the memory score box into the aspiration data and back into the record, except while
 * loading or when the text isn't a ushort.
 */
using System;

namespace RalroNo.Plugins.TS2
{
	partial class PDATViewer
	{
		private void txtMemScore_TextChanged(object sender, EventArgs e)
		{
			if (false == flagInitialize)
			{
				ushort memScore;
				if (false == ushort.TryParse(txtMemScore.Text, out memScore))
					return;
				entry.Aspiration.MemoryScore = memScore;
				pdat.Entry = entry;
			}//if
		}//function txtMemScore_TextChanged
	}//PDATViewer
}//namespace RalroNo.Plugins.TS2
