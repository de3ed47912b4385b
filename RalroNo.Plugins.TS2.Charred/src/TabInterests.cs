/*
 * A user control that edits the eighteen interest values of the owner's sim object through
 * adjuster bars ranging from 0 to 1000. LoadTab copies each InterestInfo field into a bar's
 * Value1, and SaveTab writes the bars back. ResetTab zeroes the bars and clears both flags. All
 * bars share one ValuesChanged handler, which recolours the bar and marks the tab dirty once it is
 * loaded. The buttons overwrite Value1 on some or all bars, while Undo reloads the bars from
 * InterestInfo; none of them write to the sim object.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Skybound.VisualStyles;
using DraleRen.Forms;
using DraleRen.Forms.Helpers;

namespace RalroNo.Plugins.TS2.Charred
{
	public class TabInterests : UserControl
	{
		private System.Windows.Forms.Button btnIntCareer;
		private System.Windows.Forms.Button btnIntMaximum;
		private System.Windows.Forms.Button btnIntMidway;
		private System.Windows.Forms.Button btnIntMinimum;
		private System.Windows.Forms.Button btnIntUndo;
		private System.Windows.Forms.Button btnIntRandomize;
		private DraleRen.Forms.AdjusterBar adjIntEnvironment;
		private DraleRen.Forms.AdjusterBar adjIntSciFi;
		private DraleRen.Forms.AdjusterBar adjIntToys;
		private DraleRen.Forms.AdjusterBar adjIntSchool;
		private DraleRen.Forms.AdjusterBar adjIntWork;
		private DraleRen.Forms.AdjusterBar adjIntTravel;
		private DraleRen.Forms.AdjusterBar adjIntParanormal;
		private DraleRen.Forms.AdjusterBar adjIntMoney;
		private DraleRen.Forms.AdjusterBar adjIntPolitics;
		private DraleRen.Forms.AdjusterBar adjIntCrime;
		private DraleRen.Forms.AdjusterBar adjIntAnimals;
		private DraleRen.Forms.AdjusterBar adjIntWeather;
		private DraleRen.Forms.AdjusterBar adjIntEntertainment;
		private DraleRen.Forms.AdjusterBar adjIntSports;
		private DraleRen.Forms.AdjusterBar adjIntFashion;
		private DraleRen.Forms.AdjusterBar adjIntHealth;
		private DraleRen.Forms.AdjusterBar adjIntFood;
		private DraleRen.Forms.AdjusterBar adjIntCulture;
		private System.Windows.Forms.Label label121;
		private System.Windows.Forms.Label label120;
		private System.Windows.Forms.Label label119;
		private System.Windows.Forms.Label label118;
		private System.Windows.Forms.Label label117;
		private System.Windows.Forms.Label label116;
		private System.Windows.Forms.Label label115;
		private System.Windows.Forms.Label label114;
		private System.Windows.Forms.Label label113;
		private System.Windows.Forms.Label label112;
		private System.Windows.Forms.Label label111;
		private System.Windows.Forms.Label label110;
		private System.Windows.Forms.Label label109;
		private System.Windows.Forms.Label label108;
		private System.Windows.Forms.Label label107;
		private System.Windows.Forms.Label label106;
		private System.Windows.Forms.Label label105;
		private System.Windows.Forms.Label label104;
		/// <summary>
		/// Supplies m_simObj, which is read for InterestInfo by the load, save and undo paths and
		/// for CareerInfo by the career button; it is never null-checked.
		/// </summary>
		private Charred m_owner;
		/// <summary>
		/// Becomes true at the end of LoadTab and false in ResetTab. Value changes only count as
		/// edits while it is true.
		/// </summary>
		private bool m_isLoaded;
		private Skybound.VisualStyles.VisualStyleProvider visualStyleProvider1;
		/// <summary>
		/// Set by value changes and buttons once loaded, and cleared by Undo and ResetTab. SaveTab
		/// does not touch it.
		/// </summary>
		private bool m_isDirty;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Both flags start false, so nothing counts as an edit until LoadTab runs.
		/// </summary>
		public TabInterests(Charred owner)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			m_owner = owner;
			m_isLoaded = false;
			m_isDirty = false;
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.btnIntCareer = new System.Windows.Forms.Button();
			this.btnIntMaximum = new System.Windows.Forms.Button();
			this.btnIntMidway = new System.Windows.Forms.Button();
			this.btnIntMinimum = new System.Windows.Forms.Button();
			this.btnIntUndo = new System.Windows.Forms.Button();
			this.btnIntRandomize = new System.Windows.Forms.Button();
			this.adjIntEnvironment = new DraleRen.Forms.AdjusterBar();
			this.adjIntSciFi = new DraleRen.Forms.AdjusterBar();
			this.adjIntToys = new DraleRen.Forms.AdjusterBar();
			this.adjIntSchool = new DraleRen.Forms.AdjusterBar();
			this.adjIntWork = new DraleRen.Forms.AdjusterBar();
			this.adjIntTravel = new DraleRen.Forms.AdjusterBar();
			this.adjIntParanormal = new DraleRen.Forms.AdjusterBar();
			this.adjIntMoney = new DraleRen.Forms.AdjusterBar();
			this.adjIntPolitics = new DraleRen.Forms.AdjusterBar();
			this.adjIntCrime = new DraleRen.Forms.AdjusterBar();
			this.adjIntAnimals = new DraleRen.Forms.AdjusterBar();
			this.adjIntWeather = new DraleRen.Forms.AdjusterBar();
			this.adjIntEntertainment = new DraleRen.Forms.AdjusterBar();
			this.adjIntSports = new DraleRen.Forms.AdjusterBar();
			this.adjIntFashion = new DraleRen.Forms.AdjusterBar();
			this.adjIntHealth = new DraleRen.Forms.AdjusterBar();
			this.adjIntFood = new DraleRen.Forms.AdjusterBar();
			this.adjIntCulture = new DraleRen.Forms.AdjusterBar();
			this.label121 = new System.Windows.Forms.Label();
			this.label120 = new System.Windows.Forms.Label();
			this.label119 = new System.Windows.Forms.Label();
			this.label118 = new System.Windows.Forms.Label();
			this.label117 = new System.Windows.Forms.Label();
			this.label116 = new System.Windows.Forms.Label();
			this.label115 = new System.Windows.Forms.Label();
			this.label114 = new System.Windows.Forms.Label();
			this.label113 = new System.Windows.Forms.Label();
			this.label112 = new System.Windows.Forms.Label();
			this.label111 = new System.Windows.Forms.Label();
			this.label110 = new System.Windows.Forms.Label();
			this.label109 = new System.Windows.Forms.Label();
			this.label108 = new System.Windows.Forms.Label();
			this.label107 = new System.Windows.Forms.Label();
			this.label106 = new System.Windows.Forms.Label();
			this.label105 = new System.Windows.Forms.Label();
			this.label104 = new System.Windows.Forms.Label();
			this.visualStyleProvider1 = new Skybound.VisualStyles.VisualStyleProvider();
			this.SuspendLayout();
			// 
			// btnIntCareer
			// 
			this.btnIntCareer.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.btnIntCareer.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnIntCareer.Location = new System.Drawing.Point(24, 374);
			this.btnIntCareer.Name = "btnIntCareer";
			this.btnIntCareer.Size = new System.Drawing.Size(75, 32);
			this.btnIntCareer.TabIndex = 84;
			this.btnIntCareer.Text = "Set by Career";
			this.visualStyleProvider1.SetVisualStyleSupport(this.btnIntCareer, true);
			this.btnIntCareer.Click += new System.EventHandler(this.btnIntCareer_Click);
			// 
			// btnIntMaximum
			// 
			this.btnIntMaximum.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.btnIntMaximum.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnIntMaximum.Location = new System.Drawing.Point(536, 374);
			this.btnIntMaximum.Name = "btnIntMaximum";
			this.btnIntMaximum.Size = new System.Drawing.Size(75, 32);
			this.btnIntMaximum.TabIndex = 83;
			this.btnIntMaximum.Text = "Maximum";
			this.visualStyleProvider1.SetVisualStyleSupport(this.btnIntMaximum, true);
			this.btnIntMaximum.Click += new System.EventHandler(this.btnIntMaximum_Click);
			// 
			// btnIntMidway
			// 
			this.btnIntMidway.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.btnIntMidway.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnIntMidway.Location = new System.Drawing.Point(440, 374);
			this.btnIntMidway.Name = "btnIntMidway";
			this.btnIntMidway.Size = new System.Drawing.Size(75, 32);
			this.btnIntMidway.TabIndex = 82;
			this.btnIntMidway.Text = "Midway";
			this.visualStyleProvider1.SetVisualStyleSupport(this.btnIntMidway, true);
			this.btnIntMidway.Click += new System.EventHandler(this.btnIntMidway_Click);
			// 
			// btnIntMinimum
			// 
			this.btnIntMinimum.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.btnIntMinimum.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnIntMinimum.Location = new System.Drawing.Point(344, 374);
			this.btnIntMinimum.Name = "btnIntMinimum";
			this.btnIntMinimum.Size = new System.Drawing.Size(75, 32);
			this.btnIntMinimum.TabIndex = 81;
			this.btnIntMinimum.Text = "Minimum";
			this.visualStyleProvider1.SetVisualStyleSupport(this.btnIntMinimum, true);
			this.btnIntMinimum.Click += new System.EventHandler(this.btnIntMinimum_Click);
			// 
			// btnIntUndo
			// 
			this.btnIntUndo.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.btnIntUndo.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnIntUndo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnIntUndo.Location = new System.Drawing.Point(232, 374);
			this.btnIntUndo.Name = "btnIntUndo";
			this.btnIntUndo.Size = new System.Drawing.Size(75, 32);
			this.btnIntUndo.TabIndex = 80;
			this.btnIntUndo.Text = "Undo";
			this.visualStyleProvider1.SetVisualStyleSupport(this.btnIntUndo, true);
			this.btnIntUndo.Click += new System.EventHandler(this.btnIntUndo_Click);
			// 
			// btnIntRandomize
			// 
			this.btnIntRandomize.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.btnIntRandomize.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnIntRandomize.Location = new System.Drawing.Point(120, 374);
			this.btnIntRandomize.Name = "btnIntRandomize";
			this.btnIntRandomize.Size = new System.Drawing.Size(75, 32);
			this.btnIntRandomize.TabIndex = 79;
			this.btnIntRandomize.Text = "Randomize";
			this.visualStyleProvider1.SetVisualStyleSupport(this.btnIntRandomize, true);
			this.btnIntRandomize.Click += new System.EventHandler(this.btnIntRandomize_Click);
			// 
			// adjIntEnvironment
			// 
			this.adjIntEnvironment.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.adjIntEnvironment.BackColor = System.Drawing.Color.White;
			this.adjIntEnvironment.BackGradEnd = System.Drawing.Color.WhiteSmoke;
			this.adjIntEnvironment.BackGradStart = System.Drawing.Color.Silver;
			this.adjIntEnvironment.BarBlend = 128;
			this.adjIntEnvironment.BarColor = System.Drawing.Color.DarkGray;
			this.adjIntEnvironment.BarGradEnd = System.Drawing.Color.Gray;
			this.adjIntEnvironment.BarGradient = true;
			this.adjIntEnvironment.BarGradStart = System.Drawing.Color.LightGray;
			this.adjIntEnvironment.BarType = DraleRen.Forms.AdjusterBarType.Interests;
			this.adjIntEnvironment.BorderColor = System.Drawing.Color.DarkGray;
			this.adjIntEnvironment.HatchColor1 = System.Drawing.Color.White;
			this.adjIntEnvironment.HatchColor2 = System.Drawing.Color.DarkGray;
			this.adjIntEnvironment.Location = new System.Drawing.Point(112, 94);
			this.adjIntEnvironment.Maximum = 1000;
			this.adjIntEnvironment.Minimum = 0;
			this.adjIntEnvironment.Name = "adjIntEnvironment";
			this.adjIntEnvironment.Padding = 2;
			this.adjIntEnvironment.RuleColor = System.Drawing.Color.Black;
			this.adjIntEnvironment.RuleCount = 0;
			this.adjIntEnvironment.Size = new System.Drawing.Size(192, 23);
			this.adjIntEnvironment.StepCount = 10;
			this.adjIntEnvironment.StepPadding = 5;
			this.adjIntEnvironment.TabIndex = 43;
			this.adjIntEnvironment.Text = "adjusterBar18";
			this.adjIntEnvironment.ThumbWidth = 10;
			this.adjIntEnvironment.Value1 = 0;
			this.adjIntEnvironment.Value2 = 0;
			this.adjIntEnvironment.ValuesChanged += new DraleRen.Forms.DualValueChangedEventHandler(this.intAdjusters_ValuesChanged);
			// 
			// adjIntSciFi
			// 
			this.adjIntSciFi.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.adjIntSciFi.BackColor = System.Drawing.Color.White;
			this.adjIntSciFi.BackGradEnd = System.Drawing.Color.WhiteSmoke;
			this.adjIntSciFi.BackGradStart = System.Drawing.Color.Silver;
			this.adjIntSciFi.BarBlend = 128;
			this.adjIntSciFi.BarColor = System.Drawing.Color.DarkGray;
			this.adjIntSciFi.BarGradEnd = System.Drawing.Color.Gray;
			this.adjIntSciFi.BarGradient = true;
			this.adjIntSciFi.BarGradStart = System.Drawing.Color.LightGray;
			this.adjIntSciFi.BarType = DraleRen.Forms.AdjusterBarType.Interests;
			this.adjIntSciFi.BorderColor = System.Drawing.Color.DarkGray;
			this.adjIntSciFi.HatchColor1 = System.Drawing.Color.White;
			this.adjIntSciFi.HatchColor2 = System.Drawing.Color.DarkGray;
			this.adjIntSciFi.Location = new System.Drawing.Point(416, 334);
			this.adjIntSciFi.Maximum = 1000;
			this.adjIntSciFi.Minimum = 0;
			this.adjIntSciFi.Name = "adjIntSciFi";
			this.adjIntSciFi.Padding = 2;
			this.adjIntSciFi.RuleColor = System.Drawing.Color.Black;
			this.adjIntSciFi.RuleCount = 0;
			this.adjIntSciFi.Size = new System.Drawing.Size(192, 23);
			this.adjIntSciFi.StepCount = 10;
			this.adjIntSciFi.StepPadding = 5;
			this.adjIntSciFi.TabIndex = 78;
			this.adjIntSciFi.Text = "adjusterBar35";
			this.adjIntSciFi.ThumbWidth = 10;
			this.adjIntSciFi.Value1 = 0;
			this.adjIntSciFi.Value2 = 0;
			this.adjIntSciFi.ValuesChanged += new DraleRen.Forms.DualValueChangedEventHandler(this.intAdjusters_ValuesChanged);
			// 
			// adjIntToys
			// 
			this.adjIntToys.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.adjIntToys.BackColor = System.Drawing.Color.White;
			this.adjIntToys.BackGradEnd = System.Drawing.Color.WhiteSmoke;
			this.adjIntToys.BackGradStart = System.Drawing.Color.Silver;
			this.adjIntToys.BarBlend = 128;
			this.adjIntToys.BarColor = System.Drawing.Color.DarkGray;
			this.adjIntToys.BarGradEnd = System.Drawing.Color.Gray;
			this.adjIntToys.BarGradient = true;
			this.adjIntToys.BarGradStart = System.Drawing.Color.LightGray;
			this.adjIntToys.BarType = DraleRen.Forms.AdjusterBarType.Interests;
			this.adjIntToys.BorderColor = System.Drawing.Color.DarkGray;
			this.adjIntToys.HatchColor1 = System.Drawing.Color.White;
			this.adjIntToys.HatchColor2 = System.Drawing.Color.DarkGray;
			this.adjIntToys.Location = new System.Drawing.Point(416, 294);
			this.adjIntToys.Maximum = 1000;
			this.adjIntToys.Minimum = 0;
			this.adjIntToys.Name = "adjIntToys";
			this.adjIntToys.Padding = 2;
			this.adjIntToys.RuleColor = System.Drawing.Color.Black;
			this.adjIntToys.RuleCount = 0;
			this.adjIntToys.Size = new System.Drawing.Size(192, 23);
			this.adjIntToys.StepCount = 10;
			this.adjIntToys.StepPadding = 5;
			this.adjIntToys.TabIndex = 77;
			this.adjIntToys.Text = "adjusterBar34";
			this.adjIntToys.ThumbWidth = 10;
			this.adjIntToys.Value1 = 0;
			this.adjIntToys.Value2 = 0;
			this.adjIntToys.ValuesChanged += new DraleRen.Forms.DualValueChangedEventHandler(this.intAdjusters_ValuesChanged);
			// 
			// adjIntSchool
			// 
			this.adjIntSchool.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.adjIntSchool.BackColor = System.Drawing.Color.White;
			this.adjIntSchool.BackGradEnd = System.Drawing.Color.WhiteSmoke;
			this.adjIntSchool.BackGradStart = System.Drawing.Color.Silver;
			this.adjIntSchool.BarBlend = 128;
			this.adjIntSchool.BarColor = System.Drawing.Color.DarkGray;
			this.adjIntSchool.BarGradEnd = System.Drawing.Color.Gray;
			this.adjIntSchool.BarGradient = true;
			this.adjIntSchool.BarGradStart = System.Drawing.Color.LightGray;
			this.adjIntSchool.BarType = DraleRen.Forms.AdjusterBarType.Interests;
			this.adjIntSchool.BorderColor = System.Drawing.Color.DarkGray;
			this.adjIntSchool.HatchColor1 = System.Drawing.Color.White;
			this.adjIntSchool.HatchColor2 = System.Drawing.Color.DarkGray;
			this.adjIntSchool.Location = new System.Drawing.Point(416, 254);
			this.adjIntSchool.Maximum = 1000;
			this.adjIntSchool.Minimum = 0;
			this.adjIntSchool.Name = "adjIntSchool";
			this.adjIntSchool.Padding = 2;
			this.adjIntSchool.RuleColor = System.Drawing.Color.Black;
			this.adjIntSchool.RuleCount = 0;
			this.adjIntSchool.Size = new System.Drawing.Size(192, 23);
			this.adjIntSchool.StepCount = 10;
			this.adjIntSchool.StepPadding = 5;
			this.adjIntSchool.TabIndex = 76;
			this.adjIntSchool.Text = "adjusterBar33";
			this.adjIntSchool.ThumbWidth = 10;
			this.adjIntSchool.Value1 = 0;
			this.adjIntSchool.Value2 = 0;
			this.adjIntSchool.ValuesChanged += new DraleRen.Forms.DualValueChangedEventHandler(this.intAdjusters_ValuesChanged);
			// 
			// adjIntWork
			// 
			this.adjIntWork.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.adjIntWork.BackColor = System.Drawing.Color.White;
			this.adjIntWork.BackGradEnd = System.Drawing.Color.WhiteSmoke;
			this.adjIntWork.BackGradStart = System.Drawing.Color.Silver;
			this.adjIntWork.BarBlend = 128;
			this.adjIntWork.BarColor = System.Drawing.Color.DarkGray;
			this.adjIntWork.BarGradEnd = System.Drawing.Color.Gray;
			this.adjIntWork.BarGradient = true;
			this.adjIntWork.BarGradStart = System.Drawing.Color.LightGray;
			this.adjIntWork.BarType = DraleRen.Forms.AdjusterBarType.Interests;
			this.adjIntWork.BorderColor = System.Drawing.Color.DarkGray;
			this.adjIntWork.HatchColor1 = System.Drawing.Color.White;
			this.adjIntWork.HatchColor2 = System.Drawing.Color.DarkGray;
			this.adjIntWork.Location = new System.Drawing.Point(416, 134);
			this.adjIntWork.Maximum = 1000;
			this.adjIntWork.Minimum = 0;
			this.adjIntWork.Name = "adjIntWork";
			this.adjIntWork.Padding = 2;
			this.adjIntWork.RuleColor = System.Drawing.Color.Black;
			this.adjIntWork.RuleCount = 0;
			this.adjIntWork.Size = new System.Drawing.Size(192, 23);
			this.adjIntWork.StepCount = 10;
			this.adjIntWork.StepPadding = 5;
			this.adjIntWork.TabIndex = 75;
			this.adjIntWork.Text = "adjusterBar32";
			this.adjIntWork.ThumbWidth = 10;
			this.adjIntWork.Value1 = 0;
			this.adjIntWork.Value2 = 0;
			this.adjIntWork.ValuesChanged += new DraleRen.Forms.DualValueChangedEventHandler(this.intAdjusters_ValuesChanged);
			// 
			// adjIntTravel
			// 
			this.adjIntTravel.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.adjIntTravel.BackColor = System.Drawing.Color.White;
			this.adjIntTravel.BackGradEnd = System.Drawing.Color.WhiteSmoke;
			this.adjIntTravel.BackGradStart = System.Drawing.Color.Silver;
			this.adjIntTravel.BarBlend = 128;
			this.adjIntTravel.BarColor = System.Drawing.Color.DarkGray;
			this.adjIntTravel.BarGradEnd = System.Drawing.Color.Gray;
			this.adjIntTravel.BarGradient = true;
			this.adjIntTravel.BarGradStart = System.Drawing.Color.LightGray;
			this.adjIntTravel.BarType = DraleRen.Forms.AdjusterBarType.Interests;
			this.adjIntTravel.BorderColor = System.Drawing.Color.DarkGray;
			this.adjIntTravel.HatchColor1 = System.Drawing.Color.White;
			this.adjIntTravel.HatchColor2 = System.Drawing.Color.DarkGray;
			this.adjIntTravel.Location = new System.Drawing.Point(416, 94);
			this.adjIntTravel.Maximum = 1000;
			this.adjIntTravel.Minimum = 0;
			this.adjIntTravel.Name = "adjIntTravel";
			this.adjIntTravel.Padding = 2;
			this.adjIntTravel.RuleColor = System.Drawing.Color.Black;
			this.adjIntTravel.RuleCount = 0;
			this.adjIntTravel.Size = new System.Drawing.Size(192, 23);
			this.adjIntTravel.StepCount = 10;
			this.adjIntTravel.StepPadding = 5;
			this.adjIntTravel.TabIndex = 74;
			this.adjIntTravel.Text = "adjusterBar31";
			this.adjIntTravel.ThumbWidth = 10;
			this.adjIntTravel.Value1 = 0;
			this.adjIntTravel.Value2 = 0;
			this.adjIntTravel.ValuesChanged += new DraleRen.Forms.DualValueChangedEventHandler(this.intAdjusters_ValuesChanged);
			// 
			// adjIntParanormal
			// 
			this.adjIntParanormal.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.adjIntParanormal.BackColor = System.Drawing.Color.White;
			this.adjIntParanormal.BackGradEnd = System.Drawing.Color.WhiteSmoke;
			this.adjIntParanormal.BackGradStart = System.Drawing.Color.Silver;
			this.adjIntParanormal.BarBlend = 128;
			this.adjIntParanormal.BarColor = System.Drawing.Color.DarkGray;
			this.adjIntParanormal.BarGradEnd = System.Drawing.Color.Gray;
			this.adjIntParanormal.BarGradient = true;
			this.adjIntParanormal.BarGradStart = System.Drawing.Color.LightGray;
			this.adjIntParanormal.BarType = DraleRen.Forms.AdjusterBarType.Interests;
			this.adjIntParanormal.BorderColor = System.Drawing.Color.DarkGray;
			this.adjIntParanormal.HatchColor1 = System.Drawing.Color.White;
			this.adjIntParanormal.HatchColor2 = System.Drawing.Color.DarkGray;
			this.adjIntParanormal.Location = new System.Drawing.Point(416, 54);
			this.adjIntParanormal.Maximum = 1000;
			this.adjIntParanormal.Minimum = 0;
			this.adjIntParanormal.Name = "adjIntParanormal";
			this.adjIntParanormal.Padding = 2;
			this.adjIntParanormal.RuleColor = System.Drawing.Color.Black;
			this.adjIntParanormal.RuleCount = 0;
			this.adjIntParanormal.Size = new System.Drawing.Size(192, 23);
			this.adjIntParanormal.StepCount = 10;
			this.adjIntParanormal.StepPadding = 5;
			this.adjIntParanormal.TabIndex = 73;
			this.adjIntParanormal.Text = "adjusterBar30";
			this.adjIntParanormal.ThumbWidth = 10;
			this.adjIntParanormal.Value1 = 0;
			this.adjIntParanormal.Value2 = 0;
			this.adjIntParanormal.ValuesChanged += new DraleRen.Forms.DualValueChangedEventHandler(this.intAdjusters_ValuesChanged);
			// 
			// adjIntMoney
			// 
			this.adjIntMoney.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.adjIntMoney.BackColor = System.Drawing.Color.White;
			this.adjIntMoney.BackGradEnd = System.Drawing.Color.WhiteSmoke;
			this.adjIntMoney.BackGradStart = System.Drawing.Color.Silver;
			this.adjIntMoney.BarBlend = 128;
			this.adjIntMoney.BarColor = System.Drawing.Color.DarkGray;
			this.adjIntMoney.BarGradEnd = System.Drawing.Color.Gray;
			this.adjIntMoney.BarGradient = true;
			this.adjIntMoney.BarGradStart = System.Drawing.Color.LightGray;
			this.adjIntMoney.BarType = DraleRen.Forms.AdjusterBarType.Interests;
			this.adjIntMoney.BorderColor = System.Drawing.Color.DarkGray;
			this.adjIntMoney.HatchColor1 = System.Drawing.Color.White;
			this.adjIntMoney.HatchColor2 = System.Drawing.Color.DarkGray;
			this.adjIntMoney.Location = new System.Drawing.Point(112, 54);
			this.adjIntMoney.Maximum = 1000;
			this.adjIntMoney.Minimum = 0;
			this.adjIntMoney.Name = "adjIntMoney";
			this.adjIntMoney.Padding = 2;
			this.adjIntMoney.RuleColor = System.Drawing.Color.Black;
			this.adjIntMoney.RuleCount = 0;
			this.adjIntMoney.Size = new System.Drawing.Size(192, 23);
			this.adjIntMoney.StepCount = 10;
			this.adjIntMoney.StepPadding = 5;
			this.adjIntMoney.TabIndex = 72;
			this.adjIntMoney.Text = "adjusterBar29";
			this.adjIntMoney.ThumbWidth = 10;
			this.adjIntMoney.Value1 = 0;
			this.adjIntMoney.Value2 = 0;
			this.adjIntMoney.ValuesChanged += new DraleRen.Forms.DualValueChangedEventHandler(this.intAdjusters_ValuesChanged);
			// 
			// adjIntPolitics
			// 
			this.adjIntPolitics.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.adjIntPolitics.BackColor = System.Drawing.Color.White;
			this.adjIntPolitics.BackGradEnd = System.Drawing.Color.WhiteSmoke;
			this.adjIntPolitics.BackGradStart = System.Drawing.Color.Silver;
			this.adjIntPolitics.BarBlend = 128;
			this.adjIntPolitics.BarColor = System.Drawing.Color.DarkGray;
			this.adjIntPolitics.BarGradEnd = System.Drawing.Color.Gray;
			this.adjIntPolitics.BarGradient = true;
			this.adjIntPolitics.BarGradStart = System.Drawing.Color.LightGray;
			this.adjIntPolitics.BarType = DraleRen.Forms.AdjusterBarType.Interests;
			this.adjIntPolitics.BorderColor = System.Drawing.Color.DarkGray;
			this.adjIntPolitics.HatchColor1 = System.Drawing.Color.White;
			this.adjIntPolitics.HatchColor2 = System.Drawing.Color.DarkGray;
			this.adjIntPolitics.Location = new System.Drawing.Point(112, 14);
			this.adjIntPolitics.Maximum = 1000;
			this.adjIntPolitics.Minimum = 0;
			this.adjIntPolitics.Name = "adjIntPolitics";
			this.adjIntPolitics.Padding = 2;
			this.adjIntPolitics.RuleColor = System.Drawing.Color.Black;
			this.adjIntPolitics.RuleCount = 0;
			this.adjIntPolitics.Size = new System.Drawing.Size(192, 23);
			this.adjIntPolitics.StepCount = 10;
			this.adjIntPolitics.StepPadding = 5;
			this.adjIntPolitics.TabIndex = 71;
			this.adjIntPolitics.Text = "adjusterBar28";
			this.adjIntPolitics.ThumbWidth = 10;
			this.adjIntPolitics.Value1 = 0;
			this.adjIntPolitics.Value2 = 0;
			this.adjIntPolitics.ValuesChanged += new DraleRen.Forms.DualValueChangedEventHandler(this.intAdjusters_ValuesChanged);
			// 
			// adjIntCrime
			// 
			this.adjIntCrime.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.adjIntCrime.BackColor = System.Drawing.Color.White;
			this.adjIntCrime.BackGradEnd = System.Drawing.Color.WhiteSmoke;
			this.adjIntCrime.BackGradStart = System.Drawing.Color.Silver;
			this.adjIntCrime.BarBlend = 128;
			this.adjIntCrime.BarColor = System.Drawing.Color.DarkGray;
			this.adjIntCrime.BarGradEnd = System.Drawing.Color.Gray;
			this.adjIntCrime.BarGradient = true;
			this.adjIntCrime.BarGradStart = System.Drawing.Color.LightGray;
			this.adjIntCrime.BarType = DraleRen.Forms.AdjusterBarType.Interests;
			this.adjIntCrime.BorderColor = System.Drawing.Color.DarkGray;
			this.adjIntCrime.HatchColor1 = System.Drawing.Color.White;
			this.adjIntCrime.HatchColor2 = System.Drawing.Color.DarkGray;
			this.adjIntCrime.Location = new System.Drawing.Point(112, 134);
			this.adjIntCrime.Maximum = 1000;
			this.adjIntCrime.Minimum = 0;
			this.adjIntCrime.Name = "adjIntCrime";
			this.adjIntCrime.Padding = 2;
			this.adjIntCrime.RuleColor = System.Drawing.Color.Black;
			this.adjIntCrime.RuleCount = 0;
			this.adjIntCrime.Size = new System.Drawing.Size(192, 23);
			this.adjIntCrime.StepCount = 10;
			this.adjIntCrime.StepPadding = 5;
			this.adjIntCrime.TabIndex = 70;
			this.adjIntCrime.Text = "adjusterBar27";
			this.adjIntCrime.ThumbWidth = 10;
			this.adjIntCrime.Value1 = 0;
			this.adjIntCrime.Value2 = 0;
			this.adjIntCrime.ValuesChanged += new DraleRen.Forms.DualValueChangedEventHandler(this.intAdjusters_ValuesChanged);
			// 
			// adjIntAnimals
			// 
			this.adjIntAnimals.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.adjIntAnimals.BackColor = System.Drawing.Color.White;
			this.adjIntAnimals.BackGradEnd = System.Drawing.Color.WhiteSmoke;
			this.adjIntAnimals.BackGradStart = System.Drawing.Color.Silver;
			this.adjIntAnimals.BarBlend = 128;
			this.adjIntAnimals.BarColor = System.Drawing.Color.DarkGray;
			this.adjIntAnimals.BarGradEnd = System.Drawing.Color.Gray;
			this.adjIntAnimals.BarGradient = true;
			this.adjIntAnimals.BarGradStart = System.Drawing.Color.LightGray;
			this.adjIntAnimals.BarType = DraleRen.Forms.AdjusterBarType.Interests;
			this.adjIntAnimals.BorderColor = System.Drawing.Color.DarkGray;
			this.adjIntAnimals.HatchColor1 = System.Drawing.Color.White;
			this.adjIntAnimals.HatchColor2 = System.Drawing.Color.DarkGray;
			this.adjIntAnimals.Location = new System.Drawing.Point(416, 214);
			this.adjIntAnimals.Maximum = 1000;
			this.adjIntAnimals.Minimum = 0;
			this.adjIntAnimals.Name = "adjIntAnimals";
			this.adjIntAnimals.Padding = 2;
			this.adjIntAnimals.RuleColor = System.Drawing.Color.Black;
			this.adjIntAnimals.RuleCount = 0;
			this.adjIntAnimals.Size = new System.Drawing.Size(192, 23);
			this.adjIntAnimals.StepCount = 10;
			this.adjIntAnimals.StepPadding = 5;
			this.adjIntAnimals.TabIndex = 69;
			this.adjIntAnimals.Text = "adjusterBar26";
			this.adjIntAnimals.ThumbWidth = 10;
			this.adjIntAnimals.Value1 = 0;
			this.adjIntAnimals.Value2 = 0;
			this.adjIntAnimals.ValuesChanged += new DraleRen.Forms.DualValueChangedEventHandler(this.intAdjusters_ValuesChanged);
			// 
			// adjIntWeather
			// 
			this.adjIntWeather.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.adjIntWeather.BackColor = System.Drawing.Color.White;
			this.adjIntWeather.BackGradEnd = System.Drawing.Color.WhiteSmoke;
			this.adjIntWeather.BackGradStart = System.Drawing.Color.Silver;
			this.adjIntWeather.BarBlend = 128;
			this.adjIntWeather.BarColor = System.Drawing.Color.DarkGray;
			this.adjIntWeather.BarGradEnd = System.Drawing.Color.Gray;
			this.adjIntWeather.BarGradient = true;
			this.adjIntWeather.BarGradStart = System.Drawing.Color.LightGray;
			this.adjIntWeather.BarType = DraleRen.Forms.AdjusterBarType.Interests;
			this.adjIntWeather.BorderColor = System.Drawing.Color.DarkGray;
			this.adjIntWeather.HatchColor1 = System.Drawing.Color.White;
			this.adjIntWeather.HatchColor2 = System.Drawing.Color.DarkGray;
			this.adjIntWeather.Location = new System.Drawing.Point(416, 174);
			this.adjIntWeather.Maximum = 1000;
			this.adjIntWeather.Minimum = 0;
			this.adjIntWeather.Name = "adjIntWeather";
			this.adjIntWeather.Padding = 2;
			this.adjIntWeather.RuleColor = System.Drawing.Color.Black;
			this.adjIntWeather.RuleCount = 0;
			this.adjIntWeather.Size = new System.Drawing.Size(192, 23);
			this.adjIntWeather.StepCount = 10;
			this.adjIntWeather.StepPadding = 5;
			this.adjIntWeather.TabIndex = 68;
			this.adjIntWeather.Text = "adjusterBar25";
			this.adjIntWeather.ThumbWidth = 10;
			this.adjIntWeather.Value1 = 0;
			this.adjIntWeather.Value2 = 0;
			this.adjIntWeather.ValuesChanged += new DraleRen.Forms.DualValueChangedEventHandler(this.intAdjusters_ValuesChanged);
			// 
			// adjIntEntertainment
			// 
			this.adjIntEntertainment.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.adjIntEntertainment.BackColor = System.Drawing.Color.White;
			this.adjIntEntertainment.BackGradEnd = System.Drawing.Color.WhiteSmoke;
			this.adjIntEntertainment.BackGradStart = System.Drawing.Color.Silver;
			this.adjIntEntertainment.BarBlend = 128;
			this.adjIntEntertainment.BarColor = System.Drawing.Color.DarkGray;
			this.adjIntEntertainment.BarGradEnd = System.Drawing.Color.Gray;
			this.adjIntEntertainment.BarGradient = true;
			this.adjIntEntertainment.BarGradStart = System.Drawing.Color.LightGray;
			this.adjIntEntertainment.BarType = DraleRen.Forms.AdjusterBarType.Interests;
			this.adjIntEntertainment.BorderColor = System.Drawing.Color.DarkGray;
			this.adjIntEntertainment.HatchColor1 = System.Drawing.Color.White;
			this.adjIntEntertainment.HatchColor2 = System.Drawing.Color.DarkGray;
			this.adjIntEntertainment.Location = new System.Drawing.Point(112, 174);
			this.adjIntEntertainment.Maximum = 1000;
			this.adjIntEntertainment.Minimum = 0;
			this.adjIntEntertainment.Name = "adjIntEntertainment";
			this.adjIntEntertainment.Padding = 2;
			this.adjIntEntertainment.RuleColor = System.Drawing.Color.Black;
			this.adjIntEntertainment.RuleCount = 0;
			this.adjIntEntertainment.Size = new System.Drawing.Size(192, 23);
			this.adjIntEntertainment.StepCount = 10;
			this.adjIntEntertainment.StepPadding = 5;
			this.adjIntEntertainment.TabIndex = 67;
			this.adjIntEntertainment.Text = "adjusterBar24";
			this.adjIntEntertainment.ThumbWidth = 10;
			this.adjIntEntertainment.Value1 = 0;
			this.adjIntEntertainment.Value2 = 0;
			this.adjIntEntertainment.ValuesChanged += new DraleRen.Forms.DualValueChangedEventHandler(this.intAdjusters_ValuesChanged);
			// 
			// adjIntSports
			// 
			this.adjIntSports.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.adjIntSports.BackColor = System.Drawing.Color.White;
			this.adjIntSports.BackGradEnd = System.Drawing.Color.WhiteSmoke;
			this.adjIntSports.BackGradStart = System.Drawing.Color.Silver;
			this.adjIntSports.BarBlend = 128;
			this.adjIntSports.BarColor = System.Drawing.Color.DarkGray;
			this.adjIntSports.BarGradEnd = System.Drawing.Color.Gray;
			this.adjIntSports.BarGradient = true;
			this.adjIntSports.BarGradStart = System.Drawing.Color.LightGray;
			this.adjIntSports.BarType = DraleRen.Forms.AdjusterBarType.Interests;
			this.adjIntSports.BorderColor = System.Drawing.Color.DarkGray;
			this.adjIntSports.HatchColor1 = System.Drawing.Color.White;
			this.adjIntSports.HatchColor2 = System.Drawing.Color.DarkGray;
			this.adjIntSports.Location = new System.Drawing.Point(416, 14);
			this.adjIntSports.Maximum = 1000;
			this.adjIntSports.Minimum = 0;
			this.adjIntSports.Name = "adjIntSports";
			this.adjIntSports.Padding = 2;
			this.adjIntSports.RuleColor = System.Drawing.Color.Black;
			this.adjIntSports.RuleCount = 0;
			this.adjIntSports.Size = new System.Drawing.Size(192, 23);
			this.adjIntSports.StepCount = 10;
			this.adjIntSports.StepPadding = 5;
			this.adjIntSports.TabIndex = 66;
			this.adjIntSports.Text = "adjusterBar23";
			this.adjIntSports.ThumbWidth = 10;
			this.adjIntSports.Value1 = 0;
			this.adjIntSports.Value2 = 0;
			this.adjIntSports.ValuesChanged += new DraleRen.Forms.DualValueChangedEventHandler(this.intAdjusters_ValuesChanged);
			// 
			// adjIntFashion
			// 
			this.adjIntFashion.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.adjIntFashion.BackColor = System.Drawing.Color.White;
			this.adjIntFashion.BackGradEnd = System.Drawing.Color.WhiteSmoke;
			this.adjIntFashion.BackGradStart = System.Drawing.Color.Silver;
			this.adjIntFashion.BarBlend = 128;
			this.adjIntFashion.BarColor = System.Drawing.Color.DarkGray;
			this.adjIntFashion.BarGradEnd = System.Drawing.Color.Gray;
			this.adjIntFashion.BarGradient = true;
			this.adjIntFashion.BarGradStart = System.Drawing.Color.LightGray;
			this.adjIntFashion.BarType = DraleRen.Forms.AdjusterBarType.Interests;
			this.adjIntFashion.BorderColor = System.Drawing.Color.DarkGray;
			this.adjIntFashion.HatchColor1 = System.Drawing.Color.White;
			this.adjIntFashion.HatchColor2 = System.Drawing.Color.DarkGray;
			this.adjIntFashion.Location = new System.Drawing.Point(112, 334);
			this.adjIntFashion.Maximum = 1000;
			this.adjIntFashion.Minimum = 0;
			this.adjIntFashion.Name = "adjIntFashion";
			this.adjIntFashion.Padding = 2;
			this.adjIntFashion.RuleColor = System.Drawing.Color.Black;
			this.adjIntFashion.RuleCount = 0;
			this.adjIntFashion.Size = new System.Drawing.Size(192, 23);
			this.adjIntFashion.StepCount = 10;
			this.adjIntFashion.StepPadding = 5;
			this.adjIntFashion.TabIndex = 65;
			this.adjIntFashion.Text = "adjusterBar22";
			this.adjIntFashion.ThumbWidth = 10;
			this.adjIntFashion.Value1 = 0;
			this.adjIntFashion.Value2 = 0;
			this.adjIntFashion.ValuesChanged += new DraleRen.Forms.DualValueChangedEventHandler(this.intAdjusters_ValuesChanged);
			// 
			// adjIntHealth
			// 
			this.adjIntHealth.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.adjIntHealth.BackColor = System.Drawing.Color.White;
			this.adjIntHealth.BackGradEnd = System.Drawing.Color.WhiteSmoke;
			this.adjIntHealth.BackGradStart = System.Drawing.Color.Silver;
			this.adjIntHealth.BarBlend = 128;
			this.adjIntHealth.BarColor = System.Drawing.Color.DarkGray;
			this.adjIntHealth.BarGradEnd = System.Drawing.Color.Gray;
			this.adjIntHealth.BarGradient = true;
			this.adjIntHealth.BarGradStart = System.Drawing.Color.LightGray;
			this.adjIntHealth.BarType = DraleRen.Forms.AdjusterBarType.Interests;
			this.adjIntHealth.BorderColor = System.Drawing.Color.DarkGray;
			this.adjIntHealth.HatchColor1 = System.Drawing.Color.White;
			this.adjIntHealth.HatchColor2 = System.Drawing.Color.DarkGray;
			this.adjIntHealth.Location = new System.Drawing.Point(112, 294);
			this.adjIntHealth.Maximum = 1000;
			this.adjIntHealth.Minimum = 0;
			this.adjIntHealth.Name = "adjIntHealth";
			this.adjIntHealth.Padding = 2;
			this.adjIntHealth.RuleColor = System.Drawing.Color.Black;
			this.adjIntHealth.RuleCount = 0;
			this.adjIntHealth.Size = new System.Drawing.Size(192, 23);
			this.adjIntHealth.StepCount = 10;
			this.adjIntHealth.StepPadding = 5;
			this.adjIntHealth.TabIndex = 64;
			this.adjIntHealth.Text = "adjusterBar21";
			this.adjIntHealth.ThumbWidth = 10;
			this.adjIntHealth.Value1 = 0;
			this.adjIntHealth.Value2 = 0;
			this.adjIntHealth.ValuesChanged += new DraleRen.Forms.DualValueChangedEventHandler(this.intAdjusters_ValuesChanged);
			// 
			// adjIntFood
			// 
			this.adjIntFood.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.adjIntFood.BackColor = System.Drawing.Color.White;
			this.adjIntFood.BackGradEnd = System.Drawing.Color.WhiteSmoke;
			this.adjIntFood.BackGradStart = System.Drawing.Color.Silver;
			this.adjIntFood.BarBlend = 128;
			this.adjIntFood.BarColor = System.Drawing.Color.DarkGray;
			this.adjIntFood.BarGradEnd = System.Drawing.Color.Gray;
			this.adjIntFood.BarGradient = true;
			this.adjIntFood.BarGradStart = System.Drawing.Color.LightGray;
			this.adjIntFood.BarType = DraleRen.Forms.AdjusterBarType.Interests;
			this.adjIntFood.BorderColor = System.Drawing.Color.DarkGray;
			this.adjIntFood.HatchColor1 = System.Drawing.Color.White;
			this.adjIntFood.HatchColor2 = System.Drawing.Color.DarkGray;
			this.adjIntFood.Location = new System.Drawing.Point(112, 254);
			this.adjIntFood.Maximum = 1000;
			this.adjIntFood.Minimum = 0;
			this.adjIntFood.Name = "adjIntFood";
			this.adjIntFood.Padding = 2;
			this.adjIntFood.RuleColor = System.Drawing.Color.Black;
			this.adjIntFood.RuleCount = 0;
			this.adjIntFood.Size = new System.Drawing.Size(192, 23);
			this.adjIntFood.StepCount = 10;
			this.adjIntFood.StepPadding = 5;
			this.adjIntFood.TabIndex = 63;
			this.adjIntFood.Text = "adjusterBar20";
			this.adjIntFood.ThumbWidth = 10;
			this.adjIntFood.Value1 = 0;
			this.adjIntFood.Value2 = 0;
			this.adjIntFood.ValuesChanged += new DraleRen.Forms.DualValueChangedEventHandler(this.intAdjusters_ValuesChanged);
			// 
			// adjIntCulture
			// 
			this.adjIntCulture.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.adjIntCulture.BackColor = System.Drawing.Color.White;
			this.adjIntCulture.BackGradEnd = System.Drawing.Color.WhiteSmoke;
			this.adjIntCulture.BackGradStart = System.Drawing.Color.Silver;
			this.adjIntCulture.BarBlend = 128;
			this.adjIntCulture.BarColor = System.Drawing.Color.DarkGray;
			this.adjIntCulture.BarGradEnd = System.Drawing.Color.Gray;
			this.adjIntCulture.BarGradient = true;
			this.adjIntCulture.BarGradStart = System.Drawing.Color.LightGray;
			this.adjIntCulture.BarType = DraleRen.Forms.AdjusterBarType.Interests;
			this.adjIntCulture.BorderColor = System.Drawing.Color.DarkGray;
			this.adjIntCulture.HatchColor1 = System.Drawing.Color.White;
			this.adjIntCulture.HatchColor2 = System.Drawing.Color.DarkGray;
			this.adjIntCulture.Location = new System.Drawing.Point(112, 214);
			this.adjIntCulture.Maximum = 1000;
			this.adjIntCulture.Minimum = 0;
			this.adjIntCulture.Name = "adjIntCulture";
			this.adjIntCulture.Padding = 2;
			this.adjIntCulture.RuleColor = System.Drawing.Color.Black;
			this.adjIntCulture.RuleCount = 0;
			this.adjIntCulture.Size = new System.Drawing.Size(192, 23);
			this.adjIntCulture.StepCount = 10;
			this.adjIntCulture.StepPadding = 5;
			this.adjIntCulture.TabIndex = 62;
			this.adjIntCulture.Text = "adjusterBar19";
			this.adjIntCulture.ThumbWidth = 10;
			this.adjIntCulture.Value1 = 0;
			this.adjIntCulture.Value2 = 0;
			this.adjIntCulture.ValuesChanged += new DraleRen.Forms.DualValueChangedEventHandler(this.intAdjusters_ValuesChanged);
			// 
			// label121
			// 
			this.label121.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.label121.Location = new System.Drawing.Point(328, 334);
			this.label121.Name = "label121";
			this.label121.Size = new System.Drawing.Size(88, 23);
			this.label121.TabIndex = 61;
			this.label121.Text = "Sci-Fi:";
			this.label121.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label121, true);
			// 
			// label120
			// 
			this.label120.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.label120.Location = new System.Drawing.Point(328, 294);
			this.label120.Name = "label120";
			this.label120.Size = new System.Drawing.Size(88, 23);
			this.label120.TabIndex = 60;
			this.label120.Text = "Toys:";
			this.label120.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label120, true);
			// 
			// label119
			// 
			this.label119.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.label119.Location = new System.Drawing.Point(328, 254);
			this.label119.Name = "label119";
			this.label119.Size = new System.Drawing.Size(88, 23);
			this.label119.TabIndex = 59;
			this.label119.Text = "School:";
			this.label119.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label119, true);
			// 
			// label118
			// 
			this.label118.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.label118.Location = new System.Drawing.Point(328, 134);
			this.label118.Name = "label118";
			this.label118.Size = new System.Drawing.Size(88, 23);
			this.label118.TabIndex = 58;
			this.label118.Text = "Work:";
			this.label118.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label118, true);
			// 
			// label117
			// 
			this.label117.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.label117.Location = new System.Drawing.Point(328, 94);
			this.label117.Name = "label117";
			this.label117.Size = new System.Drawing.Size(88, 23);
			this.label117.TabIndex = 57;
			this.label117.Text = "Travel:";
			this.label117.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label117, true);
			// 
			// label116
			// 
			this.label116.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.label116.Location = new System.Drawing.Point(328, 54);
			this.label116.Name = "label116";
			this.label116.Size = new System.Drawing.Size(88, 23);
			this.label116.TabIndex = 56;
			this.label116.Text = "Paranormal:";
			this.label116.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label116, true);
			// 
			// label115
			// 
			this.label115.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.label115.Location = new System.Drawing.Point(24, 54);
			this.label115.Name = "label115";
			this.label115.Size = new System.Drawing.Size(88, 23);
			this.label115.TabIndex = 55;
			this.label115.Text = "Money:";
			this.label115.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label115, true);
			// 
			// label114
			// 
			this.label114.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.label114.Location = new System.Drawing.Point(24, 14);
			this.label114.Name = "label114";
			this.label114.Size = new System.Drawing.Size(88, 23);
			this.label114.TabIndex = 54;
			this.label114.Text = "Politics:";
			this.label114.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label114, true);
			// 
			// label113
			// 
			this.label113.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.label113.Location = new System.Drawing.Point(24, 134);
			this.label113.Name = "label113";
			this.label113.Size = new System.Drawing.Size(88, 23);
			this.label113.TabIndex = 53;
			this.label113.Text = "Crime:";
			this.label113.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label113, true);
			// 
			// label112
			// 
			this.label112.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.label112.Location = new System.Drawing.Point(328, 214);
			this.label112.Name = "label112";
			this.label112.Size = new System.Drawing.Size(88, 23);
			this.label112.TabIndex = 52;
			this.label112.Text = "Animals:";
			this.label112.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label112, true);
			// 
			// label111
			// 
			this.label111.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.label111.Location = new System.Drawing.Point(328, 174);
			this.label111.Name = "label111";
			this.label111.Size = new System.Drawing.Size(88, 23);
			this.label111.TabIndex = 51;
			this.label111.Text = "Weather:";
			this.label111.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label111, true);
			// 
			// label110
			// 
			this.label110.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.label110.Location = new System.Drawing.Point(24, 174);
			this.label110.Name = "label110";
			this.label110.Size = new System.Drawing.Size(88, 23);
			this.label110.TabIndex = 50;
			this.label110.Text = "Entertainment:";
			this.label110.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label110, true);
			// 
			// label109
			// 
			this.label109.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.label109.Location = new System.Drawing.Point(328, 14);
			this.label109.Name = "label109";
			this.label109.Size = new System.Drawing.Size(88, 23);
			this.label109.TabIndex = 49;
			this.label109.Text = "Sports:";
			this.label109.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label109, true);
			// 
			// label108
			// 
			this.label108.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.label108.Location = new System.Drawing.Point(24, 334);
			this.label108.Name = "label108";
			this.label108.Size = new System.Drawing.Size(88, 23);
			this.label108.TabIndex = 48;
			this.label108.Text = "Fashion:";
			this.label108.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label108, true);
			// 
			// label107
			// 
			this.label107.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.label107.Location = new System.Drawing.Point(24, 294);
			this.label107.Name = "label107";
			this.label107.Size = new System.Drawing.Size(88, 23);
			this.label107.TabIndex = 47;
			this.label107.Text = "Health:";
			this.label107.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label107, true);
			// 
			// label106
			// 
			this.label106.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.label106.Location = new System.Drawing.Point(24, 254);
			this.label106.Name = "label106";
			this.label106.Size = new System.Drawing.Size(88, 23);
			this.label106.TabIndex = 46;
			this.label106.Text = "Food:";
			this.label106.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label106, true);
			// 
			// label105
			// 
			this.label105.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.label105.Location = new System.Drawing.Point(24, 214);
			this.label105.Name = "label105";
			this.label105.Size = new System.Drawing.Size(88, 23);
			this.label105.TabIndex = 45;
			this.label105.Text = "Culture:";
			this.label105.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label105, true);
			// 
			// label104
			// 
			this.label104.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.label104.Location = new System.Drawing.Point(24, 94);
			this.label104.Name = "label104";
			this.label104.Size = new System.Drawing.Size(88, 23);
			this.label104.TabIndex = 44;
			this.label104.Text = "Environment:";
			this.label104.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label104, true);
			// 
			// TabInterests
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.btnIntCareer,
																		  this.btnIntMaximum,
																		  this.btnIntMidway,
																		  this.btnIntMinimum,
																		  this.btnIntUndo,
																		  this.btnIntRandomize,
																		  this.adjIntEnvironment,
																		  this.adjIntSciFi,
																		  this.adjIntToys,
																		  this.adjIntSchool,
																		  this.adjIntWork,
																		  this.adjIntTravel,
																		  this.adjIntParanormal,
																		  this.adjIntMoney,
																		  this.adjIntPolitics,
																		  this.adjIntCrime,
																		  this.adjIntAnimals,
																		  this.adjIntWeather,
																		  this.adjIntEntertainment,
																		  this.adjIntSports,
																		  this.adjIntFashion,
																		  this.adjIntHealth,
																		  this.adjIntFood,
																		  this.adjIntCulture,
																		  this.label121,
																		  this.label120,
																		  this.label119,
																		  this.label118,
																		  this.label117,
																		  this.label116,
																		  this.label115,
																		  this.label114,
																		  this.label113,
																		  this.label112,
																		  this.label111,
																		  this.label110,
																		  this.label109,
																		  this.label108,
																		  this.label107,
																		  this.label106,
																		  this.label105,
																		  this.label104});
			this.Name = "TabInterests";
			this.Size = new System.Drawing.Size(628, 420);
			this.visualStyleProvider1.SetVisualStyleSupport(this, true);
			this.ResumeLayout(false);

		}
		#endregion
		
		public bool IsLoaded
		{
			get { return m_isLoaded; }
			set { m_isLoaded = value; }
		}
		public bool IsDirty
		{
			get { return m_isDirty; }
			set { m_isDirty = value; }
		}

		#region Tab Functions
		/// <summary>
		/// Must run after m_owner.m_simObj holds the object to edit, since the fields are read
		/// straight from its InterestInfo.
		/// </summary>
		internal void LoadTab()
		{
			InterestInfo tbInt = m_owner.m_simObj.InterestInfo;

			adjIntPolitics.Value1 = tbInt.Politics;
			adjIntMoney.Value1 = tbInt.Money;
			adjIntEnvironment.Value1 = tbInt.Environment;
			adjIntCrime.Value1 = tbInt.Crime;
			adjIntEntertainment.Value1 = tbInt.Entertainment;
			adjIntCulture.Value1 = tbInt.Culture;
			adjIntFood.Value1 = tbInt.Food;
			adjIntHealth.Value1 = tbInt.Health;
			adjIntFashion.Value1 = tbInt.Fashion;
			adjIntSports.Value1 = tbInt.Sports;
			adjIntParanormal.Value1 = tbInt.Paranormal;
			adjIntTravel.Value1 = tbInt.Travel;
			adjIntWork.Value1 = tbInt.Work;
			adjIntWeather.Value1 = tbInt.Weather;
			adjIntAnimals.Value1 = tbInt.Animals;
			adjIntSchool.Value1 = tbInt.School;
			adjIntToys.Value1 = tbInt.Toys;
			adjIntSciFi.Value1 = tbInt.SciFi;

			// Set last, so when the flag was false the assignments above are not treated as user
			// edits.
			m_isLoaded = true;
		}

		/// <summary>
		/// Each Value1 is cast to ushort. The bars' 0 to 1000 range fits, so no value wraps.
		/// </summary>
		internal void SaveTab()
		{
			InterestInfo tbInt = m_owner.m_simObj.InterestInfo;

			tbInt.Politics = (ushort)adjIntPolitics.Value1;
			tbInt.Money = (ushort)adjIntMoney.Value1;
			tbInt.Environment = (ushort)adjIntEnvironment.Value1;
			tbInt.Crime = (ushort)adjIntCrime.Value1;
			tbInt.Entertainment = (ushort)adjIntEntertainment.Value1;
			tbInt.Culture = (ushort)adjIntCulture.Value1;
			tbInt.Food = (ushort)adjIntFood.Value1;
			tbInt.Health = (ushort)adjIntHealth.Value1;
			tbInt.Fashion = (ushort)adjIntFashion.Value1;
			tbInt.Sports = (ushort)adjIntSports.Value1;
			tbInt.Paranormal = (ushort)adjIntParanormal.Value1;
			tbInt.Travel = (ushort)adjIntTravel.Value1;
			tbInt.Work = (ushort)adjIntWork.Value1;
			tbInt.Weather = (ushort)adjIntWeather.Value1;
			tbInt.Animals = (ushort)adjIntAnimals.Value1;
			tbInt.School = (ushort)adjIntSchool.Value1;
			tbInt.Toys = (ushort)adjIntToys.Value1;
			tbInt.SciFi = (ushort)adjIntSciFi.Value1;
		}

		/// <summary>
		/// Zeroes every bar and returns the tab to its unloaded state, so the next LoadTab starts
		/// fresh.
		/// </summary>
		internal void ResetTab()
		{
			adjIntPolitics.Value1 = 0;
			adjIntMoney.Value1 = 0;
			adjIntEnvironment.Value1 = 0;
			adjIntCrime.Value1 = 0;
			adjIntEntertainment.Value1 = 0;
			adjIntCulture.Value1 = 0;
			adjIntFood.Value1 = 0;
			adjIntHealth.Value1 = 0;
			adjIntFashion.Value1 = 0;
			adjIntSports.Value1 = 0;
			adjIntParanormal.Value1 = 0;
			adjIntTravel.Value1 = 0;
			adjIntWork.Value1 = 0;
			adjIntWeather.Value1 = 0;
			adjIntAnimals.Value1 = 0;
			adjIntSchool.Value1 = 0;
			adjIntToys.Value1 = 0;
			adjIntSciFi.Value1 = 0;

			// Cleared after the bars are zeroed, so any dirty marking caused by the assignments
			// above is discarded.
			m_isLoaded = false;
			m_isDirty = false;
		}
		#endregion

		#region UI Interaction
		/// <summary>
		/// Shared by every adjuster bar, so the sender identifies which bar to recolour. Value1 is
		/// scaled to a 0 to 1 fraction and then to a blend amount from 0 to 255 between
		/// CornflowerBlue and White. That colour is blended with White by 96 for the gradient start
		/// and with Black by 128 for the gradient end.
		/// </summary>
		private void intAdjusters_ValuesChanged(object sender, DraleRen.Forms.DualValueChangedEventArgs e)
		{
			if(m_isLoaded == true)
				m_isDirty = true;

			AdjusterBar thisADJ = (AdjusterBar)sender;

			double dblValue = e.Value1;

			// Worked example: Value1 500 gives 0.5, so the blend amount is (int)(255 * 0.5) = 127.
			// Value1 1000 gives 255.
			dblValue = dblValue / 1000;
			// The clamps keep the blend amount within 0 to 255 even if Value1 falls outside the
			// bar's range.
			if(dblValue > 1) dblValue = 1;
			if(dblValue < 0) dblValue = 0;

			Color calcColor = ColorTools.CalculateColor(Color.CornflowerBlue, Color.White, (int)(255 * dblValue));
			Color calcColorStart = ColorTools.CalculateColor(calcColor, Color.White, 96);
			Color calcColorEnd = ColorTools.CalculateColor(calcColor, Color.Black, 128);

			thisADJ.BarGradStart = calcColorStart;
			thisADJ.BarGradEnd = calcColorEnd;
		}
		#endregion

		#region UI Button Functions
		/// <summary>
		/// Chooses bars by the numeric Track of the owner's CareerInfo. Most cases pair two track
		/// values with one bar set to 1000. Single-value cases may set two or three bars, some to
		/// 750. Bars not named in a case keep their values. An unmatched track changes no bar, but
		/// the tab is still marked dirty when loaded.
		/// </summary>
		private void btnIntCareer_Click(object sender, System.EventArgs e)
		{
			if(m_isLoaded == true)
				m_isDirty = true;

			CareerInfo tbCar = m_owner.m_simObj.CareerInfo;

			switch(tbCar.Track)
			{
				case 747235679:
				case 2894719303:
					adjIntSports.Value1 = 1000;
					break;
				case 1159292245:
				case 1277035895:
					adjIntWork.Value1 = 1000;
					break;
				case 1822342414:
				case 2896198349:
					adjIntMoney.Value1 = 1000;
					break;
				case 1285585676:
				case 3969826143:
					adjIntFood.Value1 = 1000;
					break;
				case 1822456633:
				case 2896084195:
					adjIntCrime.Value1 = 1000;
					break;
				case 209150461:
				case 2894719256:
					adjIntHealth.Value1 = 1000;
					break;
				case 1822342450:
				case 3433069414:
					adjIntTravel.Value1 = 1000;
					break;
				case 747920148:
				case 3433069453:
					adjIntPolitics.Value1 = 1000;
					break;
				case 211729735:
				case 3969940400:
					adjIntSciFi.Value1 = 1000;
					break;
				case 1822456796:
				case 3967246859:
					adjIntToys.Value1 = 1000;
					break;
				case 1315962812:
					adjIntCulture.Value1 = 1000;
					break;
				case 4000317468:
					adjIntAnimals.Value1 = 1000;
					adjIntEnvironment.Value1 = 1000;
					adjIntWeather.Value1 = 750;
					break;
				case 779091847:
					adjIntParanormal.Value1 = 1000;
					break;
				case 2926575536:
					adjIntEntertainment.Value1 = 1000;
					adjIntFashion.Value1 = 750;
					break;
			}
		}

		/// <summary>
		/// Gives each bar an independent random value. A new Random is created on every click.
		/// </summary>
		private void btnIntRandomize_Click(object sender, System.EventArgs e)
		{
			if(m_isLoaded == true)
				m_isDirty = true;

			System.Random myRand = new System.Random();
			AdjusterBar curADJ;

			// Only direct children whose exact type is AdjusterBar are changed, because the
			// GetType comparison excludes subclasses.
			foreach (Control currControl in this.Controls)
				if(currControl.GetType() == typeof(AdjusterBar))
				{
					curADJ = (AdjusterBar)currControl;
					// Next(0, 1000) excludes its upper bound, so values run from 0 to 999 and
					// never reach the maximum.
					curADJ.Value1 = myRand.Next(0, 1000);
				}
		}

		/// <summary>
		/// Restores the bars from InterestInfo, which holds the values from the last load or save.
		/// It does nothing unless the tab is dirty, and it does not check whether the tab is
		/// loaded.
		/// </summary>
		private void btnIntUndo_Click(object sender, System.EventArgs e)
		{
			if(m_isDirty == true)
			{
				InterestInfo tbInt = m_owner.m_simObj.InterestInfo;

				adjIntPolitics.Value1 = tbInt.Politics;
				adjIntMoney.Value1 = tbInt.Money;
				adjIntEnvironment.Value1 = tbInt.Environment;
				adjIntCrime.Value1 = tbInt.Crime;
				adjIntEntertainment.Value1 = tbInt.Entertainment;
				adjIntCulture.Value1 = tbInt.Culture;
				adjIntFood.Value1 = tbInt.Food;
				adjIntHealth.Value1 = tbInt.Health;
				adjIntFashion.Value1 = tbInt.Fashion;
				adjIntSports.Value1 = tbInt.Sports;
				adjIntParanormal.Value1 = tbInt.Paranormal;
				adjIntTravel.Value1 = tbInt.Travel;
				adjIntWork.Value1 = tbInt.Work;
				adjIntWeather.Value1 = tbInt.Weather;
				adjIntAnimals.Value1 = tbInt.Animals;
				adjIntSchool.Value1 = tbInt.School;
				adjIntToys.Value1 = tbInt.Toys;
				adjIntSciFi.Value1 = tbInt.SciFi;

				// Cleared after the bars are restored, so any dirty marking raised while
				// reassigning them is discarded.
				m_isDirty = false;
			}
		}
		
		/// <summary>
		/// Sets every direct AdjusterBar child to 0, marking the tab dirty first when it is loaded.
		/// </summary>
		private void btnIntMinimum_Click(object sender, System.EventArgs e)
		{
			if(m_isLoaded == true)
				m_isDirty = true;

			AdjusterBar curADJ;

			foreach (Control currControl in this.Controls)
				if(currControl.GetType() == typeof(AdjusterBar))
				{
					curADJ = (AdjusterBar)currControl;
					curADJ.Value1 = 0;
				}
		}

		/// <summary>
		/// Sets every direct AdjusterBar child to 500, half of the 1000 maximum, which gives a
		/// blend amount of 127 in the colour handler.
		/// </summary>
		private void btnIntMidway_Click(object sender, System.EventArgs e)
		{
			if(m_isLoaded == true)
				m_isDirty = true;

			AdjusterBar curADJ;

			foreach (Control currControl in this.Controls)
				if(currControl.GetType() == typeof(AdjusterBar))
				{
					curADJ = (AdjusterBar)currControl;
					curADJ.Value1 = 500;
				}
		}

		/// <summary>
		/// Sets every direct AdjusterBar child to 1000, the full range, which gives a blend amount
		/// of 255 in the colour handler.
		/// </summary>
		private void btnIntMaximum_Click(object sender, System.EventArgs e)
		{
			if(m_isLoaded == true)
				m_isDirty = true;

			AdjusterBar curADJ;

			foreach (Control currControl in this.Controls)
				if(currControl.GetType() == typeof(AdjusterBar))
				{
					curADJ = (AdjusterBar)currControl;
					curADJ.Value1 = 1000;
				}
		}
		#endregion
	}
}
