using System;
using System.Collections.Specialized;
using RalroNo.DBPF.IO;
using RalroNo.Types.TS2;

namespace RalroNo.Plugins.TS2
{
	partial class PDATViewer
	{
		/// <summary>
		/// Loads the two relationship records between this sim and the selected one: srelMain
		/// (this sim's feelings, instance me*0x10000+them) and srelOther (the reverse), and shows
		/// them in the two groups. A group whose record is missing is disabled.
		/// </summary>
		private void lstRelations_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (lstRelations.SelectedIndex > -1)
			{
				flagChangeList = true;
				curRel = lstRelations.SelectedIndex;
				uint iidMe = m_curDBPF.Index[m_file.IndexID].TGI.InstanceID;
				uint iidThem = pdat.Relations[curRel].RelationID;

				DatFindFileCriteria find = DatFindFileCriteria.Empty;
				find.TGIMethod = TGIMethodFlags.TypeID | TGIMethodFlags.InstanceID;
				find.TypeID = SREL.TypeID;
				find.InstanceID = (iidMe * 0x00010000) + iidThem;
				DatIndexEntry found = m_curDBPF.FindFirst(find);
				srelMain = null;
				if (found != DatIndexEntry.Empty)
				{
					DatSubFile sub = m_curDBPF.Files[found.SubFileID];
					if (!sub.IsLoaded) sub.Load();
					srelMain = (SREL)sub.FileObject;
				}
				find.InstanceID = (iidThem * 0x00010000) + iidMe;
				found = m_curDBPF.FindFirst(find);
				srelOther = null;
				if (found != DatIndexEntry.Empty)
				{
					DatSubFile sub = m_curDBPF.Files[found.SubFileID];
					if (!sub.IsLoaded) sub.Load();
					srelOther = (SREL)sub.FileObject;
				}

				// The bits are the ones the check box handlers below write back.
				grpRelMe.Enabled = (srelMain != null);
				if (srelMain != null)
				{
					srelMainData = srelMain.Data;
					RelMeBits = new BitVector32(srelMainData.RelationType);
					FamMeBits = new BitVector32(srelMainData.FamilyType);
					nudRelDailyMe.Value = srelMainData.DailyScore;
					nudRelLifeMe.Value = srelMainData.LifetimeScore;
					chkRelCrushMe.Checked = RelMeBits[bit0];
					chkRelLoveMe.Checked = RelMeBits[bit1];
					chkRelEngagedMe.Checked = RelMeBits[bit2];
					chkRelMarriedMe.Checked = RelMeBits[bit3];
					chkRelFriendMe.Checked = RelMeBits[bit4];
					chkRelBestFriendMe.Checked = RelMeBits[bit5];
					chkRelSteadyMe.Checked = RelMeBits[bit6];
					chkRelEnemyMe.Checked = RelMeBits[bit7];
					chkRelFamilyMe.Checked = FamMeBits[bit6];
					chkRelKnownMe.Checked = FamMeBits[bit7];
					cboRelFamTypeMe.SelectedIndex = srelMainData.FamilyRelType - 1;
				}
				grpRelThem.Enabled = (srelOther != null);
				if (srelOther != null)
				{
					srelOtherData = srelOther.Data;
					RelThemBits = new BitVector32(srelOtherData.RelationType);
					FamThemBits = new BitVector32(srelOtherData.FamilyType);
					nudRelDailyThem.Value = srelOtherData.DailyScore;
					nudRelLifeThem.Value = srelOtherData.LifetimeScore;
					chkRelCrushThem.Checked = RelThemBits[bit0];
					chkRelLoveThem.Checked = RelThemBits[bit1];
					chkRelEngagedThem.Checked = RelThemBits[bit2];
					chkRelMarriedThem.Checked = RelThemBits[bit3];
					chkRelFriendThem.Checked = RelThemBits[bit4];
					chkRelBestFriendThem.Checked = RelThemBits[bit5];
					chkRelSteadyThem.Checked = RelThemBits[bit6];
					chkRelEnemyThem.Checked = RelThemBits[bit7];
					chkRelFamilyThem.Checked = FamThemBits[bit6];
					chkRelKnownThem.Checked = FamThemBits[bit7];
					cboRelFamTypeThem.SelectedIndex = srelOtherData.FamilyRelType - 1;
				}
				flagChangeList = false;
			}
		}//function lstRelations_SelectedIndexChanged

