/*
 * Edits a character's school record through two panels. The primary panel holds school type and
 * grade, and the university panel holds major, semester, exam hours, grade and GPA. LoadTab reads
 * the owner's SchoolInfo, enables the panel that matches the life stage and fills the lists, then
 * sets m_isLoaded so that later control changes mark the tab dirty. SaveTab writes the control
 * values back, scaling university grade and GPA by 250, and calls Save only when the tab is dirty.
 * The selection handlers keep m_curUniMajor and m_curUniSemester current and rebuild the schedule
 * and class text, and ResetTab returns the tab to its disabled, unloaded state.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using RalroNo.Plugins;
using RalroNo.Types.Global;

using DraleRen.Forms.ListViews;

namespace RalroNo.Plugins.TS2.Charred
{
	/// <summary>
	/// Tab for a character's school data. Child and teen fields sit in the primary panel and
	/// young-adult fields in the university panel, and each panel is enabled only for its life
	/// stage.
	/// </summary>
	public class TabSchool : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Source of everything the tab reads: the character's SchoolInfo through m_simObj, the
		/// school and major lists through m_schoolObj, and the life stage and m_EP1 flag that
		/// decide which panel is usable.
		/// </summary>
		private Charred m_owner;
		/// <summary>
		/// Checked by every change handler. Because the handlers also fire while LoadTab sets
		/// controls, this flag keeps those programmatic changes from counting as edits.
		/// </summary>
		private bool m_isLoaded;
		/// <summary>
		/// Set by the change handlers once loaded and read by SaveTab. Inside this class only
		/// ResetTab clears it, and the owner can also clear it through IsDirty.
		/// </summary>
		private bool m_isDirty;
		/// <summary>
		/// Both fields hold -1 when nothing is selected. Otherwise they mirror the selected index
		/// of the major list and the semester combo, and SaveTab writes from these rather than from
		/// the controls.
		/// </summary>
		private int m_curUniMajor = -1;
		private int m_curUniSemester = -1;
		
		private System.Windows.Forms.GroupBox grpSchoolUni;
		private System.Windows.Forms.Panel pnlUni;
		private System.Windows.Forms.NumericUpDown numSchoolUniHours;
		private DraleRen.Forms.ListViews.ThumbListBox thumbSchoolUniMajor;
		private System.Windows.Forms.Label label27;
		private System.Windows.Forms.ComboBox cboSchoolUniSemester;
		private System.Windows.Forms.Label label175;
		private System.Windows.Forms.NumericUpDown numSchoolUniGrade;
		private System.Windows.Forms.NumericUpDown numSchoolUniGPA;
		private System.Windows.Forms.Label label174;
		private System.Windows.Forms.Label label172;
		private System.Windows.Forms.Label label177;
		private System.Windows.Forms.TextBox txtSchoolUniClass;
		private System.Windows.Forms.Label label173;
		private System.Windows.Forms.TextBox txtSchoolUniDesc;
		private System.Windows.Forms.Label lblSchoolUniError;
		private System.Windows.Forms.GroupBox grpSchoolPrimary;
		private System.Windows.Forms.Panel pnlSchool;
		private System.Windows.Forms.Label lblSchoolDays;
		private System.Windows.Forms.CheckBox chkSchoolSat;
		private System.Windows.Forms.CheckBox chkSchoolFri;
		private System.Windows.Forms.CheckBox chkSchoolThu;
		private System.Windows.Forms.CheckBox chkSchoolWed;
		private System.Windows.Forms.CheckBox chkSchoolTue;
		private System.Windows.Forms.CheckBox chkSchoolMon;
		private System.Windows.Forms.CheckBox chkSchoolSun;
		private DraleRen.Forms.ListViews.ThumbListBox thumbSchoolPrimary;
		private System.Windows.Forms.Label label68;
		private System.Windows.Forms.ComboBox cboSchoolGrade;
		private System.Windows.Forms.Label label69;
		private System.Windows.Forms.Label lblSchoolError;
		private Skybound.VisualStyles.VisualStyleProvider visualStyleProvider1;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Only builds the controls and stores the owner. No character data is shown until LoadTab
		/// runs.
		/// </summary>
		public TabSchool(Charred owner)
		{
			InitializeComponent();

			m_owner = owner;
			m_isLoaded = false;
			m_isDirty = false;

			m_curUniMajor = -1;
			m_curUniSemester = -1;
		}

		/// <summary>
		/// Disposes the designer's component container along with the control.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
				if( components != null )
					components.Dispose();

			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.grpSchoolUni = new System.Windows.Forms.GroupBox();
			this.pnlUni = new System.Windows.Forms.Panel();
			this.numSchoolUniHours = new System.Windows.Forms.NumericUpDown();
			this.thumbSchoolUniMajor = new DraleRen.Forms.ListViews.ThumbListBox();
			this.label27 = new System.Windows.Forms.Label();
			this.cboSchoolUniSemester = new System.Windows.Forms.ComboBox();
			this.label175 = new System.Windows.Forms.Label();
			this.numSchoolUniGrade = new System.Windows.Forms.NumericUpDown();
			this.numSchoolUniGPA = new System.Windows.Forms.NumericUpDown();
			this.label174 = new System.Windows.Forms.Label();
			this.label172 = new System.Windows.Forms.Label();
			this.label177 = new System.Windows.Forms.Label();
			this.txtSchoolUniClass = new System.Windows.Forms.TextBox();
			this.label173 = new System.Windows.Forms.Label();
			this.txtSchoolUniDesc = new System.Windows.Forms.TextBox();
			this.lblSchoolUniError = new System.Windows.Forms.Label();
			this.grpSchoolPrimary = new System.Windows.Forms.GroupBox();
			this.pnlSchool = new System.Windows.Forms.Panel();
			this.lblSchoolDays = new System.Windows.Forms.Label();
			this.chkSchoolSat = new System.Windows.Forms.CheckBox();
			this.chkSchoolFri = new System.Windows.Forms.CheckBox();
			this.chkSchoolThu = new System.Windows.Forms.CheckBox();
			this.chkSchoolWed = new System.Windows.Forms.CheckBox();
			this.chkSchoolTue = new System.Windows.Forms.CheckBox();
			this.chkSchoolMon = new System.Windows.Forms.CheckBox();
			this.chkSchoolSun = new System.Windows.Forms.CheckBox();
			this.thumbSchoolPrimary = new DraleRen.Forms.ListViews.ThumbListBox();
			this.label68 = new System.Windows.Forms.Label();
			this.cboSchoolGrade = new System.Windows.Forms.ComboBox();
			this.label69 = new System.Windows.Forms.Label();
			this.lblSchoolError = new System.Windows.Forms.Label();
			this.visualStyleProvider1 = new Skybound.VisualStyles.VisualStyleProvider();
			this.grpSchoolUni.SuspendLayout();
			this.pnlUni.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numSchoolUniHours)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numSchoolUniGrade)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numSchoolUniGPA)).BeginInit();
			this.grpSchoolPrimary.SuspendLayout();
			this.pnlSchool.SuspendLayout();
			this.SuspendLayout();
			// 
			// grpSchoolUni
			// 
			this.grpSchoolUni.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
			this.grpSchoolUni.Controls.Add(this.pnlUni);
			this.grpSchoolUni.Controls.Add(this.lblSchoolUniError);
			this.grpSchoolUni.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.grpSchoolUni.Location = new System.Drawing.Point(270, 14);
			this.grpSchoolUni.Name = "grpSchoolUni";
			this.grpSchoolUni.Size = new System.Drawing.Size(352, 392);
			this.grpSchoolUni.TabIndex = 14;
			this.grpSchoolUni.TabStop = false;
			this.grpSchoolUni.Text = "University";
			this.visualStyleProvider1.SetVisualStyleSupport(this.grpSchoolUni, true);
			// 
			// pnlUni
			// 
			this.pnlUni.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.pnlUni.Controls.Add(this.numSchoolUniHours);
			this.pnlUni.Controls.Add(this.thumbSchoolUniMajor);
			this.pnlUni.Controls.Add(this.label27);
			this.pnlUni.Controls.Add(this.cboSchoolUniSemester);
			this.pnlUni.Controls.Add(this.label175);
			this.pnlUni.Controls.Add(this.numSchoolUniGrade);
			this.pnlUni.Controls.Add(this.numSchoolUniGPA);
			this.pnlUni.Controls.Add(this.label174);
			this.pnlUni.Controls.Add(this.label172);
			this.pnlUni.Controls.Add(this.label177);
			this.pnlUni.Controls.Add(this.txtSchoolUniClass);
			this.pnlUni.Controls.Add(this.label173);
			this.pnlUni.Controls.Add(this.txtSchoolUniDesc);
			this.pnlUni.Location = new System.Drawing.Point(8, 40);
			this.pnlUni.Name = "pnlUni";
			this.pnlUni.Size = new System.Drawing.Size(336, 344);
			this.pnlUni.TabIndex = 25;
			this.visualStyleProvider1.SetVisualStyleSupport(this.pnlUni, true);
			// 
			// numSchoolUniHours
			// 
			this.numSchoolUniHours.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.numSchoolUniHours.Location = new System.Drawing.Point(200, 232);
			this.numSchoolUniHours.Maximum = new System.Decimal(new int[] {
																			  1000,
																			  0,
																			  0,
																			  0});
			this.numSchoolUniHours.Name = "numSchoolUniHours";
			this.numSchoolUniHours.Size = new System.Drawing.Size(56, 20);
			this.numSchoolUniHours.TabIndex = 24;
			this.numSchoolUniHours.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.visualStyleProvider1.SetVisualStyleSupport(this.numSchoolUniHours, true);
			this.numSchoolUniHours.ValueChanged += new System.EventHandler(this.numSchoolUni_ValueChanged);
			// 
			// thumbSchoolUniMajor
			// 
			this.thumbSchoolUniMajor.DescriptionColor = System.Drawing.Color.Gray;
			this.thumbSchoolUniMajor.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.thumbSchoolUniMajor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.thumbSchoolUniMajor.ItemHeight = 48;
			this.thumbSchoolUniMajor.Location = new System.Drawing.Point(72, 8);
			this.thumbSchoolUniMajor.Name = "thumbSchoolUniMajor";
			this.thumbSchoolUniMajor.Size = new System.Drawing.Size(256, 54);
			this.thumbSchoolUniMajor.TabIndex = 25;
			this.thumbSchoolUniMajor.ThumbSize = new System.Drawing.Size(32, 32);
			this.thumbSchoolUniMajor.SelectedIndexChanged += new System.EventHandler(this.thumbSchoolUniMajor_SelectedIndexChanged);
			// 
			// label27
			// 
			this.label27.Location = new System.Drawing.Point(8, 8);
			this.label27.Name = "label27";
			this.label27.Size = new System.Drawing.Size(56, 23);
			this.label27.TabIndex = 9;
			this.label27.Text = "Major:";
			this.label27.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label27, true);
			// 
			// cboSchoolUniSemester
			// 
			this.cboSchoolUniSemester.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.cboSchoolUniSemester.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboSchoolUniSemester.Items.AddRange(new object[] {
																	  "Not Enrolled",
																	  "Freshman, 1st Semester",
																	  "Freshman, 2nd Semester",
																	  "Sophomore, 1st Semester",
																	  "Sophomore, 2nd Semester",
																	  "Junior, 1st Semester",
																	  "Junior, 2nd Semester",
																	  "Senior, 1st Semester",
																	  "Senior, 2nd Semester"});
			this.cboSchoolUniSemester.Location = new System.Drawing.Point(72, 136);
			this.cboSchoolUniSemester.Name = "cboSchoolUniSemester";
			this.cboSchoolUniSemester.Size = new System.Drawing.Size(256, 21);
			this.cboSchoolUniSemester.TabIndex = 22;
			this.cboSchoolUniSemester.SelectedIndexChanged += new System.EventHandler(this.cboSchoolUniSemester_SelectedIndexChanged);
			// 
			// label175
			// 
			this.label175.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.label175.Location = new System.Drawing.Point(8, 136);
			this.label175.Name = "label175";
			this.label175.Size = new System.Drawing.Size(56, 23);
			this.label175.TabIndex = 19;
			this.label175.Text = "Semester:";
			this.label175.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label175, true);
			// 
			// numSchoolUniGrade
			// 
			this.numSchoolUniGrade.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.numSchoolUniGrade.DecimalPlaces = 2;
			this.numSchoolUniGrade.Increment = new System.Decimal(new int[] {
																				1,
																				0,
																				0,
																				131072});
			this.numSchoolUniGrade.Location = new System.Drawing.Point(200, 272);
			this.numSchoolUniGrade.Maximum = new System.Decimal(new int[] {
																			  4,
																			  0,
																			  0,
																			  0});
			this.numSchoolUniGrade.Name = "numSchoolUniGrade";
			this.numSchoolUniGrade.Size = new System.Drawing.Size(56, 20);
			this.numSchoolUniGrade.TabIndex = 16;
			this.numSchoolUniGrade.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.visualStyleProvider1.SetVisualStyleSupport(this.numSchoolUniGrade, true);
			this.numSchoolUniGrade.ValueChanged += new System.EventHandler(this.numSchoolUni_ValueChanged);
			// 
			// numSchoolUniGPA
			// 
			this.numSchoolUniGPA.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.numSchoolUniGPA.DecimalPlaces = 2;
			this.numSchoolUniGPA.Enabled = false;
			this.numSchoolUniGPA.Increment = new System.Decimal(new int[] {
																			  1,
																			  0,
																			  0,
																			  131072});
			this.numSchoolUniGPA.Location = new System.Drawing.Point(200, 304);
			this.numSchoolUniGPA.Maximum = new System.Decimal(new int[] {
																			4,
																			0,
																			0,
																			0});
			this.numSchoolUniGPA.Name = "numSchoolUniGPA";
			this.numSchoolUniGPA.Size = new System.Drawing.Size(56, 20);
			this.numSchoolUniGPA.TabIndex = 18;
			this.numSchoolUniGPA.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.visualStyleProvider1.SetVisualStyleSupport(this.numSchoolUniGPA, true);
			this.numSchoolUniGPA.ValueChanged += new System.EventHandler(this.numSchoolUni_ValueChanged);
			// 
			// label174
			// 
			this.label174.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.label174.Location = new System.Drawing.Point(80, 304);
			this.label174.Name = "label174";
			this.label174.Size = new System.Drawing.Size(120, 23);
			this.label174.TabIndex = 17;
			this.label174.Text = "Grade Point Average:";
			this.label174.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label174, true);
			// 
			// label172
			// 
			this.label172.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.label172.Location = new System.Drawing.Point(80, 272);
			this.label172.Name = "label172";
			this.label172.Size = new System.Drawing.Size(80, 23);
			this.label172.TabIndex = 15;
			this.label172.Text = "Current Grade:";
			this.label172.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label172, true);
			// 
			// label177
			// 
			this.label177.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.label177.Location = new System.Drawing.Point(80, 232);
			this.label177.Name = "label177";
			this.label177.Size = new System.Drawing.Size(96, 23);
			this.label177.TabIndex = 23;
			this.label177.Text = "Hours Until Exam:";
			this.label177.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label177, true);
			// 
			// txtSchoolUniClass
			// 
			this.txtSchoolUniClass.AcceptsReturn = true;
			this.txtSchoolUniClass.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.txtSchoolUniClass.Location = new System.Drawing.Point(72, 168);
			this.txtSchoolUniClass.Multiline = true;
			this.txtSchoolUniClass.Name = "txtSchoolUniClass";
			this.txtSchoolUniClass.ReadOnly = true;
			this.txtSchoolUniClass.Size = new System.Drawing.Size(256, 48);
			this.txtSchoolUniClass.TabIndex = 14;
			this.txtSchoolUniClass.Text = "";
			this.visualStyleProvider1.SetVisualStyleSupport(this.txtSchoolUniClass, true);
			// 
			// label173
			// 
			this.label173.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.label173.Location = new System.Drawing.Point(8, 168);
			this.label173.Name = "label173";
			this.label173.Size = new System.Drawing.Size(56, 24);
			this.label173.TabIndex = 13;
			this.label173.Text = "Class:";
			this.label173.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label173, true);
			// 
			// txtSchoolUniDesc
			// 
			this.txtSchoolUniDesc.AcceptsReturn = true;
			this.txtSchoolUniDesc.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.txtSchoolUniDesc.Location = new System.Drawing.Point(72, 72);
			this.txtSchoolUniDesc.Multiline = true;
			this.txtSchoolUniDesc.Name = "txtSchoolUniDesc";
			this.txtSchoolUniDesc.ReadOnly = true;
			this.txtSchoolUniDesc.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtSchoolUniDesc.Size = new System.Drawing.Size(256, 48);
			this.txtSchoolUniDesc.TabIndex = 28;
			this.txtSchoolUniDesc.Text = "";
			this.visualStyleProvider1.SetVisualStyleSupport(this.txtSchoolUniDesc, true);
			// 
			// lblSchoolUniError
			// 
			this.lblSchoolUniError.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblSchoolUniError.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblSchoolUniError.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(0)), ((System.Byte)(0)));
			this.lblSchoolUniError.Location = new System.Drawing.Point(8, 24);
			this.lblSchoolUniError.Name = "lblSchoolUniError";
			this.lblSchoolUniError.Size = new System.Drawing.Size(336, 16);
			this.lblSchoolUniError.TabIndex = 11;
			this.lblSchoolUniError.Text = "Character Not Young Adult";
			this.lblSchoolUniError.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.lblSchoolUniError.Visible = false;
			this.visualStyleProvider1.SetVisualStyleSupport(this.lblSchoolUniError, true);
			// 
			// grpSchoolPrimary
			// 
			this.grpSchoolPrimary.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
			this.grpSchoolPrimary.Controls.Add(this.pnlSchool);
			this.grpSchoolPrimary.Controls.Add(this.lblSchoolError);
			this.grpSchoolPrimary.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.grpSchoolPrimary.Location = new System.Drawing.Point(6, 14);
			this.grpSchoolPrimary.Name = "grpSchoolPrimary";
			this.grpSchoolPrimary.Size = new System.Drawing.Size(256, 392);
			this.grpSchoolPrimary.TabIndex = 13;
			this.grpSchoolPrimary.TabStop = false;
			this.grpSchoolPrimary.Text = "Primary";
			this.visualStyleProvider1.SetVisualStyleSupport(this.grpSchoolPrimary, true);
			// 
			// pnlSchool
			// 
			this.pnlSchool.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.pnlSchool.Controls.Add(this.lblSchoolDays);
			this.pnlSchool.Controls.Add(this.chkSchoolSat);
			this.pnlSchool.Controls.Add(this.chkSchoolFri);
			this.pnlSchool.Controls.Add(this.chkSchoolThu);
			this.pnlSchool.Controls.Add(this.chkSchoolWed);
			this.pnlSchool.Controls.Add(this.chkSchoolTue);
			this.pnlSchool.Controls.Add(this.chkSchoolMon);
			this.pnlSchool.Controls.Add(this.chkSchoolSun);
			this.pnlSchool.Controls.Add(this.thumbSchoolPrimary);
			this.pnlSchool.Controls.Add(this.label68);
			this.pnlSchool.Controls.Add(this.cboSchoolGrade);
			this.pnlSchool.Controls.Add(this.label69);
			this.pnlSchool.Location = new System.Drawing.Point(8, 40);
			this.pnlSchool.Name = "pnlSchool";
			this.pnlSchool.Size = new System.Drawing.Size(240, 344);
			this.pnlSchool.TabIndex = 11;
			this.visualStyleProvider1.SetVisualStyleSupport(this.pnlSchool, true);
			// 
			// lblSchoolDays
			// 
			this.lblSchoolDays.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left))); 
			this.lblSchoolDays.Location = new System.Drawing.Point(8, 144);
			this.lblSchoolDays.Name = "lblSchoolDays";
			this.lblSchoolDays.Size = new System.Drawing.Size(224, 16);
			this.lblSchoolDays.TabIndex = 27;
			this.lblSchoolDays.Text = "Days - 9am to 3pm";
			this.lblSchoolDays.TextAlign = System.Drawing.ContentAlignment.TopCenter; 
			this.visualStyleProvider1.SetVisualStyleSupport(this.lblSchoolDays, true);
			// 
			// chkSchoolSat
			// 
			this.chkSchoolSat.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.chkSchoolSat.AutoCheck = false;
			this.chkSchoolSat.CheckAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.chkSchoolSat.Enabled = false;
			this.chkSchoolSat.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkSchoolSat.Location = new System.Drawing.Point(216, 168);
			this.chkSchoolSat.Name = "chkSchoolSat";
			this.chkSchoolSat.Size = new System.Drawing.Size(16, 32);
			this.chkSchoolSat.TabIndex = 34;
			this.chkSchoolSat.Text = "S";
			this.chkSchoolSat.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.visualStyleProvider1.SetVisualStyleSupport(this.chkSchoolSat, true);
			// 
			// chkSchoolFri
			// 
			this.chkSchoolFri.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.chkSchoolFri.AutoCheck = false;
			this.chkSchoolFri.CheckAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.chkSchoolFri.Enabled = false;
			this.chkSchoolFri.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkSchoolFri.Location = new System.Drawing.Point(176, 168);
			this.chkSchoolFri.Name = "chkSchoolFri";
			this.chkSchoolFri.Size = new System.Drawing.Size(16, 32);
			this.chkSchoolFri.TabIndex = 33;
			this.chkSchoolFri.Text = "F";
			this.chkSchoolFri.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.visualStyleProvider1.SetVisualStyleSupport(this.chkSchoolFri, true);
			// 
			// chkSchoolThu
			// 
			this.chkSchoolThu.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.chkSchoolThu.AutoCheck = false;
			this.chkSchoolThu.CheckAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.chkSchoolThu.Enabled = false;
			this.chkSchoolThu.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkSchoolThu.Location = new System.Drawing.Point(144, 168);
			this.chkSchoolThu.Name = "chkSchoolThu";
			this.chkSchoolThu.Size = new System.Drawing.Size(16, 32);
			this.chkSchoolThu.TabIndex = 32;
			this.chkSchoolThu.Text = "T";
			this.chkSchoolThu.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.visualStyleProvider1.SetVisualStyleSupport(this.chkSchoolThu, true);
			// 
			// chkSchoolWed
			// 
			this.chkSchoolWed.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.chkSchoolWed.AutoCheck = false;
			this.chkSchoolWed.CheckAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.chkSchoolWed.Enabled = false;
			this.chkSchoolWed.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkSchoolWed.Location = new System.Drawing.Point(112, 168);
			this.chkSchoolWed.Name = "chkSchoolWed";
			this.chkSchoolWed.Size = new System.Drawing.Size(16, 32);
			this.chkSchoolWed.TabIndex = 31;
			this.chkSchoolWed.Text = "W";
			this.chkSchoolWed.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.visualStyleProvider1.SetVisualStyleSupport(this.chkSchoolWed, true);
			// 
			// chkSchoolTue
			// 
			this.chkSchoolTue.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.chkSchoolTue.AutoCheck = false;
			this.chkSchoolTue.CheckAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.chkSchoolTue.Enabled = false;
			this.chkSchoolTue.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkSchoolTue.Location = new System.Drawing.Point(80, 168);
			this.chkSchoolTue.Name = "chkSchoolTue";
			this.chkSchoolTue.Size = new System.Drawing.Size(16, 32);
			this.chkSchoolTue.TabIndex = 30;
			this.chkSchoolTue.Text = "T";
			this.chkSchoolTue.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.visualStyleProvider1.SetVisualStyleSupport(this.chkSchoolTue, true);
			// 
			// chkSchoolMon
			// 
			this.chkSchoolMon.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.chkSchoolMon.AutoCheck = false;
			this.chkSchoolMon.CheckAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.chkSchoolMon.Enabled = false;
			this.chkSchoolMon.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkSchoolMon.Location = new System.Drawing.Point(48, 168);
			this.chkSchoolMon.Name = "chkSchoolMon";
			this.chkSchoolMon.Size = new System.Drawing.Size(16, 32);
			this.chkSchoolMon.TabIndex = 29;
			this.chkSchoolMon.Text = "M";
			this.chkSchoolMon.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.visualStyleProvider1.SetVisualStyleSupport(this.chkSchoolMon, true);
			// 
			// chkSchoolSun
			// 
			this.chkSchoolSun.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left))); 
			this.chkSchoolSun.AutoCheck = false;
			this.chkSchoolSun.CheckAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.chkSchoolSun.Enabled = false;
			this.chkSchoolSun.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkSchoolSun.Location = new System.Drawing.Point(8, 168);
			this.chkSchoolSun.Name = "chkSchoolSun";
			this.chkSchoolSun.Size = new System.Drawing.Size(16, 32);
			this.chkSchoolSun.TabIndex = 28;
			this.chkSchoolSun.Text = "S";
			this.chkSchoolSun.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.visualStyleProvider1.SetVisualStyleSupport(this.chkSchoolSun, true);
			// 
			// thumbSchoolPrimary
			// 
			this.thumbSchoolPrimary.DescriptionColor = System.Drawing.Color.Gray;
			this.thumbSchoolPrimary.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.thumbSchoolPrimary.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.thumbSchoolPrimary.ItemHeight = 48;
			this.thumbSchoolPrimary.Location = new System.Drawing.Point(48, 8);
			this.thumbSchoolPrimary.Name = "thumbSchoolPrimary";
			this.thumbSchoolPrimary.Size = new System.Drawing.Size(184, 54);
			this.thumbSchoolPrimary.TabIndex = 26;
			this.thumbSchoolPrimary.ThumbSize = new System.Drawing.Size(32, 32);
			this.thumbSchoolPrimary.SelectedIndexChanged += new System.EventHandler(this.thumbSchoolPrimary_SelectedIndexChanged);
			// 
			// label68
			// 
			this.label68.Location = new System.Drawing.Point(8, 8);
			this.label68.Name = "label68";
			this.label68.Size = new System.Drawing.Size(40, 23);
			this.label68.TabIndex = 7;
			this.label68.Text = "Type:";
			this.label68.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label68, true);
			// 
			// cboSchoolGrade
			// 
			this.cboSchoolGrade.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboSchoolGrade.Items.AddRange(new object[] {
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
			this.cboSchoolGrade.Location = new System.Drawing.Point(48, 80);
			this.cboSchoolGrade.Name = "cboSchoolGrade";
			this.cboSchoolGrade.Size = new System.Drawing.Size(184, 21);
			this.cboSchoolGrade.TabIndex = 10;
			this.cboSchoolGrade.SelectedIndexChanged += new System.EventHandler(this.cboSchoolGrade_SelectedIndexChanged);
			// 
			// label69
			// 
			this.label69.Location = new System.Drawing.Point(8, 80);
			this.label69.Name = "label69";
			this.label69.Size = new System.Drawing.Size(40, 23);
			this.label69.TabIndex = 9;
			this.label69.Text = "Grade:";
			this.label69.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label69, true);
			// 
			// lblSchoolError
			// 
			this.lblSchoolError.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblSchoolError.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblSchoolError.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(0)), ((System.Byte)(0)));
			this.lblSchoolError.Location = new System.Drawing.Point(8, 24);
			this.lblSchoolError.Name = "lblSchoolError";
			this.lblSchoolError.Size = new System.Drawing.Size(240, 16);
			this.lblSchoolError.TabIndex = 6;
			this.lblSchoolError.Text = "Character Not Child or Teen";
			this.lblSchoolError.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.lblSchoolError.Visible = false;
			this.visualStyleProvider1.SetVisualStyleSupport(this.lblSchoolError, true);
			// 
			// TabSchool
			// 
			this.Controls.Add(this.grpSchoolUni);
			this.Controls.Add(this.grpSchoolPrimary);
			this.Name = "TabSchool";
			this.Size = new System.Drawing.Size(628, 420);
			this.visualStyleProvider1.SetVisualStyleSupport(this, true);
			this.grpSchoolUni.ResumeLayout(false);
			this.pnlUni.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.numSchoolUniHours)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numSchoolUniGrade)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numSchoolUniGPA)).EndInit();
			this.grpSchoolPrimary.ResumeLayout(false);
			this.pnlSchool.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Exposed so the owner can tell whether LoadTab has run since the last ResetTab. Setting
		/// it true makes later control changes mark the tab dirty.
		/// </summary>
		public bool IsLoaded
		{
			get { return m_isLoaded; }
			set { m_isLoaded = value; }
		}

		/// <summary>
		/// Exposed so the owner can check for unsaved edits, or clear the flag, around SaveTab.
		/// </summary>
		public bool IsDirty
		{
			get { return m_isDirty; }
			set { m_isDirty = value; }
		}

		/// <summary>
		/// m_isLoaded is set only at the end, so selection changes made here during a first load,
		/// or a load after ResetTab, do not mark the tab dirty.
		/// </summary>
		internal void LoadTab()
		{
			SchoolInfo school = m_owner.m_simObj.SchoolInfo;

			// Stages 3 and 4 are the ones the error label calls child or teen.
			if ((m_owner.m_curLifeStage == 3) || (m_owner.m_curLifeStage == 4))
			{
				pnlSchool.Enabled = true;
				lblSchoolError.Visible = false;

				//Fill in School Types
				thumbSchoolPrimary.Items.Clear();
				// The list is cleared first so repeated loads do not add duplicates. The
				// constructor text is replaced right away, and Tag keeps the school object that
				// the selection handler casts back to Primary.
				DraleRen.Forms.ListViews.ThumbListItem item = new DraleRen.Forms.ListViews.ThumbListItem("<School Type>");
				item.Text = m_owner.m_schoolObj.PublicSchool.Name;
				item.Thumb = m_owner.m_schoolObj.PublicSchool.Thumb;
				item.Tag = m_owner.m_schoolObj.PublicSchool;
				thumbSchoolPrimary.Items.Add(item);

				item = new DraleRen.Forms.ListViews.ThumbListItem("<School Type>");
				item.Text = m_owner.m_schoolObj.PrivateSchool.Name;
				item.Thumb = m_owner.m_schoolObj.PrivateSchool.Thumb;
				item.Tag = m_owner.m_schoolObj.PrivateSchool;
				thumbSchoolPrimary.Items.Add(item);

				// The two IDs map to the public and private items in the order they were added
				// above. Any other stored value loads as no selection and is saved back as 0 if
				// the tab becomes dirty.
				switch (school.PrimaryType)
				{
					case 3496446133: thumbSchoolPrimary.SelectedIndex = 0; break;
					case 3431943185: thumbSchoolPrimary.SelectedIndex = 1; break;
					default: thumbSchoolPrimary.SelectedIndex = -1; break;
				}

				// The combo runs from A+ down to F, so stored 13 gives index 0 (A+) and stored 1
				// gives index 12 (F). Stored 0 gives 13, which means no grade.
				int desiredGrade = 13 - school.PrimaryGrade;
				if (desiredGrade == 13)
					cboSchoolGrade.SelectedIndex = -1;
				else
					cboSchoolGrade.SelectedIndex = desiredGrade;
			}
			else
			{
				pnlSchool.Enabled = false;
				lblSchoolError.Visible = true;
				// Clearing the selection also runs the type handler, which unticks every day box
				// and blanks the schedule label.
				thumbSchoolPrimary.SelectedIndex = -1;
				cboSchoolGrade.SelectedIndex = -1;
			}

			// The university panel needs both the m_EP1 flag and stage 5, the stage its error
			// label calls young adult.
			if ((m_owner.m_EP1) && (m_owner.m_curLifeStage == 5)) 
			{
				pnlUni.Enabled = true;
				lblSchoolUniError.Visible = false;

				// The semester is recorded before the major is selected because the major's change
				// handler builds the class text from m_curUniSemester.
				m_curUniSemester = school.UniClass;
				// BeginUpdate and EndUpdate wrap the refill so the list is not redrawn once per
				// added major.
				thumbSchoolUniMajor.BeginUpdate();
				thumbSchoolUniMajor.Items.Clear();
				for(int i=0; i< m_owner.m_schoolObj.Majors.Count; i++)
				{
					DraleRen.Forms.ListViews.ThumbListItem newMajor = new DraleRen.Forms.ListViews.ThumbListItem("<Major>");
					newMajor.Text = m_owner.m_schoolObj.Majors[i].Name;
					newMajor.Thumb = m_owner.m_schoolObj.Majors[i].Thumb;
					newMajor.Tag = m_owner.m_schoolObj.Majors[i];
					thumbSchoolUniMajor.Items.Add(newMajor);
				}
				thumbSchoolUniMajor.EndUpdate();

				// Each GUID maps to a position in the Majors list, so these indexes hold only
				// while that list keeps this order. An unknown GUID loads as no selection.
				switch(school.UniMajor)
				{
					// A stored 0 selects the first entry in the Majors list.
					case 0: m_curUniMajor = 0; break;
					case 2392309533: m_curUniMajor = 1; break;
					case 782036999: m_curUniMajor = 2; break;
					case 1318907947: m_curUniMajor = 3; break;
					case 4003262532: m_curUniMajor = 4; break;
					case 1318907981: m_curUniMajor = 5; break;
					case 782037079: m_curUniMajor = 6; break;
					case 2929520739: m_curUniMajor = 7; break;
					case 1318908013: m_curUniMajor = 8; break;
					case 782037108: m_curUniMajor = 9; break;
					case 3466391676: m_curUniMajor = 10; break;
					case 3466391685: m_curUniMajor = 11; break;
					case 4003262605: m_curUniMajor = 12; break;
					default: m_curUniMajor = -1; break;
				}				
				
				// Setting the index runs thumbSchoolUniMajor_SelectedIndexChanged, which writes
				// the description and, since m_curUniSemester is already set, the class text.
				thumbSchoolUniMajor.SelectedIndex = m_curUniMajor;
				// The major must already be chosen, because the semester handler looks up
				// Items[m_curUniMajor].
				cboSchoolUniSemester.SelectedIndex = m_curUniSemester;
				// NumericUpDown throws when Value is outside its range, so stored hours must be at
				// most 1000 and the scaled grade and GPA at most 1000 (4.00).
				numSchoolUniHours.Value = school.UniHoursRemaining;
				// The cast comes before the division so the result is not rounded to a whole
				// number. For example, 625 / 250 gives 2.50, not 2.
				numSchoolUniGrade.Value = (decimal)school.UniGrade/250;
				numSchoolUniGPA.Value = (decimal)school.UniGPA/250;
			}
			else
			{
				pnlUni.Enabled = false;
				lblSchoolUniError.Visible = true;
				// The semester is reset so a later major selection does not build class text for a
				// character outside this stage.
				m_curUniSemester = -1;
				thumbSchoolUniMajor.SelectedIndex = -1;
				numSchoolUniHours.Value = 0;
				numSchoolUniGrade.Value = 0;
				numSchoolUniGPA.Value = 0;
			}
			m_isLoaded = true;
		}

		internal void SaveTab()
		{
			if (m_isDirty)
			{
				// The fields below are written into this SchoolInfo object and saved together by
				// the single Save call at the end.
				SchoolInfo school = m_owner.m_simObj.SchoolInfo;

				// These fields are written whenever the tab is dirty, whatever the life stage.
				// Outside child and teen both selections are -1, so 0 is written to each.
				switch(thumbSchoolPrimary.SelectedIndex)
				{
					// The list only ever holds the two items added in LoadTab, so these three
					// cases cover every possible index.
					case  -1: school.PrimaryType = 0; break;
					case 0: school.PrimaryType = 3496446133; break;
					case 1: school.PrimaryType = 3431943185; break;
				}

				// No selection (-1) gives 14, which is saved as 0. Index 0 (A+) gives 13, matching
				// LoadTab's mapping in reverse.
				int desiredGrade = 13 - cboSchoolGrade.SelectedIndex;
				if (desiredGrade == 14)
					school.PrimaryGrade = 0;
				else
					school.PrimaryGrade = (ushort)desiredGrade;

				if ((m_owner.m_EP1) && (m_owner.m_curLifeStage == 5)) 
				{
					// The new item is replaced at once by the list entry at m_curUniMajor. Its Tag
					// holds the Major whose GUID is stored.
					DraleRen.Forms.ListViews.ThumbListItem item = new DraleRen.Forms.ListViews.ThumbListItem("<placeholder>");
					item = (DraleRen.Forms.ListViews.ThumbListItem)thumbSchoolUniMajor.Items[m_curUniMajor];

					Major m = (Major)item.Tag;
					school.UniMajor = m.GUID;

					school.UniClass = (ushort)m_curUniSemester;
					// The hours control is capped at 1000 with no decimals, so the value always
					// fits in a ushort.
					school.UniHoursRemaining = (ushort)numSchoolUniHours.Value;
					// The cast truncates. For example, 3.01 × 250 = 752.5 is stored as 752 and
					// reloads as 3.008, which displays as 3.01.
					school.UniGrade = (ushort)(numSchoolUniGrade.Value*250);
					school.UniGPA = (ushort)(numSchoolUniGPA.Value*250);
				}
				// Runs once, after every field has been set, and only when the tab was dirty.
				school.Save();
			}
		}

		/// <summary>
		/// Every selection is cleared while m_isLoaded may still be true, so the handlers can set
		/// m_isDirty along the way. Clearing both flags last removes that, leaving the tab unloaded
		/// and clean for the next LoadTab.
		/// </summary>
		internal void ResetTab()
		{
			pnlSchool.Enabled = false;
			lblSchoolError.Visible = true;
			thumbSchoolPrimary.SelectedIndex = -1;
			cboSchoolGrade.SelectedIndex = -1;

			pnlUni.Enabled = false;
			lblSchoolUniError.Visible = true;
			thumbSchoolUniMajor.SelectedIndex = -1;
			cboSchoolUniSemester.SelectedIndex = -1;
			txtSchoolUniClass.Text = "";
			numSchoolUniHours.Value = 0;
			numSchoolUniGrade.Value = 0;
			numSchoolUniGPA.Value = 0;

			m_isLoaded = false;
			m_isDirty = false;
		}

		/// <summary>
		/// Shows the selected school's days and hours for the current life stage. Any other stage
		/// shows no days and a 12am to 12am schedule.
		/// </summary>
		private void thumbSchoolPrimary_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Only user edits made after LoadTab finishes count as changes.
			if (m_isLoaded)
				m_isDirty = true;

			if (thumbSchoolPrimary.SelectedIndex > -1) 
			{
				DraleRen.Forms.ListViews.ThumbListItem item = (DraleRen.Forms.ListViews.ThumbListItem)thumbSchoolPrimary.SelectedItem;
				// The Tag was set in LoadTab to the public or private school object.
				Primary p = (Primary)item.Tag;

				short workDays = 0;
				int startHour = 0;
				int endHour = 0;

				// The schedule is taken from the current life stage, so one school shows different
				// days and hours for a child and for a teen.
				switch(m_owner.m_curLifeStage)
				{
					case 3:
						workDays = p.ChildWorkDays;
						startHour = p.ChildStartHour;
						endHour = p.ChildEndHour;
						break;
					case 4:
						workDays = p.TeenWorkDays;
						startHour = p.TeenStartHour;
						endHour = p.TeenEndHour;
						break;
					default:
						workDays = 0;
						startHour = 0;
						endHour = 0;
						break;
				}

				// Bit 0 is Monday through bit 6 Sunday, so a value of 31 checks Monday to Friday
				// only.
				chkSchoolMon.Checked = ((workDays & 1) == 1);
				chkSchoolTue.Checked = ((workDays & 2) == 2);
				chkSchoolWed.Checked = ((workDays & 4) == 4);
				chkSchoolThu.Checked = ((workDays & 8) == 8);
				chkSchoolFri.Checked = ((workDays & 16) == 16);
				chkSchoolSat.Checked = ((workDays & 32) == 32);
				chkSchoolSun.Checked = ((workDays & 64) == 64);

				// For example, startHour 9 and endHour 15 build "Days - 9am to 3pm", the text the
				// label starts with.
				string scheduleString = "Days - ";
				// Both 0 and 24 read as 12am, 12 reads as 12pm, and 15 becomes "3pm".
				if ((startHour == 0) || (startHour == 24)) 
					scheduleString += "12am to ";
				else if (startHour == 12) 
					scheduleString += "12pm to ";
				else if (startHour < 12) 
					scheduleString += (startHour) + "am to ";
				else 
				{
					scheduleString += (startHour - 12) + "pm to ";
				} 

				if ((endHour == 0) || (endHour == 24)) 
					scheduleString += "12am";
				else if (endHour == 12) 
					scheduleString += "12pm";
				else if (endHour < 12) 
					scheduleString += (endHour) + "am";
				else 
				{
					scheduleString += (endHour - 12) + "pm";
				} 

				lblSchoolDays.Text = scheduleString;
			}
			else
			{
				chkSchoolMon.Checked = false;
				chkSchoolTue.Checked = false;
				chkSchoolWed.Checked = false;
				chkSchoolThu.Checked = false;
				chkSchoolFri.Checked = false;
				chkSchoolSat.Checked = false;
				chkSchoolSun.Checked = false;
				// With no school selected the label is blanked rather than showing a schedule.
				lblSchoolDays.Text = "";
			}
		}

		/// <summary>
		/// Only marks the tab dirty. SaveTab reads the grade straight from the combo's
		/// SelectedIndex.
		/// </summary>
		private void cboSchoolGrade_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (m_isLoaded)
				m_isDirty = true;
		}

		/// <summary>
		/// Handles both user picks and the selection set by LoadTab. It keeps m_curUniMajor current
		/// and refreshes the major's description and class text.
		/// </summary>
		private void thumbSchoolUniMajor_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (m_isLoaded)
				m_isDirty = true;

			if (thumbSchoolUniMajor.SelectedIndex > -1) 
			{
				// Stored so SaveTab and the semester handler can find the chosen major without
				// reading the list control.
				m_curUniMajor = thumbSchoolUniMajor.SelectedIndex;

				DraleRen.Forms.ListViews.ThumbListItem item = (DraleRen.Forms.ListViews.ThumbListItem)thumbSchoolUniMajor.SelectedItem;
				Major m = (Major)item.Tag;
				// The description is refreshed on every valid selection, whether or not a semester
				// is set.
				txtSchoolUniDesc.Text = m.Description;

				// With no semester chosen the description updates but the class text keeps its
				// previous content.
				if (m_curUniSemester > -1) 
				{
					// The semester index, including 0 for "Not Enrolled", indexes Classes
					// directly, so each major needs one class entry for every semester item.
					string classString = m.Classes[m_curUniSemester].ClassName;
					classString += "\n\nHours: ";
					// For example, a StartHour of 13 adds "1pm to ", and 0 or 24 add "12am to ".
					int startHour = m.Classes[m_curUniSemester].StartHour;
					if ((startHour == 0) || (startHour == 24)) 
						classString += "12am to ";
					else if (startHour == 12) 
						classString += "12pm to ";
					else if (startHour < 12) 
						classString += (startHour) + "am to ";
					else 
					{
						classString += (startHour - 12) + "pm to ";
					} 

					int endHour = m.Classes[m_curUniSemester].EndHour;
					if ((endHour == 0) || (endHour == 24)) 
						classString += "12am";
					else if (endHour == 12) 
						classString += "12pm";
					else if (endHour < 12) 
						classString += (endHour) + "am";
					else 
					{
						classString += (endHour - 12) + "pm";
					} 

					txtSchoolUniClass.Text = classString;
				}
			}
		}

		/// <summary>
		/// Records the chosen semester, updates whether GPA can be edited, and rebuilds the class
		/// text for the current major.
		/// </summary>
		private void cboSchoolUniSemester_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (m_isLoaded)
				m_isDirty = true;

			// GPA is editable only from "Freshman, 2nd Semester" (index 2) onward.
			if (cboSchoolUniSemester.SelectedIndex > 1) 
				numSchoolUniGPA.Enabled = true;
			else
				numSchoolUniGPA.Enabled = false;

			if (cboSchoolUniSemester.SelectedIndex > -1) 
			{
				// Stored before the lookup below, which indexes Classes with this field.
				m_curUniSemester = cboSchoolUniSemester.SelectedIndex;
				// The major comes from m_curUniMajor rather than the list's selection, so it
				// relies on the major handler or LoadTab having set that field.
				DraleRen.Forms.ListViews.ThumbListItem item = (DraleRen.Forms.ListViews.ThumbListItem)thumbSchoolUniMajor.Items[m_curUniMajor];
				Major m = (Major)item.Tag;

				// The description is rewritten here too, so both text boxes match the same major
				// after a semester change.
				txtSchoolUniDesc.Text = m.Description;

				string classString = m.Classes[m_curUniSemester].ClassName;
				classString += "\n\nHours: ";
				int startHour = m.Classes[m_curUniSemester].StartHour;
				if ((startHour == 0) || (startHour == 24)) 
					classString += "12am to ";
				else if (startHour == 12) 
					classString += "12pm to ";
				else if (startHour < 12) 
					classString += (startHour) + "am to ";
				else 
				{
					classString += (startHour - 12) + "pm to ";
				} 

				// The end hour uses the same rules as the start, so 12 gives "12pm" and 20 gives
				// "8pm".
				int endHour = m.Classes[m_curUniSemester].EndHour;
				if ((endHour == 0) || (endHour == 24)) 
					classString += "12am";
				else if (endHour == 12) 
					classString += "12pm";
				else if (endHour < 12) 
					classString += (endHour) + "am";
				else 
				{
					classString += (endHour - 12) + "pm";
				} 

				txtSchoolUniClass.Text = classString;
			}
			else
				txtSchoolUniClass.Text = "";
		}

		/// <summary>
		/// Shared by the hours, grade and GPA controls. It only marks the tab dirty, since SaveTab
		/// reads their values directly.
		/// </summary>
		private void numSchoolUni_ValueChanged(object sender, System.EventArgs e)
		{
			if (m_isLoaded)
				m_isDirty = true;
		}
	}
}
