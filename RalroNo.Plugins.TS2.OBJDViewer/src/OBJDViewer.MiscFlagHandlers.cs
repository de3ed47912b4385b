/*
 * Handles focus loss on a set of hexadecimal text boxes in the object-data viewer, one handler per
 * field of objd.Data. Each handler follows the same steps. It does nothing while flagInitialize is
 * set. Otherwise it strips a leading "0x", parses the rest as a 16-bit hex number, stores the
 * result in its field, marks objd dirty and puts the "0x" prefix back on the box. Most fields are
 * parsed as short, but the ignore-current-model, misc-flag and dream-flag boxes are parsed as
 * ushort. Input that fails to parse is dropped without any message, so the field and the dirty
 * flag stay unchanged.
 */
using System;
using System.Windows.Forms;

using RalroNo.DBPF;
using RalroNo.Types.TS2;

namespace RalroNo.Plugins.TS2
{
	public partial class OBJDViewer : RalroNoControl, IRalroNoPlugin, IRalroNoViewer
	{
		/// <summary>
		/// Commits the hauntable box to objd.Data.Hauntable when the box loses focus; every handler
		/// below repeats this sequence, differing only in box, target field and parsed type.
		/// </summary>
		void txtHauntable_LostFocus(object sender, EventArgs e)
		{
			// While flagInitialize is true the whole body is skipped, so no field is written and
			// IsDirty keeps whatever value it had.
			if (!flagInitialize) {
				string val = "";
				// The prefix check is case-sensitive: in "0X12" the "X" is not stripped, HexNumber
				// parsing then rejects it, and the input is ignored.
				if (this.txtHauntable.Text.StartsWith("0x")) {
					val = this.txtHauntable.Text.Substring(2, this.txtHauntable.Text.Length - 2);
				} else {
					val = this.txtHauntable.Text;
				}
				// HexNumber parsing does not accept a "0x" prefix, which is why it is stripped
				// above. For a short, all four hex digits are read as the bit pattern, so "FFFF"
				// gives -1 and "8000" gives -32768. An empty string, including a box holding only
				// "0x", is rejected, and so are five or more significant digits.
				short parsed;
				// On a failed parse the method returns before any write, so the box keeps showing
				// the rejected text while objd.Data keeps its earlier value.
				if (!short.TryParse(val, global::System.Globalization.NumberStyles.HexNumber, null, out parsed)) { return; }
				this.objd.Data.Hauntable = parsed;
				// IsDirty is set after every successful parse, even when the parsed value equals
				// the one already stored.
				this.objd.IsDirty = true;
				// Only the prefix is added and the digits are not reformatted, so "ff" becomes
				// "0xff" rather than a padded form; text that already had the prefix is left
				// exactly as typed.
				if (!this.txtHauntable.Text.StartsWith("0x")) { this.txtHauntable.Text = "0x" + this.txtHauntable.Text; }
			}
		}
		
		void txtGlobalObj_LostFocus(object sender, EventArgs e)
		{
			if (!flagInitialize) {
				string val = "";
				if (this.txtGlobalObj.Text.StartsWith("0x")) {
					val = this.txtGlobalObj.Text.Substring(2, this.txtGlobalObj.Text.Length - 2);
				} else {
					val = this.txtGlobalObj.Text;
				}
				short parsed;
				if (!short.TryParse(val, global::System.Globalization.NumberStyles.HexNumber, null, out parsed)) { return; }
				// The parsed short is stored as it is, so typing "8000" writes -32768 into
				// IsGlobalObj.
				this.objd.Data.IsGlobalObj = parsed;
				this.objd.IsDirty = true;
				if (!this.txtGlobalObj.Text.StartsWith("0x")) { this.txtGlobalObj.Text = "0x" + this.txtGlobalObj.Text; }
			}
		}
		
		void txtToolTip_LostFocus(object sender, EventArgs e)
		{
			if (!flagInitialize) {
				string val = "";
				if (this.txtToolTip.Text.StartsWith("0x")) {
					val = this.txtToolTip.Text.Substring(2, this.txtToolTip.Text.Length - 2);
				} else {
					val = this.txtToolTip.Text;
				}
				short parsed;
				if (!short.TryParse(val, global::System.Globalization.NumberStyles.HexNumber, null, out parsed)) { return; }
				this.objd.Data.ToolTipName = parsed;
				this.objd.IsDirty = true;
				if (!this.txtToolTip.Text.StartsWith("0x")) { this.txtToolTip.Text = "0x" + this.txtToolTip.Text; }
			}
		}
		
