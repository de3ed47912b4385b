/*
 * Builds a body-editing panel: a tab control with Body, Pregnancy and Records pages on the left,
 * and a stretchable feature area on the right holding two rows of six buttons, each row above a
 * panel. The code keeps two flags that work in order: LoadTab marks the tab loaded, and only after
 * that do changes to the fitness slider mark it dirty. ResetTab clears both flags. The fitness
 * slider recolours its own background from its value. Resizing the feature area widens or narrows
 * its buttons to match.
 */
#region Using Statements
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Skybound.VisualStyles;
using DraleRen.Forms;
using DraleRen.Forms.Helpers;
using DraleRen.Forms.ListViews;
#endregion

namespace RalroNo.Plugins.TS2.Charred {
	public class TabBody : UserControl {

		private Panel pnlBodyFeatures;
		private Panel pnlBodyFeature2;
		private Panel pnlBodyFeatureButtons2;
		private Button button14;
		private Button button13;
		private Button button12;
		private Button button11;
		private Button button10;
		private Button button9;
		private Panel pnlBodyFeature1;
		private Panel pnlBodyFeatureButtons1;
		private Button button8;
		private Button button7;
		private Button button6;
		private Button button5;
		private Button button4;
		private Button button3;
		private TabControl tabsBody;
		private TabPage tabBodyBody;
		private Label label58;
		private GroupBox groupBox5;
		private Label label39;
		private RadioButton radioButton4;
		private RadioButton radioButton3;
		private Label label38;
		private ComboBox comboBox9;
		private ComboBox cboBodyVoice;
		private Label label37;
		private TextBox txtBodyStretch;
		private Label label36;
		private ComboBox cboBodySpecies;
		private Label label35;
		private Label label34;
		private Label label33;
		private Label label32;
		private Label label31;
		private ComboBox cbhBodyGender;
		private Label label30;
		private TabPage tabBodyPreg;
		private Label label44;
		private ComboBox comboBox11;
		private Label label43;
		private ComboBox comboBox10;
		private Label label42;
		private DraleRen.Forms.ListViews.ThumbListBox thumbListBox1;
		private Label label41;
		private RadioButton radioButton6;
		private RadioButton radioButton5;
		private Label label40;
		private TabPage tabBodyRec;
		private Label label57;
		private Label label56;
		private Label label55;
		private Label label54;
		private Label label53;
		private Label label52;
		private Label label51;
		private Label label50;
		private Label label49;
		private Label label48;
		private Label label47;
		private Label label46;
		private ComboBox comboBox12;
		private Label label45;

		private Charred m_owner;

