/*
 * Event handlers copy edits from the "them" relationship controls into srelOtherData and then
 * write it back to srelOther. Each checkbox sets one flag in the RelThemBits or FamThemBits bit
 * set and stores the set's value as a byte, while the combo box stores a number based on its
 * index. Every handler skips the update while flagChangeList is true.
 */
#region Imports
using System;
using System.Windows.Forms;

using RalroNo.Types.TS2;
using RalroNo.DBPF;
#endregion
namespace RalroNo.Plugins.TS2
{
    /// <summary>
    /// The UI of the PDATViewer
    /// </summary>
    public partial class PDATViewer : RalroNoControl, IRalroNoPlugin, IRalroNoViewer
    {
        #region EventHandlers
        private void chkRelSteadyThem_CheckedChanged(object sender, EventArgs e)
        {
            if (!flagChangeList)
            {
                RelThemBits[bit6] = chkRelSteadyThem.Checked;
                // The whole bit set is stored, so flags set earlier by the other checkboxes are
                // kept in the byte.
                srelOtherData.RelationType = (byte)RelThemBits.Data;
                // Data is reassigned after each change so srelOther gets the updated value.
                srelOther.Data = srelOtherData;
            }
        }

        private void chkRelEngagedThem_CheckedChanged(object sender, EventArgs e)
        {
            if (!flagChangeList)
            {
                RelThemBits[bit2] = chkRelEngagedThem.Checked;
                srelOtherData.RelationType = (byte)RelThemBits.Data;
                srelOther.Data = srelOtherData;
            }
        }

        private void chkRelMarriedThem_CheckedChanged(object sender, EventArgs e)
        {
            if (!flagChangeList)
            {
                RelThemBits[bit3] = chkRelMarriedThem.Checked;
                srelOtherData.RelationType = (byte)RelThemBits.Data;
                srelOther.Data = srelOtherData;
            }
        }

        private void chkRelFamilyThem_CheckedChanged(object sender, EventArgs e)
        {
            if (!flagChangeList)
            {
                FamThemBits[bit6] = chkRelFamilyThem.Checked;
                srelOtherData.FamilyType = (byte)FamThemBits.Data;
                srelOther.Data = srelOtherData;
            }
        }

        private void cboRelFamTypeThem_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when nothing is selected, and that case is skipped.
            if (!flagChangeList && cboRelFamTypeThem.SelectedIndex > -1)
            {
                // The stored value is one above the list position, so the first item (index 0) is
                // written as 1.
                srelOtherData.FamilyRelType = cboRelFamTypeThem.SelectedIndex + 1;
                srelOther.Data = srelOtherData;
            }
        }
        #endregion

        private void txtCNsObjID_TextChanged(object sender, EventArgs e)
        {
        }
    }
}
