/*
 * Builds the PDAT viewer's tabbed editor by creating every control, suspending layout, placing
 * fields and wiring change handlers, then delegating further setup.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

using RalroNo.DBPF;
using RalroNo.Plugins;

namespace RalroNo.Plugins.TS2
{
    /// <summary>
    /// An interface to view and edit PDAT data files.
    /// </summary>
    public partial class PDATViewer : RalroNoControl, IRalroNoPlugin, IRalroNoViewer
    {
        /// <summary>
        /// Runs the three follow-on setup parts last, once every control exists and its layout is
        /// suspended.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnRevert = new System.Windows.Forms.Button();
            this.tabControlData = new System.Windows.Forms.TabControl();
            this.tpBasic = new System.Windows.Forms.TabPage();
            this.txtDeadness = new System.Windows.Forms.TextBox();
            this.lblDeadness = new System.Windows.Forms.Label();
            this.cboGender = new System.Windows.Forms.ComboBox();
            this.lblGender = new System.Windows.Forms.Label();
            this.txtSimClass = new System.Windows.Forms.TextBox();
            this.lblSimType = new System.Windows.Forms.Label();
            this.grpGhost = new System.Windows.Forms.GroupBox();
            this.chkGhostTraversal = new System.Windows.Forms.CheckBox();
            this.chkGhostPeople = new System.Windows.Forms.CheckBox();
            this.chkGhostWalls = new System.Windows.Forms.CheckBox();
            this.chkGhostObjects = new System.Windows.Forms.CheckBox();
            this.chkGhostIs = new System.Windows.Forms.CheckBox();
            this.grpAge = new System.Windows.Forms.GroupBox();
            this.chkEP1IsYA = new System.Windows.Forms.CheckBox();
            this.lblEP1IsYA = new System.Windows.Forms.Label();
            this.txtAgePrevious = new System.Windows.Forms.TextBox();
            this.cboAge = new System.Windows.Forms.ComboBox();
            this.lblLifeStage = new System.Windows.Forms.Label();
            this.txtAgeDaysLeft = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtAgeDuration = new System.Windows.Forms.TextBox();
            this.label48 = new System.Windows.Forms.Label();
            this.label47 = new System.Windows.Forms.Label();
            this.grpBodyFlags = new System.Windows.Forms.GroupBox();
            this.rdoBodyFit = new System.Windows.Forms.RadioButton();
            this.rdoBodyPregNo = new System.Windows.Forms.RadioButton();
            this.rdoBodyPregHalf = new System.Windows.Forms.RadioButton();
            this.rdoBodyPregFull = new System.Windows.Forms.RadioButton();
            this.rdoBodyFat = new System.Windows.Forms.RadioButton();
            this.nudFatness = new System.Windows.Forms.NumericUpDown();
            this.nudGenderPrefF = new System.Windows.Forms.NumericUpDown();
            this.nudGenderPrefM = new System.Windows.Forms.NumericUpDown();
            this.label44 = new System.Windows.Forms.Label();
            this.label43 = new System.Windows.Forms.Label();
            this.txtFitnessPref = new System.Windows.Forms.TextBox();
            this.label42 = new System.Windows.Forms.Label();
            this.label41 = new System.Windows.Forms.Label();
            this.txtOutfitSource = new System.Windows.Forms.TextBox();
            this.label40 = new System.Windows.Forms.Label();
            this.txtVoiceType = new System.Windows.Forms.TextBox();
            this.label36 = new System.Windows.Forms.Label();
            this.txtPersonType = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.txtNPCType = new System.Windows.Forms.TextBox();
            this.label29 = new System.Windows.Forms.Label();
            this.label30 = new System.Windows.Forms.Label();
            this.txtUnselectable = new System.Windows.Forms.TextBox();
            this.label28 = new System.Windows.Forms.Label();
            this.txtSelectionFlags = new System.Windows.Forms.TextBox();
            this.txtCensor = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.txtPersonFlags = new System.Windows.Forms.TextBox();
            this.label31 = new System.Windows.Forms.Label();
            this.tpPersonality = new System.Windows.Forms.TabPage();
            this.grpSanityMood = new System.Windows.Forms.GroupBox();
            this.label26 = new System.Windows.Forms.Label();
            this.txtLocoMoodWeight = new System.Windows.Forms.TextBox();
            this.label27 = new System.Windows.Forms.Label();
            this.txtLocoMoodID = new System.Windows.Forms.TextBox();
            this.grpPersonality = new System.Windows.Forms.GroupBox();
            this.label14 = new System.Windows.Forms.Label();
            this.cboZodiac = new System.Windows.Forms.ComboBox();
            this.lblNeat = new System.Windows.Forms.Label();
            this.lblOutgoing = new System.Windows.Forms.Label();
            this.lblPlayful = new System.Windows.Forms.Label();
            this.lblActive = new System.Windows.Forms.Label();
            this.lblNice = new System.Windows.Forms.Label();
            this.lblPersonalityBirth = new System.Windows.Forms.Label();
            this.lblPersonalityCurrent = new System.Windows.Forms.Label();
            this.nudNeatBirth = new System.Windows.Forms.NumericUpDown();
            this.nudOutgoingBirth = new System.Windows.Forms.NumericUpDown();
            this.nudPlayfulBirth = new System.Windows.Forms.NumericUpDown();
            this.nudActiveBirth = new System.Windows.Forms.NumericUpDown();
            this.nudNiceBirth = new System.Windows.Forms.NumericUpDown();
            this.nudNeatCurr = new System.Windows.Forms.NumericUpDown();
            this.nudOutgoingCurr = new System.Windows.Forms.NumericUpDown();
            this.nudPlayfulCurr = new System.Windows.Forms.NumericUpDown();
            this.nudActiveCurr = new System.Windows.Forms.NumericUpDown();
            this.nudNiceCurr = new System.Windows.Forms.NumericUpDown();
            this.grpAspiration = new System.Windows.Forms.GroupBox();
            this.txtMoodBooster = new System.Windows.Forms.TextBox();
            this.txtAspirationRaw = new System.Windows.Forms.TextBox();
            this.txtRewardPtsSpent = new System.Windows.Forms.TextBox();
            this.txtAspirationScore = new System.Windows.Forms.TextBox();
            this.txtMemScore = new System.Windows.Forms.TextBox();
            this.cboAspiration = new System.Windows.Forms.ComboBox();
            this.lblAspiration = new System.Windows.Forms.Label();
            this.lblMemScore = new System.Windows.Forms.Label();
            this.lblAspirationScore = new System.Windows.Forms.Label();
            this.lblRewardPtsSpent = new System.Windows.Forms.Label();
            this.lblAspirationRaw = new System.Windows.Forms.Label();
            this.lblMoodBooster = new System.Windows.Forms.Label();
            this.grpMotive = new System.Windows.Forms.GroupBox();
            this.txtSocialFam = new System.Windows.Forms.TextBox();
            this.lblSocialFam = new System.Windows.Forms.Label();
            this.chkMotiveStatic = new System.Windows.Forms.CheckBox();
            this.lblMotiveStatic = new System.Windows.Forms.Label();
            this.txtFun = new System.Windows.Forms.TextBox();
            this.lblFun = new System.Windows.Forms.Label();
            this.txtSocial = new System.Windows.Forms.TextBox();
            this.txtHygiene = new System.Windows.Forms.TextBox();
            this.txtEnergy = new System.Windows.Forms.TextBox();
            this.txtBladder = new System.Windows.Forms.TextBox();
            this.txtComfort = new System.Windows.Forms.TextBox();
            this.txtHunger = new System.Windows.Forms.TextBox();
            this.lblSocial = new System.Windows.Forms.Label();
            this.lblHunger = new System.Windows.Forms.Label();
            this.lblComfort = new System.Windows.Forms.Label();
            this.lblBladder = new System.Windows.Forms.Label();
            this.lblEnergy = new System.Windows.Forms.Label();
            this.lblHygiene = new System.Windows.Forms.Label();
            this.txtMotiveEnvOver = new System.Windows.Forms.TextBox();
            this.lblMotiveEnvOver = new System.Windows.Forms.Label();
            this.lblMotiveNot = new System.Windows.Forms.Label();
            this.txtMotiveNot = new System.Windows.Forms.TextBox();
            this.grpSanityPersonality = new System.Windows.Forms.GroupBox();
            this.label25 = new System.Windows.Forms.Label();
            this.txtLocoPersID = new System.Windows.Forms.TextBox();
            this.label24 = new System.Windows.Forms.Label();
            this.txtLocoPersWeight = new System.Windows.Forms.TextBox();
            this.label22 = new System.Windows.Forms.Label();
            this.txtLocoWeight1 = new System.Windows.Forms.TextBox();
            this.label23 = new System.Windows.Forms.Label();
            this.txtLocoWeight0 = new System.Windows.Forms.TextBox();
            this.tpSkills = new System.Windows.Forms.TabPage();
            this.grpInterests = new System.Windows.Forms.GroupBox();
            this.lblISciFi = new System.Windows.Forms.Label();
            this.lblIToys = new System.Windows.Forms.Label();
            this.lblISchool = new System.Windows.Forms.Label();
            this.lblIAnimals = new System.Windows.Forms.Label();
            this.lblIWeather = new System.Windows.Forms.Label();
            this.lblIWork = new System.Windows.Forms.Label();
            this.lblITravel = new System.Windows.Forms.Label();
            this.lblIPara = new System.Windows.Forms.Label();
            this.lblISports = new System.Windows.Forms.Label();
            this.lblIFashion = new System.Windows.Forms.Label();
            this.lblIHealth = new System.Windows.Forms.Label();
            this.nudSciFi = new System.Windows.Forms.NumericUpDown();
            this.nudToys = new System.Windows.Forms.NumericUpDown();
            this.nudSchool = new System.Windows.Forms.NumericUpDown();
            this.nudAnimals = new System.Windows.Forms.NumericUpDown();
            this.nudWeather = new System.Windows.Forms.NumericUpDown();
            this.nudWork = new System.Windows.Forms.NumericUpDown();
            this.nudTravel = new System.Windows.Forms.NumericUpDown();
            this.nudParanormal = new System.Windows.Forms.NumericUpDown();
            this.nudSports = new System.Windows.Forms.NumericUpDown();
            this.nudFashion = new System.Windows.Forms.NumericUpDown();
            this.nudHealth = new System.Windows.Forms.NumericUpDown();
            this.nudFood = new System.Windows.Forms.NumericUpDown();
            this.nudCulture = new System.Windows.Forms.NumericUpDown();
            this.nudEntertainment = new System.Windows.Forms.NumericUpDown();
            this.nudCrime = new System.Windows.Forms.NumericUpDown();
            this.nudEnvironment = new System.Windows.Forms.NumericUpDown();
            this.nudMoney = new System.Windows.Forms.NumericUpDown();
            this.lblIFood = new System.Windows.Forms.Label();
            this.lblICulture = new System.Windows.Forms.Label();
            this.lblIEntertain = new System.Windows.Forms.Label();
            this.lblICrime = new System.Windows.Forms.Label();
            this.lblIEnviro = new System.Windows.Forms.Label();
            this.lblIMoney = new System.Windows.Forms.Label();
            this.lblIPolitics = new System.Windows.Forms.Label();
            this.nudPolitics = new System.Windows.Forms.NumericUpDown();
            this.grpSkills = new System.Windows.Forms.GroupBox();
            this.lblSRomance = new System.Windows.Forms.Label();
            this.nudRomance = new System.Windows.Forms.NumericUpDown();
            this.lblSLogic = new System.Windows.Forms.Label();
            this.lblSBody = new System.Windows.Forms.Label();
            this.lblSCreativity = new System.Windows.Forms.Label();
            this.lblSMechanical = new System.Windows.Forms.Label();
            this.lblSCharisma = new System.Windows.Forms.Label();
            this.lblSCooking = new System.Windows.Forms.Label();
            this.lblSCleaning = new System.Windows.Forms.Label();
            this.nudBody = new System.Windows.Forms.NumericUpDown();
            this.nudCreativity = new System.Windows.Forms.NumericUpDown();
            this.nudMechanical = new System.Windows.Forms.NumericUpDown();
            this.nudCharisma = new System.Windows.Forms.NumericUpDown();
            this.nudCooking = new System.Windows.Forms.NumericUpDown();
            this.nudCleaning = new System.Windows.Forms.NumericUpDown();
            this.nudLogic = new System.Windows.Forms.NumericUpDown();
            this.tpWorkSchool = new System.Windows.Forms.TabPage();
            this.grpUni = new System.Windows.Forms.GroupBox();
            this.nudGrade = new System.Windows.Forms.NumericUpDown();
            this.nudGPA = new System.Windows.Forms.NumericUpDown();
            this.cboEP1Class = new System.Windows.Forms.ComboBox();
            this.txtEP1Semester = new System.Windows.Forms.TextBox();
            this.lblEP1Major = new System.Windows.Forms.Label();
            this.txtEP1TimeLeft = new System.Windows.Forms.TextBox();
            this.txtEP1Major = new System.Windows.Forms.TextBox();
            this.lblEP1Semester = new System.Windows.Forms.Label();
            this.lblEP1TimeLeft = new System.Windows.Forms.Label();
            this.lblEP1Class = new System.Windows.Forms.Label();
            this.lblEP1GPA = new System.Windows.Forms.Label();
            this.lblEP1Grade = new System.Windows.Forms.Label();
            this.lblEP1InfluenceLvl = new System.Windows.Forms.Label();
            this.txtEP1InfluenceLvl = new System.Windows.Forms.TextBox();
            this.lblEP1InfluenceMin = new System.Windows.Forms.Label();
            this.txtEP1InfluenceMin = new System.Windows.Forms.TextBox();
            this.lblEP1InfluenceScore = new System.Windows.Forms.Label();
            this.txtEP1InfluenceScore = new System.Windows.Forms.TextBox();
            this.grpCareer = new System.Windows.Forms.GroupBox();
            this.lblPTO = new System.Windows.Forms.Label();
            this.txtPTO = new System.Windows.Forms.TextBox();
            this.txtJobData = new System.Windows.Forms.TextBox();
            this.nudCareerPerformance = new System.Windows.Forms.NumericUpDown();
            this.lblCareerPerformance = new System.Windows.Forms.Label();
            this.grpRetired = new System.Windows.Forms.GroupBox();
            this.lblRetiredCareer = new System.Windows.Forms.Label();
            this.cboRetiredCareer = new System.Windows.Forms.ComboBox();
            this.txtRetiredCareer = new System.Windows.Forms.TextBox();
            this.nudRetiredLvl = new System.Windows.Forms.NumericUpDown();
            this.lblRetiredLvl = new System.Windows.Forms.Label();
            this.lblPension = new System.Windows.Forms.Label();
            this.txtPension = new System.Windows.Forms.TextBox();
            this.lblCareerLvl = new System.Windows.Forms.Label();
            this.nudCareerLvl = new System.Windows.Forms.NumericUpDown();
            this.cboCareer = new System.Windows.Forms.ComboBox();
            this.lblCareer = new System.Windows.Forms.Label();
            this.txtCareer = new System.Windows.Forms.TextBox();
            this.lblJobData = new System.Windows.Forms.Label();
            this.grpSchool = new System.Windows.Forms.GroupBox();
            this.cboGrade = new System.Windows.Forms.ComboBox();
            this.cboSchool = new System.Windows.Forms.ComboBox();
            this.lblSchool = new System.Windows.Forms.Label();
            this.lblGrade = new System.Windows.Forms.Label();
            this.tpRelations = new System.Windows.Forms.TabPage();
            this.grpRelThem = new System.Windows.Forms.GroupBox();
            this.chkRelKnownThem = new System.Windows.Forms.CheckBox();
            this.nudRelLifeThem = new System.Windows.Forms.NumericUpDown();
            this.nudRelDailyThem = new System.Windows.Forms.NumericUpDown();
            this.lblRelLifeThem = new System.Windows.Forms.Label();
            this.lblRelDailyThem = new System.Windows.Forms.Label();
            this.chkRelEnemyThem = new System.Windows.Forms.CheckBox();
            this.chkRelBestFriendThem = new System.Windows.Forms.CheckBox();
            this.chkRelFriendThem = new System.Windows.Forms.CheckBox();
            this.chkRelCrushThem = new System.Windows.Forms.CheckBox();
            this.chkRelLoveThem = new System.Windows.Forms.CheckBox();
            this.chkRelEngagedThem = new System.Windows.Forms.CheckBox();
            this.chkRelSteadyThem = new System.Windows.Forms.CheckBox();
            this.chkRelFamilyThem = new System.Windows.Forms.CheckBox();
            this.chkRelMarriedThem = new System.Windows.Forms.CheckBox();
            this.cboRelFamTypeThem = new System.Windows.Forms.ComboBox();
            this.grpRelMe = new System.Windows.Forms.GroupBox();
            this.chkRelKnownMe = new System.Windows.Forms.CheckBox();
            this.nudRelLifeMe = new System.Windows.Forms.NumericUpDown();
            this.nudRelDailyMe = new System.Windows.Forms.NumericUpDown();
            this.lblRelLifeMe = new System.Windows.Forms.Label();
            this.lblRelDailyMe = new System.Windows.Forms.Label();
            this.chkRelEnemyMe = new System.Windows.Forms.CheckBox();
            this.chkRelBestFriendMe = new System.Windows.Forms.CheckBox();
            this.chkRelFriendMe = new System.Windows.Forms.CheckBox();
            this.chkRelCrushMe = new System.Windows.Forms.CheckBox();
            this.chkRelLoveMe = new System.Windows.Forms.CheckBox();
            this.chkRelEngagedMe = new System.Windows.Forms.CheckBox();
            this.chkRelSteadyMe = new System.Windows.Forms.CheckBox();
            this.chkRelFamilyMe = new System.Windows.Forms.CheckBox();
            this.chkRelMarriedMe = new System.Windows.Forms.CheckBox();
            this.cboRelFamTypeMe = new System.Windows.Forms.ComboBox();
            this.grpRelations = new System.Windows.Forms.GroupBox();
            this.cboRelPotentials = new System.Windows.Forms.ComboBox();
            this.btnRelDelete = new System.Windows.Forms.Button();
            this.btnRelAdd = new System.Windows.Forms.Button();
            this.lstRelations = new System.Windows.Forms.ListBox();
            this.tpMisc = new System.Windows.Forms.TabPage();
            this.txtNeighborID = new System.Windows.Forms.TextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.txtPriority = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.txtGreet = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.txtVisitorSchedule = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.txtAutonomyLvl = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.txtIconFlags = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.txtSocialMenuID = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.txtPrivate = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.txtLingerHouse = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.txtNoInterrupt = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txtFootprint = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtRenderFlags = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.lblFamNum = new System.Windows.Forms.Label();
            this.lblFamNumLbl = new System.Windows.Forms.Label();
            this.txtSimGUID = new System.Windows.Forms.TextBox();
            this.lblSimGUID = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.lblName = new System.Windows.Forms.Label();
            this.cboFileClass = new System.Windows.Forms.ComboBox();
            this.lblFileClass = new System.Windows.Forms.Label();
            this.txtVersion = new System.Windows.Forms.TextBox();
            this.lblVersion = new System.Windows.Forms.Label();
            this.btnMoreInfo = new System.Windows.Forms.Button();
            this.tabControlData.SuspendLayout();
            this.tpBasic.SuspendLayout();
            this.grpGhost.SuspendLayout();
            this.grpAge.SuspendLayout();
            this.grpBodyFlags.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudFatness)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudGenderPrefF)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudGenderPrefM)).BeginInit();
            this.tpPersonality.SuspendLayout();
            this.grpSanityMood.SuspendLayout();
            this.grpPersonality.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudNeatBirth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudOutgoingBirth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPlayfulBirth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudActiveBirth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudNiceBirth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudNeatCurr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudOutgoingCurr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPlayfulCurr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudActiveCurr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudNiceCurr)).BeginInit();
            this.grpAspiration.SuspendLayout();
            this.grpMotive.SuspendLayout();
            this.grpSanityPersonality.SuspendLayout();
            this.tpSkills.SuspendLayout();
            this.grpInterests.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudSciFi)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudToys)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudSchool)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudAnimals)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudWeather)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudWork)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudTravel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudParanormal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudSports)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudFashion)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudHealth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudFood)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCulture)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudEntertainment)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCrime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudEnvironment)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMoney)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPolitics)).BeginInit();
            this.grpSkills.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudRomance)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudBody)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCreativity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMechanical)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCharisma)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCooking)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCleaning)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudLogic)).BeginInit();
            this.tpWorkSchool.SuspendLayout();
            this.grpUni.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudGrade)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudGPA)).BeginInit();
            this.grpCareer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudCareerPerformance)).BeginInit();
            this.grpRetired.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudRetiredLvl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCareerLvl)).BeginInit();
            this.grpSchool.SuspendLayout();
            this.tpRelations.SuspendLayout();
            this.grpRelThem.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudRelLifeThem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudRelDailyThem)).BeginInit();
            this.grpRelMe.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudRelLifeMe)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudRelDailyMe)).BeginInit();
            this.grpRelations.SuspendLayout();
            this.tpMisc.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnRevert
            // 
            this.btnRevert.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnRevert.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnRevert.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRevert.Location = new System.Drawing.Point(752, 8);
            this.btnRevert.Name = "btnRevert";
            this.btnRevert.TabIndex = 600;
            this.btnRevert.Text = "Revert";
            this.btnRevert.Click += new System.EventHandler(this.btnRevert_Click);
            // 
            // tabControlData
            // 
            this.tabControlData.Controls.Add(this.tpBasic);
            this.tabControlData.Controls.Add(this.tpPersonality);
            this.tabControlData.Controls.Add(this.tpSkills);
            this.tabControlData.Controls.Add(this.tpWorkSchool);
            this.tabControlData.Controls.Add(this.tpRelations);
            this.tabControlData.Controls.Add(this.tpMisc);
            this.tabControlData.Location = new System.Drawing.Point(0, 80);
            this.tabControlData.Name = "tabControlData";
            this.tabControlData.SelectedIndex = 0;
            this.tabControlData.Size = new System.Drawing.Size(832, 256);
            this.tabControlData.TabIndex = 10;
            // 
            // tpBasic
            // 
            this.tpBasic.Controls.Add(this.txtDeadness);
            this.tpBasic.Controls.Add(this.lblDeadness);
            this.tpBasic.Controls.Add(this.cboGender);
            this.tpBasic.Controls.Add(this.lblGender);
            this.tpBasic.Controls.Add(this.txtSimClass);
            this.tpBasic.Controls.Add(this.lblSimType);
            this.tpBasic.Controls.Add(this.grpGhost);
            this.tpBasic.Controls.Add(this.grpAge);
            this.tpBasic.Controls.Add(this.grpBodyFlags);
            this.tpBasic.Controls.Add(this.nudFatness);
            this.tpBasic.Controls.Add(this.nudGenderPrefF);
            this.tpBasic.Controls.Add(this.nudGenderPrefM);
            this.tpBasic.Controls.Add(this.label44);
            this.tpBasic.Controls.Add(this.label43);
            this.tpBasic.Controls.Add(this.txtFitnessPref);
            this.tpBasic.Controls.Add(this.label42);
            this.tpBasic.Controls.Add(this.label41);
            this.tpBasic.Controls.Add(this.txtOutfitSource);
            this.tpBasic.Controls.Add(this.label40);
            this.tpBasic.Controls.Add(this.txtVoiceType);
            this.tpBasic.Controls.Add(this.label36);
            this.tpBasic.Controls.Add(this.txtPersonType);
            this.tpBasic.Controls.Add(this.label18);
            this.tpBasic.Controls.Add(this.txtNPCType);
            this.tpBasic.Controls.Add(this.label29);
            this.tpBasic.Controls.Add(this.label30);
            this.tpBasic.Controls.Add(this.txtUnselectable);
            this.tpBasic.Controls.Add(this.label28);
            this.tpBasic.Controls.Add(this.txtSelectionFlags);
            this.tpBasic.Controls.Add(this.txtCensor);
            this.tpBasic.Controls.Add(this.label20);
            this.tpBasic.Controls.Add(this.txtPersonFlags);
            this.tpBasic.Controls.Add(this.label31);
            this.tpBasic.Location = new System.Drawing.Point(4, 22);
            this.tpBasic.Name = "tpBasic";
            this.tpBasic.Size = new System.Drawing.Size(824, 230);
            this.tpBasic.TabIndex = 0;
            this.tpBasic.Text = "Basic";
            // 
            // txtDeadness
            // 
            this.txtDeadness.Location = new System.Drawing.Point(312, 136);
            this.txtDeadness.Name = "txtDeadness";
            this.txtDeadness.ReadOnly = true;
            this.txtDeadness.Size = new System.Drawing.Size(56, 20);
            this.txtDeadness.TabIndex = 58;
            this.txtDeadness.Text = "";
            // 
            // lblDeadness
            // 
            this.lblDeadness.Location = new System.Drawing.Point(200, 136);
            this.lblDeadness.Name = "lblDeadness";
            this.lblDeadness.TabIndex = 57;
            this.lblDeadness.Text = "Life Status";
            this.lblDeadness.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cboGender
            // 
            this.cboGender.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboGender.Items.AddRange(new object[] {
			"Male",
			"Female"});
            this.cboGender.Location = new System.Drawing.Point(56, 40);
            this.cboGender.Name = "cboGender";
            this.cboGender.Size = new System.Drawing.Size(64, 21);
            this.cboGender.TabIndex = 20;
            this.cboGender.SelectedIndexChanged += new System.EventHandler(this.cboGender_SelectedIndexChanged);
            // 
            // lblGender
            // 
            this.lblGender.Location = new System.Drawing.Point(8, 40);
            this.lblGender.Name = "lblGender";
            this.lblGender.Size = new System.Drawing.Size(48, 23);
            this.lblGender.TabIndex = 19;
            this.lblGender.Text = "Gender";
            this.lblGender.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtSimClass
            // 
            this.txtSimClass.Location = new System.Drawing.Point(64, 8);
            this.txtSimClass.Name = "txtSimClass";
            this.txtSimClass.Size = new System.Drawing.Size(56, 20);
            this.txtSimClass.TabIndex = 12;
            this.txtSimClass.Text = "";
            // 
            // lblSimType
            // 
            this.lblSimType.Location = new System.Drawing.Point(8, 8);
            this.lblSimType.Name = "lblSimType";
            this.lblSimType.Size = new System.Drawing.Size(56, 23);
            this.lblSimType.TabIndex = 11;
            this.lblSimType.Text = "Sim Class";
            this.lblSimType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // grpGhost
            // 
            this.grpGhost.Controls.Add(this.chkGhostTraversal);
            this.grpGhost.Controls.Add(this.chkGhostPeople);
            this.grpGhost.Controls.Add(this.chkGhostWalls);
            this.grpGhost.Controls.Add(this.chkGhostObjects);
            this.grpGhost.Controls.Add(this.chkGhostIs);
            this.grpGhost.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpGhost.Location = new System.Drawing.Point(656, 120);
            this.grpGhost.Name = "grpGhost";
            this.grpGhost.Size = new System.Drawing.Size(160, 104);
            this.grpGhost.TabIndex = 56;
            this.grpGhost.TabStop = false;
            this.grpGhost.Text = "Ghost Flags";
            // 
            // chkGhostTraversal
            // 
            this.chkGhostTraversal.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkGhostTraversal.Location = new System.Drawing.Point(8, 80);
            this.chkGhostTraversal.Name = "chkGhostTraversal";
            this.chkGhostTraversal.Size = new System.Drawing.Size(144, 16);
            this.chkGhostTraversal.TabIndex = 61;
            this.chkGhostTraversal.Text = "Ignore Traversal Costs";
            this.chkGhostTraversal.CheckedChanged += new System.EventHandler(this.chkGhostTraversal_CheckedChanged);
            // 
            // chkGhostPeople
            // 
            this.chkGhostPeople.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkGhostPeople.Location = new System.Drawing.Point(8, 64);
            this.chkGhostPeople.Name = "chkGhostPeople";
            this.chkGhostPeople.Size = new System.Drawing.Size(144, 16);
            this.chkGhostPeople.TabIndex = 60;
            this.chkGhostPeople.Text = "Pass Through People";
            this.chkGhostPeople.CheckedChanged += new System.EventHandler(this.chkGhostPeople_CheckedChanged);
            // 
            // chkGhostWalls
            // 
            this.chkGhostWalls.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkGhostWalls.Location = new System.Drawing.Point(8, 48);
            this.chkGhostWalls.Name = "chkGhostWalls";
            this.chkGhostWalls.Size = new System.Drawing.Size(144, 16);
            this.chkGhostWalls.TabIndex = 59;
            this.chkGhostWalls.Text = "Pass Through Walls";
            this.chkGhostWalls.CheckedChanged += new System.EventHandler(this.chkGhostWalls_CheckedChanged);
            // 
            // chkGhostObjects
            // 
            this.chkGhostObjects.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkGhostObjects.Location = new System.Drawing.Point(8, 32);
            this.chkGhostObjects.Name = "chkGhostObjects";
            this.chkGhostObjects.Size = new System.Drawing.Size(144, 16);
            this.chkGhostObjects.TabIndex = 58;
            this.chkGhostObjects.Text = "Pass Through Objects";
            this.chkGhostObjects.CheckedChanged += new System.EventHandler(this.chkGhostObjects_CheckedChanged);
            // 
            // chkGhostIs
            // 
            this.chkGhostIs.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkGhostIs.Location = new System.Drawing.Point(8, 16);
            this.chkGhostIs.Name = "chkGhostIs";
            this.chkGhostIs.Size = new System.Drawing.Size(144, 16);
            this.chkGhostIs.TabIndex = 57;
            this.chkGhostIs.Text = "Is Ghost";
            this.chkGhostIs.CheckedChanged += new System.EventHandler(this.chkGhostIs_CheckedChanged);
            // 
            // grpAge
            // 
            this.grpAge.Controls.Add(this.chkEP1IsYA);
            this.grpAge.Controls.Add(this.lblEP1IsYA);
            this.grpAge.Controls.Add(this.txtAgePrevious);
            this.grpAge.Controls.Add(this.cboAge);
            this.grpAge.Controls.Add(this.lblLifeStage);
            this.grpAge.Controls.Add(this.txtAgeDaysLeft);
            this.grpAge.Controls.Add(this.label2);
            this.grpAge.Controls.Add(this.txtAgeDuration);
            this.grpAge.Controls.Add(this.label48);
            this.grpAge.Controls.Add(this.label47);
            this.grpAge.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpAge.Location = new System.Drawing.Point(8, 72);
            this.grpAge.Name = "grpAge";
            this.grpAge.Size = new System.Drawing.Size(184, 152);
            this.grpAge.TabIndex = 27;
            this.grpAge.TabStop = false;
            this.grpAge.Text = "Age";
            // 
            // chkEP1IsYA
            // 
            this.chkEP1IsYA.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkEP1IsYA.Location = new System.Drawing.Point(120, 56);
            this.chkEP1IsYA.Name = "chkEP1IsYA";
            this.chkEP1IsYA.Size = new System.Drawing.Size(16, 24);
            this.chkEP1IsYA.TabIndex = 31;
            this.chkEP1IsYA.CheckedChanged += new System.EventHandler(this.chkEP1IsYA_CheckedChanged);
            // 
            // lblEP1IsYA
            // 
            this.lblEP1IsYA.Location = new System.Drawing.Point(8, 56);
            this.lblEP1IsYA.Name = "lblEP1IsYA";
            this.lblEP1IsYA.Size = new System.Drawing.Size(112, 24);
            this.lblEP1IsYA.TabIndex = 30;
            this.lblEP1IsYA.Text = "Sim Is Young Adult?";
            this.lblEP1IsYA.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtAgePrevious
            // 
            this.txtAgePrevious.Location = new System.Drawing.Point(120, 120);
            this.txtAgePrevious.Name = "txtAgePrevious";
            this.txtAgePrevious.ReadOnly = true;
            this.txtAgePrevious.Size = new System.Drawing.Size(32, 20);
            this.txtAgePrevious.TabIndex = 37;
            this.txtAgePrevious.Text = "";
            this.txtAgePrevious.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // cboAge
            // 
            this.cboAge.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboAge.Items.AddRange(new object[] {
			"Baby",
			"Toddler",
			"Child",
			"Teen",
			"Adult",
			"Elder"});
            this.cboAge.Location = new System.Drawing.Point(72, 24);
            this.cboAge.Name = "cboAge";
            this.cboAge.Size = new System.Drawing.Size(80, 21);
            this.cboAge.TabIndex = 29;
            this.cboAge.SelectedIndexChanged += new System.EventHandler(this.cboAge_SelectedIndexChanged);
            // 
            // lblLifeStage
            // 
            this.lblLifeStage.Location = new System.Drawing.Point(8, 24);
            this.lblLifeStage.Name = "lblLifeStage";
            this.lblLifeStage.Size = new System.Drawing.Size(56, 24);
            this.lblLifeStage.TabIndex = 28;
            this.lblLifeStage.Text = "Life Stage";
            this.lblLifeStage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtAgeDaysLeft
            // 
            this.txtAgeDaysLeft.Location = new System.Drawing.Point(8, 88);
            this.txtAgeDaysLeft.Name = "txtAgeDaysLeft";
            this.txtAgeDaysLeft.Size = new System.Drawing.Size(32, 20);
            this.txtAgeDaysLeft.TabIndex = 32;
            this.txtAgeDaysLeft.Text = "";
            this.txtAgeDaysLeft.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtAgeDaysLeft.TextChanged += new System.EventHandler(this.txtAgeDaysLeft_TextChanged);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(88, 88);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(88, 23);
            this.label2.TabIndex = 35;
            this.label2.Text = "days remaining.";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtAgeDuration
            // 
            this.txtAgeDuration.Location = new System.Drawing.Point(56, 88);
            this.txtAgeDuration.Name = "txtAgeDuration";
            this.txtAgeDuration.Size = new System.Drawing.Size(32, 20);
            this.txtAgeDuration.TabIndex = 34;
            this.txtAgeDuration.Text = "";
            this.txtAgeDuration.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtAgeDuration.TextChanged += new System.EventHandler(this.txtAgeDuration_TextChanged);
            // 
            // label48
            // 
            this.label48.Location = new System.Drawing.Point(40, 88);
            this.label48.Name = "label48";
            this.label48.Size = new System.Drawing.Size(16, 24);
            this.label48.TabIndex = 33;
            this.label48.Text = "of";
            this.label48.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label47
            // 
            this.label47.Location = new System.Drawing.Point(8, 120);
            this.label47.Name = "label47";
            this.label47.Size = new System.Drawing.Size(120, 24);
            this.label47.TabIndex = 36;
            this.label47.Text = "Days in Previous Age";
            this.label47.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // grpBodyFlags
            // 
            this.grpBodyFlags.Controls.Add(this.rdoBodyFit);
            this.grpBodyFlags.Controls.Add(this.rdoBodyPregNo);
            this.grpBodyFlags.Controls.Add(this.rdoBodyPregHalf);
            this.grpBodyFlags.Controls.Add(this.rdoBodyPregFull);
            this.grpBodyFlags.Controls.Add(this.rdoBodyFat);
            this.grpBodyFlags.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpBodyFlags.Location = new System.Drawing.Point(656, 8);
            this.grpBodyFlags.Name = "grpBodyFlags";
            this.grpBodyFlags.Size = new System.Drawing.Size(160, 104);
            this.grpBodyFlags.TabIndex = 50;
            this.grpBodyFlags.TabStop = false;
            this.grpBodyFlags.Text = "Body Flags";
            // 
            // rdoBodyFit
            // 
            this.rdoBodyFit.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rdoBodyFit.Location = new System.Drawing.Point(8, 80);
            this.rdoBodyFit.Name = "rdoBodyFit";
            this.rdoBodyFit.Size = new System.Drawing.Size(144, 16);
            this.rdoBodyFit.TabIndex = 55;
            this.rdoBodyFit.Text = "Fit";
            this.rdoBodyFit.CheckedChanged += new System.EventHandler(this.rdoBody_CheckedChanged);
            // 
            // rdoBodyPregNo
            // 
            this.rdoBodyPregNo.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rdoBodyPregNo.Location = new System.Drawing.Point(8, 64);
            this.rdoBodyPregNo.Name = "rdoBodyPregNo";
            this.rdoBodyPregNo.Size = new System.Drawing.Size(144, 16);
            this.rdoBodyPregNo.TabIndex = 54;
            this.rdoBodyPregNo.Text = "Pregnant - Not Showing";
            this.rdoBodyPregNo.CheckedChanged += new System.EventHandler(this.rdoBody_CheckedChanged);
            // 
            // rdoBodyPregHalf
            // 
            this.rdoBodyPregHalf.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rdoBodyPregHalf.Location = new System.Drawing.Point(8, 48);
            this.rdoBodyPregHalf.Name = "rdoBodyPregHalf";
            this.rdoBodyPregHalf.Size = new System.Drawing.Size(144, 16);
            this.rdoBodyPregHalf.TabIndex = 53;
            this.rdoBodyPregHalf.Text = "Pregnant - Half Way";
            this.rdoBodyPregHalf.CheckedChanged += new System.EventHandler(this.rdoBody_CheckedChanged);
            // 
            // rdoBodyPregFull
            // 
            this.rdoBodyPregFull.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rdoBodyPregFull.Location = new System.Drawing.Point(8, 32);
            this.rdoBodyPregFull.Name = "rdoBodyPregFull";
            this.rdoBodyPregFull.Size = new System.Drawing.Size(144, 16);
            this.rdoBodyPregFull.TabIndex = 52;
            this.rdoBodyPregFull.Text = "Pregnant - Full Show";
            this.rdoBodyPregFull.CheckedChanged += new System.EventHandler(this.rdoBody_CheckedChanged);
            // 
            // rdoBodyFat
            // 
            this.rdoBodyFat.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rdoBodyFat.Location = new System.Drawing.Point(8, 16);
            this.rdoBodyFat.Name = "rdoBodyFat";
            this.rdoBodyFat.Size = new System.Drawing.Size(144, 16);
            this.rdoBodyFat.TabIndex = 51;
            this.rdoBodyFat.Text = "Fat";
            this.rdoBodyFat.CheckedChanged += new System.EventHandler(this.rdoBody_CheckedChanged);
            // 
            // nudFatness
            // 
            this.nudFatness.Location = new System.Drawing.Point(344, 40);
            this.nudFatness.Maximum = new decimal(new int[] {
			1000,
			0,
			0,
			0});
            this.nudFatness.Name = "nudFatness";
            this.nudFatness.Size = new System.Drawing.Size(56, 20);
            this.nudFatness.TabIndex = 24;
            this.nudFatness.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudFatness.ValueChanged += new System.EventHandler(this.nudFatness_ValueChanged);
            // 
            // nudGenderPrefF
            // 
            this.nudGenderPrefF.Location = new System.Drawing.Point(312, 104);
            this.nudGenderPrefF.Maximum = new decimal(new int[] {
			1000,
			0,
			0,
			0});
            this.nudGenderPrefF.Minimum = new decimal(new int[] {
			1000,
			0,
			0,
			-2147483648});
            this.nudGenderPrefF.Name = "nudGenderPrefF";
            this.nudGenderPrefF.Size = new System.Drawing.Size(56, 20);
            this.nudGenderPrefF.TabIndex = 41;
            this.nudGenderPrefF.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudGenderPrefF.ValueChanged += new System.EventHandler(this.nudGenderPrefF_ValueChanged);
            // 
            // nudGenderPrefM
            // 
            this.nudGenderPrefM.Location = new System.Drawing.Point(312, 80);
            this.nudGenderPrefM.Maximum = new decimal(new int[] {
			1000,
			0,
			0,
			0});
            this.nudGenderPrefM.Minimum = new decimal(new int[] {
			1000,
			0,
			0,
			-2147483648});
            this.nudGenderPrefM.Name = "nudGenderPrefM";
            this.nudGenderPrefM.Size = new System.Drawing.Size(56, 20);
            this.nudGenderPrefM.TabIndex = 39;
            this.nudGenderPrefM.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudGenderPrefM.ValueChanged += new System.EventHandler(this.nudGenderPrefM_ValueChanged);
            // 
            // label44
            // 
            this.label44.Location = new System.Drawing.Point(200, 104);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(120, 24);
            this.label44.TabIndex = 40;
            this.label44.Text = "Gender Pref - Female";
            this.label44.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label43
            // 
            this.label43.Location = new System.Drawing.Point(200, 80);
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(120, 24);
            this.label43.TabIndex = 38;
            this.label43.Text = "Gender Pref - Male";
            this.label43.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtFitnessPref
            // 
            this.txtFitnessPref.Location = new System.Drawing.Point(520, 40);
            this.txtFitnessPref.Name = "txtFitnessPref";
            this.txtFitnessPref.ReadOnly = true;
            this.txtFitnessPref.Size = new System.Drawing.Size(56, 20);
            this.txtFitnessPref.TabIndex = 26;
            this.txtFitnessPref.Text = "";
            this.txtFitnessPref.TextChanged += new System.EventHandler(this.txtFitnessPref_TextChanged);
            // 
            // label42
            // 
            this.label42.Location = new System.Drawing.Point(416, 40);
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(104, 24);
            this.label42.TabIndex = 25;
            this.label42.Text = "Fitness Preference";
            this.label42.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label41
            // 
            this.label41.Location = new System.Drawing.Point(280, 40);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(64, 24);
            this.label41.TabIndex = 23;
            this.label41.Text = "Fatness";
            this.label41.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtOutfitSource
            // 
            this.txtOutfitSource.Location = new System.Drawing.Point(520, 8);
            this.txtOutfitSource.Name = "txtOutfitSource";
            this.txtOutfitSource.Size = new System.Drawing.Size(88, 20);
            this.txtOutfitSource.TabIndex = 18;
            this.txtOutfitSource.Text = "";
            this.txtOutfitSource.TextChanged += new System.EventHandler(this.txtOutfitSource_TextChanged);
            // 
            // label40
            // 
            this.label40.Location = new System.Drawing.Point(416, 8);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(104, 24);
            this.label40.TabIndex = 17;
            this.label40.Text = "Outfit Source GUID";
            this.label40.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtVoiceType
            // 
            this.txtVoiceType.Location = new System.Drawing.Point(208, 40);
            this.txtVoiceType.Name = "txtVoiceType";
            this.txtVoiceType.ReadOnly = true;
            this.txtVoiceType.Size = new System.Drawing.Size(56, 20);
            this.txtVoiceType.TabIndex = 22;
            this.txtVoiceType.Text = "";
            this.txtVoiceType.TextChanged += new System.EventHandler(this.txtVoiceType_TextChanged);
            // 
            // label36
            // 
            this.label36.Location = new System.Drawing.Point(136, 40);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(72, 24);
            this.label36.TabIndex = 21;
            this.label36.Text = "Voice Type";
            this.label36.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtPersonType
            // 
            this.txtPersonType.Location = new System.Drawing.Point(208, 8);
            this.txtPersonType.Name = "txtPersonType";
            this.txtPersonType.ReadOnly = true;
            this.txtPersonType.Size = new System.Drawing.Size(56, 20);
            this.txtPersonType.TabIndex = 14;
            this.txtPersonType.Text = "";
            // 
            // label18
            // 
            this.label18.Location = new System.Drawing.Point(136, 8);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(72, 24);
            this.label18.TabIndex = 13;
            this.label18.Text = "Person Type";
            this.label18.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtNPCType
            // 
            this.txtNPCType.Location = new System.Drawing.Point(344, 8);
            this.txtNPCType.Name = "txtNPCType";
            this.txtNPCType.ReadOnly = true;
            this.txtNPCType.Size = new System.Drawing.Size(56, 20);
            this.txtNPCType.TabIndex = 16;
            this.txtNPCType.Text = "";
            // 
            // label29
            // 
            this.label29.Location = new System.Drawing.Point(280, 8);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(56, 24);
            this.label29.TabIndex = 15;
            this.label29.Text = "NPC Type";
            this.label29.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label30
            // 
            this.label30.Location = new System.Drawing.Point(472, 152);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(112, 24);
            this.label30.TabIndex = 44;
            this.label30.Text = "Selection Flags";
            this.label30.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtUnselectable
            // 
            this.txtUnselectable.Location = new System.Drawing.Point(584, 128);
            this.txtUnselectable.Name = "txtUnselectable";
            this.txtUnselectable.ReadOnly = true;
            this.txtUnselectable.Size = new System.Drawing.Size(56, 20);
            this.txtUnselectable.TabIndex = 43;
            this.txtUnselectable.Text = "";
            // 
            // label28
            // 
            this.label28.Location = new System.Drawing.Point(472, 128);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(112, 24);
            this.label28.TabIndex = 42;
            this.label28.Text = "Unselectable Sim";
            this.label28.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtSelectionFlags
            // 
            this.txtSelectionFlags.Location = new System.Drawing.Point(584, 152);
            this.txtSelectionFlags.Name = "txtSelectionFlags";
            this.txtSelectionFlags.ReadOnly = true;
            this.txtSelectionFlags.Size = new System.Drawing.Size(56, 20);
            this.txtSelectionFlags.TabIndex = 45;
            this.txtSelectionFlags.Text = "";
            // 
            // txtCensor
            // 
            this.txtCensor.Location = new System.Drawing.Point(584, 200);
            this.txtCensor.Name = "txtCensor";
            this.txtCensor.ReadOnly = true;
            this.txtCensor.Size = new System.Drawing.Size(56, 20);
            this.txtCensor.TabIndex = 49;
            this.txtCensor.Text = "";
            // 
            // label20
            // 
            this.label20.Location = new System.Drawing.Point(472, 200);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(112, 24);
            this.label20.TabIndex = 48;
            this.label20.Text = "Censorship Flags";
            this.label20.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtPersonFlags
            // 
            this.txtPersonFlags.Location = new System.Drawing.Point(584, 176);
            this.txtPersonFlags.Name = "txtPersonFlags";
            this.txtPersonFlags.ReadOnly = true;
            this.txtPersonFlags.Size = new System.Drawing.Size(56, 20);
            this.txtPersonFlags.TabIndex = 47;
            this.txtPersonFlags.Text = "";
            // 
            // label31
            // 
            this.label31.Location = new System.Drawing.Point(472, 176);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(112, 24);
            this.label31.TabIndex = 46;
            this.label31.Text = "Person Flags";
            this.label31.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tpPersonality
            // 
            this.tpPersonality.Controls.Add(this.grpSanityMood);
            this.tpPersonality.Controls.Add(this.grpPersonality);
            this.tpPersonality.Controls.Add(this.grpAspiration);
            InitializeComponentPart2();
            InitializeComponentPart3();
            InitializeComponentPart4();
        }
    }
}