		/// <summary>
		/// Decides whether slider changes count as edits. LoadTab or the IsLoaded setter sets it,
		/// and ResetTab clears it.
		/// </summary>
		private bool m_isLoaded;
		private AdjusterBar adjFatness;
		private VisualStyleProvider visualStyleProvider1;
		/// <summary>
		/// Set by the slider handler once the tab is loaded. SaveTab reads it, and no shown method
		/// other than ResetTab or the IsDirty setter clears it.
		/// </summary>
		private bool m_isDirty;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// The tab starts unloaded and clean; IsDirty can become true only after LoadTab sets the
		/// loaded flag.
		/// </summary>
		public TabBody(Charred owner) {
			InitializeComponent();
			m_owner = owner;
			m_isLoaded = false;
			m_isDirty = false;
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing) {
				if (this.components != null) {
					this.components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The ValuesChanged handler is attached after Value1 is set to 500, so the starting value
		/// does not run it. The tab control starts with Enabled set to false.
		/// </summary>
		private void InitializeComponent() {
			this.pnlBodyFeatures = new System.Windows.Forms.Panel();
			this.pnlBodyFeature2 = new System.Windows.Forms.Panel();
			this.pnlBodyFeatureButtons2 = new System.Windows.Forms.Panel();
			this.button14 = new System.Windows.Forms.Button();
			this.button13 = new System.Windows.Forms.Button();
			this.button12 = new System.Windows.Forms.Button();
			this.button11 = new System.Windows.Forms.Button();
			this.button10 = new System.Windows.Forms.Button();
			this.button9 = new System.Windows.Forms.Button();
			this.pnlBodyFeature1 = new System.Windows.Forms.Panel();
			this.pnlBodyFeatureButtons1 = new System.Windows.Forms.Panel();
			this.button8 = new System.Windows.Forms.Button();
			this.button7 = new System.Windows.Forms.Button();
			this.button6 = new System.Windows.Forms.Button();
			this.button5 = new System.Windows.Forms.Button();
			this.button4 = new System.Windows.Forms.Button();
			this.button3 = new System.Windows.Forms.Button();
			this.tabsBody = new System.Windows.Forms.TabControl();
			this.tabBodyBody = new System.Windows.Forms.TabPage();
			this.label58 = new System.Windows.Forms.Label();
			this.groupBox5 = new System.Windows.Forms.GroupBox();
			this.label39 = new System.Windows.Forms.Label();
			this.radioButton4 = new System.Windows.Forms.RadioButton();
			this.radioButton3 = new System.Windows.Forms.RadioButton();
			this.label38 = new System.Windows.Forms.Label();
			this.comboBox9 = new System.Windows.Forms.ComboBox();
			this.cboBodyVoice = new System.Windows.Forms.ComboBox();
			this.label37 = new System.Windows.Forms.Label();
			this.txtBodyStretch = new System.Windows.Forms.TextBox();
			this.label36 = new System.Windows.Forms.Label();
			this.cboBodySpecies = new System.Windows.Forms.ComboBox();
			this.label35 = new System.Windows.Forms.Label();
			this.adjFatness = new DraleRen.Forms.AdjusterBar();
			this.label34 = new System.Windows.Forms.Label();
			this.label33 = new System.Windows.Forms.Label();
			this.label32 = new System.Windows.Forms.Label();
			this.label31 = new System.Windows.Forms.Label();
			this.cbhBodyGender = new System.Windows.Forms.ComboBox();
			this.label30 = new System.Windows.Forms.Label();
			this.tabBodyPreg = new System.Windows.Forms.TabPage();
			this.label44 = new System.Windows.Forms.Label();
			this.comboBox11 = new System.Windows.Forms.ComboBox();
			this.label43 = new System.Windows.Forms.Label();
			this.comboBox10 = new System.Windows.Forms.ComboBox();
			this.label42 = new System.Windows.Forms.Label();
			this.thumbListBox1 = new DraleRen.Forms.ListViews.ThumbListBox();
			this.label41 = new System.Windows.Forms.Label();
			this.radioButton6 = new System.Windows.Forms.RadioButton();
			this.radioButton5 = new System.Windows.Forms.RadioButton();
			this.label40 = new System.Windows.Forms.Label();
			this.tabBodyRec = new System.Windows.Forms.TabPage();
			this.label57 = new System.Windows.Forms.Label();
			this.label56 = new System.Windows.Forms.Label();
			this.label55 = new System.Windows.Forms.Label();
			this.label54 = new System.Windows.Forms.Label();
			this.label53 = new System.Windows.Forms.Label();
			this.label52 = new System.Windows.Forms.Label();
			this.label51 = new System.Windows.Forms.Label();
			this.label50 = new System.Windows.Forms.Label();
			this.label49 = new System.Windows.Forms.Label();
			this.label48 = new System.Windows.Forms.Label();
			this.label47 = new System.Windows.Forms.Label();
			this.label46 = new System.Windows.Forms.Label();
			this.comboBox12 = new System.Windows.Forms.ComboBox();
			this.label45 = new System.Windows.Forms.Label();
			this.visualStyleProvider1 = new Skybound.VisualStyles.VisualStyleProvider();
			this.pnlBodyFeatures.SuspendLayout();
			this.pnlBodyFeatureButtons2.SuspendLayout();
			this.pnlBodyFeatureButtons1.SuspendLayout();
			this.tabsBody.SuspendLayout();
			this.tabBodyBody.SuspendLayout();
			this.groupBox5.SuspendLayout();
			this.tabBodyPreg.SuspendLayout();
			this.tabBodyRec.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlBodyFeatures
			// 
			this.pnlBodyFeatures.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			| System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.pnlBodyFeatures.Controls.Add(this.pnlBodyFeature2);
			this.pnlBodyFeatures.Controls.Add(this.pnlBodyFeatureButtons2);
			this.pnlBodyFeatures.Controls.Add(this.pnlBodyFeature1);
			this.pnlBodyFeatures.Controls.Add(this.pnlBodyFeatureButtons1);
			this.pnlBodyFeatures.Location = new System.Drawing.Point(282, 1);
			this.pnlBodyFeatures.Name = "pnlBodyFeatures";
			this.pnlBodyFeatures.Size = new System.Drawing.Size(336, 418);
			this.pnlBodyFeatures.TabIndex = 3;
			this.visualStyleProvider1.SetVisualStyleSupport(this.pnlBodyFeatures, true);
			this.pnlBodyFeatures.Resize += new System.EventHandler(this.pnlBodyFeatures_Resize);
			// 
			// pnlBodyFeature2
			// 
			this.pnlBodyFeature2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlBodyFeature2.Location = new System.Drawing.Point(0, 216);
			this.pnlBodyFeature2.Name = "pnlBodyFeature2";
			this.pnlBodyFeature2.Size = new System.Drawing.Size(336, 202);
			this.pnlBodyFeature2.TabIndex = 3;
			this.visualStyleProvider1.SetVisualStyleSupport(this.pnlBodyFeature2, true);
			// 
			// pnlBodyFeatureButtons2
			// 
			this.pnlBodyFeatureButtons2.Controls.Add(this.button14);
			this.pnlBodyFeatureButtons2.Controls.Add(this.button13);
			this.pnlBodyFeatureButtons2.Controls.Add(this.button12);
			this.pnlBodyFeatureButtons2.Controls.Add(this.button11);
			this.pnlBodyFeatureButtons2.Controls.Add(this.button10);
			this.pnlBodyFeatureButtons2.Controls.Add(this.button9);
			this.pnlBodyFeatureButtons2.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlBodyFeatureButtons2.Location = new System.Drawing.Point(0, 192);
			this.pnlBodyFeatureButtons2.Name = "pnlBodyFeatureButtons2";
			this.pnlBodyFeatureButtons2.Size = new System.Drawing.Size(336, 24);
			this.pnlBodyFeatureButtons2.TabIndex = 2;
			this.visualStyleProvider1.SetVisualStyleSupport(this.pnlBodyFeatureButtons2, true);
			// 
			// button14
			// 
			this.button14.Dock = System.Windows.Forms.DockStyle.Left;
			this.button14.Location = new System.Drawing.Point(280, 0);
			this.button14.Name = "button14";
			this.button14.Size = new System.Drawing.Size(56, 24);
			this.button14.TabIndex = 6;
			this.button14.Text = "Lipstick";
			this.visualStyleProvider1.SetVisualStyleSupport(this.button14, true);
			// 
			// button13
			// 
			this.button13.Dock = System.Windows.Forms.DockStyle.Left;
			this.button13.Location = new System.Drawing.Point(224, 0);
			this.button13.Name = "button13";
			this.button13.Size = new System.Drawing.Size(56, 24);
			this.button13.TabIndex = 5;
			this.button13.Text = "Shadow";
			this.visualStyleProvider1.SetVisualStyleSupport(this.button13, true);
			// 
			// button12
			// 
			this.button12.Dock = System.Windows.Forms.DockStyle.Left;
			this.button12.Location = new System.Drawing.Point(168, 0);
			this.button12.Name = "button12";
			this.button12.Size = new System.Drawing.Size(56, 24);
			this.button12.TabIndex = 4;
			this.button12.Text = "Liner";
			this.visualStyleProvider1.SetVisualStyleSupport(this.button12, true);
			// 
			// button11
			// 
			this.button11.Dock = System.Windows.Forms.DockStyle.Left;
			this.button11.Location = new System.Drawing.Point(112, 0);
			this.button11.Name = "button11";
			this.button11.Size = new System.Drawing.Size(56, 24);
			this.button11.TabIndex = 3;
			this.button11.Text = "Blush";
			this.visualStyleProvider1.SetVisualStyleSupport(this.button11, true);
			// 
			// button10
			// 
			this.button10.Dock = System.Windows.Forms.DockStyle.Left;
			this.button10.Location = new System.Drawing.Point(56, 0);
			this.button10.Name = "button10";
			this.button10.Size = new System.Drawing.Size(56, 24);
			this.button10.TabIndex = 2;
			this.button10.Text = "Makeup";
			this.visualStyleProvider1.SetVisualStyleSupport(this.button10, true);
			// 
			// button9
			// 
			this.button9.Dock = System.Windows.Forms.DockStyle.Left;
			this.button9.Location = new System.Drawing.Point(0, 0);
			this.button9.Name = "button9";
			this.button9.Size = new System.Drawing.Size(56, 24);
			this.button9.TabIndex = 1;
			this.button9.Text = "Glasses";
			this.visualStyleProvider1.SetVisualStyleSupport(this.button9, true);
			// 
			// pnlBodyFeature1
			// 
			this.pnlBodyFeature1.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlBodyFeature1.Location = new System.Drawing.Point(0, 24);
			this.pnlBodyFeature1.Name = "pnlBodyFeature1";
			this.pnlBodyFeature1.Size = new System.Drawing.Size(336, 168);
			this.pnlBodyFeature1.TabIndex = 1;
			this.visualStyleProvider1.SetVisualStyleSupport(this.pnlBodyFeature1, true);
			// 
			// pnlBodyFeatureButtons1
			// 
			this.pnlBodyFeatureButtons1.Controls.Add(this.button8);
			this.pnlBodyFeatureButtons1.Controls.Add(this.button7);
			this.pnlBodyFeatureButtons1.Controls.Add(this.button6);
			this.pnlBodyFeatureButtons1.Controls.Add(this.button5);
			this.pnlBodyFeatureButtons1.Controls.Add(this.button4);
			this.pnlBodyFeatureButtons1.Controls.Add(this.button3);
			this.pnlBodyFeatureButtons1.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlBodyFeatureButtons1.Location = new System.Drawing.Point(0, 0);
			this.pnlBodyFeatureButtons1.Name = "pnlBodyFeatureButtons1";
			this.pnlBodyFeatureButtons1.Size = new System.Drawing.Size(336, 24);
			this.pnlBodyFeatureButtons1.TabIndex = 0;
			this.visualStyleProvider1.SetVisualStyleSupport(this.pnlBodyFeatureButtons1, true);
			// 
			// button8
			// 
			this.button8.Dock = System.Windows.Forms.DockStyle.Left;
			this.button8.Location = new System.Drawing.Point(280, 0);
			this.button8.Name = "button8";
			this.button8.Size = new System.Drawing.Size(56, 24);
			this.button8.TabIndex = 5;
			this.button8.Text = "Beard";
			this.visualStyleProvider1.SetVisualStyleSupport(this.button8, true);
			// 
			// button7
			// 
			this.button7.Dock = System.Windows.Forms.DockStyle.Left;
			this.button7.Location = new System.Drawing.Point(224, 0);
			this.button7.Name = "button7";
			this.button7.Size = new System.Drawing.Size(56, 24);
			this.button7.TabIndex = 4;
			this.button7.Text = "Stubble";
			this.visualStyleProvider1.SetVisualStyleSupport(this.button7, true);
			// 
			// button6
			// 
			this.button6.Dock = System.Windows.Forms.DockStyle.Left;
			this.button6.Location = new System.Drawing.Point(168, 0);
			this.button6.Name = "button6";
			this.button6.Size = new System.Drawing.Size(56, 24);
			this.button6.TabIndex = 3;
			this.button6.Text = "Brows";
			this.visualStyleProvider1.SetVisualStyleSupport(this.button6, true);
			// 
			// button5
			// 
			this.button5.Dock = System.Windows.Forms.DockStyle.Left;
			this.button5.Location = new System.Drawing.Point(112, 0);
			this.button5.Name = "button5";
			this.button5.Size = new System.Drawing.Size(56, 24);
			this.button5.TabIndex = 2;
			this.button5.Text = "Skin";
			this.visualStyleProvider1.SetVisualStyleSupport(this.button5, true);
			// 
			// button4
			// 
			this.button4.Dock = System.Windows.Forms.DockStyle.Left;
			this.button4.Location = new System.Drawing.Point(56, 0);
			this.button4.Name = "button4";
			this.button4.Size = new System.Drawing.Size(56, 24);
			this.button4.TabIndex = 1;
			this.button4.Text = "Eye";
			this.visualStyleProvider1.SetVisualStyleSupport(this.button4, true);
			// 
			// button3
			// 
			this.button3.Dock = System.Windows.Forms.DockStyle.Left;
			this.button3.Location = new System.Drawing.Point(0, 0);
			this.button3.Name = "button3";
			this.button3.Size = new System.Drawing.Size(56, 24);
			this.button3.TabIndex = 0;
			this.button3.Text = "Hair";
			this.visualStyleProvider1.SetVisualStyleSupport(this.button3, true);
			// 
			// tabsBody
			// 
			this.tabsBody.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			| System.Windows.Forms.AnchorStyles.Left)));
			this.tabsBody.Controls.Add(this.tabBodyBody);
			this.tabsBody.Controls.Add(this.tabBodyPreg);
			this.tabsBody.Controls.Add(this.tabBodyRec);
			this.tabsBody.Enabled = false;
			this.tabsBody.Location = new System.Drawing.Point(10, 1);
			this.tabsBody.Name = "tabsBody";
			this.tabsBody.SelectedIndex = 0;
			this.tabsBody.Size = new System.Drawing.Size(264, 418);
			this.tabsBody.TabIndex = 2;
			this.visualStyleProvider1.SetVisualStyleSupport(this.tabsBody, true);
			// 
			// tabBodyBody
			// 
			this.tabBodyBody.Controls.Add(this.label58);
			this.tabBodyBody.Controls.Add(this.groupBox5);
			this.tabBodyBody.Controls.Add(this.cboBodyVoice);
			this.tabBodyBody.Controls.Add(this.label37);
			this.tabBodyBody.Controls.Add(this.txtBodyStretch);
			this.tabBodyBody.Controls.Add(this.label36);
			this.tabBodyBody.Controls.Add(this.cboBodySpecies);
			this.tabBodyBody.Controls.Add(this.label35);
			this.tabBodyBody.Controls.Add(this.adjFatness);
			this.tabBodyBody.Controls.Add(this.label34);
			this.tabBodyBody.Controls.Add(this.label33);
			this.tabBodyBody.Controls.Add(this.label32);
			this.tabBodyBody.Controls.Add(this.label31);
			this.tabBodyBody.Controls.Add(this.cbhBodyGender);
			this.tabBodyBody.Controls.Add(this.label30);
			this.tabBodyBody.Location = new System.Drawing.Point(4, 22);
			this.tabBodyBody.Name = "tabBodyBody";
			this.tabBodyBody.Size = new System.Drawing.Size(256, 392);
			this.tabBodyBody.TabIndex = 0;
			this.tabBodyBody.Text = "Body";
			this.visualStyleProvider1.SetVisualStyleSupport(this.tabBodyBody, true);
			// 
			// label58
			// 
			this.label58.Location = new System.Drawing.Point(8, 352);
			this.label58.Name = "label58";
			this.label58.Size = new System.Drawing.Size(240, 16);
			this.label58.TabIndex = 14;
			this.label58.Text = "Changes are made on save.";
			this.label58.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label58, true);
			// 
			// groupBox5
			// 
			this.groupBox5.Controls.Add(this.label39);
			this.groupBox5.Controls.Add(this.radioButton4);
			this.groupBox5.Controls.Add(this.radioButton3);
			this.groupBox5.Controls.Add(this.label38);
			this.groupBox5.Controls.Add(this.comboBox9);
			this.groupBox5.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBox5.Location = new System.Drawing.Point(8, 240);
			this.groupBox5.Name = "groupBox5";
			this.groupBox5.Size = new System.Drawing.Size(240, 104);
			this.groupBox5.TabIndex = 13;
			this.groupBox5.TabStop = false;
			this.visualStyleProvider1.SetVisualStyleSupport(this.groupBox5, true);
			// 
			// label39
			// 
			this.label39.Location = new System.Drawing.Point(8, 24);
			this.label39.Name = "label39";
			this.label39.Size = new System.Drawing.Size(224, 16);
			this.label39.TabIndex = 4;
			this.label39.Text = "Diseases:";
			this.visualStyleProvider1.SetVisualStyleSupport(this.label39, true);
			// 
			// radioButton4
			// 
			this.radioButton4.Location = new System.Drawing.Point(128, 72);
			this.radioButton4.Name = "radioButton4";
			this.radioButton4.Size = new System.Drawing.Size(48, 24);
			this.radioButton4.TabIndex = 3;
			this.radioButton4.Text = "No";
			this.visualStyleProvider1.SetVisualStyleSupport(this.radioButton4, true);
			// 
			// radioButton3
			// 
			this.radioButton3.Location = new System.Drawing.Point(72, 72);
			this.radioButton3.Name = "radioButton3";
			this.radioButton3.Size = new System.Drawing.Size(48, 24);
			this.radioButton3.TabIndex = 2;
			this.radioButton3.Text = "Yes";
			this.visualStyleProvider1.SetVisualStyleSupport(this.radioButton3, true);
			// 
			// label38
			// 
			this.label38.Location = new System.Drawing.Point(8, 72);
			this.label38.Name = "label38";
			this.label38.Size = new System.Drawing.Size(56, 23);
			this.label38.TabIndex = 1;
			this.label38.Text = "Immunity:";
			this.label38.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label38, true);
			// 
			// comboBox9
			// 
			this.comboBox9.Location = new System.Drawing.Point(8, 40);
			this.comboBox9.Name = "comboBox9";
			this.comboBox9.Size = new System.Drawing.Size(224, 21);
			this.comboBox9.TabIndex = 0;
			this.comboBox9.Text = "comboBox9";
			// 
			// cboBodyVoice
			// 
			this.cboBodyVoice.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboBodyVoice.Location = new System.Drawing.Point(64, 200);
			this.cboBodyVoice.Name = "cboBodyVoice";
			this.cboBodyVoice.Size = new System.Drawing.Size(184, 21);
			this.cboBodyVoice.TabIndex = 12;
			// 
			// label37
			// 
			this.label37.Location = new System.Drawing.Point(8, 200);
			this.label37.Name = "label37";
			this.label37.Size = new System.Drawing.Size(56, 23);
			this.label37.TabIndex = 11;
			this.label37.Text = "Voice:";
			this.label37.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label37, true);
			// 
			// txtBodyStretch
			// 
			this.txtBodyStretch.Location = new System.Drawing.Point(64, 168);
			this.txtBodyStretch.Name = "txtBodyStretch";
			this.txtBodyStretch.TabIndex = 10;
			this.txtBodyStretch.Text = "";
			this.visualStyleProvider1.SetVisualStyleSupport(this.txtBodyStretch, true);
			// 
			// label36
			// 
			this.label36.Location = new System.Drawing.Point(8, 168);
			this.label36.Name = "label36";
			this.label36.Size = new System.Drawing.Size(56, 23);
			this.label36.TabIndex = 9;
			this.label36.Text = "Stretch:";
			this.label36.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label36, true);
			// 
			// cboBodySpecies
			// 
			this.cboBodySpecies.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboBodySpecies.Items.AddRange(new object[] {
															 "Human",
															 "Alien"});
			this.cboBodySpecies.Location = new System.Drawing.Point(64, 136);
			this.cboBodySpecies.Name = "cboBodySpecies";
			this.cboBodySpecies.Size = new System.Drawing.Size(184, 21);
			this.cboBodySpecies.TabIndex = 8;
			// 
			// label35
			// 
			this.label35.Location = new System.Drawing.Point(8, 136);
			this.label35.Name = "label35";
			this.label35.Size = new System.Drawing.Size(56, 23);
			this.label35.TabIndex = 7;
			this.label35.Text = "Species:";
			this.label35.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label35, true);
			// 
			// adjFatness
			// 
			this.adjFatness.BackColor = System.Drawing.Color.White;
			this.adjFatness.BackGradEnd = System.Drawing.SystemColors.Control;
			this.adjFatness.BackGradStart = System.Drawing.SystemColors.ControlDark;
			this.adjFatness.BarBlend = 128;
			this.adjFatness.BarColor = System.Drawing.Color.DarkGray;
			this.adjFatness.BarGradEnd = System.Drawing.Color.Gray;
			this.adjFatness.BarGradient = true;
			this.adjFatness.BarGradStart = System.Drawing.Color.LightGray;
			this.adjFatness.BarType = DraleRen.Forms.AdjusterBarType.BalancePoint;
			this.adjFatness.BorderColor = System.Drawing.Color.DarkGray;
			this.adjFatness.GradientHatchBlend = 192;
			this.adjFatness.HatchColor1 = System.Drawing.Color.Gray;
			this.adjFatness.HatchColor2 = System.Drawing.Color.WhiteSmoke;
			this.adjFatness.Location = new System.Drawing.Point(8, 64);
			this.adjFatness.Maximum = 1000;
			this.adjFatness.Minimum = 0;
			this.adjFatness.Name = "adjFatness";
			this.adjFatness.Padding = 2;
			this.adjFatness.RuleColor = System.Drawing.Color.Black;
			this.adjFatness.RuleCount = 2;
			this.adjFatness.Size = new System.Drawing.Size(240, 23);
			this.adjFatness.StepCount = 10;
			this.adjFatness.StepPadding = 2;
			this.adjFatness.TabIndex = 6;
			this.adjFatness.Text = "adjusterBar1";
			this.adjFatness.ThumbWidth = 15;
			this.adjFatness.Value1 = 500;
			this.adjFatness.Value2 = 0;
			this.adjFatness.ValuesChanged += new DraleRen.Forms.DualValueChangedEventHandler(this.adjFatness_ValuesChanged);
			// 
			// label34
			// 
			this.label34.Location = new System.Drawing.Point(168, 88);
			this.label34.Name = "label34";
			this.label34.Size = new System.Drawing.Size(80, 16);
			this.label34.TabIndex = 5;
			this.label34.Text = "Fit";
			this.label34.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label34, true);
			// 
			// label33
			// 
			this.label33.Location = new System.Drawing.Point(88, 88);
			this.label33.Name = "label33";
			this.label33.Size = new System.Drawing.Size(80, 16);
			this.label33.TabIndex = 4;
			this.label33.Text = "Normal";
			this.label33.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label33, true);
			// 
			// label32
			// 
			this.label32.Location = new System.Drawing.Point(16, 88);
			this.label32.Name = "label32";
			this.label32.Size = new System.Drawing.Size(72, 16);
			this.label32.TabIndex = 3;
			this.label32.Text = "Fat";
			this.label32.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label32, true);
			// 
			// label31
			// 
			this.label31.Location = new System.Drawing.Point(8, 48);
			this.label31.Name = "label31";
			this.label31.Size = new System.Drawing.Size(240, 16);
			this.label31.TabIndex = 2;
			this.label31.Text = "Fitness";
			this.label31.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label31, true);
			// 
			// cbhBodyGender
			// 
			this.cbhBodyGender.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbhBodyGender.Items.AddRange(new object[] {
														   "Male",
														   "Female"});
			this.cbhBodyGender.Location = new System.Drawing.Point(64, 8);
			this.cbhBodyGender.Name = "cbhBodyGender";
			this.cbhBodyGender.Size = new System.Drawing.Size(184, 21);
			this.cbhBodyGender.TabIndex = 1;
			// 
			// label30
			// 
			this.label30.Location = new System.Drawing.Point(8, 8);
			this.label30.Name = "label30";
			this.label30.Size = new System.Drawing.Size(56, 23);
			this.label30.TabIndex = 0;
			this.label30.Text = "Gender:";
			this.label30.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label30, true);
			// 
			// tabBodyPreg
			// 
			this.tabBodyPreg.Controls.Add(this.label44);
			this.tabBodyPreg.Controls.Add(this.comboBox11);
			this.tabBodyPreg.Controls.Add(this.label43);
			this.tabBodyPreg.Controls.Add(this.comboBox10);
			this.tabBodyPreg.Controls.Add(this.label42);
			this.tabBodyPreg.Controls.Add(this.thumbListBox1);
			this.tabBodyPreg.Controls.Add(this.label41);
			this.tabBodyPreg.Controls.Add(this.radioButton6);
			this.tabBodyPreg.Controls.Add(this.radioButton5);
			this.tabBodyPreg.Controls.Add(this.label40);
			this.tabBodyPreg.Location = new System.Drawing.Point(4, 22);
			this.tabBodyPreg.Name = "tabBodyPreg";
			this.tabBodyPreg.Size = new System.Drawing.Size(256, 392);
			this.tabBodyPreg.TabIndex = 2;
			this.tabBodyPreg.Text = "Pregnancy";
			this.tabBodyPreg.Visible = false;
			this.visualStyleProvider1.SetVisualStyleSupport(this.tabBodyPreg, true);
			// 
			// label44
			// 
			this.label44.Location = new System.Drawing.Point(8, 336);
			this.label44.Name = "label44";
			this.label44.Size = new System.Drawing.Size(240, 32);
			this.label44.TabIndex = 9;
			this.label44.Text = "Genetics of baby or babies is decided at birth and can not be edited here.";
			this.visualStyleProvider1.SetVisualStyleSupport(this.label44, true);
			// 
			// comboBox11
			// 
			this.comboBox11.Location = new System.Drawing.Point(56, 160);
			this.comboBox11.Name = "comboBox11";
			this.comboBox11.Size = new System.Drawing.Size(121, 21);
			this.comboBox11.TabIndex = 8;
			this.comboBox11.Text = "comboBox11";
			// 
			// label43
			// 
			this.label43.Location = new System.Drawing.Point(8, 160);
			this.label43.Name = "label43";
			this.label43.Size = new System.Drawing.Size(48, 23);
			this.label43.TabIndex = 7;
			this.label43.Text = "With:";
			this.label43.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label43, true);
			// 
			// comboBox10
			// 
			this.comboBox10.Location = new System.Drawing.Point(56, 128);
			this.comboBox10.Name = "comboBox10";
			this.comboBox10.Size = new System.Drawing.Size(192, 21);
			this.comboBox10.TabIndex = 6;
			this.comboBox10.Text = "comboBox10";
			// 
			// label42
			// 
			this.label42.Location = new System.Drawing.Point(8, 128);
			this.label42.Name = "label42";
			this.label42.Size = new System.Drawing.Size(48, 23);
			this.label42.TabIndex = 5;
			this.label42.Text = "Stage:";
			this.label42.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label42, true);
			// 
			// thumbListBox1
			// 
			this.thumbListBox1.DescriptionColor = System.Drawing.Color.Gray;
			this.thumbListBox1.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.thumbListBox1.ItemHeight = 48;
			this.thumbListBox1.Location = new System.Drawing.Point(56, 56);
			this.thumbListBox1.Name = "thumbListBox1";
			this.thumbListBox1.Size = new System.Drawing.Size(192, 54);
			this.thumbListBox1.TabIndex = 4;
			this.thumbListBox1.ThumbSize = new System.Drawing.Size(0, 0);
			// 
			// label41
			// 
			this.label41.Location = new System.Drawing.Point(8, 56);
			this.label41.Name = "label41";
			this.label41.Size = new System.Drawing.Size(48, 56);
			this.label41.TabIndex = 3;
			this.label41.Text = "Father:";
			this.label41.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label41, true);
			// 
			// radioButton6
			// 
			this.radioButton6.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioButton6.Location = new System.Drawing.Point(184, 16);
			this.radioButton6.Name = "radioButton6";
			this.radioButton6.Size = new System.Drawing.Size(48, 24);
			this.radioButton6.TabIndex = 2;
			this.radioButton6.Text = "No";
			this.visualStyleProvider1.SetVisualStyleSupport(this.radioButton6, true);
			// 
			// radioButton5
			// 
			this.radioButton5.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioButton5.Location = new System.Drawing.Point(128, 16);
			this.radioButton5.Name = "radioButton5";
			this.radioButton5.Size = new System.Drawing.Size(48, 24);
			this.radioButton5.TabIndex = 1;
			this.radioButton5.Text = "Yes";
			this.visualStyleProvider1.SetVisualStyleSupport(this.radioButton5, true);
			// 
			// label40
			// 
			this.label40.Location = new System.Drawing.Point(8, 16);
			this.label40.Name = "label40";
			this.label40.Size = new System.Drawing.Size(112, 24);
			this.label40.TabIndex = 0;
			this.label40.Text = "Is Woman Pregnant:";
			this.label40.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label40, true);
			// 
			// tabBodyRec
			// 
			this.tabBodyRec.Controls.Add(this.label57);
			this.tabBodyRec.Controls.Add(this.label56);
			this.tabBodyRec.Controls.Add(this.label55);
			this.tabBodyRec.Controls.Add(this.label54);
			this.tabBodyRec.Controls.Add(this.label53);
			this.tabBodyRec.Controls.Add(this.label52);
			this.tabBodyRec.Controls.Add(this.label51);
			this.tabBodyRec.Controls.Add(this.label50);
			this.tabBodyRec.Controls.Add(this.label49);
			this.tabBodyRec.Controls.Add(this.label48);
			this.tabBodyRec.Controls.Add(this.label47);
			this.tabBodyRec.Controls.Add(this.label46);
			this.tabBodyRec.Controls.Add(this.comboBox12);
			this.tabBodyRec.Controls.Add(this.label45);
			this.tabBodyRec.Location = new System.Drawing.Point(4, 22);
			this.tabBodyRec.Name = "tabBodyRec";
			this.tabBodyRec.Size = new System.Drawing.Size(256, 392);
			this.tabBodyRec.TabIndex = 1;
			this.tabBodyRec.Text = "Records";
			this.tabBodyRec.Visible = false;
			this.visualStyleProvider1.SetVisualStyleSupport(this.tabBodyRec, true);
			// 
			// label57
			// 
			this.label57.Location = new System.Drawing.Point(64, 208);
			this.label57.Name = "label57";
			this.label57.Size = new System.Drawing.Size(184, 23);
			this.label57.TabIndex = 13;
			this.label57.Text = "label57";
			this.label57.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label57, true);
			// 
			// label56
			// 
			this.label56.Location = new System.Drawing.Point(64, 176);
			this.label56.Name = "label56";
			this.label56.Size = new System.Drawing.Size(184, 23);
			this.label56.TabIndex = 12;
			this.label56.Text = "label56";
			this.label56.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label56, true);
			// 
			// label55
			// 
			this.label55.Location = new System.Drawing.Point(64, 144);
			this.label55.Name = "label55";
			this.label55.Size = new System.Drawing.Size(184, 23);
			this.label55.TabIndex = 11;
			this.label55.Text = "label55";
			this.label55.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label55, true);
			// 
			// label54
			// 
			this.label54.Location = new System.Drawing.Point(64, 112);
			this.label54.Name = "label54";
			this.label54.Size = new System.Drawing.Size(184, 23);
			this.label54.TabIndex = 10;
			this.label54.Text = "label54";
			this.label54.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label54, true);
			// 
			// label53
			// 
			this.label53.Location = new System.Drawing.Point(64, 80);
			this.label53.Name = "label53";
			this.label53.Size = new System.Drawing.Size(184, 23);
			this.label53.TabIndex = 9;
			this.label53.Text = "label53";
			this.label53.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label53, true);
			// 
			// label52
			// 
			this.label52.Location = new System.Drawing.Point(64, 48);
			this.label52.Name = "label52";
			this.label52.Size = new System.Drawing.Size(184, 23);
			this.label52.TabIndex = 8;
			this.label52.Text = "label52";
			this.label52.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label52, true);
			// 
			// label51
			// 
			this.label51.Location = new System.Drawing.Point(8, 208);
			this.label51.Name = "label51";
			this.label51.Size = new System.Drawing.Size(56, 23);
			this.label51.TabIndex = 7;
			this.label51.Text = "Voice:";
			this.label51.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label51, true);
			// 
			// label50
			// 
			this.label50.Location = new System.Drawing.Point(8, 176);
			this.label50.Name = "label50";
			this.label50.Size = new System.Drawing.Size(56, 23);
			this.label50.TabIndex = 6;
			this.label50.Text = "Fitness:";
			this.label50.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label50, true);
			// 
			// label49
			// 
			this.label49.Location = new System.Drawing.Point(8, 144);
			this.label49.Name = "label49";
			this.label49.Size = new System.Drawing.Size(56, 23);
			this.label49.TabIndex = 5;
			this.label49.Text = "Species:";
			this.label49.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label49, true);
			// 
			// label48
			// 
			this.label48.Location = new System.Drawing.Point(8, 112);
			this.label48.Name = "label48";
			this.label48.Size = new System.Drawing.Size(56, 23);
			this.label48.TabIndex = 4;
			this.label48.Text = "Skin:";
			this.label48.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label48, true);
			// 
			// label47
			// 
			this.label47.Location = new System.Drawing.Point(8, 80);
			this.label47.Name = "label47";
			this.label47.Size = new System.Drawing.Size(56, 23);
			this.label47.TabIndex = 3;
			this.label47.Text = "Eye:";
			this.label47.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label47, true);
			// 
			// label46
			// 
			this.label46.Location = new System.Drawing.Point(8, 48);
			this.label46.Name = "label46";
			this.label46.Size = new System.Drawing.Size(56, 23);
			this.label46.TabIndex = 2;
			this.label46.Text = "Hair:";
			this.label46.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label46, true);
			// 
			// comboBox12
			// 
			this.comboBox12.Location = new System.Drawing.Point(88, 16);
			this.comboBox12.Name = "comboBox12";
			this.comboBox12.Size = new System.Drawing.Size(121, 21);
			this.comboBox12.TabIndex = 1;
			this.comboBox12.Text = "comboBox12";
			// 
			// label45
			// 
			this.label45.Location = new System.Drawing.Point(48, 16);
			this.label45.Name = "label45";
			this.label45.Size = new System.Drawing.Size(40, 23);
			this.label45.TabIndex = 0;
			this.label45.Text = "Stage:";
			this.label45.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label45, true);
			// 
			// TabBody
			// 
			this.Controls.Add(this.pnlBodyFeatures);
			this.Controls.Add(this.tabsBody);
			this.Name = "TabBody";
			this.Size = new System.Drawing.Size(628, 420);
			this.visualStyleProvider1.SetVisualStyleSupport(this, true);
			this.pnlBodyFeatures.ResumeLayout(false);
			this.pnlBodyFeatureButtons2.ResumeLayout(false);
			this.pnlBodyFeatureButtons1.ResumeLayout(false);
			this.tabsBody.ResumeLayout(false);
			this.tabBodyBody.ResumeLayout(false);
			this.groupBox5.ResumeLayout(false);
			this.tabBodyPreg.ResumeLayout(false);
			this.tabBodyRec.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		/// <summary>
		/// The setter writes the flag directly without going through LoadTab. Setting it to true
		/// still lets slider changes mark the tab dirty.
		/// </summary>
		public bool IsLoaded {
			get { return m_isLoaded; }
			set { m_isLoaded = value; }
		}

		/// <summary>
		/// Callers can set or clear the flag directly. SaveTab reads it but leaves it unchanged.
		/// </summary>
		public bool IsDirty {
			get { return m_isDirty; }
			set { m_isDirty = value; }
		}

		/// <summary>
		/// Call this before the user edits, or slider changes will not mark the tab dirty.
		/// </summary>
		internal void LoadTab() {

			m_isLoaded = true;
		}

		internal void SaveTab() {

			if (m_isDirty) {
			}
		}

		/// <summary>
		/// Clearing both flags means later slider changes do not mark the tab dirty until LoadTab
		/// runs again.
		/// </summary>
		internal void ResetTab() {
			m_isLoaded = false;
			m_isDirty = false;
		}

		private void adjFatness_ValuesChanged(object sender, DualValueChangedEventArgs e) {

			// Changes count as edits only after LoadTab has run; slider events fired during setup
			// or before loading leave the tab clean.
			if(m_isLoaded) m_isDirty = true;

			// The cast relies on this handler being attached only to the adjuster bar.
			AdjusterBar ajc = (AdjusterBar)sender;
			double x = (double)e.Value1;
			// Value1 runs 0..1000, so dividing by 1000 maps it to 0..1; for example 500 gives 0.5,
			// which drives the yellow blend at (int)(255*0.5) = 127.
			x = (x /=1000);
			// The clamp keeps the blend amount within 0..255 even if Value1 falls outside the
			// bar's range.
			if(x>1) x=1;
			if(x<0) x=0;
			Color mid = ColorTools.CalculateColor(Color.White, Color.Yellow, (int)(255*x));
			// The light end (c2) and the dark end (c1) are both taken from the same mid colour, so
			// the gradient keeps its hue as the value changes.
			Color c2 = ColorTools.CalculateColor(mid, Color.White, 96);
			Color c1 = ColorTools.CalculateColor(mid, Color.Black, 128);

			// The new colours replace the designer's ControlDark-to-Control gradient the first
			// time the value changes.
			ajc.BackGradStart = c1;
			ajc.BackGradEnd = c2;
		}

		private void pnlBodyFeatures_Resize(object sender, EventArgs e) {
		
			foreach (Control ctrl in this.pnlBodyFeatureButtons1.Controls) {

				// Each row holds six buttons docked Left, so a sixth of the width fills the row.
				// Integer division leaves up to 5 pixels unused on the right.
				ctrl.Width = this.pnlBodyFeatures.Width/6;
			}
			

			// The second row uses the same sixth-of-width rule. Both button rows dock Top, so
			// their own width already follows the outer panel.
			foreach (Control ctrl in this.pnlBodyFeatureButtons2.Controls) {

				ctrl.Width = this.pnlBodyFeatures.Width/6;
			}

		}
	}
} // End Of Namespace 
