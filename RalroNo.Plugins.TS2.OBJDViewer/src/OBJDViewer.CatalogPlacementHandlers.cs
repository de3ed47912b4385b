/*
 * Copies edits from the object-definition editor's text boxes and its want-category combo box into
 * objd.Data, with one handler per control, run when the control loses focus or changes selection.
 * Each handler first checks flagInitialize, which the rest of the partial class uses while it
 * fills the controls from the record. A text handler then parses the box, returns with nothing
 * changed if the parse fails, and otherwise stores the value and sets objd.IsDirty. Hex fields
 * accept text with or without a lowercase "0x" prefix and get the prefix added after the store.
 * Decimal fields (ratings, prices, depreciation) are parsed as typed.
 */
#region Using Statements
using System;
using System.Windows.Forms;

using RalroNo;
using RalroNo.DBPF;
#endregion

namespace RalroNo.Plugins.TS2 {
	public partial class OBJDViewer : RalroNoControl, IRalroNoPlugin, IRalroNoViewer {
        #region Event Handlers
        //General
        private void txtPopup_LostFocus(object sender, EventArgs e) {
            // While flagInitialize is true the controls are being filled from the record, so
            // nothing is written back; without this guard, loading a record could copy text into
            // fields that are still half-populated.
            if (flagInitialize == false) {
                // Holds the text with any "0x" prefix removed, because NumberStyles.HexNumber
                // accepts only hex digits and surrounding whitespace, not a prefix.
                string tempy = "";
                // The prefix test is case-sensitive: "0X1A" is not stripped, and HexNumber then
                // rejects the X, so only a lowercase prefix is accepted. Substring(2, Length - 2)
                // keeps everything after the two prefix characters, so "0x1A" gives "1A".
                if (txtPopup.Text.StartsWith("0x"))
                    tempy = txtPopup.Text.Substring(2, txtPopup.Text.Length - 2);
                else
                    tempy = txtPopup.Text;
                // Parse runs before the prefix is added, so bad input (empty, "0x" alone, a
                // non-hex digit, or more than FFFF) is rejected before either the record or the box
                // changes.
                ushort parsed;
                // HexNumber allows whitespace at both ends, so " 1A " parses to 26. The box then
                // reads "0x 1A ", which strips back to " 1A " and parses again.
                if (!ushort.TryParse(tempy, System.Globalization.NumberStyles.HexNumber, null, out parsed)) return;
                // This line is reached only after a successful parse. On failure the record keeps
                // its old value and the box keeps whatever was typed, with no message shown.
                objd.Data.CatPopupID = parsed;
                // The dirty flag is set on every successful parse, even when the value has not
                // changed, so just tabbing out of a box showing "0x1A" marks the record dirty.
                objd.IsDirty = true;
                // The prefix is added only after a successful parse, so the box always shows the
                // same "0x" form that a later read strips again.
                if (!txtPopup.Text.StartsWith("0x"))
                    txtPopup.Text = "0x" + txtPopup.Text;
            }
        }
        /// <summary>
        /// Same hex pattern as the popup field, stored in D_ThumbID as a ushort (0x0 to 0xFFFF).
        /// </summary>
        private void txtThumbnail_LostFocus(object sender, EventArgs e) {
            if (flagInitialize == false) {
                string tempy = "";
                // Four hex digits are the limit for this field, so "0x00FF" and "FF" both store
                // 255.
                if (txtThumbnail.Text.StartsWith("0x"))
                    tempy = txtThumbnail.Text.Substring(2, txtThumbnail.Text.Length - 2);
                else
                    tempy = txtThumbnail.Text;
                // An empty box or "0x" alone leaves nothing to parse and is rejected.
                ushort parsed;
                // For example, "0x1F4" strips to "1F4" and stores 500, while "0x10000" strips to
                // "10000", goes past 0xFFFF and is rejected.
                if (!ushort.TryParse(tempy, System.Globalization.NumberStyles.HexNumber, null, out parsed)) return;
                objd.Data.D_ThumbID = parsed;
                objd.IsDirty = true;
                // The value and the dirty flag are set before the text is rewritten, so typing
                // "1F4" leaves D_ThumbID at 500 and the box showing "0x1F4".
                if (!txtThumbnail.Text.StartsWith("0x"))
                    txtThumbnail.Text = "0x" + txtThumbnail.Text;
            }
        }
        /// <summary>
        /// Same hex pattern, stored in MotiveEffectsID as a ushort.
        /// </summary>
        private void txtMotiveEffects_LostFocus(object sender, EventArgs e) {
            if (flagInitialize == false) {
                string tempy = "";
                if (txtMotiveEffects.Text.StartsWith("0x"))
                    tempy = txtMotiveEffects.Text.Substring(2, txtMotiveEffects.Text.Length - 2);
                else
                    tempy = txtMotiveEffects.Text;
                ushort parsed;
                // The digits are not zero-padded: input "7" stores 7 in MotiveEffectsID and the
                // box becomes "0x7", not "0x0007".
                if (!ushort.TryParse(tempy, System.Globalization.NumberStyles.HexNumber, null, out parsed)) return;
                objd.Data.MotiveEffectsID = parsed;
                objd.IsDirty = true;
                if (!txtMotiveEffects.Text.StartsWith("0x"))
                    txtMotiveEffects.Text = "0x" + txtMotiveEffects.Text;
            }
        }
        /// <summary>
        /// Same hex pattern, stored in CatUseFlags as a ushort.
        /// </summary>
        private void txtCatUse_LostFocus(object sender, EventArgs e) {
            if (flagInitialize == false) {
                string tempy = "";
                if (txtCatUse.Text.StartsWith("0x"))
                    tempy = txtCatUse.Text.Substring(2, txtCatUse.Text.Length - 2);
                else
                    tempy = txtCatUse.Text;
                ushort parsed;
                // The whole 16-bit pattern is accepted, so "FFFF" stores 65535 in CatUseFlags, and
                // a lone "0" stores 0 and then shows as "0x0".
                if (!ushort.TryParse(tempy, System.Globalization.NumberStyles.HexNumber, null, out parsed)) return;
                objd.Data.CatUseFlags = parsed;
                objd.IsDirty = true;
                if (!txtCatUse.Text.StartsWith("0x"))
                    txtCatUse.Text = "0x" + txtCatUse.Text;
            }
        }
        
