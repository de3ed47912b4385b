/*
 * Fills the career, school, college, relation and miscellaneous controls of the PDAT viewer from
 * the shared entry, head and pdat fields, and writes edits made in the header, Sim data,
 * personality and motive controls back into them. The populate methods pick combo indexes from
 * stored GUIDs, and unknown GUIDs fall back to a Custom slot that shows the raw value in hex. Each
 * change handler does nothing while flagInitialize is set, so control updates made during
 * populating are not written back. Otherwise it converts the control value, stores it on entry or
 * head, and assigns that to pdat.Entry or pdat.Header. The relation list shows names only after
 * the more-info button has loaded the lookup dictionaries and set flagMoreData.
 */
#region Using Directives
using System;
using System.Windows.Forms;
using System.Collections.Generic;

using System.Collections.Specialized;

using RalroNo.Types.TS2;
#endregion

namespace RalroNo.Plugins.TS2 {
    public partial class PDATViewer : RalroNoControl, IRalroNoPlugin, IRalroNoViewer {

		// More important data; common for both Game and Expansion Packs
		private void PopulateDataCareer() {
			// Both Custom text boxes start disabled and empty on every populate, so only a default
			// branch of the switches below turns one on; a Sim with a known career never keeps the
			// raw GUID text left by a previously shown Sim.
			txtCareer.Enabled = false;
			txtCareer.Text = "";
			txtRetiredCareer.Enabled = false;
			txtRetiredCareer.Text = "";

			string[] sCareers;
			string[] sRetiredCareers;

			// Populate career data
			if ( entry.LifeStage.Current >= (ushort) PDATEntry.AGE.Teen ) {
				// The test above relies on the numeric order of the AGE values: every stage whose
				// value is at least Teen gets the career and retired charts, and the rest fall
				// into the else branch that clears them.
				grpCareer.Enabled = true;

				// Get applicable careers
				if ( entry.LifeStage.Current == (ushort) PDATEntry.AGE.YoungAdult && head.FileClass == (uint) PDAT.TYPE.EP1 ) // EP1 YAs only
					sCareers = new string[]{ "Custom", "Unemployed", "Athletic", "Business", "Criminal", "Culinary", "Law Enforcement", "Medical", "Military", "Politics", "Science", "Slacker", "Artist", "Natural Scientist", "Paranormal", "Show Business" };
				else // Everyone else, EP1 and base game
					sCareers = new string[]{ "Custom", "Unemployed", "Athletic", "Business", "Criminal", "Culinary", "Law Enforcement", "Medical", "Military", "Politics", "Science", "Slacker" };

				// The list is rebuilt on every populate because its length depends on file class
				// and life stage. Switch indexes must follow the order of sCareers, and indexes
				// 12–15 exist only in the 16-item list; with the short list those careers show as
				// Custom with their GUID.
				cboCareer.BeginUpdate();
				// Clearing before AddRange drops the previous selection, so SelectedIndex is -1
				// until the switch below assigns one; BeginUpdate and EndUpdate keep the box from
				// repainting between the two calls.
				cboCareer.Items.Clear();
				cboCareer.Items.AddRange( sCareers );
				cboCareer.EndUpdate();

				// Select career
				switch ( entry.Career.Current.GUID ) {
				// A GUID of zero means no career and maps to Unemployed at index 1, not to the
				// Custom slot at index 0.
				case 0x00000000: // Unemployed
					cboCareer.SelectedIndex = 1;
					break;
				// Each base career accepts two GUIDs that select the same index; for example
				// 0xac89e947 and 0x2c89e95f both land on index 2, Athletic.
				case 0x2c89e95f: // Athletic
				case 0xac89e947:
					cboCareer.SelectedIndex = 2;
					break;
				case 0x45196555: // Business
				case 0x4c1e0577:
					cboCareer.SelectedIndex = 3;
					break;
				case 0x6c9ebd0e: // Criminal
				case 0xaca07acd:
					cboCareer.SelectedIndex = 4;
					break;
				case 0x4ca07b0c: // Culinary
				case 0xec9ebd5f:
					cboCareer.SelectedIndex = 5;
					break;
				case 0x6ca07b39: // Law Enforcement
				case 0xac9ebce3:
					cboCareer.SelectedIndex = 6;
					break;
				case 0x0c7761fd: // Medical
				case 0xac89e918:
					cboCareer.SelectedIndex = 7;
					break;
				case 0x6c9ebd32: // Military
				case 0xcca07b66:
					cboCareer.SelectedIndex = 8;
					break;
				case 0x2c945b14: // Politics
				case 0xcca07b8d:
					cboCareer.SelectedIndex = 9;
					break;
				case 0x0c9ebd47: // Science
				case 0xeca07bb0:
					cboCareer.SelectedIndex = 10;
					break;
				case 0x6ca07bdc: // Slacker
				case 0xec77620b:
					cboCareer.SelectedIndex = 11;
					break;
				case 0x4e6fffbc: // EP1-only careers: Artist
					// With only the 12-item list loaded, index 12 would be out of range, so this
					// guard sends the GUID to the default branch and it shows as Custom with its
					// hex value.
					if (cboCareer.Items.Count <= 12) goto default;
					cboCareer.SelectedIndex = 12;
					break;
				case 0xee70001c: // Natural Scientist
					if (cboCareer.Items.Count <= 13) goto default;
					cboCareer.SelectedIndex = 13;
					break;
				case 0x2e6fff87: // Paranormal
					if (cboCareer.Items.Count <= 14) goto default;
					cboCareer.SelectedIndex = 14;
					break;
				case 0xae6fffb0: // Show Business
					if (cboCareer.Items.Count <= 15) goto default;
					cboCareer.SelectedIndex = 15;
					break;
				// Any GUID not matched above, including the guarded EP1 ones on a short list,
				// selects Custom and enables the text box so the raw value stays visible.
				default:
					cboCareer.SelectedIndex = 0;
					txtCareer.Enabled = true;
					// X8 pads to eight hex digits, so a GUID of 0x1A displays as 0x0000001A.
					txtCareer.Text = "0x" + entry.Career.Current.GUID.ToString( "X8" );
					break;
				}

				// Populate misc career fields
				nudCareerLvl.Value = entry.Career.Current.Level;
				// NumericUpDown.Value throws ArgumentOutOfRangeException when the assigned number
				// lies outside the control's Minimum and Maximum, so the stored level and
				// performance must fit the ranges set on these controls.
				nudCareerPerformance.Value = entry.Career.Current.Performance;
				// JobData and PTO are shown as hex with at least four digits; X4 widens the text
				// rather than truncating when a value needs more digits.
				txtJobData.Text = "0x" + entry.Career.Current.JobData.ToString( "X4" );
				txtPTO.Text = "0x" + entry.Career.Current.PTO.ToString( "X4" );

				// Retired chart: enabled only for YMAs
				if ( entry.LifeStage.Current == (ushort) PDATEntry.AGE.YoungMiddleAge )
					grpRetired.Enabled = true;
				else
					grpRetired.Enabled = false;

				// Get applicable careers
				if ( head.FileClass == (uint) PDAT.TYPE.EP1 ) // EP1
					sRetiredCareers = new string[]{ "Custom", "Unemployed", "Athletic", "Business", "Criminal", "Culinary", "Law Enforcement", "Medical", "Military", "Politics", "Science", "Slacker", "Artist", "Natural Scientist", "Paranormal", "Show Business" };
				else
					sRetiredCareers = new string[]{ "Custom", "Unemployed", "Athletic", "Business", "Criminal", "Culinary", "Law Enforcement", "Medical", "Military", "Politics", "Science", "Slacker" };

				// The retired list depends only on the file class, not on life stage, and it is
				// filled for every Sim from Teen up even though the group is enabled only for
				// young middle age.
				cboRetiredCareer.BeginUpdate();
				cboRetiredCareer.Items.Clear();
				cboRetiredCareer.Items.AddRange( sRetiredCareers );
				cboRetiredCareer.EndUpdate();

				// Select career
				switch ( entry.Career.Retired.GUID ) {
				// Same mapping as the current career: zero is Unemployed, each base career accepts
				// two GUIDs, and unmatched values fall to Custom with their hex text.
				case 0x00000000: // Unemployed
					cboRetiredCareer.SelectedIndex = 1;
					break;
				case 0x2c89e95f: // Athletic
				case 0xac89e947:
					cboRetiredCareer.SelectedIndex = 2;
					break;
				case 0x45196555: // Business
				case 0x4c1e0577:
					cboRetiredCareer.SelectedIndex = 3;
					break;
				case 0x6c9ebd0e: // Criminal
				case 0xaca07acd:
					cboRetiredCareer.SelectedIndex = 4;
					break;
				case 0x4ca07b0c: // Culinary
				case 0xec9ebd5f:
					cboRetiredCareer.SelectedIndex = 5;
					break;
				case 0x6ca07b39: // Law Enforcement
				case 0xac9ebce3:
					cboRetiredCareer.SelectedIndex = 6;
					break;
				case 0x0c7761fd: // Medical
				case 0xac89e918:
					cboRetiredCareer.SelectedIndex = 7;
					break;
				case 0x6c9ebd32: // Military
				case 0xcca07b66:
					cboRetiredCareer.SelectedIndex = 8;
					break;
				case 0x2c945b14: // Politics
				case 0xcca07b8d:
					cboRetiredCareer.SelectedIndex = 9;
					break;
				case 0x0c9ebd47: // Science
				case 0xeca07bb0:
					cboRetiredCareer.SelectedIndex = 10;
					break;
				case 0x6ca07bdc: // Slacker
				case 0xec77620b:
					cboRetiredCareer.SelectedIndex = 11;
					break;
				case 0x4e6fffbc: // EP1-only careers: Artist
					cboRetiredCareer.SelectedIndex = 12;
					break;
				case 0xee70001c: // Natural Scientist
					cboRetiredCareer.SelectedIndex = 13;
					break;
				case 0x2e6fff87: // Paranormal
					cboRetiredCareer.SelectedIndex = 14;
					break;
				case 0xae6fffb0: // Show Business
					cboRetiredCareer.SelectedIndex = 15;
					break;
				default:
					cboRetiredCareer.SelectedIndex = 0;
					txtRetiredCareer.Enabled = true;
					txtRetiredCareer.Text = "0x" + entry.Career.Retired.GUID.ToString( "X8" );
					break;
				}

				// Populate misc retired career fields
				nudRetiredLvl.Value = entry.Career.Retired.Level;
				// Pension is shown in decimal, unlike the hex display of JobData and PTO.
				txtPension.Text = entry.Career.Retired.Pension.ToString();

			// Disable Career chart for babies and toddlers
			} else {

				// Every career and retired control is reset here so values from a previously
				// displayed older Sim do not stay visible for a baby or toddler.
				grpCareer.Enabled = false;
				cboCareer.SelectedIndex = -1;
				txtCareer.Enabled = false;
				txtCareer.Text = "";
				nudCareerLvl.Value = 0;
				nudCareerPerformance.Value = 0;
				txtJobData.Text = "";
				txtPTO.Text = "";
				cboRetiredCareer.SelectedIndex = -1;
				txtRetiredCareer.Enabled = false;
				txtRetiredCareer.Text = "";
				nudRetiredLvl.Value = 0;
				txtPension.Text = "";

			}

			// Populate school data: children and teenagers only
			// 3496446133 ~ Middle School
			// 3431943185 ~ High School
			if ( entry.LifeStage.Current == (ushort) PDATEntry.AGE.Child || entry.LifeStage.Current == (ushort) PDATEntry.AGE.Teen ) {
				// Middle School selects index 0 and High School index 1; any other school type
				// leaves no selection.
				grpSchool.Enabled = true;

				// School type ID
				if ( entry.School.Type == 0xd06788b5 ) // Middle School
					cboSchool.SelectedIndex = 0;
				else if ( entry.School.Type == 0xcc8f4c11 ) // High School
					cboSchool.SelectedIndex = 1;
				else
					cboSchool.SelectedIndex = -1;

				// Grade
				int iGrade = 13 - entry.School.Grade;
				// Grade is shown reversed as 13 minus the stored grade: a stored 1 selects index
				// 12 and a stored 5 selects index 8, while a stored 0 gives 13, which is treated
				// as no grade.
				if ( iGrade == 13 )
					cboGrade.SelectedIndex = -1;
				else
					cboGrade.SelectedIndex = iGrade;

			} else {

				// Outside Child and Teen the school group is disabled and both combos are cleared
				// without reading the stored school data.
				grpSchool.Enabled = false;
				cboSchool.SelectedIndex = -1;
				cboGrade.SelectedIndex = -1;

			}

			// EP1: college-related fields
			if ( head.FileClass == (uint) PDAT.TYPE.EP1 ) {
				// College and influence data are read only for EP1 files; for any other file class
				// the else branch blanks them.
				grpUni.Enabled = true;

				// Select college class ID
				switch ( entry.College.ClassGUID ) {
				// Only the twelve GUIDs below are mapped; with no default case, a GUID outside the
				// list leaves cboEP1Class on whatever it showed before.
				case 0x8e97bf1d: // Culinary Classes
					cboEP1Class.SelectedIndex = 0;
					break;
				case 0x2e9cf007: // Fitness Classes
					cboEP1Class.SelectedIndex = 1;
					break;
				case 0x4e9cf02b: // Food Service Classes
					cboEP1Class.SelectedIndex = 2;
					break;
				case 0xee9cf044: // Meditation Classes
					cboEP1Class.SelectedIndex = 3;
					break;
				case 0x4e9cf04d: // Military Academy Classes
					cboEP1Class.SelectedIndex = 4;
					break;
				case 0x2e9cf057: // Music Classes
					cboEP1Class.SelectedIndex = 5;
					break;
				case 0xae9cf063: // Paranormal Classes
					cboEP1Class.SelectedIndex = 6;
					break;
				case 0x4e9cf06d: // Political Classes
					cboEP1Class.SelectedIndex = 7;
					break;
				case 0x2e9cf074: // Show Business Classes
					cboEP1Class.SelectedIndex = 8;
					break;
				case 0xce9cf07c: // Software Tech Classes
					cboEP1Class.SelectedIndex = 9;
					break;
				case 0xce9cf085: // Science Classes
					cboEP1Class.SelectedIndex = 10;
					break;
				case 0xee9cf08d: // Visual Arts Classes
					cboEP1Class.SelectedIndex = 11;
					break;
				}

				// Populate misc college fields
				txtEP1Major.Text = entry.College.Major.ToString();
				txtEP1Semester.Text = entry.College.CurrSemester.ToString();
				txtEP1TimeLeft.Text = entry.College.GradingTimeLeft.ToString();
				// The cast to decimal keeps the fraction that integer division would drop: a
				// stored 875 shows as 3.5 and 1000 as 4.0.
				nudGrade.Value = (decimal) entry.College.Grade / 250; // Value out of 1000 is stored
				nudGPA.Value = (decimal) entry.College.GPA / 250; // conversion: Value / 1000 * 4.0
				// Influence level, minimum and score are shown in decimal, straight from
				// entry.Influence.
				txtEP1InfluenceLvl.Text = entry.Influence.Level.ToString();
				txtEP1InfluenceMin.Text = entry.Influence.Min.ToString();
				txtEP1InfluenceScore.Text = entry.Influence.Score.ToString();

			} else {

				grpUni.Enabled = false;
				cboEP1Class.SelectedIndex = -1;
				txtEP1Major.Text = "";
				txtEP1Semester.Text = "";
				txtEP1TimeLeft.Text = "";
				nudGrade.Value = 0;
				nudGPA.Value = 0;
				txtEP1InfluenceLvl.Text = "";
				txtEP1InfluenceMin.Text = "";
				txtEP1InfluenceScore.Text = "";

			}
		}

