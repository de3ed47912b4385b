/*
 * A user control that edits the relationships of the character held by its Charred owner. LoadTab
 * lists one thumbnail per entry of RelationsInfo, and selecting one copies both directions of that
 * relation (daily and lifetime scores, flag bytes) into bars, numeric boxes and checkboxes. The
 * bar, box and checkbox handlers write edits straight back into the selected relation and mark the
 * tab dirty. Add and delete change RelationsInfo and DeletedRelations, and SaveTab later turns
 * them into PDAT and neighbourhood changes. Three flags stop events that code raises from writing
 * back or looping.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using RalroNo.Support;
using RalroNo.Plugins;
using RalroNo.Types.Global;
using RalroNo.Types.TS2;
using RalroNo.DBPF.IO;
using DraleRen.Forms;
using DraleRen.Forms.Helpers;

namespace RalroNo.Plugins.TS2.Charred
{
	/// <summary>
	/// Tab for editing a character's relationships.
	/// </summary>
	public class TabRelationships : System.Windows.Forms.UserControl
	{
		#region Designer Generated Code

		#region Controls

		private System.Windows.Forms.Panel pnlRelationsList;
		private System.Windows.Forms.Label lblRelation;
		/// <summary>
		/// Item order matches RelationsInfo, so index i in this list is index i in the relation
		/// collection.
		/// </summary>
		private DraleRen.Forms.ThumbList thumbRelationshipsCurrent;
		private System.Windows.Forms.Button btnRelationDelete;
		private System.Windows.Forms.Button btnRelationAdd;
		private System.Windows.Forms.Splitter splitVRelations;
		private System.Windows.Forms.Panel pnlRelationsData;
		private System.Windows.Forms.NumericUpDown numRelationThemLife;
		private System.Windows.Forms.NumericUpDown numRelationThemDaily;
		private System.Windows.Forms.NumericUpDown numRelationMeLife;
		private System.Windows.Forms.NumericUpDown numRelationMeDaily;
		/// <summary>
		/// The four bars run from -100 to 100, share relAdjusters_ValuesChanged, and each is kept
		/// in step with one numeric box.
		/// </summary>
		private DraleRen.Forms.AdjusterBar adjRelationMeLife;
		private System.Windows.Forms.Label label147;
		private DraleRen.Forms.AdjusterBar adjRelationMeDaily;
		private System.Windows.Forms.Label label146;
		private System.Windows.Forms.Label lblRelationMe;
		/// <summary>
		/// All twenty checkboxes, ten per direction, share relChecks_CheckedChanged.
		/// </summary>
		private System.Windows.Forms.CheckBox chkRelationMeFamily;
		private System.Windows.Forms.CheckBox chkRelationMeSteady;
		private System.Windows.Forms.CheckBox chkRelationMeBuddy;
		private System.Windows.Forms.CheckBox chkRelationMeMarried;
		private System.Windows.Forms.CheckBox chkRelationMeLove;
		private System.Windows.Forms.CheckBox chkRelationMeFriend;
		private System.Windows.Forms.CheckBox chkRelationMeEngaged;
		private System.Windows.Forms.CheckBox chkRelationMeCrush;
		private System.Windows.Forms.CheckBox chkRelationMeEnemy;
		private System.Windows.Forms.CheckBox chkRelationMeKnown;
		private System.Windows.Forms.GroupBox groupBox8;
		private System.Windows.Forms.Label lblRelationThem;
		private DraleRen.Forms.AdjusterBar adjRelationThemDaily;
		private System.Windows.Forms.Label label149;
		private DraleRen.Forms.AdjusterBar adjRelationThemLife;
		private System.Windows.Forms.Label label148;
		private System.Windows.Forms.CheckBox chkRelationThemKnown;
		private System.Windows.Forms.CheckBox chkRelationThemEngaged;
		private System.Windows.Forms.CheckBox chkRelationThemCrush;
		private System.Windows.Forms.CheckBox chkRelationThemEnemy;
		private System.Windows.Forms.CheckBox chkRelationThemMarried;
		private System.Windows.Forms.CheckBox chkRelationThemLove;
		private System.Windows.Forms.CheckBox chkRelationThemFriend;
		private System.Windows.Forms.CheckBox chkRelationThemFamily;
		private System.Windows.Forms.CheckBox chkRelationThemSteady;
		private System.Windows.Forms.CheckBox chkRelationThemBuddy;
		#endregion

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Set by LoadTab and cleared by a full ResetTab; handlers only mark the tab dirty while
		/// this is true.
		/// </summary>
		private bool			m_isLoaded;
		/// <summary>
		/// SaveTab writes nothing unless this is set; the bar, checkbox, delete and add handlers
		/// set it.
		/// </summary>
		private bool			m_isDirty;
		/// <summary>
		/// Supplies the edited character (m_simObj), the neighbourhood package (m_curHood) and the
		/// thumbnail cache keyed by target IID (m_thumbHash).
		/// </summary>
		private Charred			m_owner;
		/// <summary>
		/// Indexes both RelationsInfo and the thumbnail list; the write-back handlers index with it
		/// directly, so it must point at a live relation whenever they run unguarded.
		/// </summary>
		private int				m_curRelIndex;
		/// <summary>
		/// True while code rather than the user sets the edit controls; handlers then skip
		/// write-back and dirty marking.
		/// </summary>
		private bool			m_flagChangeList;
		/// <summary>
		/// True while the bar handler copies bar values into the numeric boxes, so the box handlers
		/// do not push them back into the bars.
		/// </summary>
		private bool			m_flagChangeAdj;
		private Skybound.VisualStyles.VisualStyleProvider visualStyleProvider1;
		private bool			m_flagChangeNum;

		/// <summary>
		/// Every bar, box and checkbox starts disabled from InitializeComponent; they only come
		/// alive once a relationship is selected after LoadTab.
		/// </summary>
		public TabRelationships(Charred owner)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			m_isLoaded = false;
			m_isDirty = false;
			m_owner = owner;
			// -1 means no relationship is selected yet.
			m_curRelIndex = -1;
			m_flagChangeList = false;
			m_flagChangeAdj = false;
			m_flagChangeNum = false;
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
			this.pnlRelationsList = new System.Windows.Forms.Panel();
			this.lblRelation = new System.Windows.Forms.Label();
			this.thumbRelationshipsCurrent = new DraleRen.Forms.ThumbList();
			this.btnRelationDelete = new System.Windows.Forms.Button();
			this.btnRelationAdd = new System.Windows.Forms.Button();
			this.splitVRelations = new System.Windows.Forms.Splitter();
			this.pnlRelationsData = new System.Windows.Forms.Panel();
			this.numRelationThemLife = new System.Windows.Forms.NumericUpDown();
			this.numRelationThemDaily = new System.Windows.Forms.NumericUpDown();
			this.numRelationMeLife = new System.Windows.Forms.NumericUpDown();
			this.numRelationMeDaily = new System.Windows.Forms.NumericUpDown();
			this.adjRelationMeLife = new DraleRen.Forms.AdjusterBar();
			this.label147 = new System.Windows.Forms.Label();
			this.adjRelationMeDaily = new DraleRen.Forms.AdjusterBar();
			this.label146 = new System.Windows.Forms.Label();
			this.lblRelationMe = new System.Windows.Forms.Label();
			this.chkRelationMeFamily = new System.Windows.Forms.CheckBox();
			this.chkRelationMeSteady = new System.Windows.Forms.CheckBox();
			this.chkRelationMeBuddy = new System.Windows.Forms.CheckBox();
			this.chkRelationMeMarried = new System.Windows.Forms.CheckBox();
			this.chkRelationMeLove = new System.Windows.Forms.CheckBox();
			this.chkRelationMeFriend = new System.Windows.Forms.CheckBox();
			this.chkRelationMeEngaged = new System.Windows.Forms.CheckBox();
			this.chkRelationMeCrush = new System.Windows.Forms.CheckBox();
			this.chkRelationMeEnemy = new System.Windows.Forms.CheckBox();
			this.chkRelationMeKnown = new System.Windows.Forms.CheckBox();
			this.groupBox8 = new System.Windows.Forms.GroupBox();
			this.lblRelationThem = new System.Windows.Forms.Label();
			this.adjRelationThemDaily = new DraleRen.Forms.AdjusterBar();
			this.label149 = new System.Windows.Forms.Label();
			this.adjRelationThemLife = new DraleRen.Forms.AdjusterBar();
			this.label148 = new System.Windows.Forms.Label();
			this.chkRelationThemKnown = new System.Windows.Forms.CheckBox();
			this.chkRelationThemEngaged = new System.Windows.Forms.CheckBox();
			this.chkRelationThemCrush = new System.Windows.Forms.CheckBox();
			this.chkRelationThemEnemy = new System.Windows.Forms.CheckBox();
			this.chkRelationThemMarried = new System.Windows.Forms.CheckBox();
			this.chkRelationThemLove = new System.Windows.Forms.CheckBox();
			this.chkRelationThemFriend = new System.Windows.Forms.CheckBox();
			this.chkRelationThemFamily = new System.Windows.Forms.CheckBox();
			this.chkRelationThemSteady = new System.Windows.Forms.CheckBox();
			this.chkRelationThemBuddy = new System.Windows.Forms.CheckBox();
			this.visualStyleProvider1 = new Skybound.VisualStyles.VisualStyleProvider();
			this.pnlRelationsList.SuspendLayout();
			this.pnlRelationsData.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numRelationThemLife)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numRelationThemDaily)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numRelationMeLife)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numRelationMeDaily)).BeginInit();
			this.SuspendLayout();
			// 
			// pnlRelationsList
			// 
			this.pnlRelationsList.Controls.Add(this.lblRelation);
			this.pnlRelationsList.Controls.Add(this.thumbRelationshipsCurrent);
			this.pnlRelationsList.Controls.Add(this.btnRelationDelete);
			this.pnlRelationsList.Controls.Add(this.btnRelationAdd);
			this.pnlRelationsList.Dock = System.Windows.Forms.DockStyle.Left;
			this.pnlRelationsList.Location = new System.Drawing.Point(0, 0);
			this.pnlRelationsList.Name = "pnlRelationsList";
			this.pnlRelationsList.Size = new System.Drawing.Size(256, 420);
			this.pnlRelationsList.TabIndex = 41;
			this.visualStyleProvider1.SetVisualStyleSupport(this.pnlRelationsList, true);
			// 
			// lblRelation
			// 
			this.lblRelation.Location = new System.Drawing.Point(8, 8);
			this.lblRelation.Name = "lblRelation";
			this.lblRelation.Size = new System.Drawing.Size(240, 16);
			this.lblRelation.TabIndex = 0;
			this.lblRelation.Text = "Current Relationships:";
			this.lblRelation.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.lblRelation, true);
			// 
			// thumbRelationshipsCurrent
			// 
			this.thumbRelationshipsCurrent.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left)));
			this.thumbRelationshipsCurrent.BackColor = System.Drawing.SystemColors.Window;
			this.thumbRelationshipsCurrent.Location = new System.Drawing.Point(8, 24);
			this.thumbRelationshipsCurrent.Name = "thumbRelationshipsCurrent";
			this.thumbRelationshipsCurrent.SelectedIndex = -1;
			this.thumbRelationshipsCurrent.Size = new System.Drawing.Size(240, 336);
			this.thumbRelationshipsCurrent.TabIndex = 39;
			this.thumbRelationshipsCurrent.SelectedIndexChanged += new System.EventHandler(this.thumbRelationshipsCurrent_SelectedIndexChanged);
			// 
			// btnRelationDelete
			// 
			this.btnRelationDelete.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.btnRelationDelete.Enabled = false;
			this.btnRelationDelete.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnRelationDelete.Location = new System.Drawing.Point(144, 368);
			this.btnRelationDelete.Name = "btnRelationDelete";
			this.btnRelationDelete.Size = new System.Drawing.Size(88, 40);
			this.btnRelationDelete.TabIndex = 37;
			this.btnRelationDelete.Text = "Delete this Relationship";
			this.visualStyleProvider1.SetVisualStyleSupport(this.btnRelationDelete, true);
			this.btnRelationDelete.Click += new System.EventHandler(this.btnRelationDelete_Click);
			// 
			// btnRelationAdd
			// 
			this.btnRelationAdd.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.btnRelationAdd.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnRelationAdd.Location = new System.Drawing.Point(24, 368);
			this.btnRelationAdd.Name = "btnRelationAdd";
			this.btnRelationAdd.Size = new System.Drawing.Size(88, 40);
			this.btnRelationAdd.TabIndex = 38;
			this.btnRelationAdd.Text = "Add New Relationship";
			this.visualStyleProvider1.SetVisualStyleSupport(this.btnRelationAdd, true);
			this.btnRelationAdd.Click += new System.EventHandler(this.btnRelationAdd_Click);
			// 
			// splitVRelations
			// 
			this.splitVRelations.Enabled = false;
			this.splitVRelations.Location = new System.Drawing.Point(256, 0);
			this.splitVRelations.MinSize = 256;
			this.splitVRelations.Name = "splitVRelations";
			this.splitVRelations.Size = new System.Drawing.Size(3, 420);
			this.splitVRelations.TabIndex = 42;
			this.splitVRelations.TabStop = false;
			// 
			// pnlRelationsData
			// 
			this.pnlRelationsData.Controls.Add(this.numRelationThemLife);
			this.pnlRelationsData.Controls.Add(this.numRelationThemDaily);
			this.pnlRelationsData.Controls.Add(this.numRelationMeLife);
			this.pnlRelationsData.Controls.Add(this.numRelationMeDaily);
			this.pnlRelationsData.Controls.Add(this.adjRelationMeLife);
			this.pnlRelationsData.Controls.Add(this.label147);
			this.pnlRelationsData.Controls.Add(this.adjRelationMeDaily);
			this.pnlRelationsData.Controls.Add(this.label146);
			this.pnlRelationsData.Controls.Add(this.lblRelationMe);
			this.pnlRelationsData.Controls.Add(this.chkRelationMeFamily);
			this.pnlRelationsData.Controls.Add(this.chkRelationMeSteady);
			this.pnlRelationsData.Controls.Add(this.chkRelationMeBuddy);
			this.pnlRelationsData.Controls.Add(this.chkRelationMeMarried);
			this.pnlRelationsData.Controls.Add(this.chkRelationMeLove);
			this.pnlRelationsData.Controls.Add(this.chkRelationMeFriend);
			this.pnlRelationsData.Controls.Add(this.chkRelationMeEngaged);
			this.pnlRelationsData.Controls.Add(this.chkRelationMeCrush);
			this.pnlRelationsData.Controls.Add(this.chkRelationMeEnemy);
			this.pnlRelationsData.Controls.Add(this.chkRelationMeKnown);
			this.pnlRelationsData.Controls.Add(this.groupBox8);
			this.pnlRelationsData.Controls.Add(this.lblRelationThem);
			this.pnlRelationsData.Controls.Add(this.adjRelationThemDaily);
			this.pnlRelationsData.Controls.Add(this.label149);
			this.pnlRelationsData.Controls.Add(this.adjRelationThemLife);
			this.pnlRelationsData.Controls.Add(this.label148);
			this.pnlRelationsData.Controls.Add(this.chkRelationThemKnown);
			this.pnlRelationsData.Controls.Add(this.chkRelationThemEngaged);
			this.pnlRelationsData.Controls.Add(this.chkRelationThemCrush);
			this.pnlRelationsData.Controls.Add(this.chkRelationThemEnemy);
			this.pnlRelationsData.Controls.Add(this.chkRelationThemMarried);
			this.pnlRelationsData.Controls.Add(this.chkRelationThemLove);
			this.pnlRelationsData.Controls.Add(this.chkRelationThemFriend);
			this.pnlRelationsData.Controls.Add(this.chkRelationThemFamily);
			this.pnlRelationsData.Controls.Add(this.chkRelationThemSteady);
			this.pnlRelationsData.Controls.Add(this.chkRelationThemBuddy);
			this.pnlRelationsData.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlRelationsData.Location = new System.Drawing.Point(259, 0);
			this.pnlRelationsData.Name = "pnlRelationsData";
			this.pnlRelationsData.Size = new System.Drawing.Size(369, 420);
			this.pnlRelationsData.TabIndex = 43;
			this.visualStyleProvider1.SetVisualStyleSupport(this.pnlRelationsData, true);
			// 
			// numRelationThemLife
			// 
			this.numRelationThemLife.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.numRelationThemLife.Enabled = false;
			this.numRelationThemLife.Location = new System.Drawing.Point(280, 280);
			this.numRelationThemLife.Minimum = new System.Decimal(new int[] {
																				100,
																				0,
																				0,
																				-2147483648});
			this.numRelationThemLife.Name = "numRelationThemLife";
			this.numRelationThemLife.Size = new System.Drawing.Size(48, 20);
			this.numRelationThemLife.TabIndex = 40;
			this.numRelationThemLife.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.visualStyleProvider1.SetVisualStyleSupport(this.numRelationThemLife, true);
			this.numRelationThemLife.ValueChanged += new System.EventHandler(this.numRelationThemLife_ValueChanged);
			// 
			// numRelationThemDaily
			// 
			this.numRelationThemDaily.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.numRelationThemDaily.Enabled = false;
			this.numRelationThemDaily.Location = new System.Drawing.Point(280, 256);
			this.numRelationThemDaily.Minimum = new System.Decimal(new int[] {
																				 100,
																				 0,
																				 0,
																				 -2147483648});
			this.numRelationThemDaily.Name = "numRelationThemDaily";
			this.numRelationThemDaily.Size = new System.Drawing.Size(48, 20);
			this.numRelationThemDaily.TabIndex = 39;
			this.numRelationThemDaily.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.visualStyleProvider1.SetVisualStyleSupport(this.numRelationThemDaily, true);
			this.numRelationThemDaily.ValueChanged += new System.EventHandler(this.numRelationThemDaily_ValueChanged);
			// 
			// numRelationMeLife
			// 
			this.numRelationMeLife.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.numRelationMeLife.Enabled = false;
			this.numRelationMeLife.Location = new System.Drawing.Point(280, 64);
			this.numRelationMeLife.Minimum = new System.Decimal(new int[] {
																			  100,
																			  0,
																			  0,
																			  -2147483648});
			this.numRelationMeLife.Name = "numRelationMeLife";
			this.numRelationMeLife.Size = new System.Drawing.Size(48, 20);
			this.numRelationMeLife.TabIndex = 38;
			this.numRelationMeLife.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.visualStyleProvider1.SetVisualStyleSupport(this.numRelationMeLife, true);
			this.numRelationMeLife.ValueChanged += new System.EventHandler(this.numRelationMeLife_ValueChanged);
			// 
			// numRelationMeDaily
			// 
			this.numRelationMeDaily.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.numRelationMeDaily.Enabled = false;
			this.numRelationMeDaily.Location = new System.Drawing.Point(280, 40);
			this.numRelationMeDaily.Minimum = new System.Decimal(new int[] {
																			   100,
																			   0,
																			   0,
																			   -2147483648});
			this.numRelationMeDaily.Name = "numRelationMeDaily";
			this.numRelationMeDaily.Size = new System.Drawing.Size(48, 20);
			this.numRelationMeDaily.TabIndex = 37;
			this.numRelationMeDaily.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.visualStyleProvider1.SetVisualStyleSupport(this.numRelationMeDaily, true);
			this.numRelationMeDaily.ValueChanged += new System.EventHandler(this.numRelationMeDaily_ValueChanged);
			// 
			// adjRelationMeLife
			// 
			this.adjRelationMeLife.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.adjRelationMeLife.BackColor = System.Drawing.Color.White;
			this.adjRelationMeLife.BackGradEnd = System.Drawing.Color.LightGray;
			this.adjRelationMeLife.BackGradStart = System.Drawing.Color.Gray;
			this.adjRelationMeLife.BarBlend = 128;
			this.adjRelationMeLife.BarColor = System.Drawing.Color.DarkGray;
			this.adjRelationMeLife.BarGradEnd = System.Drawing.Color.Gray;
			this.adjRelationMeLife.BarGradient = true;
			this.adjRelationMeLife.BarGradStart = System.Drawing.Color.LightGray;
			this.adjRelationMeLife.BarType = DraleRen.Forms.AdjusterBarType.Hatch;
			this.adjRelationMeLife.BorderColor = System.Drawing.Color.DarkGray;
			this.adjRelationMeLife.Enabled = false;
			this.adjRelationMeLife.HatchColor1 = System.Drawing.SystemColors.Control;
			this.adjRelationMeLife.HatchColor2 = System.Drawing.SystemColors.ControlDark;
			this.adjRelationMeLife.Location = new System.Drawing.Point(80, 64);
			this.adjRelationMeLife.Maximum = 100;
			this.adjRelationMeLife.Minimum = -100;
			this.adjRelationMeLife.Name = "adjRelationMeLife";
			this.adjRelationMeLife.Padding = 1;
			this.adjRelationMeLife.RuleColor = System.Drawing.Color.Black;
			this.adjRelationMeLife.RuleCount = 1;
			this.adjRelationMeLife.Size = new System.Drawing.Size(192, 16);
			this.adjRelationMeLife.StepCount = 1;
			this.adjRelationMeLife.StepPadding = 2;
			this.adjRelationMeLife.TabIndex = 10;
			this.adjRelationMeLife.Text = "adjusterBar51";
			this.adjRelationMeLife.ThumbWidth = 10;
			this.adjRelationMeLife.Value1 = 0;
			this.adjRelationMeLife.Value2 = 0;
			this.adjRelationMeLife.ValuesChanged += new DraleRen.Forms.DualValueChangedEventHandler(this.relAdjusters_ValuesChanged);
			// 
			// label147
			// 
			this.label147.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.label147.Location = new System.Drawing.Point(32, 64);
			this.label147.Name = "label147";
			this.label147.Size = new System.Drawing.Size(48, 16);
			this.label147.TabIndex = 6;
			this.label147.Text = "Lifetime:";
			this.visualStyleProvider1.SetVisualStyleSupport(this.label147, true);
			// 
			// adjRelationMeDaily
			// 
			this.adjRelationMeDaily.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.adjRelationMeDaily.BackColor = System.Drawing.Color.White;
			this.adjRelationMeDaily.BackGradEnd = System.Drawing.Color.LightGray;
			this.adjRelationMeDaily.BackGradStart = System.Drawing.Color.Gray;
			this.adjRelationMeDaily.BarBlend = 128;
			this.adjRelationMeDaily.BarColor = System.Drawing.Color.DarkGray;
			this.adjRelationMeDaily.BarGradEnd = System.Drawing.Color.Gray;
			this.adjRelationMeDaily.BarGradient = true;
			this.adjRelationMeDaily.BarGradStart = System.Drawing.Color.LightGray;
			this.adjRelationMeDaily.BarType = DraleRen.Forms.AdjusterBarType.Hatch;
			this.adjRelationMeDaily.BorderColor = System.Drawing.Color.DarkGray;
			this.adjRelationMeDaily.Enabled = false;
			this.adjRelationMeDaily.HatchColor1 = System.Drawing.SystemColors.Control;
			this.adjRelationMeDaily.HatchColor2 = System.Drawing.SystemColors.ControlDark;
			this.adjRelationMeDaily.Location = new System.Drawing.Point(80, 40);
			this.adjRelationMeDaily.Maximum = 100;
			this.adjRelationMeDaily.Minimum = -100;
			this.adjRelationMeDaily.Name = "adjRelationMeDaily";
			this.adjRelationMeDaily.Padding = 1;
			this.adjRelationMeDaily.RuleColor = System.Drawing.Color.Black;
			this.adjRelationMeDaily.RuleCount = 1;
			this.adjRelationMeDaily.Size = new System.Drawing.Size(192, 16);
			this.adjRelationMeDaily.StepCount = 1;
			this.adjRelationMeDaily.StepPadding = 2;
			this.adjRelationMeDaily.TabIndex = 7;
			this.adjRelationMeDaily.Text = "adjusterBar50";
			this.adjRelationMeDaily.ThumbWidth = 10;
			this.adjRelationMeDaily.Value1 = 0;
			this.adjRelationMeDaily.Value2 = 0;
			this.adjRelationMeDaily.ValuesChanged += new DraleRen.Forms.DualValueChangedEventHandler(this.relAdjusters_ValuesChanged);
			// 
			// label146
			// 
			this.label146.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.label146.Location = new System.Drawing.Point(32, 40);
			this.label146.Name = "label146";
			this.label146.Size = new System.Drawing.Size(48, 16);
			this.label146.TabIndex = 5;
			this.label146.Text = "Daily:";
			this.visualStyleProvider1.SetVisualStyleSupport(this.label146, true);
			// 
			// lblRelationMe
			// 
			this.lblRelationMe.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.lblRelationMe.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblRelationMe.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblRelationMe.Location = new System.Drawing.Point(32, 16);
			this.lblRelationMe.Name = "lblRelationMe";
			this.lblRelationMe.Size = new System.Drawing.Size(296, 16);
			this.lblRelationMe.TabIndex = 3;
			this.lblRelationMe.Text = "<charname>\'s Feelings";
			this.lblRelationMe.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.visualStyleProvider1.SetVisualStyleSupport(this.lblRelationMe, true);
			// 
			// chkRelationMeFamily
			// 
			this.chkRelationMeFamily.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.chkRelationMeFamily.Enabled = false;
			this.chkRelationMeFamily.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkRelationMeFamily.Location = new System.Drawing.Point(248, 176);
			this.chkRelationMeFamily.Name = "chkRelationMeFamily";
			this.chkRelationMeFamily.Size = new System.Drawing.Size(88, 24);
			this.chkRelationMeFamily.TabIndex = 20;
			this.chkRelationMeFamily.Text = "Family";
			this.visualStyleProvider1.SetVisualStyleSupport(this.chkRelationMeFamily, true);
			this.chkRelationMeFamily.CheckedChanged += new System.EventHandler(this.relChecks_CheckedChanged);
			// 
			// chkRelationMeSteady
			// 
			this.chkRelationMeSteady.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.chkRelationMeSteady.Enabled = false;
			this.chkRelationMeSteady.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkRelationMeSteady.Location = new System.Drawing.Point(136, 176);
			this.chkRelationMeSteady.Name = "chkRelationMeSteady";
			this.chkRelationMeSteady.Size = new System.Drawing.Size(88, 24);
			this.chkRelationMeSteady.TabIndex = 19;
			this.chkRelationMeSteady.Text = "Steady";
			this.visualStyleProvider1.SetVisualStyleSupport(this.chkRelationMeSteady, true);
			this.chkRelationMeSteady.CheckedChanged += new System.EventHandler(this.relChecks_CheckedChanged);
			// 
			// chkRelationMeBuddy
			// 
			this.chkRelationMeBuddy.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.chkRelationMeBuddy.Enabled = false;
			this.chkRelationMeBuddy.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkRelationMeBuddy.Location = new System.Drawing.Point(24, 176);
			this.chkRelationMeBuddy.Name = "chkRelationMeBuddy";
			this.chkRelationMeBuddy.Size = new System.Drawing.Size(88, 24);
			this.chkRelationMeBuddy.TabIndex = 18;
			this.chkRelationMeBuddy.Text = "Best Friends";
			this.visualStyleProvider1.SetVisualStyleSupport(this.chkRelationMeBuddy, true);
			this.chkRelationMeBuddy.CheckedChanged += new System.EventHandler(this.relChecks_CheckedChanged);
			// 
			// chkRelationMeMarried
			// 
			this.chkRelationMeMarried.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.chkRelationMeMarried.Enabled = false;
			this.chkRelationMeMarried.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkRelationMeMarried.Location = new System.Drawing.Point(248, 144);
			this.chkRelationMeMarried.Name = "chkRelationMeMarried";
			this.chkRelationMeMarried.Size = new System.Drawing.Size(88, 24);
			this.chkRelationMeMarried.TabIndex = 17;
			this.chkRelationMeMarried.Text = "Married";
			this.visualStyleProvider1.SetVisualStyleSupport(this.chkRelationMeMarried, true);
			this.chkRelationMeMarried.CheckedChanged += new System.EventHandler(this.relChecks_CheckedChanged);
			// 
			// chkRelationMeLove
			// 
			this.chkRelationMeLove.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.chkRelationMeLove.Enabled = false;
			this.chkRelationMeLove.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkRelationMeLove.Location = new System.Drawing.Point(136, 144);
			this.chkRelationMeLove.Name = "chkRelationMeLove";
			this.chkRelationMeLove.Size = new System.Drawing.Size(88, 24);
			this.chkRelationMeLove.TabIndex = 16;
			this.chkRelationMeLove.Text = "Love";
			this.visualStyleProvider1.SetVisualStyleSupport(this.chkRelationMeLove, true);
			this.chkRelationMeLove.CheckedChanged += new System.EventHandler(this.relChecks_CheckedChanged);
			// 
			// chkRelationMeFriend
			// 
			this.chkRelationMeFriend.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.chkRelationMeFriend.Enabled = false;
			this.chkRelationMeFriend.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkRelationMeFriend.Location = new System.Drawing.Point(24, 144);
			this.chkRelationMeFriend.Name = "chkRelationMeFriend";
			this.chkRelationMeFriend.Size = new System.Drawing.Size(88, 24);
			this.chkRelationMeFriend.TabIndex = 15;
			this.chkRelationMeFriend.Text = "Friends";
			this.visualStyleProvider1.SetVisualStyleSupport(this.chkRelationMeFriend, true);
			this.chkRelationMeFriend.CheckedChanged += new System.EventHandler(this.relChecks_CheckedChanged);
			// 
			// chkRelationMeEngaged
			// 
			this.chkRelationMeEngaged.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.chkRelationMeEngaged.Enabled = false;
			this.chkRelationMeEngaged.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkRelationMeEngaged.Location = new System.Drawing.Point(248, 112);
			this.chkRelationMeEngaged.Name = "chkRelationMeEngaged";
			this.chkRelationMeEngaged.Size = new System.Drawing.Size(88, 24);
			this.chkRelationMeEngaged.TabIndex = 14;
			this.chkRelationMeEngaged.Text = "Engaged";
			this.visualStyleProvider1.SetVisualStyleSupport(this.chkRelationMeEngaged, true);
			this.chkRelationMeEngaged.CheckedChanged += new System.EventHandler(this.relChecks_CheckedChanged);
			// 
			// chkRelationMeCrush
			// 
			this.chkRelationMeCrush.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.chkRelationMeCrush.Enabled = false;
			this.chkRelationMeCrush.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkRelationMeCrush.Location = new System.Drawing.Point(136, 112);
			this.chkRelationMeCrush.Name = "chkRelationMeCrush";
			this.chkRelationMeCrush.Size = new System.Drawing.Size(88, 24);
			this.chkRelationMeCrush.TabIndex = 13;
			this.chkRelationMeCrush.Text = "Crush";
			this.visualStyleProvider1.SetVisualStyleSupport(this.chkRelationMeCrush, true);
			this.chkRelationMeCrush.CheckedChanged += new System.EventHandler(this.relChecks_CheckedChanged);
			// 
			// chkRelationMeEnemy
			// 
			this.chkRelationMeEnemy.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.chkRelationMeEnemy.Enabled = false;
			this.chkRelationMeEnemy.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkRelationMeEnemy.Location = new System.Drawing.Point(24, 112);
			this.chkRelationMeEnemy.Name = "chkRelationMeEnemy";
			this.chkRelationMeEnemy.Size = new System.Drawing.Size(88, 24);
			this.chkRelationMeEnemy.TabIndex = 12;
			this.chkRelationMeEnemy.Text = "Enemy";
			this.visualStyleProvider1.SetVisualStyleSupport(this.chkRelationMeEnemy, true);
			this.chkRelationMeEnemy.CheckedChanged += new System.EventHandler(this.relChecks_CheckedChanged);
			// 
			// chkRelationMeKnown
			// 
			this.chkRelationMeKnown.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.chkRelationMeKnown.Enabled = false;
			this.chkRelationMeKnown.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkRelationMeKnown.Location = new System.Drawing.Point(80, 80);
			this.chkRelationMeKnown.Name = "chkRelationMeKnown";
			this.chkRelationMeKnown.Size = new System.Drawing.Size(192, 24);
			this.chkRelationMeKnown.TabIndex = 11;
			this.chkRelationMeKnown.Text = "Acquainted";
			this.visualStyleProvider1.SetVisualStyleSupport(this.chkRelationMeKnown, true);
			this.chkRelationMeKnown.CheckedChanged += new System.EventHandler(this.relChecks_CheckedChanged);
			// 
			// groupBox8
			// 
			this.groupBox8.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.groupBox8.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBox8.Location = new System.Drawing.Point(16, 208);
			this.groupBox8.Name = "groupBox8";
			this.groupBox8.Size = new System.Drawing.Size(328, 8);
			this.groupBox8.TabIndex = 2;
			this.groupBox8.TabStop = false;
			this.visualStyleProvider1.SetVisualStyleSupport(this.groupBox8, true);
			// 
			// lblRelationThem
			// 
			this.lblRelationThem.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.lblRelationThem.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblRelationThem.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblRelationThem.Location = new System.Drawing.Point(32, 232);
			this.lblRelationThem.Name = "lblRelationThem";
			this.lblRelationThem.Size = new System.Drawing.Size(296, 16);
			this.lblRelationThem.TabIndex = 4;
			this.lblRelationThem.Text = "<charname>\'s Feelings";
			this.lblRelationThem.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.visualStyleProvider1.SetVisualStyleSupport(this.lblRelationThem, true);
			// 
			// adjRelationThemDaily
			// 
			this.adjRelationThemDaily.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.adjRelationThemDaily.BackColor = System.Drawing.Color.White;
			this.adjRelationThemDaily.BackGradEnd = System.Drawing.Color.LightGray;
			this.adjRelationThemDaily.BackGradStart = System.Drawing.Color.Gray;
			this.adjRelationThemDaily.BarBlend = 128;
			this.adjRelationThemDaily.BarColor = System.Drawing.Color.DarkGray;
			this.adjRelationThemDaily.BarGradEnd = System.Drawing.Color.Gray;
			this.adjRelationThemDaily.BarGradient = true;
			this.adjRelationThemDaily.BarGradStart = System.Drawing.Color.LightGray;
			this.adjRelationThemDaily.BarType = DraleRen.Forms.AdjusterBarType.Hatch;
			this.adjRelationThemDaily.BorderColor = System.Drawing.Color.DarkGray;
			this.adjRelationThemDaily.Enabled = false;
			this.adjRelationThemDaily.HatchColor1 = System.Drawing.SystemColors.Control;
			this.adjRelationThemDaily.HatchColor2 = System.Drawing.SystemColors.ControlDark;
			this.adjRelationThemDaily.Location = new System.Drawing.Point(80, 256);
			this.adjRelationThemDaily.Maximum = 100;
			this.adjRelationThemDaily.Minimum = -100;
			this.adjRelationThemDaily.Name = "adjRelationThemDaily";
			this.adjRelationThemDaily.Padding = 1;
			this.adjRelationThemDaily.RuleColor = System.Drawing.Color.Black;
			this.adjRelationThemDaily.RuleCount = 1;
			this.adjRelationThemDaily.Size = new System.Drawing.Size(192, 16);
			this.adjRelationThemDaily.StepCount = 1;
			this.adjRelationThemDaily.StepPadding = 2;
			this.adjRelationThemDaily.TabIndex = 23;
			this.adjRelationThemDaily.Text = "adjusterBar53";
			this.adjRelationThemDaily.ThumbWidth = 10;
			this.adjRelationThemDaily.Value1 = 0;
			this.adjRelationThemDaily.Value2 = 0;
			this.adjRelationThemDaily.ValuesChanged += new DraleRen.Forms.DualValueChangedEventHandler(this.relAdjusters_ValuesChanged);
			// 
			// label149
			// 
			this.label149.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.label149.Location = new System.Drawing.Point(32, 256);
			this.label149.Name = "label149";
			this.label149.Size = new System.Drawing.Size(48, 16);
			this.label149.TabIndex = 21;
			this.label149.Text = "Daily:";
			this.visualStyleProvider1.SetVisualStyleSupport(this.label149, true);
			// 
			// adjRelationThemLife
			// 
			this.adjRelationThemLife.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.adjRelationThemLife.BackColor = System.Drawing.Color.White;
			this.adjRelationThemLife.BackGradEnd = System.Drawing.Color.LightGray;
			this.adjRelationThemLife.BackGradStart = System.Drawing.Color.Gray;
			this.adjRelationThemLife.BarBlend = 128;
			this.adjRelationThemLife.BarColor = System.Drawing.Color.DarkGray;
			this.adjRelationThemLife.BarGradEnd = System.Drawing.Color.Gray;
			this.adjRelationThemLife.BarGradient = true;
			this.adjRelationThemLife.BarGradStart = System.Drawing.Color.LightGray;
			this.adjRelationThemLife.BarType = DraleRen.Forms.AdjusterBarType.Hatch;
			this.adjRelationThemLife.BorderColor = System.Drawing.Color.DarkGray;
			this.adjRelationThemLife.Enabled = false;
			this.adjRelationThemLife.HatchColor1 = System.Drawing.SystemColors.Control;
			this.adjRelationThemLife.HatchColor2 = System.Drawing.SystemColors.ControlDark;
			this.adjRelationThemLife.Location = new System.Drawing.Point(80, 280);
			this.adjRelationThemLife.Maximum = 100;
			this.adjRelationThemLife.Minimum = -100;
			this.adjRelationThemLife.Name = "adjRelationThemLife";
			this.adjRelationThemLife.Padding = 1;
			this.adjRelationThemLife.RuleColor = System.Drawing.Color.Black;
			this.adjRelationThemLife.RuleCount = 1;
			this.adjRelationThemLife.Size = new System.Drawing.Size(192, 16);
			this.adjRelationThemLife.StepCount = 1;
			this.adjRelationThemLife.StepPadding = 2;
			this.adjRelationThemLife.TabIndex = 26;
			this.adjRelationThemLife.Text = "adjusterBar52";
			this.adjRelationThemLife.ThumbWidth = 10;
			this.adjRelationThemLife.Value1 = 0;
			this.adjRelationThemLife.Value2 = 0;
			this.adjRelationThemLife.ValuesChanged += new DraleRen.Forms.DualValueChangedEventHandler(this.relAdjusters_ValuesChanged);
			// 
			// label148
			// 
			this.label148.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.label148.Location = new System.Drawing.Point(32, 280);
			this.label148.Name = "label148";
			this.label148.Size = new System.Drawing.Size(48, 16);
			this.label148.TabIndex = 22;
			this.label148.Text = "Lifetime:";
			this.visualStyleProvider1.SetVisualStyleSupport(this.label148, true);
			// 
			// chkRelationThemKnown
			// 
			this.chkRelationThemKnown.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.chkRelationThemKnown.Enabled = false;
			this.chkRelationThemKnown.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkRelationThemKnown.Location = new System.Drawing.Point(80, 296);
			this.chkRelationThemKnown.Name = "chkRelationThemKnown";
			this.chkRelationThemKnown.Size = new System.Drawing.Size(192, 24);
			this.chkRelationThemKnown.TabIndex = 27;
			this.chkRelationThemKnown.Text = "Acquainted";
			this.visualStyleProvider1.SetVisualStyleSupport(this.chkRelationThemKnown, true);
			this.chkRelationThemKnown.CheckedChanged += new System.EventHandler(this.relChecks_CheckedChanged);
			// 
			// chkRelationThemEngaged
			// 
			this.chkRelationThemEngaged.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.chkRelationThemEngaged.Enabled = false;
			this.chkRelationThemEngaged.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkRelationThemEngaged.Location = new System.Drawing.Point(248, 328);
			this.chkRelationThemEngaged.Name = "chkRelationThemEngaged";
			this.chkRelationThemEngaged.Size = new System.Drawing.Size(88, 24);
			this.chkRelationThemEngaged.TabIndex = 30;
			this.chkRelationThemEngaged.Text = "Engaged";
			this.visualStyleProvider1.SetVisualStyleSupport(this.chkRelationThemEngaged, true);
			this.chkRelationThemEngaged.CheckedChanged += new System.EventHandler(this.relChecks_CheckedChanged);
			// 
			// chkRelationThemCrush
			// 
			this.chkRelationThemCrush.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.chkRelationThemCrush.Enabled = false;
			this.chkRelationThemCrush.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkRelationThemCrush.Location = new System.Drawing.Point(136, 328);
			this.chkRelationThemCrush.Name = "chkRelationThemCrush";
			this.chkRelationThemCrush.Size = new System.Drawing.Size(88, 24);
			this.chkRelationThemCrush.TabIndex = 29;
			this.chkRelationThemCrush.Text = "Crush";
			this.visualStyleProvider1.SetVisualStyleSupport(this.chkRelationThemCrush, true);
			this.chkRelationThemCrush.CheckedChanged += new System.EventHandler(this.relChecks_CheckedChanged);
			// 
			// chkRelationThemEnemy
			// 
			this.chkRelationThemEnemy.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.chkRelationThemEnemy.Enabled = false;
			this.chkRelationThemEnemy.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkRelationThemEnemy.Location = new System.Drawing.Point(24, 328);
			this.chkRelationThemEnemy.Name = "chkRelationThemEnemy";
			this.chkRelationThemEnemy.Size = new System.Drawing.Size(88, 24);
			this.chkRelationThemEnemy.TabIndex = 28;
			this.chkRelationThemEnemy.Text = "Enemy";
			this.visualStyleProvider1.SetVisualStyleSupport(this.chkRelationThemEnemy, true);
			this.chkRelationThemEnemy.CheckedChanged += new System.EventHandler(this.relChecks_CheckedChanged);
			// 
			// chkRelationThemMarried
			// 
			this.chkRelationThemMarried.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.chkRelationThemMarried.Enabled = false;
			this.chkRelationThemMarried.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkRelationThemMarried.Location = new System.Drawing.Point(248, 360);
			this.chkRelationThemMarried.Name = "chkRelationThemMarried";
			this.chkRelationThemMarried.Size = new System.Drawing.Size(88, 24);
			this.chkRelationThemMarried.TabIndex = 33;
			this.chkRelationThemMarried.Text = "Married";
			this.visualStyleProvider1.SetVisualStyleSupport(this.chkRelationThemMarried, true);
			this.chkRelationThemMarried.CheckedChanged += new System.EventHandler(this.relChecks_CheckedChanged);
			// 
			// chkRelationThemLove
			// 
			this.chkRelationThemLove.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.chkRelationThemLove.Enabled = false;
			this.chkRelationThemLove.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkRelationThemLove.Location = new System.Drawing.Point(136, 360);
			this.chkRelationThemLove.Name = "chkRelationThemLove";
			this.chkRelationThemLove.Size = new System.Drawing.Size(88, 24);
			this.chkRelationThemLove.TabIndex = 32;
			this.chkRelationThemLove.Text = "Love";
			this.visualStyleProvider1.SetVisualStyleSupport(this.chkRelationThemLove, true);
			this.chkRelationThemLove.CheckedChanged += new System.EventHandler(this.relChecks_CheckedChanged);
			// 
			// chkRelationThemFriend
			// 
			this.chkRelationThemFriend.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.chkRelationThemFriend.Enabled = false;
			this.chkRelationThemFriend.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkRelationThemFriend.Location = new System.Drawing.Point(24, 360);
			this.chkRelationThemFriend.Name = "chkRelationThemFriend";
			this.chkRelationThemFriend.Size = new System.Drawing.Size(88, 24);
			this.chkRelationThemFriend.TabIndex = 31;
			this.chkRelationThemFriend.Text = "Friends";
			this.visualStyleProvider1.SetVisualStyleSupport(this.chkRelationThemFriend, true);
			this.chkRelationThemFriend.CheckedChanged += new System.EventHandler(this.relChecks_CheckedChanged);
			// 
			// chkRelationThemFamily
			// 
			this.chkRelationThemFamily.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.chkRelationThemFamily.Enabled = false;
			this.chkRelationThemFamily.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkRelationThemFamily.Location = new System.Drawing.Point(248, 392);
			this.chkRelationThemFamily.Name = "chkRelationThemFamily";
			this.chkRelationThemFamily.Size = new System.Drawing.Size(88, 24);
			this.chkRelationThemFamily.TabIndex = 36;
			this.chkRelationThemFamily.Text = "Family";
			this.visualStyleProvider1.SetVisualStyleSupport(this.chkRelationThemFamily, true);
			this.chkRelationThemFamily.CheckedChanged += new System.EventHandler(this.relChecks_CheckedChanged);
			// 
			// chkRelationThemSteady
			// 
			this.chkRelationThemSteady.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.chkRelationThemSteady.Enabled = false;
			this.chkRelationThemSteady.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkRelationThemSteady.Location = new System.Drawing.Point(136, 392);
			this.chkRelationThemSteady.Name = "chkRelationThemSteady";
			this.chkRelationThemSteady.Size = new System.Drawing.Size(88, 24);
			this.chkRelationThemSteady.TabIndex = 35;
			this.chkRelationThemSteady.Text = "Steady";
			this.visualStyleProvider1.SetVisualStyleSupport(this.chkRelationThemSteady, true);
			this.chkRelationThemSteady.CheckedChanged += new System.EventHandler(this.relChecks_CheckedChanged);
			// 
			// chkRelationThemBuddy
			// 
			this.chkRelationThemBuddy.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.chkRelationThemBuddy.Enabled = false;
			this.chkRelationThemBuddy.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkRelationThemBuddy.Location = new System.Drawing.Point(24, 392);
			this.chkRelationThemBuddy.Name = "chkRelationThemBuddy";
			this.chkRelationThemBuddy.Size = new System.Drawing.Size(88, 24);
			this.chkRelationThemBuddy.TabIndex = 34;
			this.chkRelationThemBuddy.Text = "Best Friends";
			this.visualStyleProvider1.SetVisualStyleSupport(this.chkRelationThemBuddy, true);
			this.chkRelationThemBuddy.CheckedChanged += new System.EventHandler(this.relChecks_CheckedChanged);
			// 
			// TabRelationships
			// 
			this.Controls.Add(this.pnlRelationsData);
			this.Controls.Add(this.splitVRelations);
			this.Controls.Add(this.pnlRelationsList);
			this.Name = "TabRelationships";
			this.Size = new System.Drawing.Size(628, 420);
			this.visualStyleProvider1.SetVisualStyleSupport(this, true);
			this.pnlRelationsList.ResumeLayout(false);
			this.pnlRelationsData.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.numRelationThemLife)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numRelationThemDaily)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numRelationMeLife)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numRelationMeDaily)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		#endregion

		#region Properties

		public bool IsLoaded
		{
			get { return m_isLoaded; }
			set { m_isLoaded = value; }
		}

		/// <summary>
		/// Public view of m_isDirty; it can also be set or cleared from outside.
		/// </summary>
		public bool IsDirty
		{
			get { return m_isDirty; }
			set { m_isDirty = value; }
		}

		#endregion

		#region Methods

		/// <summary>
		/// Rebuilds the thumbnail list from RelationsInfo in the same order, so list and relation
		/// indexes line up.
		/// </summary>
		internal void LoadTab()
		{
			RelationCollection rels = m_owner.m_simObj.RelationsInfo;
			lblRelation.Text = m_owner.m_simObj.FirstName + "'s Current Relationships:";
			thumbRelationshipsCurrent.BeginUpdate();
			thumbRelationshipsCurrent.Items.Clear();
			for (int x = 0; x < rels.Count; x++)
			{
				ThumbItem thumb = new ThumbItem();
				// The key is a boxed uint, so the cache only matches entries stored under uint
				// keys; an int key with the same number would not be equal.
				uint key = rels[x].TargetIID;
				// If a thumbnail for the target is cached, it is reused. Otherwise a blank item is
				// shown.
				if (m_owner.m_thumbHash.Contains(key))
					thumb = (ThumbItem)m_owner.m_thumbHash[key];
				// The target IID is shown as eight hex digits.
				thumb.Info1 = rels[x].TargetIID.ToString("X8");
				thumbRelationshipsCurrent.Items.Add(thumb);
			}
			thumbRelationshipsCurrent.EndUpdate();
			// Delete is only enabled again by the selection handler, once a relationship is
			// picked.
			btnRelationDelete.Enabled = false;
			m_isLoaded = true;
		}

		/// <summary>
		/// Turns the in-memory relationship changes into package changes: rebuilds this character's
		/// PDAT relation list, adds both records and a back-reference for each new relation, and
		/// removes them for each deleted one.
		/// </summary>
		internal void SaveTab()
		{
			// Nothing is written unless a change was recorded after loading.
			if (m_isDirty)
			{
				DatFindFileCriteria criteria;
				DatIndexEntry result;

				RelationCollection rels = m_owner.m_simObj.RelationsInfo;
				// The PDAT relation list is rebuilt from RelationsInfo on every save, so its order
				// and content always follow the current list.
				m_owner.m_simObj.m_pdat.Relations.Clear();
				for (int x = 0; x < rels.Count; x++)
				{
					PDATRel sim = new PDATRel();
					// Each PDAT entry carries only the target's IID.
					sim.RelationID = rels[x].TargetIID;
					m_owner.m_simObj.m_pdat.Relations.Add(sim);
					if (rels[x].IsNew)
					{
						criteria = DatFindFileCriteria.Empty;
						criteria.TGIMethod = TGIMethodFlags.TypeID | TGIMethodFlags.InstanceID;
						// The file found by this type and instance is cast to PDAT below, so this
						// search must select the target's PDAT record.
						criteria.TypeID = 0xAACE2EFB;
						criteria.InstanceID = rels[x].TargetIID;
						// If the target's PDAT is not found, no back-reference is added. Both
						// relationship records are still written.
						result = m_owner.m_curHood.FindFirst(criteria);
						if (result != DatIndexEntry.Empty)
						{
							// Files is indexed by the entry's SubFileID, and Load is called before
							// FileObject is read.
							DatSubFile file = m_owner.m_curHood.Files[result.SubFileID];
							file.Load();
							PDAT newsim = (PDAT)file.FileObject;
							PDATRel s = new PDATRel();
							// The back-reference holds this character's IID, so the link is
							// recorded on both sides.
							s.RelationID = m_owner.m_simObj.IID;
							newsim.Relations.Add(s);
						}

						// A zero Cnt gets a default before a new record is written: 5 when the
						// family bit 0x40 is set, otherwise 3. A non-zero Cnt is kept as is.
						if (rels[x].Me.Data.Cnt == 0)
							if ((rels[x].Me.Data.FamilyType & 0x40) == 0x40)
								rels[x].Me.Data.Cnt = 5;
							else
								rels[x].Me.Data.Cnt = 3;
						// Both records are flagged IsNew before being added to the neighbourhood,
						// so they are stored as additions.
						rels[x].Me.IsNew = true;
						// Each side is added under its own key: MeTGI for this character's
						// feelings, ThemTGI for the target's.
						m_owner.m_curHood.Add(rels[x].Me, rels[x].MeTGI);
						if (rels[x].Them.Data.Cnt == 0)
							if ((rels[x].Them.Data.FamilyType & 0x40) == 0x40)
								rels[x].Them.Data.Cnt = 5;
							else
								rels[x].Them.Data.Cnt = 3;
						rels[x].Them.IsNew = true;
						m_owner.m_curHood.Add(rels[x].Them, rels[x].ThemTGI);
					}
				}

				// For each deleted relationship, the back-reference is taken out of the target's
				// PDAT and both records are removed from the neighbourhood.
				RelationCollection deletedRels = m_owner.m_simObj.DeletedRelations;
				for (int x = 0; x < deletedRels.Count; x++)
				{
					criteria = DatFindFileCriteria.Empty;
					criteria.TGIMethod = TGIMethodFlags.TypeID | TGIMethodFlags.InstanceID;
					criteria.TypeID = 0xAACE2EFB;
					criteria.InstanceID = deletedRels[x].TargetIID;
					result = m_owner.m_curHood.FindFirst(criteria);
					if (result != DatIndexEntry.Empty)
					{
						DatSubFile file = m_owner.m_curHood.Files[result.SubFileID];
						file.Load();
						PDAT newsim = (PDAT)file.FileObject;
						PDATRel s = new PDATRel();
						s.RelationID = m_owner.m_simObj.IID;
						// The entry is looked up by the RelationID of s (IndexOf would compare the
						// objects themselves). If no match is found, the target's list is left unchanged.
						// Remove (unlike RemoveAt) marks the target's PDAT changed, so it is saved.
						int index = -1;
						for (int r = 0; r < newsim.Relations.Count; r++)
							if (newsim.Relations[r].RelationID == s.RelationID)
								index = r;
						if (index > -1)
							newsim.Relations.Remove(newsim.Relations[index]);
					}

					// Both records are removed by key even when the target's PDAT was not found.
					m_owner.m_curHood.Remove(deletedRels[x].MeTGI);
					m_owner.m_curHood.Remove(deletedRels[x].ThemTGI);
				}
			}
		}

		/// <summary>
		/// Disables and zeroes every bar, numeric box and checkbox on the data panel and restores
		/// the placeholder labels. The selection handler calls it with false when the selection is
		/// cleared.
		/// </summary>
		internal void ResetTab(bool resetAll)
		{
			// Setting this flag keeps the control resets below from firing write-back or dirty
			// marking.
			m_flagChangeList = true;

			// Controls are matched by exact type, so only direct children of pnlRelationsData that
			// are exactly these three types are reset; labels, the group box and any subclass are
			// skipped.
			foreach (System.Windows.Forms.Control thisControl in pnlRelationsData.Controls)
			{
				if (thisControl.GetType() == typeof(DraleRen.Forms.AdjusterBar))
				{
					DraleRen.Forms.AdjusterBar thisAdjuster = (DraleRen.Forms.AdjusterBar)thisControl;
					thisAdjuster.Enabled = false;
					// Setting Value1 raises ValuesChanged, which recolours the bar and copies
					// values into the boxes; with m_flagChangeList set, no relation is touched,
					// which matters because m_curRelIndex may be -1 here.
					thisAdjuster.Value1 = 0;
				}
				else if (thisControl.GetType() == typeof(NumericUpDown))
				{
					NumericUpDown thisNum = (NumericUpDown)thisControl;
					thisNum.Enabled = false;
					thisNum.Value = 0;
				}
				else if (thisControl.GetType() == typeof(CheckBox))
				{
					CheckBox thisChk = (CheckBox)thisControl;
					thisChk.Enabled = false;
					// Unchecking raises CheckedChanged; without the flag the handler would index
					// RelationsInfo with m_curRelIndex, which may be -1 here.
					thisChk.Checked = false;
				}
			}
			// The heading is blanked even on a partial reset and stays empty until the next
			// LoadTab.
			lblRelation.Text = "";
			btnRelationDelete.Enabled = false;
			lblRelationMe.Text = "<charname>'s Feelings";
			lblRelationThem.Text = "<charname>'s Feelings";

			// A full reset also clears the list and the loaded and dirty state. A partial reset
			// only clears the edit area.
			if (resetAll)
			{
				thumbRelationshipsCurrent.Items.Clear();
				thumbRelationshipsCurrent.SelectedIndex = -1;
				thumbRelationshipsCurrent.Refresh();
				m_isLoaded = false;
				m_isDirty = false;
			}
			// Cleared last, so later user edits are written back and tracked again.
			m_flagChangeList = false;
		}

		#endregion
		
		#region Events

		/// <summary>
		/// Fills the edit panel from the selected relation: every control is enabled and zeroed,
		/// then both directions' scores and flags are loaded; a cleared selection does a partial
		/// reset instead.
		/// </summary>
		private void thumbRelationshipsCurrent_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (thumbRelationshipsCurrent.SelectedIndex > -1)
			{
				// This flag stops the resets and loads below from being written back into the
				// relation or marking the tab dirty.
				m_flagChangeList = true;
				foreach (System.Windows.Forms.Control thisControl in pnlRelationsData.Controls)
				{
					if (thisControl.GetType() == typeof(DraleRen.Forms.AdjusterBar))
					{
						DraleRen.Forms.AdjusterBar thisAdjuster = (DraleRen.Forms.AdjusterBar)thisControl;
						thisAdjuster.Enabled = true;
						thisAdjuster.Value1 = 0;
					}
					else if (thisControl.GetType() == typeof(NumericUpDown))
					{
						NumericUpDown thisNum = (NumericUpDown)thisControl;
						thisNum.Enabled = true;
						thisNum.Value = 0;
					}
					else if (thisControl.GetType() == typeof(CheckBox))
					{
						CheckBox thisChk = (CheckBox)thisControl;
						thisChk.Enabled = true;
						thisChk.Checked = false;
					}
				}
				RelationCollection rels = m_owner.m_simObj.RelationsInfo;
				// The list index is used as the RelationsInfo index, which depends on LoadTab, add
				// and delete keeping both in the same order.
				m_curRelIndex = thumbRelationshipsCurrent.SelectedIndex;
				lblRelationMe.Text = m_owner.m_simObj.FirstName + "'s Feelings";
				// Setting Value1 raises ValuesChanged. The flag prevents the score being stored,
				// but the numeric boxes are still synced.
				adjRelationMeDaily.Value1 = rels[m_curRelIndex].Me.Data.DailyScore;
				adjRelationMeLife.Value1 = rels[m_curRelIndex].Me.Data.LifetimeScore;
				byte rt = rels[m_curRelIndex].Me.Data.RelationType;
				byte ft = rels[m_curRelIndex].Me.Data.FamilyType;
				// Each bit mapping here must match the values summed in relChecks_CheckedChanged.
				// Known and Family live in FamilyType; the other flags live in RelationType.
				chkRelationMeKnown.Checked = (ft & 0x80) == 0x80;
				chkRelationMeEnemy.Checked = (rt & 0x80) == 0x80;
				// For example, RelationType 0x18 checks Friend (0x10) and Married (0x08) and
				// leaves the others clear.
				chkRelationMeFriend.Checked = (rt & 0x10) == 0x10;
				chkRelationMeBuddy.Checked = (rt & 0x20) == 0x20;
				chkRelationMeCrush.Checked = (rt & 0x01) == 0x01;
				chkRelationMeLove.Checked = (rt & 0x02) == 0x02;
				chkRelationMeSteady.Checked = (rt & 0x40) == 0x40;
				chkRelationMeEngaged.Checked = (rt & 0x04) == 0x04;
				chkRelationMeMarried.Checked = (rt & 0x08) == 0x08;
				chkRelationMeFamily.Checked = (ft & 0x40) == 0x40;

				// The part of the list item's text after ", " is used as the other character's
				// name. Empty text shows "??".
				string nameThem = thumbRelationshipsCurrent.Items[thumbRelationshipsCurrent.SelectedIndex].Text;
				if (nameThem == null || nameThem == "")
					lblRelationThem.Text = "??'s Feelings";
				else
					lblRelationThem.Text = nameThem.Substring(nameThem.IndexOf(", ") + 2) + "'s Feelings";
				// The target's side is loaded the same way, from Them instead of Me.
				adjRelationThemDaily.Value1 = rels[m_curRelIndex].Them.Data.DailyScore;
				adjRelationThemLife.Value1 = rels[m_curRelIndex].Them.Data.LifetimeScore;
				byte rt2 = rels[m_curRelIndex].Them.Data.RelationType;
				byte ft2 = rels[m_curRelIndex].Them.Data.FamilyType;
				chkRelationThemKnown.Checked = (ft2 & 0x80) == 0x80;
				chkRelationThemEnemy.Checked = (rt2 & 0x80) == 0x80;
				chkRelationThemFriend.Checked = (rt2 & 0x10) == 0x10;
				chkRelationThemBuddy.Checked = (rt2 & 0x20) == 0x20;
				chkRelationThemCrush.Checked = (rt2 & 0x01) == 0x01;
				chkRelationThemLove.Checked = (rt2 & 0x02) == 0x02;
				chkRelationThemSteady.Checked = (rt2 & 0x40) == 0x40;
				chkRelationThemEngaged.Checked = (rt2 & 0x04) == 0x04;
				chkRelationThemMarried.Checked = (rt2 & 0x08) == 0x08;
				chkRelationThemFamily.Checked = (ft2 & 0x40) == 0x40;

				btnRelationDelete.Enabled = true;
				// Cleared only after every value is in place, so the first change the user makes
				// is the one that writes back.
				m_flagChangeList = false;
			}
			else
				ResetTab(false);
		}

		/// <summary>
		/// Shared by all four bars: recolours the bar that moved by its score, mirrors all four bar
		/// values into the numeric boxes, and stores all four scores in the current relation unless
		/// the controls are being filled.
		/// </summary>
		private void relAdjusters_ValuesChanged(object sender, DraleRen.Forms.DualValueChangedEventArgs e)
		{
			// Dirty is only set for user edits after loading, not while a relationship is being
			// shown.
			if (m_isLoaded && !m_flagChangeList)
				m_isDirty = true;

			DraleRen.Forms.AdjusterBar thisAdj = (DraleRen.Forms.AdjusterBar)sender;

			// The score is scaled to -1..1 to pick the bar colour strength. For example, -50 gives
			// 0.5 and a red blend of 127.
			double value = e.Value1;
			value /= 100;
			// The clamp keeps the blend weight within 0 to 255 even if a value outside -100 to 100
			// arrives.
			if (value > 1)
				value = 1;
			if (value < -1)
				value = -1;
			if (value < 0)
			{
				System.Drawing.Color hex = ColorTools.CalculateColor(System.Drawing.Color.Red, System.Drawing.Color.White, (Int32)(255 * Math.Abs(value)));
				System.Drawing.Color start = ColorTools.CalculateColor(hex, System.Drawing.Color.White, 128);
				System.Drawing.Color end = ColorTools.CalculateColor(hex, System.Drawing.Color.Black, 96);
				thisAdj.BarGradStart = start;
				thisAdj.BarGradEnd = end;
			}
			else
			{
				// Zero and positive scores blend green the same way; 0 gives weight 0 and 100
				// gives 1 and weight 255.
				System.Drawing.Color hex = ColorTools.CalculateColor(System.Drawing.Color.Green, System.Drawing.Color.White, (Int32)(255 * (value)));
				System.Drawing.Color start = ColorTools.CalculateColor(hex, System.Drawing.Color.White, 96);
				System.Drawing.Color end = ColorTools.CalculateColor(hex, System.Drawing.Color.Black, 128);
				thisAdj.BarGradStart = start;
				thisAdj.BarGradEnd = end;
			}

			// m_flagChangeNum is set when a numeric box drove this change. It stops the boxes
			// being written back, which would loop.
			if (!m_flagChangeNum)
			{
				// Raising m_flagChangeAdj makes the box handlers ignore the ValueChanged events
				// these four assignments raise.
				m_flagChangeAdj = true;
				// The (Int32) cast truncates toward zero, so a bar value of 12.7 shows as 12 in
				// the box.
				numRelationMeDaily.Value = (Int32)adjRelationMeDaily.Value1;
				numRelationMeLife.Value = (Int32)adjRelationMeLife.Value1;
				numRelationThemDaily.Value = (Int32)adjRelationThemDaily.Value1;
				numRelationThemLife.Value = (Int32)adjRelationThemLife.Value1;
				m_flagChangeAdj = false;
			}

			// All four scores are stored on every change, whichever bar moved. This needs a valid
			// m_curRelIndex.
			if (!m_flagChangeList)
			{
				RelationCollection rels = m_owner.m_simObj.RelationsInfo;
				// Scores are stored as whole numbers, truncated the same way as in the boxes.
				rels[m_curRelIndex].Me.Data.DailyScore = (Int32)adjRelationMeDaily.Value1;
				rels[m_curRelIndex].Me.Data.LifetimeScore = (Int32)adjRelationMeLife.Value1;
				rels[m_curRelIndex].Them.Data.DailyScore = (Int32)adjRelationThemDaily.Value1;
				rels[m_curRelIndex].Them.Data.LifetimeScore = (Int32)adjRelationThemLife.Value1;
			}
		}

		/// <summary>
		/// Pushes a typed value into the matching bar; the bar handler then recolours it, marks the
		/// tab dirty and stores the score. It does nothing while the bar handler or a list load is
		/// setting the box.
		/// </summary>
		private void numRelationMeDaily_ValueChanged(object sender, System.EventArgs e)
		{
			if (!m_flagChangeAdj && !m_flagChangeList)
			{
				// m_flagChangeNum marks that the bar is being set from this box, so the bar
				// handler does not write the boxes back.
				m_flagChangeNum = true;
				NumericUpDown thisNum = (NumericUpDown)sender;
				adjRelationMeDaily.Value1 = (Double)thisNum.Value;
				m_flagChangeNum = false;
			}
		}

		/// <summary>
		/// Same as the daily box above, for this character's lifetime bar.
		/// </summary>
		private void numRelationMeLife_ValueChanged(object sender, System.EventArgs e)
		{
			if (!m_flagChangeAdj && !m_flagChangeList)
			{
				m_flagChangeNum = true;
				NumericUpDown thisNum = (NumericUpDown)sender;
				adjRelationMeLife.Value1 = (Double)thisNum.Value;
				m_flagChangeNum = false;
			}
		}

		/// <summary>
		/// Same pattern for the target's daily bar.
		/// </summary>
		private void numRelationThemDaily_ValueChanged(object sender, System.EventArgs e)
		{
			if (!m_flagChangeAdj && !m_flagChangeList)
			{
				m_flagChangeNum = true;
				NumericUpDown thisNum = (NumericUpDown)sender;
				adjRelationThemDaily.Value1 = (Double)thisNum.Value;
				m_flagChangeNum = false;
			}
		}

		/// <summary>
		/// Same pattern for the target's lifetime bar.
		/// </summary>
		private void numRelationThemLife_ValueChanged(object sender, System.EventArgs e)
		{
			if (!m_flagChangeAdj && !m_flagChangeList)
			{
				m_flagChangeNum = true;
				NumericUpDown thisNum = (NumericUpDown)sender;
				adjRelationThemLife.Value1 = (Double)thisNum.Value;
				m_flagChangeNum = false;
			}
		}

		/// <summary>
		/// Shared by all twenty checkboxes: rebuilds both flag bytes of the current relation from
		/// every box and keeps the character's NumFriends in step with Friend and Family changes on
		/// this character's side.
		/// </summary>
		private void relChecks_CheckedChanged(object sender, System.EventArgs e)
		{
			// While the controls are being filled from a relationship, checkbox changes must not
			// write back or mark the tab dirty.
			if (!m_flagChangeList)
			{
				if (m_isLoaded)
					m_isDirty = true;

				RelationCollection rels = m_owner.m_simObj.RelationsInfo;
				// Both flag bytes are rebuilt from every checkbox on each change, not just the one
				// clicked. Each flag has its own bit, so adding values equals OR-ing them. For
				// example, Friend plus Married gives 16 + 8 = 24.
				rels[m_curRelIndex].Me.Data.FamilyType = 0;
				rels[m_curRelIndex].Me.Data.RelationType = 0;
				if (chkRelationMeKnown.Checked) rels[m_curRelIndex].Me.Data.FamilyType += 128;
				if (chkRelationMeEnemy.Checked) rels[m_curRelIndex].Me.Data.RelationType += 128;
				if (chkRelationMeFriend.Checked) rels[m_curRelIndex].Me.Data.RelationType += 16;
				if (chkRelationMeBuddy.Checked) rels[m_curRelIndex].Me.Data.RelationType += 32;
				if (chkRelationMeCrush.Checked) rels[m_curRelIndex].Me.Data.RelationType += 1;
				if (chkRelationMeLove.Checked) rels[m_curRelIndex].Me.Data.RelationType += 2;
				if (chkRelationMeSteady.Checked) rels[m_curRelIndex].Me.Data.RelationType += 64;
				if (chkRelationMeEngaged.Checked) rels[m_curRelIndex].Me.Data.RelationType += 4;
				if (chkRelationMeMarried.Checked) rels[m_curRelIndex].Me.Data.RelationType += 8;
				// Known is 128 and Family 64, so both checked gives FamilyType 192; any other
				// FamilyType bits were cleared by the reset above and are not restored.
				if (chkRelationMeFamily.Checked) rels[m_curRelIndex].Me.Data.FamilyType += 64;

				// The target's flags are rebuilt from the Them boxes with the same values.
				rels[m_curRelIndex].Them.Data.FamilyType = 0;
				rels[m_curRelIndex].Them.Data.RelationType = 0;
				if (chkRelationThemKnown.Checked) rels[m_curRelIndex].Them.Data.FamilyType += 128;
				if (chkRelationThemEnemy.Checked) rels[m_curRelIndex].Them.Data.RelationType += 128;
				if (chkRelationThemFriend.Checked) rels[m_curRelIndex].Them.Data.RelationType += 16;
				if (chkRelationThemBuddy.Checked) rels[m_curRelIndex].Them.Data.RelationType += 32;
				if (chkRelationThemCrush.Checked) rels[m_curRelIndex].Them.Data.RelationType += 1;
				if (chkRelationThemLove.Checked) rels[m_curRelIndex].Them.Data.RelationType += 2;
				if (chkRelationThemSteady.Checked) rels[m_curRelIndex].Them.Data.RelationType += 64;
				if (chkRelationThemEngaged.Checked) rels[m_curRelIndex].Them.Data.RelationType += 4;
				if (chkRelationThemMarried.Checked) rels[m_curRelIndex].Them.Data.RelationType += 8;
				if (chkRelationThemFamily.Checked) rels[m_curRelIndex].Them.Data.FamilyType += 64;

				// Only this character's Friend and Family boxes change NumFriends; the Them boxes
				// never do. For example, checking Friend with Family off adds 1, and then checking
				// Family takes that 1 away again.
				CheckBox thisChk = (CheckBox)sender;
				// NumFriends counts friends who are not family. Toggling Friend only counts when
				// Family is off. Toggling Family only adjusts the count when Friend is on, so a
				// family friend is never counted.
				if (thisChk == chkRelationMeFriend && !chkRelationMeFamily.Checked)
					if (thisChk.Checked)
						m_owner.m_simObj.NumFriends++;
					else
						m_owner.m_simObj.NumFriends--;
				else if (thisChk == chkRelationMeFamily && chkRelationMeFriend.Checked)
					if (thisChk.Checked)
						m_owner.m_simObj.NumFriends--;
					else
						m_owner.m_simObj.NumFriends++;

			}
		}

		/// <summary>
		/// Moves the selected relation from RelationsInfo to DeletedRelations, where SaveTab later
		/// removes its records, and drops its thumbnail.
		/// </summary>
		private void btnRelationDelete_Click(object sender, System.EventArgs e)
		{
			// The delete action is only taken when a relationship is selected.
			if (m_curRelIndex > -1)
			{
				if (m_isLoaded)
					m_isDirty = true;

				RelationCollection rels = m_owner.m_simObj.RelationsInfo;
				RelationCollection deletedRels = m_owner.m_simObj.DeletedRelations;

				// The friend count is reduced under the same rule as the checkbox handler: a
				// friend that is not family.
				if ((rels[m_curRelIndex].Me.Data.RelationType & 0x10) == 0x10 && (rels[m_curRelIndex].Me.Data.FamilyType & 0x40) != 0x40)
					m_owner.m_simObj.NumFriends--;

				// The thumbnail is removed first and the relation is moved to DeletedRelations
				// before it leaves RelationsInfo. This keeps the list index and the relation index
				// in step.
				thumbRelationshipsCurrent.Items.RemoveAt(m_curRelIndex);
				deletedRels.Add(rels[m_curRelIndex]);
				rels.RemoveAt(m_curRelIndex);
				// Clearing the selection runs the selection handler, which resets and disables the
				// edit controls.
				thumbRelationshipsCurrent.SelectedIndex = -1;
				thumbRelationshipsCurrent.Refresh();
				// Delete stays off until another relationship is selected.
				btnRelationDelete.Enabled = false;
			}
		}

		/// <summary>
		/// Lets the user pick a target in frmRelAdd, then adds a thumbnail and a Relation for it.
		/// Existing records for each direction are looked up and reused, and a side with no record
		/// gets only its key and marks the relation new. The new item is then selected so its
		/// values fill the controls.
		/// </summary>
		private void btnRelationAdd_Click(object sender, System.EventArgs e)
		{
			RelationCollection rels = m_owner.m_simObj.RelationsInfo;
			// Tag must end up holding a boxed uint: it is used as the cache key and unboxed with
			// (System.UInt32) below, which throws for any other boxed type.
			Form frmRel = new frmRelAdd(m_owner.m_simObj, m_owner.m_thumbHash);
			DialogResult drResult = DialogResult.None;
			drResult = frmRel.ShowDialog(this);

			if (drResult == DialogResult.OK)
			{
				// The picked target's thumbnail is taken from the owner's cache under the same
				// key.
				ThumbItem newrel = (ThumbItem)m_owner.m_thumbHash[frmRel.Tag];

				// add new thumbnail of target relationship
				thumbRelationshipsCurrent.Items.Add(newrel);
				Relation thisRel = Relation.Blank;
				thisRel.TargetIID = (System.UInt32)frmRel.Tag;

				DatFindFileCriteria criteria;
				criteria = DatFindFileCriteria.Empty;
				criteria.TGIMethod = TGIMethodFlags.TypeID | TGIMethodFlags.InstanceID;
				criteria.TypeID = SREL.TypeID;
				// The instance packs both sides into one number: this character's IID in the high
				// 16 bits and the target's in the low 16. For example, IID 0x0003 and target
				// 0x0012 give 0x00030012. The packing only holds when both IIDs are below 0x10000.
				uint instance = m_owner.m_simObj.IID * 0x10000 + thisRel.TargetIID;
				criteria.InstanceID = instance;
				DatIndexEntry result = m_owner.m_curHood.FindFirst(criteria);
				if (result != DatIndexEntry.Empty)
				{
					DatSubFile file = m_owner.m_curHood.Files[result.SubFileID];
					file.Load();
					thisRel.Me = (SREL)file.FileObject;
				}
				else
				{
					TGIEntry tgi = thisRel.MeTGI;
					tgi.InstanceID = instance;
					thisRel.MeTGI = tgi;
					// There was no existing record for this side, so only its key is set here.
					// IsNew makes SaveTab add both sides and the target's back-reference.
					thisRel.IsNew = true;
				}

				criteria = DatFindFileCriteria.Empty;
				criteria.TGIMethod = TGIMethodFlags.TypeID | TGIMethodFlags.InstanceID;
				criteria.TypeID = SREL.TypeID;
				// This is the same packing with the sides swapped, giving the target's feelings
				// toward this character. Using the example above, it yields 0x00120003.
				instance = thisRel.TargetIID * 0x10000 + m_owner.m_simObj.IID;
				criteria.InstanceID = instance;
				result = m_owner.m_curHood.FindFirst(criteria);
				if (result != DatIndexEntry.Empty)
				{
					DatSubFile file = m_owner.m_curHood.Files[result.SubFileID];
					file.Load();
					thisRel.Them = (SREL)file.FileObject;
				}
				else
				{
					TGIEntry tgi = thisRel.ThemTGI;
					tgi.InstanceID = instance;
					thisRel.ThemTGI = tgi;
					thisRel.IsNew = true;
				}

				// Added last, after both sides are set, so its index matches the thumbnail
				// appended above.
				rels.Add(thisRel);
		
				// tell the tab it is dirty
				if (m_isLoaded)
					m_isDirty = true;
				
				// repopulate any other object properties
				thumbRelationshipsCurrent.SelectedIndex = -1;
				// Clearing and then selecting the new last item runs the selection handler, which
				// fills the edit controls from the relation just added.
				thumbRelationshipsCurrent.SelectedIndex = thumbRelationshipsCurrent.Items.Count - 1;
			}
		}

		#endregion

	}
}