		void txtTemplateVer_LostFocus(object sender, EventArgs e)
		{
			if (!flagInitialize) {
				string val = "";
				if (this.txtTemplateVer.Text.StartsWith("0x")) {
					val = this.txtTemplateVer.Text.Substring(2, this.txtTemplateVer.Text.Length - 2);
				} else {
					val = this.txtTemplateVer.Text;
				}
				short parsed;
				if (!short.TryParse(val, global::System.Globalization.NumberStyles.HexNumber, null, out parsed)) { return; }
				this.objd.Data.TemplateVer = parsed;
				this.objd.IsDirty = true;
				if (!this.txtTemplateVer.Text.StartsWith("0x")) { this.txtTemplateVer.Text = "0x" + this.txtTemplateVer.Text; }
			}
		}
		
		void txtNoNewTemplate_LostFocus(object sender, EventArgs e)
		{
			if (!flagInitialize) {
				string val = "";
				if (this.txtNoNewTemplate.Text.StartsWith("0x")) {
					val = this.txtNoNewTemplate.Text.Substring(2, this.txtNoNewTemplate.Text.Length - 2);
				} else {
					val = this.txtNoNewTemplate.Text;
				}
				short parsed;
				if (!short.TryParse(val, global::System.Globalization.NumberStyles.HexNumber, null, out parsed)) { return; }
				this.objd.Data.NoNameTemplate = parsed;
				this.objd.IsDirty = true;
				if (!this.txtNoNewTemplate.Text.StartsWith("0x")) { this.txtNoNewTemplate.Text = "0x" + this.txtNoNewTemplate.Text; }
			}
		}
		
		void txtIgnoreCurrModel_LostFocus(object sender, EventArgs e)
		{
			if (!flagInitialize) {
				string val = "";
				if (this.txtIgnoreCurrModel.Text.StartsWith("0x")) {
					val = this.txtIgnoreCurrModel.Text.Substring(2, this.txtIgnoreCurrModel.Text.Length - 2);
				} else {
					val = this.txtIgnoreCurrModel.Text;
				}
				// Parsed as ushort, so all four hex digits are read as an unsigned value: "FFFF"
				// gives 65535 rather than -1, and "10000" is rejected as out of range.
				ushort parsed;
				if (!ushort.TryParse(val, global::System.Globalization.NumberStyles.HexNumber, null, out parsed)) { return; }
				this.objd.Data.IgnoreCurrModID = parsed;
				this.objd.IsDirty = true;
				if (!this.txtIgnoreCurrModel.Text.StartsWith("0x")) { this.txtIgnoreCurrModel.Text = "0x" + this.txtIgnoreCurrModel.Text; }
			}
		}
		
		void txtLevelOffset_LostFocus(object sender, EventArgs e)
		{
			if (!flagInitialize) {
				string val = "";
				if (this.txtLevelOffset.Text.StartsWith("0x")) {
					val = this.txtLevelOffset.Text.Substring(2, this.txtLevelOffset.Text.Length - 2);
				} else {
					val = this.txtLevelOffset.Text;
				}
				short parsed;
				if (!short.TryParse(val, global::System.Globalization.NumberStyles.HexNumber, null, out parsed)) { return; }
				// HexNumber allows no sign, so a LevelOffset of minus one must be typed as its bit
				// pattern "FFFF"; "-1" fails to parse and is ignored.
				this.objd.Data.LevelOffset = parsed;
				this.objd.IsDirty = true;
				if (!this.txtLevelOffset.Text.StartsWith("0x")) { this.txtLevelOffset.Text = "0x" + this.txtLevelOffset.Text; }
			}
		}
		
		void txtShadowType_LostFocus(object sender, EventArgs e)
		{
			if (!flagInitialize) {
				string val = "";
				if (this.txtShadowType.Text.StartsWith("0x")) {
					val = this.txtShadowType.Text.Substring(2, this.txtShadowType.Text.Length - 2);
				} else {
					val = this.txtShadowType.Text;
				}
				short parsed;
				if (!short.TryParse(val, global::System.Globalization.NumberStyles.HexNumber, null, out parsed)) { return; }
				this.objd.Data.ShadowType = parsed;
				this.objd.IsDirty = true;
				if (!this.txtShadowType.Text.StartsWith("0x")) { this.txtShadowType.Text = "0x" + this.txtShadowType.Text; }
			}
		}
		
		void txtNumObjArrays_LostFocus(object sender, EventArgs e)
		{
			if (!flagInitialize) {
				string val = "";
				if (this.txtNumObjArrays.Text.StartsWith("0x")) {
					val = this.txtNumObjArrays.Text.Substring(2, this.txtNumObjArrays.Text.Length - 2);
				} else {
					val = this.txtNumObjArrays.Text;
				}
				short parsed;
				if (!short.TryParse(val, global::System.Globalization.NumberStyles.HexNumber, null, out parsed)) { return; }
				// No range check is made beyond the short limits, so any value from "0" to "FFFF"
				// reaches NumObjArrays, including those that read as negative.
				this.objd.Data.NumObjArrays = parsed;
				this.objd.IsDirty = true;
				if (!this.txtNumObjArrays.Text.StartsWith("0x")) { this.txtNumObjArrays.Text = "0x" + this.txtNumObjArrays.Text; }
			}
		}
		