		// Interesting but unecessary data; separate chart
		private void PopulateDataRelations() {
			// The list is emptied and rebuilt from pdat.Relations on each call, so calling it
			// again after the lookups load replaces the plain IDs with named lines.
			lstRelations.Items.Clear();

			lstRelations.BeginUpdate();
			foreach ( PDATRel rel in pdat.Relations ) {
				// Each line starts with the relation ID as eight hex digits, for example
				// "0x0000002A: ".
				string item = "0x" + rel.RelationID.ToString( "X8" ) + ": ";
				
				if ( flagMoreData ) {
					// The name takes two lookups: idDict maps the relation ID to a CPF ID, and
					// cpfDict maps that ID to the display string; both dictionaries are created in
					// btnMoreInfo_Click, which is why flagMoreData gates this block.
					uint cpfID = (uint) idDict[rel.RelationID];
					item += (string) cpfDict[cpfID];
				}

				lstRelations.Items.Add( item );
			}
			lstRelations.EndUpdate();
		}

		// Further additional junk
        private void PopulateDataMisc() {
			// Every field here is shown as hex with a "0x" prefix and at least four digits; this
			// method only reads entry and writes nothing back.
			txtNeighborID.Text = "0x" + entry.NeighborID.ToString( "X4" );
			txtPriority.Text = "0x" + entry.Priority.ToString( "X4" );
			txtGreet.Text = "0x" + entry.GreetStatus.ToString( "X4" );
			txtVisitorSchedule.Text = "0x" + entry.VisitorSchedule.ToString( "X4" );
			txtAutonomyLvl.Text = "0x" + entry.AutonomyLevel.ToString( "X4" );
			txtIconFlags.Text = "0x" + entry.UIIconFlags.ToString( "X4" );
			txtSocialMenuID.Text = "0x" + entry.SocialMenuObjID.ToString( "X4" );

			txtPrivate.Text = "0x" + entry.Unused.Private.ToString( "X4" );
			txtLingerHouse.Text = "0x" + entry.LingeringHouseNum.ToString( "X4" );
			txtNoInterrupt.Text = "0x" + entry.NonInterruptible.ToString( "X4" );
			txtFootprint.Text = "0x" + entry.FootprintExt.ToString( "X4" );
			txtRenderFlags.Text = "0x" + entry.RenderDisplayFlags.ToString( "X4" );
        }

