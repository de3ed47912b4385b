/*
 * Sets layout, text and change handlers for the relationship, misc and header controls, then ends
 * initialization and resumes layout for the tab pages, groups and numeric fields.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using RalroNo.DBPF;
using RalroNo.Plugins;
using RalroNo.Types;

namespace RalroNo.Plugins.TS2
{
	/// <summary>
	/// Summary description for PDATViewer.
	/// </summary>
	public partial class PDATViewer : RalroNoControl, IRalroNoPlugin, IRalroNoViewer
	{
		#region Other Stuff

		/// <summary>
		/// Every control it touches must already exist. The decimal bit arrays set a -100 minimum
		/// on the "Me" score spinners, because the last element carries the sign flag.
		/// </summary>
		private void InitializeComponentPart4()
		{
			// 
			// lblRelLifeThem
			// 
			this.lblRelLifeThem.Name = "lblRelLifeThem";
			this.lblRelLifeThem.Size = new System.Drawing.Size(80, 23);
			this.lblRelLifeThem.TabIndex = 424;
			this.lblRelLifeThem.Text = "Lifetime Score:";
			this.lblRelLifeThem.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblRelDailyThem
			// 
			this.lblRelDailyThem.Location = new System.Drawing.Point(8, 16);
			this.lblRelDailyThem.Name = "lblRelDailyThem";
			this.lblRelDailyThem.Size = new System.Drawing.Size(80, 23);
			this.lblRelDailyThem.TabIndex = 422;
			this.lblRelDailyThem.Text = "Daily Score:";
			this.lblRelDailyThem.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// chkRelEnemyThem
			// 
			this.chkRelEnemyThem.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkRelEnemyThem.Location = new System.Drawing.Point(8, 88);
			this.chkRelEnemyThem.Name = "chkRelEnemyThem";
			this.chkRelEnemyThem.Size = new System.Drawing.Size(88, 16);
			this.chkRelEnemyThem.TabIndex = 427;
			this.chkRelEnemyThem.Text = "Enemy";
			this.chkRelEnemyThem.CheckedChanged += new System.EventHandler(this.chkRelEnemyThem_CheckedChanged);
			// 
			// chkRelBestFriendThem
			// 
			this.chkRelBestFriendThem.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkRelBestFriendThem.Location = new System.Drawing.Point(8, 120);
			this.chkRelBestFriendThem.Name = "chkRelBestFriendThem";
			this.chkRelBestFriendThem.Size = new System.Drawing.Size(88, 16);
			this.chkRelBestFriendThem.TabIndex = 429;
			this.chkRelBestFriendThem.Text = "Best Friend";
			this.chkRelBestFriendThem.CheckedChanged += new System.EventHandler(this.chkRelBestFriendThem_CheckedChanged);
			// 
			// chkRelFriendThem
			// 
			this.chkRelFriendThem.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkRelFriendThem.Location = new System.Drawing.Point(8, 104);
			this.chkRelFriendThem.Name = "chkRelFriendThem";
			this.chkRelFriendThem.Size = new System.Drawing.Size(88, 16);
			this.chkRelFriendThem.TabIndex = 428;
			this.chkRelFriendThem.Text = "Friend";
			this.chkRelFriendThem.CheckedChanged += new System.EventHandler(this.chkRelFriendThem_CheckedChanged);
			// 
			// chkRelCrushThem
			// 
			this.chkRelCrushThem.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkRelCrushThem.Location = new System.Drawing.Point(8, 136);
			this.chkRelCrushThem.Name = "chkRelCrushThem";
			this.chkRelCrushThem.Size = new System.Drawing.Size(88, 16);
			this.chkRelCrushThem.TabIndex = 430;
			this.chkRelCrushThem.Text = "Crush";
			this.chkRelCrushThem.CheckedChanged += new System.EventHandler(this.chkRelCrushThem_CheckedChanged);
			// 
			// chkRelLoveThem
			// 
			this.chkRelLoveThem.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkRelLoveThem.Location = new System.Drawing.Point(104, 72);
			this.chkRelLoveThem.Name = "chkRelLoveThem";
			this.chkRelLoveThem.Size = new System.Drawing.Size(96, 16);
			this.chkRelLoveThem.TabIndex = 431;
			this.chkRelLoveThem.Text = "Love";
			this.chkRelLoveThem.CheckedChanged += new System.EventHandler(this.chkRelLoveThem_CheckedChanged);
			// 
			// chkRelEngagedThem
			// 
			this.chkRelEngagedThem.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkRelEngagedThem.Location = new System.Drawing.Point(104, 104);
			this.chkRelEngagedThem.Name = "chkRelEngagedThem";
			this.chkRelEngagedThem.Size = new System.Drawing.Size(96, 16);
			this.chkRelEngagedThem.TabIndex = 433;
			this.chkRelEngagedThem.Text = "Engaged";
			this.chkRelEngagedThem.CheckedChanged += new System.EventHandler(this.chkRelEngagedThem_CheckedChanged);
			// 
			// chkRelSteadyThem
			// 
			this.chkRelSteadyThem.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkRelSteadyThem.Location = new System.Drawing.Point(104, 88);
			this.chkRelSteadyThem.Name = "chkRelSteadyThem";
			this.chkRelSteadyThem.Size = new System.Drawing.Size(96, 16);
			this.chkRelSteadyThem.TabIndex = 432;
			this.chkRelSteadyThem.Text = "Going Steady";
			this.chkRelSteadyThem.CheckedChanged += new System.EventHandler(this.chkRelSteadyThem_CheckedChanged);
			// 
			// chkRelFamilyThem
			// 
			this.chkRelFamilyThem.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkRelFamilyThem.Location = new System.Drawing.Point(104, 136);
			this.chkRelFamilyThem.Name = "chkRelFamilyThem";
			this.chkRelFamilyThem.Size = new System.Drawing.Size(96, 16);
			this.chkRelFamilyThem.TabIndex = 435;
			this.chkRelFamilyThem.Text = "Family";
			this.chkRelFamilyThem.CheckedChanged += new System.EventHandler(this.chkRelFamilyThem_CheckedChanged);
			// 
			// chkRelMarriedThem
			// 
			this.chkRelMarriedThem.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkRelMarriedThem.Location = new System.Drawing.Point(104, 120);
			this.chkRelMarriedThem.Name = "chkRelMarriedThem";
			this.chkRelMarriedThem.Size = new System.Drawing.Size(96, 16);
			this.chkRelMarriedThem.TabIndex = 434;
			this.chkRelMarriedThem.Text = "Married";
			this.chkRelMarriedThem.CheckedChanged += new System.EventHandler(this.chkRelMarriedThem_CheckedChanged);
			// 
			// cboRelFamTypeThem
			// 
			this.cboRelFamTypeThem.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboRelFamTypeThem.Items.AddRange(new object[] {
																   "Parent",
																   "Child",
																   "Sibling",
																   "Grandparent",
																   "Grandchild",
																   "Uncle/Aunt",
																   "Niece/Nephew",
																   "Cousin",
																   "Spouse"});
			this.cboRelFamTypeThem.Location = new System.Drawing.Point(104, 160);
			this.cboRelFamTypeThem.Name = "cboRelFamTypeThem";
			this.cboRelFamTypeThem.Size = new System.Drawing.Size(96, 21);
			this.cboRelFamTypeThem.TabIndex = 436;
			this.cboRelFamTypeThem.SelectedIndexChanged += new System.EventHandler(this.cboRelFamTypeThem_SelectedIndexChanged);
			// 
			// grpRelMe
			// 
			this.grpRelMe.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.grpRelMe.Controls.AddRange(new System.Windows.Forms.Control[] {
																				   this.chkRelKnownMe,
																				   this.nudRelLifeMe,
																				   this.nudRelDailyMe,
																				   this.lblRelLifeMe,
																				   this.lblRelDailyMe,
																				   this.chkRelEnemyMe,
																				   this.chkRelBestFriendMe,
																				   this.chkRelFriendMe,
																				   this.chkRelCrushMe,
																				   this.chkRelLoveMe,
																				   this.chkRelEngagedMe,
																				   this.chkRelSteadyMe,
																				   this.chkRelFamilyMe,
																				   this.chkRelMarriedMe,
																				   this.cboRelFamTypeMe});
			this.grpRelMe.Enabled = false;
			this.grpRelMe.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.grpRelMe.Location = new System.Drawing.Point(392, 8);
			this.grpRelMe.Name = "grpRelMe";
			this.grpRelMe.Size = new System.Drawing.Size(208, 216);
			this.grpRelMe.TabIndex = 405;
			this.grpRelMe.TabStop = false;
			this.grpRelMe.Text = "My feelings for Sim ";
			// 
			// chkRelKnownMe
			// 
			this.chkRelKnownMe.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkRelKnownMe.Location = new System.Drawing.Point(8, 72);
			this.chkRelKnownMe.Name = "chkRelKnownMe";
			this.chkRelKnownMe.Size = new System.Drawing.Size(88, 16);
			this.chkRelKnownMe.TabIndex = 410;
			this.chkRelKnownMe.Text = "Known";
			this.chkRelKnownMe.CheckedChanged += new System.EventHandler(this.chkRelKnownMe_CheckedChanged);
			// 
			// nudRelLifeMe
			// 
			this.nudRelLifeMe.Location = new System.Drawing.Point(88, 40);
			this.nudRelLifeMe.Minimum = new decimal(new int[] {
																  100,
																  0,
																  0,
																  -2147483648});
			this.nudRelLifeMe.Name = "nudRelLifeMe";
			this.nudRelLifeMe.Size = new System.Drawing.Size(48, 20);
			this.nudRelLifeMe.TabIndex = 409;
			this.nudRelLifeMe.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.nudRelLifeMe.ValueChanged += new System.EventHandler(this.nudRelLifeMe_ValueChanged);
			// 
			// nudRelDailyMe
			// 
			this.nudRelDailyMe.Location = new System.Drawing.Point(88, 16);
			this.nudRelDailyMe.Minimum = new decimal(new int[] {
																   100,
																   0,
																   0,
																   -2147483648});
			this.nudRelDailyMe.Name = "nudRelDailyMe";
			this.nudRelDailyMe.Size = new System.Drawing.Size(48, 20);
			this.nudRelDailyMe.TabIndex = 407;
			this.nudRelDailyMe.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.nudRelDailyMe.ValueChanged += new System.EventHandler(this.nudRelDailyMe_ValueChanged);
			// 
			// lblRelLifeMe
			// 
			this.lblRelLifeMe.Location = new System.Drawing.Point(8, 40);
			this.lblRelLifeMe.Name = "lblRelLifeMe";
			this.lblRelLifeMe.Size = new System.Drawing.Size(80, 23);
			this.lblRelLifeMe.TabIndex = 408;
			this.lblRelLifeMe.Text = "Lifetime Score:";
			this.lblRelLifeMe.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblRelDailyMe
			// 
			this.lblRelDailyMe.Location = new System.Drawing.Point(8, 16);
			this.lblRelDailyMe.Name = "lblRelDailyMe";
			this.lblRelDailyMe.Size = new System.Drawing.Size(80, 23);
			this.lblRelDailyMe.TabIndex = 406;
			this.lblRelDailyMe.Text = "Daily Score:";
			this.lblRelDailyMe.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// chkRelEnemyMe
			// 
			this.chkRelEnemyMe.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkRelEnemyMe.Location = new System.Drawing.Point(8, 88);
			this.chkRelEnemyMe.Name = "chkRelEnemyMe";
			this.chkRelEnemyMe.Size = new System.Drawing.Size(88, 16);
			this.chkRelEnemyMe.TabIndex = 411;
			this.chkRelEnemyMe.Text = "Enemy";
			this.chkRelEnemyMe.CheckedChanged += new System.EventHandler(this.chkRelEnemyMe_CheckedChanged);
			// 
			// chkRelBestFriendMe
			// 
			this.chkRelBestFriendMe.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkRelBestFriendMe.Location = new System.Drawing.Point(8, 120);
			this.chkRelBestFriendMe.Name = "chkRelBestFriendMe";
			this.chkRelBestFriendMe.Size = new System.Drawing.Size(88, 16);
			this.chkRelBestFriendMe.TabIndex = 413;
			this.chkRelBestFriendMe.Text = "Best Friend";
			this.chkRelBestFriendMe.CheckedChanged += new System.EventHandler(this.chkRelBestFriendMe_CheckedChanged);
			// 
			// chkRelFriendMe
			// 
			this.chkRelFriendMe.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkRelFriendMe.Location = new System.Drawing.Point(8, 104);
			this.chkRelFriendMe.Name = "chkRelFriendMe";
			this.chkRelFriendMe.Size = new System.Drawing.Size(88, 16);
			this.chkRelFriendMe.TabIndex = 412;
			this.chkRelFriendMe.Text = "Friend";
			this.chkRelFriendMe.CheckedChanged += new System.EventHandler(this.chkRelFriendMe_CheckedChanged);
			// 
			// chkRelCrushMe
			// 
			this.chkRelCrushMe.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkRelCrushMe.Location = new System.Drawing.Point(8, 136);
			this.chkRelCrushMe.Name = "chkRelCrushMe";
			this.chkRelCrushMe.Size = new System.Drawing.Size(88, 16);
			this.chkRelCrushMe.TabIndex = 414;
			this.chkRelCrushMe.Text = "Crush";
			this.chkRelCrushMe.CheckedChanged += new System.EventHandler(this.chkRelCrushMe_CheckedChanged);
			// 
			// chkRelLoveMe
			// 
			this.chkRelLoveMe.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkRelLoveMe.Location = new System.Drawing.Point(104, 72);
			this.chkRelLoveMe.Name = "chkRelLoveMe";
			this.chkRelLoveMe.Size = new System.Drawing.Size(96, 16);
			this.chkRelLoveMe.TabIndex = 415;
			this.chkRelLoveMe.Text = "Love";
			this.chkRelLoveMe.CheckedChanged += new System.EventHandler(this.chkRelLoveMe_CheckedChanged);
			// 
			// chkRelEngagedMe
			// 
			this.chkRelEngagedMe.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkRelEngagedMe.Location = new System.Drawing.Point(104, 104);
			this.chkRelEngagedMe.Name = "chkRelEngagedMe";
			this.chkRelEngagedMe.Size = new System.Drawing.Size(96, 16);
			this.chkRelEngagedMe.TabIndex = 417;
			this.chkRelEngagedMe.Text = "Engaged";
			this.chkRelEngagedMe.CheckedChanged += new System.EventHandler(this.chkRelEngagedMe_CheckedChanged);
			// 
			// chkRelSteadyMe
			// 
			this.chkRelSteadyMe.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkRelSteadyMe.Location = new System.Drawing.Point(104, 88);
			this.chkRelSteadyMe.Name = "chkRelSteadyMe";
			this.chkRelSteadyMe.Size = new System.Drawing.Size(96, 16);
			this.chkRelSteadyMe.TabIndex = 416;
			this.chkRelSteadyMe.Text = "Going Steady";
			this.chkRelSteadyMe.CheckedChanged += new System.EventHandler(this.chkRelSteadyMe_CheckedChanged);
			// 
			// chkRelFamilyMe
			// 
			this.chkRelFamilyMe.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkRelFamilyMe.Location = new System.Drawing.Point(104, 136);
			this.chkRelFamilyMe.Name = "chkRelFamilyMe";
			this.chkRelFamilyMe.Size = new System.Drawing.Size(96, 16);
			this.chkRelFamilyMe.TabIndex = 419;
			this.chkRelFamilyMe.Text = "Family";
			this.chkRelFamilyMe.CheckedChanged += new System.EventHandler(this.chkRelFamilyMe_CheckedChanged);
			// 
			// chkRelMarriedMe
			// 
			this.chkRelMarriedMe.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkRelMarriedMe.Location = new System.Drawing.Point(104, 120);
			this.chkRelMarriedMe.Name = "chkRelMarriedMe";
			this.chkRelMarriedMe.Size = new System.Drawing.Size(96, 16);
			this.chkRelMarriedMe.TabIndex = 418;
			this.chkRelMarriedMe.Text = "Married";
			this.chkRelMarriedMe.CheckedChanged += new System.EventHandler(this.chkRelMarriedMe_CheckedChanged);
			// 
			// cboRelFamTypeMe
			// 
			this.cboRelFamTypeMe.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboRelFamTypeMe.Items.AddRange(new object[] {
																 "Parent",
																 "Child",
																 "Sibling",
																 "Grandparent",
																 "Grandchild",
																 "Uncle/Aunt",
																 "Niece/Nephew",
																 "Cousin",
																 "Spouse"});
			this.cboRelFamTypeMe.Location = new System.Drawing.Point(104, 160);
			this.cboRelFamTypeMe.Name = "cboRelFamTypeMe";
			this.cboRelFamTypeMe.Size = new System.Drawing.Size(96, 21);
			this.cboRelFamTypeMe.TabIndex = 420;
			this.cboRelFamTypeMe.SelectedIndexChanged += new System.EventHandler(this.cboRelFamTypeMe_SelectedIndexChanged);
			// 
			// grpRelations
			// 
			this.grpRelations.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.grpRelations.Controls.AddRange(new System.Windows.Forms.Control[] {
																					   this.cboRelPotentials,
																					   this.btnRelDelete,
																					   this.btnRelAdd,
																					   this.lstRelations});
			this.grpRelations.Enabled = false;
			this.grpRelations.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.grpRelations.Location = new System.Drawing.Point(8, 8);
			this.grpRelations.Name = "grpRelations";
			this.grpRelations.Size = new System.Drawing.Size(376, 216);
			this.grpRelations.TabIndex = 400;
			this.grpRelations.TabStop = false;
			this.grpRelations.Text = "Current Relationships";
			// 
			// cboRelPotentials
			// 
			this.cboRelPotentials.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.cboRelPotentials.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboRelPotentials.Enabled = false;
			this.cboRelPotentials.Location = new System.Drawing.Point(8, 152);
			this.cboRelPotentials.Name = "cboRelPotentials";
			this.cboRelPotentials.Size = new System.Drawing.Size(208, 21);
			this.cboRelPotentials.TabIndex = 402;
			this.cboRelPotentials.SelectedIndexChanged += new System.EventHandler(this.cboRelPotentials_SelectedIndexChanged);
			// 
			// btnRelDelete
			// 
			this.btnRelDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnRelDelete.Enabled = false;
			this.btnRelDelete.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnRelDelete.Location = new System.Drawing.Point(200, 184);
			this.btnRelDelete.Name = "btnRelDelete";
			this.btnRelDelete.Size = new System.Drawing.Size(168, 23);
			this.btnRelDelete.TabIndex = 404;
			this.btnRelDelete.Text = "Delete Selected Relation";
			this.btnRelDelete.Click += new System.EventHandler(this.btnRelDelete_Click);
			// 
			// btnRelAdd
			// 
			this.btnRelAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnRelAdd.Enabled = false;
			this.btnRelAdd.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnRelAdd.Location = new System.Drawing.Point(8, 184);
			this.btnRelAdd.Name = "btnRelAdd";
			this.btnRelAdd.Size = new System.Drawing.Size(168, 23);
			this.btnRelAdd.TabIndex = 403;
			this.btnRelAdd.Text = "Add to Relations";
			this.btnRelAdd.Click += new System.EventHandler(this.btnRelAdd_Click);
			// 
			// lstRelations
			// 
			this.lstRelations.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.lstRelations.IntegralHeight = false;
			this.lstRelations.Location = new System.Drawing.Point(8, 16);
			this.lstRelations.Name = "lstRelations";
			this.lstRelations.Size = new System.Drawing.Size(360, 120);
			this.lstRelations.TabIndex = 401;
			this.lstRelations.SelectedIndexChanged += new System.EventHandler(this.lstRelations_SelectedIndexChanged);
			// 
			// tpMisc
			// 
			this.tpMisc.Controls.AddRange(new System.Windows.Forms.Control[] {
																				 this.txtNeighborID,
																				 this.label19,
																				 this.txtPriority,
																				 this.label17,
																				 this.txtGreet,
																				 this.label16,
																				 this.txtVisitorSchedule,
																				 this.label15,
																				 this.txtAutonomyLvl,
																				 this.label13,
																				 this.txtIconFlags,
																				 this.label12,
																				 this.txtSocialMenuID,
																				 this.label11,
																				 this.txtPrivate,
																				 this.label10,
																				 this.txtLingerHouse,
																				 this.label9,
																				 this.txtNoInterrupt,
																				 this.label7,
																				 this.txtFootprint,
																				 this.label6,
																				 this.txtRenderFlags,
																				 this.label1});
			this.tpMisc.Location = new System.Drawing.Point(4, 22);
			this.tpMisc.Name = "tpMisc";
			this.tpMisc.Size = new System.Drawing.Size(824, 230);
			this.tpMisc.TabIndex = 5;
			this.tpMisc.Text = "Misc";
			// 
			// txtNeighborID
			// 
			this.txtNeighborID.Location = new System.Drawing.Point(128, 8);
			this.txtNeighborID.Name = "txtNeighborID";
			this.txtNeighborID.ReadOnly = true;
			this.txtNeighborID.Size = new System.Drawing.Size(56, 20);
			this.txtNeighborID.TabIndex = 501;
			this.txtNeighborID.Text = "";
			// 
			// label19
			// 
			this.label19.Location = new System.Drawing.Point(8, 8);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(120, 24);
			this.label19.TabIndex = 500;
			this.label19.Text = "neighbor id";
			this.label19.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtPriority
			// 
			this.txtPriority.Location = new System.Drawing.Point(128, 32);
			this.txtPriority.Name = "txtPriority";
			this.txtPriority.ReadOnly = true;
			this.txtPriority.Size = new System.Drawing.Size(56, 20);
			this.txtPriority.TabIndex = 503;
			this.txtPriority.Text = "";
			// 
			// label17
			// 
			this.label17.Location = new System.Drawing.Point(8, 32);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(120, 24);
			this.label17.TabIndex = 502;
			this.label17.Text = "Priority";
			this.label17.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtGreet
			// 
			this.txtGreet.Location = new System.Drawing.Point(128, 56);
			this.txtGreet.Name = "txtGreet";
			this.txtGreet.ReadOnly = true;
			this.txtGreet.Size = new System.Drawing.Size(56, 20);
			this.txtGreet.TabIndex = 505;
			this.txtGreet.Text = "";
			// 
			// label16
			// 
			this.label16.Location = new System.Drawing.Point(8, 56);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(120, 24);
			this.label16.TabIndex = 504;
			this.label16.Text = "Greet Status";
			this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtVisitorSchedule
			// 
			this.txtVisitorSchedule.Location = new System.Drawing.Point(128, 80);
			this.txtVisitorSchedule.Name = "txtVisitorSchedule";
			this.txtVisitorSchedule.ReadOnly = true;
			this.txtVisitorSchedule.Size = new System.Drawing.Size(56, 20);
			this.txtVisitorSchedule.TabIndex = 507;
			this.txtVisitorSchedule.Text = "";
			// 
			// label15
			// 
			this.label15.Location = new System.Drawing.Point(8, 80);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(120, 24);
			this.label15.TabIndex = 506;
			this.label15.Text = "visitor schedule";
			this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtAutonomyLvl
			// 
			this.txtAutonomyLvl.Location = new System.Drawing.Point(320, 8);
			this.txtAutonomyLvl.Name = "txtAutonomyLvl";
			this.txtAutonomyLvl.ReadOnly = true;
			this.txtAutonomyLvl.Size = new System.Drawing.Size(56, 20);
			this.txtAutonomyLvl.TabIndex = 509;
			this.txtAutonomyLvl.Text = "";
			// 
			// label13
			// 
			this.label13.Location = new System.Drawing.Point(200, 8);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(120, 24);
			this.label13.TabIndex = 508;
			this.label13.Text = "autonomy level";
			this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtIconFlags
			// 
			this.txtIconFlags.Location = new System.Drawing.Point(320, 32);
			this.txtIconFlags.Name = "txtIconFlags";
			this.txtIconFlags.ReadOnly = true;
			this.txtIconFlags.Size = new System.Drawing.Size(56, 20);
			this.txtIconFlags.TabIndex = 511;
			this.txtIconFlags.Text = "";
			// 
			// label12
			// 
			this.label12.Location = new System.Drawing.Point(200, 32);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(120, 24);
			this.label12.TabIndex = 510;
			this.label12.Text = "Sim UI Icon Flags";
			this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtSocialMenuID
			// 
			this.txtSocialMenuID.Location = new System.Drawing.Point(320, 56);
			this.txtSocialMenuID.Name = "txtSocialMenuID";
			this.txtSocialMenuID.ReadOnly = true;
			this.txtSocialMenuID.Size = new System.Drawing.Size(56, 20);
			this.txtSocialMenuID.TabIndex = 513;
			this.txtSocialMenuID.Text = "";
			// 
			// label11
			// 
			this.label11.Location = new System.Drawing.Point(200, 56);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(120, 24);
			this.label11.TabIndex = 512;
			this.label11.Text = "Social Menu Obj ID";
			this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtPrivate
			// 
			this.txtPrivate.Location = new System.Drawing.Point(320, 80);
			this.txtPrivate.Name = "txtPrivate";
			this.txtPrivate.ReadOnly = true;
			this.txtPrivate.Size = new System.Drawing.Size(56, 20);
			this.txtPrivate.TabIndex = 515;
			this.txtPrivate.Text = "";
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(200, 80);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(120, 24);
			this.label10.TabIndex = 514;
			this.label10.Text = "private";
			this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtLingerHouse
			// 
			this.txtLingerHouse.Location = new System.Drawing.Point(512, 8);
			this.txtLingerHouse.Name = "txtLingerHouse";
			this.txtLingerHouse.ReadOnly = true;
			this.txtLingerHouse.Size = new System.Drawing.Size(56, 20);
			this.txtLingerHouse.TabIndex = 517;
			this.txtLingerHouse.Text = "";
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(392, 8);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(120, 24);
			this.label9.TabIndex = 516;
			this.label9.Text = "lingering house num";
			this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtNoInterrupt
			// 
			this.txtNoInterrupt.Location = new System.Drawing.Point(512, 32);
			this.txtNoInterrupt.Name = "txtNoInterrupt";
			this.txtNoInterrupt.ReadOnly = true;
			this.txtNoInterrupt.Size = new System.Drawing.Size(56, 20);
			this.txtNoInterrupt.TabIndex = 519;
			this.txtNoInterrupt.Text = "";
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(392, 32);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(120, 24);
			this.label7.TabIndex = 518;
			this.label7.Text = "non-interruptible";
			this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtFootprint
			// 
			this.txtFootprint.Location = new System.Drawing.Point(512, 56);
			this.txtFootprint.Name = "txtFootprint";
			this.txtFootprint.ReadOnly = true;
			this.txtFootprint.Size = new System.Drawing.Size(56, 20);
			this.txtFootprint.TabIndex = 521;
			this.txtFootprint.Text = "";
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(392, 56);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(120, 24);
			this.label6.TabIndex = 520;
			this.label6.Text = "footprint extension";
			this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtRenderFlags
			// 
			this.txtRenderFlags.Location = new System.Drawing.Point(512, 80);
			this.txtRenderFlags.Name = "txtRenderFlags";
			this.txtRenderFlags.ReadOnly = true;
			this.txtRenderFlags.Size = new System.Drawing.Size(56, 20);
			this.txtRenderFlags.TabIndex = 523;
			this.txtRenderFlags.Text = "";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(392, 80);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(120, 24);
			this.label1.TabIndex = 522;
			this.label1.Text = "Render Display Flags";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblFamNum
			// 
			this.lblFamNum.Location = new System.Drawing.Point(592, 40);
			this.lblFamNum.Name = "lblFamNum";
			this.lblFamNum.Size = new System.Drawing.Size(48, 24);
			this.lblFamNum.TabIndex = 9;
			this.lblFamNum.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblFamNumLbl
			// 
			this.lblFamNumLbl.Location = new System.Drawing.Point(544, 40);
			this.lblFamNumLbl.Name = "lblFamNumLbl";
			this.lblFamNumLbl.Size = new System.Drawing.Size(48, 24);
			this.lblFamNumLbl.TabIndex = 8;
			this.lblFamNumLbl.Text = "Family #";
			this.lblFamNumLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtSimGUID
			// 
			this.txtSimGUID.Location = new System.Drawing.Point(440, 40);
			this.txtSimGUID.Name = "txtSimGUID";
			this.txtSimGUID.ReadOnly = true;
			this.txtSimGUID.Size = new System.Drawing.Size(88, 20);
			this.txtSimGUID.TabIndex = 7;
			this.txtSimGUID.Text = "";
			// 
			// lblSimGUID
			// 
			this.lblSimGUID.Location = new System.Drawing.Point(384, 40);
			this.lblSimGUID.Name = "lblSimGUID";
			this.lblSimGUID.Size = new System.Drawing.Size(56, 24);
			this.lblSimGUID.TabIndex = 6;
			this.lblSimGUID.Text = "Sim GUID";
			this.lblSimGUID.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtName
			// 
			this.txtName.Location = new System.Drawing.Point(56, 40);
			this.txtName.Name = "txtName";
			this.txtName.ReadOnly = true;
			this.txtName.Size = new System.Drawing.Size(312, 20);
			this.txtName.TabIndex = 5;
			this.txtName.Text = "";
			// 
			// lblName
			// 
			this.lblName.Location = new System.Drawing.Point(8, 40);
			this.lblName.Name = "lblName";
			this.lblName.Size = new System.Drawing.Size(40, 24);
			this.lblName.TabIndex = 4;
			this.lblName.Text = "Name";
			this.lblName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// cboFileClass
			// 
			this.cboFileClass.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboFileClass.Enabled = false;
			this.cboFileClass.ItemHeight = 13;
			this.cboFileClass.Items.AddRange(new object[] {
															  "The Sims 2",
															  "TS2 University"});
			this.cboFileClass.Location = new System.Drawing.Point(216, 8);
			this.cboFileClass.Name = "cboFileClass";
			this.cboFileClass.Size = new System.Drawing.Size(96, 21);
			this.cboFileClass.TabIndex = 3;
			this.cboFileClass.SelectedIndexChanged += new System.EventHandler(this.cboFileClass_SelectedIndexChanged);
			// 
			// lblFileClass
			// 
			this.lblFileClass.Location = new System.Drawing.Point(160, 8);
			this.lblFileClass.Name = "lblFileClass";
			this.lblFileClass.Size = new System.Drawing.Size(56, 24);
			this.lblFileClass.TabIndex = 2;
			this.lblFileClass.Text = "File Class";
			this.lblFileClass.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtVersion
			// 
			this.txtVersion.Location = new System.Drawing.Point(56, 8);
			this.txtVersion.Name = "txtVersion";
			this.txtVersion.ReadOnly = true;
			this.txtVersion.Size = new System.Drawing.Size(88, 20);
			this.txtVersion.TabIndex = 1;
			this.txtVersion.Text = "";
			this.txtVersion.TextChanged += new System.EventHandler(this.txtVersion_TextChanged);
			// 
			// lblVersion
			// 
			this.lblVersion.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblVersion.Location = new System.Drawing.Point(8, 8);
			this.lblVersion.Name = "lblVersion";
			this.lblVersion.Size = new System.Drawing.Size(56, 24);
			this.lblVersion.TabIndex = 0;
			this.lblVersion.Text = "Version";
			this.lblVersion.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// btnMoreInfo
			// 
			this.btnMoreInfo.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnMoreInfo.Location = new System.Drawing.Point(520, 8);
			this.btnMoreInfo.Name = "btnMoreInfo";
			this.btnMoreInfo.Size = new System.Drawing.Size(200, 23);
			this.btnMoreInfo.TabIndex = 601;
			this.btnMoreInfo.Text = "Display Additional Info";
			this.btnMoreInfo.Click += new System.EventHandler(this.btnMoreInfo_Click);
			// 
			// PDATViewer
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.btnMoreInfo,
																		  this.txtVersion,
																		  this.lblVersion,
																		  this.lblFileClass,
																		  this.cboFileClass,
																		  this.btnRevert,
																		  this.tabControlData,
																		  this.lblFamNumLbl,
																		  this.lblFamNum,
																		  this.txtSimGUID,
																		  this.lblSimGUID,
																		  this.txtName,
																		  this.lblName});
			this.Name = "PDATViewer";
			this.Size = new System.Drawing.Size(832, 336);
			this.tabControlData.ResumeLayout(false);
			this.tpBasic.ResumeLayout(false);
			this.grpGhost.ResumeLayout(false);
			this.grpAge.ResumeLayout(false);
			this.grpBodyFlags.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.nudFatness)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudGenderPrefF)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudGenderPrefM)).EndInit();
			this.tpPersonality.ResumeLayout(false);
			this.grpSanityMood.ResumeLayout(false);
			this.grpPersonality.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.nudNeatBirth)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudOutgoingBirth)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudPlayfulBirth)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudActiveBirth)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudNiceBirth)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudNeatCurr)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudOutgoingCurr)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudPlayfulCurr)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudActiveCurr)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudNiceCurr)).EndInit();
			this.grpAspiration.ResumeLayout(false);
			this.grpMotive.ResumeLayout(false);
			this.grpSanityPersonality.ResumeLayout(false);
			this.tpSkills.ResumeLayout(false);
			this.grpInterests.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.nudSciFi)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudToys)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudSchool)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudAnimals)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudWeather)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudWork)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudTravel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudParanormal)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudSports)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudFashion)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudHealth)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudFood)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudCulture)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudEntertainment)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudCrime)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudEnvironment)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudMoney)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudPolitics)).EndInit();
			this.grpSkills.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.nudRomance)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudBody)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudCreativity)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudMechanical)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudCharisma)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudCooking)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudCleaning)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudLogic)).EndInit();
			this.tpWorkSchool.ResumeLayout(false);
			this.grpUni.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.nudGrade)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudGPA)).EndInit();
			this.grpCareer.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.nudCareerPerformance)).EndInit();
			this.grpRetired.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.nudRetiredLvl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudCareerLvl)).EndInit();
			this.grpSchool.ResumeLayout(false);
			this.tpRelations.ResumeLayout(false);
			this.grpRelThem.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.nudRelLifeThem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudRelDailyThem)).EndInit();
			this.grpRelMe.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.nudRelLifeMe)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudRelDailyMe)).EndInit();
			this.grpRelations.ResumeLayout(false);
			this.tpMisc.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