		void txtInhibitSuitCopy_LostFocus(object sender, EventArgs e)
		{
			if (!flagInitialize) {
				string val = "";
				if (this.txtInhibitSuitCopy.Text.StartsWith("0x")) {
					val = this.txtInhibitSuitCopy.Text.Substring(2, this.txtInhibitSuitCopy.Text.Length - 2);
				} else {
					val = this.txtInhibitSuitCopy.Text;
				}
				short parsed;
				if (!short.TryParse(val, global::System.Globalization.NumberStyles.HexNumber, null, out parsed)) { return; }
				this.objd.Data.NoSuitCopy = parsed;
				this.objd.IsDirty = true;
				if (!this.txtInhibitSuitCopy.Text.StartsWith("0x")) { this.txtInhibitSuitCopy.Text = "0x" + this.txtInhibitSuitCopy.Text; }
			}
		}
		
		void txtFootprintMask_LostFocus(object sender, EventArgs e)
		{
			if (!flagInitialize) {
				string val = "";
				if (this.txtFootprintMask.Text.StartsWith("0x")) {
					val = this.txtFootprintMask.Text.Substring(2, this.txtFootprintMask.Text.Length - 2);
				} else {
					val = this.txtFootprintMask.Text;
				}
				short parsed;
				if (!short.TryParse(val, global::System.Globalization.NumberStyles.HexNumber, null, out parsed)) { return; }
				// A mask above 0x7FFF lands in FootprintMask as a negative short; for example,
				// "C000" (49152) gives -16384.
				this.objd.Data.FootprintMask = parsed;
				this.objd.IsDirty = true;
				if (!this.txtFootprintMask.Text.StartsWith("0x")) { this.txtFootprintMask.Text = "0x" + this.txtFootprintMask.Text; }
			}
		}
		
		void txtMiscFlags_LostFocus(object sender, EventArgs e)
		{
			if (!flagInitialize) {
				string val = "";
				if (this.txtMiscFlags.Text.StartsWith("0x")) {
					val = this.txtMiscFlags.Text.Substring(2, this.txtMiscFlags.Text.Length - 2);
				} else {
					val = this.txtMiscFlags.Text;
				}
				ushort parsed;
				// Misc flags take the ushort path, so all 16 bits map directly without a sign:
				// "8001" gives 32769.
				if (!ushort.TryParse(val, global::System.Globalization.NumberStyles.HexNumber, null, out parsed)) { return; }
				this.objd.Data.Flag_Misc = parsed;
				this.objd.IsDirty = true;
				if (!this.txtMiscFlags.Text.StartsWith("0x")) { this.txtMiscFlags.Text = "0x" + this.txtMiscFlags.Text; }
			}
		}
		
		void txtResetLotAction_LostFocus(object sender, EventArgs e)
		{
			if (!flagInitialize) {
				string val = "";
				if (this.txtResetLotAction.Text.StartsWith("0x")) {
					val = this.txtResetLotAction.Text.Substring(2, this.txtResetLotAction.Text.Length - 2);
				} else {
					val = this.txtResetLotAction.Text;
				}
				short parsed;
				if (!short.TryParse(val, global::System.Globalization.NumberStyles.HexNumber, null, out parsed)) { return; }
				// Each handler writes only its own field, so when the user tabs through several
				// boxes, each value is committed on its own as that box loses focus.
				this.objd.Data.ResetLotAction = parsed;
				this.objd.IsDirty = true;
				if (!this.txtResetLotAction.Text.StartsWith("0x")) { this.txtResetLotAction.Text = "0x" + this.txtResetLotAction.Text; }
			}
		}
		
		void txtDreamFlags_LostFocus(object sender, EventArgs e)
		{
			if (!flagInitialize) {
				string val = "";
				if (this.txtDreamFlags.Text.StartsWith("0x")) {
					val = this.txtDreamFlags.Text.Substring(2, this.txtDreamFlags.Text.Length - 2);
				} else {
					val = this.txtDreamFlags.Text;
				}
				ushort parsed;
				// HexNumber also accepts surrounding whitespace, so " 1F" parses to 31 and the box
				// then reads "0x 1F". On a later focus loss the prefix is stripped again and the
				// same value parses.
				if (!ushort.TryParse(val, global::System.Globalization.NumberStyles.HexNumber, null, out parsed)) { return; }
				this.objd.Data.Flag_Dream = parsed;
				this.objd.IsDirty = true;
				if (!this.txtDreamFlags.Text.StartsWith("0x")) { this.txtDreamFlags.Text = "0x" + this.txtDreamFlags.Text; }
			}
		}
		
	}
}