		#region Distractions

			// Series 1: Header
			private void txtVersion_TextChanged(object sender, EventArgs e) {
				// Skipped while flagInitialize is set, so the populate code can fill the box
				// without rewriting the header.
				if ( !flagInitialize ) {
					// HexNumber accepts no "0x" prefix. Empty or non-hex text is ignored,
					// as this runs on every keystroke.
					uint version;
					if ( uint.TryParse( txtVersion.Text, System.Globalization.NumberStyles.HexNumber, null, out version ) ) {
						// head is changed first and then assigned to pdat.Header, the same
						// two-step write the Sim data handlers use with pdat.Entry.
						head.Version = version;
						pdat.Header = head;
					}
				}
			}
			private void cboFileClass_SelectedIndexChanged(object sender, EventArgs e) {
				// Index -1 occurs when the box has no selection and is ignored; index 0 stores
				// Game and index 1 stores EP1.
				if ( !flagInitialize && cboFileClass.SelectedIndex > -1 ) {
					if ( cboFileClass.SelectedIndex == 0 )
						head.FileClass = (uint) PDAT.TYPE.Game;
					else if ( cboFileClass.SelectedIndex == 1 )
						head.FileClass = (uint) PDAT.TYPE.EP1;
					// Any other index leaves FileClass unchanged but still reassigns the header.
					// The file class chosen here decides which career lists and EP1 groups the
					// populate code shows.
					pdat.Header = head;
				}
			}
			