        //Buy Mode
        private void txtRoomSort_LostFocus(object sender, EventArgs e) {
            // Hex pattern for the buy-mode sort fields below; each one stores a ushort.
            if (flagInitialize == false) {
                string tempy = "";
                if (txtRoomSort.Text.StartsWith("0x"))
                    tempy = txtRoomSort.Text.Substring(2, txtRoomSort.Text.Length - 2);
                else
                    tempy = txtRoomSort.Text;
                ushort parsed;
                // HexNumber allows no sign, so "-1" is rejected here; all bits set must be typed
                // as "FFFF", which stores 65535 in Flag_RoomSort.
                if (!ushort.TryParse(tempy, System.Globalization.NumberStyles.HexNumber, null, out parsed)) return;
                objd.Data.Flag_RoomSort = parsed;
                objd.IsDirty = true;
                if (!txtRoomSort.Text.StartsWith("0x"))
                    txtRoomSort.Text = "0x" + txtRoomSort.Text;
            }
        }
        private void txtFuncSort_LostFocus(object sender, EventArgs e) {
            if (flagInitialize == false) {
                string tempy = "";
                // Only one prefix is stripped, so "0x0x10" leaves "0x10", whose x makes the parse
                // below fail and keeps Flag_FuncSort unchanged.
                if (txtFuncSort.Text.StartsWith("0x"))
                    tempy = txtFuncSort.Text.Substring(2, txtFuncSort.Text.Length - 2);
                else
                    tempy = txtFuncSort.Text;
                ushort parsed;
                if (!ushort.TryParse(tempy, System.Globalization.NumberStyles.HexNumber, null, out parsed)) return;
                objd.Data.Flag_FuncSort = parsed;
                objd.IsDirty = true;
                if (!txtFuncSort.Text.StartsWith("0x"))
                    txtFuncSort.Text = "0x" + txtFuncSort.Text;
            }
        }
        private void txtBuildType_LostFocus(object sender, EventArgs e) {
            if (flagInitialize == false) {
                string tempy = "";
                if (txtBuildType.Text.StartsWith("0x"))
                    tempy = txtBuildType.Text.Substring(2, txtBuildType.Text.Length - 2);
                else
                    tempy = txtBuildType.Text;
                ushort parsed;
                // The text is read as hex, so input "20" stores 32 in BuildModeType, not 20.
                if (!ushort.TryParse(tempy, System.Globalization.NumberStyles.HexNumber, null, out parsed)) return;
                objd.Data.BuildModeType = parsed;
                objd.IsDirty = true;
                if (!txtBuildType.Text.StartsWith("0x"))
                    txtBuildType.Text = "0x" + txtBuildType.Text;
            }
        }
        private void txtBuildSort_LostFocus(object sender, EventArgs e) {
            if (flagInitialize == false) {
                string tempy = "";
                if (txtBuildSort.Text.StartsWith("0x"))
                    tempy = txtBuildSort.Text.Substring(2, txtBuildSort.Text.Length - 2);
                else
                    tempy = txtBuildSort.Text;
                ushort parsed;
                if (!ushort.TryParse(tempy, System.Globalization.NumberStyles.HexNumber, null, out parsed)) return;
                objd.Data.BuildModeSubSort = parsed;
                objd.IsDirty = true;
                // When the user already typed the prefix, as in "0x8", the value 8 is stored and
                // the text is left as typed.
                if (!txtBuildSort.Text.StartsWith("0x"))
                    txtBuildSort.Text = "0x" + txtBuildSort.Text;
            }
        }
        private void txtFuncSubSort_LostFocus(object sender, EventArgs e) {
            if (flagInitialize == false) {
                string tempy = "";
                if (txtFuncSubSort.Text.StartsWith("0x"))
                    tempy = txtFuncSubSort.Text.Substring(2, txtFuncSubSort.Text.Length - 2);
                else
                    tempy = txtFuncSubSort.Text;
                ushort parsed;
                // HexNumber reads a to f in either case, so lowercase "abc" stores 2748 in
                // Flag_FuncSubSort and the box becomes "0xabc".
                if (!ushort.TryParse(tempy, System.Globalization.NumberStyles.HexNumber, null, out parsed)) return;
                objd.Data.Flag_FuncSubSort = parsed;
                objd.IsDirty = true;
                if (!txtFuncSubSort.Text.StartsWith("0x"))
                    txtFuncSubSort.Text = "0x" + txtFuncSubSort.Text;
            }
        }
        private void txtDowntownSort_LostFocus(object sender, EventArgs e) {
            if (flagInitialize == false) {
                string tempy = "";
                if (txtDowntownSort.Text.StartsWith("0x"))
                    tempy = txtDowntownSort.Text.Substring(2, txtDowntownSort.Text.Length - 2);
                else
                    tempy = txtDowntownSort.Text;
                ushort parsed;
                // Whitespace is allowed only at the ends, so an inner space as in "1 2" fails the
                // parse and Flag_DowntownSort keeps its value.
                if (!ushort.TryParse(tempy, System.Globalization.NumberStyles.HexNumber, null, out parsed)) return;
                objd.Data.Flag_DowntownSort = parsed;
                objd.IsDirty = true;
                if (!txtDowntownSort.Text.StartsWith("0x"))
                    txtDowntownSort.Text = "0x" + txtDowntownSort.Text;
            }
        }
        /// <summary>
        /// Unlike its neighbours this field is a signed short, so hex input covers the full 16-bit
        /// pattern.
        /// </summary>
        private void txtKeepBuying_LostFocus(object sender, EventArgs e) {
            if (flagInitialize == false) {
                string tempy = "";
                if (txtKeepBuying.Text.StartsWith("0x"))
                    tempy = txtKeepBuying.Text.Substring(2, txtKeepBuying.Text.Length - 2);
                else
                    tempy = txtKeepBuying.Text;
                // short.Parse with HexNumber reads the digits as a raw 16-bit pattern, so "FFFF"
                // becomes -1 and "8000" becomes -32768; five or more significant digits overflow.
                short parsed;
                if (!short.TryParse(tempy, System.Globalization.NumberStyles.HexNumber, null, out parsed)) return;
                // KeepBuying is a short, so "7FFF" stores 32767 and "0x8001" stores -32767. The
                // box keeps the hex text, not the signed decimal value.
                objd.Data.KeepBuying = parsed;
                objd.IsDirty = true;
                if (!txtKeepBuying.Text.StartsWith("0x"))
                    txtKeepBuying.Text = "0x" + txtKeepBuying.Text;
            }
        }
        
