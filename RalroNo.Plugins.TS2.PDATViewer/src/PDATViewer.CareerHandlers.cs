/*
 * Keeps the current career GUID, level and performance in entry in step with the career controls,
 * and writes entry back to pdat after each accepted edit. The combo box either sets one fixed GUID
 * per index or, at index 0, enables txtCareer so a hex GUID can be typed in. Which GUID table
 * applies depends on whether entry.LifeStage.Current equals 25, and every handler does nothing
 * while flagInitialize is set.
 */
using System;

namespace RalroNo.Plugins.TS2
{
	partial class PDATViewer
	{
		private void cboCareer_SelectedIndexChanged(object sender, EventArgs e)
		{
			// SelectedIndex is -1 when nothing is selected, and that case is skipped.
			if ((false == flagInitialize) && (cboCareer.SelectedIndex > -1))
			{	
				//Teen Career
				if (entry.LifeStage.Current == 25)
				{
					// Index 0 is the typed-GUID mode, index 1 clears the GUID to 0, and indices 2
					// to 15 each set one fixed GUID; an index with no case leaves the GUID as it
					// was, but entry is still written back.
					switch(cboCareer.SelectedIndex)
					{
						case 0:
							// Shows the current GUID as 0x plus eight upper-case hex digits, so
							// 255 becomes 0x000000FF; the text is set before Enabled, so a box
							// that was disabled ignores this change in txtCareer_TextChanged.
							txtCareer.Text = "0x"+entry.Career.Current.GUID.ToString("X8");
							txtCareer.Enabled = true;
							break;
						case 1:
							txtCareer.Enabled = false;
							txtCareer.Text = "";
							entry.Career.Current.GUID = 0;
							break;
						case 2:
							txtCareer.Enabled = false;
							txtCareer.Text = "";
							entry.Career.Current.GUID = 747235679u;
							break;
						case 3:
							txtCareer.Enabled = false;
							txtCareer.Text = "";
							entry.Career.Current.GUID = 1159292245u;
							break;
						case 4:
							txtCareer.Enabled = false;
							txtCareer.Text = "";
							entry.Career.Current.GUID = 1822342414u;
							break;
						case 5:
							txtCareer.Enabled = false;
							txtCareer.Text = "";
							entry.Career.Current.GUID = 3969826143u;
							break;
						case 6:
							txtCareer.Enabled = false;
							txtCareer.Text = "";
							entry.Career.Current.GUID = 2896084195u;
							break;
						case 7:
							txtCareer.Enabled = false;
							txtCareer.Text = "";
							entry.Career.Current.GUID = 209150461u;
							break;
						case 8:
							txtCareer.Enabled = false;
							txtCareer.Text = "";
							entry.Career.Current.GUID = 1822342450u;
							break;
						case 9:
							txtCareer.Enabled = false;
							txtCareer.Text = "";
							entry.Career.Current.GUID = 747920148u;
							break;
						case 10:
							txtCareer.Enabled = false;
							txtCareer.Text = "";
							entry.Career.Current.GUID = 211729735u;
							break;
						case 11:
							txtCareer.Enabled = false;
							txtCareer.Text = "";
							entry.Career.Current.GUID = 3967246859u;
							break;
						case 12:
							txtCareer.Enabled = false;
							txtCareer.Text = "";
							entry.Career.Current.GUID = 1315962812u;
							break;
						case 13:
							txtCareer.Enabled = false;
							txtCareer.Text = "";
							entry.Career.Current.GUID = 4000317468u;
							break;
						case 14:
							txtCareer.Enabled = false;
							txtCareer.Text = "";
							entry.Career.Current.GUID = 779091847u;
							break;
						case 15:
							txtCareer.Enabled = false;
							txtCareer.Text = "";
							entry.Career.Current.GUID = 2926575536u;
							break;
					}//switch 
				}
				else //Normal career
				{
					switch(cboCareer.SelectedIndex)
					{
						// Unlike the table for 25, index 0 here shows 0x00000000 rather than the
						// current GUID and leaves the GUID unchanged until text is typed; the
						// other cases keep txtCareer's text.
						case 0:
							txtCareer.Text = "0x00000000";
							txtCareer.Enabled = true;
							break;
						case 1:
							txtCareer.Enabled = false;
							entry.Career.Current.GUID = 0;
							break;
						case 2:
							txtCareer.Enabled = false;
							entry.Career.Current.GUID = 2894719303u;
							break;
						case 3:
							txtCareer.Enabled = false;
							entry.Career.Current.GUID = 1277035895u;
							break;
						case 4:
							txtCareer.Enabled = false;
							entry.Career.Current.GUID = 2896198349u;
							break;
						case 5:
							txtCareer.Enabled = false;
							entry.Career.Current.GUID = 1285585676u;
							break;
						case 6:
							txtCareer.Enabled = false;
							entry.Career.Current.GUID = 1822456633u;
							break;
						case 7:
							txtCareer.Enabled = false;
							entry.Career.Current.GUID = 2894719256u;
							break;
						case 8:
							txtCareer.Enabled = false;
							entry.Career.Current.GUID = 3433069414u;
							break;
						case 9:
							txtCareer.Enabled = false;
							entry.Career.Current.GUID = 3433069453u;
							break;
						case 10:
							txtCareer.Enabled = false;
							entry.Career.Current.GUID = 3969940400u;
							break;
						case 11:
							txtCareer.Enabled = false;
							entry.Career.Current.GUID = 1822456796u;
							break;
					}//switch
				}//else
				pdat.Entry = entry;
			}//if
		}//cboCareer_SelectedIndexChanged
		
		private void txtCareer_TextChanged(object sender, EventArgs e)
		{
			// Typed values count only while the box is enabled, which the combo handler does only
			// for index 0.
			if ((false == flagInitialize) && (txtCareer.Enabled))
			{
				string careerText = txtCareer.Text;
				// An optional 0x or 0X prefix is removed because HexNumber parsing rejects it, so
				// 0x1A yields 26.
				if (careerText.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
					careerText = careerText.Substring(2);
				uint careerGuid;
				// Empty or non-hex text, or a value above 0xFFFFFFFF, fails the parse and keeps
				// the old GUID.
				if (!UInt32.TryParse(careerText, System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture, out careerGuid))
					return;
				entry.Career.Current.GUID = careerGuid;
				pdat.Entry = entry;
			}//if
		}//function txtCareer_TextChanged

		private void nudCareerLvl_ValueChanged(object sender, EventArgs e)
		{
			if (false == flagInitialize)
			{
				// Casting the decimal Value to ushort throws OverflowException if the value lies
				// outside 0 to 65535.
				entry.Career.Current.Level = (ushort)nudCareerLvl.Value;
				pdat.Entry = entry;
			}//if
		}//nudCareerLvl_ValueChanged

		private void nudCareerPerformance_ValueChanged(object sender, EventArgs e)
		{
			if (false == flagInitialize)
			{
				entry.Career.Current.Performance = (short)nudCareerPerformance.Value;
				pdat.Entry = entry;
			}//if
		}//nudCareerPerformance_ValueChanged
		
		
	}//PDATViewer
}//namespace RalroNo.Plugins.TS2
