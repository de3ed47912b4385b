/*
 * Event handlers that write the retired-career fields of entry from the editor controls and then
 * assign entry to pdat.Entry. Every handler does nothing while flagInitialize is true. The career
 * combo and the GUID text box work as a pair. Combo index 0 enables the box so a hex GUID can be
 * typed. Every other index disables the box and stores a GUID from a fixed table.
 */
using System;

namespace RalroNo.Plugins.TS2
{
	partial class PDATViewer
	{
		/// <summary>
		/// Index 0 means a custom GUID typed into txtRetiredCareer. Indexes 1 to 15 each map to one
		/// fixed GUID, and index 1 stores 0. An index above 15 matches no case, so pdat.Entry is
		/// reassigned with the GUID unchanged.
		/// </summary>
		private void cboRetiredCareer_SelectedIndexChanged(object sender, EventArgs e)
		{
			if ((false == flagInitialize) && (cboRetiredCareer.SelectedIndex > -1))
			{
				switch(cboRetiredCareer.SelectedIndex)
				{
					case 0:
						// The text is written before the box is enabled, so if the box was
						// disabled, txtRetiredCareer_TextChanged ignores this write. A GUID of 255
						// shows as 0x000000FF.
						txtRetiredCareer.Text = "0x"+entry.Career.Retired.GUID.ToString("X8");
						txtRetiredCareer.Enabled = true;
						break;
					case 1:
						// Disabling before clearing makes the text handler skip the empty string.
						txtRetiredCareer.Enabled = false;
						txtRetiredCareer.Text = "";
						entry.Career.Retired.GUID = 0;
						break;
					case 2:
						txtRetiredCareer.Enabled = false;
						txtRetiredCareer.Text = "";
						entry.Career.Retired.GUID = 747235679u;
						break;
					case 3:
						txtRetiredCareer.Enabled = false;
						txtRetiredCareer.Text = "";
						entry.Career.Retired.GUID = 1159292245u;
						break;
					case 4:
						txtRetiredCareer.Enabled = false;
						txtRetiredCareer.Text = "";
						entry.Career.Retired.GUID = 1822342414u;
						break;
					case 5:
						txtRetiredCareer.Enabled = false;
						txtRetiredCareer.Text = "";
						entry.Career.Retired.GUID = 3969826143u;
						break;
					case 6:
						txtRetiredCareer.Enabled = false;
						txtRetiredCareer.Text = "";
						entry.Career.Retired.GUID = 2896084195u;
						break;
					case 7:
						txtRetiredCareer.Enabled = false;
						txtRetiredCareer.Text = "";
						entry.Career.Retired.GUID = 209150461u;
						break;
					case 8:
						txtRetiredCareer.Enabled = false;
						txtRetiredCareer.Text = "";
						entry.Career.Retired.GUID = 1822342450u;
						break;
					case 9:
						txtRetiredCareer.Enabled = false;
						txtRetiredCareer.Text = "";
						entry.Career.Retired.GUID = 747920148u;
						break;
					case 10:
						txtRetiredCareer.Enabled = false;
						txtRetiredCareer.Text = "";
						entry.Career.Retired.GUID = 211729735u;
						break;
					case 11:
						txtRetiredCareer.Enabled = false;
						txtRetiredCareer.Text = "";
						entry.Career.Retired.GUID = 3967246859u;
						break;
					case 12:
						txtRetiredCareer.Enabled = false;
						txtRetiredCareer.Text = "";
						entry.Career.Retired.GUID = 1315962812u;
						break;
					case 13:
						txtRetiredCareer.Enabled = false;
						txtRetiredCareer.Text = "";
						entry.Career.Retired.GUID = 4000317468u;
						break;
					case 14:
						txtRetiredCareer.Enabled = false;
						txtRetiredCareer.Text = "";
						entry.Career.Retired.GUID = 779091847u;
						break;
					case 15:
						txtRetiredCareer.Enabled = false;
						txtRetiredCareer.Text = "";
						entry.Career.Retired.GUID = 2926575536u;
						break;
				}//switch
				pdat.Entry = entry;
			}//if
		}//cboRetiredCareer_SelectedIndexChanged

		private void txtRetiredCareer_TextChanged(object sender, EventArgs e)
		{
			// The handler only acts while the box is enabled, as it is after combo index 0 is
			// chosen.
			if ((false == flagInitialize) && (txtRetiredCareer.Enabled))
			{
				string careerText = txtRetiredCareer.Text;
				// The 0x prefix is optional and case-insensitive, so both 0x1A and 1a parse as 26.
				// Text that is not hex, or exceeds eight hex digits, returns early and keeps the
				// last valid GUID.
				if (careerText.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
					careerText = careerText.Substring(2);
				uint guid;
				if (!UInt32.TryParse(careerText, System.Globalization.NumberStyles.HexNumber, null, out guid))
					return;
				entry.Career.Retired.GUID = guid;
				pdat.Entry = entry;
			}//if
		}//txtRetiredCareer_TextChanged

		private void nudRetiredLvl_ValueChanged(object sender, EventArgs e)
		{
			if (false == flagInitialize)
			{
				// The cast to short drops any fractional part of the control value.
				entry.Career.Retired.Level = (short)nudRetiredLvl.Value;
				pdat.Entry = entry;
			}//if
		}//nudRetiredLvl_ValueChanged

		private void txtPension_TextChanged(object sender, EventArgs e)
		{
			if (false == flagInitialize)
			{
				ushort pension;
				// Text that is not a number, is negative, or is above 65535 (such as -1 or 70000)
				// returns without changing Pension.
				if (!ushort.TryParse(txtPension.Text, out pension))
					return;
				entry.Career.Retired.Pension = pension;
				pdat.Entry = entry;
			}//if
		}//txtPension_TextChanged
	}//PDATViewer
}//namespace RalroNo.Plugins.TS2
