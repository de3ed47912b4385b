/*
 * Sets layout, value ranges and change handlers for the skill, interest, career, school,
 * university and relation editors.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using RalroNo.Types;
using RalroNo.Plugins;
namespace RalroNo.Plugins.TS2 {
	public partial class PDATViewer : RalroNoControl, IRalroNoPlugin, IRalroNoViewer{
		/// <summary>
		/// In each decimal int array the last int holds scale and sign, so 131072 turns 1 into
		/// 0.01, 65536 gives 0.1, and -2147483648 makes the value negative.
		/// </summary>
		private void InitializeComponentPart3(){
			// 
			// nudTravel
			// 
			this.nudTravel.TabIndex = 341;
			this.nudTravel.ValueChanged += new System.EventHandler(this.nudTravel_ValueChanged);
			//
			// nudParanormal
			//
			this.nudParanormal.DecimalPlaces = 2;
			this.nudParanormal.Increment = new System.Decimal(new int[] {
			1,
			0,
			0,
			131072});
			this.nudParanormal.Location = new System.Drawing.Point(216, 112);
			this.nudParanormal.Maximum = new System.Decimal(new int[] {
			10,
			0,
			0,
			0});
			this.nudParanormal.Name = "nudParanormal";
			this.nudParanormal.Size = new System.Drawing.Size(48, 20);
			this.nudParanormal.TabIndex = 339;
			this.nudParanormal.ValueChanged += new System.EventHandler(this.nudParanormal_ValueChanged);
			// 
			// nudSports
			// 
			this.nudSports.DecimalPlaces = 2;
			this.nudSports.Increment = new System.Decimal(new int[] {
			1,
			0,
			0,
			131072});
			this.nudSports.Location = new System.Drawing.Point(216, 88);
			this.nudSports.Maximum = new System.Decimal(new int[] {
			10,
			0,
			0,
			0});
			this.nudSports.Name = "nudSports";
			this.nudSports.Size = new System.Drawing.Size(48, 20);
			this.nudSports.TabIndex = 337;
			this.nudSports.ValueChanged += new System.EventHandler(this.nudSports_ValueChanged);
			// 
			// nudFashion
			// 
			this.nudFashion.DecimalPlaces = 2;
			this.nudFashion.Increment = new System.Decimal(new int[] {
			1,
			0,
			0,
			131072});
			this.nudFashion.Location = new System.Drawing.Point(216, 64);
			this.nudFashion.Maximum = new System.Decimal(new int[] {
			10,
			0,
			0,
			0});
			this.nudFashion.Name = "nudFashion";
			this.nudFashion.Size = new System.Drawing.Size(48, 20);
			this.nudFashion.TabIndex = 335;
			this.nudFashion.ValueChanged += new System.EventHandler(this.nudFashion_ValueChanged);
			// 
			// nudHealth
			// 
			this.nudHealth.DecimalPlaces = 2;
			this.nudHealth.Increment = new System.Decimal(new int[] {
			1,
			0,
			0,
			131072});
			this.nudHealth.Location = new System.Drawing.Point(216, 40);
			this.nudHealth.Maximum = new System.Decimal(new int[] {
			10,
			0,
			0,
			0});
			this.nudHealth.Name = "nudHealth";
			this.nudHealth.Size = new System.Drawing.Size(48, 20);
			this.nudHealth.TabIndex = 333;
			this.nudHealth.ValueChanged += new System.EventHandler(this.nudHealth_ValueChanged);
			// 
			// nudFood
			// 
			this.nudFood.DecimalPlaces = 2;
			this.nudFood.Increment = new System.Decimal(new int[] {
			1,
			0,
			0,
			131072});
			this.nudFood.Location = new System.Drawing.Point(216, 16);
			this.nudFood.Maximum = new System.Decimal(new int[] {
			10,
			0,
			0,
			0});
			this.nudFood.Name = "nudFood";
			this.nudFood.Size = new System.Drawing.Size(48, 20);
			this.nudFood.TabIndex = 331;
			this.nudFood.ValueChanged += new System.EventHandler(this.nudFood_ValueChanged);
			// 
			// nudCulture
			// 
			this.nudCulture.DecimalPlaces = 2;
			this.nudCulture.Increment = new System.Decimal(new int[] {
			1,
			0,
			0,
			131072});
			this.nudCulture.Location = new System.Drawing.Point(80, 136);
			this.nudCulture.Maximum = new System.Decimal(new int[] {
			10,
			0,
			0,
			0});
			this.nudCulture.Name = "nudCulture";
			this.nudCulture.Size = new System.Drawing.Size(48, 20);
			this.nudCulture.TabIndex = 329;
			this.nudCulture.ValueChanged += new System.EventHandler(this.nudCulture_ValueChanged);
			// 
			// nudEntertainment
			// 
			this.nudEntertainment.DecimalPlaces = 2;
			this.nudEntertainment.Increment = new System.Decimal(new int[] {
			1,
			0,
			0,
			131072});
			this.nudEntertainment.Location = new System.Drawing.Point(80, 112);
			this.nudEntertainment.Maximum = new System.Decimal(new int[] {
			10,
			0,
			0,
			0});
			this.nudEntertainment.Name = "nudEntertainment";
			this.nudEntertainment.Size = new System.Drawing.Size(48, 20);
			this.nudEntertainment.TabIndex = 327;
			this.nudEntertainment.ValueChanged += new System.EventHandler(this.nudEntertainment_ValueChanged);
			// 
			// nudCrime
			// 
			this.nudCrime.DecimalPlaces = 2;
			this.nudCrime.Increment = new System.Decimal(new int[] {
			1,
			0,
			0,
			131072});
			this.nudCrime.Location = new System.Drawing.Point(80, 88);
			this.nudCrime.Maximum = new System.Decimal(new int[] {
			10,
			0,
			0,
			0});
			this.nudCrime.Name = "nudCrime";
			this.nudCrime.Size = new System.Drawing.Size(48, 20);
			this.nudCrime.TabIndex = 325;
			this.nudCrime.ValueChanged += new System.EventHandler(this.nudCrime_ValueChanged);
			// 
			// nudEnvironment
			// 
			this.nudEnvironment.DecimalPlaces = 2;
			this.nudEnvironment.Increment = new System.Decimal(new int[] {
			1,
			0,
			0,
			131072});
			this.nudEnvironment.Location = new System.Drawing.Point(80, 64);
			this.nudEnvironment.Maximum = new System.Decimal(new int[] {
			10,
			0,
			0,
			0});
			this.nudEnvironment.Name = "nudEnvironment";
			this.nudEnvironment.Size = new System.Drawing.Size(48, 20);
			this.nudEnvironment.TabIndex = 323;
			this.nudEnvironment.ValueChanged += new System.EventHandler(this.nudEnvironment_ValueChanged);
			// 
			// nudMoney
			// 
			this.nudMoney.DecimalPlaces = 2;
			this.nudMoney.Increment = new System.Decimal(new int[] {
			1,
			0,
			0,
			131072});
			this.nudMoney.Location = new System.Drawing.Point(80, 40);
			this.nudMoney.Maximum = new System.Decimal(new int[] {
			10,
			0,
			0,
			0});
			this.nudMoney.Name = "nudMoney";
			this.nudMoney.Size = new System.Drawing.Size(48, 20);
			this.nudMoney.TabIndex = 321;
			this.nudMoney.ValueChanged += new System.EventHandler(this.nudMoney_ValueChanged);
			// 
			// lblIFood
			// 
			this.lblIFood.Location = new System.Drawing.Point(144, 16);
			this.lblIFood.Name = "lblIFood";
			this.lblIFood.Size = new System.Drawing.Size(64, 24);
			this.lblIFood.TabIndex = 330;
			this.lblIFood.Text = "Food";
			this.lblIFood.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblICulture
			// 
			this.lblICulture.Location = new System.Drawing.Point(8, 136);
			this.lblICulture.Name = "lblICulture";
			this.lblICulture.Size = new System.Drawing.Size(64, 24);
			this.lblICulture.TabIndex = 328;
			this.lblICulture.Text = "Culture";
			this.lblICulture.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblIEntertain
			// 
			this.lblIEntertain.Location = new System.Drawing.Point(8, 112);
			this.lblIEntertain.Name = "lblIEntertain";
			this.lblIEntertain.Size = new System.Drawing.Size(80, 24);
			this.lblIEntertain.TabIndex = 326;
			this.lblIEntertain.Text = "Entertainment";
			this.lblIEntertain.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblICrime
			// 
			this.lblICrime.Location = new System.Drawing.Point(8, 88);
			this.lblICrime.Name = "lblICrime";
			this.lblICrime.Size = new System.Drawing.Size(64, 24);
			this.lblICrime.TabIndex = 324;
			this.lblICrime.Text = "Crime";
			this.lblICrime.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblIEnviro
			// 
			this.lblIEnviro.Location = new System.Drawing.Point(8, 64);
			this.lblIEnviro.Name = "lblIEnviro";
			this.lblIEnviro.Size = new System.Drawing.Size(72, 24);
			this.lblIEnviro.TabIndex = 322;
			this.lblIEnviro.Text = "Environment";
			this.lblIEnviro.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblIMoney
			// 
			this.lblIMoney.Location = new System.Drawing.Point(8, 40);
			this.lblIMoney.Name = "lblIMoney";
			this.lblIMoney.Size = new System.Drawing.Size(64, 24);
			this.lblIMoney.TabIndex = 320;
			this.lblIMoney.Text = "Money";
			this.lblIMoney.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblIPolitics
			// 
			this.lblIPolitics.Location = new System.Drawing.Point(8, 16);
			this.lblIPolitics.Name = "lblIPolitics";
			this.lblIPolitics.Size = new System.Drawing.Size(64, 24);
			this.lblIPolitics.TabIndex = 318;
			this.lblIPolitics.Text = "Politics";
			this.lblIPolitics.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// nudPolitics
			// 
			this.nudPolitics.DecimalPlaces = 2;
			this.nudPolitics.Increment = new System.Decimal(new int[] {
			1,
			0,
			0,
			131072});
			this.nudPolitics.Location = new System.Drawing.Point(80, 16);
			this.nudPolitics.Maximum = new System.Decimal(new int[] {
			10,
			0,
			0,
			0});
			this.nudPolitics.Name = "nudPolitics";
			this.nudPolitics.Size = new System.Drawing.Size(48, 20);
			this.nudPolitics.TabIndex = 319;
			this.nudPolitics.ValueChanged += new System.EventHandler(this.nudPolitics_ValueChanged);
			// 
			// grpSkills
			// 
			this.grpSkills.Controls.Add(this.lblSRomance);
			this.grpSkills.Controls.Add(this.nudRomance);
			this.grpSkills.Controls.Add(this.lblSLogic);
			this.grpSkills.Controls.Add(this.lblSBody);
			this.grpSkills.Controls.Add(this.lblSCreativity);
			this.grpSkills.Controls.Add(this.lblSMechanical);
			this.grpSkills.Controls.Add(this.lblSCharisma);
			this.grpSkills.Controls.Add(this.lblSCooking);
			this.grpSkills.Controls.Add(this.lblSCleaning);
			this.grpSkills.Controls.Add(this.nudBody);
			this.grpSkills.Controls.Add(this.nudCreativity);
			this.grpSkills.Controls.Add(this.nudMechanical);
			this.grpSkills.Controls.Add(this.nudCharisma);
			this.grpSkills.Controls.Add(this.nudCooking);
			this.grpSkills.Controls.Add(this.nudCleaning);
			this.grpSkills.Controls.Add(this.nudLogic);
			this.grpSkills.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.grpSkills.Location = new System.Drawing.Point(8, 8);
			this.grpSkills.Name = "grpSkills";
			this.grpSkills.Size = new System.Drawing.Size(272, 120);
			this.grpSkills.TabIndex = 300;
			this.grpSkills.TabStop = false;
			this.grpSkills.Text = "Skills";
			// 
			// lblSRomance
			// 
			this.lblSRomance.Location = new System.Drawing.Point(144, 88);
			this.lblSRomance.Name = "lblSRomance";
			this.lblSRomance.Size = new System.Drawing.Size(64, 24);
			this.lblSRomance.TabIndex = 315;
			this.lblSRomance.Text = "Romance";
			this.lblSRomance.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// nudRomance
			// 
			this.nudRomance.DecimalPlaces = 2;
			this.nudRomance.Increment = new System.Decimal(new int[] {
			1,
			0,
			0,
			131072});
			this.nudRomance.Location = new System.Drawing.Point(216, 88);
			this.nudRomance.Maximum = new System.Decimal(new int[] {
			10,
			0,
			0,
			0});
			this.nudRomance.Name = "nudRomance";
			this.nudRomance.Size = new System.Drawing.Size(48, 20);
			this.nudRomance.TabIndex = 316;
			this.nudRomance.ValueChanged += new System.EventHandler(this.nudRomance_ValueChanged);
			// 
			// lblSLogic
			// 
			this.lblSLogic.Location = new System.Drawing.Point(144, 16);
			this.lblSLogic.Name = "lblSLogic";
			this.lblSLogic.Size = new System.Drawing.Size(64, 24);
			this.lblSLogic.TabIndex = 309;
			this.lblSLogic.Text = "Logic";
			this.lblSLogic.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblSBody
			// 
			this.lblSBody.Location = new System.Drawing.Point(8, 88);
			this.lblSBody.Name = "lblSBody";
			this.lblSBody.Size = new System.Drawing.Size(64, 24);
			this.lblSBody.TabIndex = 307;
			this.lblSBody.Text = "Body";
			this.lblSBody.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblSCreativity
			// 
			this.lblSCreativity.Location = new System.Drawing.Point(144, 40);
			this.lblSCreativity.Name = "lblSCreativity";
			this.lblSCreativity.Size = new System.Drawing.Size(64, 24);
			this.lblSCreativity.TabIndex = 311;
			this.lblSCreativity.Text = "Creativity";
			this.lblSCreativity.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblSMechanical
			// 
			this.lblSMechanical.Location = new System.Drawing.Point(8, 40);
			this.lblSMechanical.Name = "lblSMechanical";
			this.lblSMechanical.Size = new System.Drawing.Size(64, 24);
			this.lblSMechanical.TabIndex = 303;
			this.lblSMechanical.Text = "Mechanical";
			this.lblSMechanical.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblSCharisma
			// 
			this.lblSCharisma.Location = new System.Drawing.Point(8, 64);
			this.lblSCharisma.Name = "lblSCharisma";
			this.lblSCharisma.Size = new System.Drawing.Size(64, 24);
			this.lblSCharisma.TabIndex = 305;
			this.lblSCharisma.Text = "Charisma";
			this.lblSCharisma.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblSCooking
			// 
			this.lblSCooking.Location = new System.Drawing.Point(8, 16);
			this.lblSCooking.Name = "lblSCooking";
			this.lblSCooking.Size = new System.Drawing.Size(64, 24);
			this.lblSCooking.TabIndex = 301;
			this.lblSCooking.Text = "Cooking";
			this.lblSCooking.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblSCleaning
			// 
			this.lblSCleaning.Location = new System.Drawing.Point(144, 64);
			this.lblSCleaning.Name = "lblSCleaning";
			this.lblSCleaning.Size = new System.Drawing.Size(64, 24);
			this.lblSCleaning.TabIndex = 313;
			this.lblSCleaning.Text = "Cleaning";
			this.lblSCleaning.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// nudBody
			// 
			this.nudBody.DecimalPlaces = 2;
			this.nudBody.Increment = new System.Decimal(new int[] {
			1,
			0,
			0,
			131072});
			this.nudBody.Location = new System.Drawing.Point(80, 88);
			this.nudBody.Maximum = new System.Decimal(new int[] {
			10,
			0,
			0,
			0});
			this.nudBody.Name = "nudBody";
			this.nudBody.Size = new System.Drawing.Size(48, 20);
			this.nudBody.TabIndex = 308;
			this.nudBody.ValueChanged += new System.EventHandler(this.nudBody_ValueChanged);
			// 
			// nudCreativity
			// 
			this.nudCreativity.DecimalPlaces = 2;
			this.nudCreativity.Increment = new System.Decimal(new int[] {
			1,
			0,
			0,
			131072});
			this.nudCreativity.Location = new System.Drawing.Point(216, 40);
			this.nudCreativity.Maximum = new System.Decimal(new int[] {
			10,
			0,
			0,
			0});
			this.nudCreativity.Name = "nudCreativity";
			this.nudCreativity.Size = new System.Drawing.Size(48, 20);
			this.nudCreativity.TabIndex = 312;
			this.nudCreativity.ValueChanged += new System.EventHandler(this.nudCreativity_ValueChanged);
			// 
			// nudMechanical
			// 
			this.nudMechanical.DecimalPlaces = 2;
			this.nudMechanical.Increment = new System.Decimal(new int[] {
			1,
			0,
			0,
			131072});
			this.nudMechanical.Location = new System.Drawing.Point(80, 40);
			this.nudMechanical.Maximum = new System.Decimal(new int[] {
			10,
			0,
			0,
			0});
			this.nudMechanical.Name = "nudMechanical";
			this.nudMechanical.Size = new System.Drawing.Size(48, 20);
			this.nudMechanical.TabIndex = 304;
			this.nudMechanical.ValueChanged += new System.EventHandler(this.nudMechanical_ValueChanged);
			// 
			// nudCharisma
			// 
			this.nudCharisma.DecimalPlaces = 2;
			this.nudCharisma.Increment = new System.Decimal(new int[] {
			1,
			0,
			0,
			131072});
			this.nudCharisma.Location = new System.Drawing.Point(80, 64);
			this.nudCharisma.Maximum = new System.Decimal(new int[] {
			10,
			0,
			0,
			0});
			this.nudCharisma.Name = "nudCharisma";
			this.nudCharisma.Size = new System.Drawing.Size(48, 20);
			this.nudCharisma.TabIndex = 306;
			this.nudCharisma.ValueChanged += new System.EventHandler(this.nudCharisma_ValueChanged);
			// 
			// nudCooking
			// 
			this.nudCooking.DecimalPlaces = 2;
			this.nudCooking.Increment = new System.Decimal(new int[] {
			1,
			0,
			0,
			131072});
			this.nudCooking.Location = new System.Drawing.Point(80, 16);
			this.nudCooking.Maximum = new System.Decimal(new int[] {
			10,
			0,
			0,
			0});
			this.nudCooking.Name = "nudCooking";
			this.nudCooking.Size = new System.Drawing.Size(48, 20);
			this.nudCooking.TabIndex = 302;
			this.nudCooking.ValueChanged += new System.EventHandler(this.nudCooking_ValueChanged);
			// 
			// nudCleaning
			// 
			this.nudCleaning.DecimalPlaces = 2;
			this.nudCleaning.Increment = new System.Decimal(new int[] {
			1,
			0,
			0,
			131072});
			this.nudCleaning.Location = new System.Drawing.Point(216, 64);
			this.nudCleaning.Maximum = new System.Decimal(new int[] {
			10,
			0,
			0,
			0});
			this.nudCleaning.Name = "nudCleaning";
			this.nudCleaning.Size = new System.Drawing.Size(48, 20);
			this.nudCleaning.TabIndex = 314;
			this.nudCleaning.ValueChanged += new System.EventHandler(this.nudCleaning_ValueChanged);
			// 
			// nudLogic
			// 
			this.nudLogic.DecimalPlaces = 2;
			this.nudLogic.Increment = new System.Decimal(new int[] {
			1,
			0,
			0,
			131072});
			this.nudLogic.Location = new System.Drawing.Point(216, 16);
			this.nudLogic.Maximum = new System.Decimal(new int[] {
			10,
			0,
			0,
			0});
			this.nudLogic.Name = "nudLogic";
			this.nudLogic.Size = new System.Drawing.Size(48, 20);
			this.nudLogic.TabIndex = 310;
			this.nudLogic.ValueChanged += new System.EventHandler(this.nudLogic_ValueChanged);
			// 
			// tpWorkSchool
			// 
			this.tpWorkSchool.Controls.Add(this.grpUni);
			this.tpWorkSchool.Controls.Add(this.grpCareer);
			this.tpWorkSchool.Controls.Add(this.grpSchool);
			this.tpWorkSchool.Location = new System.Drawing.Point(4, 22);
			this.tpWorkSchool.Name = "tpWorkSchool";
			this.tpWorkSchool.Size = new System.Drawing.Size(824, 230);
			this.tpWorkSchool.TabIndex = 4;
			this.tpWorkSchool.Text = "Work & School";
			// 
			// grpUni
			// 
			this.grpUni.Controls.Add(this.nudGrade);
			this.grpUni.Controls.Add(this.nudGPA);
			this.grpUni.Controls.Add(this.cboEP1Class);
			this.grpUni.Controls.Add(this.txtEP1Semester);
			this.grpUni.Controls.Add(this.lblEP1Major);
			this.grpUni.Controls.Add(this.txtEP1TimeLeft);
			this.grpUni.Controls.Add(this.txtEP1Major);
			this.grpUni.Controls.Add(this.lblEP1Semester);
			this.grpUni.Controls.Add(this.lblEP1TimeLeft);
			this.grpUni.Controls.Add(this.lblEP1Class);
			this.grpUni.Controls.Add(this.lblEP1GPA);
			this.grpUni.Controls.Add(this.lblEP1Grade);
			this.grpUni.Controls.Add(this.lblEP1InfluenceLvl);
			this.grpUni.Controls.Add(this.txtEP1InfluenceLvl);
			this.grpUni.Controls.Add(this.lblEP1InfluenceMin);
			this.grpUni.Controls.Add(this.txtEP1InfluenceMin);
			this.grpUni.Controls.Add(this.lblEP1InfluenceScore);
			this.grpUni.Controls.Add(this.txtEP1InfluenceScore);
			this.grpUni.Enabled = false;
			this.grpUni.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.grpUni.Location = new System.Drawing.Point(168, 120);
			this.grpUni.Name = "grpUni";
			this.grpUni.Size = new System.Drawing.Size(648, 104);
			this.grpUni.TabIndex = 225;
			this.grpUni.TabStop = false;
			this.grpUni.Text = "University";
			// 
			// nudGrade
			// 
			this.nudGrade.DecimalPlaces = 1;
			this.nudGrade.Increment = new System.Decimal(new int[] {
			1,
			0,
			0,
			65536});
			this.nudGrade.Location = new System.Drawing.Point(256, 16);
			this.nudGrade.Maximum = new System.Decimal(new int[] {
			4,
			0,
			0,
			0});
			this.nudGrade.Name = "nudGrade";
			this.nudGrade.Size = new System.Drawing.Size(56, 20);
			this.nudGrade.TabIndex = 229;
			this.nudGrade.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.nudGrade.ValueChanged += new System.EventHandler(this.nudGrade_ValueChanged);
			// 
			// nudGPA
			// 
			this.nudGPA.DecimalPlaces = 1;
			this.nudGPA.Increment = new System.Decimal(new int[] {
			1,
			0,
			0,
			65536});
			this.nudGPA.Location = new System.Drawing.Point(256, 40);
			this.nudGPA.Maximum = new System.Decimal(new int[] {
			4,
			0,
			0,
			0});
			this.nudGPA.Name = "nudGPA";
			this.nudGPA.Size = new System.Drawing.Size(56, 20);
			this.nudGPA.TabIndex = 231;
			this.nudGPA.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.nudGPA.ValueChanged += new System.EventHandler(this.nudGPA_ValueChanged);
			// 
			// cboEP1Class
			// 
			this.cboEP1Class.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboEP1Class.Items.AddRange(new object[] {
			"Undeclared",
			"Art",
			"Biology",
			"Economics",
			"Drama",
			"Philosophy",
			"Physics",
			"Politics",
			"History",
			"Psychology",
			"Literature",
			"Mathematics"});
			this.cboEP1Class.Location = new System.Drawing.Point(80, 16);
			this.cboEP1Class.MaxDropDownItems = 5;
			this.cboEP1Class.Name = "cboEP1Class";
			this.cboEP1Class.Size = new System.Drawing.Size(88, 21);
			this.cboEP1Class.TabIndex = 227;
			this.cboEP1Class.SelectedIndexChanged += new System.EventHandler(this.cboEP1Class_SelectedIndexChanged);
			// 
			// txtEP1Semester
			// 
			this.txtEP1Semester.Location = new System.Drawing.Point(424, 40);
			this.txtEP1Semester.Name = "txtEP1Semester";
			this.txtEP1Semester.Size = new System.Drawing.Size(56, 20);
			this.txtEP1Semester.TabIndex = 235;
			this.txtEP1Semester.Text = "";
			// 
			// lblEP1Major
			// 
			this.lblEP1Major.Location = new System.Drawing.Point(328, 16);
			this.lblEP1Major.Name = "lblEP1Major";
			this.lblEP1Major.Size = new System.Drawing.Size(96, 24);
			this.lblEP1Major.TabIndex = 232;
			this.lblEP1Major.Text = "College Major";
			this.lblEP1Major.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtEP1TimeLeft
			// 
			this.txtEP1TimeLeft.Location = new System.Drawing.Point(424, 64);
			this.txtEP1TimeLeft.Name = "txtEP1TimeLeft";
			this.txtEP1TimeLeft.Size = new System.Drawing.Size(56, 20);
			this.txtEP1TimeLeft.TabIndex = 237;
			this.txtEP1TimeLeft.Text = "";
			this.txtEP1TimeLeft.TextChanged += new System.EventHandler(this.txtEP1TimeLeft_TextChanged);
			// 
			// txtEP1Major
			// 
			this.txtEP1Major.Location = new System.Drawing.Point(424, 16);
			this.txtEP1Major.Name = "txtEP1Major";
			this.txtEP1Major.Size = new System.Drawing.Size(56, 20);
			this.txtEP1Major.TabIndex = 233;
			this.txtEP1Major.Text = "";
			// 
			// lblEP1Semester
			// 
			this.lblEP1Semester.Location = new System.Drawing.Point(328, 40);
			this.lblEP1Semester.Name = "lblEP1Semester";
			this.lblEP1Semester.Size = new System.Drawing.Size(96, 24);
			this.lblEP1Semester.TabIndex = 234;
			this.lblEP1Semester.Text = "Current Semester";
			this.lblEP1Semester.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblEP1TimeLeft
			// 
			this.lblEP1TimeLeft.Location = new System.Drawing.Point(328, 64);
			this.lblEP1TimeLeft.Name = "lblEP1TimeLeft";
			this.lblEP1TimeLeft.Size = new System.Drawing.Size(96, 24);
			this.lblEP1TimeLeft.TabIndex = 236;
			this.lblEP1TimeLeft.Text = "Hours until Exam:";
			this.lblEP1TimeLeft.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblEP1Class
			// 
			this.lblEP1Class.Location = new System.Drawing.Point(8, 16);
			this.lblEP1Class.Name = "lblEP1Class";
			this.lblEP1Class.Size = new System.Drawing.Size(80, 24);
			this.lblEP1Class.TabIndex = 226;
			this.lblEP1Class.Text = "College Class";
			this.lblEP1Class.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblEP1GPA
			// 
			this.lblEP1GPA.Location = new System.Drawing.Point(184, 40);
			this.lblEP1GPA.Name = "lblEP1GPA";
			this.lblEP1GPA.Size = new System.Drawing.Size(72, 24);
			this.lblEP1GPA.TabIndex = 230;
			this.lblEP1GPA.Text = "GPA";
			this.lblEP1GPA.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblEP1Grade
			// 
			this.lblEP1Grade.Location = new System.Drawing.Point(184, 16);
			this.lblEP1Grade.Name = "lblEP1Grade";
			this.lblEP1Grade.Size = new System.Drawing.Size(80, 24);
			this.lblEP1Grade.TabIndex = 228;
			this.lblEP1Grade.Text = "Current Grade";
			this.lblEP1Grade.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblEP1InfluenceLvl
			// 
			this.lblEP1InfluenceLvl.Location = new System.Drawing.Point(496, 16);
			this.lblEP1InfluenceLvl.Name = "lblEP1InfluenceLvl";
			this.lblEP1InfluenceLvl.Size = new System.Drawing.Size(88, 24);
			this.lblEP1InfluenceLvl.TabIndex = 238;
			this.lblEP1InfluenceLvl.Text = "Influence Level";
			this.lblEP1InfluenceLvl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtEP1InfluenceLvl
			// 
			this.txtEP1InfluenceLvl.Location = new System.Drawing.Point(584, 16);
			this.txtEP1InfluenceLvl.Name = "txtEP1InfluenceLvl";
			this.txtEP1InfluenceLvl.Size = new System.Drawing.Size(56, 20);
			this.txtEP1InfluenceLvl.TabIndex = 239;
			this.txtEP1InfluenceLvl.Text = "";
			// 
			// lblEP1InfluenceMin
			// 
			this.lblEP1InfluenceMin.Location = new System.Drawing.Point(496, 40);
			this.lblEP1InfluenceMin.Name = "lblEP1InfluenceMin";
			this.lblEP1InfluenceMin.Size = new System.Drawing.Size(88, 24);
			this.lblEP1InfluenceMin.TabIndex = 240;
			this.lblEP1InfluenceMin.Text = "Influence Min.";
			this.lblEP1InfluenceMin.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtEP1InfluenceMin
			// 
			this.txtEP1InfluenceMin.Location = new System.Drawing.Point(584, 40);
			this.txtEP1InfluenceMin.Name = "txtEP1InfluenceMin";
			this.txtEP1InfluenceMin.Size = new System.Drawing.Size(56, 20);
			this.txtEP1InfluenceMin.TabIndex = 241;
			this.txtEP1InfluenceMin.Text = "";
			// 
			// lblEP1InfluenceScore
			// 
			this.lblEP1InfluenceScore.Location = new System.Drawing.Point(496, 64);
			this.lblEP1InfluenceScore.Name = "lblEP1InfluenceScore";
			this.lblEP1InfluenceScore.Size = new System.Drawing.Size(88, 24);
			this.lblEP1InfluenceScore.TabIndex = 242;
			this.lblEP1InfluenceScore.Text = "Influence Score";
			this.lblEP1InfluenceScore.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtEP1InfluenceScore
			// 
			this.txtEP1InfluenceScore.Location = new System.Drawing.Point(584, 64);
			this.txtEP1InfluenceScore.Name = "txtEP1InfluenceScore";
			this.txtEP1InfluenceScore.Size = new System.Drawing.Size(56, 20);
			this.txtEP1InfluenceScore.TabIndex = 243;
			this.txtEP1InfluenceScore.Text = "";
			// 
			// grpCareer
			// 
			this.grpCareer.Controls.Add(this.lblPTO);
			this.grpCareer.Controls.Add(this.txtPTO);
			this.grpCareer.Controls.Add(this.txtJobData);
			this.grpCareer.Controls.Add(this.nudCareerPerformance);
			this.grpCareer.Controls.Add(this.lblCareerPerformance);
			this.grpCareer.Controls.Add(this.grpRetired);
			this.grpCareer.Controls.Add(this.lblCareerLvl);
			this.grpCareer.Controls.Add(this.nudCareerLvl);
			this.grpCareer.Controls.Add(this.cboCareer);
			this.grpCareer.Controls.Add(this.lblCareer);
			this.grpCareer.Controls.Add(this.txtCareer);
			this.grpCareer.Controls.Add(this.lblJobData);
			this.grpCareer.Enabled = false;
			this.grpCareer.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.grpCareer.Location = new System.Drawing.Point(8, 8);
			this.grpCareer.Name = "grpCareer";
			this.grpCareer.Size = new System.Drawing.Size(808, 104);
			this.grpCareer.TabIndex = 200;
			this.grpCareer.TabStop = false;
			this.grpCareer.Text = "Career";
			// 
			// lblPTO
			// 
			this.lblPTO.Location = new System.Drawing.Point(656, 16);
			this.lblPTO.Name = "lblPTO";
			this.lblPTO.Size = new System.Drawing.Size(32, 24);
			this.lblPTO.TabIndex = 210;
			this.lblPTO.Text = "PTO";
			this.lblPTO.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtPTO
			// 
			this.txtPTO.Location = new System.Drawing.Point(688, 16);
			this.txtPTO.Name = "txtPTO";
			this.txtPTO.ReadOnly = true;
			this.txtPTO.Size = new System.Drawing.Size(56, 20);
			this.txtPTO.TabIndex = 211;
			this.txtPTO.Text = "";
			// 
			// txtJobData
			// 
			this.txtJobData.Location = new System.Drawing.Point(584, 16);
			this.txtJobData.Name = "txtJobData";
			this.txtJobData.ReadOnly = true;
			this.txtJobData.Size = new System.Drawing.Size(56, 20);
			this.txtJobData.TabIndex = 209;
			this.txtJobData.Text = "";
			// 
			// nudCareerPerformance
			// 
			this.nudCareerPerformance.Location = new System.Drawing.Point(464, 16);
			this.nudCareerPerformance.Maximum = new System.Decimal(new int[] {
			1000,
			0,
			0,
			0});
			this.nudCareerPerformance.Minimum = new System.Decimal(new int[] {
			1000,
			0,
			0,
			-2147483648});
			this.nudCareerPerformance.Name = "nudCareerPerformance";
			this.nudCareerPerformance.Size = new System.Drawing.Size(56, 20);
			this.nudCareerPerformance.TabIndex = 207;
			this.nudCareerPerformance.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.nudCareerPerformance.ValueChanged += new System.EventHandler(this.nudCareerPerformance_ValueChanged);
			// 
			// lblCareerPerformance
			// 
			this.lblCareerPerformance.Location = new System.Drawing.Point(392, 16);
			this.lblCareerPerformance.Name = "lblCareerPerformance";
			this.lblCareerPerformance.Size = new System.Drawing.Size(72, 24);
			this.lblCareerPerformance.TabIndex = 206;
			this.lblCareerPerformance.Text = "Performance";
			this.lblCareerPerformance.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// grpRetired
			// 
			this.grpRetired.Controls.Add(this.lblRetiredCareer);
			this.grpRetired.Controls.Add(this.cboRetiredCareer);
			this.grpRetired.Controls.Add(this.txtRetiredCareer);
			this.grpRetired.Controls.Add(this.nudRetiredLvl);
			this.grpRetired.Controls.Add(this.lblRetiredLvl);
			this.grpRetired.Controls.Add(this.lblPension);
			this.grpRetired.Controls.Add(this.txtPension);
			this.grpRetired.Enabled = false;
			this.grpRetired.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.grpRetired.Location = new System.Drawing.Point(8, 48);
			this.grpRetired.Name = "grpRetired";
			this.grpRetired.Size = new System.Drawing.Size(496, 48);
			this.grpRetired.TabIndex = 212;
			this.grpRetired.TabStop = false;
			this.grpRetired.Text = "Retired Career";
			// 
			// lblRetiredCareer
			// 
			this.lblRetiredCareer.Location = new System.Drawing.Point(8, 16);
			this.lblRetiredCareer.Name = "lblRetiredCareer";
			this.lblRetiredCareer.Size = new System.Drawing.Size(40, 24);
			this.lblRetiredCareer.TabIndex = 213;
			this.lblRetiredCareer.Text = "Career";
			this.lblRetiredCareer.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// cboRetiredCareer
			//
			this.cboRetiredCareer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboRetiredCareer.Items.AddRange(new object[] {
			"N/A",
			"Athletic",
			"Business",
			"Criminal",
			"Culinary",
			"Law Enforcement",
			"Medicine",
			"Military",
			"Politics",
			"Science",
			"Slacker",
			"Custom"});
			this.cboRetiredCareer.Location = new System.Drawing.Point(48, 16);
			this.cboRetiredCareer.MaxDropDownItems = 5;
			this.cboRetiredCareer.Name = "cboRetiredCareer";
			this.cboRetiredCareer.Size = new System.Drawing.Size(112, 21);
			this.cboRetiredCareer.TabIndex = 214;
			this.cboRetiredCareer.SelectedIndexChanged += new System.EventHandler(this.cboRetiredCareer_SelectedIndexChanged);
			// 
			// txtRetiredCareer
			// 
			this.txtRetiredCareer.Enabled = false;
			this.txtRetiredCareer.Location = new System.Drawing.Point(168, 16);
			this.txtRetiredCareer.Name = "txtRetiredCareer";
			this.txtRetiredCareer.Size = new System.Drawing.Size(88, 20);
			this.txtRetiredCareer.TabIndex = 215;
			this.txtRetiredCareer.Text = "";
			this.txtRetiredCareer.TextChanged += new System.EventHandler(this.txtRetiredCareer_TextChanged);
			// 
			// nudRetiredLvl
			// 
			this.nudRetiredLvl.Location = new System.Drawing.Point(312, 16);
			this.nudRetiredLvl.Name = "nudRetiredLvl";
			this.nudRetiredLvl.Size = new System.Drawing.Size(56, 20);
			this.nudRetiredLvl.TabIndex = 217;
			this.nudRetiredLvl.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.nudRetiredLvl.ValueChanged += new System.EventHandler(this.nudRetiredLvl_ValueChanged);
			// 
			// lblRetiredLvl
			// 
			this.lblRetiredLvl.Location = new System.Drawing.Point(272, 16);
			this.lblRetiredLvl.Name = "lblRetiredLvl";
			this.lblRetiredLvl.Size = new System.Drawing.Size(40, 24);
			this.lblRetiredLvl.TabIndex = 216;
			this.lblRetiredLvl.Text = "Level";
			this.lblRetiredLvl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblPension
			// 
			this.lblPension.Location = new System.Drawing.Point(384, 16);
			this.lblPension.Name = "lblPension";
			this.lblPension.Size = new System.Drawing.Size(48, 24);
			this.lblPension.TabIndex = 218;
			this.lblPension.Text = "Pension";
			this.lblPension.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtPension
			// 
			this.txtPension.Location = new System.Drawing.Point(432, 16);
			this.txtPension.Name = "txtPension";
			this.txtPension.Size = new System.Drawing.Size(56, 20);
			this.txtPension.TabIndex = 219;
			this.txtPension.Text = "";
			this.txtPension.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtPension.TextChanged += new System.EventHandler(this.txtPension_TextChanged);
			// 
			// lblCareerLvl
			// 
			this.lblCareerLvl.Location = new System.Drawing.Point(280, 16);
			this.lblCareerLvl.Name = "lblCareerLvl";
			this.lblCareerLvl.Size = new System.Drawing.Size(32, 24);
			this.lblCareerLvl.TabIndex = 204;
			this.lblCareerLvl.Text = "Level";
			this.lblCareerLvl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// nudCareerLvl
			// 
			this.nudCareerLvl.Location = new System.Drawing.Point(320, 16);
			this.nudCareerLvl.Name = "nudCareerLvl";
			this.nudCareerLvl.Size = new System.Drawing.Size(56, 20);
			this.nudCareerLvl.TabIndex = 205;
			this.nudCareerLvl.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.nudCareerLvl.ValueChanged += new System.EventHandler(this.nudCareerLvl_ValueChanged);
			// 
			// cboCareer
			// 
			this.cboCareer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboCareer.Location = new System.Drawing.Point(56, 16);
			this.cboCareer.MaxDropDownItems = 5;
			this.cboCareer.Name = "cboCareer";
			this.cboCareer.Size = new System.Drawing.Size(112, 21);
			this.cboCareer.TabIndex = 202;
			this.cboCareer.SelectedIndexChanged += new System.EventHandler(this.cboCareer_SelectedIndexChanged);
			// 
			// lblCareer
			// 
			this.lblCareer.Location = new System.Drawing.Point(8, 16);
			this.lblCareer.Name = "lblCareer";
			this.lblCareer.Size = new System.Drawing.Size(40, 24);
			this.lblCareer.TabIndex = 201;
			this.lblCareer.Text = "Career";
			this.lblCareer.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtCareer
			// 
			this.txtCareer.Enabled = false;
			this.txtCareer.Location = new System.Drawing.Point(176, 16);
			this.txtCareer.Name = "txtCareer";
			this.txtCareer.Size = new System.Drawing.Size(88, 20);
			this.txtCareer.TabIndex = 203;
			this.txtCareer.Text = "";
			this.txtCareer.TextChanged += new System.EventHandler(this.txtCareer_TextChanged);
			// 
			// lblJobData
			// 
			this.lblJobData.Location = new System.Drawing.Point(536, 16);
			this.lblJobData.Name = "lblJobData";
			this.lblJobData.Size = new System.Drawing.Size(56, 24);
			this.lblJobData.TabIndex = 208;
			this.lblJobData.Text = "Job Data";
			this.lblJobData.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// grpSchool
			// 
			this.grpSchool.Controls.Add(this.cboGrade);
			this.grpSchool.Controls.Add(this.cboSchool);
			this.grpSchool.Controls.Add(this.lblSchool);
			this.grpSchool.Controls.Add(this.lblGrade);
			this.grpSchool.Enabled = false;
			this.grpSchool.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.grpSchool.Location = new System.Drawing.Point(8, 120);
			this.grpSchool.Name = "grpSchool";
			this.grpSchool.Size = new System.Drawing.Size(152, 104);
			this.grpSchool.TabIndex = 220;
			this.grpSchool.TabStop = false;
			this.grpSchool.Text = "Primary School";
			// 
			// cboGrade
			// 
			this.cboGrade.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboGrade.Items.AddRange(new object[] {
			"A+",
			"A",
			"A-",
			"B+",
			"B",
			"B-",
			"C+",
			"C",
			"C-",
			"D+",
			"D",
			"D-",
			"F"});
			this.cboGrade.Location = new System.Drawing.Point(48, 48);
			this.cboGrade.MaxDropDownItems = 5;
			this.cboGrade.Name = "cboGrade";
			this.cboGrade.Size = new System.Drawing.Size(64, 21);
			this.cboGrade.TabIndex = 224;
			this.cboGrade.SelectedIndexChanged += new System.EventHandler(this.cboGrade_SelectedIndexChanged);
			// 
			// cboSchool
			// 
			this.cboSchool.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboSchool.Items.AddRange(new object[] {
			"Public",
			"Private"});
			this.cboSchool.Location = new System.Drawing.Point(48, 16);
			this.cboSchool.MaxDropDownItems = 5;
			this.cboSchool.Name = "cboSchool";
			this.cboSchool.Size = new System.Drawing.Size(64, 21);
			this.cboSchool.TabIndex = 222;
			this.cboSchool.SelectedIndexChanged += new System.EventHandler(this.cboSchool_SelectedIndexChanged);
			// 
			// lblSchool
			// 
			this.lblSchool.Location = new System.Drawing.Point(8, 16);
			this.lblSchool.Name = "lblSchool";
			this.lblSchool.Size = new System.Drawing.Size(32, 24);
			this.lblSchool.TabIndex = 221;
			this.lblSchool.Text = "Type";
			this.lblSchool.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblGrade
			// 
			this.lblGrade.Location = new System.Drawing.Point(8, 48);
			this.lblGrade.Name = "lblGrade";
			this.lblGrade.Size = new System.Drawing.Size(40, 24);
			this.lblGrade.TabIndex = 223;
			this.lblGrade.Text = "Grade";
			this.lblGrade.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// tpRelations
			// 
			this.tpRelations.Controls.Add(this.grpRelThem);
			this.tpRelations.Controls.Add(this.grpRelMe);
			this.tpRelations.Controls.Add(this.grpRelations);
			this.tpRelations.Location = new System.Drawing.Point(4, 22);
			this.tpRelations.Name = "tpRelations";
			this.tpRelations.Size = new System.Drawing.Size(824, 230);
			this.tpRelations.TabIndex = 3;
			this.tpRelations.Text = "Relations";
			// 
			// grpRelThem
			// 
			this.grpRelThem.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.grpRelThem.Controls.Add(this.chkRelKnownThem);
			this.grpRelThem.Controls.Add(this.nudRelLifeThem);
			this.grpRelThem.Controls.Add(this.nudRelDailyThem);
			this.grpRelThem.Controls.Add(this.lblRelLifeThem);
			this.grpRelThem.Controls.Add(this.lblRelDailyThem);
			this.grpRelThem.Controls.Add(this.chkRelEnemyThem);
			this.grpRelThem.Controls.Add(this.chkRelBestFriendThem);
			this.grpRelThem.Controls.Add(this.chkRelFriendThem);
			this.grpRelThem.Controls.Add(this.chkRelCrushThem);
			this.grpRelThem.Controls.Add(this.chkRelLoveThem);
			this.grpRelThem.Controls.Add(this.chkRelEngagedThem);
			this.grpRelThem.Controls.Add(this.chkRelSteadyThem);
			this.grpRelThem.Controls.Add(this.chkRelFamilyThem);
			this.grpRelThem.Controls.Add(this.chkRelMarriedThem);
			this.grpRelThem.Controls.Add(this.cboRelFamTypeThem);
			this.grpRelThem.Enabled = false;
			this.grpRelThem.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.grpRelThem.Location = new System.Drawing.Point(608, 8);
			this.grpRelThem.Name = "grpRelThem";
			this.grpRelThem.Size = new System.Drawing.Size(208, 216);
			this.grpRelThem.TabIndex = 421;
			this.grpRelThem.TabStop = false;
			this.grpRelThem.Text = "Sim\'s feelings for me";
			// 
			// chkRelKnownThem
			// 
			this.chkRelKnownThem.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkRelKnownThem.Location = new System.Drawing.Point(8, 72);
			this.chkRelKnownThem.Name = "chkRelKnownThem";
			this.chkRelKnownThem.Size = new System.Drawing.Size(88, 16);
			this.chkRelKnownThem.TabIndex = 426;
			this.chkRelKnownThem.Text = "Known";
			this.chkRelKnownThem.CheckedChanged += new System.EventHandler(this.chkRelKnownThem_CheckedChanged);
			// 
			// nudRelLifeThem
			// 
			this.nudRelLifeThem.Location = new System.Drawing.Point(88, 40);
			this.nudRelLifeThem.Minimum = new System.Decimal(new int[] {
			100,
			0,
			0,
			-2147483648});
			this.nudRelLifeThem.Name = "nudRelLifeThem";
			this.nudRelLifeThem.Size = new System.Drawing.Size(48, 20);
			this.nudRelLifeThem.TabIndex = 425;
			this.nudRelLifeThem.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.nudRelLifeThem.ValueChanged += new System.EventHandler(this.nudRelLifeThem_ValueChanged);
			// 
			// nudRelDailyThem
			// 
			this.nudRelDailyThem.Location = new System.Drawing.Point(88, 16);
			this.nudRelDailyThem.Minimum = new System.Decimal(new int[] {
			100,
			0,
			0,
			-2147483648});
			this.nudRelDailyThem.Name = "nudRelDailyThem";
			this.nudRelDailyThem.Size = new System.Drawing.Size(48, 20);
			this.nudRelDailyThem.TabIndex = 423;
			this.nudRelDailyThem.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.nudRelDailyThem.ValueChanged += new System.EventHandler(this.nudRelDailyThem_ValueChanged);
			// 
			// lblRelLifeThem
			// 
			this.lblRelLifeThem.Location = new System.Drawing.Point(8, 40);
		}
	}
}
