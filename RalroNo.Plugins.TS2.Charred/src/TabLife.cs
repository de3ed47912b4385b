/*
 * Shows one character's life data from the owner's sim object in a set of controls and writes the
 * edits back to it. ResetTab clears the controls. LoadTab fills them from the owner's LifeInfo and
 * only then sets m_isLoaded. Every change handler marks the tab dirty once it is loaded, and
 * SaveTab copies the controls back and calls Save only when the tab is dirty. The owner's m_EP1
 * flag decides whether the stage list includes Young Adult, which changes how list indices map to
 * stored stage codes both ways.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using RalroNo.DBPF;

namespace RalroNo.Plugins.TS2.Charred
{
	/// <summary>
	/// Tab that shows a character's life data, marks itself dirty on user edits and writes the
	/// values back only when dirty.
	/// </summary>
	public class TabLife : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.Label lblLifeAge;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.GroupBox grpLifePreviousStage;
		private System.Windows.Forms.TextBox txtLifeDaysInLastStage;
		private System.Windows.Forms.Label label29;
		private System.Windows.Forms.GroupBox grpLifeCurStage;
		private System.Windows.Forms.TextBox txtLifeDaysLeft;
		private System.Windows.Forms.TextBox txtLifeStageDuration;
		private System.Windows.Forms.Label label26;
		private System.Windows.Forms.Label label28;
		private System.Windows.Forms.Label label25;
		private System.Windows.Forms.ComboBox cboLifeStage;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.Panel pnlLifeGhost;
		private System.Windows.Forms.RadioButton rdoLifeGhostNo;
		private System.Windows.Forms.Label label22;
		private System.Windows.Forms.RadioButton rdoLifeGhostYes;
		private System.Windows.Forms.Label label23;
		private System.Windows.Forms.Panel pnlLifeGhostChecks;
		private System.Windows.Forms.TextBox textBox3;
		private System.Windows.Forms.TextBox txtLifeHouseNum;
		private System.Windows.Forms.Label label79;
		private System.Windows.Forms.CheckBox chkLifeIgnoreTravelCost;
		private System.Windows.Forms.CheckBox chkLifePassPeople;
		private System.Windows.Forms.CheckBox chkLifePassWalls;
		private System.Windows.Forms.CheckBox chkLifePassObjects;
		private System.Windows.Forms.ComboBox cboLifeDeathBy;
		private System.Windows.Forms.Label label21;
		private System.Windows.Forms.ComboBox cboLifeIAm;
		private System.Windows.Forms.Label label20;

		/// <summary>
		/// Stays false while LoadTab fills the controls, so the change events that filling raises
		/// don't mark the tab dirty.
		/// </summary>
		private bool m_isLoaded;
		/// <summary>
		/// Set by every change handler once m_isLoaded is true and read by SaveTab to decide
		/// whether to write; SaveTab does not clear it, only ResetTab or the IsDirty setter do.
		/// </summary>
		private bool m_isDirty;
		/// <summary>
		/// Supplies m_simObj.LifeInfo, which is read and written, and the m_EP1 flag that decides
		/// the stage list layout.
		/// </summary>
		private Charred m_owner;
		private Skybound.VisualStyles.VisualStyleProvider visualStyleProvider1;
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Stage index in the expansion numbering (Young Adult included); -1 until a stage is
		/// selected.
		/// </summary>
		private int m_curLifeStage;

		/// <summary>
		/// Starts unloaded and clean with no stage chosen, so edits only count after LoadTab has
		/// run.
		/// </summary>
		public TabLife(Charred owner)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			m_isLoaded = false;
			m_isDirty = false;
			m_owner = owner;
			m_curLifeStage = -1;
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
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.lblLifeAge = new System.Windows.Forms.Label();
			this.label12 = new System.Windows.Forms.Label();
			this.grpLifePreviousStage = new System.Windows.Forms.GroupBox();
			this.txtLifeDaysInLastStage = new System.Windows.Forms.TextBox();
			this.label29 = new System.Windows.Forms.Label();
			this.grpLifeCurStage = new System.Windows.Forms.GroupBox();
			this.txtLifeDaysLeft = new System.Windows.Forms.TextBox();
			this.txtLifeStageDuration = new System.Windows.Forms.TextBox();
			this.label26 = new System.Windows.Forms.Label();
			this.label28 = new System.Windows.Forms.Label();
			this.label25 = new System.Windows.Forms.Label();
			this.cboLifeStage = new System.Windows.Forms.ComboBox();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.pnlLifeGhost = new System.Windows.Forms.Panel();
			this.rdoLifeGhostNo = new System.Windows.Forms.RadioButton();
			this.label22 = new System.Windows.Forms.Label();
			this.rdoLifeGhostYes = new System.Windows.Forms.RadioButton();
			this.label23 = new System.Windows.Forms.Label();
			this.pnlLifeGhostChecks = new System.Windows.Forms.Panel();
			this.textBox3 = new System.Windows.Forms.TextBox();
			this.txtLifeHouseNum = new System.Windows.Forms.TextBox();
			this.label79 = new System.Windows.Forms.Label();
			this.chkLifeIgnoreTravelCost = new System.Windows.Forms.CheckBox();
			this.chkLifePassPeople = new System.Windows.Forms.CheckBox();
			this.chkLifePassWalls = new System.Windows.Forms.CheckBox();
			this.chkLifePassObjects = new System.Windows.Forms.CheckBox();
			this.cboLifeDeathBy = new System.Windows.Forms.ComboBox();
			this.label21 = new System.Windows.Forms.Label();
			this.cboLifeIAm = new System.Windows.Forms.ComboBox();
			this.label20 = new System.Windows.Forms.Label();
			this.visualStyleProvider1 = new Skybound.VisualStyles.VisualStyleProvider();
			this.groupBox4.SuspendLayout();
			this.grpLifePreviousStage.SuspendLayout();
			this.grpLifeCurStage.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.pnlLifeGhost.SuspendLayout();
			this.pnlLifeGhostChecks.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox4
			// 
			this.groupBox4.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.groupBox4.Controls.Add(this.lblLifeAge);
			this.groupBox4.Controls.Add(this.label12);
			this.groupBox4.Controls.Add(this.grpLifePreviousStage);
			this.groupBox4.Controls.Add(this.grpLifeCurStage);
			this.groupBox4.Controls.Add(this.label25);
			this.groupBox4.Controls.Add(this.cboLifeStage);
			this.groupBox4.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBox4.Location = new System.Drawing.Point(314, 14);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(304, 392);
			this.groupBox4.TabIndex = 3;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = "Aging";
			this.visualStyleProvider1.SetVisualStyleSupport(this.groupBox4, true);
			// 
			// lblLifeAge
			// 
			this.lblLifeAge.Location = new System.Drawing.Point(144, 24);
			this.lblLifeAge.Name = "lblLifeAge";
			this.lblLifeAge.Size = new System.Drawing.Size(48, 24);
			this.lblLifeAge.TabIndex = 17;
			this.lblLifeAge.Text = "0";
			this.lblLifeAge.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblLifeAge.Visible = false;
			this.visualStyleProvider1.SetVisualStyleSupport(this.lblLifeAge, true);
			// 
			// label12
			// 
			this.label12.Location = new System.Drawing.Point(104, 24);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(32, 24);
			this.label12.TabIndex = 16;
			this.label12.Text = "Age:";
			this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.label12.Visible = false;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label12, true);
			// 
			// grpLifePreviousStage
			// 
			this.grpLifePreviousStage.Controls.Add(this.txtLifeDaysInLastStage);
			this.grpLifePreviousStage.Controls.Add(this.label29);
			this.grpLifePreviousStage.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.grpLifePreviousStage.Location = new System.Drawing.Point(32, 248);
			this.grpLifePreviousStage.Name = "grpLifePreviousStage";
			this.grpLifePreviousStage.Size = new System.Drawing.Size(224, 64);
			this.grpLifePreviousStage.TabIndex = 15;
			this.grpLifePreviousStage.TabStop = false;
			this.grpLifePreviousStage.Text = "Previous Stage";
			this.visualStyleProvider1.SetVisualStyleSupport(this.grpLifePreviousStage, true);
			// 
			// txtLifeDaysInLastStage
			// 
			this.txtLifeDaysInLastStage.Location = new System.Drawing.Point(16, 24);
			this.txtLifeDaysInLastStage.MaxLength = 5;
			this.txtLifeDaysInLastStage.Name = "txtLifeDaysInLastStage";
			this.txtLifeDaysInLastStage.ReadOnly = true;
			this.txtLifeDaysInLastStage.Size = new System.Drawing.Size(48, 20);
			this.txtLifeDaysInLastStage.TabIndex = 9;
			this.txtLifeDaysInLastStage.Text = "";
			this.txtLifeDaysInLastStage.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.visualStyleProvider1.SetVisualStyleSupport(this.txtLifeDaysInLastStage, true);
			this.txtLifeDaysInLastStage.TextChanged += new System.EventHandler(this.txtLife_TextChanged);
			// 
			// label29
			// 
			this.label29.Location = new System.Drawing.Point(64, 24);
			this.label29.Name = "label29";
			this.label29.Size = new System.Drawing.Size(152, 24);
			this.label29.TabIndex = 8;
			this.label29.Text = "days in Previous LifeStage";
			this.label29.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label29, true);
			// 
			// grpLifeCurStage
			// 
			this.grpLifeCurStage.Controls.Add(this.txtLifeDaysLeft);
			this.grpLifeCurStage.Controls.Add(this.txtLifeStageDuration);
			this.grpLifeCurStage.Controls.Add(this.label26);
			this.grpLifeCurStage.Controls.Add(this.label28);
			this.grpLifeCurStage.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.grpLifeCurStage.Location = new System.Drawing.Point(32, 144);
			this.grpLifeCurStage.Name = "grpLifeCurStage";
			this.grpLifeCurStage.Size = new System.Drawing.Size(224, 64);
			this.grpLifeCurStage.TabIndex = 14;
			this.grpLifeCurStage.TabStop = false;
			this.grpLifeCurStage.Text = "Current Stage";
			this.visualStyleProvider1.SetVisualStyleSupport(this.grpLifeCurStage, true);
			// 
			// txtLifeDaysLeft
			// 
			this.txtLifeDaysLeft.Location = new System.Drawing.Point(16, 24);
			this.txtLifeDaysLeft.MaxLength = 5;
			this.txtLifeDaysLeft.Name = "txtLifeDaysLeft";
			this.txtLifeDaysLeft.Size = new System.Drawing.Size(48, 20);
			this.txtLifeDaysLeft.TabIndex = 7;
			this.txtLifeDaysLeft.Text = "";
			this.txtLifeDaysLeft.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.visualStyleProvider1.SetVisualStyleSupport(this.txtLifeDaysLeft, true);
			this.txtLifeDaysLeft.TextChanged += new System.EventHandler(this.txtLife_TextChanged);
			// 
			// txtLifeStageDuration
			// 
			this.txtLifeStageDuration.Location = new System.Drawing.Point(80, 24);
			this.txtLifeStageDuration.MaxLength = 5;
			this.txtLifeStageDuration.Name = "txtLifeStageDuration";
			this.txtLifeStageDuration.Size = new System.Drawing.Size(48, 20);
			this.txtLifeStageDuration.TabIndex = 13;
			this.txtLifeStageDuration.Text = "";
			this.txtLifeStageDuration.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.visualStyleProvider1.SetVisualStyleSupport(this.txtLifeStageDuration, true);
			this.txtLifeStageDuration.TextChanged += new System.EventHandler(this.txtLife_TextChanged);
			// 
			// label26
			// 
			this.label26.Location = new System.Drawing.Point(64, 24);
			this.label26.Name = "label26";
			this.label26.Size = new System.Drawing.Size(16, 23);
			this.label26.TabIndex = 4;
			this.label26.Text = "of";
			this.label26.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label26, true);
			// 
			// label28
			// 
			this.label28.Location = new System.Drawing.Point(128, 24);
			this.label28.Name = "label28";
			this.label28.Size = new System.Drawing.Size(88, 24);
			this.label28.TabIndex = 6;
			this.label28.Text = "days remaining";
			this.label28.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label28, true);
			// 
			// label25
			// 
			this.label25.Location = new System.Drawing.Point(64, 80);
			this.label25.Name = "label25";
			this.label25.Size = new System.Drawing.Size(160, 16);
			this.label25.TabIndex = 3;
			this.label25.Text = "Life Stage";
			this.label25.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label25, true);
			// 
			// cboLifeStage
			// 
			this.cboLifeStage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboLifeStage.Location = new System.Drawing.Point(64, 96);
			this.cboLifeStage.Name = "cboLifeStage";
			this.cboLifeStage.Size = new System.Drawing.Size(160, 21);
			this.cboLifeStage.TabIndex = 2;
			this.cboLifeStage.SelectedIndexChanged += new System.EventHandler(this.cboLifeStage_SelectedIndexChanged);
			// 
			// groupBox3
			// 
			this.groupBox3.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.groupBox3.Controls.Add(this.pnlLifeGhost);
			this.groupBox3.Controls.Add(this.cboLifeDeathBy);
			this.groupBox3.Controls.Add(this.label21);
			this.groupBox3.Controls.Add(this.cboLifeIAm);
			this.groupBox3.Controls.Add(this.label20);
			this.groupBox3.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBox3.Location = new System.Drawing.Point(10, 14);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(288, 392);
			this.groupBox3.TabIndex = 2;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Status";
			this.visualStyleProvider1.SetVisualStyleSupport(this.groupBox3, true);
			// 
			// pnlLifeGhost
			// 
			this.pnlLifeGhost.Controls.Add(this.rdoLifeGhostNo);
			this.pnlLifeGhost.Controls.Add(this.label22);
			this.pnlLifeGhost.Controls.Add(this.rdoLifeGhostYes);
			this.pnlLifeGhost.Controls.Add(this.label23);
			this.pnlLifeGhost.Controls.Add(this.pnlLifeGhostChecks);
			this.pnlLifeGhost.Enabled = false;
			this.pnlLifeGhost.Location = new System.Drawing.Point(8, 104);
			this.pnlLifeGhost.Name = "pnlLifeGhost";
			this.pnlLifeGhost.Size = new System.Drawing.Size(272, 264);
			this.pnlLifeGhost.TabIndex = 16;
			this.visualStyleProvider1.SetVisualStyleSupport(this.pnlLifeGhost, true);
			// 
			// rdoLifeGhostNo
			// 
			this.rdoLifeGhostNo.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.rdoLifeGhostNo.Location = new System.Drawing.Point(72, 48);
			this.rdoLifeGhostNo.Name = "rdoLifeGhostNo";
			this.rdoLifeGhostNo.Size = new System.Drawing.Size(48, 24);
			this.rdoLifeGhostNo.TabIndex = 5;
			this.rdoLifeGhostNo.Text = "No";
			this.visualStyleProvider1.SetVisualStyleSupport(this.rdoLifeGhostNo, true);
			this.rdoLifeGhostNo.CheckedChanged += new System.EventHandler(this.rdoLifeGhost_CheckedChanged);
			// 
			// label22
			// 
			this.label22.Location = new System.Drawing.Point(8, 32);
			this.label22.Name = "label22";
			this.label22.Size = new System.Drawing.Size(256, 16);
			this.label22.TabIndex = 4;
			this.label22.Text = "Am I a Ghost?";
			this.label22.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label22, true);
			// 
			// rdoLifeGhostYes
			// 
			this.rdoLifeGhostYes.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.rdoLifeGhostYes.Location = new System.Drawing.Point(144, 48);
			this.rdoLifeGhostYes.Name = "rdoLifeGhostYes";
			this.rdoLifeGhostYes.Size = new System.Drawing.Size(48, 24);
			this.rdoLifeGhostYes.TabIndex = 6;
			this.rdoLifeGhostYes.Text = "Yes";
			this.visualStyleProvider1.SetVisualStyleSupport(this.rdoLifeGhostYes, true);
			this.rdoLifeGhostYes.CheckedChanged += new System.EventHandler(this.rdoLifeGhost_CheckedChanged);
			// 
			// label23
			// 
			this.label23.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label23.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label23.Location = new System.Drawing.Point(8, 8);
			this.label23.Name = "label23";
			this.label23.Size = new System.Drawing.Size(256, 16);
			this.label23.TabIndex = 11;
			this.label23.Text = "Ghost Options";
			this.label23.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label23, true);
			// 
			// pnlLifeGhostChecks
			// 
			this.pnlLifeGhostChecks.Controls.Add(this.textBox3);
			this.pnlLifeGhostChecks.Controls.Add(this.txtLifeHouseNum);
			this.pnlLifeGhostChecks.Controls.Add(this.label79);
			this.pnlLifeGhostChecks.Controls.Add(this.chkLifeIgnoreTravelCost);
			this.pnlLifeGhostChecks.Controls.Add(this.chkLifePassPeople);
			this.pnlLifeGhostChecks.Controls.Add(this.chkLifePassWalls);
			this.pnlLifeGhostChecks.Controls.Add(this.chkLifePassObjects);
			this.pnlLifeGhostChecks.Enabled = false;
			this.pnlLifeGhostChecks.Location = new System.Drawing.Point(64, 80);
			this.pnlLifeGhostChecks.Name = "pnlLifeGhostChecks";
			this.pnlLifeGhostChecks.Size = new System.Drawing.Size(144, 176);
			this.pnlLifeGhostChecks.TabIndex = 17;
			this.visualStyleProvider1.SetVisualStyleSupport(this.pnlLifeGhostChecks, true);
			// 
			// textBox3
			// 
			this.textBox3.Location = new System.Drawing.Point(24, 144);
			this.textBox3.Name = "textBox3";
			this.textBox3.ReadOnly = true;
			this.textBox3.Size = new System.Drawing.Size(24, 20);
			this.textBox3.TabIndex = 24;
			this.textBox3.Text = "0x";
			this.textBox3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.visualStyleProvider1.SetVisualStyleSupport(this.textBox3, true);
			// 
			// txtLifeHouseNum
			// 
			this.txtLifeHouseNum.Location = new System.Drawing.Point(48, 144);
			this.txtLifeHouseNum.MaxLength = 5;
			this.txtLifeHouseNum.Name = "txtLifeHouseNum";
			this.txtLifeHouseNum.ReadOnly = true;
			this.txtLifeHouseNum.Size = new System.Drawing.Size(64, 20);
			this.txtLifeHouseNum.TabIndex = 12;
			this.txtLifeHouseNum.Text = "";
			this.visualStyleProvider1.SetVisualStyleSupport(this.txtLifeHouseNum, true);
			this.txtLifeHouseNum.TextChanged += new System.EventHandler(this.txtLife_TextChanged);
			// 
			// label79
			// 
			this.label79.Location = new System.Drawing.Point(24, 120);
			this.label79.Name = "label79";
			this.label79.TabIndex = 11;
			this.label79.Text = "Lingering House #";
			this.label79.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label79, true);
			// 
			// chkLifeIgnoreTravelCost
			// 
			this.chkLifeIgnoreTravelCost.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkLifeIgnoreTravelCost.Location = new System.Drawing.Point(8, 88);
			this.chkLifeIgnoreTravelCost.Name = "chkLifeIgnoreTravelCost";
			this.chkLifeIgnoreTravelCost.Size = new System.Drawing.Size(136, 24);
			this.chkLifeIgnoreTravelCost.TabIndex = 10;
			this.chkLifeIgnoreTravelCost.Text = "Ignore travel cost";
			this.visualStyleProvider1.SetVisualStyleSupport(this.chkLifeIgnoreTravelCost, true);
			this.chkLifeIgnoreTravelCost.CheckedChanged += new System.EventHandler(this.lifeChecks_CheckedChanged);
			// 
			// chkLifePassPeople
			// 
			this.chkLifePassPeople.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkLifePassPeople.Location = new System.Drawing.Point(8, 56);
			this.chkLifePassPeople.Name = "chkLifePassPeople";
			this.chkLifePassPeople.Size = new System.Drawing.Size(136, 24);
			this.chkLifePassPeople.TabIndex = 9;
			this.chkLifePassPeople.Text = "Pass through people";
			this.visualStyleProvider1.SetVisualStyleSupport(this.chkLifePassPeople, true);
			this.chkLifePassPeople.CheckedChanged += new System.EventHandler(this.lifeChecks_CheckedChanged);
			// 
			// chkLifePassWalls
			// 
			this.chkLifePassWalls.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkLifePassWalls.Location = new System.Drawing.Point(8, 32);
			this.chkLifePassWalls.Name = "chkLifePassWalls";
			this.chkLifePassWalls.Size = new System.Drawing.Size(136, 24);
			this.chkLifePassWalls.TabIndex = 8;
			this.chkLifePassWalls.Text = "Pass through walls";
			this.visualStyleProvider1.SetVisualStyleSupport(this.chkLifePassWalls, true);
			this.chkLifePassWalls.CheckedChanged += new System.EventHandler(this.lifeChecks_CheckedChanged);
			// 
			// chkLifePassObjects
			// 
			this.chkLifePassObjects.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkLifePassObjects.Location = new System.Drawing.Point(8, 8);
			this.chkLifePassObjects.Name = "chkLifePassObjects";
			this.chkLifePassObjects.Size = new System.Drawing.Size(136, 24);
			this.chkLifePassObjects.TabIndex = 7;
			this.chkLifePassObjects.Text = "Pass through objects";
			this.visualStyleProvider1.SetVisualStyleSupport(this.chkLifePassObjects, true);
			this.chkLifePassObjects.CheckedChanged += new System.EventHandler(this.lifeChecks_CheckedChanged);
			// 
			// cboLifeDeathBy
			// 
			this.cboLifeDeathBy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboLifeDeathBy.Enabled = false;
			this.cboLifeDeathBy.Location = new System.Drawing.Point(112, 56);
			this.cboLifeDeathBy.Name = "cboLifeDeathBy";
			this.cboLifeDeathBy.Size = new System.Drawing.Size(121, 21);
			this.cboLifeDeathBy.TabIndex = 3;
			this.cboLifeDeathBy.SelectedIndexChanged += new System.EventHandler(this.cboLifeDeathBy_SelectedIndexChanged);
			// 
			// label21
			// 
			this.label21.Location = new System.Drawing.Point(48, 56);
			this.label21.Name = "label21";
			this.label21.Size = new System.Drawing.Size(56, 23);
			this.label21.TabIndex = 2;
			this.label21.Text = "Death by";
			this.label21.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label21, true);
			// 
			// cboLifeIAm
			// 
			this.cboLifeIAm.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboLifeIAm.Enabled = false;
			this.cboLifeIAm.Items.AddRange(new object[] {
															"Alive",
															"Dead"});
			this.cboLifeIAm.Location = new System.Drawing.Point(112, 24);
			this.cboLifeIAm.Name = "cboLifeIAm";
			this.cboLifeIAm.Size = new System.Drawing.Size(121, 21);
			this.cboLifeIAm.TabIndex = 1;
			this.cboLifeIAm.SelectedIndexChanged += new System.EventHandler(this.cboLifeIAm_SelectedIndexChanged);
			// 
			// label20
			// 
			this.label20.Location = new System.Drawing.Point(72, 24);
			this.label20.Name = "label20";
			this.label20.Size = new System.Drawing.Size(32, 23);
			this.label20.TabIndex = 0;
			this.label20.Text = "I am";
			this.label20.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label20, true);
			// 
			// TabLife
			// 
			this.Controls.Add(this.groupBox4);
			this.Controls.Add(this.groupBox3);
			this.Name = "TabLife";
			this.Size = new System.Drawing.Size(628, 420);
			this.visualStyleProvider1.SetVisualStyleSupport(this, true);
			this.groupBox4.ResumeLayout(false);
			this.grpLifePreviousStage.ResumeLayout(false);
			this.grpLifeCurStage.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			this.pnlLifeGhost.ResumeLayout(false);
			this.pnlLifeGhostChecks.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Setting this to true before LoadTab fills the controls would make the filling itself
		/// mark the tab dirty.
		/// </summary>
		public bool IsLoaded
		{
			get 
			{
				return m_isLoaded;
			}
			set 
			{
				m_isLoaded = value;
			}
		}

		/// <summary>
		/// Lets the owner clear the flag after saving or force SaveTab to write.
		/// </summary>
		public bool IsDirty
		{
			get 
			{
				return m_isDirty;
			}
			set 
			{
				m_isDirty = value;
			}
		}
		/// <summary>
		/// Always uses the m_EP1 numbering, even when the list on screen has no Young Adult entry.
		/// </summary>
		public int CurLifeStage 
		{
			get
			{
				return m_curLifeStage;
			}
			set
			{
				m_curLifeStage = value;
			}
		}
		#region Tab loading methods
		#region internal - loadTab/saveTab/clearTab
		/// <summary>
		/// Fills the controls from the owner's life data and sets m_isLoaded last, so later edits
		/// count as changes.
		/// </summary>
		internal void LoadTab()
		{
			LifeInfo lifeInfo = m_owner.m_simObj.LifeInfo;

			// Index 0 is "Alive" and 1 is "Dead"; choosing "Dead" fires the handler that enables
			// the ghost panel.
			if (lifeInfo.IsAlive)
				cboLifeIAm.SelectedIndex = 0;
			else
				cboLifeIAm.SelectedIndex = 1;

			// Setting either radio button fires rdoLifeGhost_CheckedChanged, which enables the
			// ghost check boxes only for "Yes".
			if (lifeInfo.IsGhost)
				rdoLifeGhostYes.Checked = true;						
			else
				rdoLifeGhostNo.Checked = true;

			chkLifePassObjects.Checked = lifeInfo.PassThroughObjects;
			chkLifePassWalls.Checked = lifeInfo.PassThroughWalls;
			chkLifePassPeople.Checked = lifeInfo.PassThroughPeople;
			chkLifeIgnoreTravelCost.Checked = lifeInfo.IgnoreTravelCosts;
			// Shown as four hex digits after the fixed "0x" box, e.g. 0x1A becomes "001A"; SaveTab
			// parses it back as hex.
			txtLifeHouseNum.Text = lifeInfo.LingeringHouseNum.ToString("X4");
			lblLifeAge.Text = lifeInfo.LifeStage.ToString();
			cboLifeStage.BeginUpdate();
			// The item list is rebuilt on every load because m_EP1 changes how many stages exist
			// and what each index means.
			cboLifeStage.Items.Clear();
			if(m_owner.m_EP1)
				cboLifeStage.Items.AddRange( new object[] {"Unknown","Baby","Toddler","Child","Teen","Young Adult", "Adult", "Elder"});
			else
				cboLifeStage.Items.AddRange( new object[] {"Unknown","Baby","Toddler","Child","Teen", "Adult", "Elder"});
			cboLifeStage.EndUpdate();			
			// The two stage lists match up to index 4, so codes 0x00 to 0x10 map the same way in
			// both; for example, 0x10 becomes index 4 ("Teen").
			switch (lifeInfo.LifeStage)
			{
				case 0x00:
					cboLifeStage.SelectedIndex = 0;
					break;
				case 0x01:
					cboLifeStage.SelectedIndex = 1;
					break;
				case 0x02:
					cboLifeStage.SelectedIndex = 2;
					break;
				case 0x03:
					cboLifeStage.SelectedIndex = 3;
					break;
				case 0x10:
					cboLifeStage.SelectedIndex = 4;
					break;
				// 0x13 covers both Young Adult and Adult; with m_EP1 only IsYoungAdult tells them
				// apart.
				case 0x13:
					if(m_owner.m_EP1)
					{
						if(lifeInfo.IsYoungAdult)
							cboLifeStage.SelectedIndex = 5;
						else							
							cboLifeStage.SelectedIndex = 6;
					}
					else
						cboLifeStage.SelectedIndex = 5;
					break;
				// Elder is the last entry: index 7 in the eight-item list and index 6 in the
				// seven-item list.
				case 0x33:
					if(m_owner.m_EP1)
						cboLifeStage.SelectedIndex = 7;
					else
						cboLifeStage.SelectedIndex = 6;
					break;
				// Unrecognised stage codes are shown as "Unknown" and would be saved back as 0x00.
				default:
					cboLifeStage.SelectedIndex = 0;
					break;

			}
			txtLifeDaysLeft.Text = lifeInfo.DaysInStage.ToString();
			txtLifeDaysInLastStage.Text = lifeInfo.DaysInLastStage.ToString();
			txtLifeStageDuration.Text = lifeInfo.StageDuration.ToString();

			// Set after every control has been filled, so none of the handlers fired above marked
			// the tab dirty.
			m_isLoaded = true;
		}
		/// <summary>
		/// Writes nothing unless something was edited after loading.
		/// </summary>
		internal void SaveTab()
		{
			if (m_isDirty)
			{
				LifeInfo myLife = m_owner.m_simObj.LifeInfo;
				myLife.IsGhost = rdoLifeGhostYes.Checked;
				myLife.PassThroughObjects = chkLifePassObjects.Checked;
				myLife.PassThroughWalls = chkLifePassWalls.Checked;
				myLife.PassThroughPeople = chkLifePassPeople.Checked;
				myLife.IgnoreTravelCosts = chkLifeIgnoreTravelCost.Checked;
				// UInt16.Parse throws unless the text is hex in 0000..FFFF; the numeric boxes
				// below keep their stored value unless they hold decimal 0..65535.
				myLife.LingeringHouseNum = UInt16.Parse(txtLifeHouseNum.Text, System.Globalization.NumberStyles.HexNumber);
				// Cleared first so that only the Young Adult entry (index 5) sets it again.
				if(m_owner.m_EP1)
					myLife.IsYoungAdult = false;
				// Mirrors the mapping in LoadTab. For example, with m_EP1, index 5 stores 0x13
				// with IsYoungAdult true, while index 6 stores 0x13 with IsYoungAdult left false.
				switch (cboLifeStage.SelectedIndex)
				{
					case 0:
						myLife.LifeStage = 0x00;
						break;
					case 1:
						myLife.LifeStage = 0x01;
						break;
					case 2:
						myLife.LifeStage = 0x02;
						break;
					case 3:
						myLife.LifeStage = 0x03;
						break;
					case 4:
						myLife.LifeStage = 0x10;
						break;
					case 5:
						myLife.LifeStage = 0x13;
						if(m_owner.m_EP1)
							myLife.IsYoungAdult = true;
						break;
					// Index 6 is Adult with m_EP1 (0x13) but Elder without it (0x33).
					case 6:
						if(m_owner.m_EP1)
							myLife.LifeStage = 0x13;
						else
							myLife.LifeStage = 0x33;
						break;
					case 7:
						myLife.LifeStage = 0x33;
						break;
					default:
						myLife.LifeStage = 0x00;
						break;
				}
				// Each day count keeps the value already stored when its box holds text that does
				// not parse, such as "" or "70000".
				myLife.DaysInStage = ParseDays(txtLifeDaysLeft.Text, myLife.DaysInStage);
				myLife.DaysInLastStage = ParseDays(txtLifeDaysInLastStage.Text, myLife.DaysInLastStage);
				myLife.StageDuration = ParseDays(txtLifeStageDuration.Text, myLife.StageDuration);
				// Persists all the assignments above in one call, and only when the tab is dirty.
				myLife.Save();
			}
		}
		/// <summary>
		/// Returns the parsed value when text is decimal 0..65535, for example "42" gives 42.
		/// Returns current when parsing fails with a format error (such as "" or "abc") or an
		/// overflow (such as "65536" or "-1").
		/// </summary>
		private static UInt16 ParseDays(string text, UInt16 current)
		{
			try
			{
				return UInt16.Parse(text);
			}
			catch (FormatException)
			{
				return current;
			}
			catch (OverflowException)
			{
				return current;
			}
		}
		/// <summary>
		/// m_isDirty is cleared after the controls are reset, because resetting them fires handlers
		/// that set it.
		/// </summary>
		internal void ResetTab()
		{
			// status
			cboLifeIAm.SelectedIndex = -1;
			// Clearing both buttons fires the ghost handler, which disables the check box panel
			// because "Yes" is no longer checked.
			rdoLifeGhostYes.Checked = false;
			rdoLifeGhostNo.Checked = false;
			chkLifePassObjects.Checked = false;
			chkLifePassWalls.Checked = false;
			chkLifePassPeople.Checked = false;
			chkLifeIgnoreTravelCost.Checked = false;
			//aging
			lblLifeAge.Text = "";
			// The handler ignores index -1, so m_curLifeStage keeps its last value after a reset.
			cboLifeStage.SelectedIndex = -1;
			txtLifeDaysLeft.Text = "";
			txtLifeDaysInLastStage.Text = "";
			txtLifeStageDuration.Text = "";
			
			// Returns the tab to its unloaded state so the next LoadTab can fill the controls
			// without marking the tab dirty.
			m_isLoaded = false;
			m_isDirty = false;

		}
		#endregion
		#endregion

		#region Event handling

		private void cboLifeIAm_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Only edits made after LoadTab count; changes raised while filling the controls are
			// ignored.
			if (m_isLoaded)
				m_isDirty = true;
			// Ghost options are enabled only when "Dead" (index 1) is selected.
			if (cboLifeIAm.SelectedIndex == 1)
				pnlLifeGhost.Enabled = true;
			else
				pnlLifeGhost.Enabled = false;
		}
		/// <summary>
		/// Marks the tab dirty and changes no other state.
		/// </summary>
		private void cboLifeDeathBy_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (m_isLoaded)
				m_isDirty = true;			
		}
		private void rdoLifeGhost_CheckedChanged(object sender, System.EventArgs e)
		{
			if (m_isLoaded)
				m_isDirty = true;
			// The ghost check boxes are usable only while "Yes" is checked; they also sit inside
			// pnlLifeGhost, which is disabled unless "Dead" is selected.
			if (rdoLifeGhostYes.Checked)
				pnlLifeGhostChecks.Enabled = true;
			else
				pnlLifeGhostChecks.Enabled = false;			

		}
		private void lifeChecks_CheckedChanged(object sender, System.EventArgs e)
		{
			if (m_isLoaded)
				m_isDirty = true;			
		}		
		#endregion

		/// <summary>
		/// Without m_EP1 the list has no Young Adult, so indices above 4 are shifted by one. For
		/// example, Adult at index 5 is stored as 6.
		/// </summary>
		private void cboLifeStage_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(m_isLoaded)
				m_isDirty = true;
			// Skips index -1, which a reset or an empty list produces, so the last stage stays
			// stored.
			if(cboLifeStage.SelectedIndex > -1)
				if(cboLifeStage.SelectedIndex > 4 && !m_owner.m_EP1)
					m_curLifeStage = cboLifeStage.SelectedIndex+1;
				else
					m_curLifeStage = cboLifeStage.SelectedIndex;
		}

		/// <summary>
		/// Shared by four text boxes. Two of them are read-only, so only changes made in code reach
		/// this handler from those.
		/// </summary>
		private void txtLife_TextChanged(object sender, System.EventArgs e)
		{
			if(m_isLoaded)
				m_isDirty = true;
		}
	}
}