        //Vacation
        private void txtVacationSort_LostFocus(object sender, EventArgs e) {
            // Same hex pattern, stored in Flag_VacationSort as a ushort.
            if (flagInitialize == false) {
                string tempy = "";
                if (txtVacationSort.Text.StartsWith("0x"))
                    tempy = txtVacationSort.Text.Substring(2, txtVacationSort.Text.Length - 2);
                else
                    tempy = txtVacationSort.Text;
                ushort parsed;
                // Same unsigned rule as the buy-mode fields: "0x0100" stores 256 in
                // Flag_VacationSort.
                if (!ushort.TryParse(tempy, System.Globalization.NumberStyles.HexNumber, null, out parsed)) return;
                objd.Data.Flag_VacationSort = parsed;
                objd.IsDirty = true;
                if (!txtVacationSort.Text.StartsWith("0x"))
                    txtVacationSort.Text = "0x" + txtVacationSort.Text;
            }
        }
        /// <summary>
        /// Same hex pattern, stored in CommunitySortCats as a ushort.
        /// </summary>
        private void txtCommunitySort_LostFocus(object sender, EventArgs e) {
            if (flagInitialize == false) {
                string tempy = "";
                if (txtCommunitySort.Text.StartsWith("0x"))
                    tempy = txtCommunitySort.Text.Substring(2, txtCommunitySort.Text.Length - 2);
                else
                    tempy = txtCommunitySort.Text;
                ushort parsed;
                // CommunitySortCats gets the parsed value with no masking, so "0x0003" stores 3
                // with both of the lowest two bits set.
                if (!ushort.TryParse(tempy, System.Globalization.NumberStyles.HexNumber, null, out parsed)) return;
                objd.Data.CommunitySortCats = parsed;
                objd.IsDirty = true;
                if (!txtCommunitySort.Text.StartsWith("0x"))
                    txtCommunitySort.Text = "0x" + txtCommunitySort.Text;
            }
        }

