#region Using Directives

// Managed Imports
using System;
using System.Drawing;
using System.Diagnostics;
using System.Globalization;
using System.Collections;
using System.Windows.Forms;

// DraleRen Imports
using DraleRen.Forms;

// RalroNo Imports
using RalroNo.DBPF.IO;
using RalroNo.Support;
using RalroNo.Types.TS2;
using RalroNo.Types.Global;


#endregion //

namespace RalroNo.Plugins.TS2.Charred
{
	/// <summary>
	/// Summary description for TabMemory.
	/// </summary>
	public class TabMemory : UserControl
	{
		#region Private Fields //////
		/// <summary>
		/// A user control that lists a sim's memory tokens in three thumbnail lists (Normal,
		/// Gossip, Misc) and shows the icon and description of whichever entry is picked. LoadTab
		/// reads the owner's TokenInfo and names each memory through the owner's lookup tables.
		/// Names that carry a hex key have their string table, object definition and icon fetched
		/// from the owner's objects package. Entries are then sorted by owner and text, and the
		/// owner combo is filled from the owner's thumb table. ResetTab must clear everything
		/// before LoadTab runs again, and the three selection handlers share m_curMemory so that
		/// only one list holds a selection at a time.
		/// </summary>
		private System.Windows.Forms.GroupBox groupBox15;
		private System.Windows.Forms.Button btnMemWipe;
		private System.Windows.Forms.Label label168;
		private System.Windows.Forms.ComboBox cboMemCrit2;
		private System.Windows.Forms.ComboBox cboMemCrit1;
		private System.Windows.Forms.Label label167;
		private System.Windows.Forms.ComboBox cboMemWipe;
		private System.Windows.Forms.Label label166;
		private System.Windows.Forms.GroupBox grpMemDetails;
		private System.Windows.Forms.Button btnMemAdd;
		private System.Windows.Forms.Button btnMemSet;
		private System.Windows.Forms.Button btnMemDelete;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.ComboBox cboMemObject;
		private System.Windows.Forms.ComboBox cboMemSubject;
		private System.Windows.Forms.ComboBox cboMemOwner;
		private System.Windows.Forms.Label label165;
		private System.Windows.Forms.Label label164;
		private System.Windows.Forms.Label label163;
		private System.Windows.Forms.Label lblMemDesc;
		private System.Windows.Forms.PictureBox picMem;
		private System.Windows.Forms.ComboBox cboMemClass;
		private System.Windows.Forms.Label label161;
		private System.Windows.Forms.TabControl tabControl2;
		private System.Windows.Forms.TabPage tabMemNormal;
		private DraleRen.Forms.ThumbList thumbMemNormal;
		private System.Windows.Forms.TabPage tabMemGossip;
		private DraleRen.Forms.ThumbList thumbMemGossip;
		private System.Windows.Forms.TabPage tabMemMisc;
		private DraleRen.Forms.ThumbList thumbMemMisc;
		/// <summary>
		/// Supplies everything LoadTab reads: the sim object, both lookup tables, the objects
		/// package and the thumb table keyed by sim IID.
		/// </summary>
		private Charred m_owner;
		/// <summary>
		/// Set true only after LoadTab finishes without an exception, and cleared by ResetTab.
		/// </summary>
		private bool m_isLoaded;
		/// <summary>
		/// Cleared by ResetTab and checked by SaveTab. In this class only the IsDirty setter can
		/// make it true.
		/// </summary>
		private bool m_isDirty;
		private Skybound.VisualStyles.VisualStyleProvider visualStyleProvider1;
		private int m_curMemory;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		#endregion //

		#region Constructor ///////
		/// <summary>
		/// The owner is only stored here. Nothing is read from it until LoadTab runs.
		/// </summary>
		public TabMemory(Charred owner)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Establish Variables
			m_owner		= owner;
			m_isLoaded	= false;
			m_isDirty	= false;
			// -1 means nothing is selected.
			m_curMemory	= -1;
		}
		#endregion //

