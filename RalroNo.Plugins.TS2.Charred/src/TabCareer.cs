/*
 * Edits a character's career record in one tab: the current career's track, level and performance,
 * the retired track, level and pension for elders, and an NPC role read from the character's
 * entry. LoadTab builds the track lists from the owner's job object, filtered by life stage and by
 * the m_EP1 flag, and then selects the stored track by GUID. Each track selection refills its
 * level list, and each level selection fills in the description, work days, hours, salary and
 * vacation days. The m_cur* fields hold list positions, with -1 for none, and are shared by the
 * handlers and SaveTab. Change handlers set m_isDirty only after m_isLoaded is true, SaveTab
 * writes the career info only when the tab is dirty, and ResetTab clears the controls and both
 * flags before another load.
 */
namespace RalroNo.Plugins.TS2.Charred
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	using DraleRen.Forms;
	using DraleRen.Forms.ListViews;
	using DraleRen.Forms.Helpers;

	/// <summary>
	///    Career tab class
	/// </summary>
	public class TabCareer : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.GroupBox grpCareerCurrent;
		private System.Windows.Forms.Label lblCareerTooYoung;
		private System.Windows.Forms.Panel pnlCareerCurrent;
		private System.Windows.Forms.Label label24;
		private DraleRen.Forms.ListViews.ThumbListBox thumbCareerTrack;
		private System.Windows.Forms.Label label59;
		private System.Windows.Forms.ComboBox cboCareerLevel;
		private System.Windows.Forms.Label label60;
		private DraleRen.Forms.AdjusterBar adjCareerPerformance;
		private System.Windows.Forms.Label label61;
		private System.Windows.Forms.Label lblJobInfo;
		private System.Windows.Forms.Label label63;
		private System.Windows.Forms.CheckBox chkJobDaySat;
		private System.Windows.Forms.CheckBox chkJobDayFri;
		private System.Windows.Forms.CheckBox chkJobDayThurs;
		private System.Windows.Forms.CheckBox chkJobDayWed;
		private System.Windows.Forms.CheckBox chkJobDayTues;
		private System.Windows.Forms.CheckBox chkJobDayMon;
		private System.Windows.Forms.CheckBox chkJobDaySun;
		private System.Windows.Forms.NumericUpDown numCareerPTO;
		private System.Windows.Forms.TextBox txtCareerDesc;
		private System.Windows.Forms.GroupBox grpCareerRetired;
		private System.Windows.Forms.Panel pnlCareerRetired;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.TextBox txtCareerRetiredDesc;
		private DraleRen.Forms.ListViews.ThumbListBox thumbCareerRetiredTrack;
		private System.Windows.Forms.NumericUpDown numCareerPension;
		private System.Windows.Forms.ComboBox cboCareerRetiredLevel;
		private System.Windows.Forms.Label label64;
		private System.Windows.Forms.Label label65;
		private System.Windows.Forms.Label label66;
		private System.Windows.Forms.Label lblCareerCharNotElder;
		private System.Windows.Forms.GroupBox grpCareerNPC;
		private System.Windows.Forms.TextBox txtCareerNPCDesc;
		private System.Windows.Forms.ComboBox cboCareerNPC;
		private System.Windows.Forms.RadioButton rdoCareerNPCNo;
		private System.Windows.Forms.RadioButton rdoCareerNPCYes;
		private System.Windows.Forms.Label label70;
		
		/// <summary>
		/// Owner that supplies the sim object, the job object with its career tracks, the current
		/// life stage and the m_EP1 flag. Every load and save reads through it.
		/// </summary>
		private Charred m_owner;
		/// <summary>
		/// Set at the end of LoadTab and cleared by ResetTab. While it is false, control change
		/// events leave m_isDirty alone.
		/// </summary>
		private bool m_isLoaded;
		/// <summary>
		/// Set by any change handler once loading is done. SaveTab writes nothing while it is
		/// false.
		/// </summary>
		private bool m_isDirty;
		
		/// <summary>
		/// Position of the selected item in thumbCareerTrack's filtered list, not an index into
		/// CareerTracks. -1 means no track.
		/// </summary>
		private int m_curCareerTrack;
		/// <summary>
		/// Index into the current track's level list. LoadTab stores it before selecting the track
		/// so the track handler can reselect it. -1 means no level.
		/// </summary>
		private int m_curCareerLevel;
		/// <summary>
		/// Retired-career counterpart of m_curCareerTrack: a position in thumbCareerRetiredTrack's
		/// list.
		/// </summary>
		private int m_curRetiredTrack;
		private Skybound.VisualStyles.VisualStyleProvider visualStyleProvider1;
		/// <summary>
		/// Retired-career counterpart of m_curCareerLevel. It is stored before the retired track is
		/// selected during load.
		/// </summary>
		private int m_curRetiredLevel;

		private System.ComponentModel.Container components = null;

		/// <summary>
		///    Class constructor
		/// </summary>
		public TabCareer(Charred owner)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// The owner must be stored before LoadTab or SaveTab runs, since both read all their
			// data through it. The two flags start false, so a new tab is neither loaded nor
			// dirty.
			m_owner    = owner;
			m_isLoaded = false;
			m_isDirty  = false;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// InitializeComponent never assigns components, so it stays null here and the null
			// check skips that call. base.Dispose still disposes the child controls.
			if( disposing && components != null )
            {
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.grpCareerCurrent = new System.Windows.Forms.GroupBox();
			this.lblCareerTooYoung = new System.Windows.Forms.Label();
			this.pnlCareerCurrent = new System.Windows.Forms.Panel();
			this.label24 = new System.Windows.Forms.Label();
			this.thumbCareerTrack = new DraleRen.Forms.ListViews.ThumbListBox();
			this.label59 = new System.Windows.Forms.Label();
			this.cboCareerLevel = new System.Windows.Forms.ComboBox();
			this.label60 = new System.Windows.Forms.Label();
			this.adjCareerPerformance = new DraleRen.Forms.AdjusterBar();
			this.label61 = new System.Windows.Forms.Label();
			this.lblJobInfo = new System.Windows.Forms.Label();
			this.label63 = new System.Windows.Forms.Label();
			this.chkJobDaySat = new System.Windows.Forms.CheckBox();
			this.chkJobDayFri = new System.Windows.Forms.CheckBox();
			this.chkJobDayThurs = new System.Windows.Forms.CheckBox();
			this.chkJobDayWed = new System.Windows.Forms.CheckBox();
			this.chkJobDayTues = new System.Windows.Forms.CheckBox();
			this.chkJobDayMon = new System.Windows.Forms.CheckBox();
			this.chkJobDaySun = new System.Windows.Forms.CheckBox();
			this.numCareerPTO = new System.Windows.Forms.NumericUpDown();
			this.txtCareerDesc = new System.Windows.Forms.TextBox();
			this.grpCareerRetired = new System.Windows.Forms.GroupBox();
			this.pnlCareerRetired = new System.Windows.Forms.Panel();
			this.label9 = new System.Windows.Forms.Label();
			this.txtCareerRetiredDesc = new System.Windows.Forms.TextBox();
			this.thumbCareerRetiredTrack = new DraleRen.Forms.ListViews.ThumbListBox();
			this.numCareerPension = new System.Windows.Forms.NumericUpDown();
			this.cboCareerRetiredLevel = new System.Windows.Forms.ComboBox();
			this.label64 = new System.Windows.Forms.Label();
			this.label65 = new System.Windows.Forms.Label();
			this.label66 = new System.Windows.Forms.Label();
			this.lblCareerCharNotElder = new System.Windows.Forms.Label();
			this.grpCareerNPC = new System.Windows.Forms.GroupBox();
			this.txtCareerNPCDesc = new System.Windows.Forms.TextBox();
			this.cboCareerNPC = new System.Windows.Forms.ComboBox();
			this.rdoCareerNPCNo = new System.Windows.Forms.RadioButton();
			this.rdoCareerNPCYes = new System.Windows.Forms.RadioButton();
			this.label70 = new System.Windows.Forms.Label();
			this.visualStyleProvider1 = new Skybound.VisualStyles.VisualStyleProvider();
			this.grpCareerCurrent.SuspendLayout();
			this.pnlCareerCurrent.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numCareerPTO)).BeginInit();
			this.grpCareerRetired.SuspendLayout();
			this.pnlCareerRetired.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numCareerPension)).BeginInit();
			this.grpCareerNPC.SuspendLayout();
			this.SuspendLayout();
			// 
			// grpCareerCurrent
			// 
			this.grpCareerCurrent.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
			this.grpCareerCurrent.Controls.Add(this.lblCareerTooYoung);
			this.grpCareerCurrent.Controls.Add(this.pnlCareerCurrent);
			this.grpCareerCurrent.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.grpCareerCurrent.Location = new System.Drawing.Point(10, 14);
			this.grpCareerCurrent.Name = "grpCareerCurrent";
			this.grpCareerCurrent.Size = new System.Drawing.Size(296, 392);
			this.grpCareerCurrent.TabIndex = 3;
			this.grpCareerCurrent.TabStop = false;
			this.grpCareerCurrent.Text = "Current Career";
			this.visualStyleProvider1.SetVisualStyleSupport(this.grpCareerCurrent, true);
			// 
			// lblCareerTooYoung
			// 
			this.lblCareerTooYoung.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblCareerTooYoung.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblCareerTooYoung.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(0)), ((System.Byte)(0)));
			this.lblCareerTooYoung.Location = new System.Drawing.Point(8, 24);
			this.lblCareerTooYoung.Name = "lblCareerTooYoung";
			this.lblCareerTooYoung.Size = new System.Drawing.Size(280, 16);
			this.lblCareerTooYoung.TabIndex = 0;
			this.lblCareerTooYoung.Text = "Character Not Old Enough To Work";
			this.lblCareerTooYoung.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.visualStyleProvider1.SetVisualStyleSupport(this.lblCareerTooYoung, true);
			// 
			// pnlCareerCurrent
			// 
			this.pnlCareerCurrent.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left)));
			this.pnlCareerCurrent.Controls.Add(this.label24);
			this.pnlCareerCurrent.Controls.Add(this.thumbCareerTrack);
			this.pnlCareerCurrent.Controls.Add(this.label59);
			this.pnlCareerCurrent.Controls.Add(this.cboCareerLevel);
			this.pnlCareerCurrent.Controls.Add(this.label60);
			this.pnlCareerCurrent.Controls.Add(this.adjCareerPerformance);
			this.pnlCareerCurrent.Controls.Add(this.label61);
			this.pnlCareerCurrent.Controls.Add(this.lblJobInfo);
			this.pnlCareerCurrent.Controls.Add(this.label63);
			this.pnlCareerCurrent.Controls.Add(this.chkJobDaySat);
			this.pnlCareerCurrent.Controls.Add(this.chkJobDayFri);
			this.pnlCareerCurrent.Controls.Add(this.chkJobDayThurs);
			this.pnlCareerCurrent.Controls.Add(this.chkJobDayWed);
			this.pnlCareerCurrent.Controls.Add(this.chkJobDayTues);
			this.pnlCareerCurrent.Controls.Add(this.chkJobDayMon);
			this.pnlCareerCurrent.Controls.Add(this.chkJobDaySun);
			this.pnlCareerCurrent.Controls.Add(this.numCareerPTO);
			this.pnlCareerCurrent.Controls.Add(this.txtCareerDesc);
			this.pnlCareerCurrent.Enabled = false;
			this.pnlCareerCurrent.Location = new System.Drawing.Point(8, 48);
			this.pnlCareerCurrent.Name = "pnlCareerCurrent";
			this.pnlCareerCurrent.Size = new System.Drawing.Size(280, 336);
			this.pnlCareerCurrent.TabIndex = 1;
			this.visualStyleProvider1.SetVisualStyleSupport(this.pnlCareerCurrent, true);
			// 
			// label24
			// 
			this.label24.Location = new System.Drawing.Point(8, 104);
			this.label24.Name = "label24";
			this.label24.Size = new System.Drawing.Size(64, 23);
			this.label24.TabIndex = 4;
			this.label24.Text = "Description:";
			this.label24.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label24, true);
			// 
			// thumbCareerTrack
			// 
			this.thumbCareerTrack.DescriptionColor = System.Drawing.Color.Gray;
			this.thumbCareerTrack.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.thumbCareerTrack.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.thumbCareerTrack.ItemHeight = 48;
			this.thumbCareerTrack.Location = new System.Drawing.Point(72, 8);
			this.thumbCareerTrack.Name = "thumbCareerTrack";
			this.thumbCareerTrack.Size = new System.Drawing.Size(200, 54);
			this.thumbCareerTrack.TabIndex = 1;
			this.thumbCareerTrack.ThumbSize = new System.Drawing.Size(32, 32);
			this.thumbCareerTrack.SelectedIndexChanged += new System.EventHandler(this.thumbCareerTrack_SelectedIndexChanged);
			// 
			// label59
			// 
			this.label59.Location = new System.Drawing.Point(8, 8);
			this.label59.Name = "label59";
			this.label59.Size = new System.Drawing.Size(48, 23);
			this.label59.TabIndex = 0;
			this.label59.Text = "Career:";
			this.label59.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label59, true);
			// 
			// cboCareerLevel
			// 
			this.cboCareerLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboCareerLevel.Location = new System.Drawing.Point(72, 72);
			this.cboCareerLevel.Name = "cboCareerLevel";
			this.cboCareerLevel.Size = new System.Drawing.Size(200, 21);
			this.cboCareerLevel.TabIndex = 3;
			this.cboCareerLevel.SelectedIndexChanged += new System.EventHandler(this.cboCareerLevel_SelectedIndexChanged);
			// 
			// label60
			// 
			this.label60.Location = new System.Drawing.Point(8, 72);
			this.label60.Name = "label60";
			this.label60.Size = new System.Drawing.Size(48, 23);
			this.label60.TabIndex = 2;
			this.label60.Text = "Job:";
			this.label60.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label60, true);
			// 
			// adjCareerPerformance
			// 
			this.adjCareerPerformance.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.adjCareerPerformance.BackColor = System.Drawing.Color.White;
			this.adjCareerPerformance.BackGradEnd = System.Drawing.Color.LightGray;
			this.adjCareerPerformance.BackGradStart = System.Drawing.Color.Gray;
			this.adjCareerPerformance.BarBlend = 128;
			this.adjCareerPerformance.BarColor = System.Drawing.Color.DarkGray;
			this.adjCareerPerformance.BarGradEnd = System.Drawing.Color.DarkGray;
			this.adjCareerPerformance.BarGradient = true;
			this.adjCareerPerformance.BarGradStart = System.Drawing.Color.WhiteSmoke;
			this.adjCareerPerformance.BarType = DraleRen.Forms.AdjusterBarType.Indicator;
			this.adjCareerPerformance.BorderColor = System.Drawing.Color.DarkGray;
			this.adjCareerPerformance.HatchColor1 = System.Drawing.SystemColors.Control;
			this.adjCareerPerformance.HatchColor2 = System.Drawing.SystemColors.ControlDark;
			this.adjCareerPerformance.Location = new System.Drawing.Point(88, 168);
			this.adjCareerPerformance.Maximum = 100;
			this.adjCareerPerformance.Minimum = -100;
			this.adjCareerPerformance.Name = "adjCareerPerformance";
			this.adjCareerPerformance.Padding = 0;
			this.adjCareerPerformance.RuleColor = System.Drawing.Color.Black;
			this.adjCareerPerformance.RuleCount = 1;
			this.adjCareerPerformance.Size = new System.Drawing.Size(168, 23);
			this.adjCareerPerformance.StepCount = 10;
			this.adjCareerPerformance.StepPadding = 2;
			this.adjCareerPerformance.TabIndex = 7;
			this.adjCareerPerformance.Text = "adjusterBar2";
			this.adjCareerPerformance.ThumbWidth = 10;
			this.adjCareerPerformance.Value1 = 0;
			this.adjCareerPerformance.Value2 = 0;
			this.adjCareerPerformance.ValuesChanged += new DraleRen.Forms.DualValueChangedEventHandler(this.adjCareerPerformance_ValuesChanged);
			// 
			// label61
			// 
			this.label61.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.label61.Location = new System.Drawing.Point(8, 168);
			this.label61.Name = "label61";
			this.label61.Size = new System.Drawing.Size(72, 23);
			this.label61.TabIndex = 6;
			this.label61.Text = "Performance:";
			this.label61.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label61, true);
			// 
			// lblJobInfo
			// 
			this.lblJobInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.lblJobInfo.Location = new System.Drawing.Point(24, 216);
			this.lblJobInfo.Name = "lblJobInfo";
			this.lblJobInfo.Size = new System.Drawing.Size(240, 16);
			this.lblJobInfo.TabIndex = 8;
			this.lblJobInfo.Text = "Days - 8am to 5pm - $100";
			this.lblJobInfo.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.visualStyleProvider1.SetVisualStyleSupport(this.lblJobInfo, true);
			// 
			// label63
			// 
			this.label63.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.label63.Location = new System.Drawing.Point(56, 288);
			this.label63.Name = "label63";
			this.label63.Size = new System.Drawing.Size(80, 23);
			this.label63.TabIndex = 16;
			this.label63.Text = "Vacation Days:";
			this.label63.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label63, true);
			// 
			// chkJobDaySat
			// 
			this.chkJobDaySat.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.chkJobDaySat.AutoCheck = false;
			this.chkJobDaySat.CheckAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.chkJobDaySat.Enabled = false;
			this.chkJobDaySat.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkJobDaySat.Location = new System.Drawing.Point(240, 240);
			this.chkJobDaySat.Name = "chkJobDaySat";
			this.chkJobDaySat.Size = new System.Drawing.Size(16, 32);
			this.chkJobDaySat.TabIndex = 15;
			this.chkJobDaySat.Text = "S";
			this.chkJobDaySat.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.visualStyleProvider1.SetVisualStyleSupport(this.chkJobDaySat, true);
			// 
			// chkJobDayFri
			// 
			this.chkJobDayFri.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.chkJobDayFri.AutoCheck = false;
			this.chkJobDayFri.CheckAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.chkJobDayFri.Enabled = false;
			this.chkJobDayFri.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkJobDayFri.Location = new System.Drawing.Point(200, 240);
			this.chkJobDayFri.Name = "chkJobDayFri";
			this.chkJobDayFri.Size = new System.Drawing.Size(16, 32);
			this.chkJobDayFri.TabIndex = 14;
			this.chkJobDayFri.Text = "F";
			this.chkJobDayFri.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.visualStyleProvider1.SetVisualStyleSupport(this.chkJobDayFri, true);
			// 
			// chkJobDayThurs
			// 
			this.chkJobDayThurs.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.chkJobDayThurs.AutoCheck = false;
			this.chkJobDayThurs.CheckAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.chkJobDayThurs.Enabled = false;
			this.chkJobDayThurs.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkJobDayThurs.Location = new System.Drawing.Point(168, 240);
			this.chkJobDayThurs.Name = "chkJobDayThurs";
			this.chkJobDayThurs.Size = new System.Drawing.Size(16, 32);
			this.chkJobDayThurs.TabIndex = 13;
			this.chkJobDayThurs.Text = "T";
			this.chkJobDayThurs.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.visualStyleProvider1.SetVisualStyleSupport(this.chkJobDayThurs, true);
			// 
			// chkJobDayWed
			// 
			this.chkJobDayWed.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.chkJobDayWed.AutoCheck = false;
			this.chkJobDayWed.CheckAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.chkJobDayWed.Enabled = false;
			this.chkJobDayWed.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkJobDayWed.Location = new System.Drawing.Point(136, 240);
			this.chkJobDayWed.Name = "chkJobDayWed";
			this.chkJobDayWed.Size = new System.Drawing.Size(16, 32);
			this.chkJobDayWed.TabIndex = 12;
			this.chkJobDayWed.Text = "W";
			this.chkJobDayWed.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.visualStyleProvider1.SetVisualStyleSupport(this.chkJobDayWed, true);
			// 
			// chkJobDayTues
			// 
			this.chkJobDayTues.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.chkJobDayTues.AutoCheck = false;
			this.chkJobDayTues.CheckAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.chkJobDayTues.Enabled = false;
			this.chkJobDayTues.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkJobDayTues.Location = new System.Drawing.Point(104, 240);
			this.chkJobDayTues.Name = "chkJobDayTues";
			this.chkJobDayTues.Size = new System.Drawing.Size(16, 32);
			this.chkJobDayTues.TabIndex = 11;
			this.chkJobDayTues.Text = "T";
			this.chkJobDayTues.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.visualStyleProvider1.SetVisualStyleSupport(this.chkJobDayTues, true);
			// 
			// chkJobDayMon
			// 
			this.chkJobDayMon.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.chkJobDayMon.AutoCheck = false;
			this.chkJobDayMon.CheckAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.chkJobDayMon.Enabled = false;
			this.chkJobDayMon.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkJobDayMon.Location = new System.Drawing.Point(72, 240);
			this.chkJobDayMon.Name = "chkJobDayMon";
			this.chkJobDayMon.Size = new System.Drawing.Size(16, 32);
			this.chkJobDayMon.TabIndex = 10;
			this.chkJobDayMon.Text = "M";
			this.chkJobDayMon.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.visualStyleProvider1.SetVisualStyleSupport(this.chkJobDayMon, true);
			// 
			// chkJobDaySun
			// 
			this.chkJobDaySun.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.chkJobDaySun.AutoCheck = false;
			this.chkJobDaySun.CheckAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.chkJobDaySun.Enabled = false;
			this.chkJobDaySun.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkJobDaySun.Location = new System.Drawing.Point(32, 240);
			this.chkJobDaySun.Name = "chkJobDaySun";
			this.chkJobDaySun.Size = new System.Drawing.Size(16, 32);
			this.chkJobDaySun.TabIndex = 9;
			this.chkJobDaySun.Text = "S";
			this.chkJobDaySun.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.visualStyleProvider1.SetVisualStyleSupport(this.chkJobDaySun, true);
			// 
			// numCareerPTO
			// 
			this.numCareerPTO.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.numCareerPTO.Enabled = false;
			this.numCareerPTO.Location = new System.Drawing.Point(136, 288);
			this.numCareerPTO.Maximum = new System.Decimal(new int[] {
																		 10,
																		 0,
																		 0,
																		 0});
			this.numCareerPTO.Name = "numCareerPTO";
			this.numCareerPTO.Size = new System.Drawing.Size(56, 20);
			this.numCareerPTO.TabIndex = 17;
			this.numCareerPTO.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.visualStyleProvider1.SetVisualStyleSupport(this.numCareerPTO, true);
			// 
			// txtCareerDesc
			// 
			this.txtCareerDesc.AcceptsReturn = true;
			this.txtCareerDesc.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left)));
			this.txtCareerDesc.Location = new System.Drawing.Point(72, 104);
			this.txtCareerDesc.Multiline = true;
			this.txtCareerDesc.Name = "txtCareerDesc";
			this.txtCareerDesc.ReadOnly = true;
			this.txtCareerDesc.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtCareerDesc.Size = new System.Drawing.Size(200, 48);
			this.txtCareerDesc.TabIndex = 5;
			this.txtCareerDesc.Text = "";
			this.visualStyleProvider1.SetVisualStyleSupport(this.txtCareerDesc, true);
			// 
			// grpCareerRetired
			// 
			this.grpCareerRetired.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
			this.grpCareerRetired.Controls.Add(this.pnlCareerRetired);
			this.grpCareerRetired.Controls.Add(this.lblCareerCharNotElder);
			this.grpCareerRetired.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.grpCareerRetired.Location = new System.Drawing.Point(322, 14);
			this.grpCareerRetired.Name = "grpCareerRetired";
			this.grpCareerRetired.Size = new System.Drawing.Size(296, 248);
			this.grpCareerRetired.TabIndex = 4;
			this.grpCareerRetired.TabStop = false;
			this.grpCareerRetired.Text = "Retired Career";
			this.visualStyleProvider1.SetVisualStyleSupport(this.grpCareerRetired, true);
			// 
			// pnlCareerRetired
			// 
			this.pnlCareerRetired.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left)));
			this.pnlCareerRetired.Controls.Add(this.label9);
			this.pnlCareerRetired.Controls.Add(this.txtCareerRetiredDesc);
			this.pnlCareerRetired.Controls.Add(this.thumbCareerRetiredTrack);
			this.pnlCareerRetired.Controls.Add(this.numCareerPension);
			this.pnlCareerRetired.Controls.Add(this.cboCareerRetiredLevel);
			this.pnlCareerRetired.Controls.Add(this.label64);
			this.pnlCareerRetired.Controls.Add(this.label65);
			this.pnlCareerRetired.Controls.Add(this.label66);
			this.pnlCareerRetired.Enabled = false;
			this.pnlCareerRetired.Location = new System.Drawing.Point(8, 48);
			this.pnlCareerRetired.Name = "pnlCareerRetired";
			this.pnlCareerRetired.Size = new System.Drawing.Size(280, 192);
			this.pnlCareerRetired.TabIndex = 1;
			this.visualStyleProvider1.SetVisualStyleSupport(this.pnlCareerRetired, true);
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(8, 104);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(64, 23);
			this.label9.TabIndex = 4;
			this.label9.Text = "Description:";
			this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label9, true);
			// 
			// txtCareerRetiredDesc
			// 
			this.txtCareerRetiredDesc.AcceptsReturn = true;
			this.txtCareerRetiredDesc.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left)));
			this.txtCareerRetiredDesc.Location = new System.Drawing.Point(72, 104);
			this.txtCareerRetiredDesc.Multiline = true;
			this.txtCareerRetiredDesc.Name = "txtCareerRetiredDesc";
			this.txtCareerRetiredDesc.ReadOnly = true;
			this.txtCareerRetiredDesc.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtCareerRetiredDesc.Size = new System.Drawing.Size(200, 48);
			this.txtCareerRetiredDesc.TabIndex = 5;
			this.txtCareerRetiredDesc.Text = "";
			this.visualStyleProvider1.SetVisualStyleSupport(this.txtCareerRetiredDesc, true);
			// 
			// thumbCareerRetiredTrack
			// 
			this.thumbCareerRetiredTrack.DescriptionColor = System.Drawing.Color.Gray;
			this.thumbCareerRetiredTrack.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.thumbCareerRetiredTrack.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.thumbCareerRetiredTrack.ItemHeight = 48;
			this.thumbCareerRetiredTrack.Location = new System.Drawing.Point(72, 8);
			this.thumbCareerRetiredTrack.Name = "thumbCareerRetiredTrack";
			this.thumbCareerRetiredTrack.Size = new System.Drawing.Size(200, 54);
			this.thumbCareerRetiredTrack.TabIndex = 1;
			this.thumbCareerRetiredTrack.ThumbSize = new System.Drawing.Size(32, 32);
			this.thumbCareerRetiredTrack.SelectedIndexChanged += new System.EventHandler(this.thumbCareerRetiredTrack_SelectedIndexChanged);
			// 
			// numCareerPension
			// 
			this.numCareerPension.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.numCareerPension.Location = new System.Drawing.Point(72, 168);
			this.numCareerPension.Maximum = new System.Decimal(new int[] {
																			 65535,
																			 0,
																			 0,
																			 0});
			this.numCareerPension.Name = "numCareerPension";
			this.numCareerPension.Size = new System.Drawing.Size(64, 20);
			this.numCareerPension.TabIndex = 7;
			this.numCareerPension.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.numCareerPension.ThousandsSeparator = true;
			this.visualStyleProvider1.SetVisualStyleSupport(this.numCareerPension, true);
			this.numCareerPension.ValueChanged += new System.EventHandler(this.numCareerPension_ValueChanged);
			// 
			// cboCareerRetiredLevel
			// 
			this.cboCareerRetiredLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboCareerRetiredLevel.Location = new System.Drawing.Point(72, 72);
			this.cboCareerRetiredLevel.Name = "cboCareerRetiredLevel";
			this.cboCareerRetiredLevel.Size = new System.Drawing.Size(200, 21);
			this.cboCareerRetiredLevel.TabIndex = 3;
			this.cboCareerRetiredLevel.SelectedIndexChanged += new System.EventHandler(this.cboCareerRetiredLevel_SelectedIndexChanged);
			// 
			// label64
			// 
			this.label64.Location = new System.Drawing.Point(8, 8);
			this.label64.Name = "label64";
			this.label64.Size = new System.Drawing.Size(48, 23);
			this.label64.TabIndex = 0;
			this.label64.Text = "Career:";
			this.label64.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label64, true);
			// 
			// label65
			// 
			this.label65.Location = new System.Drawing.Point(8, 72);
			this.label65.Name = "label65";
			this.label65.Size = new System.Drawing.Size(48, 23);
			this.label65.TabIndex = 2;
			this.label65.Text = "Job:";
			this.label65.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label65, true);
			// 
			// label66
			// 
			this.label66.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.label66.Location = new System.Drawing.Point(8, 168);
			this.label66.Name = "label66";
			this.label66.Size = new System.Drawing.Size(64, 23);
			this.label66.TabIndex = 6;
			this.label66.Text = "Pension: $";
			this.label66.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label66, true);
			// 
			// lblCareerCharNotElder
			// 
			this.lblCareerCharNotElder.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblCareerCharNotElder.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblCareerCharNotElder.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(0)), ((System.Byte)(0)));
			this.lblCareerCharNotElder.Location = new System.Drawing.Point(8, 24);
			this.lblCareerCharNotElder.Name = "lblCareerCharNotElder";
			this.lblCareerCharNotElder.Size = new System.Drawing.Size(280, 16);
			this.lblCareerCharNotElder.TabIndex = 0;
			this.lblCareerCharNotElder.Text = "Character Not Elder";
			this.lblCareerCharNotElder.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.visualStyleProvider1.SetVisualStyleSupport(this.lblCareerCharNotElder, true);
			// 
			// grpCareerNPC
			// 
			this.grpCareerNPC.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.grpCareerNPC.Controls.Add(this.txtCareerNPCDesc);
			this.grpCareerNPC.Controls.Add(this.cboCareerNPC);
			this.grpCareerNPC.Controls.Add(this.rdoCareerNPCNo);
			this.grpCareerNPC.Controls.Add(this.rdoCareerNPCYes);
			this.grpCareerNPC.Controls.Add(this.label70);
			this.grpCareerNPC.Enabled = false;
			this.grpCareerNPC.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.grpCareerNPC.Location = new System.Drawing.Point(322, 270);
			this.grpCareerNPC.Name = "grpCareerNPC";
			this.grpCareerNPC.Size = new System.Drawing.Size(296, 136);
			this.grpCareerNPC.TabIndex = 5;
			this.grpCareerNPC.TabStop = false;
			this.visualStyleProvider1.SetVisualStyleSupport(this.grpCareerNPC, true);
			// 
			// txtCareerNPCDesc
			// 
			this.txtCareerNPCDesc.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.txtCareerNPCDesc.Location = new System.Drawing.Point(8, 56);
			this.txtCareerNPCDesc.Multiline = true;
			this.txtCareerNPCDesc.Name = "txtCareerNPCDesc";
			this.txtCareerNPCDesc.ReadOnly = true;
			this.txtCareerNPCDesc.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtCareerNPCDesc.Size = new System.Drawing.Size(280, 72);
			this.txtCareerNPCDesc.TabIndex = 4;
			this.txtCareerNPCDesc.Text = "";
			this.visualStyleProvider1.SetVisualStyleSupport(this.txtCareerNPCDesc, true);
			// 
			// cboCareerNPC
			// 
			this.cboCareerNPC.Location = new System.Drawing.Point(168, 24);
			this.cboCareerNPC.Name = "cboCareerNPC";
			this.cboCareerNPC.Size = new System.Drawing.Size(121, 21);
			this.cboCareerNPC.TabIndex = 3;
			this.cboCareerNPC.SelectedIndexChanged += new System.EventHandler(this.cboCareerNPC_SelectedIndexChanged);
			// 
			// rdoCareerNPCNo
			// 
			this.rdoCareerNPCNo.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.rdoCareerNPCNo.Location = new System.Drawing.Point(120, 24);
			this.rdoCareerNPCNo.Name = "rdoCareerNPCNo";
			this.rdoCareerNPCNo.Size = new System.Drawing.Size(48, 24);
			this.rdoCareerNPCNo.TabIndex = 2;
			this.rdoCareerNPCNo.Text = "No";
			this.visualStyleProvider1.SetVisualStyleSupport(this.rdoCareerNPCNo, true);
			this.rdoCareerNPCNo.CheckedChanged += new System.EventHandler(this.rdoCareerNPC_CheckedChanged);
			// 
			// rdoCareerNPCYes
			// 
			this.rdoCareerNPCYes.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.rdoCareerNPCYes.Location = new System.Drawing.Point(72, 24);
			this.rdoCareerNPCYes.Name = "rdoCareerNPCYes";
			this.rdoCareerNPCYes.Size = new System.Drawing.Size(48, 24);
			this.rdoCareerNPCYes.TabIndex = 1;
			this.rdoCareerNPCYes.Text = "Yes";
			this.visualStyleProvider1.SetVisualStyleSupport(this.rdoCareerNPCYes, true);
			this.rdoCareerNPCYes.CheckedChanged += new System.EventHandler(this.rdoCareerNPC_CheckedChanged);
			// 
			// label70
			// 
			this.label70.Location = new System.Drawing.Point(16, 24);
			this.label70.Name = "label70";
			this.label70.Size = new System.Drawing.Size(64, 23);
			this.label70.TabIndex = 0;
			this.label70.Text = "NPC Sim?";
			this.label70.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label70, true);
			// 
			// TabCareer
			// 
			this.Controls.Add(this.grpCareerCurrent);
			this.Controls.Add(this.grpCareerRetired);
			this.Controls.Add(this.grpCareerNPC);
			this.Name = "TabCareer";
			this.Size = new System.Drawing.Size(628, 420);
			this.visualStyleProvider1.SetVisualStyleSupport(this, true);
			this.grpCareerCurrent.ResumeLayout(false);
			this.pnlCareerCurrent.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.numCareerPTO)).EndInit();
			this.grpCareerRetired.ResumeLayout(false);
			this.pnlCareerRetired.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.numCareerPension)).EndInit();
			this.grpCareerNPC.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		
		/// <summary>
		/// True if tab loaded, false otherwise
		/// </summary>
		public bool IsLoaded
		{
			// The owner can change this flag directly. If it is true while LoadTab runs, the
			// selections made there mark the tab dirty.
			get { return m_isLoaded; }
			set { m_isLoaded = value; }
		}
		
		/// <summary>
		/// True if tab dirty, false otherwise
		/// </summary>
		public bool IsDirty
		{
			// SaveTab does not clear this flag after writing. Only ResetTab or this setter clears
			// it.
			get { return m_isDirty; }
			set { m_isDirty = value; }
		}

		/// <summary>
		/// Method to load the tab with data
		/// </summary>
		internal void LoadTab()
		{
			int            i;
			ThumbListItem  item;
			CareerInfo     career;
			CareerTrack    track;
			
			// SaveTab later edits this same CareerInfo from the sim object and saves it.
			career = m_owner.m_simObj.CareerInfo;
			
			// Current Career
			thumbCareerTrack.BeginUpdate();
			thumbCareerTrack.Items.Clear();
			// Reset before the list is filled, so a life stage with no matching track keeps no
			// stale position.
			m_curCareerTrack = -1;
			// Adults get the adult tracks. Graduate tracks are shown only when m_EP1 is set.
			if (m_owner.m_curLifeStage == SimLifeStage.Adult)
			{
				if (m_owner.m_EP1)
				{
					for (i = 0; i < m_owner.m_jobObj.CareerTracks.Count; i++)
					{
						if (m_owner.m_jobObj.CareerTracks[i].IsAdult)
						{
							item = new ThumbListItem("<CareerName>");
							item.Text  = m_owner.m_jobObj.CareerTracks[i].Name;
							item.Thumb = m_owner.m_jobObj.CareerTracks[i].Thumb;
							item.Tag   = m_owner.m_jobObj.CareerTracks[i];
							thumbCareerTrack.Items.Add(item);
						}
					}
				}
				else
				{
					for (i = 0; i < m_owner.m_jobObj.CareerTracks.Count; i++)
					{
						if ((m_owner.m_jobObj.CareerTracks[i].IsAdult) && (!m_owner.m_jobObj.CareerTracks[i].IsGraduate))
						{
							item = new ThumbListItem("<CareerName>");
							item.Text  = m_owner.m_jobObj.CareerTracks[i].Name;
							item.Thumb = m_owner.m_jobObj.CareerTracks[i].Thumb;
							item.Tag   = m_owner.m_jobObj.CareerTracks[i];
							thumbCareerTrack.Items.Add(item);
						}
					}
				}
			}
			else if ((m_owner.m_curLifeStage == SimLifeStage.YoungAdult) || (m_owner.m_curLifeStage == SimLifeStage.Elder))
			{
				// Young adults and elders get the entry at index 0 first, whatever its IsAdult
				// value, and then every non-adult track. CareerTracks must hold at least one
				// entry, or this indexing throws.
				item = new ThumbListItem("<CareerName>");
				item.Text  = m_owner.m_jobObj.CareerTracks[0].Name;
				item.Thumb = m_owner.m_jobObj.CareerTracks[0].Thumb;
				item.Tag   = m_owner.m_jobObj.CareerTracks[0];
				thumbCareerTrack.Items.Add(item);
				// Starting at 1 keeps entry 0 from being listed twice when it is itself non-adult.
				for (i = 1; i < m_owner.m_jobObj.CareerTracks.Count; i++)
				{
					if (!m_owner.m_jobObj.CareerTracks[i].IsAdult)
					{
						item = new ThumbListItem("<CareerName>");
						item.Text  = m_owner.m_jobObj.CareerTracks[i].Name;
						item.Thumb = m_owner.m_jobObj.CareerTracks[i].Thumb;
						item.Tag   = m_owner.m_jobObj.CareerTracks[i];
						thumbCareerTrack.Items.Add(item);
					}
				}
			}
			// Any other life stage reaches this point with an empty list.
			thumbCareerTrack.EndUpdate();
			// Only these three life stages can hold a current career. Any other stage disables the
			// panel and clears the selection.
			if ((m_owner.m_curLifeStage == SimLifeStage.YoungAdult) || (m_owner.m_curLifeStage == SimLifeStage.Adult) || (m_owner.m_curLifeStage == SimLifeStage.Elder))
			{
				lblCareerTooYoung.Visible = false;
				pnlCareerCurrent.Enabled = true;
				// The stored track GUID is matched against the filtered list. If nothing matches,
				// the index stays -1 and no track is selected.
				for (i = 0; i < thumbCareerTrack.Items.Count; i++)
				{
					item = new ThumbListItem("<CareerName>");
					item = (ThumbListItem)thumbCareerTrack.Items[i];
					track = (CareerTrack)item.Tag;
					// The first item whose track GUID equals the stored one is selected, and the
					// search stops there.
					if (track.GUID == career.Track)
					{
						m_curCareerTrack = i;
						break;
					}
				}
				// The level must be stored before the track is selected. Selecting the track
				// refills the level list and then selects m_curCareerLevel, so setting the level
				// afterwards would leave the old value on screen.
				m_curCareerLevel = career.Level;
				thumbCareerTrack.SelectedIndex = m_curCareerTrack;
			}
			else
			{
				lblCareerTooYoung.Visible = true;
				pnlCareerCurrent.Enabled = false;
				m_curCareerTrack = -1;
				m_curCareerLevel = -1;
				// Selecting -1 runs the track handler's else branch, which disables and clears the
				// level list.
				thumbCareerTrack.SelectedIndex = m_curCareerTrack;
			}
			// Performance is shown for every life stage, including when the panel is disabled.
			adjCareerPerformance.Value1 = career.Performance;

			// Retired Career
			thumbCareerRetiredTrack.BeginUpdate();
			// The retired list is filled for every life stage and filtered only by m_EP1, like the
			// adult list. The panel's enabled state below is what limits editing to elders.
			thumbCareerRetiredTrack.Items.Clear();
			if (m_owner.m_EP1)
			{
				for (i = 0; i < m_owner.m_jobObj.CareerTracks.Count; i++)
				{
					if (m_owner.m_jobObj.CareerTracks[i].IsAdult)
					{
						item = new ThumbListItem("<CareerName>");
						item.Text  = m_owner.m_jobObj.CareerTracks[i].Name;
						item.Thumb = m_owner.m_jobObj.CareerTracks[i].Thumb;
						item.Tag   = m_owner.m_jobObj.CareerTracks[i];
						thumbCareerRetiredTrack.Items.Add(item);
					}
				}
			}
			else
			{
				for (i = 0; i < m_owner.m_jobObj.CareerTracks.Count; i++)
				{
					if ((m_owner.m_jobObj.CareerTracks[i].IsAdult) && (!m_owner.m_jobObj.CareerTracks[i].IsGraduate))
					{
						item = new ThumbListItem("<CareerName>");
						item.Text  = m_owner.m_jobObj.CareerTracks[i].Name;
						item.Thumb = m_owner.m_jobObj.CareerTracks[i].Thumb;
						item.Tag   = m_owner.m_jobObj.CareerTracks[i];
						thumbCareerRetiredTrack.Items.Add(item);
					}
				}
			}
			thumbCareerRetiredTrack.EndUpdate();
			if (m_owner.m_curLifeStage == SimLifeStage.Elder)
			{
				lblCareerCharNotElder.Visible = false;
				pnlCareerRetired.Enabled = true;
				// Same ordering as the current career: the retired level is read by the track
				// handler while the track selection below is applied.
				m_curRetiredLevel = career.RetiredLevel;
				// Reset before searching, so an unmatched GUID leaves no retired track selected.
				m_curRetiredTrack = -1;
				for (i = 0; i < thumbCareerRetiredTrack.Items.Count; i++)
				{
					item = (ThumbListItem)thumbCareerRetiredTrack.Items[i];
					track = (CareerTrack)item.Tag;
					if (track.GUID == career.RetiredTrack)
					{
						m_curRetiredTrack = i;
						break;
					}
				}
				thumbCareerRetiredTrack.SelectedIndex = m_curRetiredTrack;
				// Setting Value outside the control's 0..65535 range throws
				// ArgumentOutOfRangeException.
				numCareerPension.Value = career.Pension;
			}
			else
			{
				lblCareerCharNotElder.Visible = true;
				pnlCareerRetired.Enabled = false;
				m_curRetiredTrack = -1;
				m_curRetiredLevel = -1;
				thumbCareerRetiredTrack.SelectedIndex = -1;
				// The retired level is cleared directly as well as through the track selection, so
				// no retired level stays selected.
				cboCareerRetiredLevel.SelectedIndex = -1;
				// A non-elder always shows a zero pension. SaveTab writes retired fields only for
				// elders, so this zero is never saved from here.
				numCareerPension.Value = 0;
			}
			
			// NPC Career
			cboCareerNPC.BeginUpdate();
			// The list is rebuilt on every load, so earlier entries and any selection are
			// discarded.
			cboCareerNPC.Items.Clear();
			// The order of these names fixes the list indices that the NPCType switch below and
			// the description switch rely on. Inserting or reordering entries means updating both
			// switches.
			cboCareerNPC.Items.AddRange(new string[] {
				"Burglar",
				"Driver",
				"Police",
				"Exterminator",
				"Fireman",
				"Gardener",
				"Grim Reaper",
				"Headmaster",
				"Maid",
				"Mail Carrier",
				"Newsteen",
				"Repoman",
				"Cashier",
				"Therapist"
			});
			// The extra nine entries take indices 14 to 22. Without m_EP1 those indices do not
			// exist in the list.
			if (m_owner.m_EP1)
			{
				cboCareerNPC.Items.AddRange(new string[] {
					"UNI Unknown",
					"UNI Coach",
					"UNI Cafeteria",
					"UNI Cashier",
					"UNI Professor",
					"UNI Evil Mascot",
					"UNI Cheerleader",
					"UNI Good Mascot",
					"UNI Evil Coach"
				});
			}
			cboCareerNPC.EndUpdate();
			// An NPCType of 0 is read as not an NPC. Any other value checks Yes, which enables the
			// role list through rdoCareerNPC_CheckedChanged.
			if (m_owner.m_simObj.m_pdat.Entry.NPCType != 0)
			{
				rdoCareerNPCYes.Checked = true;
				// Each stored NPCType code maps to its position in the name list above. Codes that
				// have no entry, including 218, leave the list with no selection.
				switch(m_owner.m_simObj.m_pdat.Entry.NPCType)
				{
					// Example: a stored NPCType of 9 selects index 2, which is "Police" in the
					// list above.
					case 4: cboCareerNPC.SelectedIndex = 0; break;
					case 5: cboCareerNPC.SelectedIndex = 1; break;
					case 9: cboCareerNPC.SelectedIndex = 2; break;
					case 11: cboCareerNPC.SelectedIndex = 3; break;
					case 12: cboCareerNPC.SelectedIndex = 4; break;
					case 13: cboCareerNPC.SelectedIndex = 5; break;
					case 15: cboCareerNPC.SelectedIndex = 6; break;
					case 17: cboCareerNPC.SelectedIndex = 7; break;
					case 19: cboCareerNPC.SelectedIndex = 8; break;
					case 20: cboCareerNPC.SelectedIndex = 9; break;
					case 22: cboCareerNPC.SelectedIndex = 10; break;
					case 26: cboCareerNPC.SelectedIndex = 11; break;
					case 31: cboCareerNPC.SelectedIndex = 12; break;
					case 32: cboCareerNPC.SelectedIndex = 13; break;
					case 6: cboCareerNPC.SelectedIndex = 14; break;
					case 7: cboCareerNPC.SelectedIndex = 15; break;
					case 8: cboCareerNPC.SelectedIndex = 16; break;
					case 14: cboCareerNPC.SelectedIndex = 17; break;
					case 24: cboCareerNPC.SelectedIndex = 18; break;
					case 25: cboCareerNPC.SelectedIndex = 19; break;
					case 27: cboCareerNPC.SelectedIndex = 20; break;
					case 28: cboCareerNPC.SelectedIndex = 21; break;
					case 33: cboCareerNPC.SelectedIndex = 22; break;
					case 218: cboCareerNPC.SelectedIndex = -1; break;
					default: cboCareerNPC.SelectedIndex = -1; break;
				}
			}
			else
			{
				// With No checked, a -1 selection gives a blank description rather than the
				// unknown-type text.
				rdoCareerNPCNo.Checked = true;
				cboCareerNPC.SelectedIndex = -1;
			}
			// The flag is raised only after every control is filled, so the change events fired by
			// the selections made above do not mark the tab dirty. Setting it earlier would make a
			// plain load look like an edit.
			m_isLoaded = true;
		}
		
		/// <summary>
		/// Method to save the tab data
		/// </summary>
		internal void SaveTab()
		{
			// Nothing is written unless a change event fired after loading finished.
			if (m_isDirty)
			{
				CareerInfo career;
				ThumbListItem item;
				CareerTrack track;
			
				// Fields are written into the sim object's CareerInfo and saved at the end of this
				// block.
				career = m_owner.m_simObj.CareerInfo;
			
				item = new ThumbListItem("<placeholder>");
				// Current career fields are written only for the stages that can work. Younger
				// characters keep their stored values.
				if ((m_owner.m_curLifeStage == SimLifeStage.YoungAdult) || (m_owner.m_curLifeStage == SimLifeStage.Adult) || (m_owner.m_curLifeStage == SimLifeStage.Elder))
				{
					// A missing selection falls back to the first list entry and level 0 so that
					// the indexing below gets a real position. This still needs the track list to
					// hold at least one item.
					if (m_curCareerTrack == -1) m_curCareerTrack = 0;
					if (m_curCareerLevel == -1) m_curCareerLevel = 0;
					// m_curCareerTrack is a position in the filtered list built by LoadTab, not an
					// index into CareerTracks. The GUID is therefore read from the item's Tag.
					item = (ThumbListItem)thumbCareerTrack.Items[m_curCareerTrack];
					track = (CareerTrack)item.Tag;
					career.Track = track.GUID;
					// The level is kept as an int here and narrowed on save. It is ushort for the
					// current career and short for the retired career at line 975.
					career.Level = (ushort)m_curCareerLevel;
					// Value1 stays within -100..100, the adjuster's range, so it fits a short.
					career.Performance = (short)adjCareerPerformance.Value1;
				}
				// Elders pass both checks, so both their current and retired careers are written.
				if (m_owner.m_curLifeStage == SimLifeStage.Elder)
				{
					if (m_curRetiredTrack == -1) m_curRetiredTrack = 0;
					if (m_curRetiredLevel == -1) m_curRetiredLevel = 0;
					item = (ThumbListItem)thumbCareerRetiredTrack.Items[m_curRetiredTrack];
					track = (CareerTrack)item.Tag;
					// The retired GUID comes from the Tag of the item at the retired position, in
					// the same way as for the current career.
					career.RetiredTrack = track.GUID;
					career.RetiredLevel = (short)m_curRetiredLevel;
					// The pension control allows at most 65535, which is also the largest ushort,
					// so the cast keeps the value.
					career.Pension = (ushort)numCareerPension.Value;
				}
				
				// Only the career info is saved here. The NPC choice on this tab is shown but not
				// written back.
				career.Save();
			}
		}
		
		/// <summary>
		/// Method to reset the tab data
		/// </summary>
		internal void ResetTab()
		{
			// Both tracking fields return to -1 so that the next load starts with no track or
			// level selected.
			m_curCareerTrack = -1;
			// The lists are emptied here and rebuilt by the next LoadTab.
			thumbCareerTrack.Items.Clear();
			m_curCareerLevel = -1;
			cboCareerLevel.Items.Clear();
			adjCareerPerformance.Value1 = 0;
			lblJobInfo.Text = "Days - N/A - $0";
			chkJobDayMon.Checked = false;
			chkJobDayTues.Checked = false;
			chkJobDayWed.Checked = false;
			chkJobDayThurs.Checked = false;
			chkJobDayFri.Checked = false;
			chkJobDaySat.Checked = false;
			chkJobDaySun.Checked = false;
			txtCareerDesc.Text = "";
			pnlCareerRetired.Enabled = false;
			lblCareerCharNotElder.Visible = true;
			m_curRetiredTrack = -1;
			thumbCareerRetiredTrack.Items.Clear();
			m_curRetiredLevel = -1;
			cboCareerRetiredLevel.Items.Clear();
			txtCareerRetiredDesc.Text = "";
			// Checking No runs the radio handler, which disables the role list.
			rdoCareerNPCNo.Checked = true;
			cboCareerNPC.Items.Clear();
			txtCareerNPCDesc.Text = "";
			// Clearing m_isLoaded makes the next load's control changes leave m_isDirty unset.
			m_isLoaded = false;
			// m_isLoaded is still true while the controls above change, so their handlers can set
			// m_isDirty. Clearing it last discards that, and clearing it earlier would leave the
			// tab marked dirty.
			m_isDirty  = false;
		}

		#region Event Handlers
		
		/// <summary>Current career track selection</summary>
		private void thumbCareerTrack_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Every handler follows this pattern: changes made while loading only update the
			// display, and later changes mark the tab for saving.
			if (m_isLoaded)
				m_isDirty = true;
			if (thumbCareerTrack.SelectedIndex > -1)
			{
				int i;
				// The position is recorded before the level list is rebuilt, because the level
				// handler reads m_curCareerTrack to find the track.
				m_curCareerTrack = thumbCareerTrack.SelectedIndex;
				ThumbListItem item = (ThumbListItem)thumbCareerTrack.SelectedItem;
				CareerTrack track = (CareerTrack)item.Tag;
				cboCareerLevel.BeginUpdate();
				// Clearing the items drops any selection before the new track's levels are added.
				cboCareerLevel.Items.Clear();
				for (i = 0; i < track.Levels.Count; i++)
					cboCareerLevel.Items.Add(track.Levels[i].Name);
				cboCareerLevel.EndUpdate();
				// Re-enabled here because a -1 track selection disables it. A stored level of -1
				// also passes the bound check below and leaves no level selected.
				cboCareerLevel.Enabled = true;
				// A stored level beyond the new track's level count clears the selection rather
				// than throwing. Example: level 7 on a track with 5 levels gives -1.
				if (m_curCareerLevel < cboCareerLevel.Items.Count)
					cboCareerLevel.SelectedIndex = m_curCareerLevel;
				else
					cboCareerLevel.SelectedIndex = -1;
			}
			else
			{
				// m_curCareerTrack keeps its last position here. Only LoadTab and ResetTab set it
				// to -1.
				cboCareerLevel.Enabled = false;
				cboCareerLevel.SelectedIndex = -1;
			}
		}

		/// <summary>Current career level selection</summary>
		private void cboCareerLevel_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (m_isLoaded)
				m_isDirty = true;
			if (cboCareerLevel.SelectedIndex > -1)
			{
				m_curCareerLevel = cboCareerLevel.SelectedIndex;
				// The level list is filled only after a track is selected, so m_curCareerTrack is
				// a valid position whenever a level is selected.
				ThumbListItem item = (ThumbListItem)thumbCareerTrack.Items[m_curCareerTrack];
				CareerTrack track = (CareerTrack)item.Tag;
				txtCareerDesc.Text = track.Levels[m_curCareerLevel].Desc;
				// WorkDays is a bit mask starting at Monday: bit 0 is Monday and bit 6 is Sunday.
				// Example: 0x1F checks Monday to Friday.
				short workDays = track.Levels[m_curCareerLevel].WorkDays;
				chkJobDayMon.Checked  = ((workDays & 0x01) == 0x01);
				chkJobDayTues.Checked = ((workDays & 0x02) == 0x02);
				chkJobDayWed.Checked  = ((workDays & 0x04) == 0x04);
				chkJobDayThurs.Checked = ((workDays & 0x08) == 0x08);
				chkJobDayFri.Checked  = ((workDays & 0x10) == 0x10);
				chkJobDaySat.Checked  = ((workDays & 0x20) == 0x20);
				chkJobDaySun.Checked  = ((workDays & 0x40) == 0x40);
				// The text is built as start hour, end hour and salary, for example "Days - 9am to
				// 5pm - $1,500.00".
				string jobInfo = "Days - ";
				int hour = track.Levels[m_curCareerLevel].StartHour;
				int h;
				// Hours run 0 to 24. Both 0 and 24 print as 12am and 12 prints as 12pm. Example: a
				// start of 9 and an end of 17 give "9am to 5pm".
				if (hour == 0 || hour == 24)
					jobInfo += "12am to ";
				else if (hour == 12)
					jobInfo += "12pm to ";
				else if (hour < 12)
					jobInfo += hour.ToString() + "am to ";
				else
				{
					h = hour - 12;
					jobInfo += h.ToString() + "pm to ";
				}
				// The end hour follows the same rules as the start hour.
				hour = track.Levels[m_curCareerLevel].EndHour;
				int h2;
				if (hour == 0 || hour == 24)
					jobInfo += "12am - $";
				else if (hour == 12)
					jobInfo += "12pm - $";
				else if (hour < 12)
					jobInfo += hour.ToString() + "am - $";
				else
				{
					h2 = hour - 12;
					jobInfo += h2.ToString() + "pm - $";
				}
				// The "N" format adds group separators and two decimals. Example: 1500 gives
				// "1,500.00".
				jobInfo += track.Levels[m_curCareerLevel].Salary.ToString("N");
				lblJobInfo.Text = jobInfo;
				// The value assigned to numCareerPTO must stay within the control's 0..10 range,
				// so a quotient above 10 makes the assignment throw.
				int numberAllowedPTODays = track.Levels[m_curCareerLevel].PTOTuning;
				// Vacation days are shown only for levels whose PTOTuning is 15. The stored PTO is
				// divided by 100, so a stored 300 shows as 3. Any other level shows 0.
				if (numberAllowedPTODays == 15)
					numCareerPTO.Value = ((m_owner.m_simObj.CareerInfo.PTO)/100);
				else
					numCareerPTO.Value = 0;
			}
			else
			{
				// This branch only clears the display. m_curCareerLevel is kept, so the track
				// handler can reselect it after refilling the list.
				chkJobDayMon.Checked = false;
				chkJobDayTues.Checked = false;
				chkJobDayWed.Checked = false;
				chkJobDayThurs.Checked = false;
				chkJobDayFri.Checked = false;
				chkJobDaySat.Checked = false;
				chkJobDaySun.Checked = false;
				lblJobInfo.Text = "Days - N/A - $0";
				txtCareerDesc.Text = "N/A";
			}
		}

		/// <summary>Current career performance</summary>
		private void adjCareerPerformance_ValuesChanged(object sender, DraleRen.Forms.DualValueChangedEventArgs e)
		{
			if (m_isLoaded)
				m_isDirty = true;

			// Value1 is first mapped to 0..1 across the bar's range. With Minimum -100 and Maximum
			// 100: -100 gives 0, 0 gives 0.5, and 100 gives 1.
			AdjusterBar adjust = (AdjusterBar)sender;
			double val = e.Value1;
			// Adding Maximum gives a zero-based value only because Minimum equals -Maximum here.
			// Example: Value1 -50 becomes 50, and 50/200 gives 0.25.
			if (adjust.Minimum < 0)
				val += adjust.Maximum;
			val /= (adjust.Maximum - adjust.Minimum);
			// After this clamp val lies in 0..1, so one of the three bands below always runs.
			// Values outside the bar's range take the end colours.
			if (val < 0.0) val = 0.0;
			if (val > 1.0) val = 1.0;

			// The 0..1 range is split into three bands: red to orange, orange to yellow, and
			// yellow to green. Each band is rescaled to 0..1 for blending. Example: 0.5 lies in
			// the middle band and becomes (0.5-0.33)/0.33, about 0.52.
			if (val < 0.33)
			{
				val /= 0.33;

				// The rescaled value is clamped again so the blend weight stays within 0..255.
				if (val < 0.0) val = 0.0;
				if (val > 1.0) val = 1.0;
				// The blend weight is 255 times the position within the band. At val 0.25 the
				// position is 0.25/0.33, about 0.76, which gives a weight of 193.
				Color color1  = ColorTools.CalculateColor(Color.Orange, Color.Red, (int)(255 * val));
				// The background gradient runs from a darkened shade of the band colour to a
				// lightened one.
				Color color2 = ColorTools.CalculateColor(color1, Color.White, 192);
				Color color3 = ColorTools.CalculateColor(color1, Color.Black, 128);
				adjust.BackGradStart = color3;
				adjust.BackGradEnd   = color2;
			}
			else if (val < 0.66)
			{
				// With val 0.5 the weight passed below is (int)(255 * 0.515), which is 131.
				val = (val - 0.33) / 0.33;

				if (val < 0.0) val = 0.0;
				if (val > 1.0) val = 1.0;
				Color color1  = ColorTools.CalculateColor(Color.Yellow, Color.Orange, (int)(255 * val));
				Color color2 = ColorTools.CalculateColor(color1, Color.White, 192);
				Color color3 = ColorTools.CalculateColor(color1, Color.Black, 128);
				adjust.BackGradStart = color3;
				adjust.BackGradEnd   = color2;
			}
			else if (val <= 1.0)
			{
				// At val 1.0 this gives 0.34/0.33, about 1.03, and the clamp below brings it back
				// to 1.
				val = (val - 0.66) / 0.33;

				if (val < 0.0) val = 0.0;
				if (val > 1.0) val = 1.0;
				Color color1  = ColorTools.CalculateColor(Color.Green, Color.Yellow, (int)(255 * val));
				Color color2 = ColorTools.CalculateColor(color1, Color.White, 192);
				Color color3 = ColorTools.CalculateColor(color1, Color.Black, 128);
				adjust.BackGradStart = color3;
				adjust.BackGradEnd   = color2;
			}
		}
		
		/// <summary>Retired career track selection</summary>
		private void thumbCareerRetiredTrack_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (m_isLoaded)
				m_isDirty = true;
			if (thumbCareerRetiredTrack.SelectedIndex > -1)
			{
				int i;
				// Recorded first, because the retired level handler reads m_curRetiredTrack when
				// the level is reselected below.
				m_curRetiredTrack = thumbCareerRetiredTrack.SelectedIndex;
				ThumbListItem item = (ThumbListItem)thumbCareerRetiredTrack.SelectedItem;
				CareerTrack track = (CareerTrack)item.Tag;
				cboCareerRetiredLevel.BeginUpdate();
				cboCareerRetiredLevel.Items.Clear();
				for (i = 0; i < track.Levels.Count; i++)
					cboCareerRetiredLevel.Items.Add(track.Levels[i].Name);
				cboCareerRetiredLevel.EndUpdate();
				cboCareerRetiredLevel.Enabled = true;
				// As for the current career, a stored level of -1, or one at or beyond the level
				// count, leaves no level selected.
				if (m_curRetiredLevel < cboCareerRetiredLevel.Items.Count)
					cboCareerRetiredLevel.SelectedIndex = m_curRetiredLevel;
				else
					cboCareerRetiredLevel.SelectedIndex = -1;
			}
			else
			{
				cboCareerRetiredLevel.Enabled = false;
				cboCareerRetiredLevel.SelectedIndex = -1;
			}
		}

		/// <summary>Retired career level selection</summary>
		private void cboCareerRetiredLevel_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (m_isLoaded)
				m_isDirty = true;
			if (cboCareerRetiredLevel.SelectedIndex > -1)
			{
				// The retired level sets only the description. Work days, hours and salary are
				// shown only for the current career.
				m_curRetiredLevel = cboCareerRetiredLevel.SelectedIndex;
				ThumbListItem item = (ThumbListItem)thumbCareerRetiredTrack.Items[m_curRetiredTrack];
				CareerTrack track = (CareerTrack)item.Tag;
				txtCareerRetiredDesc.Text = track.Levels[m_curRetiredLevel].Desc;
			}
			else
				txtCareerRetiredDesc.Text = "N/A";
		}

		/// <summary>Retired career pension</summary>
		private void numCareerPension_ValueChanged(object sender, System.EventArgs e)
		{
			// Only marks the tab dirty. SaveTab reads the control's value directly.
			if (m_isLoaded)
				m_isDirty = true;
		}

		/// <summary>NPC Yes/No select</summary>
		private void rdoCareerNPC_CheckedChanged(object sender, System.EventArgs e)
		{
			// Both radio buttons share this handler, so switching between them raises it twice:
			// once for the button losing its check and once for the button gaining it. The final
			// state decides whether the list is enabled.
			if (m_isLoaded)
				m_isDirty = true;
			// The NPC role list can be used only while "Yes" is checked.
			if (rdoCareerNPCYes.Checked)
				cboCareerNPC.Enabled = true;
			else
				cboCareerNPC.Enabled = false;
		}
		
		/// <summary>NPC career selection</summary>
		private void cboCareerNPC_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (m_isLoaded)
				m_isDirty = true;

			string desc = "";
			// Cases 0 to 22 match the list positions filled by LoadTab. Any other index falls to
			// the default text.
			switch(cboCareerNPC.SelectedIndex)
			{
				// No selection reads as an unknown type only when the character is marked as an
				// NPC. Otherwise the description is left blank.
				case -1: 
					if (rdoCareerNPCYes.Checked)
						desc = "Unknown NPC Type";
					else
						desc = "";
					break;
				case 0: desc = "Burglar"; break;
				case 1: desc = "Driver"; break;
				case 2: desc = "Police"; break;
				case 3: desc = "Exterminator"; break;
				case 4: desc = "Fireman"; break;
				case 5: desc = "Gardener"; break;
				case 6: desc = "Grim Reaper"; break;
				case 7: desc = "Headmaster"; break;
				case 8: desc = "Maid"; break;
				case 9: desc = "Mail Carrier"; break;
				case 10: desc = "Newsteen"; break;
				case 11: desc = "Repoman"; break;
				case 12: desc = "Cashier"; break;
				case 13: desc = "Therapist"; break;
				case 14: desc = "UNI Unknown"; break;
				case 15: desc = "UNI Coach"; break;
				case 16: desc = "UNI Cafeteria"; break;
				case 17: desc = "UNI Cashier"; break;
				case 18: desc = "UNI Professor"; break;
				case 19: desc = "UNI Evil Mascot"; break;
				case 20: desc = "UNI Cheerleader"; break;
				case 21: desc = "UNI Good Mascot"; break;
				case 22: desc = "UNI Evil Coach"; break;
				default: desc = "Unknown NPC Type"; break;
			}
			txtCareerNPCDesc.Text = desc;
		}
		
		#endregion
	}
}
