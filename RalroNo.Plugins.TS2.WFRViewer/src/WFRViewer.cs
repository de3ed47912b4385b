/*
 * Shows a WFR sub-file as four lists (lifetime wants, current wants, current fears, and previous
 * entries with their records) and lets the user edit one selected want record at a time in the
 * Data group. The host sets CurrentDBPF and then SelectedFile, which loads the sub-file, rejects
 * anything that is not a WFR and calls PopulateViewer to fill the lists. A list selection sets the
 * source flags and indices, copies that record into record and calls ShowData to render it. Each
 * field handler parses its control, writes the value into record, assigns record back to the slot
 * the flags pick and re-renders. flagInitialize and flagChangeList mute the handlers while the
 * code rewrites lists and fields itself, and Revert rebuilds the WFR from its raw data and
 * repopulates.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using RalroNo.DBPF.IO;
using RalroNo.Types.TS2;

namespace RalroNo.Plugins.TS2
{
    /// <summary>
    /// Provides a UI for viewing and editing WFR files
    /// </summary>
    public class WFRViewer : RalroNoControl, IRalroNoPlugin, IRalroNoViewer
	{
		#region Variables

		/// <summary>
		/// Set and returned only through BasePath; nothing else in this class reads it.
		/// </summary>
		private string m_basePath;

		private System.Windows.Forms.Button btnRevert;
		/// <summary>
		/// Display only: it is disabled, PopulateViewer fills it from wfr.MaxTimestamp, and no
		/// handler writes it back.
		/// </summary>
		private System.Windows.Forms.TextBox txtMaxTime;
		private System.Windows.Forms.Label lblMaxTime;
		private System.Windows.Forms.Label lblFileVersion;
		/// <summary>
		/// The list index of each item equals the index into wfr.CurrWants, because PopulateViewer
		/// adds items in collection order with no sorting.
		/// </summary>
		private System.Windows.Forms.ListBox lstWants;
		private System.Windows.Forms.ListBox lstFears;
		private System.Windows.Forms.ListBox lstPrevious;
		/// <summary>
		/// Lists the records of the entry selected in lstPrevious. It is empty whenever no previous
		/// entry is selected, because ShowData and PopulateViewer clear it.
		/// </summary>
		private System.Windows.Forms.ListBox lstRecords;
		private System.Windows.Forms.TextBox txtWeight;
		private System.Windows.Forms.Label lblWeight;
		private System.Windows.Forms.TextBox txtAspiration;
		private System.Windows.Forms.Label lblAspiration;
		private System.Windows.Forms.TextBox txtTimestamp;
		private System.Windows.Forms.Label lblTimestamp;
		private System.Windows.Forms.TextBox txtCompletionParam;
		private System.Windows.Forms.Label lblCompletionParam;
		private System.Windows.Forms.Label lblObjType;
		private System.Windows.Forms.TextBox txtWantID;
		private System.Windows.Forms.Label lblWantID;
		/// <summary>
		/// Holds "0x" plus four hex digits, which is why MaxLength is 6.
		/// </summary>
		private System.Windows.Forms.TextBox txtSimID;
		private System.Windows.Forms.Label lblSimID;
		private System.Windows.Forms.Label lblVersion;
		private System.Windows.Forms.ComboBox cboObjType;
		private System.Windows.Forms.Label lblWantParam;
		private System.Windows.Forms.ComboBox cboVersion;
		/// <summary>
		/// Sits at the same position as cboWantParam. ShowData makes one of the two visible
		/// according to the object type, and ResetData restores the text box.
		/// </summary>
		private System.Windows.Forms.TextBox txtWantParam;
		private System.Windows.Forms.ComboBox cboWantParam;
		private System.Windows.Forms.GroupBox grpData;
		private System.Windows.Forms.GroupBox grpCurWants;
		private System.Windows.Forms.GroupBox grpCurFears;
		private System.Windows.Forms.GroupBox grpPrevious;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.GroupBox grpLifetime;
		/// <summary>
		/// The designer seeds one empty item so the list is not blank. PopulateViewer replaces it
		/// with the real lifetime records.
		/// </summary>
		private System.Windows.Forms.ListBox lstLifetime;
        /// <summary>
        /// Disabled, so only PopulateViewer changes it: index 0 for a file version below 5 and
        /// index 1 for 5 and above.
        /// </summary>
        private System.Windows.Forms.ComboBox cboFileVersion;
        private System.Windows.Forms.Label lblEntries;
        private System.Windows.Forms.Label lblRecords;
		private System.Windows.Forms.TextBox txtInfluence;
		/// <summary>
		/// Stays null unless designer code adds components. Dispose checks for null before
		/// releasing it.
		/// </summary>
		private System.ComponentModel.Container components = null;

        /// <summary>
        /// Currently active DBPF
        /// </summary>
        private DatFile m_curDBPF;

        /// <summary>
        /// Namespace associated with the current DBPF
        /// </summary>
        private DatNamespace m_curNSpace;

        /// <summary>
        /// Collection of namespaces associated with all open DBPFs
        /// </summary>
        private DatNamespaceCollection m_allNSpaces;

		/// <summary>
		/// Sub-file given by SelectedFile. Its FileObject is the WFR being edited, and Revert swaps
		/// that object for a freshly loaded one.
		/// </summary>
		private DatSubFile m_file;
		/// <summary>
		/// The cast of m_file.FileObject taken in PopulateViewer. Edits are assigned into its
		/// collections, so they live in the sub-file's object until it is replaced.
		/// </summary>
		private WFR wfr;
		/// <summary>
		/// The record shown in the Data group. Field handlers change it and then assign it back
		/// into the slot chosen by the source flags and indices.
		/// </summary>
		private WFRWantRecord record;
		/// <summary>
		/// The entry selected in lstPrevious. PopulateViewer also uses this field as its loop
		/// variable, so after a reload it refers to the last entry rather than a selected one.
		/// </summary>
		private WFRPreviousEntry previous;
		/// <summary>
		/// Index of record within its source collection. For previous entries it indexes
		/// previous.WantRecord.
		/// </summary>
		private int curRecord;
		/// <summary>
		/// Index into wfr.PreviousEntries. It is meaningful only while flagPrev is set.
		/// </summary>
		private int curEntry;

		/// <summary>
		/// While this is true, the list selection handlers ignore their events. PopulateViewer sets
		/// it so that clearing and refilling the lists does not load a record.
		/// </summary>
		private bool flagInitialize;
		/// <summary>
		/// While this is true, the field handlers ignore their events. ShowData and ResetData set
		/// it around their own writes, so only user edits reach record.
		/// </summary>
		private bool flagChangeList;
		/// <summary>
		/// Exactly one of these four is set while a record is shown. They pick the collection an
		/// edit is written back to. curRecord indexes that collection, or previous.WantRecord when
		/// flagPrev is set, in which case curEntry indexes PreviousEntries.
		/// </summary>
		private bool flagLifetime;
		private bool flagCurWant;
		private bool flagCurFear;
		private bool flagPrev;

		#endregion

		/// <summary>
		/// Only builds the controls. Nothing is shown until the host sets SelectedFile.
		/// </summary>
		public WFRViewer()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Designer components are released only on an explicit dispose. The base class always
			// runs.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.btnRevert = new System.Windows.Forms.Button();
            this.txtMaxTime = new System.Windows.Forms.TextBox();
            this.lblMaxTime = new System.Windows.Forms.Label();
            this.lblFileVersion = new System.Windows.Forms.Label();
            this.grpData = new System.Windows.Forms.GroupBox();
            this.txtInfluence = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cboVersion = new System.Windows.Forms.ComboBox();
            this.cboObjType = new System.Windows.Forms.ComboBox();
            this.txtWeight = new System.Windows.Forms.TextBox();
            this.lblWeight = new System.Windows.Forms.Label();
            this.txtAspiration = new System.Windows.Forms.TextBox();
            this.lblAspiration = new System.Windows.Forms.Label();
            this.txtTimestamp = new System.Windows.Forms.TextBox();
            this.lblTimestamp = new System.Windows.Forms.Label();
            this.txtCompletionParam = new System.Windows.Forms.TextBox();
            this.lblCompletionParam = new System.Windows.Forms.Label();
            this.lblObjType = new System.Windows.Forms.Label();
            this.txtWantID = new System.Windows.Forms.TextBox();
            this.lblWantID = new System.Windows.Forms.Label();
            this.txtSimID = new System.Windows.Forms.TextBox();
            this.lblSimID = new System.Windows.Forms.Label();
            this.lblVersion = new System.Windows.Forms.Label();
            this.cboWantParam = new System.Windows.Forms.ComboBox();
            this.txtWantParam = new System.Windows.Forms.TextBox();
            this.lblWantParam = new System.Windows.Forms.Label();
            this.lstWants = new System.Windows.Forms.ListBox();
            this.lstFears = new System.Windows.Forms.ListBox();
            this.lstRecords = new System.Windows.Forms.ListBox();
            this.lstPrevious = new System.Windows.Forms.ListBox();
            this.grpCurWants = new System.Windows.Forms.GroupBox();
            this.grpCurFears = new System.Windows.Forms.GroupBox();
            this.grpPrevious = new System.Windows.Forms.GroupBox();
            this.lblRecords = new System.Windows.Forms.Label();
            this.lblEntries = new System.Windows.Forms.Label();
            this.grpLifetime = new System.Windows.Forms.GroupBox();
            this.lstLifetime = new System.Windows.Forms.ListBox();
            this.cboFileVersion = new System.Windows.Forms.ComboBox();
            this.grpData.SuspendLayout();
            this.grpCurWants.SuspendLayout();
            this.grpCurFears.SuspendLayout();
            this.grpPrevious.SuspendLayout();
            this.grpLifetime.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnRevert
            // 
            this.btnRevert.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRevert.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnRevert.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRevert.Location = new System.Drawing.Point(752, 8);
            this.btnRevert.Name = "btnRevert";
            this.btnRevert.TabIndex = 4;
            this.btnRevert.Text = "Revert";
            this.btnRevert.Click += new System.EventHandler(this.btnRevert_Click);
            // 
            // txtMaxTime
            // 
            this.txtMaxTime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtMaxTime.Enabled = false;
            this.txtMaxTime.Location = new System.Drawing.Point(648, 8);
            this.txtMaxTime.Name = "txtMaxTime";
            this.txtMaxTime.Size = new System.Drawing.Size(80, 20);
            this.txtMaxTime.TabIndex = 3;
            this.txtMaxTime.Text = "";
            // 
            // lblMaxTime
            // 
            this.lblMaxTime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblMaxTime.Location = new System.Drawing.Point(560, 8);
            this.lblMaxTime.Name = "lblMaxTime";
            this.lblMaxTime.Size = new System.Drawing.Size(88, 24);
            this.lblMaxTime.TabIndex = 2;
            this.lblMaxTime.Text = "Max. Timestamp";
            this.lblMaxTime.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblFileVersion
            // 
            this.lblFileVersion.Location = new System.Drawing.Point(8, 8);
            this.lblFileVersion.Name = "lblFileVersion";
            this.lblFileVersion.Size = new System.Drawing.Size(64, 24);
            this.lblFileVersion.TabIndex = 0;
            this.lblFileVersion.Text = "File Version";
            this.lblFileVersion.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // grpData
            // 
            this.grpData.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                | System.Windows.Forms.AnchorStyles.Right)));
            this.grpData.Controls.Add(this.txtInfluence);
            this.grpData.Controls.Add(this.label1);
            this.grpData.Controls.Add(this.cboVersion);
            this.grpData.Controls.Add(this.cboObjType);
            this.grpData.Controls.Add(this.txtWeight);
            this.grpData.Controls.Add(this.lblWeight);
            this.grpData.Controls.Add(this.txtAspiration);
            this.grpData.Controls.Add(this.lblAspiration);
            this.grpData.Controls.Add(this.txtTimestamp);
            this.grpData.Controls.Add(this.lblTimestamp);
            this.grpData.Controls.Add(this.txtCompletionParam);
            this.grpData.Controls.Add(this.lblCompletionParam);
            this.grpData.Controls.Add(this.lblObjType);
            this.grpData.Controls.Add(this.txtWantID);
            this.grpData.Controls.Add(this.lblWantID);
            this.grpData.Controls.Add(this.txtSimID);
            this.grpData.Controls.Add(this.lblSimID);
            this.grpData.Controls.Add(this.lblVersion);
            this.grpData.Controls.Add(this.cboWantParam);
            this.grpData.Controls.Add(this.txtWantParam);
            this.grpData.Controls.Add(this.lblWantParam);
            this.grpData.Enabled = false;
            this.grpData.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpData.Location = new System.Drawing.Point(552, 40);
            this.grpData.Name = "grpData";
            this.grpData.Size = new System.Drawing.Size(272, 288);
            this.grpData.TabIndex = 16;
            this.grpData.TabStop = false;
            this.grpData.Text = "Data";
            // 
            // txtInfluence
            // 
            this.txtInfluence.Location = new System.Drawing.Point(96, 216);
            this.txtInfluence.Name = "txtInfluence";
            this.txtInfluence.Size = new System.Drawing.Size(56, 20);
            this.txtInfluence.TabIndex = 35;
            this.txtInfluence.Text = "";
            this.txtInfluence.TextChanged += new System.EventHandler(this.txtInfluence_TextChanged);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(8, 216);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(88, 23);
            this.label1.TabIndex = 34;
            this.label1.Text = "Influence Points";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cboVersion
            // 
            this.cboVersion.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboVersion.Enabled = false;
            this.cboVersion.Items.AddRange(new object[] {
                                                            "7",
                                                            "8"});
            this.cboVersion.Location = new System.Drawing.Point(96, 16);
            this.cboVersion.Name = "cboVersion";
            this.cboVersion.Size = new System.Drawing.Size(80, 21);
            this.cboVersion.TabIndex = 18;
            this.cboVersion.SelectedIndexChanged += new System.EventHandler(this.cboVersion_SelectedIndexChanged);
            // 
            // cboObjType
            // 
            this.cboObjType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboObjType.Items.AddRange(new object[] {
                                                            "Event",
                                                            "Sim",
                                                            "Object",
                                                            "Category",
                                                            "Skill",
                                                            "Career"});
            this.cboObjType.Location = new System.Drawing.Point(96, 96);
            this.cboObjType.Name = "cboObjType";
            this.cboObjType.Size = new System.Drawing.Size(80, 21);
            this.cboObjType.TabIndex = 24;
            this.cboObjType.SelectedIndexChanged += new System.EventHandler(this.cboObjType_SelectedIndexChanged);
            // 
            // txtWeight
            // 
            this.txtWeight.Location = new System.Drawing.Point(96, 240);
            this.txtWeight.MaxLength = 1;
            this.txtWeight.Name = "txtWeight";
            this.txtWeight.Size = new System.Drawing.Size(24, 20);
            this.txtWeight.TabIndex = 37;
            this.txtWeight.Text = "";
            this.txtWeight.TextChanged += new System.EventHandler(this.txtWeight_TextChanged);
            // 
            // lblWeight
            // 
            this.lblWeight.Location = new System.Drawing.Point(8, 240);
            this.lblWeight.Name = "lblWeight";
            this.lblWeight.Size = new System.Drawing.Size(48, 23);
            this.lblWeight.TabIndex = 36;
            this.lblWeight.Text = "Weight";
            this.lblWeight.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtAspiration
            // 
            this.txtAspiration.Location = new System.Drawing.Point(96, 192);
            this.txtAspiration.Name = "txtAspiration";
            this.txtAspiration.Size = new System.Drawing.Size(56, 20);
            this.txtAspiration.TabIndex = 33;
            this.txtAspiration.Text = "";
            this.txtAspiration.TextChanged += new System.EventHandler(this.txtAspiration_TextChanged);
            // 
            // lblAspiration
            // 
            this.lblAspiration.Location = new System.Drawing.Point(8, 192);
            this.lblAspiration.Name = "lblAspiration";
            this.lblAspiration.Size = new System.Drawing.Size(96, 23);
            this.lblAspiration.TabIndex = 32;
            this.lblAspiration.Text = "Aspiration Points";
            this.lblAspiration.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtTimestamp
            // 
            this.txtTimestamp.Location = new System.Drawing.Point(96, 168);
            this.txtTimestamp.Name = "txtTimestamp";
            this.txtTimestamp.Size = new System.Drawing.Size(80, 20);
            this.txtTimestamp.TabIndex = 31;
            this.txtTimestamp.Text = "";
            this.txtTimestamp.TextChanged += new System.EventHandler(this.txtTimestamp_TextChanged);
            // 
            // lblTimestamp
            // 
            this.lblTimestamp.Location = new System.Drawing.Point(8, 168);
            this.lblTimestamp.Name = "lblTimestamp";
            this.lblTimestamp.Size = new System.Drawing.Size(72, 23);
            this.lblTimestamp.TabIndex = 30;
            this.lblTimestamp.Text = "Timestamp";
            this.lblTimestamp.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtCompletionParam
            // 
            this.txtCompletionParam.Location = new System.Drawing.Point(96, 144);
            this.txtCompletionParam.MaxLength = 6;
            this.txtCompletionParam.Name = "txtCompletionParam";
            this.txtCompletionParam.Size = new System.Drawing.Size(56, 20);
            this.txtCompletionParam.TabIndex = 29;
            this.txtCompletionParam.Text = "";
            this.txtCompletionParam.TextChanged += new System.EventHandler(this.txtCompletionParam_TextChanged);
            // 
            // lblCompletionParam
            // 
            this.lblCompletionParam.Location = new System.Drawing.Point(8, 144);
            this.lblCompletionParam.Name = "lblCompletionParam";
            this.lblCompletionParam.Size = new System.Drawing.Size(96, 23);
            this.lblCompletionParam.TabIndex = 28;
            this.lblCompletionParam.Text = "CompletionParam";
            this.lblCompletionParam.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblObjType
            // 
            this.lblObjType.Location = new System.Drawing.Point(8, 96);
            this.lblObjType.Name = "lblObjType";
            this.lblObjType.Size = new System.Drawing.Size(72, 23);
            this.lblObjType.TabIndex = 23;
            this.lblObjType.Text = "Object Type";
            this.lblObjType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtWantID
            // 
            this.txtWantID.Location = new System.Drawing.Point(96, 72);
            this.txtWantID.MaxLength = 10;
            this.txtWantID.Name = "txtWantID";
            this.txtWantID.Size = new System.Drawing.Size(80, 20);
            this.txtWantID.TabIndex = 22;
            this.txtWantID.Text = "";
            this.txtWantID.TextChanged += new System.EventHandler(this.txtWantID_TextChanged);
            // 
            // lblWantID
            // 
            this.lblWantID.Location = new System.Drawing.Point(8, 72);
            this.lblWantID.Name = "lblWantID";
            this.lblWantID.Size = new System.Drawing.Size(72, 23);
            this.lblWantID.TabIndex = 21;
            this.lblWantID.Text = "Want GUID";
            this.lblWantID.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtSimID
            // 
            this.txtSimID.Location = new System.Drawing.Point(96, 48);
            this.txtSimID.MaxLength = 6;
            this.txtSimID.Name = "txtSimID";
            this.txtSimID.Size = new System.Drawing.Size(56, 20);
            this.txtSimID.TabIndex = 20;
            this.txtSimID.Text = "";
            this.txtSimID.TextChanged += new System.EventHandler(this.txtSimID_TextChanged);
            // 
            // lblSimID
            // 
            this.lblSimID.Location = new System.Drawing.Point(8, 48);
            this.lblSimID.Name = "lblSimID";
            this.lblSimID.Size = new System.Drawing.Size(88, 23);
            this.lblSimID.TabIndex = 19;
            this.lblSimID.Text = "Sim Instance ID";
            this.lblSimID.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblVersion
            // 
            this.lblVersion.Location = new System.Drawing.Point(8, 16);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(48, 23);
            this.lblVersion.TabIndex = 17;
            this.lblVersion.Text = "Version";
            this.lblVersion.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cboWantParam
            // 
            this.cboWantParam.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboWantParam.Location = new System.Drawing.Point(96, 120);
            this.cboWantParam.Name = "cboWantParam";
            this.cboWantParam.Size = new System.Drawing.Size(168, 21);
            this.cboWantParam.TabIndex = 26;
            this.cboWantParam.SelectedIndexChanged += new System.EventHandler(this.cboWantParam_SelectedIndexChanged);
            // 
            // txtWantParam
            // 
            this.txtWantParam.Location = new System.Drawing.Point(96, 120);
            this.txtWantParam.Name = "txtWantParam";
            this.txtWantParam.Size = new System.Drawing.Size(80, 20);
            this.txtWantParam.TabIndex = 27;
            this.txtWantParam.Text = "";
            this.txtWantParam.TextChanged += new System.EventHandler(this.txtWantParam_TextChanged);
            // 
            // lblWantParam
            // 
            this.lblWantParam.Location = new System.Drawing.Point(8, 120);
            this.lblWantParam.Name = "lblWantParam";
            this.lblWantParam.Size = new System.Drawing.Size(72, 23);
            this.lblWantParam.TabIndex = 25;
            this.lblWantParam.Text = "WantParam";
            this.lblWantParam.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lstWants
            // 
            this.lstWants.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
            this.lstWants.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lstWants.IntegralHeight = false;
            this.lstWants.ItemHeight = 14;
            this.lstWants.Location = new System.Drawing.Point(8, 16);
            this.lstWants.Name = "lstWants";
            this.lstWants.Size = new System.Drawing.Size(176, 88);
            this.lstWants.TabIndex = 8;
            this.lstWants.SelectedIndexChanged += new System.EventHandler(this.lstWants_SelectedIndexChanged);
            // 
            // lstFears
            // 
            this.lstFears.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
            this.lstFears.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lstFears.IntegralHeight = false;
            this.lstFears.ItemHeight = 14;
            this.lstFears.Location = new System.Drawing.Point(8, 16);
            this.lstFears.Name = "lstFears";
            this.lstFears.Size = new System.Drawing.Size(176, 88);
            this.lstFears.TabIndex = 10;
            this.lstFears.SelectedIndexChanged += new System.EventHandler(this.lstFears_SelectedIndexChanged);
            // 
            // lstRecords
            // 
            this.lstRecords.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
            this.lstRecords.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lstRecords.IntegralHeight = false;
            this.lstRecords.ItemHeight = 14;
            this.lstRecords.Location = new System.Drawing.Point(184, 32);
            this.lstRecords.Name = "lstRecords";
            this.lstRecords.Size = new System.Drawing.Size(144, 248);
            this.lstRecords.TabIndex = 15;
            this.lstRecords.SelectedIndexChanged += new System.EventHandler(this.lstRecords_SelectedIndexChanged);
            // 
            // lstPrevious
            // 
            this.lstPrevious.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                | System.Windows.Forms.AnchorStyles.Left)));
            this.lstPrevious.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lstPrevious.IntegralHeight = false;
            this.lstPrevious.ItemHeight = 14;
            this.lstPrevious.Location = new System.Drawing.Point(8, 32);
            this.lstPrevious.Name = "lstPrevious";
            this.lstPrevious.Size = new System.Drawing.Size(160, 248);
            this.lstPrevious.TabIndex = 13;
            this.lstPrevious.SelectedIndexChanged += new System.EventHandler(this.lstPrevious_SelectedIndexChanged);
            // 
            // grpCurWants
            // 
            this.grpCurWants.Controls.Add(this.lstWants);
            this.grpCurWants.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpCurWants.Location = new System.Drawing.Point(8, 96);
            this.grpCurWants.Name = "grpCurWants";
            this.grpCurWants.Size = new System.Drawing.Size(192, 112);
            this.grpCurWants.TabIndex = 7;
            this.grpCurWants.TabStop = false;
            this.grpCurWants.Text = "Current Wants";
            // 
            // grpCurFears
            // 
            this.grpCurFears.Controls.Add(this.lstFears);
            this.grpCurFears.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpCurFears.Location = new System.Drawing.Point(8, 216);
            this.grpCurFears.Name = "grpCurFears";
            this.grpCurFears.Size = new System.Drawing.Size(192, 112);
            this.grpCurFears.TabIndex = 9;
            this.grpCurFears.TabStop = false;
            this.grpCurFears.Text = "Current Fears";
            // 
            // grpPrevious
            // 
            this.grpPrevious.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
            this.grpPrevious.Controls.Add(this.lblRecords);
            this.grpPrevious.Controls.Add(this.lblEntries);
            this.grpPrevious.Controls.Add(this.lstPrevious);
            this.grpPrevious.Controls.Add(this.lstRecords);
            this.grpPrevious.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpPrevious.Location = new System.Drawing.Point(208, 40);
            this.grpPrevious.Name = "grpPrevious";
            this.grpPrevious.Size = new System.Drawing.Size(336, 288);
            this.grpPrevious.TabIndex = 11;
            this.grpPrevious.TabStop = false;
            this.grpPrevious.Text = "Previous Wants and Fears";
            // 
            // lblRecords
            // 
            this.lblRecords.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblRecords.Location = new System.Drawing.Point(184, 16);
            this.lblRecords.Name = "lblRecords";
            this.lblRecords.Size = new System.Drawing.Size(100, 16);
            this.lblRecords.TabIndex = 14;
            this.lblRecords.Text = "Records in Entry";
            // 
            // lblEntries
            // 
            this.lblEntries.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblEntries.Location = new System.Drawing.Point(8, 16);
            this.lblEntries.Name = "lblEntries";
            this.lblEntries.Size = new System.Drawing.Size(40, 16);
            this.lblEntries.TabIndex = 12;
            this.lblEntries.Text = "Entries";
            // 
            // grpLifetime
            // 
            this.grpLifetime.Controls.Add(this.lstLifetime);
            this.grpLifetime.Enabled = false;
            this.grpLifetime.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpLifetime.Location = new System.Drawing.Point(8, 40);
            this.grpLifetime.Name = "grpLifetime";
            this.grpLifetime.Size = new System.Drawing.Size(192, 48);
            this.grpLifetime.TabIndex = 5;
            this.grpLifetime.TabStop = false;
            this.grpLifetime.Text = "Lifetime Wants";
            // 
            // lstLifetime
            // 
            this.lstLifetime.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
            this.lstLifetime.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lstLifetime.IntegralHeight = false;
            this.lstLifetime.ItemHeight = 14;
            this.lstLifetime.Items.AddRange(new object[] {
                                                             ""});
            this.lstLifetime.Location = new System.Drawing.Point(8, 16);
            this.lstLifetime.Name = "lstLifetime";
            this.lstLifetime.Size = new System.Drawing.Size(176, 24);
            this.lstLifetime.TabIndex = 6;
            this.lstLifetime.SelectedIndexChanged += new System.EventHandler(this.lstLifetime_SelectedIndexChanged);
            // 
            // cboFileVersion
            // 
            this.cboFileVersion.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboFileVersion.Enabled = false;
            this.cboFileVersion.Items.AddRange(new object[] {
                                                                "The Sims 2",
                                                                "University"});
            this.cboFileVersion.Location = new System.Drawing.Point(72, 8);
            this.cboFileVersion.Name = "cboFileVersion";
            this.cboFileVersion.Size = new System.Drawing.Size(80, 21);
            this.cboFileVersion.TabIndex = 1;
            this.cboFileVersion.SelectedIndexChanged += new System.EventHandler(this.cboFileVersion_SelectedIndexChanged);
            // 
            // WFRViewer
            // 
            this.Controls.Add(this.grpData);
            this.Controls.Add(this.cboFileVersion);
            this.Controls.Add(this.grpLifetime);
            this.Controls.Add(this.grpPrevious);
            this.Controls.Add(this.grpCurFears);
            this.Controls.Add(this.grpCurWants);
            this.Controls.Add(this.lblFileVersion);
            this.Controls.Add(this.lblMaxTime);
            this.Controls.Add(this.txtMaxTime);
            this.Controls.Add(this.btnRevert);
            this.Name = "WFRViewer";
            this.Size = new System.Drawing.Size(832, 336);
            this.grpData.ResumeLayout(false);
            this.grpCurWants.ResumeLayout(false);
            this.grpCurFears.ResumeLayout(false);
            this.grpPrevious.ResumeLayout(false);
            this.grpLifetime.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

		#region EventHandlers

		/// <summary>
		/// The body is empty, so PopulateViewer setting the index has no side effect. The combo is
		/// disabled, so the user cannot change it.
		/// </summary>
		private void cboFileVersion_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// The list sits in grpLifetime, which PopulateViewer enables only for file version 5 and
		/// above, so older files cannot reach this for a user click.
		/// </summary>
		private void lstLifetime_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Skipped while PopulateViewer clears and refills the lists.
			if(!flagInitialize)
			{
                // A -1 index comes from ShowData or another handler clearing this list. Ignoring
                // it keeps the current record on screen and prevents a loop between handlers.
                if (lstLifetime.SelectedIndex > -1)
                {
                    flagLifetime = true;
                    flagCurWant = false;
                    flagCurFear = false;
                    flagPrev = false;

                    // The list position maps straight to wfr.LifetimeWants, because PopulateViewer
                    // adds one item per record in order.
                    curRecord = lstLifetime.SelectedIndex;
                    record = wfr.LifetimeWants[curRecord];

                    // ShowData clears the other lists' selections and renders record into the
                    // fields.
                    ShowData();
                }
			}
		}

		/// <summary>
		/// Same pattern as the lifetime list, with wfr.CurrWants as the source.
		/// </summary>
		private void lstWants_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(!flagInitialize)
			{
				if(lstWants.SelectedIndex > -1)
				{
					flagLifetime = false;
					flagCurWant = true;
					flagCurFear = false;
					flagPrev = false;

					curRecord = lstWants.SelectedIndex;
					// For example, selecting the third item sets curRecord to 2 and loads
					// wfr.CurrWants[2].
					record = wfr.CurrWants[curRecord];

					ShowData();
				}
			}
		}

		/// <summary>
		/// Same pattern as the lifetime list, with wfr.CurrFears as the source.
		/// </summary>
		private void lstFears_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(!flagInitialize)
			{
				if(lstFears.SelectedIndex > -1)
				{
					flagLifetime = false;
					flagCurWant = false;
					flagCurFear = true;
					flagPrev = false;

					curRecord = lstFears.SelectedIndex;
					record = wfr.CurrFears[curRecord];

					ShowData();
				}
			}
		}

		/// <summary>
		/// Selecting an entry does not show a record. It fills lstRecords and blanks the editor,
		/// and a record appears only once the user picks one in lstRecords.
		/// </summary>
		private void lstPrevious_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(!flagInitialize)
			{
				if(lstPrevious.SelectedIndex > -1)
				{
					// flagPrev must be set here, because lstRecords_SelectedIndexChanged does not
					// set any flags and relies on this state.
					flagLifetime = false;
					flagCurWant = false;
					flagCurFear = false;
					flagPrev = true;

					// curEntry is kept for the write-back path, which stores previous into
					// wfr.PreviousEntries[curEntry].
					curEntry = lstPrevious.SelectedIndex;
					previous = wfr.PreviousEntries[curEntry];

					// Rebuilds the record list for this entry, which also clears its selection.
					// The other lists are cleared below without calling ShowData.
					lstRecords.Items.Clear();
					// The number of rows comes from previous.Cnt. lstRecords_SelectedIndexChanged
					// later indexes previous.WantRecord with the chosen row position.
					int numRecords = previous.Cnt;
					for(int i = 0; i < numRecords; i++)
					{
						string label = i.ToString() + ": ";
						// Every row shows its position and the entry's own WantID, so rows differ
						// only by index. For example, an entry with Cnt 2 and WantID 0x1A gives
						// "0: 0x0000001A" and "1: 0x0000001A".
						label += "0x" + previous.WantID.ToString("X8");

						lstRecords.Items.Add(label);
					}

					// Each cleared list raises its handler with index -1, which returns at its
					// guard.
					lstFears.SelectedIndex = -1;
					lstWants.SelectedIndex = -1;
					lstLifetime.SelectedIndex = -1;
					// Disables the Data group until a record is picked, so no field handler can
					// write through a stale record.
					ResetData();
				}
			}
		}

		/// <summary>
		/// This handler has no flagInitialize check. It relies on the -1 guard when PopulateViewer
		/// clears lstRecords. flagPrev stays set from the entry selection, so ShowData keeps this
		/// list.
		/// </summary>
		private void lstRecords_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Clearing the items in lstPrevious_SelectedIndexChanged, ShowData or PopulateViewer
			// raises this with -1, which is ignored.
			if(lstRecords.SelectedIndex > -1)
			{
				curRecord = lstRecords.SelectedIndex;
				// Indexes the WantRecord collection of the currently selected entry, so the entry
				// must be selected first.
				record = previous.WantRecord[curRecord];

				ShowData();
			}
		}

		/// <summary>
		/// The combo is enabled only for file versions below 5, so users can change the record
		/// version only between 7 and 8.
		/// </summary>
		private void cboVersion_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(!flagChangeList)
			{
				// ResetData sets the index to -1 under flagChangeList, so this guard is a second
				// line of defence.
				if(cboVersion.SelectedIndex > -1)
				{
					// This is the inverse of the mapping in ShowData: index 0 is version 7 and
					// index 1 is version 8. In the version 5+ format the single "9" item is shown
					// disabled, so users only change this for the older format.
					record.Version = cboVersion.SelectedIndex + 7;

					if(flagPrev)
					{
						// The record goes back into its entry and the entry back into wfr, so the
						// edit is kept at both levels.
						previous.WantRecord[curRecord] = record;
						wfr.PreviousEntries[curEntry] = previous;
					}
					else if(flagCurFear)
						wfr.CurrFears[curRecord] = record;
					else if(flagCurWant)
						wfr.CurrWants[curRecord] = record;
					else if(flagLifetime)
						wfr.LifetimeWants[curRecord] = record;

					// Re-renders the form. For example, choosing version 7 for a Sim-type record
					// blanks and disables the WantParam box.
					ShowData();
				}
			}
		}

		/// <summary>
		/// Every field handler follows the same steps: ignore self-made changes, parse, give up
		/// silently on bad text, store the value in record, write record back through the flags,
		/// then re-render.
		/// </summary>
		private void txtSimID_TextChanged(object sender, System.EventArgs e)
		{
			if(!flagChangeList)
			{
				// The prefix is stripped because HexNumber parsing rejects "0x". Hex digits are
				// read as a bit pattern, so "0xFFFF" stores -1, and ShowData writes that back as
				// "0xFFFF". This runs on each keystroke, so intermediate text that does not parse is ignored.
				short simID;
				if(!short.TryParse(StripHexPrefix(txtSimID.Text), System.Globalization.NumberStyles.HexNumber, null, out simID))
					return;
				record.SimID = simID;

				if(flagPrev)
				{
					previous.WantRecord[curRecord] = record;
					wfr.PreviousEntries[curEntry] = previous;
				}
				else if(flagCurFear)
					wfr.CurrFears[curRecord] = record;
				else if(flagCurWant)
					wfr.CurrWants[curRecord] = record;
				else if(flagLifetime)
					wfr.LifetimeWants[curRecord] = record;

				// Re-renders every field from record, so after each accepted edit the boxes are
				// rewritten in their display form.
				ShowData();
			}
		}

		/// <summary>
		/// The text must parse as hex. A failed parse leaves record unchanged, so partly typed text
		/// keeps the old ID.
		/// </summary>
		private void txtWantID_TextChanged(object sender, System.EventArgs e)
		{
			if(!flagChangeList)
			{
				// Eight hex digits after the "0x" prefix, matching the X8 display and the box's
				// MaxLength of 10.
				uint wantID;
				// For example, "0x0000ABCD" is stripped to "0000ABCD" and parses to 43981, which
				// ShowData shows again as "0x0000ABCD".
				if(!uint.TryParse(StripHexPrefix(txtWantID.Text), System.Globalization.NumberStyles.HexNumber, null, out wantID))
					return;
				record.WantID = wantID;

				if(flagPrev)
				{
					previous.WantRecord[curRecord] = record;
					wfr.PreviousEntries[curEntry] = previous;
				}
				else if(flagCurFear)
					wfr.CurrFears[curRecord] = record;
				else if(flagCurWant)
					wfr.CurrWants[curRecord] = record;
				else if(flagLifetime)
					wfr.LifetimeWants[curRecord] = record;

				ShowData();
			}
		}

		/// <summary>
		/// Changing the type does not touch WantParam. After re-rendering, a value that has no
		/// entry in the new type's table leaves cboWantParam unselected.
		/// </summary>
		private void cboObjType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(!flagChangeList)
			{
				if(cboObjType.SelectedIndex > -1)
				{
					// The list index is stored as the type code: Event is 0 and Career is 5. This
					// is the inverse of ShowData setting SelectedIndex from ObjType.
					record.ObjType = (byte)cboObjType.SelectedIndex;

					if(flagPrev)
					{
						previous.WantRecord[curRecord] = record;
						wfr.PreviousEntries[curEntry] = previous;
					}
					else if(flagCurFear)
						wfr.CurrFears[curRecord] = record;
					else if(flagCurWant)
						wfr.CurrWants[curRecord] = record;
					else if(flagLifetime)
						wfr.LifetimeWants[curRecord] = record;

					// ShowData rebuilds the WantParam controls for the new type. For example,
					// switching to Skill hides the text box and fills the combo with seven skills.
					ShowData();
				}
			}
		}

		private void cboWantParam_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(!flagChangeList)
			{
				if(cboWantParam.SelectedIndex > -1)
				{
					// Switches on the object type currently shown. Event, Sim and Object have no
					// case here, so for them WantParam is left as it is and the record is only
					// stored back.
					switch(cboObjType.SelectedIndex)
					{
						case 3: // category
							// Inverse of the offset in ShowData: list index 5 stores 10005.
							record.WantParam = 10000 + (uint)cboWantParam.SelectedIndex;
						// For example, choosing "Sofas / Loveseats" at index 5 stores 10005.
						break;

						case 4: // skill
							// Skill values are not in list order (Mechanical is 12, Charisma is
							// 11). This table must stay the exact inverse of the one in ShowData.
							if(cboWantParam.SelectedIndex == 0)
								record.WantParam = 9;
							else if(cboWantParam.SelectedIndex == 1)
								record.WantParam = 10;
							else if(cboWantParam.SelectedIndex == 2)
								record.WantParam = 12;
							else if(cboWantParam.SelectedIndex == 3)
								record.WantParam = 11;
							else if(cboWantParam.SelectedIndex == 4)
								record.WantParam = 17;
							else if(cboWantParam.SelectedIndex == 5)
								record.WantParam = 18;
							else if(cboWantParam.SelectedIndex == 6)
								record.WantParam = 15;
						// An index outside 0 to 6 cannot occur here, because ShowData loads
						// exactly seven skills.
						break;

						case 5: // career
							// Each list index maps to one value. This table must stay the exact
							// inverse of the one in ShowData and follow the order of careerArray.
							// Indices 20 to 23 only appear when wfr.Version is 5 or more.
							if(cboWantParam.SelectedIndex == 0)
								record.WantParam = 2894719303;
							else if(cboWantParam.SelectedIndex == 1)
								record.WantParam = 1277035895;
							else if(cboWantParam.SelectedIndex == 2)
								record.WantParam = 2896198349;
							else if(cboWantParam.SelectedIndex == 3)
								record.WantParam = 1285585676;
							else if(cboWantParam.SelectedIndex == 4)
								record.WantParam = 1822456633;
							else if(cboWantParam.SelectedIndex == 5)
								record.WantParam = 2894719256;
							else if(cboWantParam.SelectedIndex == 6)
								record.WantParam = 3433069414;
							else if(cboWantParam.SelectedIndex == 7)
								record.WantParam = 3433069453;
							else if(cboWantParam.SelectedIndex == 8)
								record.WantParam = 3969940400;
							else if(cboWantParam.SelectedIndex == 9)
								record.WantParam = 1822456796;
							else if(cboWantParam.SelectedIndex == 10)
								record.WantParam = 747235679;
							else if(cboWantParam.SelectedIndex == 11)
								record.WantParam = 1159292245;
							else if(cboWantParam.SelectedIndex == 12)
								record.WantParam = 1822342414;
							else if(cboWantParam.SelectedIndex == 13)
								record.WantParam = 3969826143;
							else if(cboWantParam.SelectedIndex == 14)
								record.WantParam = 2896084195;
							else if(cboWantParam.SelectedIndex == 15)
								record.WantParam = 209150461;
							else if(cboWantParam.SelectedIndex == 16)
								record.WantParam = 1822342450;
							else if(cboWantParam.SelectedIndex == 17)
								record.WantParam = 747920148;
							else if(cboWantParam.SelectedIndex == 18)
								record.WantParam = 211729735;
							else if(cboWantParam.SelectedIndex == 19)
								record.WantParam = 3967246859;
							else if(cboWantParam.SelectedIndex == 20)
								record.WantParam = 1315962812;
							else if(cboWantParam.SelectedIndex == 21)
								record.WantParam = 4000317468;
							else if(cboWantParam.SelectedIndex == 22)
								record.WantParam = 779091847;
							else if(cboWantParam.SelectedIndex == 23)
								record.WantParam = 2926575536;
						// The career table is fixed, so a value that is not listed can only be
						// kept by leaving the combo alone.
						break;
					}

					// Records of Event, Sim or Object type also reach this write-back, but for
					// them WantParam is unchanged.
					if(flagPrev)
					{
						previous.WantRecord[curRecord] = record;
						wfr.PreviousEntries[curEntry] = previous;
					}
					else if(flagCurFear)
						wfr.CurrFears[curRecord] = record;
					else if(flagCurWant)
						wfr.CurrWants[curRecord] = record;
					else if(flagLifetime)
						wfr.LifetimeWants[curRecord] = record;

					// ShowData reloads the combo items and reselects from the stored value, so the
					// selection shown is read back from record.
					ShowData();
				}
			}
		}

		private void txtWantParam_TextChanged(object sender, System.EventArgs e)
		{
			if(!flagChangeList)
			{
				// The user can only reach this for the Sim and Object types, where the box is
				// enabled. The prefix is stripped as for the Sim ID.
				uint wantParam;
				// For example, an Object GUID typed as "0x1234ABCD" becomes 0x1234ABCD. For a Sim
				// it is shown back with at least four hex digits.
				if(!uint.TryParse(StripHexPrefix(txtWantParam.Text), System.Globalization.NumberStyles.HexNumber, null, out wantParam))
					return;
				record.WantParam = wantParam;

				if(flagPrev)
				{
					previous.WantRecord[curRecord] = record;
					wfr.PreviousEntries[curEntry] = previous;
				}
				else if(flagCurFear)
					wfr.CurrFears[curRecord] = record;
				else if(flagCurWant)
					wfr.CurrWants[curRecord] = record;
				else if(flagLifetime)
					wfr.LifetimeWants[curRecord] = record;

				ShowData();
			}
		}

		private void txtCompletionParam_TextChanged(object sender, System.EventArgs e)
		{
			if(!flagChangeList)
			{
				// Parsed as decimal, not hex. MaxLength 6 leaves room for "-32768".
				short completionParam;
				// For example, "-5" stores -5. A lone "-" or an empty box fails to parse and keeps
				// the previous value.
				if(!short.TryParse(txtCompletionParam.Text, out completionParam))
					return;
				record.CompletionParam = completionParam;

				if(flagPrev)
				{
					previous.WantRecord[curRecord] = record;
					wfr.PreviousEntries[curEntry] = previous;
				}
				else if(flagCurFear)
					wfr.CurrFears[curRecord] = record;
				else if(flagCurWant)
					wfr.CurrWants[curRecord] = record;
				else if(flagLifetime)
					wfr.LifetimeWants[curRecord] = record;

				ShowData();
			}
		}

		/// <summary>
		/// Timestamps are whole decimal numbers. The file-level maximum in txtMaxTime is not
		/// updated by this edit.
		/// </summary>
		private void txtTimestamp_TextChanged(object sender, System.EventArgs e)
		{
			if(!flagChangeList)
			{
				int timestamp;
				// Empty text or text out of int range fails to parse and leaves record.Timestamp
				// as it was.
				if(!int.TryParse(txtTimestamp.Text, out timestamp))
					return;
				record.Timestamp = timestamp;

				if(flagPrev)
				{
					previous.WantRecord[curRecord] = record;
					wfr.PreviousEntries[curEntry] = previous;
				}
				else if(flagCurFear)
					wfr.CurrFears[curRecord] = record;
				else if(flagCurWant)
					wfr.CurrWants[curRecord] = record;
				else if(flagLifetime)
					wfr.LifetimeWants[curRecord] = record;

				ShowData();
			}
		}

		/// <summary>
		/// Parsed as decimal int, so a negative value such as "-100" is accepted.
		/// </summary>
		private void txtAspiration_TextChanged(object sender, System.EventArgs e)
		{
			if(!flagChangeList)
			{
				int aspiration;
				if(!int.TryParse(txtAspiration.Text, out aspiration))
					return;
				record.AspirationPoints = aspiration;

				if(flagPrev)
				{
					previous.WantRecord[curRecord] = record;
					wfr.PreviousEntries[curEntry] = previous;
				}
				else if(flagCurFear)
					wfr.CurrFears[curRecord] = record;
				else if(flagCurWant)
					wfr.CurrWants[curRecord] = record;
				else if(flagLifetime)
					wfr.LifetimeWants[curRecord] = record;

				ShowData();
			}
		}

		/// <summary>
		/// ShowData enables this box only for file version 5 and above, so the handler runs on user
		/// edits only in that format.
		/// </summary>
		private void txtInfluence_TextChanged(object sender, System.EventArgs e)
		{
			if(!flagChangeList)
			{
				int influence;
				if(!int.TryParse(txtInfluence.Text, out influence))
					return;
				record.InfluencePts = influence;

				if(flagPrev)
				{
					previous.WantRecord[curRecord] = record;
					wfr.PreviousEntries[curEntry] = previous;
				}
				else if(flagCurFear)
					wfr.CurrFears[curRecord] = record;
				else if(flagCurWant)
					wfr.CurrWants[curRecord] = record;
				else if(flagLifetime)
					wfr.LifetimeWants[curRecord] = record;

				ShowData();
			}
		}

		/// <summary>
		/// Same flow as the other fields, with byte as the parsed type.
		/// </summary>
		private void txtWeight_TextChanged(object sender, System.EventArgs e)
		{
			if(!flagChangeList)
			{
				// The box allows one character, so Weight is entered as 0 to 9.
				byte weight;
				// A "-" or a letter fails to parse, so the stored weight is kept.
				if(!byte.TryParse(txtWeight.Text, out weight))
					return;
				record.Weight = weight;

				if(flagPrev)
				{
					previous.WantRecord[curRecord] = record;
					wfr.PreviousEntries[curEntry] = previous;
				}
				else if(flagCurFear)
					wfr.CurrFears[curRecord] = record;
				else if(flagCurWant)
					wfr.CurrWants[curRecord] = record;
				else if(flagLifetime)
					wfr.LifetimeWants[curRecord] = record;

				ShowData();
			}
		}
		#endregion

		#region Methods

		/// <summary>
		/// Accepts "0x" or "0X". Null and unprefixed text pass through unchanged, so "0x1F" gives
		/// "1F" and "1F" stays "1F".
		/// </summary>
		private static string StripHexPrefix(string text)
		{
			if(text != null && text.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
				return text.Substring(2);
			return text;
		}

		/// <summary>
		/// Rebuilds every list from the WFR held by m_file and clears the editor. It runs under
		/// flagInitialize, so the selection handlers ignore the rebuilds.
		/// </summary>
		private void PopulateViewer()
		{
			// Set before any list is touched, because clearing a selected list raises its
			// selection handler.
			flagInitialize = true;

			// SelectedFile has already checked the object's type. Revert assigns a new WFR before
			// calling this, so the cast holds on both paths.
			wfr = (WFR)m_file.FileObject;

			// Version 5 and above is shown as University. That format enables lifetime wants,
			// influence points and the longer category and career lists, and fixes the record
			// version at 9.
			if(wfr.Version >= 5)
			{
				// Index 1 is the second item in cboFileVersion. Its own handler is empty, so
				// setting it here has no side effect.
				cboFileVersion.SelectedIndex = 1;
				grpLifetime.Enabled = true;
			}
			else
			{
				cboFileVersion.SelectedIndex = 0;
				grpLifetime.Enabled = false;
			}

			// Shown as a decimal number.
			txtMaxTime.Text = wfr.MaxTimestamp.ToString();

			// BeginUpdate and EndUpdate keep the list from repainting after each added item.
			lstLifetime.BeginUpdate();
			lstLifetime.Items.Clear();
			// Lifetime wants are listed for every file version, but older files leave the group
			// disabled so they cannot be selected.
			for(int i = 0; i < wfr.LifetimeWants.Count; i++)
			{
				WFRWantRecord lifetimeRecord = wfr.LifetimeWants[i];
				string label = i.ToString() + ": ";
				label += "0x" + lifetimeRecord.WantID.ToString("X8");

				lstLifetime.Items.Add(label);
			}
			lstLifetime.EndUpdate();
			// Explicitly clears the selection after refilling the list.
			lstLifetime.SelectedIndex = -1;

			lstWants.BeginUpdate();
			lstWants.Items.Clear();
			for(int i = 0; i < wfr.CurrWants.Count; i++)
			{
				WFRWantRecord wantRecord = wfr.CurrWants[i];
				string label = i.ToString() + ": ";
				label += "0x" + wantRecord.WantID.ToString("X8");

				lstWants.Items.Add(label);
			}
			lstWants.EndUpdate();
			lstWants.SelectedIndex = -1;

			lstFears.BeginUpdate();
			lstFears.Items.Clear();
			for(int i = 0; i < wfr.CurrFears.Count; i++)
			{
				WFRWantRecord fearRecord = wfr.CurrFears[i];
				string label = i.ToString() + ": ";
				label += "0x" + fearRecord.WantID.ToString("X8");

				lstFears.Items.Add(label);
			}
			lstFears.EndUpdate();
			lstFears.SelectedIndex = -1;

			lstPrevious.BeginUpdate();
			lstPrevious.Items.Clear();
			// Entry labels show the WantID without the "0x" prefix, plus the record count in
			// brackets.
			for(int i = 0; i < wfr.PreviousEntries.Count; i++)
			{
				string label = i.ToString() + ": ";
				previous = wfr.PreviousEntries[i];
				label += previous.WantID.ToString("X8");
				// For example, entry 2 with WantID 0xABCD and three records gives "2: 0000ABCD
				// (3)".
				label = label + " (" + previous.WantRecord.Count + ")";

				lstPrevious.Items.Add(label);
			}
			lstPrevious.EndUpdate();
			lstPrevious.SelectedIndex = -1;

			// No entry is selected after a reload, so the records list is emptied rather than
			// refilled.
			lstRecords.Items.Clear();

			// No source is selected after a reload, so ResetData disables the editor until the
			// user picks a record.
			flagLifetime = false;
			flagCurWant = false;
			flagCurFear = false;
			flagPrev = false;

			// Runs while flagInitialize is still set, and sets and clears flagChangeList itself.
			ResetData();

			// From here on, user selections in any list load records again.
			flagInitialize = false;
		}

		/// <summary>
		/// Callers must first set record and the matching source flag. This method reads record,
		/// wfr.Version and the flags, and writes only to controls, never to record.
		/// </summary>
		private void ShowData()
		{
			// Clearing another list's selection raises its SelectedIndexChanged. That handler
			// returns because the new index is -1, so this cannot recurse.
			if(!flagPrev)
			{
				lstPrevious.SelectedIndex = -1;
				// A record from another list is being shown, so the records of the last previous
				// entry no longer apply.
				lstRecords.Items.Clear();
			}

			if(!flagCurFear)
				lstFears.SelectedIndex = -1;

			if(!flagCurWant)
				lstWants.SelectedIndex = -1;

			if(!flagLifetime)
				lstLifetime.SelectedIndex = -1;

			// Set this before any control is written. Each assignment below raises TextChanged or
			// SelectedIndexChanged. Without this flag, those handlers would parse the half-built
			// form, write it into record and call ShowData again from inside itself.
			flagChangeList = true;
			
			// Enabled here and disabled only by ResetData, so the fields become editable once a
			// record is shown.
			grpData.Enabled = true;
			// Rebuilt on every call because the allowed versions depend on the file version, and
			// ShowData is the only code that selects a version.
			cboVersion.Items.Clear();
			if(wfr.Version >= 5)
			{
				cboVersion.Items.Add("9");
				// In the version 5+ format the record's own Version is not read; index 0 always
				// shows "9".
				cboVersion.SelectedIndex = 0;
				cboVersion.Enabled = false;
			}
			else
			{
				cboVersion.Items.Add("7");
				cboVersion.Items.Add("8");
				// Only versions 7 and 8 are listed here, so record.Version must be one of them.
				// Version 8 maps to index 1, and any other value puts SelectedIndex out of range
				// and throws.
				cboVersion.SelectedIndex = record.Version - 7;
				cboVersion.Enabled = true;
			}
			
			// X4 prints the 16-bit pattern. For example, SimID 42 shows as "0x002A" and -1 shows
			// as "0xFFFF".
			txtSimID.Text = "0x" + record.SimID.ToString("X4");
			// X8 pads to eight digits, so WantID 255 shows as "0x000000FF".
			txtWantID.Text = "0x" + record.WantID.ToString("X8");

			// ObjType is used directly as the list index, so it must be 0 to 5 (Event to Career).
			// The switch then reconfigures the WantParam controls for that type.
			cboObjType.SelectedIndex = record.ObjType;
			// Each case sets the WantParam label and control, which control is visible, and the
			// label for CompletionParam.
			switch(cboObjType.SelectedIndex)
			{
				case 0: // event
					lblWantParam.Text = "Event ID"; 
					txtWantParam.Visible = true;
					// The Event ID is not shown or edited. The stored WantParam stays as read from
					// the file.
					txtWantParam.Enabled = false; txtWantParam.Text = "";
					cboWantParam.Visible = false;

					lblCompletionParam.Text = "Event Param";
				break;

				case 1: // sim
					lblWantParam.Text = "Sim ID"; 
					txtWantParam.Visible = true;
					// For version 7 the WantParam box is blanked and disabled. Later versions show
					// it as four hex digits.
					if(record.Version == 7)
					{
						txtWantParam.Enabled = false; txtWantParam.Text = "";
					}
					else
					{
						txtWantParam.Enabled = true;
						// For example, WantParam 5 shows as "0x0005". Values above 0xFFFF show
						// more than four digits.
						txtWantParam.Text = "0x" + record.WantParam.ToString("X4");
					}
					cboWantParam.Visible = false;

					lblCompletionParam.Text = "Sim Param";
				break;

				case 2: // object
					lblWantParam.Text = "Object GUID";
					txtWantParam.Visible = true;
					txtWantParam.Enabled = true;
					// Object GUIDs are shown in full as eight hex digits.
					txtWantParam.Text = "0x" + record.WantParam.ToString("X8");
					cboWantParam.Visible = false;

					lblCompletionParam.Text = "Object Category";
				break;

				case 3: // category
					lblWantParam.Text = "Category";
					txtWantParam.Visible = false;
					txtWantParam.Enabled = false;
					cboWantParam.Visible = true;
					string [] catArray;
					// The first 53 names are the same in both arrays, so a stored category keeps
					// its list position in either format. The longer array adds eight more at the
					// end.
					if(wfr.Version >= 5)
					{
						catArray = new string[61]{"Dining Chair", "High Chair", "Living Chair", 
													 "Recliner", "Lounge Chair", "Sofas / Loveseats",
													 "Single Bed", "Double Bed", "Crib", "Counters / Islands", "Tables", "Desk", "Changing Table", "Bars",
													 "Plants", "Sculptures", "Paintings", "Mirrors", "Curtains",
													 "Toilets", "Showers / Tubs", "Sinks", "Hot Tubs",
													 "Stoves", "Grills", "Fridges", "Coffee Machines", "Toaster Oven", "Food Processor", "Microwave", "Espresso Machines", "Trash Compactors", "Dishwashers",
													 "Entertainment", "TVs", "Computers", "Stereos", "Phone", "Burglar Alarm", "Fire Alarm", "Alarm Clocks", "Easel", "Piano", "Bookcases", "Games", "Telescopes", "Workout Bench",
													 "Dressers", "Toys", "Fireplace", 
													 "Trees", "Shrubs", "Flowers",
													 "Bonfire", "Juice Keg", "Bubbleblower",
													 "Conterfeit Machine",
													 "Guitar", "Drum Kit", "Bass",
													 "Fountain"};
					}
					else
					{
						catArray = new string[53]{"Dining Chair", "High Chair", "Living Chair", 
													 "Recliner", "Lounge Chair", "Sofas / Loveseats",
													 "Single Bed", "Double Bed", "Crib", "Counters / Islands", "Tables", "Desk", "Changing Table", "Bars",
													 "Plants", "Sculptures", "Paintings", "Mirrors", "Curtains",
													 "Toilets", "Showers / Tubs", "Sinks", "Hot Tubs",
													 "Stoves", "Grills", "Fridges", "Coffee Machines", "Toaster Oven", "Food Processor", "Microwave", "Espresso Machines", "Trash Compactors", "Dishwashers",
													 "Entertainment", "TVs", "Computers", "Stereos", "Phone", "Burglar Alarm", "Fire Alarm", "Alarm Clocks", "Easel", "Piano", "Bookcases", "Games", "Telescopes", "Workout Bench",
													 "Dressers", "Toys", "Fireplace", 
													 "Trees", "Shrubs", "Flowers"};
					}
					cboWantParam.BeginUpdate();
					cboWantParam.Items.Clear();
					// The items are rebuilt on each call, so the list always matches the current
					// file version.
					cboWantParam.Items.AddRange(catArray);
					cboWantParam.EndUpdate();
					// Category values are offset by 10000 from the list index, so 10005 selects
					// index 5, "Sofas / Loveseats". A value below 10000 or past the end of
					// catArray leaves the combo unselected.
					int catIndex = (int)record.WantParam - 10000;
					if(catIndex >= 0 && catIndex < catArray.Length)
						cboWantParam.SelectedIndex = catIndex;
					else
						cboWantParam.SelectedIndex = -1;

					lblCompletionParam.Text = "Price";
				break;

				case 4: // skill
					lblWantParam.Text = "Skill";
					txtWantParam.Visible = false;
					txtWantParam.Enabled = false;
					cboWantParam.Visible = true;
					// Seven names in fixed order. The value table below and the one in
					// cboWantParam_SelectedIndexChanged depend on this order.
					string [] skillsArray = new string[7]{
															 "Cleaning",
															 "Cooking",
															 "Mechanical",
															 "Charisma",
															 "Body",
															 "Logic",
															 "Creativity"
														 };
					cboWantParam.BeginUpdate();
					cboWantParam.Items.Clear();
					cboWantParam.Items.AddRange(skillsArray);
					cboWantParam.EndUpdate();

					// A value with no matching entry leaves the combo unselected rather than
					// throwing.
					if(record.WantParam == 9)
						cboWantParam.SelectedIndex = 0;
					else if(record.WantParam == 10)
						cboWantParam.SelectedIndex = 1;
					else if(record.WantParam == 12)
						cboWantParam.SelectedIndex = 2;
					else if(record.WantParam == 11)
						cboWantParam.SelectedIndex = 3;
					else if(record.WantParam == 17)
						cboWantParam.SelectedIndex = 4;
					else if(record.WantParam == 18)
						cboWantParam.SelectedIndex = 5;
					else if(record.WantParam == 15)
						cboWantParam.SelectedIndex = 6;
					else
						cboWantParam.SelectedIndex = -1;

					lblCompletionParam.Text = "Level achieved";
				break;

				case 5: // career
					lblWantParam.Text = "Career";
					txtWantParam.Visible = false;
					txtWantParam.Enabled = false;
					cboWantParam.Visible = true;

					string [] careerArray;
					// The first 20 careers are the same in both arrays. The version 5+ array adds
					// four more at indices 20 to 23.
					if(wfr.Version >= 5)
					{
						careerArray = new string[24]{
														"Teen/Elder: Athletic",
														"Teen/Elder: Business",
														"Teen/Elder: Criminal",
														"Teen/Elder: Culinary",
														"Teen/Elder: Law Enforcement",
														"Teen/Elder: Medical",
														"Teen/Elder: Military",
														"Teen/Elder: Politics",
														"Teen/Elder: Science",
														"Teen/Elder: Slacker",
														"Adult: Athletic",
														"Adult: Business",
														"Adult: Criminal",
														"Adult: Culinary",
														"Adult: Law Enforcement",
														"Adult: Medicine",
														"Adult: Military",
														"Adult: Politics",
														"Adult: Science",
														"Adult: Slacker",
														"Adult: Artists",
														"Adult: Natural Scientist",
														"Adult: Paranormal",
														"Adult: Show Business"
													};
					}
					else
					{
						careerArray = new string[20]{
														"Teen/Elder: Athletic",
														"Teen/Elder: Business",
														"Teen/Elder: Criminal",
														"Teen/Elder: Culinary",
														"Teen/Elder: Law Enforcement",
														"Teen/Elder: Medical",
														"Teen/Elder: Military",
														"Teen/Elder: Politics",
														"Teen/Elder: Science",
														"Teen/Elder: Slacker",
														"Adult: Athletic",
														"Adult: Business",
														"Adult: Criminal",
														"Adult: Culinary",
														"Adult: Law Enforcement",
														"Adult: Medicine",
														"Adult: Military",
														"Adult: Politics",
														"Adult: Science",
														"Adult: Slacker"
													};
					}
					cboWantParam.BeginUpdate();
					cboWantParam.Items.Clear();
                    cboWantParam.Items.AddRange(careerArray);
					cboWantParam.EndUpdate();

					// Each stored value is compared exactly against the same table the handler
					// writes, so a value that round-trips selects the same index again.
					if(record.WantParam == 2894719303)
						cboWantParam.SelectedIndex = 0;
					else if(record.WantParam == 1277035895)
						cboWantParam.SelectedIndex = 1;
					else if(record.WantParam == 2896198349)
						cboWantParam.SelectedIndex = 2;
					else if(record.WantParam == 1285585676)
						cboWantParam.SelectedIndex = 3;
					else if(record.WantParam == 1822456633)
						cboWantParam.SelectedIndex = 4;
					else if(record.WantParam == 2894719256)
						cboWantParam.SelectedIndex = 5;
					else if(record.WantParam == 3433069414)
						cboWantParam.SelectedIndex = 6;
					else if(record.WantParam == 3433069453)
						cboWantParam.SelectedIndex = 7;
					else if(record.WantParam == 3969940400)
						cboWantParam.SelectedIndex = 8;
					else if(record.WantParam == 1822456796)
						cboWantParam.SelectedIndex = 9;
					else if(record.WantParam == 747235679)
						cboWantParam.SelectedIndex = 10;
					else if(record.WantParam == 1159292245)
						cboWantParam.SelectedIndex = 11;
					else if(record.WantParam == 1822342414)
						cboWantParam.SelectedIndex = 12;
					else if(record.WantParam == 3969826143)
						cboWantParam.SelectedIndex = 13;
					else if(record.WantParam == 2896084195)
						cboWantParam.SelectedIndex = 14;
					else if(record.WantParam == 209150461)
						cboWantParam.SelectedIndex = 15;
					else if(record.WantParam == 1822342450)
						cboWantParam.SelectedIndex = 16;
					else if(record.WantParam == 747920148)
						cboWantParam.SelectedIndex = 17;
					else if(record.WantParam == 211729735)
						cboWantParam.SelectedIndex = 18;
					else if(record.WantParam == 3967246859)
						cboWantParam.SelectedIndex = 19;
					else if(record.WantParam == 1315962812)
						cboWantParam.SelectedIndex = 20;
					else if(record.WantParam == 4000317468)
						cboWantParam.SelectedIndex = 21;
					else if(record.WantParam == 779091847)
						cboWantParam.SelectedIndex = 22;
					else if(record.WantParam == 2926575536)
						cboWantParam.SelectedIndex = 23;
					else
						cboWantParam.SelectedIndex = -1;

					lblCompletionParam.Text = "Level achieved";
				break;
			}
			
			// CompletionParam is shown in decimal, unlike the hex ID fields, and its handler
			// parses it as decimal.
			txtCompletionParam.Text = record.CompletionParam.ToString();
			txtTimestamp.Text = record.Timestamp.ToString();
			txtAspiration.Text = record.AspirationPoints.ToString();

			// Influence points are edited only in the version 5+ format. Otherwise the box is
			// blanked and disabled, so the user cannot reach txtInfluence_TextChanged.
			if(wfr.Version >= 5)
			{
				txtInfluence.Text = record.InfluencePts.ToString();
				txtInfluence.Enabled = true;
			}
			else
			{
				txtInfluence.Text = "";
				txtInfluence.Enabled = false;
			}

			// Weight is shown in decimal.
			txtWeight.Text = record.Weight.ToString();

			// Cleared only at the end, so none of the writes above reached a field handler.
			flagChangeList = false;
		}

		/// <summary>
		/// Blanks and disables every field under flagChangeList, so emptying the boxes never
		/// reaches the parse calls in the field handlers.
		/// </summary>
		private void ResetData()
		{
			// The field handlers return at once while this is set, so blanking their boxes does
			// not parse empty text.
			flagChangeList = true;
			
			grpData.Enabled = false;

			// Also used when no record is selected, so the combo must not keep a stale selection.
			cboVersion.SelectedIndex = -1;
			txtSimID.Text = "";
			txtWantID.Text = "";

			cboObjType.SelectedIndex = -1;
			lblWantParam.Text = "WantParam";
			// Restores the default layout: the text box is visible and empty, and the combo is
			// hidden until ShowData picks a type.
			txtWantParam.Text = ""; txtWantParam.Visible = true;
			txtWantParam.Enabled = false;
			cboWantParam.SelectedIndex = -1; cboWantParam.Visible = false;
			lblCompletionParam.Text = "CompletionParam";
			txtCompletionParam.Text = "";

			txtTimestamp.Text = "";
			txtAspiration.Text = "";
			txtInfluence.Text = "";
			txtInfluence.Enabled = false;
			txtWeight.Text = "";

			// The Data group stays disabled until ShowData runs for a new selection.
			flagChangeList = false;
		}

		/// <summary>
		/// Cancel is the default button, so pressing Enter keeps the edits.
		/// </summary>
		private void btnRevert_Click(object sender, System.EventArgs e)
		{
			DialogResult res = MessageBox.Show(this, "File will revert to the last saved instance and all changes will be lost. Continue?", "Revert to last save", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);
			// Any other result, including Cancel, leaves the file and the form as they are.
			if(res == DialogResult.OK)
			{
				// A new WFR is built from wfr.RawData and replaces the sub-file's object. The
				// edited instance is dropped, and PopulateViewer rereads everything from m_file.
				WFR temp = new WFR();
				temp.Load(wfr.RawData);

				m_file.FileObject = temp;

				PopulateViewer();
			}
		}
		#endregion

        #region IRalroNoPlugin implementation
        /// <summary>
        /// Set locale DBDF
        /// </summary>
        /// <remarks>
        /// This property and locale namespace aren't used for now.
        /// </remarks>
        public DatNamespace LocaleDBPF
        {
            // The setter discards the value.
            set
            {

            }
        }

        /// <summary>
        /// Set current DBPF
        /// </summary>
        public DatFile CurrentDBPF
        {
            set
            {
                // Read by SelectedFile for the index lookup, so the host must set this first.
                this.m_curDBPF = value;
            }
        }

        /// <summary>
        /// Gets plugin description
        /// </summary>
        public string PluginDescription
        {
            get
            {
                return "Provides a simple viewer and editor for the TS2 WFR filetype.";
            }
        }

        /// <summary>
        /// Set all namespaces
        /// </summary>
        public DatNamespaceCollection AllNamespaces
        {
            set
            {
                // Stored only. No member of this class reads it.
                this.m_allNSpaces = value;
            }
        }

        /// <summary>
        /// Set current namespace
        /// </summary>
        public DatNamespace CurrentNamespace
        {
            set
            {
                // Stored only. No member of this class reads it.
                this.m_curNSpace = value;
            }
        }

        /// <summary>
        /// Get plugin icon
        /// </summary>
        public Icon PluginIcon
        {
            get
            {
                // No icon is supplied.
                return null;
            }
        }

        public RalroNoPluginType PluginType
        {
            get
            {
                // Declares this plugin as a viewer.
                return RalroNoPluginType.Viewer;
            }
        }

        public string PluginName
        {
            get
            {
                // Name reported to the host.
                return "WFR Viewer";
            }
        }

		public string BasePath
		{
			get
			{
				return this.m_basePath;
			}

			set
			{
				this.m_basePath = value;
			}
		}

        /// <summary>
        /// A new mapping set is built on every get, so callers cannot change a shared instance
        /// through it.
        /// </summary>
        public TGIMappingSet TGIMap
        {
            get
            {
                // create TGI map
                TGIMapping tIndex = new TGIMapping();
                // Start and end are equal, so this viewer is mapped to exactly one type ID.
                tIndex.tidRange.start = 0xCD95548E;
                tIndex.tidRange.end   = 0xCD95548E;

                // create TGI map set
                TGIMappingSet tIndexSet = new TGIMappingSet();
                // add tIndex to the set
                tIndexSet.Add(tIndex);

                // return TGI map set
                return tIndexSet;
            }
        }

        public DataMapping DataMap
        {
            get
            {
                // No data mapping is supplied, so selection relies on TGIMap.
                return null;
            }
        }

        public string GameName
        {
            get
            {
                // Game identifier reported to the host.
                return "TS2";
            }
        }

        /// <summary>
        /// Current selected subfile
        /// </summary>
        public DatSubFile SelectedFile
        {
            // CurrentDBPF must be set before this, because the index lookup dereferences
            // m_curDBPF.
            set
            {
                DatSubFile subFile = value;
                // This local curEntry shadows the field of the same name inside the setter, so the
                // field keeps its value.
                DatIndexEntry curEntry = this.m_curDBPF.Index[subFile.IndexID];

                //load file if it is not loaded
                if (!subFile.IsLoaded) subFile.Load();
                // m_file is assigned before the type check, so after a PluginException it still
                // refers to the rejected sub-file.
                this.m_file = subFile;

                // check if it's correct file
                if (this.m_file.FileObject.GetType() != typeof(WFR))
                    throw new PluginException("Invalid file type.");

                // file loaded. Populate viewer
                PopulateViewer();
            }
        }

        public UserControl ViewerInterface
        {
            get
            {
                // The control itself serves as the host's viewer UI.
                return this;
            }
        }
        #endregion
    }
}