		#region Private Methods /////
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Designer components are released only on an explicit dispose, but base.Dispose runs
			// in both cases.
			if( disposing )
			{
				if(components != null)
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
			this.groupBox15 = new System.Windows.Forms.GroupBox();
			this.btnMemWipe = new System.Windows.Forms.Button();
			this.label168 = new System.Windows.Forms.Label();
			this.cboMemCrit2 = new System.Windows.Forms.ComboBox();
			this.cboMemCrit1 = new System.Windows.Forms.ComboBox();
			this.label167 = new System.Windows.Forms.Label();
			this.cboMemWipe = new System.Windows.Forms.ComboBox();
			this.label166 = new System.Windows.Forms.Label();
			this.grpMemDetails = new System.Windows.Forms.GroupBox();
			this.btnMemAdd = new System.Windows.Forms.Button();
			this.btnMemSet = new System.Windows.Forms.Button();
			this.btnMemDelete = new System.Windows.Forms.Button();
			this.panel1 = new System.Windows.Forms.Panel();
			this.cboMemObject = new System.Windows.Forms.ComboBox();
			this.cboMemSubject = new System.Windows.Forms.ComboBox();
			this.cboMemOwner = new System.Windows.Forms.ComboBox();
			this.label165 = new System.Windows.Forms.Label();
			this.label164 = new System.Windows.Forms.Label();
			this.label163 = new System.Windows.Forms.Label();
			this.lblMemDesc = new System.Windows.Forms.Label();
			this.picMem = new System.Windows.Forms.PictureBox();
			this.cboMemClass = new System.Windows.Forms.ComboBox();
			this.label161 = new System.Windows.Forms.Label();
			this.tabControl2 = new System.Windows.Forms.TabControl();
			this.tabMemNormal = new System.Windows.Forms.TabPage();
			this.thumbMemNormal = new DraleRen.Forms.ThumbList();
			this.tabMemGossip = new System.Windows.Forms.TabPage();
			this.thumbMemGossip = new DraleRen.Forms.ThumbList();
			this.tabMemMisc = new System.Windows.Forms.TabPage();
			this.thumbMemMisc = new DraleRen.Forms.ThumbList();
			this.visualStyleProvider1 = new Skybound.VisualStyles.VisualStyleProvider();
			this.groupBox15.SuspendLayout();
			this.grpMemDetails.SuspendLayout();
			this.panel1.SuspendLayout();
			this.tabControl2.SuspendLayout();
			this.tabMemNormal.SuspendLayout();
			this.tabMemGossip.SuspendLayout();
			this.tabMemMisc.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox15
			// 
			this.groupBox15.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox15.Controls.Add(this.btnMemWipe);
			this.groupBox15.Controls.Add(this.label168);
			this.groupBox15.Controls.Add(this.cboMemCrit2);
			this.groupBox15.Controls.Add(this.cboMemCrit1);
			this.groupBox15.Controls.Add(this.label167);
			this.groupBox15.Controls.Add(this.cboMemWipe);
			this.groupBox15.Controls.Add(this.label166);
			this.groupBox15.Enabled = false;
			this.groupBox15.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBox15.Location = new System.Drawing.Point(302, 286);
			this.groupBox15.Name = "groupBox15";
			this.groupBox15.Size = new System.Drawing.Size(312, 120);
			this.groupBox15.TabIndex = 5;
			this.groupBox15.TabStop = false;
			this.visualStyleProvider1.SetVisualStyleSupport(this.groupBox15, true);
			// 
			// btnMemWipe
			// 
			this.btnMemWipe.Enabled = false;
			this.btnMemWipe.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnMemWipe.Location = new System.Drawing.Point(120, 88);
			this.btnMemWipe.Name = "btnMemWipe";
			this.btnMemWipe.TabIndex = 6;
			this.btnMemWipe.Text = "Execute";
			this.visualStyleProvider1.SetVisualStyleSupport(this.btnMemWipe, true);
			// 
			// label168
			// 
			this.label168.Location = new System.Drawing.Point(168, 56);
			this.label168.Name = "label168";
			this.label168.Size = new System.Drawing.Size(24, 23);
			this.label168.TabIndex = 5;
			this.label168.Text = "-";
			this.label168.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label168, true);
			// 
			// cboMemCrit2
			// 
			this.cboMemCrit2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboMemCrit2.Location = new System.Drawing.Point(192, 56);
			this.cboMemCrit2.Name = "cboMemCrit2";
			this.cboMemCrit2.Size = new System.Drawing.Size(104, 21);
			this.cboMemCrit2.TabIndex = 4;
			// 
			// cboMemCrit1
			// 
			this.cboMemCrit1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboMemCrit1.Location = new System.Drawing.Point(64, 56);
			this.cboMemCrit1.Name = "cboMemCrit1";
			this.cboMemCrit1.Size = new System.Drawing.Size(104, 21);
			this.cboMemCrit1.TabIndex = 3;
			// 
			// label167
			// 
			this.label167.Location = new System.Drawing.Point(16, 56);
			this.label167.Name = "label167";
			this.label167.Size = new System.Drawing.Size(48, 24);
			this.label167.TabIndex = 2;
			this.label167.Text = "Criteria:";
			this.label167.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label167, true);
			// 
			// cboMemWipe
			// 
			this.cboMemWipe.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboMemWipe.Location = new System.Drawing.Point(128, 24);
			this.cboMemWipe.Name = "cboMemWipe";
			this.cboMemWipe.Size = new System.Drawing.Size(168, 21);
			this.cboMemWipe.TabIndex = 1;
			// 
			// label166
			// 
			this.label166.Location = new System.Drawing.Point(16, 24);
			this.label166.Name = "label166";
			this.label166.Size = new System.Drawing.Size(112, 23);
			this.label166.TabIndex = 0;
			this.label166.Text = "Wipe Memories by:";
			this.label166.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label166, true);
			// 
			// grpMemDetails
			// 
			this.grpMemDetails.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.grpMemDetails.Controls.Add(this.btnMemAdd);
			this.grpMemDetails.Controls.Add(this.btnMemSet);
			this.grpMemDetails.Controls.Add(this.btnMemDelete);
			this.grpMemDetails.Controls.Add(this.panel1);
			this.grpMemDetails.Controls.Add(this.lblMemDesc);
			this.grpMemDetails.Controls.Add(this.picMem);
			this.grpMemDetails.Controls.Add(this.cboMemClass);
			this.grpMemDetails.Controls.Add(this.label161);
			this.grpMemDetails.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.grpMemDetails.Location = new System.Drawing.Point(302, 14);
			this.grpMemDetails.Name = "grpMemDetails";
			this.grpMemDetails.Size = new System.Drawing.Size(312, 264);
			this.grpMemDetails.TabIndex = 4;
			this.grpMemDetails.TabStop = false;
			this.grpMemDetails.Text = "Memory Details";
			this.visualStyleProvider1.SetVisualStyleSupport(this.grpMemDetails, true);
			// 
			// btnMemAdd
			// 
			this.btnMemAdd.Enabled = false;
			this.btnMemAdd.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnMemAdd.Location = new System.Drawing.Point(216, 224);
			this.btnMemAdd.Name = "btnMemAdd";
			this.btnMemAdd.Size = new System.Drawing.Size(80, 32);
			this.btnMemAdd.TabIndex = 7;
			this.btnMemAdd.Text = "Create Memory";
			this.visualStyleProvider1.SetVisualStyleSupport(this.btnMemAdd, true);
			// 
			// btnMemSet
			// 
			this.btnMemSet.Enabled = false;
			this.btnMemSet.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnMemSet.Location = new System.Drawing.Point(120, 224);
			this.btnMemSet.Name = "btnMemSet";
			this.btnMemSet.Size = new System.Drawing.Size(80, 32);
			this.btnMemSet.TabIndex = 6;
			this.btnMemSet.Text = "Set Changes";
			this.visualStyleProvider1.SetVisualStyleSupport(this.btnMemSet, true);
			// 
			// btnMemDelete
			// 
			this.btnMemDelete.Enabled = false;
			this.btnMemDelete.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnMemDelete.Location = new System.Drawing.Point(16, 224);
			this.btnMemDelete.Name = "btnMemDelete";
			this.btnMemDelete.Size = new System.Drawing.Size(88, 32);
			this.btnMemDelete.TabIndex = 5;
			this.btnMemDelete.Text = "Delete Memory";
			this.visualStyleProvider1.SetVisualStyleSupport(this.btnMemDelete, true);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.cboMemObject);
			this.panel1.Controls.Add(this.cboMemSubject);
			this.panel1.Controls.Add(this.cboMemOwner);
			this.panel1.Controls.Add(this.label165);
			this.panel1.Controls.Add(this.label164);
			this.panel1.Controls.Add(this.label163);
			this.panel1.Location = new System.Drawing.Point(16, 104);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(280, 104);
			this.panel1.TabIndex = 4;
			this.visualStyleProvider1.SetVisualStyleSupport(this.panel1, true);
			// 
			// cboMemObject
			// 
			this.cboMemObject.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboMemObject.Enabled = false;
			this.cboMemObject.Location = new System.Drawing.Point(96, 40);
			this.cboMemObject.Name = "cboMemObject";
			this.cboMemObject.Size = new System.Drawing.Size(176, 21);
			this.cboMemObject.TabIndex = 5;
			// 
			// cboMemSubject
			// 
			this.cboMemSubject.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboMemSubject.Enabled = false;
			this.cboMemSubject.Location = new System.Drawing.Point(96, 72);
			this.cboMemSubject.Name = "cboMemSubject";
			this.cboMemSubject.Size = new System.Drawing.Size(176, 21);
			this.cboMemSubject.TabIndex = 4;
			// 
			// cboMemOwner
			// 
			this.cboMemOwner.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboMemOwner.Enabled = false;
			this.cboMemOwner.Location = new System.Drawing.Point(96, 8);
			this.cboMemOwner.Name = "cboMemOwner";
			this.cboMemOwner.Size = new System.Drawing.Size(176, 21);
			this.cboMemOwner.TabIndex = 3;
			// 
			// label165
			// 
			this.label165.Location = new System.Drawing.Point(8, 72);
			this.label165.Name = "label165";
			this.label165.Size = new System.Drawing.Size(64, 23);
			this.label165.TabIndex = 2;
			this.label165.Text = "Subject:";
			this.label165.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label165, true);
			// 
			// label164
			// 
			this.label164.Location = new System.Drawing.Point(8, 40);
			this.label164.Name = "label164";
			this.label164.Size = new System.Drawing.Size(64, 23);
			this.label164.TabIndex = 1;
			this.label164.Text = "Object:";
			this.label164.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label164, true);
			// 
			// label163
			// 
			this.label163.Location = new System.Drawing.Point(8, 8);
			this.label163.Name = "label163";
			this.label163.Size = new System.Drawing.Size(64, 23);
			this.label163.TabIndex = 0;
			this.label163.Text = "Owner:";
			this.label163.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label163, true);
			// 
			// lblMemDesc
			// 
			this.lblMemDesc.Location = new System.Drawing.Point(56, 56);
			this.lblMemDesc.Name = "lblMemDesc";
			this.lblMemDesc.Size = new System.Drawing.Size(248, 40);
			this.lblMemDesc.TabIndex = 3;
			this.visualStyleProvider1.SetVisualStyleSupport(this.lblMemDesc, true);
			// 
			// picMem
			// 
			this.picMem.BackColor = System.Drawing.Color.White;
			this.picMem.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.picMem.Location = new System.Drawing.Point(16, 56);
			this.picMem.Name = "picMem";
			this.picMem.Size = new System.Drawing.Size(32, 32);
			this.picMem.TabIndex = 2;
			this.picMem.TabStop = false;
			this.visualStyleProvider1.SetVisualStyleSupport(this.picMem, true);
			// 
			// cboMemClass
			// 
			this.cboMemClass.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboMemClass.Enabled = false;
			this.cboMemClass.Items.AddRange(new object[] {
															 "Memory",
															 "Gossip",
															 "Misc"});
			this.cboMemClass.Location = new System.Drawing.Point(120, 24);
			this.cboMemClass.Name = "cboMemClass";
			this.cboMemClass.Size = new System.Drawing.Size(121, 21);
			this.cboMemClass.TabIndex = 1;
			// 
			// label161
			// 
			this.label161.Location = new System.Drawing.Point(64, 24);
			this.label161.Name = "label161";
			this.label161.Size = new System.Drawing.Size(56, 23);
			this.label161.TabIndex = 0;
			this.label161.Text = "Class:";
			this.label161.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label161, true);
			// 
			// tabControl2
			// 
			this.tabControl2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.tabControl2.Controls.Add(this.tabMemNormal);
			this.tabControl2.Controls.Add(this.tabMemGossip);
			this.tabControl2.Controls.Add(this.tabMemMisc);
			this.tabControl2.Location = new System.Drawing.Point(14, 14);
			this.tabControl2.Name = "tabControl2";
			this.tabControl2.SelectedIndex = 0;
			this.tabControl2.Size = new System.Drawing.Size(272, 392);
			this.tabControl2.TabIndex = 3;
			this.visualStyleProvider1.SetVisualStyleSupport(this.tabControl2, true);
			// 
			// tabMemNormal
			// 
			this.tabMemNormal.Controls.Add(this.thumbMemNormal);
			this.tabMemNormal.DockPadding.All = 2;
			this.tabMemNormal.Location = new System.Drawing.Point(4, 22);
			this.tabMemNormal.Name = "tabMemNormal";
			this.tabMemNormal.Size = new System.Drawing.Size(264, 366);
			this.tabMemNormal.TabIndex = 0;
			this.tabMemNormal.Text = "Normal";
			this.visualStyleProvider1.SetVisualStyleSupport(this.tabMemNormal, true);
			// 
			// thumbMemNormal
			// 
			this.thumbMemNormal.BackColor = System.Drawing.SystemColors.Window;
			this.thumbMemNormal.Dock = System.Windows.Forms.DockStyle.Fill;
			this.thumbMemNormal.Location = new System.Drawing.Point(2, 2);
			this.thumbMemNormal.Name = "thumbMemNormal";
			this.thumbMemNormal.SelectedIndex = -1;
			this.thumbMemNormal.Size = new System.Drawing.Size(260, 362);
			this.thumbMemNormal.TabIndex = 0;
			this.thumbMemNormal.Text = "thumbList2";
			this.thumbMemNormal.SelectedIndexChanged += new System.EventHandler(this.thumbMemNormal_SelectedIndexChanged);
			// 
			// tabMemGossip
			// 
			this.tabMemGossip.Controls.Add(this.thumbMemGossip);
			this.tabMemGossip.DockPadding.All = 2;
			this.tabMemGossip.Location = new System.Drawing.Point(4, 22);
			this.tabMemGossip.Name = "tabMemGossip";
			this.tabMemGossip.Size = new System.Drawing.Size(264, 366);
			this.tabMemGossip.TabIndex = 1;
			this.tabMemGossip.Text = "Gossip";
			this.tabMemGossip.Visible = false;
			this.visualStyleProvider1.SetVisualStyleSupport(this.tabMemGossip, true);
			// 
			// thumbMemGossip
			// 
			this.thumbMemGossip.BackColor = System.Drawing.SystemColors.Window;
			this.thumbMemGossip.Dock = System.Windows.Forms.DockStyle.Fill;
			this.thumbMemGossip.Location = new System.Drawing.Point(2, 2);
			this.thumbMemGossip.Name = "thumbMemGossip";
			this.thumbMemGossip.SelectedIndex = -1;
			this.thumbMemGossip.Size = new System.Drawing.Size(260, 362);
			this.thumbMemGossip.TabIndex = 1;
			this.thumbMemGossip.Text = "thumbList3";
			this.thumbMemGossip.SelectedIndexChanged += new System.EventHandler(this.thumbMemGossip_SelectedIndexChanged);
			// 
			// tabMemMisc
			// 
			this.tabMemMisc.Controls.Add(this.thumbMemMisc);
			this.tabMemMisc.DockPadding.All = 2;
			this.tabMemMisc.Location = new System.Drawing.Point(4, 22);
			this.tabMemMisc.Name = "tabMemMisc";
			this.tabMemMisc.Size = new System.Drawing.Size(264, 366);
			this.tabMemMisc.TabIndex = 2;
			this.tabMemMisc.Text = "Misc";
			this.tabMemMisc.Visible = false;
			this.visualStyleProvider1.SetVisualStyleSupport(this.tabMemMisc, true);
			// 
			// thumbMemMisc
			// 
			this.thumbMemMisc.BackColor = System.Drawing.SystemColors.Window;
			this.thumbMemMisc.Dock = System.Windows.Forms.DockStyle.Fill;
			this.thumbMemMisc.Location = new System.Drawing.Point(2, 2);
			this.thumbMemMisc.Name = "thumbMemMisc";
			this.thumbMemMisc.SelectedIndex = -1;
			this.thumbMemMisc.Size = new System.Drawing.Size(260, 362);
			this.thumbMemMisc.TabIndex = 1;
			this.thumbMemMisc.Text = "thumbList4";
			this.thumbMemMisc.SelectedIndexChanged += new System.EventHandler(this.thumbMemMisc_SelectedIndexChanged);
			// 
			// TabMemory
			// 
			this.Controls.Add(this.groupBox15);
			this.Controls.Add(this.grpMemDetails);
			this.Controls.Add(this.tabControl2);
			this.Name = "TabMemory";
			this.Size = new System.Drawing.Size(628, 420);
			this.visualStyleProvider1.SetVisualStyleSupport(this, true);
			this.groupBox15.ResumeLayout(false);
			this.grpMemDetails.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.tabControl2.ResumeLayout(false);
			this.tabMemNormal.ResumeLayout(false);
			this.tabMemGossip.ResumeLayout(false);
			this.tabMemMisc.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion //

		#endregion //

		#region Public Methods ///////
		/// <summary>
		/// The setter lets a caller mark the tab loaded or unloaded without calling LoadTab or
		/// ResetTab.
		/// </summary>
		public bool IsLoaded
		{
			get {return m_isLoaded;}
			set {m_isLoaded = value;}
		}
		public bool IsDirty
		{
			get {return m_isDirty;}
			set {m_isDirty = value;}
		}
		/// <summary>
		/// Builds every list from the current sim's tokens in two passes, Memories then Others, and
		/// then fills the owner combo. Any exception along the way is rethrown as a
		/// PluginException, and IsLoaded keeps its old value.
		/// </summary>
		internal void LoadTab()
		{
			try
			{
				string name;
				uint key;
				// Read once here. Both loops index this same object, so the per-memory lookups all
				// refer to one sim.
				TokenInfo tokInfo = m_owner.m_simObj.TokenInfo;

				for(int i=0; i<tokInfo.Memories.Count; i++)
				{
					ThumbItem item = new ThumbItem();
					name = m_owner.m_xmlMEM.LookupTableValue(tokInfo.Memories[i].TokenID);
					// With no table name, or with the objects package not loaded, the text is left
					// empty and the entry falls through to the Misc labelling below.
					if(name != null && m_owner.m_objectsPkg.IsLoaded)
					{
						// Connect is called again for every named memory, not once per load.
						m_owner.m_objectsPkg.Connect();
						// Names that start with "0x" carry a hex key in the next 8 characters, so
						// "0x1A2B3C4D" gives key 0x1A2B3C4D. Any other name is shown as it stands.
						if(name.Substring(0,2) == "0x")
						{
							// A name shorter than 10 characters makes Substring throw, and a
							// non-hex tail makes uint.Parse throw. Either way the whole load ends
							// in the catch below.
							name = name.Substring(2, 8);
							key = uint.Parse(name, NumberStyles.HexNumber);

							// Get The Object's Name/Description
							DatFindFileCriteria fCrit = DatFindFileCriteria.Empty;
							fCrit.TGIMethod = TGIMethodFlags.TypeID|TGIMethodFlags.GroupID;
							// Type and group are matched while the instance is ignored, so
							// FindFirst returns whichever table with that group comes first.
							fCrit.TypeID = 0x43545353;
							fCrit.GroupID = key;
							// The object's string table is found by matching its group to the key.
							// Language 1, item 0 becomes the list text and item 1 becomes the
							// description, which is kept in Tag and shown in lblMemDesc.
							DatIndexEntry index = m_owner.m_objectsPkg.FindFirst(fCrit);
							if(index != DatIndexEntry.Empty)
							{
								DatSubFile subFile = m_owner.m_objectsPkg.Files[index.SubFileID];
								subFile.Load();
								STRT objStr = (STRT)subFile.FileObject;
								// Both strings come from language slot 1, so a table with fewer
								// languages or items throws and aborts the load.
								item.Text = objStr.Languages[1].Items[0].Text;
								item.Tag = objStr.Languages[1].Items[1].Text;
								subFile.Unload();
							}
							else
							{
								// Fallback to the Filename
								fCrit = DatFindFileCriteria.Empty;
								// With no string table, only the object's filename is used, so Tag
								// stays null and the description label ends up empty.
								fCrit.TGIMethod = TGIMethodFlags.TypeID|TGIMethodFlags.GroupID|TGIMethodFlags.InstanceID;
								fCrit.TypeID = OBJD.TypeID;
								fCrit.GroupID = key;
								// This lookup matches type, group and a fixed instance, unlike the
								// string-table search above.
								fCrit.InstanceID = 0x41A7;
								index = m_owner.m_objectsPkg.FindFirst(fCrit);
								if(index != DatIndexEntry.Empty)
								{
									DatSubFile subFile = m_owner.m_objectsPkg.Files[index.SubFileID];
									subFile.Load();
									OBJD objd = (OBJD)subFile.FileObject;
									item.Text = objd.Filename;
									subFile.Unload();
								}
							}
							
							// Get the Object's Icon
							fCrit = DatFindFileCriteria.Empty;
							fCrit.TGIMethod = TGIMethodFlags.TypeID|TGIMethodFlags.GroupID|TGIMethodFlags.InstanceID;
							fCrit.TypeID = 0x856DDBAC;
							fCrit.GroupID = key;
							fCrit.InstanceID = 0x0001;
							index = m_owner.m_objectsPkg.FindFirst(fCrit);
							if(index != DatIndexEntry.Empty)
							{
								DatSubFile subFile = m_owner.m_objectsPkg.Files[index.SubFileID];
								subFile.Load();
								ImageWrapper imgWrap = (ImageWrapper)subFile.FileObject;
								// The image is copied into a new Bitmap before the subfile is
								// unloaded, so the thumbnail does not depend on the loaded
								// subfile.
								Bitmap img = new Bitmap(imgWrap.WrappedImage);
								// The icon is scaled to 32x32 to fit picMem and the thumbnail
								// slot.
								Bitmap thnImg = (Bitmap)img.GetThumbnailImage(32, 32, null, IntPtr.Zero);
								item.Image = thnImg;
                                subFile.Unload();
							}
						}
						else
						{
							// Names without the prefix serve as both the list text and the
							// description.
							item.Text = name;
							item.Tag = name;
						}
					}
					else
						item.Text = "";

					// "$Subject" in the text is replaced with a sim's name. It is left as it is
					// when no name is found.
					if(item.Text.IndexOf("$Subject") > -1)
					{
						// When the IID route is taken and no name is found, firstName becomes the
						// placeholder. On the GUID route a null lookup passes the != "" test, and
						// string.Replace with a null value then removes "$Subject" from the text.
						string nickName = "";
						string firstName = "";
						// A nonzero SubjectIID points to a sim in the owner's thumb table.
						// Otherwise the subject is looked up by GUID.
						if(tokInfo.Memories[i].SubjectIID > 0)
						{
							uint subjIID = tokInfo.Memories[i].SubjectIID;
							// Starts as a blank item, so an IID missing from the table is judged
							// by the blank item's Text.
							ThumbItem tempItem = new ThumbItem();
							if(m_owner.m_thumbHash.Contains(subjIID))
								tempItem = (ThumbItem)m_owner.m_thumbHash[subjIID];
							if(tempItem.Text == null || tempItem.Text == "")
								firstName = "<Unknown Sim>";
							else
							{
								nickName = tempItem.Text;
								// Sim entries are stored as "Last, First" and turned into "First
								// Last". For "Smith, John" the comma is at 5, so the first name
								// starts at 7 ("John") and the result is "John Smith".
								firstName = nickName.Substring(nickName.IndexOf(",")+2, nickName.Length - (nickName.IndexOf(",")+2));
								firstName = firstName + " " + tempItem.Text.Substring(0, tempItem.Text.IndexOf(","));
							}
						}
						else
							firstName = m_owner.m_xmlGUID.LookupTableValue(tokInfo.Memories[i].SubjectGUID);

						if(firstName != "")
							item.Text = item.Text.Replace("$Subject", firstName);
					}

					// Entries that got no text go to Misc, labelled with the GUID table name or
					// "<Unknown>" and the token ID in hex.
					if(item.Text.Length == 0)
					{
						// The token ID is looked up in the GUID table here, not the subject GUID.
						name = m_owner.m_xmlGUID.LookupTableValue(tokInfo.Memories[i].TokenID);
						if(name != null)
							item.Text = name;
						else
							item.Text = "<Unknown>";
						// X8 always gives eight digits, for example 0x0000ABCD.
						item.Info1 = "0x" + tokInfo.Memories[i].TokenID.ToString("X8");
						thumbMemMisc.Items.Add(item);
					}
					else
					{
						// Text starting with "Toke" or containing "Aspiration" is sent to Misc
						// whoever owns it. Only the rest is split into Normal and Gossip.
						string len4 = item.Text.Length >= 4 ? item.Text.Substring(0, 4) : item.Text;
						int aspIdx = item.Text.IndexOf("Aspiration");

						// Memories owned by the loaded sim are Normal. Those owned by another sim
						// are Gossip and show the owner.
						if(tokInfo.Memories[i].OwnerIID == m_owner.m_simObj.IID &&
							len4 != "Toke" && aspIdx == -1)
							thumbMemNormal.Items.Add(item);
						else if(tokInfo.Memories[i].OwnerIID != m_owner.m_simObj.IID &&
							len4 != "Toke" && aspIdx == -1)
						{
							uint ownerKey = tokInfo.Memories[i].OwnerIID;
							// The Hashtable indexer gives null for a missing key, so an unknown
							// owner falls back to its hex IID.
							ThumbItem owner = (ThumbItem)m_owner.m_thumbHash[ownerKey];
							if(owner != null)
								item.Info1 = "Owned by: " + owner.Text;
							else
								item.Info1 = "Owned by: 0x" + tokInfo.Memories[i].OwnerIID.ToString("X8");
							thumbMemGossip.Items.Add(item);
						}
						else
						{
							item.Info1 = "0x" + tokInfo.Memories[i].TokenID.ToString("X8");
							thumbMemMisc.Items.Add(item);
						}
					}
				}

				// Second run through for the other tokens
				for(int i=0; i<tokInfo.Others.Count; i++)
				{
					ThumbItem item = new ThumbItem();
					name = m_owner.m_xmlMEM.LookupTableValue(tokInfo.Others[i].TokenID);
					if(name != null)
						item.Text = name;
					else
					{
						name = m_owner.m_xmlGUID.LookupTableValue(tokInfo.Others[i].TokenID);
						if(name != null)
							item.Text = name;
						else
							item.Text = "<Unknown>";
					}
					item.Info1 = "0x" + tokInfo.Others[i].TokenID.ToString("X8");
					thumbMemMisc.Items.Add(item);
				}

				// build owner combo
				cboMemOwner.Items.Clear();
				// Hashtable enumeration order is undefined, so the combo's order follows the
				// table's internal layout and is not sorted by key.
				foreach(DictionaryEntry d in m_owner.m_thumbHash)
				{
					// The unboxing cast requires uint keys. Any other key type throws
					// InvalidCastException and aborts the load.
					uint simKey = (uint)d.Key;
					// X4 pads keys to at least four hex digits. Larger keys print in full.
					string name2 = "0x" + simKey.ToString("X4") + ": ";

					ThumbItem item = (ThumbItem)d.Value;
					// A sim with null text still gets an entry, shown as just the hex prefix, for
					// example "0x0012: ".
					if(item.Text != null)
						name2 += item.Text;
					cboMemOwner.Items.Add(name2);
				}

				// Reached only when both loops and the combo fill have all completed.
				m_isLoaded = true;
			}
			catch(Exception ex)
			{
				// The stack trace is folded into the message so it survives the rethrow as a
				// PluginException.
				throw new PluginException(ex.Message + "\n" + ex.StackTrace);
			}
		}
		internal void SaveTab()
		{
			if(m_isDirty)
			{
			}
		}
		/// <summary>
		/// LoadTab only appends, so this must run before a reload or items get duplicated.
		/// </summary>
		internal void ResetTab()
		{
			// Clearing and then deselecting fires the selection handlers with -1, which their
			// guards ignore, so no stale details are shown from these lists.
			thumbMemNormal.Items.Clear();
			thumbMemNormal.SelectedIndex = -1;
			thumbMemGossip.Items.Clear();
			thumbMemGossip.SelectedIndex = -1;
			thumbMemMisc.Items.Clear();
			thumbMemMisc.SelectedIndex = -1;

			picMem.Image = null;
			lblMemDesc.Text = "";
			
			// The combo is cleared and deselected so the next LoadTab rebuilds it from the owner's
			// current thumb table.
			cboMemOwner.Items.Clear();
			cboMemOwner.SelectedIndex = -1;
			m_isLoaded = false;
			m_isDirty = false;
		}
		#endregion //

		#region Private Methods //////
		/// <summary>
		/// m_curMemory is an index into whichever list was last clicked, not into
		/// TokenInfo.Memories. Clearing the other two lists fires their handlers with -1, and the
		/// guard makes those calls do nothing, so the details just shown are kept.
		/// </summary>
		private void thumbMemNormal_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// SelectedIndex is -1 when this handler is fired by another handler's deselection, and
			// that case is skipped.
			if(thumbMemNormal.SelectedIndex > -1)
			{
				m_curMemory = thumbMemNormal.SelectedIndex;
				thumbMemGossip.SelectedIndex = -1;
				thumbMemMisc.SelectedIndex = -1;
				// Entries that took only an object filename have a null Tag, so the description
				// label ends up empty.
				picMem.Image = thumbMemNormal.Items[m_curMemory].Image;
				lblMemDesc.Text = (string)thumbMemNormal.Items[m_curMemory].Tag;
			}
		}

		private void thumbMemGossip_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(thumbMemGossip.SelectedIndex > -1)
			{
				m_curMemory = thumbMemGossip.SelectedIndex;
				// Deselecting the other lists re-enters their handlers, but their guards stop
				// before m_curMemory or the details change.
				thumbMemNormal.SelectedIndex = -1;
				thumbMemMisc.SelectedIndex = -1;
				picMem.Image = thumbMemGossip.Items[m_curMemory].Image;
				lblMemDesc.Text = (string)thumbMemGossip.Items[m_curMemory].Tag;
			}
		}

		private void thumbMemMisc_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(thumbMemMisc.SelectedIndex > -1)
			{
				// Misc mixes entries from both loops, so this index cannot be mapped back to
				// either token collection on its own.
				m_curMemory = thumbMemMisc.SelectedIndex;
				thumbMemNormal.SelectedIndex = -1;
				thumbMemGossip.SelectedIndex = -1;
				picMem.Image = thumbMemMisc.Items[m_curMemory].Image;
				lblMemDesc.Text = (string)thumbMemMisc.Items[m_curMemory].Tag;
			}
		}
		#endregion //
	}
}
