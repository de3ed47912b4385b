/*
 * Builds the viewer's layout: a filename box, a version selector, a revert button and four tabs of
 * grouped fields, with every edit routed to a LostFocus or SelectedIndexChanged handler.
 */
using System;
using System.IO;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.ComponentModel;

using RalroNo.DBPF;
using RalroNo.Plugins;

namespace RalroNo.Plugins.TS2
{
    public partial class OBJDViewer : RalroNoControl, IRalroNoPlugin, IRalroNoViewer
    {
        /// <summary>
        /// Layout stays suspended while each control is created, placed and nested, and resumes
        /// only after every child has been added.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tpData1 = new System.Windows.Forms.TabPage();
            this.grpBase = new System.Windows.Forms.GroupBox();
            this.cboType = new System.Windows.Forms.ComboBox();
            this.txt3DObjType = new System.Windows.Forms.TextBox();
            this.Label99 = new System.Windows.Forms.Label();
            this.txtObjVersion = new System.Windows.Forms.TextBox();
            this.Label49 = new System.Windows.Forms.Label();
            this.Label9 = new System.Windows.Forms.Label();
            this.txtStackSize = new System.Windows.Forms.TextBox();
            this.Label2 = new System.Windows.Forms.Label();
            this.grpGUIDs = new System.Windows.Forms.GroupBox();
            this.txtGUIDObjModel = new System.Windows.Forms.TextBox();
            this.txtGUIDOriginal = new System.Windows.Forms.TextBox();
            this.txtGUIDJobObject = new System.Windows.Forms.TextBox();
            this.txtGUIDProxy = new System.Windows.Forms.TextBox();
            this.txtGUIDGrid = new System.Windows.Forms.TextBox();
            this.txtGUIDDiag = new System.Windows.Forms.TextBox();
            this.txtGUID = new System.Windows.Forms.TextBox();
            this.Label72 = new System.Windows.Forms.Label();
            this.Label70 = new System.Windows.Forms.Label();
            this.Label52 = new System.Windows.Forms.Label();
            this.Label29 = new System.Windows.Forms.Label();
            this.Label23 = new System.Windows.Forms.Label();
            this.Label21 = new System.Windows.Forms.Label();
            this.Label14 = new System.Windows.Forms.Label();
            this.grpAttributes = new System.Windows.Forms.GroupBox();
            this.txtNumTypeAttr = new System.Windows.Forms.TextBox();
            this.txtNumAttr = new System.Windows.Forms.TextBox();
            this.Label58 = new System.Windows.Forms.Label();
            this.Label90 = new System.Windows.Forms.Label();
            this.grpReferences = new System.Windows.Forms.GroupBox();
            this.txtMotiveEffects = new System.Windows.Forms.TextBox();
            this.Label51 = new System.Windows.Forms.Label();
            this.txtPopup = new System.Windows.Forms.TextBox();
            this.txtThumbnail = new System.Windows.Forms.TextBox();
            this.txtCatStrings = new System.Windows.Forms.TextBox();
            this.Label54 = new System.Windows.Forms.Label();
            this.Label50 = new System.Windows.Forms.Label();
            this.Label41 = new System.Windows.Forms.Label();
            this.txtSLOTGroup = new System.Windows.Forms.TextBox();
            this.txtSLOT = new System.Windows.Forms.TextBox();
            this.txtBodyStrings = new System.Windows.Forms.TextBox();
            this.txtTTABGroup = new System.Windows.Forms.TextBox();
            this.txtTTAB = new System.Windows.Forms.TextBox();
            this.Label31 = new System.Windows.Forms.Label();
            this.Label20 = new System.Windows.Forms.Label();
            this.Label19 = new System.Windows.Forms.Label();
            this.Label8 = new System.Windows.Forms.Label();
            this.Label7 = new System.Windows.Forms.Label();
            this.tpData2 = new System.Windows.Forms.TabPage();
            this.grpCatalogInfo = new System.Windows.Forms.GroupBox();
            this.txtCommunitySort = new System.Windows.Forms.TextBox();
            this.txtVacationSort = new System.Windows.Forms.TextBox();
            this.txtKeepBuying = new System.Windows.Forms.TextBox();
            this.txtDowntownSort = new System.Windows.Forms.TextBox();
            this.txtFuncSubSort = new System.Windows.Forms.TextBox();
            this.txtBuildSort = new System.Windows.Forms.TextBox();
            this.txtBuildType = new System.Windows.Forms.TextBox();
            this.txtFuncSort = new System.Windows.Forms.TextBox();
            this.txtRoomSort = new System.Windows.Forms.TextBox();
            this.txtCatUse = new System.Windows.Forms.TextBox();
            this.Label100 = new System.Windows.Forms.Label();
            this.Label97 = new System.Windows.Forms.Label();
            this.Label96 = new System.Windows.Forms.Label();
            this.Label95 = new System.Windows.Forms.Label();
            this.Label94 = new System.Windows.Forms.Label();
            this.Label74 = new System.Windows.Forms.Label();
            this.Label69 = new System.Windows.Forms.Label();
            this.Label40 = new System.Windows.Forms.Label();
            this.Label39 = new System.Windows.Forms.Label();
            this.Label17 = new System.Windows.Forms.Label();
            this.grpPrice = new System.Windows.Forms.GroupBox();
            this.txtDeprecateLimit = new System.Windows.Forms.TextBox();
            this.txtSelfDeprecate = new System.Windows.Forms.TextBox();
            this.txtDailyDeprecate = new System.Windows.Forms.TextBox();
            this.txtInitDeprecate = new System.Windows.Forms.TextBox();
            this.txtSalePrice = new System.Windows.Forms.TextBox();
            this.txtPrice = new System.Windows.Forms.TextBox();
            this.Label38 = new System.Windows.Forms.Label();
            this.Label37 = new System.Windows.Forms.Label();
            this.Label36 = new System.Windows.Forms.Label();
            this.Label35 = new System.Windows.Forms.Label();
            this.Label34 = new System.Windows.Forms.Label();
            this.Label18 = new System.Windows.Forms.Label();
            this.grpMotives = new System.Windows.Forms.GroupBox();
            this.cboWantCat = new System.Windows.Forms.ComboBox();
            this.txtLookAt = new System.Windows.Forms.TextBox();
            this.txtNiceness = new System.Windows.Forms.TextBox();
            this.txtMemGoodBad = new System.Windows.Forms.TextBox();
            this.txtAspirationFlags = new System.Windows.Forms.TextBox();
            this.txtRateSkill = new System.Windows.Forms.TextBox();
            this.txtRateRoom = new System.Windows.Forms.TextBox();
            this.txtRateFun = new System.Windows.Forms.TextBox();
            this.txtRateEnergy = new System.Windows.Forms.TextBox();
            this.txtRateBladder = new System.Windows.Forms.TextBox();
            this.txtRateHygiene = new System.Windows.Forms.TextBox();
            this.txtRateComfort = new System.Windows.Forms.TextBox();
            this.txtRateHunger = new System.Windows.Forms.TextBox();
            this.Label13 = new System.Windows.Forms.Label();
            this.Label47 = new System.Windows.Forms.Label();
            this.Label45 = new System.Windows.Forms.Label();
            this.Label33 = new System.Windows.Forms.Label();
            this.Label32 = new System.Windows.Forms.Label();
            this.Label89 = new System.Windows.Forms.Label();
            this.Label88 = new System.Windows.Forms.Label();
            this.Label87 = new System.Windows.Forms.Label();
            this.Label86 = new System.Windows.Forms.Label();
            this.Label85 = new System.Windows.Forms.Label();
            this.Label84 = new System.Windows.Forms.Label();
            this.Label83 = new System.Windows.Forms.Label();
            this.Label82 = new System.Windows.Forms.Label();
            this.tpData3 = new System.Windows.Forms.TabPage();
            this.grpPlacement = new System.Windows.Forms.GroupBox();
            this.txtNoDup = new System.Windows.Forms.TextBox();
            this.txtDefault = new System.Windows.Forms.TextBox();
            this.txtHeight = new System.Windows.Forms.TextBox();
            this.txtWallPlacement = new System.Windows.Forms.TextBox();
            this.txtPlacement = new System.Windows.Forms.TextBox();
            this.txtWallAdj = new System.Windows.Forms.TextBox();
            this.Label46 = new System.Windows.Forms.Label();
            this.Label12 = new System.Windows.Forms.Label();
            this.Label6 = new System.Windows.Forms.Label();
            this.Label5 = new System.Windows.Forms.Label();
            this.Label4 = new System.Windows.Forms.Label();
            this.Label3 = new System.Windows.Forms.Label();
            this.grpTileDirection = new System.Windows.Forms.GroupBox();
            this.txtTileWidth = new System.Windows.Forms.TextBox();
            this.txtChairEntry = new System.Windows.Forms.TextBox();
            this.txtMultiLead = new System.Windows.Forms.TextBox();
            this.txtFrontDir = new System.Windows.Forms.TextBox();
            this.txtMultiSub = new System.Windows.Forms.TextBox();
            this.txtMultiMaster = new System.Windows.Forms.TextBox();
            this.Label67 = new System.Windows.Forms.Label();
            this.Label66 = new System.Windows.Forms.Label();
            this.Label63 = new System.Windows.Forms.Label();
            this.Label61 = new System.Windows.Forms.Label();
            this.Label11 = new System.Windows.Forms.Label();
            this.Label10 = new System.Windows.Forms.Label();
            this.tpData4 = new System.Windows.Forms.TabPage();
            this.grpMiscFlags = new System.Windows.Forms.GroupBox();
            this.txtDreamFlags = new System.Windows.Forms.TextBox();
            this.txtResetLotAction = new System.Windows.Forms.TextBox();
            this.txtMiscFlags = new System.Windows.Forms.TextBox();
            this.txtFootprintMask = new System.Windows.Forms.TextBox();
            this.txtInhibitSuitCopy = new System.Windows.Forms.TextBox();
            this.txtNumObjArrays = new System.Windows.Forms.TextBox();
            this.txtShadowType = new System.Windows.Forms.TextBox();
            this.txtLevelOffset = new System.Windows.Forms.TextBox();
            this.txtIgnoreCurrModel = new System.Windows.Forms.TextBox();
            this.txtNoNewTemplate = new System.Windows.Forms.TextBox();
            this.txtTemplateVer = new System.Windows.Forms.TextBox();
            this.txtToolTip = new System.Windows.Forms.TextBox();
            this.txtGlobalObj = new System.Windows.Forms.TextBox();
            this.txtHauntable = new System.Windows.Forms.TextBox();
            this.txtNoMoveOut = new System.Windows.Forms.TextBox();
            this.txtIgnoreGS = new System.Windows.Forms.TextBox();
            this.txtObjOwnership = new System.Windows.Forms.TextBox();
            this.txtUnlock = new System.Windows.Forms.TextBox();
            this.Label101 = new System.Windows.Forms.Label();
            this.Label98 = new System.Windows.Forms.Label();
            this.Label91 = new System.Windows.Forms.Label();
            this.Label77 = new System.Windows.Forms.Label();
            this.Label68 = new System.Windows.Forms.Label();
            this.Label59 = new System.Windows.Forms.Label();
            this.Label57 = new System.Windows.Forms.Label();
            this.Label56 = new System.Windows.Forms.Label();
            this.Label55 = new System.Windows.Forms.Label();
            this.Label48 = new System.Windows.Forms.Label();
            this.Label44 = new System.Windows.Forms.Label();
            this.Label43 = new System.Windows.Forms.Label();
            this.Label42 = new System.Windows.Forms.Label();
            this.Label28 = new System.Windows.Forms.Label();
            this.Label27 = new System.Windows.Forms.Label();
            this.Label26 = new System.Windows.Forms.Label();
            this.Label25 = new System.Windows.Forms.Label();
            this.Label16 = new System.Windows.Forms.Label();
            this.Label0 = new System.Windows.Forms.Label();
            this.btnRevert = new System.Windows.Forms.Button();
            this.txtFilename = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cboVersion = new System.Windows.Forms.ComboBox();
            this.tabControl1.SuspendLayout();
            this.tpData1.SuspendLayout();
            this.grpBase.SuspendLayout();
            this.grpGUIDs.SuspendLayout();
            this.grpAttributes.SuspendLayout();
            this.grpReferences.SuspendLayout();
            this.tpData2.SuspendLayout();
            this.grpCatalogInfo.SuspendLayout();
            this.grpPrice.SuspendLayout();
            this.grpMotives.SuspendLayout();
            this.tpData3.SuspendLayout();
            this.grpPlacement.SuspendLayout();
            this.grpTileDirection.SuspendLayout();
            this.tpData4.SuspendLayout();
            this.grpMiscFlags.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.tpData1);
            this.tabControl1.Controls.Add(this.tpData2);
            this.tabControl1.Controls.Add(this.tpData3);
            this.tabControl1.Controls.Add(this.tpData4);
            this.tabControl1.Location = new System.Drawing.Point(0, 40);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(832, 296);
            this.tabControl1.TabIndex = 0;
            // 
            // tpData1
            // 
            this.tpData1.Controls.Add(this.grpBase);
            this.tpData1.Controls.Add(this.grpGUIDs);
            this.tpData1.Controls.Add(this.grpAttributes);
            this.tpData1.Controls.Add(this.grpReferences);
            this.tpData1.Location = new System.Drawing.Point(4, 22);
            this.tpData1.Name = "tpData1";
            this.tpData1.Size = new System.Drawing.Size(824, 270);
            this.tpData1.TabIndex = 1;
            this.tpData1.Text = "Data-Main";
            // 
            // grpBase
            // 
            this.grpBase.Controls.Add(this.cboType);
            this.grpBase.Controls.Add(this.txt3DObjType);
            this.grpBase.Controls.Add(this.Label99);
            this.grpBase.Controls.Add(this.txtObjVersion);
            this.grpBase.Controls.Add(this.Label49);
            this.grpBase.Controls.Add(this.Label9);
            this.grpBase.Controls.Add(this.txtStackSize);
            this.grpBase.Controls.Add(this.Label2);
            this.grpBase.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpBase.Location = new System.Drawing.Point(8, 8);
            this.grpBase.Name = "grpBase";
            this.grpBase.Size = new System.Drawing.Size(240, 120);
            this.grpBase.TabIndex = 4;
            this.grpBase.TabStop = false;
            this.grpBase.Text = "Base Values";
            // 
            // cboType
            // 
            this.cboType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboType.Items.AddRange(new object[] {
            "Unknown",
            "~unused",
            "Person",
            "~unused",
            "Normal",
            "Architectural Support",
            "~unused",
            "Sim Type",
            "Door",
            "Window",
            "Stairs",
            "Modular Stairs",
            "Modular Stairs Portal",
            "Vehicle",
            "Outfit",
            "Memories",
            "Template",
            "Created Dead"});
            this.cboType.Location = new System.Drawing.Point(104, 40);
            this.cboType.Name = "cboType";
            this.cboType.Size = new System.Drawing.Size(128, 21);
            this.cboType.TabIndex = 36;
            this.cboType.SelectedIndexChanged += new System.EventHandler(this.cboType_SelectedIndexChanged);
            // 
            // txt3DObjType
            // 
            this.txt3DObjType.Location = new System.Drawing.Point(104, 88);
            this.txt3DObjType.Name = "txt3DObjType";
            this.txt3DObjType.Size = new System.Drawing.Size(56, 20);
            this.txt3DObjType.TabIndex = 14;
            this.txt3DObjType.Text = "";
            this.txt3DObjType.LostFocus += new System.EventHandler(this.txt3DObjType_LostFocus);
            // 
            // Label99
            // 
            this.Label99.Location = new System.Drawing.Point(8, 88);
            this.Label99.Name = "Label99";
            this.Label99.Size = new System.Drawing.Size(96, 24);
            this.Label99.TabIndex = 13;
            this.Label99.Text = "3D Object Type:";
            this.Label99.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtObjVersion
            // 
            this.txtObjVersion.Location = new System.Drawing.Point(104, 64);
            this.txtObjVersion.Name = "txtObjVersion";
            this.txtObjVersion.Size = new System.Drawing.Size(56, 20);
            this.txtObjVersion.TabIndex = 12;
            this.txtObjVersion.Text = "";
            this.txtObjVersion.LostFocus += new System.EventHandler(this.txtObjVersion_LostFocus);
            // 
            // Label49
            // 
            this.Label49.Location = new System.Drawing.Point(8, 64);
            this.Label49.Name = "Label49";
            this.Label49.Size = new System.Drawing.Size(96, 24);
            this.Label49.TabIndex = 11;
            this.Label49.Text = "object version:";
            this.Label49.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Label9
            // 
            this.Label9.Location = new System.Drawing.Point(8, 40);
            this.Label9.Name = "Label9";
            this.Label9.Size = new System.Drawing.Size(96, 24);
            this.Label9.TabIndex = 9;
            this.Label9.Text = "Type:";
            this.Label9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtStackSize
            // 
            this.txtStackSize.Location = new System.Drawing.Point(104, 16);
            this.txtStackSize.Name = "txtStackSize";
            this.txtStackSize.Size = new System.Drawing.Size(56, 20);
            this.txtStackSize.TabIndex = 8;
            this.txtStackSize.Text = "";
            this.txtStackSize.LostFocus += new System.EventHandler(this.txtStackSize_LostFocus);
            // 
            // Label2
            // 
            this.Label2.Location = new System.Drawing.Point(8, 16);
            this.Label2.Name = "Label2";
            this.Label2.Size = new System.Drawing.Size(96, 24);
            this.Label2.TabIndex = 7;
            this.Label2.Text = "Initial Stack Size:";
            this.Label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // grpGUIDs
            // 
            this.grpGUIDs.Controls.Add(this.txtGUIDObjModel);
            this.grpGUIDs.Controls.Add(this.txtGUIDOriginal);
            this.grpGUIDs.Controls.Add(this.txtGUIDJobObject);
            this.grpGUIDs.Controls.Add(this.txtGUIDProxy);
            this.grpGUIDs.Controls.Add(this.txtGUIDGrid);
            this.grpGUIDs.Controls.Add(this.txtGUIDDiag);
            this.grpGUIDs.Controls.Add(this.txtGUID);
            this.grpGUIDs.Controls.Add(this.Label72);
            this.grpGUIDs.Controls.Add(this.Label70);
            this.grpGUIDs.Controls.Add(this.Label52);
            this.grpGUIDs.Controls.Add(this.Label29);
            this.grpGUIDs.Controls.Add(this.Label23);
            this.grpGUIDs.Controls.Add(this.Label21);
            this.grpGUIDs.Controls.Add(this.Label14);
            this.grpGUIDs.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpGUIDs.Location = new System.Drawing.Point(256, 8);
            this.grpGUIDs.Name = "grpGUIDs";
            this.grpGUIDs.Size = new System.Drawing.Size(272, 200);
            this.grpGUIDs.TabIndex = 20;
            this.grpGUIDs.TabStop = false;
            this.grpGUIDs.Text = "GUIDs";
            // 
            // txtGUIDObjModel
            // 
            this.txtGUIDObjModel.Location = new System.Drawing.Point(176, 160);
            this.txtGUIDObjModel.Name = "txtGUIDObjModel";
            this.txtGUIDObjModel.Size = new System.Drawing.Size(88, 20);
            this.txtGUIDObjModel.TabIndex = 34;
            this.txtGUIDObjModel.Text = "";
            this.txtGUIDObjModel.LostFocus += new System.EventHandler(this.txtGUIDObjModel_LostFocus);
            // 
            // txtGUIDOriginal
            // 
            this.txtGUIDOriginal.Location = new System.Drawing.Point(176, 136);
            this.txtGUIDOriginal.Name = "txtGUIDOriginal";
            this.txtGUIDOriginal.Size = new System.Drawing.Size(88, 20);
            this.txtGUIDOriginal.TabIndex = 32;
            this.txtGUIDOriginal.Text = "";
            this.txtGUIDOriginal.LostFocus += new System.EventHandler(this.txtGUIDOriginal_LostFocus);
            // 
            // txtGUIDJobObject
            // 
            this.txtGUIDJobObject.Location = new System.Drawing.Point(176, 112);
            this.txtGUIDJobObject.Name = "txtGUIDJobObject";
            this.txtGUIDJobObject.Size = new System.Drawing.Size(88, 20);
            this.txtGUIDJobObject.TabIndex = 30;
            this.txtGUIDJobObject.Text = "";
            this.txtGUIDJobObject.LostFocus += new System.EventHandler(this.txtGUIDJobObject_LostFocus);
            // 
            // txtGUIDProxy
            // 
            this.txtGUIDProxy.Location = new System.Drawing.Point(176, 88);
            this.txtGUIDProxy.Name = "txtGUIDProxy";
            this.txtGUIDProxy.Size = new System.Drawing.Size(88, 20);
            this.txtGUIDProxy.TabIndex = 28;
            this.txtGUIDProxy.Text = "";
            this.txtGUIDProxy.LostFocus += new System.EventHandler(this.txtGUIDProxy_LostFocus);
            // 
            // txtGUIDGrid
            // 
            this.txtGUIDGrid.Location = new System.Drawing.Point(176, 64);
            this.txtGUIDGrid.Name = "txtGUIDGrid";
            this.txtGUIDGrid.Size = new System.Drawing.Size(88, 20);
            this.txtGUIDGrid.TabIndex = 26;
            this.txtGUIDGrid.Text = "";
            this.txtGUIDGrid.LostFocus += new System.EventHandler(this.txtGUIDGrid_LostFocus);
            // 
            // txtGUIDDiag
            // 
            this.txtGUIDDiag.Location = new System.Drawing.Point(176, 40);
            this.txtGUIDDiag.Name = "txtGUIDDiag";
            this.txtGUIDDiag.Size = new System.Drawing.Size(88, 20);
            this.txtGUIDDiag.TabIndex = 24;
            this.txtGUIDDiag.Text = "";
            this.txtGUIDDiag.LostFocus += new System.EventHandler(this.txtGUIDDiag_LostFocus);
            // 
            // txtGUID
            // 
            this.txtGUID.Location = new System.Drawing.Point(176, 16);
            this.txtGUID.Name = "txtGUID";
            this.txtGUID.Size = new System.Drawing.Size(88, 20);
            this.txtGUID.TabIndex = 22;
            this.txtGUID.Text = "";
            this.txtGUID.LostFocus += new System.EventHandler(this.txtGUID_LostFocus);
            // 
            // Label72
            // 
            this.Label72.Location = new System.Drawing.Point(8, 160);
            this.Label72.Name = "Label72";
            this.Label72.Size = new System.Drawing.Size(168, 24);
            this.Label72.TabIndex = 33;
            this.Label72.Text = "object model GUID - Read Only:";
            this.Label72.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Label70
            // 
            this.Label70.Location = new System.Drawing.Point(8, 136);
            this.Label70.Name = "Label70";
            this.Label70.Size = new System.Drawing.Size(168, 24);
            this.Label70.TabIndex = 31;
            this.Label70.Text = "original GUID - Read Only:";
            this.Label70.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Label52
            // 
            this.Label52.Location = new System.Drawing.Point(8, 112);
            this.Label52.Name = "Label52";
            this.Label52.Size = new System.Drawing.Size(168, 24);
            this.Label52.TabIndex = 29;
            this.Label52.Text = "Job Object GUID:";
            this.Label52.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Label29
            // 
            this.Label29.Location = new System.Drawing.Point(8, 88);
            this.Label29.Name = "Label29";
            this.Label29.Size = new System.Drawing.Size(168, 24);
            this.Label29.TabIndex = 27;
            this.Label29.Text = "Proxy GUID:";
            this.Label29.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Label23
            // 
            this.Label23.Location = new System.Drawing.Point(8, 64);
            this.Label23.Name = "Label23";
            this.Label23.Size = new System.Drawing.Size(168, 24);
            this.Label23.TabIndex = 25;
            this.Label23.Text = "Grid-aligned selector GUID:";
            this.Label23.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Label21
            // 
            this.Label21.Location = new System.Drawing.Point(8, 40);
            this.Label21.Name = "Label21";
            this.Label21.Size = new System.Drawing.Size(168, 24);
            this.Label21.TabIndex = 23;
            this.Label21.Text = "Diagonal selector GUID:";
            this.Label21.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Label14
            // 
            this.Label14.Location = new System.Drawing.Point(8, 16);
            this.Label14.Name = "Label14";
            this.Label14.Size = new System.Drawing.Size(176, 24);
            this.Label14.TabIndex = 21;
            this.Label14.Text = "Globally Unique Identifier (GUID):";
            this.Label14.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // grpAttributes
            // 
            this.grpAttributes.Controls.Add(this.txtNumTypeAttr);
            this.grpAttributes.Controls.Add(this.txtNumAttr);
            this.grpAttributes.Controls.Add(this.Label58);
            this.grpAttributes.Controls.Add(this.Label90);
            this.grpAttributes.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpAttributes.Location = new System.Drawing.Point(8, 136);
            this.grpAttributes.Name = "grpAttributes";
            this.grpAttributes.Size = new System.Drawing.Size(240, 72);
            this.grpAttributes.TabIndex = 15;
            this.grpAttributes.TabStop = false;
            this.grpAttributes.Text = "Attributes";
            // 
            // txtNumTypeAttr
            // 
            this.txtNumTypeAttr.Location = new System.Drawing.Point(104, 40);
            this.txtNumTypeAttr.Name = "txtNumTypeAttr";
            this.txtNumTypeAttr.Size = new System.Drawing.Size(56, 20);
            this.txtNumTypeAttr.TabIndex = 19;
            this.txtNumTypeAttr.Text = "";
            this.txtNumTypeAttr.LostFocus += new System.EventHandler(this.txtNumTypeAttr_LostFocus);
            // 
            // txtNumAttr
            // 
            this.txtNumAttr.Location = new System.Drawing.Point(104, 16);
            this.txtNumAttr.Name = "txtNumAttr";
            this.txtNumAttr.Size = new System.Drawing.Size(56, 20);
            this.txtNumAttr.TabIndex = 17;
            this.txtNumAttr.Text = "";
            this.txtNumAttr.LostFocus += new System.EventHandler(this.txtNumAttr_LostFocus);
            // 
            // Label58
            // 
            this.Label58.Location = new System.Drawing.Point(8, 16);
            this.Label58.Name = "Label58";
            this.Label58.Size = new System.Drawing.Size(104, 24);
            this.Label58.TabIndex = 16;
            this.Label58.Text = "number attributes:";
            this.Label58.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Label90
            // 
            this.Label90.Location = new System.Drawing.Point(8, 40);
            this.Label90.Name = "Label90";
            this.Label90.Size = new System.Drawing.Size(104, 24);
            this.Label90.TabIndex = 18;
            this.Label90.Text = "num type attributes:";
            this.Label90.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // grpReferences
            // 
            this.grpReferences.Controls.Add(this.txtMotiveEffects);
            this.grpReferences.Controls.Add(this.Label51);
            this.grpReferences.Controls.Add(this.txtPopup);
            this.grpReferences.Controls.Add(this.txtThumbnail);
            this.grpReferences.Controls.Add(this.txtCatStrings);
            this.grpReferences.Controls.Add(this.Label54);
            this.grpReferences.Controls.Add(this.Label50);
            this.grpReferences.Controls.Add(this.Label41);
            this.grpReferences.Controls.Add(this.txtSLOTGroup);
            this.grpReferences.Controls.Add(this.txtSLOT);
            this.grpReferences.Controls.Add(this.txtBodyStrings);
            this.grpReferences.Controls.Add(this.txtTTABGroup);
            this.grpReferences.Controls.Add(this.txtTTAB);
            this.grpReferences.Controls.Add(this.Label31);
            this.grpReferences.Controls.Add(this.Label20);
            this.grpReferences.Controls.Add(this.Label19);
            this.grpReferences.Controls.Add(this.Label8);
            this.grpReferences.Controls.Add(this.Label7);
            this.grpReferences.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpReferences.Location = new System.Drawing.Point(536, 8);
            this.grpReferences.Name = "grpReferences";
            this.grpReferences.Size = new System.Drawing.Size(184, 240);
            this.grpReferences.TabIndex = 35;
            this.grpReferences.TabStop = false;
            this.grpReferences.Text = "File References";
            // 
            // txtMotiveEffects
            // 
            this.txtMotiveEffects.Location = new System.Drawing.Point(120, 208);
            this.txtMotiveEffects.Name = "txtMotiveEffects";
            this.txtMotiveEffects.Size = new System.Drawing.Size(56, 20);
            this.txtMotiveEffects.TabIndex = 53;
            this.txtMotiveEffects.Text = "";
            this.txtMotiveEffects.LostFocus += new System.EventHandler(this.txtMotiveEffects_LostFocus);
            // 
            // Label51
            // 
            this.Label51.Location = new System.Drawing.Point(8, 208);
            this.Label51.Name = "Label51";
            this.Label51.Size = new System.Drawing.Size(112, 24);
            this.Label51.TabIndex = 52;
            this.Label51.Text = "motive effects id:";
            this.Label51.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtPopup
            // 
            this.txtPopup.Location = new System.Drawing.Point(120, 160);
            this.txtPopup.Name = "txtPopup";
            this.txtPopup.Size = new System.Drawing.Size(56, 20);
            this.txtPopup.TabIndex = 49;
            this.txtPopup.Text = "";
            this.txtPopup.LostFocus += new System.EventHandler(this.txtPopup_LostFocus);
            // 
            // txtThumbnail
            // 
            this.txtThumbnail.Location = new System.Drawing.Point(120, 184);
            this.txtThumbnail.Name = "txtThumbnail";
            this.txtThumbnail.Size = new System.Drawing.Size(56, 20);
            this.txtThumbnail.TabIndex = 51;
            this.txtThumbnail.Text = "";
            this.txtThumbnail.LostFocus += new System.EventHandler(this.txtThumbnail_LostFocus);
            // 
            // txtCatStrings
            // 
            this.txtCatStrings.Location = new System.Drawing.Point(120, 136);
            this.txtCatStrings.Name = "txtCatStrings";
            this.txtCatStrings.Size = new System.Drawing.Size(56, 20);
            this.txtCatStrings.TabIndex = 47;
            this.txtCatStrings.Text = "";
            this.txtCatStrings.LostFocus += new System.EventHandler(this.txtCatStrings_LostFocus);
            // 
            // Label54
            // 
            this.Label54.Location = new System.Drawing.Point(8, 160);
            this.Label54.Name = "Label54";
            this.Label54.Size = new System.Drawing.Size(112, 24);
            this.Label54.TabIndex = 48;
            this.Label54.Text = "catalog popup id:";
            this.Label54.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Label50
            // 
            this.Label50.Location = new System.Drawing.Point(8, 184);
            this.Label50.Name = "Label50";
            this.Label50.Size = new System.Drawing.Size(120, 24);
            this.Label50.TabIndex = 50;
            this.Label50.Text = "Default Thumbnail ID:";
            this.Label50.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Label41
            // 
            this.Label41.Location = new System.Drawing.Point(8, 136);
            this.Label41.Name = "Label41";
            this.Label41.Size = new System.Drawing.Size(112, 24);
            this.Label41.TabIndex = 46;
            this.Label41.Text = "catalog strings id:";
            this.Label41.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtSLOTGroup
            // 
            this.txtSLOTGroup.Location = new System.Drawing.Point(120, 112);
            this.txtSLOTGroup.Name = "txtSLOTGroup";
            this.txtSLOTGroup.Size = new System.Drawing.Size(56, 20);
            this.txtSLOTGroup.TabIndex = 45;
            this.txtSLOTGroup.Text = "";
            this.txtSLOTGroup.LostFocus += new System.EventHandler(this.txtSLOTGroup_LostFocus);
            // 
            // txtSLOT
            // 
            this.txtSLOT.Location = new System.Drawing.Point(120, 88);
            this.txtSLOT.Name = "txtSLOT";
            this.txtSLOT.Size = new System.Drawing.Size(56, 20);
            this.txtSLOT.TabIndex = 43;
            this.txtSLOT.Text = "";
            this.txtSLOT.LostFocus += new System.EventHandler(this.txtSLOT_LostFocus);
            // 
            // txtBodyStrings
            // 
            this.txtBodyStrings.Location = new System.Drawing.Point(120, 64);
            this.txtBodyStrings.Name = "txtBodyStrings";
            this.txtBodyStrings.Size = new System.Drawing.Size(56, 20);
            this.txtBodyStrings.TabIndex = 41;
            this.txtBodyStrings.Text = "";
            this.txtBodyStrings.LostFocus += new System.EventHandler(this.txtBodyStrings_LostFocus);
            // 
            // txtTTABGroup
            // 
            this.txtTTABGroup.Location = new System.Drawing.Point(120, 40);
            this.txtTTABGroup.Name = "txtTTABGroup";
            this.txtTTABGroup.Size = new System.Drawing.Size(56, 20);
            this.txtTTABGroup.TabIndex = 39;
            this.txtTTABGroup.Text = "";
            this.txtTTABGroup.LostFocus += new System.EventHandler(this.txtTTABGroup_LostFocus);
            // 
            // txtTTAB
            // 
            this.txtTTAB.Location = new System.Drawing.Point(120, 16);
            this.txtTTAB.Name = "txtTTAB";
            this.txtTTAB.Size = new System.Drawing.Size(56, 20);
            this.txtTTAB.TabIndex = 37;
            this.txtTTAB.Text = "";
            this.txtTTAB.LostFocus += new System.EventHandler(this.txtTTAB_LostFocus);
            // 
            // Label31
            // 
            this.Label31.Location = new System.Drawing.Point(8, 112);
            this.Label31.Name = "Label31";
            this.Label31.Size = new System.Drawing.Size(112, 24);
            this.Label31.TabIndex = 44;
            this.Label31.Text = "Slot Group:";
            this.Label31.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Label20
            // 
            this.Label20.Location = new System.Drawing.Point(8, 88);
            this.Label20.Name = "Label20";
            this.Label20.Size = new System.Drawing.Size(112, 24);
            this.Label20.TabIndex = 42;
            this.Label20.Text = "Slot ID:";
            this.Label20.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Label19
            // 
            this.Label19.Location = new System.Drawing.Point(8, 64);
            this.Label19.Name = "Label19";
            this.Label19.Size = new System.Drawing.Size(112, 24);
            this.Label19.TabIndex = 40;
            this.Label19.Text = "Body strings ID:";
            this.Label19.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Label8
            // 
            this.Label8.Location = new System.Drawing.Point(8, 40);
            this.Label8.Name = "Label8";
            this.Label8.Size = new System.Drawing.Size(112, 24);
            this.Label8.TabIndex = 38;
            this.Label8.Text = "Interaction Group:";
            this.Label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Label7
            // 
            this.Label7.Location = new System.Drawing.Point(8, 16);
            this.Label7.Name = "Label7";
            this.Label7.Size = new System.Drawing.Size(112, 24);
            this.Label7.TabIndex = 36;
            this.Label7.Text = "Interaction Table ID:";
            this.Label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tpData2
            // 
            this.tpData2.Controls.Add(this.grpCatalogInfo);
            this.tpData2.Controls.Add(this.grpPrice);
            this.tpData2.Controls.Add(this.grpMotives);
            this.tpData2.Location = new System.Drawing.Point(4, 22);
            this.tpData2.Name = "tpData2";
            this.tpData2.Size = new System.Drawing.Size(824, 270);
            this.tpData2.TabIndex = 2;
            this.tpData2.Text = "Data-Catalog";
            // 
            // grpCatalogInfo
            // 
            this.grpCatalogInfo.Controls.Add(this.txtCommunitySort);
            this.grpCatalogInfo.Controls.Add(this.txtVacationSort);
            this.grpCatalogInfo.Controls.Add(this.txtKeepBuying);
            this.grpCatalogInfo.Controls.Add(this.txtDowntownSort);
            this.grpCatalogInfo.Controls.Add(this.txtFuncSubSort);
            this.grpCatalogInfo.Controls.Add(this.txtBuildSort);
            this.grpCatalogInfo.Controls.Add(this.txtBuildType);
            this.grpCatalogInfo.Controls.Add(this.txtFuncSort);
            this.grpCatalogInfo.Controls.Add(this.txtRoomSort);
            this.grpCatalogInfo.Controls.Add(this.txtCatUse);
            this.grpCatalogInfo.Controls.Add(this.Label100);
            this.grpCatalogInfo.Controls.Add(this.Label97);
            this.grpCatalogInfo.Controls.Add(this.Label96);
            this.grpCatalogInfo.Controls.Add(this.Label95);
            this.grpCatalogInfo.Controls.Add(this.Label94);
            this.grpCatalogInfo.Controls.Add(this.Label74);
            this.grpCatalogInfo.Controls.Add(this.Label69);
            this.grpCatalogInfo.Controls.Add(this.Label40);
            this.grpCatalogInfo.Controls.Add(this.Label39);
            this.grpCatalogInfo.Controls.Add(this.Label17);
            this.grpCatalogInfo.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpCatalogInfo.Location = new System.Drawing.Point(8, 8);
            this.grpCatalogInfo.Name = "grpCatalogInfo";
            this.grpCatalogInfo.Size = new System.Drawing.Size(344, 144);
            this.grpCatalogInfo.TabIndex = 54;
            this.grpCatalogInfo.TabStop = false;
            this.grpCatalogInfo.Text = "Catalog Info";
            // 
            // txtCommunitySort
            // 
            this.txtCommunitySort.Location = new System.Drawing.Point(280, 112);
            this.txtCommunitySort.Name = "txtCommunitySort";
            this.txtCommunitySort.Size = new System.Drawing.Size(56, 20);
            this.txtCommunitySort.TabIndex = 74;
            this.txtCommunitySort.Text = "";
            this.txtCommunitySort.LostFocus += new System.EventHandler(this.txtCommunitySort_LostFocus);
            // 
            // txtVacationSort
            // 
            this.txtVacationSort.Location = new System.Drawing.Point(280, 88);
            this.txtVacationSort.Name = "txtVacationSort";
            this.txtVacationSort.Size = new System.Drawing.Size(56, 20);
            this.txtVacationSort.TabIndex = 72;
            this.txtVacationSort.Text = "";
            this.txtVacationSort.LostFocus += new System.EventHandler(this.txtVacationSort_LostFocus);
            // 
            // txtKeepBuying
            // 
            this.txtKeepBuying.Location = new System.Drawing.Point(280, 64);
            this.txtKeepBuying.Name = "txtKeepBuying";
            this.txtKeepBuying.Size = new System.Drawing.Size(56, 20);
            this.txtKeepBuying.TabIndex = 70;
            this.txtKeepBuying.Text = "";
            this.txtKeepBuying.LostFocus += new System.EventHandler(this.txtKeepBuying_LostFocus);
            // 
            // txtDowntownSort
            // 
            this.txtDowntownSort.Location = new System.Drawing.Point(280, 40);
            this.txtDowntownSort.Name = "txtDowntownSort";
            this.txtDowntownSort.Size = new System.Drawing.Size(56, 20);
            this.txtDowntownSort.TabIndex = 68;
            this.txtDowntownSort.Text = "";
            this.txtDowntownSort.LostFocus += new System.EventHandler(this.txtDowntownSort_LostFocus);
            // 
            // txtFuncSubSort
            // 
            this.txtFuncSubSort.Location = new System.Drawing.Point(280, 16);
            this.txtFuncSubSort.Name = "txtFuncSubSort";
            this.txtFuncSubSort.Size = new System.Drawing.Size(56, 20);
            this.txtFuncSubSort.TabIndex = 66;
            this.txtFuncSubSort.Text = "";
            this.txtFuncSubSort.LostFocus += new System.EventHandler(this.txtFuncSubSort_LostFocus);
            // 
            // txtBuildSort
            // 
            this.txtBuildSort.Location = new System.Drawing.Point(112, 112);
            this.txtBuildSort.Name = "txtBuildSort";
            this.txtBuildSort.Size = new System.Drawing.Size(56, 20);
            this.txtBuildSort.TabIndex = 64;
            this.txtBuildSort.Text = "";
            this.txtBuildSort.LostFocus += new System.EventHandler(this.txtBuildSort_LostFocus);
            // 
            // txtBuildType
            // 
            this.txtBuildType.Location = new System.Drawing.Point(112, 88);
            this.txtBuildType.Name = "txtBuildType";
            this.txtBuildType.Size = new System.Drawing.Size(56, 20);
            this.txtBuildType.TabIndex = 62;
            this.txtBuildType.Text = "";
            this.txtBuildType.LostFocus += new System.EventHandler(this.txtBuildType_LostFocus);
            // 
            // txtFuncSort
            // 
            this.txtFuncSort.Location = new System.Drawing.Point(112, 64);
            this.txtFuncSort.Name = "txtFuncSort";
            this.txtFuncSort.Size = new System.Drawing.Size(56, 20);
            this.txtFuncSort.TabIndex = 60;
            this.txtFuncSort.Text = "";
            this.txtFuncSort.LostFocus += new System.EventHandler(this.txtFuncSort_LostFocus);
            // 
            // txtRoomSort
            // 
            this.txtRoomSort.Location = new System.Drawing.Point(112, 40);
            this.txtRoomSort.Name = "txtRoomSort";
            this.txtRoomSort.Size = new System.Drawing.Size(56, 20);
            this.txtRoomSort.TabIndex = 58;
            this.txtRoomSort.Text = "";
            this.txtRoomSort.LostFocus += new System.EventHandler(this.txtRoomSort_LostFocus);
            // 
            // txtCatUse
            // 
            this.txtCatUse.Location = new System.Drawing.Point(112, 16);
            this.txtCatUse.Name = "txtCatUse";
            this.txtCatUse.Size = new System.Drawing.Size(56, 20);
            this.txtCatUse.TabIndex = 56;
            this.txtCatUse.Text = "";
            this.txtCatUse.LostFocus += new System.EventHandler(this.txtCatUse_LostFocus);
            // 
            // Label100
            // 
            this.Label100.Location = new System.Drawing.Point(184, 112);
            this.Label100.Name = "Label100";
            this.Label100.Size = new System.Drawing.Size(104, 24);
            this.Label100.TabIndex = 73;
            this.Label100.Text = "Community Sort:";
            this.Label100.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Label97
            // 
            this.Label97.Location = new System.Drawing.Point(184, 88);
            this.Label97.Name = "Label97";
            this.Label97.Size = new System.Drawing.Size(104, 24);
            this.Label97.TabIndex = 71;
            this.Label97.Text = "Vacation Sort:";
            this.Label97.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Label96
            // 
            this.Label96.Location = new System.Drawing.Point(184, 64);
            this.Label96.Name = "Label96";
            this.Label96.Size = new System.Drawing.Size(104, 24);
            this.Label96.TabIndex = 69;
            this.Label96.Text = "Keep Buying:";
            this.Label96.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Label95
            // 
            this.Label95.Location = new System.Drawing.Point(184, 40);
            this.Label95.Name = "Label95";
            this.Label95.Size = new System.Drawing.Size(104, 24);
            this.Label95.TabIndex = 67;
            this.Label95.Text = "Downtown Sort:";
            this.Label95.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Label94
            // 
            this.Label94.Location = new System.Drawing.Point(184, 16);
            this.Label94.Name = "Label94";
            this.Label94.Size = new System.Drawing.Size(104, 24);
            this.Label94.TabIndex = 65;
            this.Label94.Text = "Function Sub-Sort:";
            this.Label94.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Label74
            // 
            this.Label74.Location = new System.Drawing.Point(8, 112);
            this.Label74.Name = "Label74";
            this.Label74.Size = new System.Drawing.Size(112, 24);
            this.Label74.TabIndex = 63;
            this.Label74.Text = "build Mode Subsort:";
            this.Label74.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Label69
            // 
            this.Label69.Location = new System.Drawing.Point(8, 88);
            this.Label69.Name = "Label69";
            this.Label69.Size = new System.Drawing.Size(112, 24);
            this.Label69.TabIndex = 61;
            this.Label69.Text = "build mode type:";
            this.Label69.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Label40
            // 
            this.Label40.Location = new System.Drawing.Point(8, 64);
            this.Label40.Name = "Label40";
            this.Label40.Size = new System.Drawing.Size(112, 24);
            this.Label40.TabIndex = 59;
            this.Label40.Text = "function sort flags:";
            this.Label40.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Label39
            // 
            this.Label39.Location = new System.Drawing.Point(8, 40);
            this.Label39.Name = "Label39";
            this.Label39.Size = new System.Drawing.Size(112, 24);
            this.Label39.TabIndex = 57;
            this.Label39.Text = "room sort flags:";
            this.Label39.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Label17
            // 
            this.Label17.Location = new System.Drawing.Point(8, 16);
            this.Label17.Name = "Label17";
            this.Label17.Size = new System.Drawing.Size(112, 24);
            this.Label17.TabIndex = 55;
            this.Label17.Text = "Catalog Use Flags:";
            this.Label17.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // grpPrice
            // 
            this.grpPrice.Controls.Add(this.txtDeprecateLimit);
            this.grpPrice.Controls.Add(this.txtSelfDeprecate);
            this.grpPrice.Controls.Add(this.txtDailyDeprecate);
            this.grpPrice.Controls.Add(this.txtInitDeprecate);
            this.grpPrice.Controls.Add(this.txtSalePrice);
            this.grpPrice.Controls.Add(this.txtPrice);
            this.grpPrice.Controls.Add(this.Label38);
            this.grpPrice.Controls.Add(this.Label37);
            this.grpPrice.Controls.Add(this.Label36);
            this.grpPrice.Controls.Add(this.Label35);
            this.grpPrice.Controls.Add(this.Label34);
            this.grpPrice.Controls.Add(this.Label18);
            this.grpPrice.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpPrice.Location = new System.Drawing.Point(8, 160);
            this.grpPrice.Name = "grpPrice";
            this.grpPrice.Size = new System.Drawing.Size(344, 96);
            this.grpPrice.TabIndex = 102;
            this.grpPrice.TabStop = false;
            this.grpPrice.Text = "Pricing";
            // 
            // txtDeprecateLimit
            // 
            this.txtDeprecateLimit.Location = new System.Drawing.Point(280, 64);
            this.txtDeprecateLimit.Name = "txtDeprecateLimit";
            this.txtDeprecateLimit.Size = new System.Drawing.Size(56, 20);
            this.txtDeprecateLimit.TabIndex = 114;
            this.txtDeprecateLimit.Text = "";
            this.txtDeprecateLimit.LostFocus += new System.EventHandler(this.txtDeprecateLimit_LostFocus);
            // 
            // txtSelfDeprecate
            // 
            this.txtSelfDeprecate.Location = new System.Drawing.Point(280, 40);
            this.txtSelfDeprecate.Name = "txtSelfDeprecate";
            this.txtSelfDeprecate.Size = new System.Drawing.Size(56, 20);
            this.txtSelfDeprecate.TabIndex = 112;
            this.txtSelfDeprecate.Text = "";
            this.txtSelfDeprecate.LostFocus += new System.EventHandler(this.txtSelfDeprecate_LostFocus);
            // 
            // txtDailyDeprecate
            // 
            this.txtDailyDeprecate.Location = new System.Drawing.Point(280, 16);
            this.txtDailyDeprecate.Name = "txtDailyDeprecate";
            this.txtDailyDeprecate.Size = new System.Drawing.Size(56, 20);
            this.txtDailyDeprecate.TabIndex = 110;
            this.txtDailyDeprecate.Text = "";
            this.txtDailyDeprecate.LostFocus += new System.EventHandler(this.txtDailyDeprecate_LostFocus);
            // 
            // txtInitDeprecate
            // 
            this.txtInitDeprecate.Location = new System.Drawing.Point(112, 64);
            this.txtInitDeprecate.Name = "txtInitDeprecate";
            this.txtInitDeprecate.Size = new System.Drawing.Size(56, 20);
            this.txtInitDeprecate.TabIndex = 108;
            this.txtInitDeprecate.Text = "";
            this.txtInitDeprecate.LostFocus += new System.EventHandler(this.txtInitDeprecate_LostFocus);
            // 
            // txtSalePrice
            // 
            this.txtSalePrice.Location = new System.Drawing.Point(112, 40);
            this.txtSalePrice.Name = "txtSalePrice";
            this.txtSalePrice.Size = new System.Drawing.Size(56, 20);
            this.txtSalePrice.TabIndex = 106;
            this.txtSalePrice.Text = "";
            this.txtSalePrice.LostFocus += new System.EventHandler(this.txtSalePrice_LostFocus);
            // 
            // txtPrice
            // 
            this.txtPrice.Location = new System.Drawing.Point(112, 16);
            this.txtPrice.Name = "txtPrice";
            this.txtPrice.Size = new System.Drawing.Size(56, 20);
            this.txtPrice.TabIndex = 104;
            this.txtPrice.Text = "";
            this.txtPrice.LostFocus += new System.EventHandler(this.txtPrice_LostFocus);
            // 
            // Label38
            // 
            this.Label38.Location = new System.Drawing.Point(184, 64);
            this.Label38.Name = "Label38";
            this.Label38.Size = new System.Drawing.Size(104, 24);
            this.Label38.TabIndex = 113;
            this.Label38.Text = "depreciation limit:";
            this.Label38.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Label37
            // 
            this.Label37.Location = new System.Drawing.Point(184, 40);
            this.Label37.Name = "Label37";
            this.Label37.Size = new System.Drawing.Size(104, 24);
            this.Label37.TabIndex = 111;
            this.Label37.Text = "self depreciating:";
            this.Label37.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Label36
            // 
            this.Label36.Location = new System.Drawing.Point(184, 16);
            this.Label36.Name = "Label36";
            this.Label36.Size = new System.Drawing.Size(104, 24);
            this.Label36.TabIndex = 109;
            this.Label36.Text = "daily depreciation:";
            this.Label36.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Label35
            // 
            this.Label35.Location = new System.Drawing.Point(8, 64);
            this.Label35.Name = "Label35";
            this.Label35.Size = new System.Drawing.Size(104, 24);
            this.Label35.TabIndex = 107;
            this.Label35.Text = "initial depreciation:";
            this.Label35.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Label34
            // 
            this.Label34.Location = new System.Drawing.Point(8, 40);
            this.Label34.Name = "Label34";
            this.Label34.Size = new System.Drawing.Size(104, 24);
            this.Label34.TabIndex = 105;
            this.Label34.Text = "sale price:";
            this.Label34.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Label18
            // 
            this.Label18.Location = new System.Drawing.Point(8, 16);
            this.Label18.Name = "Label18";
            this.Label18.Size = new System.Drawing.Size(104, 24);
            this.Label18.TabIndex = 103;
            this.Label18.Text = "Price:";
            this.Label18.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // grpMotives
            // 
            this.grpMotives.Controls.Add(this.cboWantCat);
            this.grpMotives.Controls.Add(this.txtLookAt);
            this.grpMotives.Controls.Add(this.txtNiceness);
            this.grpMotives.Controls.Add(this.txtMemGoodBad);
            this.grpMotives.Controls.Add(this.txtAspirationFlags);
            this.grpMotives.Controls.Add(this.txtRateSkill);
            this.grpMotives.Controls.Add(this.txtRateRoom);
            this.grpMotives.Controls.Add(this.txtRateFun);
            this.grpMotives.Controls.Add(this.txtRateEnergy);
            this.grpMotives.Controls.Add(this.txtRateBladder);
            this.grpMotives.Controls.Add(this.txtRateHygiene);
            this.grpMotives.Controls.Add(this.txtRateComfort);
            this.grpMotives.Controls.Add(this.txtRateHunger);
            this.grpMotives.Controls.Add(this.Label13);
            this.grpMotives.Controls.Add(this.Label47);
            this.grpMotives.Controls.Add(this.Label45);
            this.grpMotives.Controls.Add(this.Label33);
            this.grpMotives.Controls.Add(this.Label32);
            this.grpMotives.Controls.Add(this.Label89);
            this.grpMotives.Controls.Add(this.Label88);
            this.grpMotives.Controls.Add(this.Label87);
            this.grpMotives.Controls.Add(this.Label86);
            this.grpMotives.Controls.Add(this.Label85);
            this.grpMotives.Controls.Add(this.Label84);
            this.grpMotives.Controls.Add(this.Label83);
            this.grpMotives.Controls.Add(this.Label82);
            this.grpMotives.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpMotives.Location = new System.Drawing.Point(360, 8);
            this.grpMotives.Name = "grpMotives";
            this.grpMotives.Size = new System.Drawing.Size(400, 192);
            this.grpMotives.TabIndex = 75;
            this.grpMotives.TabStop = false;
            this.grpMotives.Text = "Motives";
            // 
            // cboWantCat
            // 
            this.cboWantCat.Location = new System.Drawing.Point(240, 112);
            this.cboWantCat.Name = "cboWantCat";
            this.cboWantCat.Size = new System.Drawing.Size(121, 21);
            this.cboWantCat.TabIndex = 102;
            this.cboWantCat.SelectedIndexChanged += new System.EventHandler(this.cboWantCat_SelectedIndexChanged);
            // 
            // txtLookAt
            // 
            this.txtLookAt.Location = new System.Drawing.Point(240, 136);
            this.txtLookAt.Name = "txtLookAt";
            this.txtLookAt.Size = new System.Drawing.Size(56, 20);
            this.txtLookAt.TabIndex = 101;
            this.txtLookAt.Text = "";
            this.txtLookAt.LostFocus += new System.EventHandler(this.txtLookAt_LostFocus);
            // 
            // txtNiceness
            // 
            this.txtNiceness.Location = new System.Drawing.Point(240, 88);
            this.txtNiceness.Name = "txtNiceness";
            this.txtNiceness.Size = new System.Drawing.Size(56, 20);
            this.txtNiceness.TabIndex = 97;
            this.txtNiceness.Text = "";
            this.txtNiceness.LostFocus += new System.EventHandler(this.txtNiceness_LostFocus);
            // 
            // txtMemGoodBad
            // 
            this.txtMemGoodBad.Location = new System.Drawing.Point(240, 64);
            this.txtMemGoodBad.Name = "txtMemGoodBad";
            this.txtMemGoodBad.Size = new System.Drawing.Size(56, 20);
            this.txtMemGoodBad.TabIndex = 95;
            this.txtMemGoodBad.Text = "";
            this.txtMemGoodBad.LostFocus += new System.EventHandler(this.txtMemGoodBad_LostFocus);
            // 
            // txtAspirationFlags
            // 
            this.txtAspirationFlags.Location = new System.Drawing.Point(240, 40);
            this.txtAspirationFlags.Name = "txtAspirationFlags";
            this.txtAspirationFlags.Size = new System.Drawing.Size(56, 20);
            this.txtAspirationFlags.TabIndex = 93;
            this.txtAspirationFlags.Text = "";
            this.txtAspirationFlags.LostFocus += new System.EventHandler(this.txtAspirationFlags_LostFocus);
            // 
            // txtRateSkill
            // 
            this.txtRateSkill.Location = new System.Drawing.Point(240, 16);
            this.txtRateSkill.Name = "txtRateSkill";
            this.txtRateSkill.Size = new System.Drawing.Size(56, 20);
            this.txtRateSkill.TabIndex = 91;
            this.txtRateSkill.Text = "";
            this.txtRateSkill.LostFocus += new System.EventHandler(this.txtRateSkill_LostFocus);
            // 
            // txtRateRoom
            // 
            this.txtRateRoom.Location = new System.Drawing.Point(88, 160);
            this.txtRateRoom.Name = "txtRateRoom";
            this.txtRateRoom.Size = new System.Drawing.Size(40, 20);
            this.txtRateRoom.TabIndex = 89;
            this.txtRateRoom.Text = "";
            this.txtRateRoom.LostFocus += new System.EventHandler(this.txtRateRoom_LostFocus);
            // 
            // txtRateFun
            // 
            this.txtRateFun.Location = new System.Drawing.Point(88, 136);
            this.txtRateFun.Name = "txtRateFun";
            this.txtRateFun.Size = new System.Drawing.Size(40, 20);
            this.txtRateFun.TabIndex = 87;
            this.txtRateFun.Text = "";
            this.txtRateFun.LostFocus += new System.EventHandler(this.txtRateFun_LostFocus);
            // 
            // txtRateEnergy
            // 
            this.txtRateEnergy.Location = new System.Drawing.Point(88, 112);
            this.txtRateEnergy.Name = "txtRateEnergy";
            this.txtRateEnergy.Size = new System.Drawing.Size(40, 20);
            this.txtRateEnergy.TabIndex = 85;
            this.txtRateEnergy.Text = "";
            this.txtRateEnergy.LostFocus += new System.EventHandler(this.txtRateEnergy_LostFocus);
            // 
            // txtRateBladder
            // 
            this.txtRateBladder.Location = new System.Drawing.Point(88, 88);
            this.txtRateBladder.Name = "txtRateBladder";
            this.txtRateBladder.Size = new System.Drawing.Size(40, 20);
            this.txtRateBladder.TabIndex = 83;
            this.txtRateBladder.Text = "";
            this.txtRateBladder.LostFocus += new System.EventHandler(this.txtRateBladder_LostFocus);
            // 
            // txtRateHygiene
            // 
            this.txtRateHygiene.Location = new System.Drawing.Point(88, 64);
            this.txtRateHygiene.Name = "txtRateHygiene";
            this.txtRateHygiene.Size = new System.Drawing.Size(40, 20);
            this.txtRateHygiene.TabIndex = 81;
            this.txtRateHygiene.Text = "";
            this.txtRateHygiene.LostFocus += new System.EventHandler(this.txtRateHygiene_LostFocus);
            // 
            // txtRateComfort
            // 
            this.txtRateComfort.Location = new System.Drawing.Point(88, 40);
            this.txtRateComfort.Name = "txtRateComfort";
            this.txtRateComfort.Size = new System.Drawing.Size(40, 20);
            this.txtRateComfort.TabIndex = 79;
            this.txtRateComfort.Text = "";
            this.txtRateComfort.LostFocus += new System.EventHandler(this.txtRateComfort_LostFocus);
            // 
            // txtRateHunger
            // 
            this.txtRateHunger.Location = new System.Drawing.Point(88, 16);
            this.txtRateHunger.Name = "txtRateHunger";
            this.txtRateHunger.Size = new System.Drawing.Size(40, 20);
            this.txtRateHunger.TabIndex = 77;
            this.txtRateHunger.Text = "";
            this.txtRateHunger.LostFocus += new System.EventHandler(this.txtRateHunger_LostFocus);
            // 
            // Label13
            // 
            this.Label13.Location = new System.Drawing.Point(144, 136);
            this.Label13.Name = "Label13";
            this.Label13.Size = new System.Drawing.Size(104, 24);
            this.Label13.TabIndex = 100;
            this.Label13.Text = "Look At Score:";
            this.Label13.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Label47
            // 
            this.Label47.Location = new System.Drawing.Point(144, 112);
            this.Label47.Name = "Label47";
            this.Label47.Size = new System.Drawing.Size(104, 24);
            this.Label47.TabIndex = 98;
            this.Label47.Text = "Want Category:";
            this.Label47.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Label45
            // 
            this.Label45.Location = new System.Drawing.Point(144, 88);
            this.Label45.Name = "Label45";
            this.Label45.Size = new System.Drawing.Size(104, 24);
            this.Label45.TabIndex = 96;
            this.Label45.Text = "Niceness Multiplier:";
            this.Label45.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Label33
            // 
            this.Label33.Location = new System.Drawing.Point(144, 64);
            this.Label33.Name = "Label33";
            this.Label33.Size = new System.Drawing.Size(104, 24);
            this.Label33.TabIndex = 94;
            this.Label33.Text = "Memory Nice/Bad:";
            this.Label33.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Label32
            // 
            this.Label32.Location = new System.Drawing.Point(144, 40);
            this.Label32.Name = "Label32";
            this.Label32.Size = new System.Drawing.Size(104, 24);
            this.Label32.TabIndex = 92;
            this.Label32.Text = "Aspiration Flags:";
            this.Label32.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Label89
            // 
            this.Label89.Location = new System.Drawing.Point(144, 16);
            this.Label89.Name = "Label89";
            this.Label89.Size = new System.Drawing.Size(96, 24);
            this.Label89.TabIndex = 90;
            this.Label89.Text = "ratingSkillFlags:";
            this.Label89.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Label88
            // 
            this.Label88.Location = new System.Drawing.Point(8, 160);
            this.Label88.Name = "Label88";
            this.Label88.Size = new System.Drawing.Size(88, 24);
            this.Label88.TabIndex = 88;
            this.Label88.Text = "ratingRoom:";
            this.Label88.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Label87
            // 
            this.Label87.Location = new System.Drawing.Point(8, 136);
            this.Label87.Name = "Label87";
            this.Label87.Size = new System.Drawing.Size(88, 24);
            this.Label87.TabIndex = 86;
            this.Label87.Text = "ratingFun:";
            this.Label87.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Label86
            // 
            this.Label86.Location = new System.Drawing.Point(8, 112);
            this.Label86.Name = "Label86";
            this.Label86.Size = new System.Drawing.Size(88, 24);
            this.Label86.TabIndex = 84;
            this.Label86.Text = "ratingEnergy:";
            this.Label86.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Label85
            // 
            this.Label85.Location = new System.Drawing.Point(8, 88);
            this.Label85.Name = "Label85";
            this.Label85.Size = new System.Drawing.Size(88, 24);
            this.Label85.TabIndex = 82;
            this.Label85.Text = "ratingBladder:";
            this.Label85.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Label84
            // 
            this.Label84.Location = new System.Drawing.Point(8, 64);
            this.Label84.Name = "Label84";
            this.Label84.Size = new System.Drawing.Size(88, 24);
            this.Label84.TabIndex = 80;
            this.Label84.Text = "ratingHygiene:";
            this.Label84.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Label83
            // 
            this.Label83.Location = new System.Drawing.Point(8, 40);
            this.Label83.Name = "Label83";
            this.Label83.Size = new System.Drawing.Size(88, 24);
            this.Label83.TabIndex = 78;
            this.Label83.Text = "ratingComfort:";
            this.Label83.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Label82
            // 
            this.Label82.Location = new System.Drawing.Point(8, 16);
            this.Label82.Name = "Label82";
            this.Label82.Size = new System.Drawing.Size(88, 24);
            this.Label82.TabIndex = 76;
            this.Label82.Text = "ratingHunger:";
            this.Label82.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tpData3
            // 
            this.tpData3.Controls.Add(this.grpPlacement);
            this.tpData3.Controls.Add(this.grpTileDirection);
            this.tpData3.Location = new System.Drawing.Point(4, 22);
            this.tpData3.Name = "tpData3";
            this.tpData3.Size = new System.Drawing.Size(824, 270);
            this.tpData3.TabIndex = 3;
            this.tpData3.Text = "Data-Location";
            // 
            // grpPlacement
            // 
            this.grpPlacement.Controls.Add(this.txtNoDup);
            this.grpPlacement.Controls.Add(this.txtDefault);
            this.grpPlacement.Controls.Add(this.txtHeight);
            this.grpPlacement.Controls.Add(this.txtWallPlacement);
            this.grpPlacement.Controls.Add(this.txtPlacement);
            this.grpPlacement.Controls.Add(this.txtWallAdj);
            this.grpPlacement.Controls.Add(this.Label46);
            this.grpPlacement.Controls.Add(this.Label12);
            this.grpPlacement.Controls.Add(this.Label6);
            this.grpPlacement.Controls.Add(this.Label5);
            this.grpPlacement.Controls.Add(this.Label4);
            this.grpPlacement.Controls.Add(this.Label3);
            this.grpPlacement.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpPlacement.Location = new System.Drawing.Point(200, 8);
            this.grpPlacement.Name = "grpPlacement";
            this.grpPlacement.Size = new System.Drawing.Size(232, 168);
            this.grpPlacement.TabIndex = 128;
            this.grpPlacement.TabStop = false;
            this.grpPlacement.Text = "Placement";
            // 
            // txtNoDup
            // 
            this.txtNoDup.Location = new System.Drawing.Point(168, 136);
            this.txtNoDup.Name = "txtNoDup";
            this.txtNoDup.Size = new System.Drawing.Size(56, 20);
            this.txtNoDup.TabIndex = 140;
            this.txtNoDup.Text = "";
            this.txtNoDup.LostFocus += new System.EventHandler(this.txtNoDup_LostFocus);
            // 
            // txtDefault
            // 
            this.txtDefault.Location = new System.Drawing.Point(168, 112);
            this.txtDefault.Name = "txtDefault";
            this.txtDefault.Size = new System.Drawing.Size(56, 20);
            this.txtDefault.TabIndex = 138;
            this.txtDefault.Text = "";
            this.txtDefault.LostFocus += new System.EventHandler(this.txtDefault_LostFocus);
            // 
            // txtHeight
            // 
            this.txtHeight.Location = new System.Drawing.Point(168, 88);
            this.txtHeight.Name = "txtHeight";
            this.txtHeight.Size = new System.Drawing.Size(56, 20);
            this.txtHeight.TabIndex = 136;
            this.txtHeight.Text = "";
            this.txtHeight.LostFocus += new System.EventHandler(this.txtHeight_LostFocus);
            // 
            // txtWallPlacement
            // 
            this.txtWallPlacement.Location = new System.Drawing.Point(168, 64);
            this.txtWallPlacement.Name = "txtWallPlacement";
            this.txtWallPlacement.Size = new System.Drawing.Size(56, 20);
            this.txtWallPlacement.TabIndex = 134;
            this.txtWallPlacement.Text = "";
            this.txtWallPlacement.LostFocus += new System.EventHandler(this.txtWallPlacement_LostFocus);
            // 
            // txtPlacement
            // 
            this.txtPlacement.Location = new System.Drawing.Point(168, 40);
            this.txtPlacement.Name = "txtPlacement";
            this.txtPlacement.Size = new System.Drawing.Size(56, 20);
            this.txtPlacement.TabIndex = 132;
            this.txtPlacement.Text = "";
            this.txtPlacement.LostFocus += new System.EventHandler(this.txtPlacement_LostFocus);
            // 
            // txtWallAdj
            // 
            this.txtWallAdj.Location = new System.Drawing.Point(168, 16);
            this.txtWallAdj.Name = "txtWallAdj";
            this.txtWallAdj.Size = new System.Drawing.Size(56, 20);
            this.txtWallAdj.TabIndex = 130;
            this.txtWallAdj.Text = "";
            this.txtWallAdj.LostFocus += new System.EventHandler(this.txtWallAdj_LostFocus);
            // 
            // Label46
            // 
            this.Label46.Location = new System.Drawing.Point(8, 136);
            this.Label46.Name = "Label46";
            this.Label46.Size = new System.Drawing.Size(160, 24);
            this.Label46.TabIndex = 139;
            this.Label46.Text = "No Duplicate On Placement:";
            this.Label46.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Label12
            // 
            this.Label12.Location = new System.Drawing.Point(8, 112);
            this.Label12.Name = "Label12";
            this.Label12.Size = new System.Drawing.Size(160, 24);
            this.Label12.TabIndex = 137;
            this.Label12.Text = "Use Default Placement Flags:";
            this.Label12.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Label6
            // 
            this.Label6.Location = new System.Drawing.Point(8, 88);
            this.Label6.Name = "Label6";
            this.Label6.Size = new System.Drawing.Size(160, 24);
            this.Label6.TabIndex = 135;
            this.Label6.Text = "Default Allowed Height Flags:";
            this.Label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Label5
            // 
            this.Label5.Location = new System.Drawing.Point(8, 64);
            this.Label5.Name = "Label5";
            this.Label5.Size = new System.Drawing.Size(160, 24);
            this.Label5.TabIndex = 133;
            this.Label5.Text = "Default Wall Placement Flags:";
            this.Label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Label4
            // 
            this.Label4.Location = new System.Drawing.Point(8, 40);
            this.Label4.Name = "Label4";
            this.Label4.Size = new System.Drawing.Size(160, 24);
            this.Label4.TabIndex = 131;
            this.Label4.Text = "Default Placement Flags:";
            this.Label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Label3
            // 
            this.Label3.Location = new System.Drawing.Point(8, 16);
            this.Label3.Name = "Label3";
            this.Label3.Size = new System.Drawing.Size(160, 24);
            this.Label3.TabIndex = 129;
            this.Label3.Text = "Default Wall Adjacent Flags:";
            this.Label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // grpTileDirection
            // 
            this.grpTileDirection.Controls.Add(this.txtTileWidth);
            this.grpTileDirection.Controls.Add(this.txtChairEntry);
            this.grpTileDirection.Controls.Add(this.txtMultiLead);
            this.grpTileDirection.Controls.Add(this.txtFrontDir);
            this.grpTileDirection.Controls.Add(this.txtMultiSub);
            this.grpTileDirection.Controls.Add(this.txtMultiMaster);
            this.grpTileDirection.Controls.Add(this.Label67);
            this.grpTileDirection.Controls.Add(this.Label66);
            this.grpTileDirection.Controls.Add(this.Label63);
            this.grpTileDirection.Controls.Add(this.Label61);
            this.grpTileDirection.Controls.Add(this.Label11);
            this.grpTileDirection.Controls.Add(this.Label10);
            this.grpTileDirection.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpTileDirection.Location = new System.Drawing.Point(8, 8);
            this.grpTileDirection.Name = "grpTileDirection";
            this.grpTileDirection.Size = new System.Drawing.Size(184, 168);
            this.grpTileDirection.TabIndex = 115;
            this.grpTileDirection.TabStop = false;
            this.grpTileDirection.Text = "Tile and Direction";
            // 
            // txtTileWidth
            // 
            this.txtTileWidth.Location = new System.Drawing.Point(120, 136);
            this.txtTileWidth.Name = "txtTileWidth";
            this.txtTileWidth.Size = new System.Drawing.Size(56, 20);
            this.txtTileWidth.TabIndex = 127;
            this.txtTileWidth.Text = "";
            this.txtTileWidth.LostFocus += new System.EventHandler(this.txtTileWidth_LostFocus);
            // 
            // txtChairEntry
            // 
            this.txtChairEntry.Location = new System.Drawing.Point(120, 112);
            this.txtChairEntry.Name = "txtChairEntry";
            this.txtChairEntry.Size = new System.Drawing.Size(56, 20);
            this.txtChairEntry.TabIndex = 125;
            this.txtChairEntry.Text = "";
            this.txtChairEntry.LostFocus += new System.EventHandler(this.txtChairEntry_LostFocus);
            // 
            // txtMultiLead
            // 
            this.txtMultiLead.Location = new System.Drawing.Point(120, 88);
            this.txtMultiLead.Name = "txtMultiLead";
            this.txtMultiLead.Size = new System.Drawing.Size(56, 20);
            this.txtMultiLead.TabIndex = 123;
            this.txtMultiLead.Text = "";
            this.txtMultiLead.LostFocus += new System.EventHandler(this.txtMultiLead_LostFocus);
            // 
            // txtFrontDir
            // 
            this.txtFrontDir.Location = new System.Drawing.Point(120, 64);
            this.txtFrontDir.Name = "txtFrontDir";
            this.txtFrontDir.Size = new System.Drawing.Size(56, 20);
            this.txtFrontDir.TabIndex = 121;
            this.txtFrontDir.Text = "";
            this.txtFrontDir.LostFocus += new System.EventHandler(this.txtFrontDir_LostFocus);
            // 
            // txtMultiSub
            // 
            this.txtMultiSub.Location = new System.Drawing.Point(120, 40);
            this.txtMultiSub.Name = "txtMultiSub";
            this.txtMultiSub.Size = new System.Drawing.Size(56, 20);
            this.txtMultiSub.TabIndex = 119;
            this.txtMultiSub.Text = "";
            this.txtMultiSub.LostFocus += new System.EventHandler(this.txtMultiSub_LostFocus);
            // 
            // txtMultiMaster
            // 
            this.txtMultiMaster.Location = new System.Drawing.Point(120, 16);
            this.txtMultiMaster.Name = "txtMultiMaster";
            this.txtMultiMaster.Size = new System.Drawing.Size(56, 20);
            this.txtMultiMaster.TabIndex = 117;
            this.txtMultiMaster.Text = "";
            this.txtMultiMaster.LostFocus += new System.EventHandler(this.txtMultiMaster_LostFocus);
            // 
            // Label67
            // 
            this.Label67.Location = new System.Drawing.Point(8, 136);
            this.Label67.Name = "Label67";
            this.Label67.Size = new System.Drawing.Size(112, 24);
            this.Label67.TabIndex = 126;
            this.Label67.Text = "tile width:";
            this.Label67.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Label66
            // 
            this.Label66.Location = new System.Drawing.Point(8, 112);
            this.Label66.Name = "Label66";
            this.Label66.Size = new System.Drawing.Size(112, 24);
            this.Label66.TabIndex = 124;
            this.Label66.Text = "chair entry flags:";
            this.Label66.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Label63
            // 
            this.Label63.Location = new System.Drawing.Point(8, 88);
            this.Label63.Name = "Label63";
            this.Label63.Size = new System.Drawing.Size(112, 24);
            this.Label63.TabIndex = 122;
            this.Label63.Text = "Multi-Tile lead obect:";
            this.Label63.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Label61
            // 
            this.Label61.Location = new System.Drawing.Point(8, 64);
            this.Label61.Name = "Label61";
            this.Label61.Size = new System.Drawing.Size(112, 24);
            this.Label61.TabIndex = 120;
            this.Label61.Text = "front direction:";
            this.Label61.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Label11
            // 
            this.Label11.Location = new System.Drawing.Point(8, 40);
            this.Label11.Name = "Label11";
            this.Label11.Size = new System.Drawing.Size(112, 24);
            this.Label11.TabIndex = 118;
            this.Label11.Text = "Multi-tile Sub Index:";
            this.Label11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Label10
            // 
            this.Label10.Location = new System.Drawing.Point(8, 16);
            this.Label10.Name = "Label10";
            this.Label10.Size = new System.Drawing.Size(112, 24);
            this.Label10.TabIndex = 116;
            this.Label10.Text = "Multi-tile Master ID:";
            this.Label10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tpData4
            // 
            this.tpData4.Controls.Add(this.grpMiscFlags);
            this.tpData4.Location = new System.Drawing.Point(4, 22);
            this.tpData4.Name = "tpData4";
            this.tpData4.Size = new System.Drawing.Size(824, 270);
            this.tpData4.TabIndex = 4;
            this.tpData4.Text = "Data-Misc";
            // 
            // grpMiscFlags
            // 
            this.grpMiscFlags.Controls.Add(this.txtDreamFlags);
            this.grpMiscFlags.Controls.Add(this.txtResetLotAction);
            this.grpMiscFlags.Controls.Add(this.txtMiscFlags);
            this.grpMiscFlags.Controls.Add(this.txtFootprintMask);
            this.grpMiscFlags.Controls.Add(this.txtInhibitSuitCopy);
            this.grpMiscFlags.Controls.Add(this.txtNumObjArrays);
            this.grpMiscFlags.Controls.Add(this.txtShadowType);
            this.grpMiscFlags.Controls.Add(this.txtLevelOffset);
            this.grpMiscFlags.Controls.Add(this.txtIgnoreCurrModel);
            this.grpMiscFlags.Controls.Add(this.txtNoNewTemplate);
            this.grpMiscFlags.Controls.Add(this.txtTemplateVer);
            this.grpMiscFlags.Controls.Add(this.txtToolTip);
            this.grpMiscFlags.Controls.Add(this.txtGlobalObj);
            this.grpMiscFlags.Controls.Add(this.txtHauntable);
            this.grpMiscFlags.Controls.Add(this.txtNoMoveOut);
            this.grpMiscFlags.Controls.Add(this.txtIgnoreGS);
            this.grpMiscFlags.Controls.Add(this.txtObjOwnership);
            this.grpMiscFlags.Controls.Add(this.txtUnlock);
            this.grpMiscFlags.Controls.Add(this.Label101);
            this.grpMiscFlags.Controls.Add(this.Label98);
            this.grpMiscFlags.Controls.Add(this.Label91);
            this.grpMiscFlags.Controls.Add(this.Label77);
            this.grpMiscFlags.Controls.Add(this.Label68);
            this.grpMiscFlags.Controls.Add(this.Label59);
            this.grpMiscFlags.Controls.Add(this.Label57);
            this.grpMiscFlags.Controls.Add(this.Label56);
            this.grpMiscFlags.Controls.Add(this.Label55);
            this.grpMiscFlags.Controls.Add(this.Label48);
            this.grpMiscFlags.Controls.Add(this.Label44);
            this.grpMiscFlags.Controls.Add(this.Label43);
            this.grpMiscFlags.Controls.Add(this.Label42);
            this.grpMiscFlags.Controls.Add(this.Label28);
            this.grpMiscFlags.Controls.Add(this.Label27);
            this.grpMiscFlags.Controls.Add(this.Label26);
            this.grpMiscFlags.Controls.Add(this.Label25);
            this.grpMiscFlags.Controls.Add(this.Label16);
            this.grpMiscFlags.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpMiscFlags.Location = new System.Drawing.Point(8, 8);
            this.grpMiscFlags.Name = "grpMiscFlags";
            this.grpMiscFlags.Size = new System.Drawing.Size(736, 168);
            this.grpMiscFlags.TabIndex = 141;
            this.grpMiscFlags.TabStop = false;
            this.grpMiscFlags.Text = "Misc Flags";
            // 
            // txtDreamFlags
            // 
            this.txtDreamFlags.Location = new System.Drawing.Point(672, 136);
            this.txtDreamFlags.Name = "txtDreamFlags";
            this.txtDreamFlags.Size = new System.Drawing.Size(56, 20);
            this.txtDreamFlags.TabIndex = 177;
            this.txtDreamFlags.Text = "";
            this.txtDreamFlags.LostFocus += new System.EventHandler(this.txtDreamFlags_LostFocus);
            // 
            // txtResetLotAction
            // 
            this.txtResetLotAction.Location = new System.Drawing.Point(672, 112);
            this.txtResetLotAction.Name = "txtResetLotAction";
            this.txtResetLotAction.Size = new System.Drawing.Size(56, 20);
            this.txtResetLotAction.TabIndex = 175;
            this.txtResetLotAction.Text = "";
            this.txtResetLotAction.LostFocus += new System.EventHandler(this.txtResetLotAction_LostFocus);
            // 
            // txtMiscFlags
            // 
            this.txtMiscFlags.Location = new System.Drawing.Point(672, 88);
            this.txtMiscFlags.Name = "txtMiscFlags";
            this.txtMiscFlags.Size = new System.Drawing.Size(56, 20);
            this.txtMiscFlags.TabIndex = 173;
            this.txtMiscFlags.Text = "";
            this.txtMiscFlags.LostFocus += new System.EventHandler(this.txtMiscFlags_LostFocus);
            // 
            // txtFootprintMask
            // 
            this.txtFootprintMask.Location = new System.Drawing.Point(672, 64);
            this.txtFootprintMask.Name = "txtFootprintMask";
            this.txtFootprintMask.Size = new System.Drawing.Size(56, 20);
            this.txtFootprintMask.TabIndex = 171;
            this.txtFootprintMask.Text = "";
            this.txtFootprintMask.LostFocus += new System.EventHandler(this.txtFootprintMask_LostFocus);
            // 
            // txtInhibitSuitCopy
            // 
            this.txtInhibitSuitCopy.Location = new System.Drawing.Point(672, 40);
            this.txtInhibitSuitCopy.Name = "txtInhibitSuitCopy";
            this.txtInhibitSuitCopy.Size = new System.Drawing.Size(56, 20);
            this.txtInhibitSuitCopy.TabIndex = 169;
            this.txtInhibitSuitCopy.Text = "";
            this.txtInhibitSuitCopy.LostFocus += new System.EventHandler(this.txtInhibitSuitCopy_LostFocus);
            // 
            // txtNumObjArrays
            // 
            this.txtNumObjArrays.Location = new System.Drawing.Point(672, 16);
            this.txtNumObjArrays.Name = "txtNumObjArrays";
            this.txtNumObjArrays.Size = new System.Drawing.Size(56, 20);
            this.txtNumObjArrays.TabIndex = 167;
            this.txtNumObjArrays.Text = "";
            this.txtNumObjArrays.LostFocus += new System.EventHandler(this.txtNumObjArrays_LostFocus);
            // 
            // txtShadowType
            // 
            this.txtShadowType.Location = new System.Drawing.Point(432, 136);
            this.txtShadowType.Name = "txtShadowType";
            this.txtShadowType.Size = new System.Drawing.Size(56, 20);
            this.txtShadowType.TabIndex = 165;
            this.txtShadowType.Text = "";
            this.txtShadowType.LostFocus += new System.EventHandler(this.txtShadowType_LostFocus);
            // 
            // txtLevelOffset
            // 
            this.txtLevelOffset.Location = new System.Drawing.Point(432, 112);
            this.txtLevelOffset.Name = "txtLevelOffset";
            this.txtLevelOffset.Size = new System.Drawing.Size(56, 20);
            this.txtLevelOffset.TabIndex = 163;
            this.txtLevelOffset.Text = "";
            this.txtLevelOffset.LostFocus += new System.EventHandler(this.txtLevelOffset_LostFocus);
            // 
            // txtIgnoreCurrModel
            // 
            this.txtIgnoreCurrModel.Location = new System.Drawing.Point(432, 88);
            this.txtIgnoreCurrModel.Name = "txtIgnoreCurrModel";
            this.txtIgnoreCurrModel.Size = new System.Drawing.Size(56, 20);
            this.txtIgnoreCurrModel.TabIndex = 161;
            this.txtIgnoreCurrModel.Text = "";
            this.txtIgnoreCurrModel.LostFocus += new System.EventHandler(this.txtIgnoreCurrModel_LostFocus);
            // 
            // txtNoNewTemplate
            // 
            this.txtNoNewTemplate.Location = new System.Drawing.Point(432, 64);
            this.txtNoNewTemplate.Name = "txtNoNewTemplate";
            this.txtNoNewTemplate.Size = new System.Drawing.Size(56, 20);
            this.txtNoNewTemplate.TabIndex = 159;
            this.txtNoNewTemplate.Text = "";
            this.txtNoNewTemplate.LostFocus += new System.EventHandler(this.txtNoNewTemplate_LostFocus);
            // 
            // txtTemplateVer
            // 
            this.txtTemplateVer.Location = new System.Drawing.Point(432, 40);
            this.txtTemplateVer.Name = "txtTemplateVer";
            this.txtTemplateVer.Size = new System.Drawing.Size(56, 20);
            this.txtTemplateVer.TabIndex = 157;
            this.txtTemplateVer.Text = "";
            this.txtTemplateVer.LostFocus += new System.EventHandler(this.txtTemplateVer_LostFocus);
            // 
            // txtToolTip
            // 
            this.txtToolTip.Location = new System.Drawing.Point(432, 16);
            this.txtToolTip.Name = "txtToolTip";
            this.txtToolTip.Size = new System.Drawing.Size(56, 20);
            this.txtToolTip.TabIndex = 155;
            this.txtToolTip.Text = "";
            this.txtToolTip.LostFocus += new System.EventHandler(this.txtToolTip_LostFocus);
            // 
            // txtGlobalObj
            // 
            this.txtGlobalObj.Location = new System.Drawing.Point(184, 136);
            this.txtGlobalObj.Name = "txtGlobalObj";
            this.txtGlobalObj.Size = new System.Drawing.Size(56, 20);
            this.txtGlobalObj.TabIndex = 153;
            this.txtGlobalObj.Text = "";
            this.txtGlobalObj.LostFocus += new System.EventHandler(this.txtGlobalObj_LostFocus);
            // 
            // txtHauntable
            // 
            this.txtHauntable.Location = new System.Drawing.Point(184, 112);
            this.txtHauntable.Name = "txtHauntable";
            this.txtHauntable.Size = new System.Drawing.Size(56, 20);
            this.txtHauntable.TabIndex = 151;
            this.txtHauntable.Text = "";
            this.txtHauntable.LostFocus += new System.EventHandler(this.txtHauntable_LostFocus);
            // 
            // txtNoMoveOut
            // 
            this.txtNoMoveOut.Location = new System.Drawing.Point(184, 88);
            this.txtNoMoveOut.Name = "txtNoMoveOut";
            this.txtNoMoveOut.Size = new System.Drawing.Size(56, 20);
            this.txtNoMoveOut.TabIndex = 149;
            this.txtNoMoveOut.Text = "";
            this.txtNoMoveOut.LostFocus += new System.EventHandler(this.txtNoMoveOut_LostFocus);
            // 
            // txtIgnoreGS
            // 
            this.txtIgnoreGS.Location = new System.Drawing.Point(184, 64);
            this.txtIgnoreGS.Name = "txtIgnoreGS";
            this.txtIgnoreGS.Size = new System.Drawing.Size(56, 20);
            this.txtIgnoreGS.TabIndex = 147;
            this.txtIgnoreGS.Text = "";
            this.txtIgnoreGS.LostFocus += new System.EventHandler(this.txtIgnoreGS_LostFocus);
            // 
            // txtObjOwnership
            // 
            this.txtObjOwnership.Location = new System.Drawing.Point(184, 40);
            this.txtObjOwnership.Name = "txtObjOwnership";
            this.txtObjOwnership.Size = new System.Drawing.Size(56, 20);
            this.txtObjOwnership.TabIndex = 145;
            this.txtObjOwnership.Text = "";
            this.txtObjOwnership.LostFocus += new System.EventHandler(this.txtObjOwnership_LostFocus);
            // 
            // txtUnlock
            // 
            this.txtUnlock.Location = new System.Drawing.Point(184, 16);
            this.txtUnlock.Name = "txtUnlock";
            this.txtUnlock.Size = new System.Drawing.Size(56, 20);
            this.txtUnlock.TabIndex = 143;
            this.txtUnlock.Text = "";
            this.txtUnlock.LostFocus += new System.EventHandler(this.txtUnlock_LostFocus);
            // 
            // Label101
            // 
            this.Label101.Location = new System.Drawing.Point(504, 136);
            this.Label101.Name = "Label101";
            this.Label101.Size = new System.Drawing.Size(168, 24);
            this.Label101.TabIndex = 176;
            this.Label101.Text = "Dream Flags:";
            this.Label101.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Label98
            // 
            this.Label98.Location = new System.Drawing.Point(504, 112);
            this.Label98.Name = "Label98";
            this.Label98.Size = new System.Drawing.Size(168, 24);
            this.Label98.TabIndex = 174;
            this.Label98.Text = "Reset Lot Action:";
            this.Label98.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Label91
            // 
            this.Label91.Location = new System.Drawing.Point(504, 88);
            this.Label91.Name = "Label91";
            this.Label91.Size = new System.Drawing.Size(168, 24);
            this.Label91.TabIndex = 172;
            this.Label91.Text = "misc flags:";
            this.Label91.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Label77
            // 
            this.Label77.Location = new System.Drawing.Point(504, 64);
            this.Label77.Name = "Label77";
            this.Label77.Size = new System.Drawing.Size(168, 24);
            this.Label77.TabIndex = 170;
            this.Label77.Text = "footprint mask:";
            this.Label77.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Label68
            // 
            this.Label68.Location = new System.Drawing.Point(504, 40);
            this.Label68.Name = "Label68";
            this.Label68.Size = new System.Drawing.Size(168, 24);
            this.Label68.TabIndex = 168;
            this.Label68.Text = "inhibit suit copying:";
            this.Label68.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Label59
            // 
            this.Label59.Location = new System.Drawing.Point(504, 16);
            this.Label59.Name = "Label59";
            this.Label59.Size = new System.Drawing.Size(168, 24);
            this.Label59.TabIndex = 166;
            this.Label59.Text = "number of object arrays:";
            this.Label59.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Label57
            // 
            this.Label57.Location = new System.Drawing.Point(256, 136);
            this.Label57.Name = "Label57";
            this.Label57.Size = new System.Drawing.Size(176, 24);
            this.Label57.TabIndex = 164;
            this.Label57.Text = "shadow type:";
            this.Label57.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Label56
            // 
            this.Label56.Location = new System.Drawing.Point(256, 112);
            this.Label56.Name = "Label56";
            this.Label56.Size = new System.Drawing.Size(176, 24);
            this.Label56.TabIndex = 162;
            this.Label56.Text = "level offset:";
            this.Label56.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Label55
            // 
            this.Label55.Location = new System.Drawing.Point(256, 88);
            this.Label55.Name = "Label55";
            this.Label55.Size = new System.Drawing.Size(176, 24);
            this.Label55.TabIndex = 160;
            this.Label55.Text = "Ignore Curr Model Index In Icons:";
            this.Label55.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Label48
            // 
            this.Label48.Location = new System.Drawing.Point(256, 64);
            this.Label48.Name = "Label48";
            this.Label48.Size = new System.Drawing.Size(176, 24);
            this.Label48.TabIndex = 158;
            this.Label48.Text = "No New Name from Template:";
            this.Label48.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Label44
            // 
            this.Label44.Location = new System.Drawing.Point(256, 40);
            this.Label44.Name = "Label44";
            this.Label44.Size = new System.Drawing.Size(176, 24);
            this.Label44.TabIndex = 156;
            this.Label44.Text = "Template Version:";
            this.Label44.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Label43
            // 
            this.Label43.Location = new System.Drawing.Point(256, 16);
            this.Label43.Name = "Label43";
            this.Label43.Size = new System.Drawing.Size(176, 24);
            this.Label43.TabIndex = 154;
            this.Label43.Text = "ToolTip Name Type - 0 default:";
            this.Label43.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Label42
            // 
            this.Label42.Location = new System.Drawing.Point(8, 136);
            this.Label42.Name = "Label42";
            this.Label42.Size = new System.Drawing.Size(176, 24);
            this.Label42.TabIndex = 152;
            this.Label42.Text = "is global sim object:";
            this.Label42.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Label28
            // 
            this.Label28.Location = new System.Drawing.Point(8, 112);
            this.Label28.Name = "Label28";
            this.Label28.Size = new System.Drawing.Size(176, 24);
            this.Label28.TabIndex = 150;
            this.Label28.Text = "Hauntable:";
            this.Label28.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Label27
            // 
            this.Label27.Location = new System.Drawing.Point(8, 88);
            this.Label27.Name = "Label27";
            this.Label27.Size = new System.Drawing.Size(176, 24);
            this.Label27.TabIndex = 148;
            this.Label27.Text = "Cannot Move Out With:";
            this.Label27.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Label26
            // 
            this.Label26.Location = new System.Drawing.Point(8, 64);
            this.Label26.Name = "Label26";
            this.Label26.Size = new System.Drawing.Size(176, 24);
            this.Label26.TabIndex = 146;
            this.Label26.Text = "Ignore GlobalSim field in CAS Lot:";
            this.Label26.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Label25
            // 
            this.Label25.Location = new System.Drawing.Point(8, 40);
            this.Label25.Name = "Label25";
            this.Label25.Size = new System.Drawing.Size(176, 24);
            this.Label25.TabIndex = 144;
            this.Label25.Text = "Object ownership flags:";
            this.Label25.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Label16
            // 
            this.Label16.Location = new System.Drawing.Point(8, 16);
            this.Label16.Name = "Label16";
            this.Label16.Size = new System.Drawing.Size(176, 24);
            this.Label16.TabIndex = 142;
            this.Label16.Text = "Item Is Unlockable:";
            this.Label16.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Label0
            // 
            this.Label0.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.Label0.Location = new System.Drawing.Point(600, 8);
            this.Label0.Name = "Label0";
            this.Label0.Size = new System.Drawing.Size(48, 24);
            this.Label0.TabIndex = 5;
            this.Label0.Text = "Version:";
            this.Label0.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnRevert
            // 
            this.btnRevert.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRevert.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnRevert.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.btnRevert.Location = new System.Drawing.Point(752, 8);
            this.btnRevert.Name = "btnRevert";
            this.btnRevert.TabIndex = 3;
            this.btnRevert.Text = "Revert";
            this.btnRevert.Click += new System.EventHandler(this.btnRevert_Click);
            // 
            // txtFilename
            // 
            this.txtFilename.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtFilename.Location = new System.Drawing.Point(64, 8);
            this.txtFilename.Name = "txtFilename";
            this.txtFilename.Size = new System.Drawing.Size(512, 20);
            this.txtFilename.TabIndex = 2;
            this.txtFilename.Text = "";
            this.txtFilename.LostFocus += new System.EventHandler(this.txtFilename_LostFocus);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(8, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(56, 24);
            this.label1.TabIndex = 1;
            this.label1.Text = "Filename:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cboVersion
            // 
            this.cboVersion.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.cboVersion.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboVersion.Enabled = false;
            this.cboVersion.Items.AddRange(new object[] {
            "TS2",
            "TS2: EP1"});
            this.cboVersion.Location = new System.Drawing.Point(648, 8);
            this.cboVersion.Name = "cboVersion";
            this.cboVersion.Size = new System.Drawing.Size(80, 21);
            this.cboVersion.TabIndex = 37;
            this.cboVersion.SelectedIndexChanged += new System.EventHandler(this.cboVersion_SelectedIndexChanged);
            // 
            // OBJDViewer
            // 
            this.AutoScroll = true;
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.txtFilename);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnRevert);
            this.Controls.Add(this.cboVersion);
            this.Controls.Add(this.Label0);
            this.Name = "OBJDViewer";
            this.Size = new System.Drawing.Size(832, 336);
            this.tabControl1.ResumeLayout(false);
            this.tpData1.ResumeLayout(false);
            this.grpBase.ResumeLayout(false);
            this.grpGUIDs.ResumeLayout(false);
            this.grpAttributes.ResumeLayout(false);
            this.grpReferences.ResumeLayout(false);
            this.tpData2.ResumeLayout(false);
            this.grpCatalogInfo.ResumeLayout(false);
            this.grpPrice.ResumeLayout(false);
            this.grpMotives.ResumeLayout(false);
            this.tpData3.ResumeLayout(false);
            this.grpPlacement.ResumeLayout(false);
            this.grpTileDirection.ResumeLayout(false);
            this.tpData4.ResumeLayout(false);
            this.grpMiscFlags.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
