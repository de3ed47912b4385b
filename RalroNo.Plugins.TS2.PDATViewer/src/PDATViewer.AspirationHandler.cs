/*
 * Turns the aspiration combo box selection into an aspiration ID and writes the updated entry back
 * to pdat.Entry, except while flagInitialize is set.
 */
using System;

namespace RalroNo.Plugins.TS2
{
	partial class PDATViewer
	{
		private void cboAspiration_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (false == flagInitialize)
			{
				// Index -1 (no selection) gives 0, and indexes 0 to 5 give 1, 2, 4, 16, 32, 64;
				// any other index leaves the ID unchanged, but entry is still written back.
				switch(cboAspiration.SelectedIndex)
				{
					case  -1:
						entry.Aspiration.ID = 0;
						break;
					case 0:
						entry.Aspiration.ID = 1;
						break;
					case 1:
						entry.Aspiration.ID = 2;
						break;
					case 2:
						entry.Aspiration.ID = 4;
						break;
					case 3:
						entry.Aspiration.ID = 16;
						break;
					case 4:
						entry.Aspiration.ID = 32;
						break;
					case 5:
						entry.Aspiration.ID = 64;
						break;
				}//switch
				pdat.Entry = entry;
			}//if
		}//cboAspiration_SelectedIndexChanged
	}//PDATViewer
}//namespace RalroNo.Plugins.TS2
