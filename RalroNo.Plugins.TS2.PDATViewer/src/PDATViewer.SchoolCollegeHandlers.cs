/*
 * Handlers that copy school and college edits into entry. Most finish by assigning entry to
 * pdat.Entry, while the college class combo sets pdat.IsDirty instead. All of them skip their work
 * while flagInitialize is true.
 */
using System;

namespace RalroNo.Plugins.TS2
{
	partial class PDATViewer
	{
		private void cboSchool_SelectedIndexChanged(object sender, EventArgs e)
		{
			if(false == flagInitialize)
			{
				// Index 0 and index 1 each select one fixed school type value. Any other index,
				// including -1 for no selection, stores 0.
				if (cboSchool.SelectedIndex == 0)
					entry.School.Type = 3496446133u;
				else if (cboSchool.SelectedIndex == 1)
					entry.School.Type = 3431943185u;
				else
					entry.School.Type = 0;
				pdat.Entry = entry;
			}//if
		}//function cboSchool_SelectedIndexChanged

		private void cboGrade_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (false == flagInitialize)
			{
				//This corresponds to the order
				int grade = 13 - cboGrade.SelectedIndex;
				
				// The combo lists grades from 13 downward, so index 0 is grade 13 and index 13 is
				// grade 0. With no selection the index is -1, which gives 14 and stores 0.
				if (grade > 13)
					entry.School.Grade = 0;
				else
					entry.School.Grade = (ushort) grade;
				
				pdat.Entry = entry;
			}//if
		}//function cboGrade_SelectedIndexChanged
		
		private void cboEP1Class_SelectedIndexChanged(object sender, EventArgs e)
		{
			if((false == flagInitialize) && (cboEP1Class.SelectedIndex > -1))
			{
				// Each index from 0 to 11 picks one fixed class GUID. Any other index leaves
				// ClassGUID as it was.
				switch (cboEP1Class.SelectedIndex)
				{
					case 0:
						entry.College.ClassGUID = 2392309533u;
						break;
					case 1:
						entry.College.ClassGUID = 782036999u;
						break;
					case 2:
						entry.College.ClassGUID = 1318907947u;
						break;
					case 3:
						entry.College.ClassGUID = 4003262532u;
						break;
					case 4:
						entry.College.ClassGUID = 1318907981u;
						break;
					case 5:
						entry.College.ClassGUID = 782037079u;
						break;
					case 6:
						entry.College.ClassGUID = 2929520739u;
						break;
					case 7:
						entry.College.ClassGUID = 1318908013u;
						break;
					case 8:
						entry.College.ClassGUID = 782037108u;
						break;
					case 9:
						entry.College.ClassGUID = 3466391676u;
						break;
					case 10:
						entry.College.ClassGUID = 3466391685u;
						break;
					case 11:
						entry.College.ClassGUID = 4003262605u;
						break;
				}//switch
				pdat.IsDirty = true;
			}//if
		}//function ccboEP1Class_SelectedIndexChanged

		private void txtEP1TimeLeft_TextChanged(object sender, EventArgs e)
		{
			if (false == flagInitialize)
			{
				ushort timeLeft;
				// Text that is empty, negative or above 65535 returns without changing
				// GradingTimeLeft.
				if (false == ushort.TryParse(txtEP1TimeLeft.Text, out timeLeft))
					return;
				entry.College.GradingTimeLeft = timeLeft;
				pdat.Entry = entry;
			}//if
		}//function txtEP1TimeLeft_TextChanged

		private void nudGrade_ValueChanged(object sender, EventArgs e)
		{
			if (false == flagInitialize)
			{
				// The control value is stored scaled by 250 with the fraction dropped, so 2.5
				// becomes 625 and 2.501 also becomes 625.
				entry.College.Grade = (ushort)(nudGrade.Value * 250);
				pdat.Entry = entry;
			}//if
		}//function nudGrade_ValueChanged

		private void nudGPA_ValueChanged(object sender, EventArgs e)
		{
			if (false == flagInitialize)
			{
				// The GPA uses the same 250 scale as the grade, so a GPA of 4 is stored as 1000.
				entry.College.GPA = (ushort)(nudGPA.Value * 250);
				pdat.Entry = entry;
			}//if
		}//function nudGPA_ValueChanged
	}//PDATViewer
}//namespace RalroNo.Plugins.TS2