        //Satisfaction
        private void txtRateHunger_LostFocus(object sender, EventArgs e) {
            // Ratings are decimal, not hex, and are never given a "0x" prefix; short.Parse uses
            // the current culture and accepts -32768 to 32767 with an optional sign.
            if (flagInitialize == false) {
                short parsed;
                // This overload uses NumberStyles.Integer, so whitespace at the ends and a leading
                // sign are accepted, but "1,000", "1.5" and "0x10" are rejected.
                if (!short.TryParse(txtRateHunger.Text, out parsed)) return;
                // For example, "-50" stores -50 in RatingHunger, while "40000" goes past 32767 and
                // is rejected.
                objd.Data.RatingHunger = parsed;
                objd.IsDirty = true;
            }
        }
        /// <summary>
        /// Decimal rating; values outside the short range are rejected.
        /// </summary>
        private void txtRateComfort_LostFocus(object sender, EventArgs e) {
            if (flagInitialize == false) {
                short parsed;
                // Unlike the hex fields, no text is rewritten here, so " 25 " stays in the box
                // with its spaces while 25 is stored in RatingComfort.
                if (!short.TryParse(txtRateComfort.Text, out parsed)) return;
                objd.Data.RatingComfort = parsed;
                objd.IsDirty = true;
            }
        }
        private void txtRateHygiene_LostFocus(object sender, EventArgs e) {
            if (flagInitialize == false) {
                short parsed;
                // A decimal "10" stores 10 here, whereas the hex fields in this file would store
                // 16 for the same text.
                if (!short.TryParse(txtRateHygiene.Text, out parsed)) return;
                objd.Data.RatingHygiene = parsed;
                objd.IsDirty = true;
            }
        }
        private void txtRateBladder_LostFocus(object sender, EventArgs e) {
            if (flagInitialize == false) {
                short parsed;
                // An empty box fails the parse, so clearing the text does not reset RatingBladder
                // to zero.
                if (!short.TryParse(txtRateBladder.Text, out parsed)) return;
                objd.Data.RatingBladder = parsed;
                objd.IsDirty = true;
            }
        }
        private void txtRateEnergy_LostFocus(object sender, EventArgs e) {
            if (flagInitialize == false) {
                short parsed;
                // A leading plus sign is accepted, so "+5" stores 5 in RatingEnergy.
                if (!short.TryParse(txtRateEnergy.Text, out parsed)) return;
                objd.Data.RatingEnergy = parsed;
                objd.IsDirty = true;
            }
        }
        private void txtRateFun_LostFocus(object sender, EventArgs e) {
            if (flagInitialize == false) {
                short parsed;
                // -32768 is the lowest value accepted for RatingFun; "-32769" is rejected and the
                // old value stays.
                if (!short.TryParse(txtRateFun.Text, out parsed)) return;
                objd.Data.RatingFun = parsed;
                objd.IsDirty = true;
            }
        }
        private void txtRateRoom_LostFocus(object sender, EventArgs e) {
            if (flagInitialize == false) {
                short parsed;
                // RatingRoom and the dirty flag are set only on a successful parse, so rejected
                // text never marks the record changed.
                if (!short.TryParse(txtRateRoom.Text, out parsed)) return;
                objd.Data.RatingRoom = parsed;
                objd.IsDirty = true;
            }
        }
        /// <summary>
        /// Unlike the other ratings, the skill field is hex and gets the "0x" prefix.
        /// </summary>
        private void txtRateSkill_LostFocus(object sender, EventArgs e) {
            if (flagInitialize == false) {
                string tempy = "";
                // The prefix is stripped as in the hex fields, so both "0x64" and "64" store 100,
                // not the 64 that the neighbouring decimal ratings would give.
                if (txtRateSkill.Text.StartsWith("0x"))
                    tempy = txtRateSkill.Text.Substring(2, txtRateSkill.Text.Length - 2);
                else
                    tempy = txtRateSkill.Text;
                // Signed 16-bit hex, so "FFFF" is stored as -1.
                short parsed;
                if (!short.TryParse(tempy, System.Globalization.NumberStyles.HexNumber, null, out parsed)) return;
                objd.Data.Flag_Skill = parsed;
                objd.IsDirty = true;
                if (!txtRateSkill.Text.StartsWith("0x"))
                    txtRateSkill.Text = "0x" + txtRateSkill.Text;
            }
        }
        
