using System;

namespace RalroNo.Plugins.TS2
{
	partial class PDATViewer
	{
		private void txtAspirationRaw_TextChanged(object sender, EventArgs e)
		{
			if (false == flagInitialize)
			{
				entry.Aspiration.Level = ushort.Parse(txtAspirationRaw.Text);
				pdat.Entry = entry;
			}//if
		}//function txtAspirationRaw_TextChanged
	}//PDATViewer
}//namespace RalroNo.Plugins.TS2
