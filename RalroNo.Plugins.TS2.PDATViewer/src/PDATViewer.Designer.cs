using System;
using System.ComponentModel;
using System.Drawing;
using RalroNo;
using RalroNo.Plugins;
using RalroNo.DBPF;

namespace RalroNo.Plugins.TS2
{
	public partial class PDATViewer
	{
		private void InitializeComponentPart2()
		{
			this.tpPersonality.Controls.Add(this.grpMotive);
			this.tpPersonality.Controls.Add(this.grpSanityPersonality);
			this.tpPersonality.Location = new System.Drawing.Point(4, 22);
			this.tpPersonality.Name = "tpPersonality";
			this.tpPersonality.Size = new System.Drawing.Size(824, 230);
			this.tpPersonality.TabIndex = 1;
			this.tpPersonality.Text = "Personality & Aspiration";
			this.grpSanityMood.Controls.Add(this.label26);
			this.grpSanityMood.Controls.Add(this.txtLocoMoodWeight);
			this.grpSanityMood.Controls.Add(this.label27);
			this.grpSanityMood.Controls.Add(this.txtLocoMoodID);
			this.grpSanityMood.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.grpSanityMood.Location = new System.Drawing.Point(200, 152);
			this.grpSanityMood.Name = "grpSanityMood";
			this.grpSanityMood.Size = new System.Drawing.Size(184, 72);
			this.grpSanityMood.TabIndex = 129;
			this.grpSanityMood.TabStop = false;
			this.grpSanityMood.Text = "Sanity: Mood";
			// 
			// label26
			// 
			this.label26.Location = new System.Drawing.Point(8, 16);
			this.label26.Name = "label26";
			this.label26.Size = new System.Drawing.Size(80, 24);
			this.label26.TabIndex = 130;
			this.label26.Text = "Mood Index";
			this.label26.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtLocoMoodWeight
			// 
			this.txtLocoMoodWeight.Location = new System.Drawing.Point(120, 40);
			this.txtLocoMoodWeight.Name = "txtLocoMoodWeight";
			this.txtLocoMoodWeight.ReadOnly = true;
			this.txtLocoMoodWeight.Size = new System.Drawing.Size(56, 20);
			this.txtLocoMoodWeight.TabIndex = 133;
			this.txtLocoMoodWeight.Text = "";
			// 
			// label27
			// 
			this.label27.Location = new System.Drawing.Point(8, 40);
			this.label27.Name = "label27";
			this.label27.Size = new System.Drawing.Size(80, 24);
			this.label27.TabIndex = 132;
			this.label27.Text = "Mood Weight";
			this.label27.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtLocoMoodID
			// 
			this.txtLocoMoodID.Location = new System.Drawing.Point(120, 16);
			this.txtLocoMoodID.Name = "txtLocoMoodID";
			this.txtLocoMoodID.ReadOnly = true;
			this.txtLocoMoodID.Size = new System.Drawing.Size(56, 20);
			this.txtLocoMoodID.TabIndex = 131;
			this.txtLocoMoodID.Text = "";
			// 
			// grpPersonality
			// 
			this.grpPersonality.Controls.Add(this.label14);
			this.grpPersonality.Controls.Add(this.cboZodiac);
			this.grpPersonality.Controls.Add(this.lblNeat);
			this.grpPersonality.Controls.Add(this.lblOutgoing);
			this.grpPersonality.Controls.Add(this.lblPlayful);
			this.grpPersonality.Controls.Add(this.lblActive);
			this.grpPersonality.Controls.Add(this.lblNice);
			this.grpPersonality.Controls.Add(this.lblPersonalityBirth);
			this.grpPersonality.Controls.Add(this.lblPersonalityCurrent);
			this.grpPersonality.Controls.Add(this.nudNeatBirth);
			this.grpPersonality.Controls.Add(this.nudOutgoingBirth);
			this.grpPersonality.Controls.Add(this.nudPlayfulBirth);
			this.grpPersonality.Controls.Add(this.nudActiveBirth);
			this.grpPersonality.Controls.Add(this.nudNiceBirth);
			this.grpPersonality.Controls.Add(this.nudNeatCurr);
			this.grpPersonality.Controls.Add(this.nudOutgoingCurr);
			this.grpPersonality.Controls.Add(this.nudPlayfulCurr);
			this.grpPersonality.Controls.Add(this.nudActiveCurr);
			this.grpPersonality.Controls.Add(this.nudNiceCurr);
			this.grpPersonality.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.grpPersonality.Location = new System.Drawing.Point(8, 8);
			this.grpPersonality.Name = "grpPersonality";
			this.grpPersonality.Size = new System.Drawing.Size(184, 216);
			this.grpPersonality.TabIndex = 100;
			this.grpPersonality.TabStop = false;
			this.grpPersonality.Text = "Personality";
			// 
			// label14
			// 
			this.label14.Location = new System.Drawing.Point(8, 160);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(64, 24);
			this.label14.TabIndex = 118;
			this.label14.Text = "Zodiac Sign";
			this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// cboZodiac
			// 
			this.cboZodiac.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboZodiac.Enabled = false;
			this.cboZodiac.Items.AddRange(new object[] {
															 "Aries",
															 "Taurus",
															 "Gemini",
															 "Cancer",
															 "Leo",
															 "Virgo",
															 "Libra",
															 "Scorpio",
															 "Sagittarius",
															 "Capricorn",
															 "Aquarius",
															 "Pisces"});
			this.cboZodiac.Location = new System.Drawing.Point(88, 160);
			this.cboZodiac.MaxDropDownItems = 5;
			this.cboZodiac.Name = "cboZodiac";
			this.cboZodiac.Size = new System.Drawing.Size(88, 21);
			this.cboZodiac.TabIndex = 119;
			this.cboZodiac.SelectedIndexChanged += new System.EventHandler(this.cboZodiac_SelectedIndexChanged);
			// 
			// lblNeat
			// 
			this.lblNeat.Location = new System.Drawing.Point(8, 32);
			this.lblNeat.Name = "lblNeat";
			this.lblNeat.Size = new System.Drawing.Size(64, 24);
			this.lblNeat.TabIndex = 103;
			this.lblNeat.Text = "Neat";
			this.lblNeat.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblOutgoing
			// 
			this.lblOutgoing.Location = new System.Drawing.Point(8, 56);
			this.lblOutgoing.Name = "lblOutgoing";
			this.lblOutgoing.Size = new System.Drawing.Size(64, 24);
			this.lblOutgoing.TabIndex = 106;
			this.lblOutgoing.Text = "Outgoing";
			this.lblOutgoing.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblPlayful
			// 
			this.lblPlayful.Location = new System.Drawing.Point(8, 104);
			this.lblPlayful.Name = "lblPlayful";
			this.lblPlayful.Size = new System.Drawing.Size(64, 24);
			this.lblPlayful.TabIndex = 112;
			this.lblPlayful.Text = "Playful";
			this.lblPlayful.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblActive
			// 
			this.lblActive.Location = new System.Drawing.Point(8, 80);
			this.lblActive.Name = "lblActive";
			this.lblActive.Size = new System.Drawing.Size(64, 24);
			this.lblActive.TabIndex = 109;
			this.lblActive.Text = "Active";
			this.lblActive.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblNice
			// 
			this.lblNice.Location = new System.Drawing.Point(8, 128);
			this.lblNice.Name = "lblNice";
			this.lblNice.Size = new System.Drawing.Size(64, 24);
			this.lblNice.TabIndex = 115;
			this.lblNice.Text = "Nice";
			this.lblNice.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblPersonalityBirth
			// 
			this.lblPersonalityBirth.Location = new System.Drawing.Point(80, 16);
			this.lblPersonalityBirth.Name = "lblPersonalityBirth";
			this.lblPersonalityBirth.Size = new System.Drawing.Size(48, 16);
			this.lblPersonalityBirth.TabIndex = 101;
			this.lblPersonalityBirth.Text = "Birth";
			this.lblPersonalityBirth.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblPersonalityCurrent
			// 
			this.lblPersonalityCurrent.Location = new System.Drawing.Point(128, 16);
			this.lblPersonalityCurrent.Name = "lblPersonalityCurrent";
			this.lblPersonalityCurrent.Size = new System.Drawing.Size(48, 16);
			this.lblPersonalityCurrent.TabIndex = 102;
			this.lblPersonalityCurrent.Text = "Current";
			this.lblPersonalityCurrent.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// nudNeatBirth
			// 
			this.nudNeatBirth.Location = new System.Drawing.Point(88, 32);
			this.nudNeatBirth.Maximum = new System.Decimal(new int[] {
																		 10,
																		 0,
																		 0,
																		 0});
			this.nudNeatBirth.Name = "nudNeatBirth";
			this.nudNeatBirth.Size = new System.Drawing.Size(40, 20);
			this.nudNeatBirth.TabIndex = 104;
			this.nudNeatBirth.ValueChanged += new System.EventHandler(this.nudNeatBirth_ValueChanged);
			// 
			// nudOutgoingBirth
			// 
			this.nudOutgoingBirth.Location = new System.Drawing.Point(88, 56);
			this.nudOutgoingBirth.Maximum = new System.Decimal(new int[] {
																			 10,
																			 0,
																			 0,
																			 0});
			this.nudOutgoingBirth.Name = "nudOutgoingBirth";
			this.nudOutgoingBirth.Size = new System.Drawing.Size(40, 20);
			this.nudOutgoingBirth.TabIndex = 107;
			this.nudOutgoingBirth.ValueChanged += new System.EventHandler(this.nudOutgoingBirth_ValueChanged);
			// 
			// nudPlayfulBirth
			// 
			this.nudPlayfulBirth.Location = new System.Drawing.Point(88, 104);
			this.nudPlayfulBirth.Maximum = new System.Decimal(new int[] {
																			10,
																			0,
																			0,
																			0});
			this.nudPlayfulBirth.Name = "nudPlayfulBirth";
			this.nudPlayfulBirth.Size = new System.Drawing.Size(40, 20);
			this.nudPlayfulBirth.TabIndex = 113;
			this.nudPlayfulBirth.ValueChanged += new System.EventHandler(this.nudPlayfulBirth_ValueChanged);
			// 
			// nudActiveBirth
			// 
			this.nudActiveBirth.Location = new System.Drawing.Point(88, 80);
			this.nudActiveBirth.Maximum = new System.Decimal(new int[] {
																		   10,
																		   0,
																		   0,
																		   0});
			this.nudActiveBirth.Name = "nudActiveBirth";
			this.nudActiveBirth.Size = new System.Drawing.Size(40, 20);
			this.nudActiveBirth.TabIndex = 110;
			this.nudActiveBirth.ValueChanged += new System.EventHandler(this.nudActiveBirth_ValueChanged);
			// 
			// nudNiceBirth
			// 
			this.nudNiceBirth.Location = new System.Drawing.Point(88, 128);
			this.nudNiceBirth.Maximum = new System.Decimal(new int[] {
																		 10,
																		 0,
																		 0,
																		 0});
			this.nudNiceBirth.Name = "nudNiceBirth";
			this.nudNiceBirth.Size = new System.Drawing.Size(40, 20);
			this.nudNiceBirth.TabIndex = 116;
			this.nudNiceBirth.ValueChanged += new System.EventHandler(this.nudNiceBirth_ValueChanged);
			// 
			// nudNeatCurr
			// 
			this.nudNeatCurr.Location = new System.Drawing.Point(136, 32);
			this.nudNeatCurr.Maximum = new System.Decimal(new int[] {
																		10,
																		0,
																		0,
																		0});
			this.nudNeatCurr.Name = "nudNeatCurr";
			this.nudNeatCurr.Size = new System.Drawing.Size(40, 20);
			this.nudNeatCurr.TabIndex = 105;
			this.nudNeatCurr.ValueChanged += new System.EventHandler(this.nudNeatCurr_ValueChanged);
			// 
			// nudOutgoingCurr
			// 
			this.nudOutgoingCurr.Location = new System.Drawing.Point(136, 56);
			this.nudOutgoingCurr.Maximum = new System.Decimal(new int[] {
																			10,
																			0,
																			0,
																			0});
			this.nudOutgoingCurr.Name = "nudOutgoingCurr";
			this.nudOutgoingCurr.Size = new System.Drawing.Size(40, 20);
			this.nudOutgoingCurr.TabIndex = 108;
			this.nudOutgoingCurr.ValueChanged += new System.EventHandler(this.nudOutgoingCurr_ValueChanged);
			// 
			// nudPlayfulCurr
			// 
			this.nudPlayfulCurr.Location = new System.Drawing.Point(136, 104);
			this.nudPlayfulCurr.Maximum = new System.Decimal(new int[] {
																		   10,
																		   0,
																		   0,
																		   0});
			this.nudPlayfulCurr.Name = "nudPlayfulCurr";
			this.nudPlayfulCurr.Size = new System.Drawing.Size(40, 20);
			this.nudPlayfulCurr.TabIndex = 114;
			this.nudPlayfulCurr.ValueChanged += new System.EventHandler(this.nudPlayfulCurr_ValueChanged);
			// 
			// nudActiveCurr
			// 
			this.nudActiveCurr.Location = new System.Drawing.Point(136, 80);
			this.nudActiveCurr.Maximum = new System.Decimal(new int[] {
																		  10,
																		  0,
																		  0,
																		  0});
			this.nudActiveCurr.Name = "nudActiveCurr";
			this.nudActiveCurr.Size = new System.Drawing.Size(40, 20);
			this.nudActiveCurr.TabIndex = 111;
			this.nudActiveCurr.ValueChanged += new System.EventHandler(this.nudActiveCurr_ValueChanged);
			// 
			// nudNiceCurr
			// 
			this.nudNiceCurr.Location = new System.Drawing.Point(136, 128);
			this.nudNiceCurr.Maximum = new System.Decimal(new int[] {
																		10,
																		0,
																		0,
																		0});
			this.nudNiceCurr.Name = "nudNiceCurr";
			this.nudNiceCurr.Size = new System.Drawing.Size(40, 20);
			this.nudNiceCurr.TabIndex = 117;
			this.nudNiceCurr.ValueChanged += new System.EventHandler(this.nudNiceCurr_ValueChanged);
			// 
			// grpAspiration
			// 
			this.grpAspiration.Controls.Add(this.txtMoodBooster);
			this.grpAspiration.Controls.Add(this.txtAspirationRaw);
			this.grpAspiration.Controls.Add(this.txtRewardPtsSpent);
			this.grpAspiration.Controls.Add(this.txtAspirationScore);
			this.grpAspiration.Controls.Add(this.txtMemScore);
			this.grpAspiration.Controls.Add(this.cboAspiration);
			this.grpAspiration.Controls.Add(this.lblAspiration);
			this.grpAspiration.Controls.Add(this.lblMemScore);
			this.grpAspiration.Controls.Add(this.lblAspirationScore);
			this.grpAspiration.Controls.Add(this.lblRewardPtsSpent);
			this.grpAspiration.Controls.Add(this.lblAspirationRaw);
			this.grpAspiration.Controls.Add(this.lblMoodBooster);
			this.grpAspiration.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.grpAspiration.Location = new System.Drawing.Point(624, 8);
			this.grpAspiration.Name = "grpAspiration";
			this.grpAspiration.Size = new System.Drawing.Size(192, 216);
			this.grpAspiration.TabIndex = 157;
			this.grpAspiration.TabStop = false;
			this.grpAspiration.Text = "Aspiration";
			// 
			// txtMoodBooster
			// 
			this.txtMoodBooster.Location = new System.Drawing.Point(128, 144);
			this.txtMoodBooster.Name = "txtMoodBooster";
			this.txtMoodBooster.Size = new System.Drawing.Size(56, 20);
			this.txtMoodBooster.TabIndex = 169;
			this.txtMoodBooster.Text = "";
			this.txtMoodBooster.TextChanged += new System.EventHandler(this.txtMoodBooster_TextChanged);
			// 
			// txtAspirationRaw
			// 
			this.txtAspirationRaw.Location = new System.Drawing.Point(128, 120);
			this.txtAspirationRaw.Name = "txtAspirationRaw";
			this.txtAspirationRaw.Size = new System.Drawing.Size(56, 20);
			this.txtAspirationRaw.TabIndex = 167;
			this.txtAspirationRaw.Text = "";
			this.txtAspirationRaw.TextChanged += new System.EventHandler(this.txtAspirationRaw_TextChanged);
			// 
			// txtRewardPtsSpent
			// 
			this.txtRewardPtsSpent.Location = new System.Drawing.Point(128, 96);
			this.txtRewardPtsSpent.Name = "txtRewardPtsSpent";
			this.txtRewardPtsSpent.Size = new System.Drawing.Size(56, 20);
			this.txtRewardPtsSpent.TabIndex = 165;
			this.txtRewardPtsSpent.Text = "";
			this.txtRewardPtsSpent.TextChanged += new System.EventHandler(this.txtRewardPtsSpent_TextChanged);
			// 
			// txtAspirationScore
			// 
			this.txtAspirationScore.Location = new System.Drawing.Point(128, 72);
			this.txtAspirationScore.Name = "txtAspirationScore";
			this.txtAspirationScore.Size = new System.Drawing.Size(56, 20);
			this.txtAspirationScore.TabIndex = 163;
			this.txtAspirationScore.Text = "";
			this.txtAspirationScore.TextChanged += new System.EventHandler(this.txtAspirationScore_TextChanged);
			// 
			// txtMemScore
			// 
			this.txtMemScore.Location = new System.Drawing.Point(128, 48);
			this.txtMemScore.Name = "txtMemScore";
			this.txtMemScore.Size = new System.Drawing.Size(56, 20);
			this.txtMemScore.TabIndex = 161;
			this.txtMemScore.Text = "";
			this.txtMemScore.TextChanged += new System.EventHandler(this.txtMemScore_TextChanged);
			// 
			// cboAspiration
			// 
			this.cboAspiration.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboAspiration.Items.AddRange(new object[] {
															   "Romance",
															   "Family",
															   "Fortune",
															   "Popularity",
															   "Knowledge",
															   "Grow Up"});
			this.cboAspiration.Location = new System.Drawing.Point(96, 16);
			this.cboAspiration.Name = "cboAspiration";
			this.cboAspiration.Size = new System.Drawing.Size(88, 21);
			this.cboAspiration.TabIndex = 159;
			this.cboAspiration.SelectedIndexChanged += new System.EventHandler(this.cboAspiration_SelectedIndexChanged);
			// 
			// lblAspiration
			// 
			this.lblAspiration.Location = new System.Drawing.Point(8, 16);
			this.lblAspiration.Name = "lblAspiration";
			this.lblAspiration.Size = new System.Drawing.Size(120, 24);
			this.lblAspiration.TabIndex = 158;
			this.lblAspiration.Text = "Aspiration";
			this.lblAspiration.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblMemScore
			// 
			this.lblMemScore.Location = new System.Drawing.Point(8, 48);
			this.lblMemScore.Name = "lblMemScore";
			this.lblMemScore.Size = new System.Drawing.Size(120, 24);
			this.lblMemScore.TabIndex = 160;
			this.lblMemScore.Text = "Memory Score";
			this.lblMemScore.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblAspirationScore
			// 
			this.lblAspirationScore.Location = new System.Drawing.Point(8, 72);
			this.lblAspirationScore.Name = "lblAspirationScore";
			this.lblAspirationScore.Size = new System.Drawing.Size(120, 24);
			this.lblAspirationScore.TabIndex = 162;
			this.lblAspirationScore.Text = "Aspiration Score";
			this.lblAspirationScore.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblRewardPtsSpent
			// 
			this.lblRewardPtsSpent.Location = new System.Drawing.Point(8, 96);
			this.lblRewardPtsSpent.Name = "lblRewardPtsSpent";
			this.lblRewardPtsSpent.Size = new System.Drawing.Size(120, 24);
			this.lblRewardPtsSpent.TabIndex = 164;
			this.lblRewardPtsSpent.Text = "Reward Points Spent";
			this.lblRewardPtsSpent.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblAspirationRaw
			// 
			this.lblAspirationRaw.Location = new System.Drawing.Point(8, 120);
			this.lblAspirationRaw.Name = "lblAspirationRaw";
			this.lblAspirationRaw.Size = new System.Drawing.Size(120, 24);
			this.lblAspirationRaw.TabIndex = 166;
			this.lblAspirationRaw.Text = "Aspiration Score: Raw";
			this.lblAspirationRaw.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblMoodBooster
			// 
			this.lblMoodBooster.Location = new System.Drawing.Point(8, 144);
			this.lblMoodBooster.Name = "lblMoodBooster";
			this.lblMoodBooster.Size = new System.Drawing.Size(120, 24);
			this.lblMoodBooster.TabIndex = 168;
			this.lblMoodBooster.Text = "Mood Booster";
			this.lblMoodBooster.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// grpMotive
			// 
			this.grpMotive.Controls.Add(this.txtSocialFam);
			this.grpMotive.Controls.Add(this.lblSocialFam);
			this.grpMotive.Controls.Add(this.chkMotiveStatic);
			this.grpMotive.Controls.Add(this.lblMotiveStatic);
			this.grpMotive.Controls.Add(this.txtFun);
			this.grpMotive.Controls.Add(this.lblFun);
			this.grpMotive.Controls.Add(this.txtSocial);
			this.grpMotive.Controls.Add(this.txtHygiene);
			this.grpMotive.Controls.Add(this.txtEnergy);
			this.grpMotive.Controls.Add(this.txtBladder);
			this.grpMotive.Controls.Add(this.txtComfort);
			this.grpMotive.Controls.Add(this.txtHunger);
			this.grpMotive.Controls.Add(this.lblSocial);
			this.grpMotive.Controls.Add(this.lblHunger);
			this.grpMotive.Controls.Add(this.lblComfort);
			this.grpMotive.Controls.Add(this.lblBladder);
			this.grpMotive.Controls.Add(this.lblEnergy);
			this.grpMotive.Controls.Add(this.lblHygiene);
			this.grpMotive.Controls.Add(this.txtMotiveEnvOver);
			this.grpMotive.Controls.Add(this.lblMotiveEnvOver);
			this.grpMotive.Controls.Add(this.lblMotiveNot);
			this.grpMotive.Controls.Add(this.txtMotiveNot);
			this.grpMotive.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.grpMotive.Location = new System.Drawing.Point(392, 8);
			this.grpMotive.Name = "grpMotive";
			this.grpMotive.Size = new System.Drawing.Size(224, 216);
			this.grpMotive.TabIndex = 134;
			this.grpMotive.TabStop = false;
			this.grpMotive.Text = "Motive Decay";
			// 
			// txtSocialFam
			// 
			this.txtSocialFam.Enabled = false;
			this.txtSocialFam.Location = new System.Drawing.Point(176, 72);
			this.txtSocialFam.Name = "txtSocialFam";
			this.txtSocialFam.Size = new System.Drawing.Size(40, 20);
			this.txtSocialFam.TabIndex = 148;
			this.txtSocialFam.Text = "";
			this.txtSocialFam.TextChanged += new System.EventHandler(this.txtSocialFam_TextChanged);
			// 
			// lblSocialFam
			// 
			this.lblSocialFam.Location = new System.Drawing.Point(128, 72);
			this.lblSocialFam.Name = "lblSocialFam";
			this.lblSocialFam.Size = new System.Drawing.Size(48, 24);
			this.lblSocialFam.TabIndex = 147;
			this.lblSocialFam.Text = "unused";
			this.lblSocialFam.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// chkMotiveStatic
			// 
			this.chkMotiveStatic.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkMotiveStatic.Location = new System.Drawing.Point(88, 24);
			this.chkMotiveStatic.Name = "chkMotiveStatic";
			this.chkMotiveStatic.Size = new System.Drawing.Size(16, 16);
			this.chkMotiveStatic.TabIndex = 136;
			this.chkMotiveStatic.CheckedChanged += new System.EventHandler(this.chkMotiveStatic_CheckedChanged);
			// 
			// lblMotiveStatic
			// 
			this.lblMotiveStatic.Location = new System.Drawing.Point(8, 24);
			this.lblMotiveStatic.Name = "lblMotiveStatic";
			this.lblMotiveStatic.Size = new System.Drawing.Size(88, 16);
			this.lblMotiveStatic.TabIndex = 135;
			this.lblMotiveStatic.Text = "Motives Static?";
			this.lblMotiveStatic.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtFun
			// 
			this.txtFun.Location = new System.Drawing.Point(176, 120);
			this.txtFun.Name = "txtFun";
			this.txtFun.Size = new System.Drawing.Size(40, 20);
			this.txtFun.TabIndex = 152;
			this.txtFun.Text = "";
			this.txtFun.TextChanged += new System.EventHandler(this.txtFun_TextChanged);
			// 
			// lblFun
			// 
			this.lblFun.Location = new System.Drawing.Point(136, 120);
			this.lblFun.Name = "lblFun";
			this.lblFun.Size = new System.Drawing.Size(40, 24);
			this.lblFun.TabIndex = 151;
			this.lblFun.Text = "Fun";
			this.lblFun.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtSocial
			// 
			this.txtSocial.Location = new System.Drawing.Point(176, 96);
			this.txtSocial.Name = "txtSocial";
			this.txtSocial.Size = new System.Drawing.Size(40, 20);
			this.txtSocial.TabIndex = 150;
			this.txtSocial.Text = "";
			this.txtSocial.TextChanged += new System.EventHandler(this.txtSocial_TextChanged);
			// 
			// txtHygiene
			// 
			this.txtHygiene.Location = new System.Drawing.Point(176, 48);
			this.txtHygiene.Name = "txtHygiene";
			this.txtHygiene.Size = new System.Drawing.Size(40, 20);
			this.txtHygiene.TabIndex = 146;
			this.txtHygiene.Text = "";
			this.txtHygiene.TextChanged += new System.EventHandler(this.txtHygiene_TextChanged);
			// 
			// txtEnergy
			// 
			this.txtEnergy.Location = new System.Drawing.Point(56, 120);
			this.txtEnergy.Name = "txtEnergy";
			this.txtEnergy.Size = new System.Drawing.Size(40, 20);
			this.txtEnergy.TabIndex = 144;
			this.txtEnergy.Text = "";
			this.txtEnergy.TextChanged += new System.EventHandler(this.txtEnergy_TextChanged);
			// 
			// txtBladder
			// 
			this.txtBladder.Location = new System.Drawing.Point(56, 96);
			this.txtBladder.Name = "txtBladder";
			this.txtBladder.Size = new System.Drawing.Size(40, 20);
			this.txtBladder.TabIndex = 142;
			this.txtBladder.Text = "";
			this.txtBladder.TextChanged += new System.EventHandler(this.txtBladder_TextChanged);
			// 
			// txtComfort
			// 
			this.txtComfort.Location = new System.Drawing.Point(56, 72);
			this.txtComfort.Name = "txtComfort";
			this.txtComfort.Size = new System.Drawing.Size(40, 20);
			this.txtComfort.TabIndex = 140;
			this.txtComfort.Text = "";
			this.txtComfort.TextChanged += new System.EventHandler(this.txtComfort_TextChanged);
			// 
			// txtHunger
			// 
			this.txtHunger.Location = new System.Drawing.Point(56, 48);
			this.txtHunger.Name = "txtHunger";
			this.txtHunger.Size = new System.Drawing.Size(40, 20);
			this.txtHunger.TabIndex = 138;
			this.txtHunger.Text = "";
			this.txtHunger.TextChanged += new System.EventHandler(this.txtHunger_TextChanged);
			// 
			// lblSocial
			// 
			this.lblSocial.Location = new System.Drawing.Point(136, 96);
			this.lblSocial.Name = "lblSocial";
			this.lblSocial.Size = new System.Drawing.Size(40, 24);
			this.lblSocial.TabIndex = 149;
			this.lblSocial.Text = "Social";
			this.lblSocial.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblHunger
			// 
			this.lblHunger.Location = new System.Drawing.Point(8, 48);
			this.lblHunger.Name = "lblHunger";
			this.lblHunger.Size = new System.Drawing.Size(48, 24);
			this.lblHunger.TabIndex = 137;
			this.lblHunger.Text = "Hunger";
			this.lblHunger.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblComfort
			// 
			this.lblComfort.Location = new System.Drawing.Point(8, 72);
			this.lblComfort.Name = "lblComfort";
			this.lblComfort.Size = new System.Drawing.Size(48, 24);
			this.lblComfort.TabIndex = 139;
			this.lblComfort.Text = "Comfort";
			this.lblComfort.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblBladder
			// 
			this.lblBladder.Location = new System.Drawing.Point(8, 96);
			this.lblBladder.Name = "lblBladder";
			this.lblBladder.Size = new System.Drawing.Size(48, 24);
			this.lblBladder.TabIndex = 141;
			this.lblBladder.Text = "Bladder";
			this.lblBladder.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblEnergy
			// 
			this.lblEnergy.Location = new System.Drawing.Point(8, 120);
			this.lblEnergy.Name = "lblEnergy";
			this.lblEnergy.Size = new System.Drawing.Size(48, 24);
			this.lblEnergy.TabIndex = 143;
			this.lblEnergy.Text = "Energy";
			this.lblEnergy.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblHygiene
			// 
			this.lblHygiene.Location = new System.Drawing.Point(128, 48);
			this.lblHygiene.Name = "lblHygiene";
			this.lblHygiene.Size = new System.Drawing.Size(48, 24);
			this.lblHygiene.TabIndex = 145;
			this.lblHygiene.Text = "Hygiene";
			this.lblHygiene.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtMotiveEnvOver
			// 
			this.txtMotiveEnvOver.Location = new System.Drawing.Point(160, 176);
			this.txtMotiveEnvOver.Name = "txtMotiveEnvOver";
			this.txtMotiveEnvOver.ReadOnly = true;
			this.txtMotiveEnvOver.Size = new System.Drawing.Size(56, 20);
			this.txtMotiveEnvOver.TabIndex = 156;
			this.txtMotiveEnvOver.Text = "";
			this.txtMotiveEnvOver.TextChanged += new System.EventHandler(this.txtMotiveEnvOver_TextChanged);
			// 
			// lblMotiveEnvOver
			// 
			this.lblMotiveEnvOver.Location = new System.Drawing.Point(8, 176);
			this.lblMotiveEnvOver.Name = "lblMotiveEnvOver";
			this.lblMotiveEnvOver.Size = new System.Drawing.Size(152, 24);
			this.lblMotiveEnvOver.TabIndex = 155;
			this.lblMotiveEnvOver.Text = "Environment Score Override";
			this.lblMotiveEnvOver.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblMotiveNot
			// 
			this.lblMotiveNot.Location = new System.Drawing.Point(8, 152);
			this.lblMotiveNot.Name = "lblMotiveNot";
			this.lblMotiveNot.Size = new System.Drawing.Size(112, 24);
			this.lblMotiveNot.TabIndex = 153;
			this.lblMotiveNot.Text = "Motives Not in Mood";
			this.lblMotiveNot.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtMotiveNot
			// 
			this.txtMotiveNot.Location = new System.Drawing.Point(160, 152);
			this.txtMotiveNot.Name = "txtMotiveNot";
			this.txtMotiveNot.ReadOnly = true;
			this.txtMotiveNot.Size = new System.Drawing.Size(56, 20);
			this.txtMotiveNot.TabIndex = 154;
			this.txtMotiveNot.Text = "";
			this.txtMotiveNot.TextChanged += new System.EventHandler(this.txtMotiveNot_TextChanged);
			// 
			// grpSanityPersonality
			// 
			this.grpSanityPersonality.Controls.Add(this.label25);
			this.grpSanityPersonality.Controls.Add(this.txtLocoPersID);
			this.grpSanityPersonality.Controls.Add(this.label24);
			this.grpSanityPersonality.Controls.Add(this.txtLocoPersWeight);
			this.grpSanityPersonality.Controls.Add(this.label22);
			this.grpSanityPersonality.Controls.Add(this.txtLocoWeight1);
			this.grpSanityPersonality.Controls.Add(this.label23);
			this.grpSanityPersonality.Controls.Add(this.txtLocoWeight0);
			this.grpSanityPersonality.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.grpSanityPersonality.Location = new System.Drawing.Point(200, 8);
			this.grpSanityPersonality.Name = "grpSanityPersonality";
			this.grpSanityPersonality.Size = new System.Drawing.Size(184, 136);
			this.grpSanityPersonality.TabIndex = 120;
			this.grpSanityPersonality.TabStop = false;
			this.grpSanityPersonality.Text = "Sanity: Personality";
			// 
			// label25
			// 
			this.label25.Location = new System.Drawing.Point(8, 88);
			this.label25.Name = "label25";
			this.label25.Size = new System.Drawing.Size(104, 24);
			this.label25.TabIndex = 127;
			this.label25.Text = "Personality Weight";
			this.label25.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtLocoPersID
			// 
			this.txtLocoPersID.Location = new System.Drawing.Point(120, 64);
			this.txtLocoPersID.Name = "txtLocoPersID";
			this.txtLocoPersID.ReadOnly = true;
			this.txtLocoPersID.Size = new System.Drawing.Size(56, 20);
			this.txtLocoPersID.TabIndex = 126;
			this.txtLocoPersID.Text = "";
			// 
			// label24
			// 
			this.label24.Location = new System.Drawing.Point(8, 64);
			this.label24.Name = "label24";
			this.label24.Size = new System.Drawing.Size(104, 24);
			this.label24.TabIndex = 125;
			this.label24.Text = "Personality Index";
			this.label24.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtLocoPersWeight
			// 
			this.txtLocoPersWeight.Location = new System.Drawing.Point(120, 88);
			this.txtLocoPersWeight.Name = "txtLocoPersWeight";
			this.txtLocoPersWeight.ReadOnly = true;
			this.txtLocoPersWeight.Size = new System.Drawing.Size(56, 20);
			this.txtLocoPersWeight.TabIndex = 128;
			this.txtLocoPersWeight.Text = "";
			// 
			// label22
			// 
			this.label22.Location = new System.Drawing.Point(8, 16);
			this.label22.Name = "label22";
			this.label22.Size = new System.Drawing.Size(104, 24);
			this.label22.TabIndex = 121;
			this.label22.Text = "Balance: Left";
			this.label22.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtLocoWeight1
			// 
			this.txtLocoWeight1.Location = new System.Drawing.Point(120, 40);
			this.txtLocoWeight1.Name = "txtLocoWeight1";
			this.txtLocoWeight1.ReadOnly = true;
			this.txtLocoWeight1.Size = new System.Drawing.Size(56, 20);
			this.txtLocoWeight1.TabIndex = 124;
			this.txtLocoWeight1.Text = "";
			// 
			// label23
			// 
			this.label23.Location = new System.Drawing.Point(8, 40);
			this.label23.Name = "label23";
			this.label23.Size = new System.Drawing.Size(104, 24);
			this.label23.TabIndex = 123;
			this.label23.Text = "Balance: Right";
			this.label23.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtLocoWeight0
			// 
			this.txtLocoWeight0.Location = new System.Drawing.Point(120, 16);
			this.txtLocoWeight0.Name = "txtLocoWeight0";
			this.txtLocoWeight0.ReadOnly = true;
			this.txtLocoWeight0.Size = new System.Drawing.Size(56, 20);
			this.txtLocoWeight0.TabIndex = 122;
			this.txtLocoWeight0.Text = "";
			this.tpSkills.Controls.Add(this.grpInterests);
			this.tpSkills.Controls.Add(this.grpSkills);
			this.tpSkills.Location = new System.Drawing.Point(4, 22);
			this.tpSkills.Name = "tpSkills";
			this.tpSkills.Size = new System.Drawing.Size(824, 230);
			this.tpSkills.TabIndex = 6;
			this.tpSkills.Text = "Skills & Interests";
			this.grpInterests.Controls.Add(this.lblISciFi);
			this.grpInterests.Controls.Add(this.lblIToys);
			this.grpInterests.Controls.Add(this.lblISchool);
			this.grpInterests.Controls.Add(this.lblIAnimals);
			this.grpInterests.Controls.Add(this.lblIWeather);
			this.grpInterests.Controls.Add(this.lblIWork);
			this.grpInterests.Controls.Add(this.lblITravel);
			this.grpInterests.Controls.Add(this.lblIPara);
			this.grpInterests.Controls.Add(this.lblISports);
			this.grpInterests.Controls.Add(this.lblIFashion);
			this.grpInterests.Controls.Add(this.lblIHealth);
			this.grpInterests.Controls.Add(this.nudSciFi);
			this.grpInterests.Controls.Add(this.nudToys);
			this.grpInterests.Controls.Add(this.nudSchool);
			this.grpInterests.Controls.Add(this.nudAnimals);
			this.grpInterests.Controls.Add(this.nudWeather);
			this.grpInterests.Controls.Add(this.nudWork);
			this.grpInterests.Controls.Add(this.nudTravel);
			this.grpInterests.Controls.Add(this.nudParanormal);
			this.grpInterests.Controls.Add(this.nudSports);
			this.grpInterests.Controls.Add(this.nudFashion);
			this.grpInterests.Controls.Add(this.nudHealth);
			this.grpInterests.Controls.Add(this.nudFood);
			this.grpInterests.Controls.Add(this.nudCulture);
			this.grpInterests.Controls.Add(this.nudEntertainment);
			this.grpInterests.Controls.Add(this.nudCrime);
			this.grpInterests.Controls.Add(this.nudEnvironment);
			this.grpInterests.Controls.Add(this.nudMoney);
			this.grpInterests.Controls.Add(this.lblIFood);
			this.grpInterests.Controls.Add(this.lblICulture);
			this.grpInterests.Controls.Add(this.lblIEntertain);
			this.grpInterests.Controls.Add(this.lblICrime);
			this.grpInterests.Controls.Add(this.lblIEnviro);
			this.grpInterests.Controls.Add(this.lblIMoney);
			this.grpInterests.Controls.Add(this.lblIPolitics);
			this.grpInterests.Controls.Add(this.nudPolitics);
			this.grpInterests.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.grpInterests.Location = new System.Drawing.Point(288, 8);
			this.grpInterests.Name = "grpInterests";
			this.grpInterests.Size = new System.Drawing.Size(408, 168);
			this.grpInterests.TabIndex = 317;
			this.grpInterests.TabStop = false;
			this.grpInterests.Text = "Interests";
			// 
			// lblISciFi
			// 
			this.lblISciFi.Location = new System.Drawing.Point(280, 136);
			this.lblISciFi.Name = "lblISciFi";
			this.lblISciFi.Size = new System.Drawing.Size(64, 24);
			this.lblISciFi.TabIndex = 352;
			this.lblISciFi.Text = "SciFi";
			this.lblISciFi.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblIToys
			// 
			this.lblIToys.Location = new System.Drawing.Point(280, 112);
			this.lblIToys.Name = "lblIToys";
			this.lblIToys.Size = new System.Drawing.Size(64, 24);
			this.lblIToys.TabIndex = 350;
			this.lblIToys.Text = "Toys";
			this.lblIToys.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblISchool
			// 
			this.lblISchool.Location = new System.Drawing.Point(280, 88);
			this.lblISchool.Name = "lblISchool";
			this.lblISchool.Size = new System.Drawing.Size(64, 24);
			this.lblISchool.TabIndex = 348;
			this.lblISchool.Text = "School";
			this.lblISchool.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblIAnimals
			// 
			this.lblIAnimals.Location = new System.Drawing.Point(280, 64);
			this.lblIAnimals.Name = "lblIAnimals";
			this.lblIAnimals.Size = new System.Drawing.Size(64, 24);
			this.lblIAnimals.TabIndex = 346;
			this.lblIAnimals.Text = "Animals";
			this.lblIAnimals.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblIWeather
			// 
			this.lblIWeather.Location = new System.Drawing.Point(280, 40);
			this.lblIWeather.Name = "lblIWeather";
			this.lblIWeather.Size = new System.Drawing.Size(64, 24);
			this.lblIWeather.TabIndex = 344;
			this.lblIWeather.Text = "Weather";
			this.lblIWeather.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblIWork
			// 
			this.lblIWork.Location = new System.Drawing.Point(280, 16);
			this.lblIWork.Name = "lblIWork";
			this.lblIWork.Size = new System.Drawing.Size(64, 24);
			this.lblIWork.TabIndex = 342;
			this.lblIWork.Text = "Work";
			this.lblIWork.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblITravel
			// 
			this.lblITravel.Location = new System.Drawing.Point(144, 136);
			this.lblITravel.Name = "lblITravel";
			this.lblITravel.Size = new System.Drawing.Size(64, 24);
			this.lblITravel.TabIndex = 340;
			this.lblITravel.Text = "Travel";
			this.lblITravel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblIPara
			// 
			this.lblIPara.Location = new System.Drawing.Point(144, 112);
			this.lblIPara.Name = "lblIPara";
			this.lblIPara.Size = new System.Drawing.Size(64, 24);
			this.lblIPara.TabIndex = 338;
			this.lblIPara.Text = "Paranormal";
			this.lblIPara.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblISports
			// 
			this.lblISports.Location = new System.Drawing.Point(144, 88);
			this.lblISports.Name = "lblISports";
			this.lblISports.Size = new System.Drawing.Size(64, 24);
			this.lblISports.TabIndex = 336;
			this.lblISports.Text = "Sports";
			this.lblISports.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblIFashion
			// 
			this.lblIFashion.Location = new System.Drawing.Point(144, 64);
			this.lblIFashion.Name = "lblIFashion";
			this.lblIFashion.Size = new System.Drawing.Size(64, 24);
			this.lblIFashion.TabIndex = 334;
			this.lblIFashion.Text = "Fashion";
			this.lblIFashion.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblIHealth
			// 
			this.lblIHealth.Location = new System.Drawing.Point(144, 40);
			this.lblIHealth.Name = "lblIHealth";
			this.lblIHealth.Size = new System.Drawing.Size(64, 24);
			this.lblIHealth.TabIndex = 332;
			this.lblIHealth.Text = "Health";
			this.lblIHealth.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// nudSciFi
			// 
			this.nudSciFi.DecimalPlaces = 2;
			this.nudSciFi.Increment = new System.Decimal(new int[] {
																	   1,
																	   0,
																	   0,
																	   131072});
			this.nudSciFi.Location = new System.Drawing.Point(352, 136);
			this.nudSciFi.Maximum = new System.Decimal(new int[] {
																	 10,
																	 0,
																	 0,
																	 0});
			this.nudSciFi.Name = "nudSciFi";
			this.nudSciFi.Size = new System.Drawing.Size(48, 20);
			this.nudSciFi.TabIndex = 353;
			this.nudSciFi.ValueChanged += new System.EventHandler(this.nudSciFi_ValueChanged);
			// 
			// nudToys
			// 
			this.nudToys.DecimalPlaces = 2;
			this.nudToys.Increment = new System.Decimal(new int[] {
																	   1,
																	   0,
																	   0,
																	   131072});
			this.nudToys.Location = new System.Drawing.Point(352, 112);
			this.nudToys.Maximum = new System.Decimal(new int[] {
																	10,
																	0,
																	0,
																	0});
			this.nudToys.Name = "nudToys";
			this.nudToys.Size = new System.Drawing.Size(48, 20);
			this.nudToys.TabIndex = 351;
			this.nudToys.ValueChanged += new System.EventHandler(this.nudToys_ValueChanged);
			// 
			// nudSchool
			// 
			this.nudSchool.DecimalPlaces = 2;
			this.nudSchool.Increment = new System.Decimal(new int[] {
																		1,
																		0,
																		0,
																		131072});
			this.nudSchool.Location = new System.Drawing.Point(352, 88);
			this.nudSchool.Maximum = new System.Decimal(new int[] {
																	  10,
																	  0,
																	  0,
																	  0});
			this.nudSchool.Name = "nudSchool";
			this.nudSchool.Size = new System.Drawing.Size(48, 20);
			this.nudSchool.TabIndex = 349;
			this.nudSchool.ValueChanged += new System.EventHandler(this.nudSchool_ValueChanged);
			// 
			// nudAnimals
			// 
			this.nudAnimals.DecimalPlaces = 2;
			this.nudAnimals.Increment = new System.Decimal(new int[] {
																		 1,
																		 0,
																		 0,
																		 131072});
			this.nudAnimals.Location = new System.Drawing.Point(352, 64);
			this.nudAnimals.Maximum = new System.Decimal(new int[] {
																	   10,
																	   0,
																	   0,
																	   0});
			this.nudAnimals.Name = "nudAnimals";
			this.nudAnimals.Size = new System.Drawing.Size(48, 20);
			this.nudAnimals.TabIndex = 347;
			this.nudAnimals.ValueChanged += new System.EventHandler(this.nudAnimals_ValueChanged);
			// 
			// nudWeather
			// 
			this.nudWeather.DecimalPlaces = 2;
			this.nudWeather.Increment = new System.Decimal(new int[] {
																		 1,
																		 0,
																		 0,
																		 131072});
			this.nudWeather.Location = new System.Drawing.Point(352, 40);
			this.nudWeather.Maximum = new System.Decimal(new int[] {
																	   10,
																	   0,
																	   0,
																	   0});
			this.nudWeather.Name = "nudWeather";
			this.nudWeather.Size = new System.Drawing.Size(48, 20);
			this.nudWeather.TabIndex = 345;
			this.nudWeather.ValueChanged += new System.EventHandler(this.nudWeather_ValueChanged);
			// 
			// nudWork
			// 
			this.nudWork.DecimalPlaces = 2;
			this.nudWork.Increment = new System.Decimal(new int[] {
																	  1,
																	  0,
																	  0,
																	  131072});
			this.nudWork.Location = new System.Drawing.Point(352, 16);
			this.nudWork.Maximum = new System.Decimal(new int[] {
																	10,
																	0,
																	0,
																	0});
			this.nudWork.Name = "nudWork";
			this.nudWork.Size = new System.Drawing.Size(48, 20);
			this.nudWork.TabIndex = 343;
			this.nudWork.ValueChanged += new System.EventHandler(this.nudWork_ValueChanged);
			// 
			// nudTravel
			// 
			this.nudTravel.DecimalPlaces = 2;
			this.nudTravel.Increment = new System.Decimal(new int[] {
																		1,
																		0,
																		0,
																		131072});
			this.nudTravel.Location = new System.Drawing.Point(216, 136);
			this.nudTravel.Maximum = new System.Decimal(new int[] {
																	  10,
																	  0,
																	  0,
																	  0});
			this.nudTravel.Name = "nudTravel";
			this.nudTravel.Size = new System.Drawing.Size(48, 20);
		}
	}
}
