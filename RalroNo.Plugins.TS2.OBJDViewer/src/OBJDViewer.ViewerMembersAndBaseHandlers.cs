/*
 * Shows one OBJD resource in a WinForms form and writes user edits back into it. The host first
 * hands over the package through CurrentDBPF, then a subfile through SelectedFile. That setter
 * loads the subfile, insists its object is an OBJD and calls PopulateViewer, which copies every
 * field of objd.Data into the controls. Edits travel the other way through LostFocus and
 * SelectedIndexChanged handlers that parse the control text, store it into objd.Data and set
 * IsDirty. The shared flagInitialize field keeps filling the form from feeding back into the data,
 * and the revert button rebuilds the object from its RawData and repopulates.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using RalroNo.DBPF.IO;
using RalroNo.Types.TS2;

namespace RalroNo.Plugins.TS2
{
	/// <summary>
	/// Summary description for OBJDViewer.
	/// </summary>
	public partial class OBJDViewer : RalroNoControl, IRalroNoPlugin, IRalroNoViewer
	{
		#region IRalroNoViewer Members
		public RalroNo.DBPF.IO.DatNamespace LocaleDBPF { set{} }
		/// <summary>
		/// Stored for the SelectedFile setter, which indexes this package, so the host must set it
		/// before choosing a file.
		/// </summary>
		public RalroNo.DBPF.IO.DatFile CurrentDBPF { set{ m_curDBPF = value; } }
		public string PluginDescription {
			get {return "Provides a simple viewer and editor for the TS2 OBJD filetype.";}
		}
		public RalroNo.DBPF.IO.DatNamespaceCollection AllNamespaces { set {m_allNSpaces = value;} }
		public RalroNo.DBPF.IO.DatNamespace CurrentNamespace { set { m_curNSpace = value; } }
		public System.Drawing.Icon PluginIcon { get {return null;} }
		public RalroNoPluginType PluginType { get {return RalroNoPluginType.Viewer;} }
		public string PluginName { get {return "OBJD Viewer";} }
		public string BasePath { 
			get {return m_basePath;} 
			set {m_basePath = value;} 
		}

		/// <summary>
		/// Builds a fresh set on every read, holding one mapping whose type ID range starts and
		/// ends at OBJD.TypeID, so exactly that one type is claimed; only the type range is filled
		/// in here.
		/// </summary>
		public RalroNo.DBPF.IO.TGIMappingSet TGIMap {
			get {	TGIMapping tmp = new TGIMapping();
					tmp.tidRange.start = OBJD.TypeID;
					tmp.tidRange.end = OBJD.TypeID;
					TGIMappingSet set = new TGIMappingSet();
					set.Add(tmp);
					return set;
			}
		}
		public RalroNo.DBPF.IO.DataMapping DataMap { get {return null;} }
		public String GameName { get{return "TS2";} }
		public RalroNo.DBPF.IO.DatSubFile SelectedFile {
			// Loads the subfile on demand, keeps it in m_file and then rejects any object whose
			// runtime type is not exactly OBJD, since the check compares types for equality.
			set {	
				DatSubFile file = value;
				// Indexing m_curDBPF by the file's IndexID needs CurrentDBPF to have been set
				// earlier.
				DatIndexEntry entry = m_curDBPF.Index[file.IndexID];
				if (!file.IsLoaded) {file.Load();}
				// m_file is assigned before the type check, so after a PluginException it refers
				// to the rejected file while objd still holds the previously shown OBJD.
				m_file = file;
				if (m_file.FileObject.GetType() != typeof(OBJD)) { throw new PluginException("Invalid file type."); }
				// Reached only after the type check, so the cast at the top of PopulateViewer
				// succeeds on this path.
				PopulateViewer();
			}
		}
		/// <summary>
		/// The control itself is the panel handed to the host.
		/// </summary>
		public System.Windows.Forms.UserControl ViewerInterface {
			get {return this;}
		}
		#endregion
		#region Properties and Methods
		/// <summary>
		/// Copies each field of the current OBJD into its control. Counts, ratings and prices are
		/// shown in decimal, and identifiers and flag words in hex with a 0x prefix, matching the
		/// formats the edit handlers parse back. It also rebinds objd, so it must run after
		/// m_file.FileObject changes.
		/// </summary>
		private void PopulateViewer()
		{
			// Raised first because setting SelectedIndex below raises SelectedIndexChanged at
			// once; without it, filling the form would write values back and set IsDirty.
			flagInitialize = true;
			this.objd = (OBJD)m_file.FileObject;
			txtFilename.Text = this.objd.Filename;
			// Only 0x8B maps to the first version entry; any other value shows as the second, and
			// cboVersion_SelectedIndexChanged maps the entries back to 0x8B and 0x8C.
			if (this.objd.Data.Version == 0x8B) cboVersion.SelectedIndex = 0;
				else cboVersion.SelectedIndex = 1;
			txtStackSize.Text = this.objd.Data.StackSize.ToString();
			// The type number is used directly as the list index, so the combo's items must stay
			// ordered by type number, and a number past the last item makes this assignment throw.
			cboType.SelectedIndex = (int)this.objd.Data.ObjType;
			// Type 0x0011 locks the type combo so it cannot be changed from this form; other types
			// leave it editable.
			if (this.objd.Data.ObjType == 0x0011) cboType.Enabled = false;
				else cboType.Enabled = true;
			txtObjVersion.Text = this.objd.Data.ObjectVer.ToString();
			txt3DObjType.Text = this.objd.Data.ObjType3D.ToString();
			txtNumAttr.Text = this.objd.Data.NumAttribs.ToString();
			txtNumTypeAttr.Text = this.objd.Data.NumTypeAttribs.ToString();
			// X8 pads to eight uppercase hex digits, e.g. a GUID of 0x1A shows as 0x0000001A.
			txtGUID.Text = "0x" + this.objd.Data.GUID.ToString("X8");
			txtGUIDDiag.Text = "0x" + this.objd.Data.GUIDDiagSelect.ToString("X8");
			txtGUIDGrid.Text = "0x" + this.objd.Data.GUIDGridAlign.ToString("X8");
			txtGUIDProxy.Text = "0x" + this.objd.Data.GUIDProxy.ToString("X8");
			txtGUIDJobObject.Text = "0x" + this.objd.Data.GUIDJobObj.ToString("X8");
			txtGUIDOriginal.Text = "0x" + this.objd.Data.GUIDOriginal.ToString("X8");
			txtGUIDObjModel.Text = "0x" + this.objd.Data.GUIDObjModel.ToString("X8");
			// X4 pads to four uppercase hex digits, e.g. 7 shows as 0x0007.
			txtTTAB.Text = "0x" + this.objd.Data.InteractID.ToString("X4");
			// InteractGrp is parsed back as a signed Int16, and X4 prints a negative value in
			// two's complement, e.g. -1 shows as 0xFFFF.
			txtTTABGroup.Text = "0x" + this.objd.Data.InteractGrp.ToString("X4");
			txtBodyStrings.Text = "0x" + this.objd.Data.BodyStrID.ToString("X4");
			txtSLOT.Text = "0x" + this.objd.Data.SlotID.ToString("X4");
			txtSLOTGroup.Text = "0x" + this.objd.Data.SlotGrp.ToString("X4");
			txtCatStrings.Text = "0x" + this.objd.Data.CatalogID.ToString("X4");
			txtPopup.Text = "0x" + this.objd.Data.CatPopupID.ToString("X4");
			txtThumbnail.Text = "0x" + this.objd.Data.D_ThumbID.ToString("X4");
			txtMotiveEffects.Text = "0x" + this.objd.Data.MotiveEffectsID.ToString("X4");
			txtCatUse.Text = "0x" + this.objd.Data.CatUseFlags.ToString("X4");
			txtRoomSort.Text = "0x" + this.objd.Data.Flag_RoomSort.ToString("X4");
			txtFuncSort.Text = "0x" + this.objd.Data.Flag_FuncSort.ToString("X4");
			txtBuildType.Text = "0x" + this.objd.Data.BuildModeType.ToString("X4");
			txtBuildSort.Text = "0x" + this.objd.Data.BuildModeSubSort.ToString("X4");
			txtFuncSubSort.Text = "0x" + this.objd.Data.Flag_FuncSubSort.ToString("X4");
			txtDowntownSort.Text = "0x" + this.objd.Data.Flag_DowntownSort.ToString("X4");
			txtKeepBuying.Text = "0x" + this.objd.Data.KeepBuying.ToString("X4");
			txtVacationSort.Text = "0x" + this.objd.Data.Flag_VacationSort.ToString("X4");
			txtCommunitySort.Text = "0x" + this.objd.Data.CommunitySortCats.ToString("X4");
			// The motive ratings are shown in decimal, unlike the hex flag fields around them.
			txtRateHunger.Text = this.objd.Data.RatingHunger.ToString();
			txtRateComfort.Text = this.objd.Data.RatingComfort.ToString();
			txtRateHygiene.Text = this.objd.Data.RatingHygiene.ToString();
			txtRateBladder.Text = this.objd.Data.RatingBladder.ToString();
			txtRateEnergy.Text = this.objd.Data.RatingEnergy.ToString();
			txtRateFun.Text = this.objd.Data.RatingFun.ToString();
			txtRateRoom.Text = this.objd.Data.RatingRoom.ToString();
			// Although it sits among the ratings, this value is shown in hex like the flag words.
			txtRateSkill.Text = "0x" + this.objd.Data.Flag_Skill.ToString("X4");
			txtAspirationFlags.Text = "0x" + this.objd.Data.Flag_Aspiration.ToString("X4");
			txtMemGoodBad.Text = "0x" + this.objd.Data.MemNiceBad.ToString("X4");
			txtNiceness.Text = "0x" + this.objd.Data.NicenessMult.ToString("X4");
			string[] catList;
			// The want-category list depends on the version read above: 0x8B gets the shorter
			// list, any other version the longer one.
			if (this.objd.Data.Version == 0x8B){
				// 53 names, for indices 0 to 52.
				catList = new string[]{"Dining Chair",
						   "High Chair",
						   "Living Chair",
						   "Recliner",
						   "Lounge Chair",
						   "Sofas / Loveseats",
						   "Single Bed",
						   "Double Bed",
						   "Crib",
						   "Counters / Islands",
						   "Tables",
						   "Desk",
						   "Changing Table",
						   "Bars",
						   "Plants",
						   "Sculptures",
						   "Paintings",
						   "Mirrors",
						   "Curtains",
						   "Toilets",
						   "Showers / Tubs",
						   "Sinks",
						   "Hot Tubs",
						   "Stoves",
						   "Grills",
						   "Fridges",
						   "Coffee Machines",
						   "Toaster Oven",
						   "Food Processor",
						   "Microwave",
						   "Espresso Machines",
						   "Trash Compactors",
						   "Dishwashers",
						   "Entertainment",
						   "TVs",
						   "Computers",
						   "Stereos",
						   "Phone",
						   "Burglar Alarm",
						   "Fire Alarm",
						   "Alarm Clocks",
						   "Easel",
						   "Piano",
						   "Bookcases",
						   "Games",
						   "Telescopes",
						   "Workout Bench",
						   "Dressers",
						   "Toys",
						   "Fireplace",
						   "Trees",
						   "Shrubs",
						   "Flowers",
				};
			} else {
				// The same 53 names in the same order followed by 8 more, 61 in all, so an index
				// valid in the shorter list names the same category here.
				catList = new string[]{ "Dining Chair", 
						   "High Chair", 
						   "Living Chair", 
						   "Recliner", 
						   "Lounge Chair", 
						   "Sofas / Loveseats", 
						   "Single Bed", 
						   "Double Bed", 
						   "Crib",
						   "Counters / Islands",
						   "Tables",
						   "Desk",
						   "Changing Table",
						   "Bars",
						   "Plants", 
						   "Sculptures", 
						   "Paintings",
						   "Mirrors",
						   "Curtains",
						   "Toilets",
						   "Showers / Tubs",
						   "Sinks",
						   "Hot Tubs",
						   "Stoves",
						   "Grills",
						   "Fridges", 
						   "Coffee Machines",
						   "Toaster Oven", 
						   "Food Processor", 
						   "Microwave",
						   "Espresso Machines",
						   "Trash Compactors",
						   "Dishwashers",
						   "Entertainment",
						   "TVs",
						   "Computers",
						   "Stereos",
						   "Phone",
						   "Burglar Alarm",
						   "Fire Alarm",
						   "Alarm Clocks",
						   "Easel",
						   "Piano",
						   "Bookcases",
						   "Games",
						   "Telescopes",
						   "Workout Bench",
						   "Dressers",
						   "Toys",
						   "Fireplace",
						   "Trees",
						   "Shrubs",
						   "Flowers",
						   "Bonfire",
						   "Juice Keg",
						   "Bubbleblower",
						   "Conterfeit Machine",
						   "Guitar",
						   "Drum Kit",
						   "Bass",
						   "Fountain"
						   };
			}
			// Items are replaced before the selection is set because SelectedIndex must fall
			// within the current list; BeginUpdate and EndUpdate hold off repainting while the
			// list is rebuilt.
			cboWantCat.BeginUpdate();
			cboWantCat.Items.Clear();
			cboWantCat.Items.AddRange(catList);
			cboWantCat.EndUpdate();
			// A stored 0 clears the selection; other values are offset by 10000, e.g. 10003
			// selects index 3, Recliner. The reachable range is 10000 to 10052 for version 0x8B
			// and 10000 to 10060 otherwise.
			if (this.objd.Data.WantCat == 0) cboWantCat.SelectedIndex = -1;
				else cboWantCat.SelectedIndex = (int) this.objd.Data.WantCat - 10000;
			txtLookAt.Text = "0x" + this.objd.Data.LookAtScore.ToString("X4");
			txtAspirationFlags.Text = "0x" + this.objd.Data.Flag_Aspiration.ToString("X4");
			// Prices and depreciation values are shown in decimal.
			txtPrice.Text = this.objd.Data.Price.ToString();
			txtSalePrice.Text = this.objd.Data.SalePrice.ToString();
			txtInitDeprecate.Text = this.objd.Data.Depreciate_Init.ToString();
			txtDailyDeprecate.Text = this.objd.Data.Depreciate_Daily.ToString();
			txtSelfDeprecate.Text = this.objd.Data.Depreciate_Self.ToString();
			txtDeprecateLimit.Text = this.objd.Data.Depreciate_Limit.ToString();
			txtMultiMaster.Text = "0x" + this.objd.Data.MultiID_Master.ToString("X4");
			txtMultiSub.Text = "0x" + this.objd.Data.MultiID_Sub.ToString("X4");
			txtFrontDir.Text = "0x" + this.objd.Data.FrontDir.ToString("X4");
			txtMultiLead.Text = "0x" + this.objd.Data.MultiLeadObj.ToString("X4");
			txtChairEntry.Text = "0x" + this.objd.Data.Flag_ChairEntry.ToString("X4");
			txtTileWidth.Text = "0x" + this.objd.Data.TileWidth.ToString("X4");
			txtWallAdj.Text = "0x" + this.objd.Data.DFlag_WallAdj.ToString("X4");
			txtPlacement.Text = "0x" + this.objd.Data.DFlag_Place.ToString("X4");
			txtWallPlacement.Text = "0x" + this.objd.Data.DFlag_WallPlace.ToString("X4");
			txtHeight.Text = "0x" + this.objd.Data.DFlag_Height.ToString("X4");
			txtDefault.Text = "0x" + this.objd.Data.Use_DFlags.ToString("X4");
			txtNoDup.Text = "0x" + this.objd.Data.NoDupOnPlace.ToString("X4");
			txtUnlock.Text = "0x" + this.objd.Data.Unlockable.ToString("X4");
			txtObjOwnership.Text = "0x" + this.objd.Data.Flag_Ownership.ToString("X4");
			txtIgnoreGS.Text = "0x" + this.objd.Data.CAS_GSIgnore.ToString("X4");
			txtNoMoveOut.Text = "0x" + this.objd.Data.NoMoveOutWith.ToString("X4");
			txtHauntable.Text = "0x" + this.objd.Data.Hauntable.ToString("X4");
			txtGlobalObj.Text = "0x" + this.objd.Data.IsGlobalObj.ToString("X4");
			txtToolTip.Text = "0x" + this.objd.Data.ToolTipName.ToString("X4");
			txtTemplateVer.Text = "0x" + this.objd.Data.TemplateVer.ToString("X4");
			txtNoNewTemplate.Text = "0x" + this.objd.Data.NoNameTemplate.ToString("X4");
			txtIgnoreCurrModel.Text = "0x" + this.objd.Data.IgnoreCurrModID.ToString("X4");
			txtLevelOffset.Text = "0x" + this.objd.Data.LevelOffset.ToString("X4");
			txtShadowType.Text = "0x" + this.objd.Data.ShadowType.ToString("X4");
			txtNumObjArrays.Text = "0x" + this.objd.Data.NumObjArrays.ToString("X4");
			txtInhibitSuitCopy.Text = "0x" + this.objd.Data.NoSuitCopy.ToString("X4");
			txtFootprintMask.Text = "0x" + this.objd.Data.FootprintMask.ToString("X4");
			txtMiscFlags.Text = "0x" + this.objd.Data.Flag_Misc.ToString("X4");
			txtResetLotAction.Text = "0x" + this.objd.Data.ResetLotAction.ToString("X4");
			txtDreamFlags.Text = "0x" + this.objd.Data.Flag_Dream.ToString("X4");
			// Cleared only after every control is filled, so handler writes resume only once the
			// form matches the object.
			flagInitialize = false;
		}
		#endregion
		#region Form Events

		private void txtFilename_LostFocus(object sender, System.EventArgs e)
		{
			// Any text, including empty, is stored as the filename without parsing; this handler
			// does not touch IsDirty.
			if (!flagInitialize) this.objd.Filename = this.txtFilename.Text;
		}

		private void cboVersion_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Returns early while populating because PopulateViewer sets this combo's index.
			if (flagInitialize) return;
			// -1 means nothing is selected and changes nothing. E.g. a file shown with version
			// 0x8C sits at index 1; picking index 0 stores 0x8B and marks the object dirty. The
			// want-category list is not rebuilt for the new version until PopulateViewer runs
			// again.
			if (cboVersion.SelectedIndex > -1) {
				if (cboVersion.SelectedIndex == 0){
					this.objd.Data.Version = 0x8B;
				} else {
					this.objd.Data.Version = 0x8C;
				}
				this.objd.IsDirty = true;
			}
		}

		private void btnRevert_Click(object sender, System.EventArgs e)
		{
			// Cancel is the default button, so pressing Enter keeps the edits.
			DialogResult msgval = MessageBox.Show(this, "File will revert to the last saved instance and all changes will be lost. Continue?",
					"Revert to last save", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);
			if (msgval == DialogResult.OK){
				// A new OBJD is parsed from the current object's RawData instead of resetting
				// fields in place, so edits made to objd.Data are dropped along with the old
				// object.
				OBJD tmp = new OBJD();
				tmp.Load(this.objd.RawData);
				// The new object is stored into m_file before PopulateViewer, which reads
				// m_file.FileObject; in the other order the edited object would be shown again.
				this.m_file.FileObject = tmp;
				PopulateViewer();
			}
		}

		private void txtStackSize_LostFocus(object sender, System.EventArgs e)
		{
			// The text is parsed as signed decimal. Input outside -32768..32767 or non-numeric
			// text is rejected instead of being clamped.
			Int16 parsed;
			if (!flagInitialize && Int16.TryParse(this.txtStackSize.Text, out parsed)) { this.objd.Data.StackSize = parsed; this.objd.IsDirty = true; }
		}

		private void cboType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Inverse of PopulateViewer's mapping: the selected index becomes the type number,
			// e.g. index 4 stores ObjType 4.
			if (!flagInitialize && cboType.SelectedIndex > -1) { this.objd.Data.ObjType = (ushort) cboType.SelectedIndex; this.objd.IsDirty = true; }
		}

		private void txtObjVersion_LostFocus(object sender, System.EventArgs e)
		{
			Int16 parsed;
			// Same signed-decimal rule as the stack size: text outside the Int16 range or
			// non-numeric text leaves the stored value and IsDirty unchanged.
			if (!flagInitialize && Int16.TryParse(this.txtObjVersion.Text, out parsed)) { this.objd.Data.ObjectVer = parsed; this.objd.IsDirty = true; }
		}

		private void txt3DObjType_LostFocus(object sender, System.EventArgs e)
		{
			Int16 parsed;
			// Parsed as decimal, matching how PopulateViewer shows this field.
			if (!flagInitialize && Int16.TryParse(this.txt3DObjType.Text, out parsed)) { this.objd.Data.ObjType3D = parsed; this.objd.IsDirty = true; }
		}

		private void txtNumAttr_LostFocus(object sender, System.EventArgs e)
		{
			Int16 parsed;
			// Negative counts such as -1 parse and are stored as given; only the Int16 range is
			// enforced.
			if (!flagInitialize && Int16.TryParse(this.txtNumAttr.Text, out parsed)) { this.objd.Data.NumAttribs = parsed; this.objd.IsDirty = true; }
		}

		private void txtNumTypeAttr_LostFocus(object sender, System.EventArgs e)
		{
			Int16 parsed;
			// Same decimal Int16 rule as the attribute count above.
			if (!flagInitialize && Int16.TryParse(this.txtNumTypeAttr.Text, out parsed)) { this.objd.Data.NumTypeAttribs = parsed; this.objd.IsDirty = true; }
		}

		/// <summary>
		/// Accepts the GUID with or without a lowercase "0x" prefix, e.g. "0x1A2B" and "1A2B" both
		/// store 0x1A2B. The prefix is stripped because hex parsing does not accept it. Empty text
		/// and more than eight hex digits are rejected.
		/// </summary>
		private void txtGUID_LostFocus(object sender, System.EventArgs e)
		{
			if (flagInitialize) return;		//ignore field changes when populating the form
			string numb = "";
			// The ordinal check strips only a lowercase 0x; with an uppercase 0X the X stays in
			// the digits and the hex parse fails.
			if (txtGUID.Text.StartsWith("0x", StringComparison.Ordinal)) {
				// For the text 0x alone this yields an empty string, which the parse rejects.
				numb = this.txtGUID.Text.Substring(2,txtGUID.Text.Length-2);
			} else {
				numb = this.txtGUID.Text;
			}
			uint parsed;
			// A failed parse returns before anything is stored, so the model and IsDirty stay as
			// they were and the box keeps the rejected text.
			if (!uint.TryParse(numb, System.Globalization.NumberStyles.HexNumber, null, out parsed)) return;
			this.objd.Data.GUID = parsed;
			this.objd.IsDirty = true;
			// Only a missing prefix is added, and the digits stay as typed, e.g. 1a becomes 0x1a;
			// they are padded to eight digits only when PopulateViewer next runs.
			if (!this.txtGUID.Text.StartsWith("0x", StringComparison.Ordinal)) this.txtGUID.Text = "0x" + this.txtGUID.Text;
		}

		private void txtGUIDDiag_LostFocus(object sender, System.EventArgs e)
		{
			if (flagInitialize) return;		//ignore field changes when populating the form
			string numb = "";
			if (txtGUIDDiag.Text.StartsWith("0x", StringComparison.Ordinal)) {
				numb = this.txtGUIDDiag.Text.Substring(2,this.txtGUIDDiag.Text.Length-2);
			} else {
				numb = this.txtGUIDDiag.Text;
			}
			uint parsed;
			// Same parse as txtGUID_LostFocus; e.g. 0x00ABCDEF and ABCDEF both store 0xABCDEF into
			// GUIDDiagSelect.
			if (!uint.TryParse(numb, System.Globalization.NumberStyles.HexNumber, null, out parsed)) return;
			this.objd.Data.GUIDDiagSelect = parsed;
			this.objd.IsDirty = true;
			if (!this.txtGUIDDiag.Text.StartsWith("0x", StringComparison.Ordinal)) this.txtGUIDDiag.Text = "0x" + this.txtGUIDDiag.Text;
		}

		private void txtGUIDGrid_LostFocus(object sender, System.EventArgs e)
		{
			if (flagInitialize) return;		//ignore field changes when populating the form
			string numb = "";
			if (txtGUIDGrid.Text.StartsWith("0x", StringComparison.Ordinal)) {
				numb = this.txtGUIDGrid.Text.Substring(2,this.txtGUIDGrid.Text.Length-2);
			} else {
				numb = this.txtGUIDGrid.Text;
			}
			uint parsed;
			// Values above 0xFFFFFFFF overflow uint and are rejected, e.g. 0x100000000, but
			// leading zeros are fine, so 000000001 stores 1.
			if (!uint.TryParse(numb, System.Globalization.NumberStyles.HexNumber, null, out parsed)) return;
			this.objd.Data.GUIDGridAlign = parsed;
			this.objd.IsDirty = true;
			// The prefix is written back only after a successful store, so rejected text never
			// gains a 0x.
			if (!this.txtGUIDGrid.Text.StartsWith("0x", StringComparison.Ordinal)) this.txtGUIDGrid.Text = "0x" + this.txtGUIDGrid.Text;
		}

		private void txtGUIDProxy_LostFocus(object sender, System.EventArgs e)
		{
			if (flagInitialize) return;		//ignore field changes when populating the form
			string numb = "";
			if (txtGUIDProxy.Text.StartsWith("0x", StringComparison.Ordinal)) {
				numb = this.txtGUIDProxy.Text.Substring(2,this.txtGUIDProxy.Text.Length-2);
			} else {
				numb = this.txtGUIDProxy.Text;
			}
			uint parsed;
			// Same rules as the other GUID boxes, writing GUIDProxy.
			if (!uint.TryParse(numb, System.Globalization.NumberStyles.HexNumber, null, out parsed)) return;
			this.objd.Data.GUIDProxy = parsed;
			this.objd.IsDirty = true;
			if (!this.txtGUIDProxy.Text.StartsWith("0x", StringComparison.Ordinal)) this.txtGUIDProxy.Text = "0x" + this.txtGUIDProxy.Text;
		}

		private void txtGUIDJobObject_LostFocus(object sender, System.EventArgs e)
		{
			if (flagInitialize) return;		//ignore field changes when populating the form
			string numb = "";
			if (txtGUIDJobObject.Text.StartsWith("0x", StringComparison.Ordinal)) {
				numb = this.txtGUIDJobObject.Text.Substring(2,this.txtGUIDJobObject.Text.Length-2);
			} else {
				numb = this.txtGUIDJobObject.Text;
			}
			uint parsed;
			// Same rules as the other GUID boxes, writing GUIDJobObj.
			if (!uint.TryParse(numb, System.Globalization.NumberStyles.HexNumber, null, out parsed)) return;
			this.objd.Data.GUIDJobObj = parsed;
			this.objd.IsDirty = true;
			if (!this.txtGUIDJobObject.Text.StartsWith("0x", StringComparison.Ordinal)) this.txtGUIDJobObject.Text = "0x" + this.txtGUIDJobObject.Text;
		}

		private void txtGUIDOriginal_LostFocus(object sender, System.EventArgs e)
		{
			if (flagInitialize) return;		//ignore field changes when populating the form
			string numb = "";
			if (txtGUIDOriginal.Text.StartsWith("0x", StringComparison.Ordinal)) {
				numb = this.txtGUIDOriginal.Text.Substring(2,this.txtGUIDOriginal.Text.Length-2);
			} else {
				numb = this.txtGUIDOriginal.Text;
			}
			uint parsed;
			// Same rules as the other GUID boxes, writing GUIDOriginal.
			if (!uint.TryParse(numb, System.Globalization.NumberStyles.HexNumber, null, out parsed)) return;
			this.objd.Data.GUIDOriginal = parsed;
			this.objd.IsDirty = true;
			if (!this.txtGUIDOriginal.Text.StartsWith("0x", StringComparison.Ordinal)) this.txtGUIDOriginal.Text = "0x" + this.txtGUIDOriginal.Text;
		}

		private void txtGUIDObjModel_LostFocus(object sender, System.EventArgs e)
		{
			if (flagInitialize) return;		//ignore field changes when populating the form
			string numb = "";
			if (txtGUIDObjModel.Text.StartsWith("0x", StringComparison.Ordinal)) {
				numb = this.txtGUIDObjModel.Text.Substring(2,this.txtGUIDObjModel.Text.Length-2);
			} else {
				numb = this.txtGUIDObjModel.Text;
			}
			uint parsed;
			// Same rules as the other GUID boxes, writing GUIDObjModel; e.g. FFFFFFFF stores the
			// largest uint.
			if (!uint.TryParse(numb, System.Globalization.NumberStyles.HexNumber, null, out parsed)) return;
			this.objd.Data.GUIDObjModel = parsed;
			this.objd.IsDirty = true;
			if (!this.txtGUIDObjModel.Text.StartsWith("0x", StringComparison.Ordinal)) this.txtGUIDObjModel.Text = "0x" + this.txtGUIDObjModel.Text;
		}

		/// <summary>
		/// Same prefix handling as the GUID fields, but the value is parsed into sixteen bits, so
		/// more than four hex digits is rejected.
		/// </summary>
		private void txtTTAB_LostFocus(object sender, System.EventArgs e)
		{
			if (flagInitialize) return;		//ignore field changes when populating the form
			string numb = "";
			if (txtTTAB.Text.StartsWith("0x", StringComparison.Ordinal)) {
				numb = this.txtTTAB.Text.Substring(2,this.txtTTAB.Text.Length-2);
			} else {
				numb = this.txtTTAB.Text;
			}
			ushort parsed;
			// E.g. 0x10000 exceeds 0xFFFF and is rejected, leaving InteractID unchanged.
			if (!ushort.TryParse(numb, System.Globalization.NumberStyles.HexNumber, null, out parsed)) return;
			this.objd.Data.InteractID = parsed;
			this.objd.IsDirty = true;
			if (!this.txtTTAB.Text.StartsWith("0x", StringComparison.Ordinal)) this.txtTTAB.Text = "0x" + this.txtTTAB.Text;
		}

		private void txtTTABGroup_LostFocus(object sender, System.EventArgs e)
		{
			if (flagInitialize) return;		//ignore field changes when populating the form
			string numb = "";
			if (txtTTABGroup.Text.StartsWith("0x", StringComparison.Ordinal)) {
				numb = this.txtTTABGroup.Text.Substring(2,this.txtTTABGroup.Text.Length-2);
			} else {
				numb = this.txtTTABGroup.Text;
			}
			Int16 parsed;
			// This field is parsed from hex into a signed Int16, so four-digit values from 8000 to
			// FFFF are read as two's complement, e.g. 0xFFFF stores -1, which PopulateViewer
			// prints back as 0xFFFF.
			if (!Int16.TryParse(numb, System.Globalization.NumberStyles.HexNumber, null, out parsed)) return;
			this.objd.Data.InteractGrp = parsed;
			this.objd.IsDirty = true;
			if (!this.txtTTABGroup.Text.StartsWith("0x", StringComparison.Ordinal)) this.txtTTABGroup.Text = "0x" + this.txtTTABGroup.Text;
		}

		private void txtBodyStrings_LostFocus(object sender, System.EventArgs e)
		{
			if (flagInitialize) return;		//ignore field changes when populating the form
			string numb = "";
			if (txtBodyStrings.Text.StartsWith("0x", StringComparison.Ordinal)) {
				numb = this.txtBodyStrings.Text.Substring(2,this.txtBodyStrings.Text.Length-2);
			} else {
				numb = this.txtBodyStrings.Text;
			}
			ushort parsed;
			// Unsigned sixteen-bit parse, as for the TTAB field.
			if (!ushort.TryParse(numb, System.Globalization.NumberStyles.HexNumber, null, out parsed)) return;
			this.objd.Data.BodyStrID = parsed;
			this.objd.IsDirty = true;
			if (!this.txtBodyStrings.Text.StartsWith("0x", StringComparison.Ordinal)) this.txtBodyStrings.Text = "0x" + this.txtBodyStrings.Text;
		}

		private void txtSLOT_LostFocus(object sender, System.EventArgs e)
		{
			if (flagInitialize) return;		//ignore field changes when populating the form
			string numb = "";
			if (txtSLOT.Text.StartsWith("0x", StringComparison.Ordinal)) {
				numb = this.txtSLOT.Text.Substring(2,this.txtSLOT.Text.Length-2);
			} else {
				numb = this.txtSLOT.Text;
			}
			ushort parsed;
			// Unsigned sixteen-bit parse; e.g. 0x0010 stores SlotID 16.
			if (!ushort.TryParse(numb, System.Globalization.NumberStyles.HexNumber, null, out parsed)) return;
			this.objd.Data.SlotID = parsed;
			this.objd.IsDirty = true;
			if (!this.txtSLOT.Text.StartsWith("0x", StringComparison.Ordinal)) this.txtSLOT.Text = "0x" + this.txtSLOT.Text;
		}

		private void txtSLOTGroup_LostFocus(object sender, System.EventArgs e)
		{
			if (flagInitialize) return;		//ignore field changes when populating the form
			string numb = "";
			if (txtSLOTGroup.Text.StartsWith("0x", StringComparison.Ordinal)) {
				numb = this.txtSLOTGroup.Text.Substring(2,this.txtSLOTGroup.Text.Length-2);
			} else {
				numb = this.txtSLOTGroup.Text;
			}
			ushort parsed;
			// Unsigned sixteen-bit parse, writing SlotGrp.
			if (!ushort.TryParse(numb, System.Globalization.NumberStyles.HexNumber, null, out parsed)) return;
			this.objd.Data.SlotGrp = parsed;
			this.objd.IsDirty = true;
			if (!this.txtSLOTGroup.Text.StartsWith("0x", StringComparison.Ordinal)) this.txtSLOTGroup.Text = "0x" + this.txtSLOTGroup.Text;
		}

		private void txtCatStrings_LostFocus(object sender, System.EventArgs e)
		{
			if (flagInitialize) return;		//ignore field changes when populating the form
			string numb = "";
			if (txtCatStrings.Text.StartsWith("0x", StringComparison.Ordinal)) {
				numb = this.txtCatStrings.Text.Substring(2,this.txtCatStrings.Text.Length-2);
			} else {
				numb = this.txtCatStrings.Text;
			}
			ushort parsed;
			// E.g. 0x00FF stores CatalogID 255, and the text stays 0x00FF because it already has
			// the prefix.
			if (!ushort.TryParse(numb, System.Globalization.NumberStyles.HexNumber, null, out parsed)) return;
			this.objd.Data.CatalogID = parsed;
			this.objd.IsDirty = true;
			if (!this.txtCatStrings.Text.StartsWith("0x", StringComparison.Ordinal)) this.txtCatStrings.Text = "0x" + this.txtCatStrings.Text;
		}

        #endregion
	}
}
