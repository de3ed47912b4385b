/*
 * Scales the money spinner value by 100 into entry.Interests.Money and assigns entry to pdat.Entry
 * unless flagInitialize is set.
 */
using System;

namespace RalroNo.Plugins.TS2
{
	partial class PDATViewer
	{
		private void nudMoney_ValueChanged(object sender, EventArgs e)
		{
			if (false == flagInitialize)
			{
				entry.Interests.Money = (ushort)(nudMoney.Value * 100);
				pdat.Entry = entry;
			}//if
		}//function nudMoney_ValueChanged
	}//PDATViewer
}//namespace RalroNo.Plugins.TS2