        //Aspiration
        private void txtAspirationFlags_LostFocus(object sender, EventArgs e) {
            // Signed hex field; digits 8000 to FFFF are stored as negative values.
            if (flagInitialize == false) {
                string tempy = "";
                if (txtAspirationFlags.Text.StartsWith("0x"))
                    tempy = txtAspirationFlags.Text.Substring(2, txtAspirationFlags.Text.Length - 2);
                else
                    tempy = txtAspirationFlags.Text;
                short parsed;
                // For example, "0x7FFF" stores 32767, the largest positive value, and "10000" has
                // five significant digits and is rejected.
                if (!short.TryParse(tempy, System.Globalization.NumberStyles.HexNumber, null, out parsed)) return;
                objd.Data.Flag_Aspiration = parsed;
                objd.IsDirty = true;
                if (!txtAspirationFlags.Text.StartsWith("0x"))
                    txtAspirationFlags.Text = "0x" + txtAspirationFlags.Text;
            }
        }
        /// <summary>
        /// Signed hex field; for example "0x0010" is stored as 16.
        /// </summary>
        private void txtMemGoodBad_LostFocus(object sender, EventArgs e) {
            if (flagInitialize == false) {
                string tempy = "";
                if (txtMemGoodBad.Text.StartsWith("0x"))
                    tempy = txtMemGoodBad.Text.Substring(2, txtMemGoodBad.Text.Length - 2);
                else
                    tempy = txtMemGoodBad.Text;
                short parsed;
                // Input "FFFE" stores -2 in MemNiceBad. The box then shows "0xFFFE", so reading
                // the text again gives the same bits.
                if (!short.TryParse(tempy, System.Globalization.NumberStyles.HexNumber, null, out parsed)) return;
                objd.Data.MemNiceBad = parsed;
                objd.IsDirty = true;
                if (!txtMemGoodBad.Text.StartsWith("0x"))
                    txtMemGoodBad.Text = "0x" + txtMemGoodBad.Text;
            }
        }
        /// <summary>
        /// Signed hex field, parsed from hex digits rather than decimal, so "10" is stored as 16.
        /// </summary>
        private void txtNiceness_LostFocus(object sender, EventArgs e) {
            if (flagInitialize == false) {
                string tempy = "";
                if (txtNiceness.Text.StartsWith("0x"))
                    tempy = txtNiceness.Text.Substring(2, txtNiceness.Text.Length - 2);
                else
                    tempy = txtNiceness.Text;
                short parsed;
                // NicenessMult receives the parsed short as it is, with no scaling in this
                // handler, so "0x0002" stores 2.
                if (!short.TryParse(tempy, System.Globalization.NumberStyles.HexNumber, null, out parsed)) return;
                objd.Data.NicenessMult = parsed;
                objd.IsDirty = true;
                if (!txtNiceness.Text.StartsWith("0x"))
                    txtNiceness.Text = "0x" + txtNiceness.Text;
            }
        }
        /// <summary>
        /// A SelectedIndex of -1 means nothing is selected, and that case is skipped so the stored
        /// category is not overwritten.
        /// </summary>
        private void cboWantCat_SelectedIndexChanged(object sender, EventArgs e) {
            // The stored value is the list position offset by 10000, e.g. index 0 gives 10000 and
            // index 3 gives 10003, so the combo items must stay in that order.
            if (flagInitialize == false && cboWantCat.SelectedIndex > -1) {
                // For example, selecting index 2 stores 10002. Changing the selection away and
                // back still leaves the record dirty.
                objd.Data.WantCat = (ushort)(cboWantCat.SelectedIndex + 10000);
                objd.IsDirty = true;
            }
        }
        /// <summary>
        /// Signed hex field, stored in LookAtScore.
        /// </summary>
        private void txtLookAt_LostFocus(object sender, EventArgs e) {
            if (flagInitialize == false) {
                string tempy = "";
                if (txtLookAt.Text.StartsWith("0x"))
                    tempy = txtLookAt.Text.Substring(2, txtLookAt.Text.Length - 2);
                else
                    tempy = txtLookAt.Text;
                short parsed;
                // Input "0x0A" stores 10 in LookAtScore. A sign is not accepted, so -10 must be
                // typed as its 16-bit pattern "FFF6".
                if (!short.TryParse(tempy, System.Globalization.NumberStyles.HexNumber, null, out parsed)) return;
                objd.Data.LookAtScore = parsed;
                objd.IsDirty = true;
                if (!txtLookAt.Text.StartsWith("0x"))
                    txtLookAt.Text = "0x" + txtLookAt.Text;
            }
        }

        //Economy
        private void txtPrice_LostFocus(object sender, EventArgs e) {
            // Price is decimal and unsigned: 0 to 65535, so a leading minus sign is rejected.
            if (flagInitialize == false) {
                ushort parsed;
                // This uses the culture-aware Integer style: "1500" stores 1500, "70000" goes past
                // 65535 and is rejected, and "0x10" is rejected because no hex prefix is handled
                // here.
                if (!ushort.TryParse(txtPrice.Text, out parsed)) return;
                objd.Data.Price = parsed;
                objd.IsDirty = true;
            }
        }
        /// <summary>
        /// Sale price is a signed decimal short, unlike Price, so it can be negative but not above
        /// 32767.
        /// </summary>
        private void txtSalePrice_LostFocus(object sender, EventArgs e) {
            if (flagInitialize == false) {
                short parsed;
                // For example, "-100" stores -100 in SalePrice, while "40000" is rejected even
                // though Price would accept it.
                if (!short.TryParse(txtSalePrice.Text, out parsed)) return;
                objd.Data.SalePrice = parsed;
                objd.IsDirty = true;
            }
        }
        /// <summary>
        /// Decimal depreciation values are signed shorts with no "0x" prefix.
        /// </summary>
        private void txtInitDeprecate_LostFocus(object sender, EventArgs e) {
            if (flagInitialize == false) {
                short parsed;
                // The box text is parsed as it is with no prefix stripped, so "0x5" is rejected
                // and Depreciate_Init keeps its value.
                if (!short.TryParse(txtInitDeprecate.Text, out parsed)) return;
                objd.Data.Depreciate_Init = parsed;
                objd.IsDirty = true;
            }
        }
        /// <summary>
        /// Signed decimal short; an empty box is rejected.
        /// </summary>
        private void txtDailyDeprecate_LostFocus(object sender, EventArgs e) {
            if (flagInitialize == false) {
                short parsed;
                // Depreciate_Daily takes the parsed value directly; "12" stores 12 and marks the
                // record dirty.
                if (!short.TryParse(txtDailyDeprecate.Text, out parsed)) return;
                objd.Data.Depreciate_Daily = parsed;
                objd.IsDirty = true;
            }
        }
        /// <summary>
        /// Signed decimal short.
        /// </summary>
        private void txtSelfDeprecate_LostFocus(object sender, EventArgs e) {
            if (flagInitialize == false) {
                short parsed;
                // A decimal point fails the Integer style, so "2.5" is rejected and
                // Depreciate_Self keeps its old value.
                if (!short.TryParse(txtSelfDeprecate.Text, out parsed)) return;
                objd.Data.Depreciate_Self = parsed;
                objd.IsDirty = true;
            }
        }
        /// <summary>
        /// Signed decimal short.
        /// </summary>
        private void txtDeprecateLimit_LostFocus(object sender, EventArgs e) {
            if (flagInitialize == false) {
                short parsed;
                // "-1" is accepted and stored as -1; this handler does not compare the limit with
                // the other depreciation values.
                if (!short.TryParse(txtDeprecateLimit.Text, out parsed)) return;
                objd.Data.Depreciate_Limit = parsed;
                objd.IsDirty = true;
            }
        }
        