			private void btnMoreInfo_Click(object sender, EventArgs e) {
				// The lookups are built only once; later clicks do nothing because flagMoreData
				// stays true.
				if ( !flagMoreData ) {
					// The dictionaries are created before LoadCPFs and LoadRelIDs run, and
					// flagMoreData is set before PopulateDataRelations so that the rebuilt list
					// includes names.
					cpfDict = new ListDictionary();
					idDict = new ListDictionary();

					LoadCPFs();
					LoadRelIDs();

					PopupStatus.Remove();

					flagMoreData = true;
					// The Sim's own name is read from cpfDict keyed by entry.SimGUID.
					txtName.Text = (string) cpfDict[entry.SimGUID];
					PopulateDataRelations();
					grpRelations.Enabled = true;
				}
			}
			
			private void btnRevert_Click(object sender, EventArgs e) {
				// Button2 of an OK/Cancel box is Cancel, so pressing Enter keeps the current
				// edits.
				DialogResult msg = MessageBox.Show( this, "File will revert to the last saved instance and all changes will be lost. Continue?", "Revert to last save", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2 );
				if ( msg == DialogResult.OK ) {
					// A new PDAT is built from pdat.RawData and handed to m_file.FileObject, and
					// PopulateViewer is called afterwards to show it.
					PDAT revert = new PDAT();
					revert.Load( pdat.RawData );
					m_file.FileObject = revert;
					PopulateViewer();
				}
			}

