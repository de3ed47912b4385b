/*
 * A Windows Forms user control that lays out motive editing widgets and tracks two flags, loaded
 * and dirty, for its owning Charred instance. Seven single-value adjuster bars and seven disabled
 * numeric boxes sit in rows on a "Motives" tab, while a mood bar, eight exclusion check boxes and
 * a static check box sit beside the tab control. LoadTab sets the loaded flag, ResetTab clears
 * both flags, and the public properties read or overwrite them directly.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using RalroNo.Plugins;

namespace RalroNo.Plugins.TS2.Charred
{
	/// <summary>
	/// Summary description for TabMotives.
	/// </summary>
	public class TabMotives : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Starts hidden, as do every other top-level child here, so the control shows an empty
		/// area until Visible is set on them.
		/// </summary>
		private System.Windows.Forms.TabControl tabsMotiveVals;
		private System.Windows.Forms.TabPage tpMotive;
		private System.Windows.Forms.Label label143;
		/// <summary>
		/// Bars 3 to 9 sit one per row at 32-pixel steps, from y=16 beside Hunger to y=208 beside
		/// Fun, each ranging from -100 to 100 and starting at 0.
		/// </summary>
		private DraleRen.Forms.AdjusterBar adjusterBar9;
		private DraleRen.Forms.AdjusterBar adjusterBar8;
		private DraleRen.Forms.AdjusterBar adjusterBar7;
		private DraleRen.Forms.AdjusterBar adjusterBar6;
		private DraleRen.Forms.AdjusterBar adjusterBar5;
		private DraleRen.Forms.AdjusterBar adjusterBar4;
		private DraleRen.Forms.AdjusterBar adjusterBar3;
		private System.Windows.Forms.Label label141;
		private System.Windows.Forms.Label label74;
		private System.Windows.Forms.Label label73;
		private System.Windows.Forms.Label label72;
		private System.Windows.Forms.Label label71;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.Label label8;
		/// <summary>
		/// Each box's Minimum is built from decimal bits 100 with the sign flag set, giving -100;
		/// with the default Maximum of 100 this matches the bars' range.
		/// </summary>
		private System.Windows.Forms.NumericUpDown numericUpDown8;
		private System.Windows.Forms.NumericUpDown numericUpDown7;
		private System.Windows.Forms.NumericUpDown numericUpDown6;
		private System.Windows.Forms.NumericUpDown numericUpDown4;
		private System.Windows.Forms.NumericUpDown numericUpDown3;
		private System.Windows.Forms.NumericUpDown numericUpDown2;
		private System.Windows.Forms.NumericUpDown numericUpDown1;
		private System.Windows.Forms.TabPage tpDecay;
		private System.Windows.Forms.GroupBox grpMotiveExclude;
		/// <summary>
		/// Check boxes 1 to 4 (Hunger to Energy) form the left column and 5 to 8 (Hygiene to
		/// Environment) the right, 16 pixels apart.
		/// </summary>
		private System.Windows.Forms.CheckBox checkBox8;
		private System.Windows.Forms.CheckBox checkBox7;
		private System.Windows.Forms.CheckBox checkBox6;
		private System.Windows.Forms.CheckBox checkBox5;
		private System.Windows.Forms.CheckBox checkBox4;
		private System.Windows.Forms.CheckBox checkBox3;
		private System.Windows.Forms.CheckBox checkBox2;
		private System.Windows.Forms.CheckBox checkBox1;
		private System.Windows.Forms.GroupBox grpMotiveMood;
		private System.Windows.Forms.Label label144;
		private DraleRen.Forms.AdjusterBar adjusterBar2;
		private System.Windows.Forms.CheckBox chkMotiveStatic;

		private Charred m_owner;
		/// <summary>
		/// Set true by LoadTab, cleared by ResetTab, and writable through IsLoaded.
		/// </summary>
		private bool m_isLoaded;
		private Skybound.VisualStyles.VisualStyleProvider visualStyleProvider1;
		/// <summary>
		/// Raised only through the IsDirty setter; SaveTab tests it and ResetTab clears it.
		/// </summary>
		private bool m_isDirty;
		/// <summary>
		/// Dispose checks this for null before releasing it.
		/// </summary>
		private System.ComponentModel.Container components = null;

		#region Constructor and Destructor

		public TabMotives(Charred owner)
		{
			// This call is required by the designer.
			InitializeComponent();

			// set default values
			m_owner = owner;
			m_isLoaded = false;
			m_isDirty = false;
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Child components are released only on an explicit Dispose call, not during
			// finalization; the base call runs in both cases.
			if (disposing)
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.tabsMotiveVals = new System.Windows.Forms.TabControl();
			this.tpMotive = new System.Windows.Forms.TabPage();
			this.label143 = new System.Windows.Forms.Label();
			this.adjusterBar9 = new DraleRen.Forms.AdjusterBar();
			this.adjusterBar8 = new DraleRen.Forms.AdjusterBar();
			this.adjusterBar7 = new DraleRen.Forms.AdjusterBar();
			this.adjusterBar6 = new DraleRen.Forms.AdjusterBar();
			this.adjusterBar5 = new DraleRen.Forms.AdjusterBar();
			this.adjusterBar4 = new DraleRen.Forms.AdjusterBar();
			this.adjusterBar3 = new DraleRen.Forms.AdjusterBar();
			this.label141 = new System.Windows.Forms.Label();
			this.label74 = new System.Windows.Forms.Label();
			this.label73 = new System.Windows.Forms.Label();
			this.label72 = new System.Windows.Forms.Label();
			this.label71 = new System.Windows.Forms.Label();
			this.label17 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.numericUpDown8 = new System.Windows.Forms.NumericUpDown();
			this.numericUpDown7 = new System.Windows.Forms.NumericUpDown();
			this.numericUpDown6 = new System.Windows.Forms.NumericUpDown();
			this.numericUpDown4 = new System.Windows.Forms.NumericUpDown();
			this.numericUpDown3 = new System.Windows.Forms.NumericUpDown();
			this.numericUpDown2 = new System.Windows.Forms.NumericUpDown();
			this.numericUpDown1 = new System.Windows.Forms.NumericUpDown();
			this.tpDecay = new System.Windows.Forms.TabPage();
			this.grpMotiveExclude = new System.Windows.Forms.GroupBox();
			this.checkBox8 = new System.Windows.Forms.CheckBox();
			this.checkBox7 = new System.Windows.Forms.CheckBox();
			this.checkBox6 = new System.Windows.Forms.CheckBox();
			this.checkBox5 = new System.Windows.Forms.CheckBox();
			this.checkBox4 = new System.Windows.Forms.CheckBox();
			this.checkBox3 = new System.Windows.Forms.CheckBox();
			this.checkBox2 = new System.Windows.Forms.CheckBox();
			this.checkBox1 = new System.Windows.Forms.CheckBox();
			this.grpMotiveMood = new System.Windows.Forms.GroupBox();
			this.label144 = new System.Windows.Forms.Label();
			this.adjusterBar2 = new DraleRen.Forms.AdjusterBar();
			this.chkMotiveStatic = new System.Windows.Forms.CheckBox();
			this.visualStyleProvider1 = new Skybound.VisualStyles.VisualStyleProvider();
			this.tabsMotiveVals.SuspendLayout();
			this.tpMotive.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown8)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown7)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown6)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).BeginInit();
			this.grpMotiveExclude.SuspendLayout();
			this.grpMotiveMood.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabsMotiveVals
			// 
			this.tabsMotiveVals.Controls.Add(this.tpMotive);
			this.tabsMotiveVals.Controls.Add(this.tpDecay);
			this.tabsMotiveVals.ItemSize = new System.Drawing.Size(45, 18);
			this.tabsMotiveVals.Location = new System.Drawing.Point(16, 16);
			this.tabsMotiveVals.Name = "tabsMotiveVals";
			this.tabsMotiveVals.SelectedIndex = 0;
			this.tabsMotiveVals.Size = new System.Drawing.Size(296, 384);
			this.tabsMotiveVals.SizeMode = System.Windows.Forms.TabSizeMode.FillToRight;
			this.tabsMotiveVals.TabIndex = 10;
			this.tabsMotiveVals.Visible = false;
			this.visualStyleProvider1.SetVisualStyleSupport(this.tabsMotiveVals, true);
			// 
			// tpMotive
			// 
			this.tpMotive.Controls.Add(this.label143);
			this.tpMotive.Controls.Add(this.adjusterBar9);
			this.tpMotive.Controls.Add(this.adjusterBar8);
			this.tpMotive.Controls.Add(this.adjusterBar7);
			this.tpMotive.Controls.Add(this.adjusterBar6);
			this.tpMotive.Controls.Add(this.adjusterBar5);
			this.tpMotive.Controls.Add(this.adjusterBar4);
			this.tpMotive.Controls.Add(this.adjusterBar3);
			this.tpMotive.Controls.Add(this.label141);
			this.tpMotive.Controls.Add(this.label74);
			this.tpMotive.Controls.Add(this.label73);
			this.tpMotive.Controls.Add(this.label72);
			this.tpMotive.Controls.Add(this.label71);
			this.tpMotive.Controls.Add(this.label17);
			this.tpMotive.Controls.Add(this.label8);
			this.tpMotive.Controls.Add(this.numericUpDown8);
			this.tpMotive.Controls.Add(this.numericUpDown7);
			this.tpMotive.Controls.Add(this.numericUpDown6);
			this.tpMotive.Controls.Add(this.numericUpDown4);
			this.tpMotive.Controls.Add(this.numericUpDown3);
			this.tpMotive.Controls.Add(this.numericUpDown2);
			this.tpMotive.Controls.Add(this.numericUpDown1);
			this.tpMotive.Location = new System.Drawing.Point(4, 22);
			this.tpMotive.Name = "tpMotive";
			this.tpMotive.Size = new System.Drawing.Size(288, 358);
			this.tpMotive.TabIndex = 0;
			this.tpMotive.Text = "Motives";
			this.visualStyleProvider1.SetVisualStyleSupport(this.tpMotive, true);
			// 
			// label143
			// 
			this.label143.Location = new System.Drawing.Point(8, 248);
			this.label143.Name = "label143";
			this.label143.Size = new System.Drawing.Size(120, 24);
			this.label143.TabIndex = 52;
			this.label143.Text = "Environment Override:";
			this.label143.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label143, true);
			// 
			// adjusterBar9
			// 
			this.adjusterBar9.BackColor = System.Drawing.Color.White;
			this.adjusterBar9.BackGradEnd = System.Drawing.Color.LightGray;
			this.adjusterBar9.BackGradStart = System.Drawing.Color.Gray;
			this.adjusterBar9.BarBlend = 128;
			this.adjusterBar9.BarColor = System.Drawing.Color.DarkGray;
			this.adjusterBar9.BarGradEnd = System.Drawing.Color.DarkGray;
			this.adjusterBar9.BarGradient = true;
			this.adjusterBar9.BarGradStart = System.Drawing.Color.WhiteSmoke;
			this.adjusterBar9.BarType = DraleRen.Forms.AdjusterBarType.SingleValue;
			this.adjusterBar9.BorderColor = System.Drawing.Color.DarkGray;
			this.adjusterBar9.HatchColor1 = System.Drawing.SystemColors.Control;
			this.adjusterBar9.HatchColor2 = System.Drawing.SystemColors.ControlDark;
			this.adjusterBar9.Location = new System.Drawing.Point(56, 208);
			this.adjusterBar9.Maximum = 100;
			this.adjusterBar9.Minimum = -100;
			this.adjusterBar9.Name = "adjusterBar9";
			this.adjusterBar9.Padding = 0;
			this.adjusterBar9.RuleColor = System.Drawing.Color.Black;
			this.adjusterBar9.RuleCount = 1;
			this.adjusterBar9.Size = new System.Drawing.Size(168, 16);
			this.adjusterBar9.StepCount = 10;
			this.adjusterBar9.StepPadding = 2;
			this.adjusterBar9.TabIndex = 15;
			this.adjusterBar9.Text = "adjusterBar9";
			this.adjusterBar9.ThumbWidth = 10;
			this.adjusterBar9.Value1 = 0;
			this.adjusterBar9.Value2 = 0;
			// 
			// adjusterBar8
			// 
			this.adjusterBar8.BackColor = System.Drawing.Color.White;
			this.adjusterBar8.BackGradEnd = System.Drawing.Color.LightGray;
			this.adjusterBar8.BackGradStart = System.Drawing.Color.Gray;
			this.adjusterBar8.BarBlend = 128;
			this.adjusterBar8.BarColor = System.Drawing.Color.DarkGray;
			this.adjusterBar8.BarGradEnd = System.Drawing.Color.DarkGray;
			this.adjusterBar8.BarGradient = true;
			this.adjusterBar8.BarGradStart = System.Drawing.Color.WhiteSmoke;
			this.adjusterBar8.BarType = DraleRen.Forms.AdjusterBarType.SingleValue;
			this.adjusterBar8.BorderColor = System.Drawing.Color.DarkGray;
			this.adjusterBar8.HatchColor1 = System.Drawing.SystemColors.Control;
			this.adjusterBar8.HatchColor2 = System.Drawing.SystemColors.ControlDark;
			this.adjusterBar8.Location = new System.Drawing.Point(56, 176);
			this.adjusterBar8.Maximum = 100;
			this.adjusterBar8.Minimum = -100;
			this.adjusterBar8.Name = "adjusterBar8";
			this.adjusterBar8.Padding = 0;
			this.adjusterBar8.RuleColor = System.Drawing.Color.Black;
			this.adjusterBar8.RuleCount = 1;
			this.adjusterBar8.Size = new System.Drawing.Size(168, 16);
			this.adjusterBar8.StepCount = 10;
			this.adjusterBar8.StepPadding = 2;
			this.adjusterBar8.TabIndex = 14;
			this.adjusterBar8.Text = "adjusterBar8";
			this.adjusterBar8.ThumbWidth = 10;
			this.adjusterBar8.Value1 = 0;
			this.adjusterBar8.Value2 = 0;
			// 
			// adjusterBar7
			// 
			this.adjusterBar7.BackColor = System.Drawing.Color.White;
			this.adjusterBar7.BackGradEnd = System.Drawing.Color.LightGray;
			this.adjusterBar7.BackGradStart = System.Drawing.Color.Gray;
			this.adjusterBar7.BarBlend = 128;
			this.adjusterBar7.BarColor = System.Drawing.Color.DarkGray;
			this.adjusterBar7.BarGradEnd = System.Drawing.Color.DarkGray;
			this.adjusterBar7.BarGradient = true;
			this.adjusterBar7.BarGradStart = System.Drawing.Color.WhiteSmoke;
			this.adjusterBar7.BarType = DraleRen.Forms.AdjusterBarType.SingleValue;
			this.adjusterBar7.BorderColor = System.Drawing.Color.DarkGray;
			this.adjusterBar7.HatchColor1 = System.Drawing.SystemColors.Control;
			this.adjusterBar7.HatchColor2 = System.Drawing.SystemColors.ControlDark;
			this.adjusterBar7.Location = new System.Drawing.Point(56, 144);
			this.adjusterBar7.Maximum = 100;
			this.adjusterBar7.Minimum = -100;
			this.adjusterBar7.Name = "adjusterBar7";
			this.adjusterBar7.Padding = 0;
			this.adjusterBar7.RuleColor = System.Drawing.Color.Black;
			this.adjusterBar7.RuleCount = 1;
			this.adjusterBar7.Size = new System.Drawing.Size(168, 16);
			this.adjusterBar7.StepCount = 10;
			this.adjusterBar7.StepPadding = 2;
			this.adjusterBar7.TabIndex = 13;
			this.adjusterBar7.Text = "adjusterBar7";
			this.adjusterBar7.ThumbWidth = 10;
			this.adjusterBar7.Value1 = 0;
			this.adjusterBar7.Value2 = 0;
			// 
			// adjusterBar6
			// 
			this.adjusterBar6.BackColor = System.Drawing.Color.White;
			this.adjusterBar6.BackGradEnd = System.Drawing.Color.LightGray;
			this.adjusterBar6.BackGradStart = System.Drawing.Color.Gray;
			this.adjusterBar6.BarBlend = 128;
			this.adjusterBar6.BarColor = System.Drawing.Color.DarkGray;
			this.adjusterBar6.BarGradEnd = System.Drawing.Color.DarkGray;
			this.adjusterBar6.BarGradient = true;
			this.adjusterBar6.BarGradStart = System.Drawing.Color.WhiteSmoke;
			this.adjusterBar6.BarType = DraleRen.Forms.AdjusterBarType.SingleValue;
			this.adjusterBar6.BorderColor = System.Drawing.Color.DarkGray;
			this.adjusterBar6.HatchColor1 = System.Drawing.SystemColors.Control;
			this.adjusterBar6.HatchColor2 = System.Drawing.SystemColors.ControlDark;
			this.adjusterBar6.Location = new System.Drawing.Point(56, 112);
			this.adjusterBar6.Maximum = 100;
			this.adjusterBar6.Minimum = -100;
			this.adjusterBar6.Name = "adjusterBar6";
			this.adjusterBar6.Padding = 0;
			this.adjusterBar6.RuleColor = System.Drawing.Color.Black;
			this.adjusterBar6.RuleCount = 1;
			this.adjusterBar6.Size = new System.Drawing.Size(168, 16);
			this.adjusterBar6.StepCount = 10;
			this.adjusterBar6.StepPadding = 2;
			this.adjusterBar6.TabIndex = 12;
			this.adjusterBar6.Text = "adjusterBar6";
			this.adjusterBar6.ThumbWidth = 10;
			this.adjusterBar6.Value1 = 0;
			this.adjusterBar6.Value2 = 0;
			// 
			// adjusterBar5
			// 
			this.adjusterBar5.BackColor = System.Drawing.Color.White;
			this.adjusterBar5.BackGradEnd = System.Drawing.Color.LightGray;
			this.adjusterBar5.BackGradStart = System.Drawing.Color.Gray;
			this.adjusterBar5.BarBlend = 128;
			this.adjusterBar5.BarColor = System.Drawing.Color.DarkGray;
			this.adjusterBar5.BarGradEnd = System.Drawing.Color.DarkGray;
			this.adjusterBar5.BarGradient = true;
			this.adjusterBar5.BarGradStart = System.Drawing.Color.WhiteSmoke;
			this.adjusterBar5.BarType = DraleRen.Forms.AdjusterBarType.SingleValue;
			this.adjusterBar5.BorderColor = System.Drawing.Color.DarkGray;
			this.adjusterBar5.HatchColor1 = System.Drawing.SystemColors.Control;
			this.adjusterBar5.HatchColor2 = System.Drawing.SystemColors.ControlDark;
			this.adjusterBar5.Location = new System.Drawing.Point(56, 80);
			this.adjusterBar5.Maximum = 100;
			this.adjusterBar5.Minimum = -100;
			this.adjusterBar5.Name = "adjusterBar5";
			this.adjusterBar5.Padding = 0;
			this.adjusterBar5.RuleColor = System.Drawing.Color.Black;
			this.adjusterBar5.RuleCount = 1;
			this.adjusterBar5.Size = new System.Drawing.Size(168, 16);
			this.adjusterBar5.StepCount = 10;
			this.adjusterBar5.StepPadding = 2;
			this.adjusterBar5.TabIndex = 11;
			this.adjusterBar5.Text = "adjusterBar5";
			this.adjusterBar5.ThumbWidth = 10;
			this.adjusterBar5.Value1 = 0;
			this.adjusterBar5.Value2 = 0;
			// 
			// adjusterBar4
			// 
			this.adjusterBar4.BackColor = System.Drawing.Color.White;
			this.adjusterBar4.BackGradEnd = System.Drawing.Color.LightGray;
			this.adjusterBar4.BackGradStart = System.Drawing.Color.Gray;
			this.adjusterBar4.BarBlend = 128;
			this.adjusterBar4.BarColor = System.Drawing.Color.DarkGray;
			this.adjusterBar4.BarGradEnd = System.Drawing.Color.DarkGray;
			this.adjusterBar4.BarGradient = true;
			this.adjusterBar4.BarGradStart = System.Drawing.Color.WhiteSmoke;
			this.adjusterBar4.BarType = DraleRen.Forms.AdjusterBarType.SingleValue;
			this.adjusterBar4.BorderColor = System.Drawing.Color.DarkGray;
			this.adjusterBar4.HatchColor1 = System.Drawing.SystemColors.Control;
			this.adjusterBar4.HatchColor2 = System.Drawing.SystemColors.ControlDark;
			this.adjusterBar4.Location = new System.Drawing.Point(56, 48);
			this.adjusterBar4.Maximum = 100;
			this.adjusterBar4.Minimum = -100;
			this.adjusterBar4.Name = "adjusterBar4";
			this.adjusterBar4.Padding = 0;
			this.adjusterBar4.RuleColor = System.Drawing.Color.Black;
			this.adjusterBar4.RuleCount = 1;
			this.adjusterBar4.Size = new System.Drawing.Size(168, 16);
			this.adjusterBar4.StepCount = 10;
			this.adjusterBar4.StepPadding = 2;
			this.adjusterBar4.TabIndex = 10;
			this.adjusterBar4.Text = "adjusterBar4";
			this.adjusterBar4.ThumbWidth = 10;
			this.adjusterBar4.Value1 = 0;
			this.adjusterBar4.Value2 = 0;
			// 
			// adjusterBar3
			// 
			this.adjusterBar3.BackColor = System.Drawing.Color.White;
			this.adjusterBar3.BackGradEnd = System.Drawing.Color.LightGray;
			this.adjusterBar3.BackGradStart = System.Drawing.Color.Gray;
			this.adjusterBar3.BarBlend = 128;
			this.adjusterBar3.BarColor = System.Drawing.Color.DarkGray;
			this.adjusterBar3.BarGradEnd = System.Drawing.Color.DarkGray;
			this.adjusterBar3.BarGradient = true;
			this.adjusterBar3.BarGradStart = System.Drawing.Color.WhiteSmoke;
			this.adjusterBar3.BarType = DraleRen.Forms.AdjusterBarType.SingleValue;
			this.adjusterBar3.BorderColor = System.Drawing.Color.DarkGray;
			this.adjusterBar3.HatchColor1 = System.Drawing.SystemColors.Control;
			this.adjusterBar3.HatchColor2 = System.Drawing.SystemColors.ControlDark;
			this.adjusterBar3.Location = new System.Drawing.Point(56, 16);
			this.adjusterBar3.Maximum = 100;
			this.adjusterBar3.Minimum = -100;
			this.adjusterBar3.Name = "adjusterBar3";
			this.adjusterBar3.Padding = 0;
			this.adjusterBar3.RuleColor = System.Drawing.Color.Black;
			this.adjusterBar3.RuleCount = 1;
			this.adjusterBar3.Size = new System.Drawing.Size(168, 16);
			this.adjusterBar3.StepCount = 10;
			this.adjusterBar3.StepPadding = 2;
			this.adjusterBar3.TabIndex = 9;
			this.adjusterBar3.Text = "adjusterBar3";
			this.adjusterBar3.ThumbWidth = 10;
			this.adjusterBar3.Value1 = 0;
			this.adjusterBar3.Value2 = 0;
			// 
			// label141
			// 
			this.label141.Location = new System.Drawing.Point(8, 208);
			this.label141.Name = "label141";
			this.label141.Size = new System.Drawing.Size(56, 16);
			this.label141.TabIndex = 51;
			this.label141.Text = "Fun";
			this.label141.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label141, true);
			// 
			// label74
			// 
			this.label74.Location = new System.Drawing.Point(8, 176);
			this.label74.Name = "label74";
			this.label74.Size = new System.Drawing.Size(56, 16);
			this.label74.TabIndex = 50;
			this.label74.Text = "Social";
			this.label74.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label74, true);
			// 
			// label73
			// 
			this.label73.Location = new System.Drawing.Point(8, 144);
			this.label73.Name = "label73";
			this.label73.Size = new System.Drawing.Size(56, 16);
			this.label73.TabIndex = 49;
			this.label73.Text = "Hygiene";
			this.label73.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label73, true);
			// 
			// label72
			// 
			this.label72.Location = new System.Drawing.Point(8, 112);
			this.label72.Name = "label72";
			this.label72.Size = new System.Drawing.Size(56, 16);
			this.label72.TabIndex = 48;
			this.label72.Text = "Energy";
			this.label72.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label72, true);
			// 
			// label71
			// 
			this.label71.Location = new System.Drawing.Point(8, 80);
			this.label71.Name = "label71";
			this.label71.Size = new System.Drawing.Size(56, 16);
			this.label71.TabIndex = 47;
			this.label71.Text = "Bladder";
			this.label71.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label71, true);
			// 
			// label17
			// 
			this.label17.Location = new System.Drawing.Point(8, 48);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(56, 16);
			this.label17.TabIndex = 46;
			this.label17.Text = "Comfort";
			this.label17.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label17, true);
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(8, 16);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(56, 16);
			this.label8.TabIndex = 45;
			this.label8.Text = "Hunger";
			this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label8, true);
			// 
			// numericUpDown8
			// 
			this.numericUpDown8.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.numericUpDown8.Enabled = false;
			this.numericUpDown8.Location = new System.Drawing.Point(236, 208);
			this.numericUpDown8.Minimum = new decimal(new int[] {
																	100,
																	0,
																	0,
																	-2147483648});
			this.numericUpDown8.Name = "numericUpDown8";
			this.numericUpDown8.Size = new System.Drawing.Size(48, 20);
			this.numericUpDown8.TabIndex = 44;
			this.numericUpDown8.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.visualStyleProvider1.SetVisualStyleSupport(this.numericUpDown8, true);
			// 
			// numericUpDown7
			// 
			this.numericUpDown7.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.numericUpDown7.Enabled = false;
			this.numericUpDown7.Location = new System.Drawing.Point(236, 176);
			this.numericUpDown7.Minimum = new decimal(new int[] {
																	100,
																	0,
																	0,
																	-2147483648});
			this.numericUpDown7.Name = "numericUpDown7";
			this.numericUpDown7.Size = new System.Drawing.Size(48, 20);
			this.numericUpDown7.TabIndex = 43;
			this.numericUpDown7.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.visualStyleProvider1.SetVisualStyleSupport(this.numericUpDown7, true);
			// 
			// numericUpDown6
			// 
			this.numericUpDown6.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.numericUpDown6.Enabled = false;
			this.numericUpDown6.Location = new System.Drawing.Point(236, 144);
			this.numericUpDown6.Minimum = new decimal(new int[] {
																	100,
																	0,
																	0,
																	-2147483648});
			this.numericUpDown6.Name = "numericUpDown6";
			this.numericUpDown6.Size = new System.Drawing.Size(48, 20);
			this.numericUpDown6.TabIndex = 42;
			this.numericUpDown6.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.visualStyleProvider1.SetVisualStyleSupport(this.numericUpDown6, true);
			// 
			// numericUpDown4
			// 
			this.numericUpDown4.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.numericUpDown4.Enabled = false;
			this.numericUpDown4.Location = new System.Drawing.Point(236, 112);
			this.numericUpDown4.Minimum = new decimal(new int[] {
																	100,
																	0,
																	0,
																	-2147483648});
			this.numericUpDown4.Name = "numericUpDown4";
			this.numericUpDown4.Size = new System.Drawing.Size(48, 20);
			this.numericUpDown4.TabIndex = 41;
			this.numericUpDown4.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.visualStyleProvider1.SetVisualStyleSupport(this.numericUpDown4, true);
			// 
			// numericUpDown3
			// 
			this.numericUpDown3.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.numericUpDown3.Enabled = false;
			this.numericUpDown3.Location = new System.Drawing.Point(236, 80);
			this.numericUpDown3.Minimum = new decimal(new int[] {
																	100,
																	0,
																	0,
																	-2147483648});
			this.numericUpDown3.Name = "numericUpDown3";
			this.numericUpDown3.Size = new System.Drawing.Size(48, 20);
			this.numericUpDown3.TabIndex = 40;
			this.numericUpDown3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.visualStyleProvider1.SetVisualStyleSupport(this.numericUpDown3, true);
			// 
			// numericUpDown2
			// 
			this.numericUpDown2.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.numericUpDown2.Enabled = false;
			this.numericUpDown2.Location = new System.Drawing.Point(236, 48);
			this.numericUpDown2.Minimum = new decimal(new int[] {
																	100,
																	0,
																	0,
																	-2147483648});
			this.numericUpDown2.Name = "numericUpDown2";
			this.numericUpDown2.Size = new System.Drawing.Size(48, 20);
			this.numericUpDown2.TabIndex = 39;
			this.numericUpDown2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.visualStyleProvider1.SetVisualStyleSupport(this.numericUpDown2, true);
			// 
			// numericUpDown1
			// 
			this.numericUpDown1.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.numericUpDown1.Enabled = false;
			this.numericUpDown1.Location = new System.Drawing.Point(236, 16);
			this.numericUpDown1.Minimum = new decimal(new int[] {
																	100,
																	0,
																	0,
																	-2147483648});
			this.numericUpDown1.Name = "numericUpDown1";
			this.numericUpDown1.Size = new System.Drawing.Size(48, 20);
			this.numericUpDown1.TabIndex = 38;
			this.numericUpDown1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.visualStyleProvider1.SetVisualStyleSupport(this.numericUpDown1, true);
			// 
			// tpDecay
			// 
			this.tpDecay.Location = new System.Drawing.Point(4, 22);
			this.tpDecay.Name = "tpDecay";
			this.tpDecay.Size = new System.Drawing.Size(288, 358);
			this.tpDecay.TabIndex = 1;
			this.tpDecay.Text = "Decay";
			this.tpDecay.Visible = false;
			this.visualStyleProvider1.SetVisualStyleSupport(this.tpDecay, true);
			// 
			// grpMotiveExclude
			// 
			this.grpMotiveExclude.Controls.Add(this.checkBox8);
			this.grpMotiveExclude.Controls.Add(this.checkBox7);
			this.grpMotiveExclude.Controls.Add(this.checkBox6);
			this.grpMotiveExclude.Controls.Add(this.checkBox5);
			this.grpMotiveExclude.Controls.Add(this.checkBox4);
			this.grpMotiveExclude.Controls.Add(this.checkBox3);
			this.grpMotiveExclude.Controls.Add(this.checkBox2);
			this.grpMotiveExclude.Controls.Add(this.checkBox1);
			this.grpMotiveExclude.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.grpMotiveExclude.Location = new System.Drawing.Point(376, 136);
			this.grpMotiveExclude.Name = "grpMotiveExclude";
			this.grpMotiveExclude.Size = new System.Drawing.Size(232, 104);
			this.grpMotiveExclude.TabIndex = 57;
			this.grpMotiveExclude.TabStop = false;
			this.grpMotiveExclude.Text = "Motives Not In Mood";
			this.grpMotiveExclude.Visible = false;
			this.visualStyleProvider1.SetVisualStyleSupport(this.grpMotiveExclude, true);
			// 
			// checkBox8
			// 
			this.checkBox8.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.checkBox8.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBox8.Location = new System.Drawing.Point(120, 80);
			this.checkBox8.Name = "checkBox8";
			this.checkBox8.Size = new System.Drawing.Size(88, 16);
			this.checkBox8.TabIndex = 61;
			this.checkBox8.Text = "Environment";
			this.visualStyleProvider1.SetVisualStyleSupport(this.checkBox8, true);
			// 
			// checkBox7
			// 
			this.checkBox7.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.checkBox7.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBox7.Location = new System.Drawing.Point(120, 64);
			this.checkBox7.Name = "checkBox7";
			this.checkBox7.Size = new System.Drawing.Size(88, 16);
			this.checkBox7.TabIndex = 60;
			this.checkBox7.Text = "Fun";
			this.visualStyleProvider1.SetVisualStyleSupport(this.checkBox7, true);
			// 
			// checkBox6
			// 
			this.checkBox6.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.checkBox6.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBox6.Location = new System.Drawing.Point(120, 48);
			this.checkBox6.Name = "checkBox6";
			this.checkBox6.Size = new System.Drawing.Size(88, 16);
			this.checkBox6.TabIndex = 59;
			this.checkBox6.Text = "Social";
			this.visualStyleProvider1.SetVisualStyleSupport(this.checkBox6, true);
			// 
			// checkBox5
			// 
			this.checkBox5.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.checkBox5.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBox5.Location = new System.Drawing.Point(120, 32);
			this.checkBox5.Name = "checkBox5";
			this.checkBox5.Size = new System.Drawing.Size(88, 16);
			this.checkBox5.TabIndex = 58;
			this.checkBox5.Text = "Hygiene";
			this.visualStyleProvider1.SetVisualStyleSupport(this.checkBox5, true);
			// 
			// checkBox4
			// 
			this.checkBox4.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.checkBox4.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBox4.Location = new System.Drawing.Point(8, 80);
			this.checkBox4.Name = "checkBox4";
			this.checkBox4.Size = new System.Drawing.Size(88, 16);
			this.checkBox4.TabIndex = 57;
			this.checkBox4.Text = "Energy";
			this.visualStyleProvider1.SetVisualStyleSupport(this.checkBox4, true);
			// 
			// checkBox3
			// 
			this.checkBox3.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.checkBox3.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBox3.Location = new System.Drawing.Point(8, 64);
			this.checkBox3.Name = "checkBox3";
			this.checkBox3.Size = new System.Drawing.Size(88, 16);
			this.checkBox3.TabIndex = 56;
			this.checkBox3.Text = "Bladder";
			this.visualStyleProvider1.SetVisualStyleSupport(this.checkBox3, true);
			// 
			// checkBox2
			// 
			this.checkBox2.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.checkBox2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBox2.Location = new System.Drawing.Point(8, 48);
			this.checkBox2.Name = "checkBox2";
			this.checkBox2.Size = new System.Drawing.Size(88, 16);
			this.checkBox2.TabIndex = 55;
			this.checkBox2.Text = "Comfort";
			this.visualStyleProvider1.SetVisualStyleSupport(this.checkBox2, true);
			// 
			// checkBox1
			// 
			this.checkBox1.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.checkBox1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBox1.Location = new System.Drawing.Point(8, 32);
			this.checkBox1.Name = "checkBox1";
			this.checkBox1.Size = new System.Drawing.Size(88, 16);
			this.checkBox1.TabIndex = 54;
			this.checkBox1.Text = "Hunger";
			this.visualStyleProvider1.SetVisualStyleSupport(this.checkBox1, true);
			// 
			// grpMotiveMood
			// 
			this.grpMotiveMood.Controls.Add(this.label144);
			this.grpMotiveMood.Controls.Add(this.adjusterBar2);
			this.grpMotiveMood.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.grpMotiveMood.Location = new System.Drawing.Point(376, 16);
			this.grpMotiveMood.Name = "grpMotiveMood";
			this.grpMotiveMood.Size = new System.Drawing.Size(232, 100);
			this.grpMotiveMood.TabIndex = 56;
			this.grpMotiveMood.TabStop = false;
			this.grpMotiveMood.Text = "Mood";
			this.grpMotiveMood.Visible = false;
			this.visualStyleProvider1.SetVisualStyleSupport(this.grpMotiveMood, true);
			// 
			// label144
			// 
			this.label144.Location = new System.Drawing.Point(8, 32);
			this.label144.Name = "label144";
			this.label144.Size = new System.Drawing.Size(40, 24);
			this.label144.TabIndex = 53;
			this.label144.Text = "Mood:";
			this.label144.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label144, true);
			// 
			// adjusterBar2
			// 
			this.adjusterBar2.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.adjusterBar2.BackColor = System.Drawing.Color.White;
			this.adjusterBar2.BackGradEnd = System.Drawing.Color.LightGray;
			this.adjusterBar2.BackGradStart = System.Drawing.Color.Gray;
			this.adjusterBar2.BarBlend = 128;
			this.adjusterBar2.BarColor = System.Drawing.Color.DarkGray;
			this.adjusterBar2.BarGradEnd = System.Drawing.Color.DarkGray;
			this.adjusterBar2.BarGradient = true;
			this.adjusterBar2.BarGradStart = System.Drawing.Color.WhiteSmoke;
			this.adjusterBar2.BarType = DraleRen.Forms.AdjusterBarType.SingleValue;
			this.adjusterBar2.BorderColor = System.Drawing.Color.DarkGray;
			this.adjusterBar2.HatchColor1 = System.Drawing.SystemColors.Control;
			this.adjusterBar2.HatchColor2 = System.Drawing.SystemColors.ControlDark;
			this.adjusterBar2.Location = new System.Drawing.Point(56, 32);
			this.adjusterBar2.Maximum = 100;
			this.adjusterBar2.Minimum = -100;
			this.adjusterBar2.Name = "adjusterBar2";
			this.adjusterBar2.Padding = 0;
			this.adjusterBar2.RuleColor = System.Drawing.Color.Black;
			this.adjusterBar2.RuleCount = 1;
			this.adjusterBar2.Size = new System.Drawing.Size(168, 24);
			this.adjusterBar2.StepCount = 10;
			this.adjusterBar2.StepPadding = 2;
			this.adjusterBar2.TabIndex = 8;
			this.adjusterBar2.Text = "adjusterBar2";
			this.adjusterBar2.ThumbWidth = 10;
			this.adjusterBar2.Value1 = 0;
			this.adjusterBar2.Value2 = 0;
			// 
			// chkMotiveStatic
			// 
			this.chkMotiveStatic.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.chkMotiveStatic.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkMotiveStatic.Location = new System.Drawing.Point(376, 248);
			this.chkMotiveStatic.Name = "chkMotiveStatic";
			this.chkMotiveStatic.TabIndex = 58;
			this.chkMotiveStatic.Text = "Motives Static?";
			this.chkMotiveStatic.Visible = false;
			this.visualStyleProvider1.SetVisualStyleSupport(this.chkMotiveStatic, true);
			// 
			// TabMotives
			// 
			this.Controls.Add(this.chkMotiveStatic);
			this.Controls.Add(this.grpMotiveExclude);
			this.Controls.Add(this.grpMotiveMood);
			this.Controls.Add(this.tabsMotiveVals);
			this.Name = "TabMotives";
			this.Size = new System.Drawing.Size(628, 420);
			this.visualStyleProvider1.SetVisualStyleSupport(this, true);
			this.tabsMotiveVals.ResumeLayout(false);
			this.tpMotive.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown8)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown7)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown6)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).EndInit();
			this.grpMotiveExclude.ResumeLayout(false);
			this.grpMotiveMood.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region Public Properties

		/// <summary>
		/// Gets or sets a value indicating whether this tab's data has been loaded.
		/// </summary>
		public bool IsLoaded
		{
			get { return m_isLoaded; }
			set { m_isLoaded = value; }
		}

		/// <summary>
		/// Gets or sets a value indicating whether this tab's data has changed.
		/// </summary>
		public bool IsDirty
		{
			get { return m_isDirty; }
			set { m_isDirty = value; }
		}

		#endregion

		#region Public Functions

		//////////////////////////////////////////////////////////////////////////////
		// These functions MAY NOT be hidden, and MUST be present on every tab!
		//////////////////////////////////////////////////////////////////////////////

		/// <summary>
		/// Loads this tab.  
		/// </summary>
		internal void LoadTab()
		{
			// mark tab as loaded
			m_isLoaded = true;
		}

		/// <summary>
		/// Saves this tab if the state is dirty.  
		/// </summary>
		internal void SaveTab()
		{
			if (m_isDirty)
			{ 
			}
		}

		/// <summary>
		/// Resets this tab's state to unloaded and not dirty.
		/// </summary>
		internal void ResetTab()
		{
			// Returns both flags to their constructed values, so a later LoadTab starts from an
			// unloaded, clean state.
			m_isLoaded = false;
			m_isDirty = false;
		}

		#endregion
	}
}