        //Multi-Tile
        private void txtMultiMaster_LostFocus(object sender, EventArgs e) {
            // Multi-tile IDs are unsigned hex, 0x0 to 0xFFFF.
            if (flagInitialize == false) {
                string tempy = "";
                if (txtMultiMaster.Text.StartsWith("0x"))
                    tempy = txtMultiMaster.Text.Substring(2, txtMultiMaster.Text.Length - 2);
                else
                    tempy = txtMultiMaster.Text;
                ushort parsed;
                // The strip-and-parse path is the same as for the catalog fields, so "0x0001"
                // stores 1 in MultiID_Master.
                if (!ushort.TryParse(tempy, System.Globalization.NumberStyles.HexNumber, null, out parsed)) return;
                objd.Data.MultiID_Master = parsed;
                objd.IsDirty = true;
                if (!txtMultiMaster.Text.StartsWith("0x"))
                    txtMultiMaster.Text = "0x" + txtMultiMaster.Text;
            }
        }
        /// <summary>
        /// Unsigned hex, stored in MultiID_Sub.
        /// </summary>
        private void txtMultiSub_LostFocus(object sender, EventArgs e) {
            if (flagInitialize == false) {
                string tempy = "";
                if (txtMultiSub.Text.StartsWith("0x"))
                    tempy = txtMultiSub.Text.Substring(2, txtMultiSub.Text.Length - 2);
                else
                    tempy = txtMultiSub.Text;
                ushort parsed;
                // MultiID_Sub is unsigned, so "0x8000" stores 32768 here, whereas the signed
                // FrontDir below would store -32768 for the same text.
                if (!ushort.TryParse(tempy, System.Globalization.NumberStyles.HexNumber, null, out parsed)) return;
                objd.Data.MultiID_Sub = parsed;
                objd.IsDirty = true;
                if (!txtMultiSub.Text.StartsWith("0x"))
                    txtMultiSub.Text = "0x" + txtMultiSub.Text;
            }
        }
        /// <summary>
        /// Signed hex; "FFFF" is stored as -1.
        /// </summary>
        private void txtFrontDir_LostFocus(object sender, EventArgs e) {
            if (flagInitialize == false) {
                string tempy = "";
                if (txtFrontDir.Text.StartsWith("0x"))
                    tempy = txtFrontDir.Text.Substring(2, txtFrontDir.Text.Length - 2);
                else
                    tempy = txtFrontDir.Text;
                short parsed;
                // The digits are read as a two's-complement pattern: "0x0004" stores 4 and "FFFC"
                // stores -4.
                if (!short.TryParse(tempy, System.Globalization.NumberStyles.HexNumber, null, out parsed)) return;
                objd.Data.FrontDir = parsed;
                objd.IsDirty = true;
                if (!txtFrontDir.Text.StartsWith("0x"))
                    txtFrontDir.Text = "0x" + txtFrontDir.Text;
            }
        }
        /// <summary>
        /// Signed hex field, stored in MultiLeadObj.
        /// </summary>
        private void txtMultiLead_LostFocus(object sender, EventArgs e) {
            if (flagInitialize == false) {
                string tempy = "";
                if (txtMultiLead.Text.StartsWith("0x"))
                    tempy = txtMultiLead.Text.Substring(2, txtMultiLead.Text.Length - 2);
                else
                    tempy = txtMultiLead.Text;
                short parsed;
                // Negative decimal text such as "-1" fails HexNumber, so MultiLeadObj is unchanged
                // and the box still shows "-1" with no prefix.
                if (!short.TryParse(tempy, System.Globalization.NumberStyles.HexNumber, null, out parsed)) return;
                objd.Data.MultiLeadObj = parsed;
                objd.IsDirty = true;
                if (!txtMultiLead.Text.StartsWith("0x"))
                    txtMultiLead.Text = "0x" + txtMultiLead.Text;
            }
        }