			// Series 2: Sim Data
			private void txtOutfitSource_TextChanged(object sender, EventArgs e) {
			}
			private void txtVoiceType_TextChanged(object sender, EventArgs e) {
			}
			private void nudFatness_ValueChanged(object sender, EventArgs e) {
				if ( !flagInitialize ) {
					// The cast to ushort truncates the decimal control value, so 2.9 stores 2.
					entry.Fatness = (ushort) nudFatness.Value;
					pdat.Entry = entry;
				}
			}
			private void txtFitnessPref_TextChanged(object sender, EventArgs e) {
			}
			private void cboGender_SelectedIndexChanged(object sender, EventArgs e) {
				if ( !flagInitialize && cboGender.SelectedIndex > -1 ) {
					// The combo index is stored directly as the gender value, so index order must
					// match the stored codes.
					entry.Gender = (ushort) cboGender.SelectedIndex;
					pdat.Entry = entry;
				}
			}
			private void cboAge_SelectedIndexChanged(object sender, EventArgs e) {
				if ( !flagInitialize ) {
					// Convert age
					switch ( cboAge.SelectedIndex ) {
					// Indexes 0 to 5 follow Baby, Toddler, Child, Teen, YoungAdult and
					// YoungMiddleAge; any other index, including -1, stores 0.
					case 0:
						entry.LifeStage.Current = (ushort) PDATEntry.AGE.Baby;
						break;
					case 1:
						entry.LifeStage.Current = (ushort) PDATEntry.AGE.Toddler;
						break;
					case 2:
						entry.LifeStage.Current = (ushort) PDATEntry.AGE.Child;
						break;
					case 3:
						entry.LifeStage.Current = (ushort) PDATEntry.AGE.Teen;
						break;
					case 4:
						entry.LifeStage.Current = (ushort) PDATEntry.AGE.YoungAdult;
						break;
					case 5:
						entry.LifeStage.Current = (ushort) PDATEntry.AGE.YoungMiddleAge;
						break;
					default:
						entry.LifeStage.Current = 0;
						break;
					}
					
					// Conversions complete; update sim YA or not
					flagInitialize = true;
					// flagInitialize is raised around these checkbox changes so
					// chkEP1IsYA_CheckedChanged does not write EP1_IsYoungAdult back while only
					// the display is synced; it is lowered before the entry is stored.
					if ( head.FileClass == (uint) PDAT.TYPE.EP1 && entry.LifeStage.Current == (ushort) PDATEntry.AGE.YoungAdult ) {
						chkEP1IsYA.Enabled = true;
						if ( entry.LifeStage.EP1_IsYoungAdult == 1 )
							chkEP1IsYA.Checked = true;
						else
							chkEP1IsYA.Checked = false;
					} else {
						// For every other age or file class the box is disabled and unchecked, but
						// the stored EP1_IsYoungAdult value is left as it was.
						chkEP1IsYA.Enabled = false;
						chkEP1IsYA.Checked = false;
					}
					flagInitialize = false;

					pdat.Entry = entry;
				}
			}
			private void chkEP1IsYA_CheckedChanged(object sender, EventArgs e) {
				if ( !flagInitialize ) {
					// Checked stores 1 and unchecked stores 0; the write happens only outside
					// populating.
					if ( chkEP1IsYA.Checked )
						entry.LifeStage.EP1_IsYoungAdult = 1;
					else
						entry.LifeStage.EP1_IsYoungAdult = 0;
					pdat.Entry = entry;
				}
			}
			private void txtAgeDaysLeft_TextChanged(object sender, EventArgs e) {
				if ( !flagInitialize ) {
					// Text that is empty or outside 0–65535, e.g. "-1" or "70000", is ignored
					// until it parses.
					ushort daysLeft;
					if ( ushort.TryParse( txtAgeDaysLeft.Text, out daysLeft ) ) {
						entry.LifeStage.DaysRemaining = daysLeft;
						pdat.Entry = entry;
					}
				}
			}
			private void txtAgeDuration_TextChanged(object sender, EventArgs e) {
				if ( !flagInitialize ) {
					ushort duration;
					// Same rule as days left: only text that parses within 0 to 65535 updates
					// Duration.
					if ( ushort.TryParse( txtAgeDuration.Text, out duration ) ) {
						entry.LifeStage.Duration = duration;
						pdat.Entry = entry;
					}
				}
			}
			private void nudGenderPrefM_ValueChanged(object sender, EventArgs e) {
				if ( !flagInitialize ) {
					// Decimal to short truncates toward zero; the female preference handler below
					// uses the same conversion.
					entry.GenderPref_M = (short) nudGenderPrefM.Value;
					pdat.Entry = entry;
				}
			}
			private void nudGenderPrefF_ValueChanged(object sender, EventArgs e) {
				if ( !flagInitialize ) {
					entry.GenderPref_F = (short) nudGenderPrefF.Value;
					pdat.Entry = entry;
				}
			}
			private void rdoBody_CheckedChanged(object sender, EventArgs e) {
				if ( !flagInitialize ) {
					// All five bits are rewritten from the radio buttons on every change, so
					// BodyFlags follows whichever radios are checked at that moment.
					BodyBits[bit0] = rdoBodyFat.Checked;
					BodyBits[bit1] = rdoBodyPregFull.Checked;
					BodyBits[bit2] = rdoBodyPregHalf.Checked;
					BodyBits[bit3] = rdoBodyPregNo.Checked;
					BodyBits[bit4] = rdoBodyFit.Checked;
					entry.BodyFlags = (ushort) BodyBits.Data;
					pdat.Entry = entry;
				}
			}
			private void chkGhostIs_CheckedChanged(object sender, EventArgs e) {
				if ( !flagInitialize ) {
					// Each ghost checkbox updates only its own bit of GhostBits, so the other four
					// bits keep their previous values when GhostFlags is rebuilt.
					GhostBits[bit0] = chkGhostIs.Checked;
					entry.GhostFlags = (ushort) GhostBits.Data;
					pdat.Entry = entry;
				}
			}
			private void chkGhostObjects_CheckedChanged(object sender, EventArgs e) {
				if ( !flagInitialize ) {
					GhostBits[bit1] = chkGhostObjects.Checked;
					entry.GhostFlags = (ushort) GhostBits.Data;
					pdat.Entry = entry;
				}
			}
			private void chkGhostWalls_CheckedChanged(object sender, EventArgs e) {
				if ( !flagInitialize ) {
					GhostBits[bit2] = chkGhostWalls.Checked;
					entry.GhostFlags = (ushort) GhostBits.Data;
					pdat.Entry = entry;
				}
			}
			private void chkGhostPeople_CheckedChanged(object sender, EventArgs e) {
				if ( !flagInitialize ) {
					GhostBits[bit3] = chkGhostPeople.Checked;
					entry.GhostFlags = (ushort) GhostBits.Data;
					pdat.Entry = entry;
				}
			}
			private void chkGhostTraversal_CheckedChanged(object sender, EventArgs e) {
				if ( !flagInitialize ) {
					GhostBits[bit4] = chkGhostTraversal.Checked;
					entry.GhostFlags = (ushort) GhostBits.Data;
					pdat.Entry = entry;
				}
			}