		private void cboRelPotentials_SelectedIndexChanged(object sender, EventArgs e)
		{
		}//function cboRelPotentials_SelectedIndexChanged

		private void btnRelAdd_Click(object sender, EventArgs e)
		{
			if(cboRelPotentials.SelectedIndex > -1)
			{
			}//if
		}//function btnRelAdd_Click

		private void btnRelDelete_Click(object sender, EventArgs e)
		{
			if (lstRelations.SelectedIndex > -1)
			{
			}//if
		}//function btnRelDelete_Click

		private void nudRelDailyMe_ValueChanged(object sender, EventArgs e)
		{
			if (false == flagChangeList)
			{
				srelMainData.DailyScore = (int)nudRelDailyMe.Value;
				srelMain.Data = srelMainData;
			}//if
		}//function nudRelDailyMe_ValueChanged

		private void nudRelLifeMe_ValueChanged(object sender, EventArgs e)
		{
			if (false == flagChangeList)
			{
				srelMainData.LifetimeScore = (int)nudRelLifeMe.Value;
				srelMain.Data = srelMainData;
			}//if
		}//function nudRelLifeMe_ValueChanged

		private void chkRelKnownMe_CheckedChanged(object sender, EventArgs e)
		{
			if (false == flagChangeList)
			{
				FamMeBits[bit7] = chkRelKnownMe.Checked;
				srelMainData.FamilyType = (byte)FamMeBits.Data;
				srelMain.Data = srelMainData;
			}//if
		}//function chkRelKnownMe_CheckedChanged

		private void chkRelEnemyMe_CheckedChanged(object sender, EventArgs e)
		{
			if (false == flagChangeList)
			{
				RelMeBits[bit7] = chkRelEnemyMe.Checked;
				srelMainData.RelationType = (byte)RelMeBits.Data;
				srelMain.Data = srelMainData;
			}//if
		}//function chkRelEnemyMe_CheckedChanged

		private void chkRelFriendMe_CheckedChanged(object sender, EventArgs e)
		{
			if (false == flagChangeList)
			{
				RelMeBits[bit4] = chkRelFriendMe.Checked;
				srelMainData.RelationType = (byte)RelMeBits.Data;
				srelMain.Data = srelMainData;
			}//if
		}//function chkRelFriendMe_CheckedChanged

		private void chkRelBestFriendMe_CheckedChanged(object sender, EventArgs e)
		{
			if (false == flagChangeList)
			{
				RelMeBits[bit5] = chkRelBestFriendMe.Checked;
				srelMainData.RelationType = (byte)RelMeBits.Data;
				srelMain.Data = srelMainData;
			}//if
		}//function chkRelBestFriendMe_CheckedChanged

		private void chkRelCrushMe_CheckedChanged(object sender, EventArgs e)
		{
			if (false == flagChangeList)
			{
				RelMeBits[bit0] = chkRelCrushMe.Checked;
				srelMainData.RelationType = (byte)RelMeBits.Data;
				srelMain.Data = srelMainData;
			}//if
		}//function chkRelCrushMe_CheckedChanged

		private void chkRelLoveMe_CheckedChanged(object sender, EventArgs e)
		{
			if (false == flagChangeList)
			{
				RelMeBits[bit1] = chkRelLoveMe.Checked;
				srelMainData.RelationType = (byte)RelMeBits.Data;
				srelMain.Data = srelMainData;
			}//if
		}//function chkRelLoveMe_CheckedChanged

		private void chkRelSteadyMe_CheckedChanged(object sender, EventArgs e)
		{
			if (false == flagChangeList)
			{
				RelMeBits[bit6] = chkRelSteadyMe.Checked;
				srelMainData.RelationType = (byte)RelMeBits.Data;
				srelMain.Data = srelMainData;
			}//if
		}//function chkRelSteadyMe_CheckedChanged

		private void chkRelEngagedMe_CheckedChanged(object sender, EventArgs e)
		{
			if (false == flagChangeList)
			{
				RelMeBits[bit2] = chkRelEngagedMe.Checked;
				srelMainData.RelationType = (byte)RelMeBits.Data;
				srelMain.Data = srelMainData;
			}//if
		}//function chkRelEngagedMe_CheckedChanged