        //Placement
        private void txtChairEntry_LostFocus(object sender, EventArgs e) {
            // Unsigned hex field, stored in Flag_ChairEntry.
            if (flagInitialize == false) {
                string tempy = "";
                if (txtChairEntry.Text.StartsWith("0x"))
                    tempy = txtChairEntry.Text.Substring(2, txtChairEntry.Text.Length - 2);
                else
                    tempy = txtChairEntry.Text;
                ushort parsed;
                // Flag_ChairEntry receives the parsed bits unchanged; for example, "0x0F" stores
                // 15.
                if (!ushort.TryParse(tempy, System.Globalization.NumberStyles.HexNumber, null, out parsed)) return;
                objd.Data.Flag_ChairEntry = parsed;
                objd.IsDirty = true;
                if (!txtChairEntry.Text.StartsWith("0x"))
                    txtChairEntry.Text = "0x" + txtChairEntry.Text;
            }
        }
        /// <summary>
        /// The tile width is entered in hex, not decimal, so "10" means 16 tiles.
        /// </summary>
        private void txtTileWidth_LostFocus(object sender, EventArgs e) {
            if (flagInitialize == false) {
                string tempy = "";
                if (txtTileWidth.Text.StartsWith("0x"))
                    tempy = txtTileWidth.Text.Substring(2, txtTileWidth.Text.Length - 2);
                else
                    tempy = txtTileWidth.Text;
                short parsed;
                // TileWidth is signed, so "FFFF" is not rejected as too wide but stored as -1.
                if (!short.TryParse(tempy, System.Globalization.NumberStyles.HexNumber, null, out parsed)) return;
                objd.Data.TileWidth = parsed;
                objd.IsDirty = true;
                if (!txtTileWidth.Text.StartsWith("0x"))
                    txtTileWidth.Text = "0x" + txtTileWidth.Text;
            }
        }
        /// <summary>
        /// Unsigned hex placement flags; the placement flag fields that follow all parse as ushort.
        /// </summary>
        private void txtWallAdj_LostFocus(object sender, EventArgs e) {
            if (flagInitialize == false) {
                string tempy = "";
                if (txtWallAdj.Text.StartsWith("0x"))
                    tempy = txtWallAdj.Text.Substring(2, txtWallAdj.Text.Length - 2);
                else
                    tempy = txtWallAdj.Text;
                ushort parsed;
                // For example, "0x0101" stores 257 in DFlag_WallAdj.
                if (!ushort.TryParse(tempy, System.Globalization.NumberStyles.HexNumber, null, out parsed)) return;
                objd.Data.DFlag_WallAdj = parsed;
                objd.IsDirty = true;
                if (!txtWallAdj.Text.StartsWith("0x"))
                    txtWallAdj.Text = "0x" + txtWallAdj.Text;
            }
        }
        /// <summary>
        /// Unsigned hex field, stored in DFlag_Place.
        /// </summary>
        private void txtPlacement_LostFocus(object sender, EventArgs e) {
            if (flagInitialize == false) {
                string tempy = "";
                if (txtPlacement.Text.StartsWith("0x"))
                    tempy = txtPlacement.Text.Substring(2, txtPlacement.Text.Length - 2);
                else
                    tempy = txtPlacement.Text;
                ushort parsed;
                // A trailing space is allowed, so "0x20 " stores 32 in DFlag_Place and the text
                // keeps the space.
                if (!ushort.TryParse(tempy, System.Globalization.NumberStyles.HexNumber, null, out parsed)) return;
                objd.Data.DFlag_Place = parsed;
                objd.IsDirty = true;
                if (!txtPlacement.Text.StartsWith("0x"))
                    txtPlacement.Text = "0x" + txtPlacement.Text;
            }
        }
        /// <summary>
        /// Unsigned hex field, stored in DFlag_WallPlace.
        /// </summary>
        private void txtWallPlacement_LostFocus(object sender, EventArgs e) {
            if (flagInitialize == false) {
                string tempy = "";
                if (txtWallPlacement.Text.StartsWith("0x"))
                    tempy = txtWallPlacement.Text.Substring(2, txtWallPlacement.Text.Length - 2);
                else
                    tempy = txtWallPlacement.Text;
                ushort parsed;
                // Upper and lower case digits give the same value, so "0xFf" stores 255 in
                // DFlag_WallPlace.
                if (!ushort.TryParse(tempy, System.Globalization.NumberStyles.HexNumber, null, out parsed)) return;
                objd.Data.DFlag_WallPlace = parsed;
                objd.IsDirty = true;
                if (!txtWallPlacement.Text.StartsWith("0x"))
                    txtWallPlacement.Text = "0x" + txtWallPlacement.Text;
            }
        }
        /// <summary>
        /// Unsigned hex field, stored in DFlag_Height.
        /// </summary>
        private void txtHeight_LostFocus(object sender, EventArgs e) {
            if (flagInitialize == false) {
                string tempy = "";
                if (txtHeight.Text.StartsWith("0x"))
                    tempy = txtHeight.Text.Substring(2, txtHeight.Text.Length - 2);
                else
                    tempy = txtHeight.Text;
                ushort parsed;
                // Input "3" stores 3 in DFlag_Height and the box becomes "0x3".
                if (!ushort.TryParse(tempy, System.Globalization.NumberStyles.HexNumber, null, out parsed)) return;
                objd.Data.DFlag_Height = parsed;
                objd.IsDirty = true;
                if (!txtHeight.Text.StartsWith("0x"))
                    txtHeight.Text = "0x" + txtHeight.Text;
            }
        }