			// Series 3: Personality
			private void nudNeatBirth_ValueChanged(object sender, EventArgs e) {
				if ( !flagInitialize ) {
					// Traits are stored in hundredths: the control value is multiplied by 100 and
					// truncated, so 7.25 stores 725 and 10 stores 1000.
					entry.Personality.Genetic.Neat = (ushort) ( nudNeatBirth.Value * 100 );
					pdat.Entry = entry;
				}
			}
			private void nudNeatCurr_ValueChanged(object sender, EventArgs e) {
				if ( !flagInitialize ) {
					// Current traits use the same times-100 scale as the birth traits.
					entry.Personality.Current.Neat = (ushort) ( nudNeatCurr.Value * 100 );
					pdat.Entry = entry;
				}
			}
			private void nudOutgoingBirth_ValueChanged(object sender, EventArgs e) {
				if ( !flagInitialize ) {
					entry.Personality.Genetic.Outgoing = (ushort) ( nudOutgoingBirth.Value * 100 );
					pdat.Entry = entry;
				}
			}
			private void nudOutgoingCurr_ValueChanged(object sender, EventArgs e) {
				if ( !flagInitialize ) {
					entry.Personality.Current.Outgoing = (ushort) ( nudOutgoingCurr.Value * 100 );
					pdat.Entry = entry;
				}
			}
			private void nudActiveBirth_ValueChanged(object sender, EventArgs e) {
				if ( !flagInitialize ) {
					entry.Personality.Genetic.Active = (ushort) ( nudActiveBirth.Value * 100 );
					pdat.Entry = entry;
				}
			}
			private void nudActiveCurr_ValueChanged(object sender, EventArgs e) {
				if ( !flagInitialize ) {
					entry.Personality.Current.Active = (ushort) ( nudActiveCurr.Value * 100 );
					pdat.Entry = entry;
				}
			}
			private void nudPlayfulBirth_ValueChanged(object sender, EventArgs e) {
				if ( !flagInitialize ) {
					entry.Personality.Genetic.Playful = (ushort) ( nudPlayfulBirth.Value * 100 );
					pdat.Entry = entry;
				}
			}
			private void nudPlayfulCurr_ValueChanged(object sender, EventArgs e) {
				if ( !flagInitialize ) {
					entry.Personality.Current.Playful = (ushort) ( nudPlayfulCurr.Value * 100 );
					pdat.Entry = entry;
				}
			}
			private void nudNiceBirth_ValueChanged(object sender, EventArgs e) {
				if ( !flagInitialize ) {
					entry.Personality.Genetic.Nice = (ushort) ( nudNiceBirth.Value * 100 );
					pdat.Entry = entry;
				}
			}
			private void nudNiceCurr_ValueChanged(object sender, EventArgs e) {
				if ( !flagInitialize ) {
					entry.Personality.Current.Nice = (ushort) ( nudNiceCurr.Value * 100 );
					pdat.Entry = entry;
				}
			}
			private void cboZodiac_SelectedIndexChanged(object sender, EventArgs e) {
				if ( !flagInitialize ) {
					// Signs are stored one above the combo index, so index 0 stores 1 and a box
					// with no selection (index -1) stores 0.
					entry.Personality.ZodiacSign = (ushort) ( cboZodiac.SelectedIndex + 1 );
					pdat.Entry = entry;
				}
			}