		private void chkRelMarriedMe_CheckedChanged(object sender, EventArgs e)
		{
			if (false == flagChangeList)
			{
				RelMeBits[bit3] = chkRelMarriedMe.Checked;
				srelMainData.RelationType = (byte)RelMeBits.Data;
				srelMain.Data = srelMainData;
			}//if
		}//function chkRelMarriedMe_CheckedChanged

		private void chkRelFamilyMe_CheckedChanged(object sender, EventArgs e)
		{
			if (false == flagChangeList)
			{
				FamMeBits[bit6] = chkRelFamilyMe.Checked;
				srelMainData.FamilyType = (byte)FamMeBits.Data;
				srelMain.Data = srelMainData;
			}//if
		}//function chkRelFamilyMe_CheckedChanged

		private void cboRelFamTypeMe_SelectedIndexChanged(object sender, EventArgs e)
		{
			if ((false == flagChangeList) && (cboRelFamTypeMe.SelectedIndex > -1))
			{
				srelMainData.FamilyRelType = cboRelFamTypeMe.SelectedIndex+1;
				srelMain.Data = srelMainData;
			}//if
		}//function cboRelFamTypeMe_SelectedIndexChanged

		private void nudRelDailyThem_ValueChanged(object sender, EventArgs e)
		{
			if (false == flagChangeList)
			{
				srelOtherData.DailyScore = (int)nudRelDailyThem.Value;
				srelOther.Data = srelOtherData;
			}//if
		}//function nudRelDailyThem_ValueChanged

		private void nudRelLifeThem_ValueChanged(object sender, EventArgs e)
		{
			if (false == flagChangeList)
			{
				srelOtherData.LifetimeScore = (int)nudRelLifeThem.Value;
				srelOther.Data = srelOtherData;
			}//if
		}//function nudRelLifThem_ValueChanged

		private void chkRelKnownThem_CheckedChanged(object sender, EventArgs e)
		{
			if (false == flagChangeList)
			{
				FamThemBits[bit7] = chkRelKnownThem.Checked;
				srelOtherData.FamilyType = (byte)FamThemBits.Data;
				srelOther.Data = srelOtherData;
			}//if
		}//function chkRelKnownThem_CheckedChanged

		private void chkRelEnemyThem_CheckedChanged(object sender, EventArgs e)
		{
			if (false == flagChangeList)
			{
				RelThemBits[bit7] = chkRelEnemyThem.Checked;
				srelOtherData.RelationType = (byte)RelThemBits.Data;
				srelOther.Data = srelOtherData;
			}//if
		}//function chkRelEnemyThem_CheckedChanged

		private void chkRelFriendThem_CheckedChanged(object sender, EventArgs e)
		{
			if (false == flagChangeList)
			{
				RelThemBits[bit4] = chkRelFriendThem.Checked;
				srelOtherData.RelationType = (byte)RelThemBits.Data;
				srelOther.Data = srelOtherData;
			}//if
		}//function chkRelFriendThem_CheckedChanged

		private void chkRelBestFriendThem_CheckedChanged(object sender, EventArgs e)
		{
			if (false == flagChangeList)
			{
				RelThemBits[bit5] = chkRelBestFriendThem.Checked;
				srelOtherData.RelationType = (byte)RelThemBits.Data;
				srelOther.Data = srelOtherData;
			}//if
		}//function chkRelBestFriendThem_CheckedChanged

		private void chkRelCrushThem_CheckedChanged(object sender, EventArgs e)
		{
			if (false == flagChangeList)
			{
				RelThemBits[bit0] = chkRelCrushThem.Checked;
				srelOtherData.RelationType = (byte)RelThemBits.Data;
				srelOther.Data = srelOtherData;
			}//if
		}//function chkRelCrushThem_CheckedChanged

		private void chkRelLoveThem_CheckedChanged(object sender, EventArgs e)
		{
			if (false == flagChangeList)
			{
				RelThemBits[bit1] = chkRelLoveThem.Checked;
				srelOtherData.RelationType = (byte)RelThemBits.Data;
				srelOther.Data = srelOtherData;
			}//if
		}//function chkRelLoveThem_CheckedChanged
	}
}