        //Advanced
        private void txtDefault_LostFocus(object sender, EventArgs e) {
            // Unsigned hex field, stored in Use_DFlags.
            if (flagInitialize == false) {
                string tempy = "";
                if (txtDefault.Text.StartsWith("0x"))
                    tempy = txtDefault.Text.Substring(2, txtDefault.Text.Length - 2);
                else
                    tempy = txtDefault.Text;
                ushort parsed;
                // Use_DFlags takes the full unsigned range, so "FFFF" stores 65535 here rather
                // than the -1 that the signed fields below would store.
                if (!ushort.TryParse(tempy, System.Globalization.NumberStyles.HexNumber, null, out parsed)) return;
                objd.Data.Use_DFlags = parsed;
                objd.IsDirty = true;
                if (!txtDefault.Text.StartsWith("0x"))
                    txtDefault.Text = "0x" + txtDefault.Text;
            }

        }
        /// <summary>
        /// Signed hex field; digits 8000 to FFFF become negative.
        /// </summary>
        private void txtNoDup_LostFocus(object sender, EventArgs e) {
            if (flagInitialize == false) {
                string tempy = "";
                if (txtNoDup.Text.StartsWith("0x"))
                    tempy = txtNoDup.Text.Substring(2, txtNoDup.Text.Length - 2);
                else
                    tempy = txtNoDup.Text;
                short parsed;
                // The overflow check is on the 16-bit pattern, so "0x10000" is rejected while
                // "0xFFFF" stores -1 in NoDupOnPlace.
                if (!short.TryParse(tempy, System.Globalization.NumberStyles.HexNumber, null, out parsed)) return;
                objd.Data.NoDupOnPlace = parsed;
                objd.IsDirty = true;
                if (!txtNoDup.Text.StartsWith("0x"))
                    txtNoDup.Text = "0x" + txtNoDup.Text;
            }
        }
        /// <summary>
        /// Signed hex field, stored in Unlockable.
        /// </summary>
        private void txtUnlock_LostFocus(object sender, EventArgs e) {
            if (flagInitialize == false) {
                string tempy = "";
                if (txtUnlock.Text.StartsWith("0x"))
                    tempy = txtUnlock.Text.Substring(2, txtUnlock.Text.Length - 2);
                else
                    tempy = txtUnlock.Text;
                short parsed;
                // For example, "0x2" stores 2 in Unlockable; the text already has its prefix, so
                // it is not rewritten.
                if (!short.TryParse(tempy, System.Globalization.NumberStyles.HexNumber, null, out parsed)) return;
                objd.Data.Unlockable = parsed;
                objd.IsDirty = true;
                if (!txtUnlock.Text.StartsWith("0x"))
                    txtUnlock.Text = "0x" + txtUnlock.Text;
            }
        }
        /// <summary>
        /// Unsigned hex field, stored in Flag_Ownership.
        /// </summary>
        private void txtObjOwnership_LostFocus(object sender, EventArgs e) {
            if (flagInitialize == false) {
                string tempy = "";
                if (txtObjOwnership.Text.StartsWith("0x"))
                    tempy = txtObjOwnership.Text.Substring(2, txtObjOwnership.Text.Length - 2);
                else
                    tempy = txtObjOwnership.Text;
                ushort parsed;
                // Flag_Ownership is unsigned, so "0x8000" stores 32768.
                if (!ushort.TryParse(tempy, System.Globalization.NumberStyles.HexNumber, null, out parsed)) return;
                objd.Data.Flag_Ownership = parsed;
                objd.IsDirty = true;
                if (!txtObjOwnership.Text.StartsWith("0x"))
                    txtObjOwnership.Text = "0x" + txtObjOwnership.Text;
            }
        }
        /// <summary>
        /// Signed hex field, stored in CAS_GSIgnore.
        /// </summary>
        private void txtIgnoreGS_LostFocus(object sender, EventArgs e) {
            if (flagInitialize == false) {
                string tempy = "";
                if (txtIgnoreGS.Text.StartsWith("0x"))
                    tempy = txtIgnoreGS.Text.Substring(2, txtIgnoreGS.Text.Length - 2);
                else
                    tempy = txtIgnoreGS.Text;
                short parsed;
                // Input "C" stores 12 in CAS_GSIgnore and the box becomes "0xC".
                if (!short.TryParse(tempy, System.Globalization.NumberStyles.HexNumber, null, out parsed)) return;
                objd.Data.CAS_GSIgnore = parsed;
                objd.IsDirty = true;
                if (!txtIgnoreGS.Text.StartsWith("0x"))
                    txtIgnoreGS.Text = "0x" + txtIgnoreGS.Text;
            }
        }
        /// <summary>
        /// Signed hex field, stored in NoMoveOutWith.
        /// </summary>
        private void txtNoMoveOut_LostFocus(object sender, EventArgs e) {
            if (flagInitialize == false) {
                string tempy = "";
                if (txtNoMoveOut.Text.StartsWith("0x"))
                    tempy = txtNoMoveOut.Text.Substring(2, txtNoMoveOut.Text.Length - 2);
                else
                    tempy = txtNoMoveOut.Text;
                short parsed;
                // NoMoveOutWith is signed, so "0x0010" stores 16 and "FFF0" stores -16.
                if (!short.TryParse(tempy, System.Globalization.NumberStyles.HexNumber, null, out parsed)) return;
                objd.Data.NoMoveOutWith = parsed;
                objd.IsDirty = true;
                if (!txtNoMoveOut.Text.StartsWith("0x"))
                    txtNoMoveOut.Text = "0x" + txtNoMoveOut.Text;
            }
        }
        #endregion
    }
}