			// Series 6: Motives
			private void chkMotiveStatic_CheckedChanged(object sender, EventArgs e) {
				if ( !flagInitialize ) {
					// Checked stores 1 and unchecked stores 0 in IsStatic.
					if ( chkMotiveStatic.Checked )
						entry.MotiveDecay.IsStatic = 1;
					else
						entry.MotiveDecay.IsStatic = 0;

					pdat.Entry = entry;
				}
			}
			private void txtHunger_TextChanged(object sender, EventArgs e) {
				if ( !flagInitialize ) {
					// Only -32768..32767 is accepted; empty text, which occurs while the box is
					// being retyped, is ignored.
					short hunger;
					if ( short.TryParse( txtHunger.Text, out hunger ) ) {
						entry.MotiveDecay.Hunger = hunger;
						pdat.Entry = entry;
					}
				}
			}
			private void txtComfort_TextChanged(object sender, EventArgs e) {
				if ( !flagInitialize ) {
					short comfort;
					// Same parse rule as hunger: text outside the short range leaves Comfort
					// unchanged.
					if ( short.TryParse( txtComfort.Text, out comfort ) ) {
						entry.MotiveDecay.Comfort = comfort;
						pdat.Entry = entry;
					}
				}
			}
			private void txtBladder_TextChanged(object sender, EventArgs e) {
				if ( !flagInitialize ) {
					short bladder;
					// Bladder follows the same short parse rule; a rejected entry keeps the last
					// stored value.
					if ( short.TryParse( txtBladder.Text, out bladder ) ) {
						entry.MotiveDecay.Bladder = bladder;
						pdat.Entry = entry;
					}
				}
			}
			private void txtEnergy_TextChanged(object sender, EventArgs e) {
				if ( !flagInitialize ) {
					short energy;
					// Energy follows the same short parse rule; a rejected entry keeps the last
					// stored value.
					if ( short.TryParse( txtEnergy.Text, out energy ) ) {
						entry.MotiveDecay.Energy = energy;
						pdat.Entry = entry;
					}
				}
			}
			
		#endregion
    }
}
