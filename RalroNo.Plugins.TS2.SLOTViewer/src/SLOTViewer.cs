/*
 * Views and edits one SLOT resource in a package. The host sets CurrentDBPF and then SelectedFile,
 * in that order, because SelectedFile and PopulateViewer look the file up in that package's index.
 * PopulateViewer fills the header boxes and the entry list, and it loads two string tables from
 * the same group, instance 0x101 for entry names and 0x90 for linked-slot names. Choosing an entry
 * copies it into the entry field and its controls. Each edit handler then changes that copy and
 * stores it back at slot.Entries[curEntry], while flagInitialize and flagChangeList stop the
 * handlers from writing back whenever the code itself is filling the controls.
 */
using System;
using System.Windows.Forms;
using System.Collections.Specialized;
using RalroNo.Plugins;
using RalroNo.DBPF.IO;
using RalroNo.Types.TS2;

namespace RalroNo.Plugins.TS2
{
	public partial class SLOTViewer : RalroNoControl, IRalroNoPlugin, IRalroNoViewer
	{
		#region Controls
		private System.Windows.Forms.Button btnRevert;
		private System.Windows.Forms.TextBox txtFilename;
		private System.Windows.Forms.Label lblName;
		private System.Windows.Forms.TextBox txtTypeHandler;
		private System.Windows.Forms.Label lblTypeHandler;
		private System.Windows.Forms.TextBox txtClassHandler;
		private System.Windows.Forms.Label lblClassHandler;
		private System.Windows.Forms.TextBox txtSubclass;
		private System.Windows.Forms.Label lblSubclass;
		private System.Windows.Forms.Button btnRemove;
		private System.Windows.Forms.Button btnAdd;
		private System.Windows.Forms.GroupBox grpSlots;
		private System.Windows.Forms.ListBox lstSlots;
		private System.Windows.Forms.ComboBox cboType;
		private System.Windows.Forms.Label lblType;
		private System.Windows.Forms.GroupBox grpRoute;
		private System.Windows.Forms.GroupBox grpContainer;
		private System.Windows.Forms.GroupBox grpTarget;
		private System.Windows.Forms.GroupBox grpData;
		private System.Windows.Forms.Label lblHeightType;
		private System.Windows.Forms.TextBox txtMaxSize;
		private System.Windows.Forms.Label lblMaxSize;
		private System.Windows.Forms.CheckBox chkExpectBone;
		private System.Windows.Forms.ComboBox cboEntryName;
		private System.Windows.Forms.ComboBox cboHeightType;
		private System.Windows.Forms.TextBox txtSearchSpacing;
		private System.Windows.Forms.Label lblSearchSpacing;
		private System.Windows.Forms.TextBox txtSearchGradient;
		private System.Windows.Forms.Label lblSearchGradient;
		private System.Windows.Forms.TextBox txtSearchOptimal;
		private System.Windows.Forms.Label lblSearchOptimal;
		private System.Windows.Forms.TextBox txtSearchMax;
		private System.Windows.Forms.Label lblSearchMax;
		private System.Windows.Forms.TextBox txtSearchMin;
		private System.Windows.Forms.Label lblSearchMin;
		private System.Windows.Forms.Label lblSitMult;
		private System.Windows.Forms.Label lblStandMult;
		private System.Windows.Forms.GroupBox grpRoutePreference;
		private System.Windows.Forms.GroupBox grpRouteSearch;
		private System.Windows.Forms.Label lblFacing;
		private System.Windows.Forms.ComboBox cboFacing;
		private System.Windows.Forms.GroupBox grpRouteSnap;
		private System.Windows.Forms.CheckBox chkSnapDir;
		private System.Windows.Forms.GroupBox grpRouteSlotTarget;
		private System.Windows.Forms.CheckBox chkIgnoreRooms;
		private System.Windows.Forms.CheckBox chkIgnoreWalls;
		private System.Windows.Forms.CheckBox chkRandomScoring;
		private System.Windows.Forms.CheckBox chkStationaryScore;
		private System.Windows.Forms.GroupBox grpRouteSlotFlags;
		private System.Windows.Forms.CheckBox chkAvgObjLoc;
		private System.Windows.Forms.CheckBox chkAbsDirs;
		private System.Windows.Forms.Label lblAltitude;
		private System.Windows.Forms.TextBox txtAltitude;
		private System.Windows.Forms.ComboBox cboSlotNamed;
		private System.Windows.Forms.TextBox txtYOffset;
		private System.Windows.Forms.TextBox txtXOffset;
		private System.Windows.Forms.Label lblYOffset;
		private System.Windows.Forms.Label lblXOffset;
		private System.Windows.Forms.Label lblEntryName;
		private System.Windows.Forms.TextBox txtGroundMult;
		private System.Windows.Forms.TextBox txtSitMult;
		private System.Windows.Forms.TextBox txtStandMult;
		private System.Windows.Forms.Label lblGroundMult;
		private System.Windows.Forms.Label lblNote;
		private System.Windows.Forms.GroupBox grpRouteSearchDir;
		private System.Windows.Forms.CheckBox chkDirSW;
		private System.Windows.Forms.CheckBox chkDirSE;
		private System.Windows.Forms.CheckBox chkDirNW;
		private System.Windows.Forms.CheckBox chkDirNE;
		private System.Windows.Forms.CheckBox chkDirW;
		private System.Windows.Forms.CheckBox chkDirE;
		private System.Windows.Forms.CheckBox chkDirS;
		private System.Windows.Forms.CheckBox chkDirN;
		private System.Windows.Forms.TextBox txtSlotTarget;
		private System.Windows.Forms.Label lblSlotTarget;
		private System.Windows.Forms.GroupBox grpOffsets;
		private System.Windows.Forms.Label lblSlotNamed;
		private System.Windows.Forms.TextBox txtSpacing;
		private System.Windows.Forms.CheckBox chkNoAlt;
		#endregion privates

		#region Variables & Mutators
		private string m_basePath;
		private DatFile m_curDBPF;
		private DatNamespace m_curNSpace;
		private DatNamespaceCollection m_allNSpaces;
		
		/// <summary>
		/// The subfile on show. SelectedFile sets it, and btnRevert_Click replaces its FileObject
		/// with a freshly parsed SLOT.
		/// </summary>
		private DatSubFile m_file;
		/// <summary>
		/// The SLOT that PopulateViewer takes from m_file.FileObject; every write-back handler
		/// stores into it.
		/// </summary>
		private SLOT slot;
		/// <summary>
		/// Working copy of the selected entry, loaded in lstSlots_SelectedIndexChanged; handlers
		/// change it and then write it back at curEntry.
		/// </summary>
		private SLOTEntry entry;
		/// <summary>
		/// Shared by both string-table lookups in PopulateViewer, so once it finishes this holds
		/// the 0x90 file if one was found.
		/// </summary>
		private DatSubFile strtFile;
		/// <summary>
		/// Entry-name table (instance 0x101); strL below is the linked-slot table (instance 0x90).
		/// </summary>
		private STRT strE;
		private STRT strL;
		/// <summary>
		/// The language block picked by the format rule in PopulateViewer; ELang is the one edited
		/// when names are added, removed or renamed.
		/// </summary>
		private STRTLang ELang;
		private STRTLang LLang;
		/// <summary>
		/// Index of the selected entry. It is the same position in lstSlots, in slot.Entries and,
		/// when names are loaded, in ELang.Items.
		/// </summary>
		private int curEntry;
		private int curELang;
		private int curLLang;
		/// <summary>
		/// True only while PopulateViewer runs.
		/// </summary>
		private bool flagInitialize;
		/// <summary>
		/// True while lstSlots_SelectedIndexChanged or ShowTypeGroup load an entry into the
		/// controls.
		/// </summary>
		private bool flagChangeList;
		private bool flagNameUpdate;
		/// <summary>
		/// True when ELang holds entry names; btnAdd_Click and btnRemove_Click then keep
		/// ELang.Items aligned with slot.Entries.
		/// </summary>
		private bool flagSTRE;
		/// <summary>
		/// True when the linked-slot combo was filled from strL.
		/// </summary>
		private bool flagSTRL;

		/// <summary>
		/// Set while either spacing box writes into the other.
		/// </summary>
		private bool flagSpacing;
		/// <summary>
		/// ControlFlags of the current Routing entry, loaded in ShowTypeGroup and rewritten by
		/// UpdateSlotFlags.
		/// </summary>
		private BitVector32 FlagBits;
		/// <summary>
		/// Masks for ControlFlags bits, filled in the constructor.
		/// </summary>
		private int bit0;
		private int bit1;
		private int bit2;
		private int bit3;
		private int bit4;
		private int bit5;
		private int bit6;
		private int bit7;
		private int bit8;
		private int bit9;
		private int bit10;
		private int bit11;
		private int bit12;
		private int bit13;
		private int bit14;
		private int bit15;
		private int bit16;
		private int bit17;
		private int bit18;
		private int bit19;
		private int bit20;
		private int bit21;
		private int bit22;
		private int bit23;
		private int bit24;
		private int bit25;
		private int bit26;
		private int bit27;
		private int bit28;
		private int bit29;
		private int bit30;
		private int bit31;
		private System.Windows.Forms.CheckBox chkTS1;
		private System.Windows.Forms.Label lblExpectBone;

		public DatNamespace LocaleDBPF
		{
			set {}
		}
		/// <summary>
		/// Must be set before SelectedFile, because SelectedFile and PopulateViewer index into this
		/// package.
		/// </summary>
		public DatFile CurrentDBPF
		{
			set { m_curDBPF = value; }
		}
		public string PluginDescription { get { return "Provides a simple viewer and editor for the TS2 SLOT filetype."; } }
		public DatNamespaceCollection AllNamespaces
		{
			set { m_allNSpaces = value; }
		}
		public DatNamespace CurrentNamespace
		{
			set { m_curNSpace = value; }
		}
		public System.Drawing.Icon PluginIcon { get { return null; } }
		public RalroNoPluginType PluginType { get { return RalroNoPluginType.Viewer; } }
		public string PluginName { get { return "SLOT Viewer"; } }
		public string BasePath
		{
			get { return m_basePath; }
			set { m_basePath = value; }
		}
		/// <summary>
		/// Builds a new mapping set on every read.
		/// </summary>
		public TGIMappingSet TGIMap
		{
			get
			{
				// The viewer registers for one type ID only, since the range start and end are
				// equal.
				TGIMapping x = new TGIMapping(); x.tidRange.start = 0x534C4F54; x.tidRange.end = 0x534C4F54;
				TGIMappingSet y = new TGIMappingSet();
				y.Add(x);
				return y;
			}
		}
		public DataMapping DataMap
		{
			get
			{
				return null;
			}
		}
		public string GameName { get { return "TS2"; } }
		public DatSubFile SelectedFile
		{
			set
			{
				DatSubFile file = value;
				DatIndexEntry info = m_curDBPF.Index[file.IndexID];
				// Loads the subfile only if it is not yet loaded, so a file the host has already
				// loaded is used as it is.
				if (!file.IsLoaded) file.Load();
				m_file = file;
				// The file is loaded before the type check, and anything other than a SLOT object
				// is rejected with a PluginException before the view is filled.
				if (m_file.FileObject.GetType() != typeof(SLOT)) { throw new PluginException("Invalid file type."); }
				PopulateViewer();
			}
		}
		public UserControl ViewerInterface
		{
			get { return this; }
		}
		#endregion props

		#region Construction and Destruction
		public SLOTViewer()
		{
			// Designer controls are created before anything else so the later setup and handlers
			// can rely on them.
			InitializeComponent();
			// Each mask is the next bit above the one before, bit0 to bit31 over ControlFlags.
			bit0 = BitVector32.CreateMask(); bit1 = BitVector32.CreateMask(bit0); bit2 = BitVector32.CreateMask(bit1); bit3 = BitVector32.CreateMask(bit2);
			// CreateMask starts at 1 and doubles each time, so bit1 is 2, bit11 is 0x800 and bit31
			// is the int sign bit 0x80000000.
			bit4 = BitVector32.CreateMask(bit3); bit5 = BitVector32.CreateMask(bit4); bit6 = BitVector32.CreateMask(bit5); bit7 = BitVector32.CreateMask(bit6);
			bit8 = BitVector32.CreateMask(bit7); bit9 = BitVector32.CreateMask(bit8); bit10 = BitVector32.CreateMask(bit9); bit11 = BitVector32.CreateMask(bit10);
			bit12 = BitVector32.CreateMask(bit11); bit13 = BitVector32.CreateMask(bit12); bit14 = BitVector32.CreateMask(bit13); bit15 = BitVector32.CreateMask(bit14);
			bit16 = BitVector32.CreateMask(bit15); bit17 = BitVector32.CreateMask(bit16); bit18 = BitVector32.CreateMask(bit17); bit19 = BitVector32.CreateMask(bit18);
			bit20 = BitVector32.CreateMask(bit19); bit21 = BitVector32.CreateMask(bit20); bit22 = BitVector32.CreateMask(bit21); bit23 = BitVector32.CreateMask(bit22);
			bit24 = BitVector32.CreateMask(bit23); bit25 = BitVector32.CreateMask(bit24); bit26 = BitVector32.CreateMask(bit25); bit27 = BitVector32.CreateMask(bit26);
			bit28 = BitVector32.CreateMask(bit27); bit29 = BitVector32.CreateMask(bit28); bit30 = BitVector32.CreateMask(bit29); bit31 = BitVector32.CreateMask(bit30);
		}
		#endregion constructors

		#region Component Designer generated code
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Disposes the designer container when called from Dispose(), then lets the base class
		/// release the child controls.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Container, Route and Target are the same size and all sit at (168,144); they start
		/// hidden, and ShowTypeGroup shows at most one of them. The list order matters: a cboType
		/// index is the stored Type value (0 Container to 4 Target), a cboHeightType index is the
		/// stored HeightType, and a cboFacing index minus 3 is the stored Facing.
		/// </summary>
		private void InitializeComponent()
		{
			btnRevert = new System.Windows.Forms.Button();
			txtFilename = new System.Windows.Forms.TextBox();
			lblName = new System.Windows.Forms.Label();
			txtTypeHandler = new System.Windows.Forms.TextBox();
			lblTypeHandler = new System.Windows.Forms.Label();
			txtClassHandler = new System.Windows.Forms.TextBox();
			lblClassHandler = new System.Windows.Forms.Label();
			txtSubclass = new System.Windows.Forms.TextBox();
			lblSubclass = new System.Windows.Forms.Label();
			grpData = new System.Windows.Forms.GroupBox();
			cboSlotNamed = new System.Windows.Forms.ComboBox();
			lblSlotNamed = new System.Windows.Forms.Label();
			chkExpectBone = new System.Windows.Forms.CheckBox();
			lblExpectBone = new System.Windows.Forms.Label();
			grpOffsets = new System.Windows.Forms.GroupBox();
			txtAltitude = new System.Windows.Forms.TextBox();
			txtYOffset = new System.Windows.Forms.TextBox();
			txtXOffset = new System.Windows.Forms.TextBox();
			lblXOffset = new System.Windows.Forms.Label();
			lblYOffset = new System.Windows.Forms.Label();
			lblAltitude = new System.Windows.Forms.Label();
			cboEntryName = new System.Windows.Forms.ComboBox();
			cboType = new System.Windows.Forms.ComboBox();
			lblType = new System.Windows.Forms.Label();
			lblEntryName = new System.Windows.Forms.Label();
			grpSlots = new System.Windows.Forms.GroupBox();
			lstSlots = new System.Windows.Forms.ListBox();
			btnRemove = new System.Windows.Forms.Button();
			btnAdd = new System.Windows.Forms.Button();
			grpRoute = new System.Windows.Forms.GroupBox();
			grpRouteSlotFlags = new System.Windows.Forms.GroupBox();
			chkTS1 = new System.Windows.Forms.CheckBox();
			chkNoAlt = new System.Windows.Forms.CheckBox();
			chkAbsDirs = new System.Windows.Forms.CheckBox();
			chkAvgObjLoc = new System.Windows.Forms.CheckBox();
			grpRouteSearchDir = new System.Windows.Forms.GroupBox();
			chkDirSW = new System.Windows.Forms.CheckBox();
			chkDirSE = new System.Windows.Forms.CheckBox();
			chkDirNW = new System.Windows.Forms.CheckBox();
			chkDirNE = new System.Windows.Forms.CheckBox();
			chkDirW = new System.Windows.Forms.CheckBox();
			chkDirE = new System.Windows.Forms.CheckBox();
			chkDirS = new System.Windows.Forms.CheckBox();
			chkDirN = new System.Windows.Forms.CheckBox();
			txtSlotTarget = new System.Windows.Forms.TextBox();
			lblSlotTarget = new System.Windows.Forms.Label();
			grpRouteSlotTarget = new System.Windows.Forms.GroupBox();
			chkStationaryScore = new System.Windows.Forms.CheckBox();
			chkRandomScoring = new System.Windows.Forms.CheckBox();
			chkIgnoreWalls = new System.Windows.Forms.CheckBox();
			chkIgnoreRooms = new System.Windows.Forms.CheckBox();
			grpRouteSnap = new System.Windows.Forms.GroupBox();
			chkSnapDir = new System.Windows.Forms.CheckBox();
			cboFacing = new System.Windows.Forms.ComboBox();
			grpRouteSearch = new System.Windows.Forms.GroupBox();
			txtSpacing = new System.Windows.Forms.TextBox();
			txtSearchGradient = new System.Windows.Forms.TextBox();
			lblSearchGradient = new System.Windows.Forms.Label();
			lblSearchSpacing = new System.Windows.Forms.Label();
			txtSearchSpacing = new System.Windows.Forms.TextBox();
			lblSearchMin = new System.Windows.Forms.Label();
			txtSearchMax = new System.Windows.Forms.TextBox();
			lblSearchMax = new System.Windows.Forms.Label();
			txtSearchMin = new System.Windows.Forms.TextBox();
			lblSearchOptimal = new System.Windows.Forms.Label();
			txtSearchOptimal = new System.Windows.Forms.TextBox();
			grpRoutePreference = new System.Windows.Forms.GroupBox();
			txtSitMult = new System.Windows.Forms.TextBox();
			lblSitMult = new System.Windows.Forms.Label();
			txtStandMult = new System.Windows.Forms.TextBox();
			lblStandMult = new System.Windows.Forms.Label();
			txtGroundMult = new System.Windows.Forms.TextBox();
			lblGroundMult = new System.Windows.Forms.Label();
			lblFacing = new System.Windows.Forms.Label();
			grpTarget = new System.Windows.Forms.GroupBox();
			lblNote = new System.Windows.Forms.Label();
			grpContainer = new System.Windows.Forms.GroupBox();
			cboHeightType = new System.Windows.Forms.ComboBox();
			txtMaxSize = new System.Windows.Forms.TextBox();
			lblMaxSize = new System.Windows.Forms.Label();
			lblHeightType = new System.Windows.Forms.Label();
			grpData.SuspendLayout();
			grpOffsets.SuspendLayout();
			grpSlots.SuspendLayout();
			grpRoute.SuspendLayout();
			grpRouteSlotFlags.SuspendLayout();
			grpRouteSearchDir.SuspendLayout();
			grpRouteSlotTarget.SuspendLayout();
			grpRouteSnap.SuspendLayout();
			grpRouteSearch.SuspendLayout();
			grpRoutePreference.SuspendLayout();
			grpTarget.SuspendLayout();
			grpContainer.SuspendLayout();
			SuspendLayout();
			// 
			// btnRevert
			// 
			btnRevert.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			btnRevert.FlatStyle = System.Windows.Forms.FlatStyle.System;
			btnRevert.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			btnRevert.Location = new System.Drawing.Point(752, 8);
			btnRevert.Name = "btnRevert";
			btnRevert.TabIndex = 9;
			btnRevert.Text = "Revert";
			btnRevert.Click += new System.EventHandler(btnRevert_Click);
			// 
			// txtFilename
			// 
			txtFilename.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			txtFilename.Location = new System.Drawing.Point(80, 8);
			txtFilename.Name = "txtFilename";
			txtFilename.Size = new System.Drawing.Size(648, 20);
			txtFilename.TabIndex = 2;
			txtFilename.Text = "";
			txtFilename.LostFocus += new System.EventHandler(txtFilename_LostFocus);
			// 
			// lblName
			// 
			lblName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			lblName.Location = new System.Drawing.Point(8, 8);
			lblName.Name = "lblName";
			lblName.Size = new System.Drawing.Size(56, 24);
			lblName.TabIndex = 1;
			lblName.Text = "Filename";
			lblName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtTypeHandler
			// 
			txtTypeHandler.Enabled = false;
			txtTypeHandler.Location = new System.Drawing.Point(80, 32);
			txtTypeHandler.Name = "txtTypeHandler";
			txtTypeHandler.Size = new System.Drawing.Size(56, 20);
			txtTypeHandler.TabIndex = 4;
			txtTypeHandler.Text = "";
			txtTypeHandler.LostFocus += new System.EventHandler(txtTypeHandler_LostFocus);
			// 
			// lblTypeHandler
			// 
			lblTypeHandler.Location = new System.Drawing.Point(8, 32);
			lblTypeHandler.Name = "lblTypeHandler";
			lblTypeHandler.Size = new System.Drawing.Size(72, 24);
			lblTypeHandler.TabIndex = 3;
			lblTypeHandler.Text = "TypeHandler";
			lblTypeHandler.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtClassHandler
			// 
			txtClassHandler.Enabled = false;
			txtClassHandler.Location = new System.Drawing.Point(224, 32);
			txtClassHandler.Name = "txtClassHandler";
			txtClassHandler.Size = new System.Drawing.Size(56, 20);
			txtClassHandler.TabIndex = 6;
			txtClassHandler.Text = "";
			txtClassHandler.LostFocus += new System.EventHandler(txtClassHandler_LostFocus);
			// 
			// lblClassHandler
			// 
			lblClassHandler.Location = new System.Drawing.Point(152, 32);
			lblClassHandler.Name = "lblClassHandler";
			lblClassHandler.Size = new System.Drawing.Size(72, 23);
			lblClassHandler.TabIndex = 5;
			lblClassHandler.Text = "ClassHandler";
			lblClassHandler.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtSubclass
			// 
			txtSubclass.Enabled = false;
			txtSubclass.Location = new System.Drawing.Point(352, 32);
			txtSubclass.Name = "txtSubclass";
			txtSubclass.Size = new System.Drawing.Size(56, 20);
			txtSubclass.TabIndex = 8;
			txtSubclass.Text = "";
			txtSubclass.LostFocus += new System.EventHandler(txtSubclass_LostFocus);
			// 
			// lblSubclass
			// 
			lblSubclass.Location = new System.Drawing.Point(296, 32);
			lblSubclass.Name = "lblSubclass";
			lblSubclass.Size = new System.Drawing.Size(56, 24);
			lblSubclass.TabIndex = 7;
			lblSubclass.Text = "Subclass";
			lblSubclass.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// grpData
			// 
			grpData.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			grpData.Controls.Add(cboSlotNamed);
			grpData.Controls.Add(lblSlotNamed);
			grpData.Controls.Add(chkExpectBone);
			grpData.Controls.Add(lblExpectBone);
			grpData.Controls.Add(grpOffsets);
			grpData.Controls.Add(cboEntryName);
			grpData.Controls.Add(cboType);
			grpData.Controls.Add(lblType);
			grpData.Controls.Add(lblEntryName);
			grpData.FlatStyle = System.Windows.Forms.FlatStyle.System;
			grpData.Location = new System.Drawing.Point(168, 64);
			grpData.Name = "grpData";
			grpData.Size = new System.Drawing.Size(656, 80);
			grpData.TabIndex = 14;
			grpData.TabStop = false;
			grpData.Text = "General Data";
			// 
			// cboSlotNamed
			// 
			cboSlotNamed.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			cboSlotNamed.Location = new System.Drawing.Point(176, 48);
			cboSlotNamed.Name = "cboSlotNamed";
			cboSlotNamed.Size = new System.Drawing.Size(216, 21);
			cboSlotNamed.TabIndex = 27;
			cboSlotNamed.SelectedIndexChanged += new System.EventHandler(cboSlotNamed_SelectedIndexChanged);
			// 
			// lblSlotNamed
			// 
			lblSlotNamed.Location = new System.Drawing.Point(120, 48);
			lblSlotNamed.Name = "lblSlotNamed";
			lblSlotNamed.Size = new System.Drawing.Size(64, 23);
			lblSlotNamed.TabIndex = 29;
			lblSlotNamed.Text = "Linked To:";
			lblSlotNamed.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// chkExpectBone
			// 
			chkExpectBone.FlatStyle = System.Windows.Forms.FlatStyle.System;
			chkExpectBone.Location = new System.Drawing.Point(96, 48);
			chkExpectBone.Name = "chkExpectBone";
			chkExpectBone.Size = new System.Drawing.Size(16, 24);
			chkExpectBone.TabIndex = 26;
			chkExpectBone.CheckedChanged += new System.EventHandler(chkExpectBone_CheckedChanged);
			// 
			// lblExpectBone
			// 
			lblExpectBone.Location = new System.Drawing.Point(8, 48);
			lblExpectBone.Name = "lblExpectBone";
			lblExpectBone.Size = new System.Drawing.Size(96, 23);
			lblExpectBone.TabIndex = 28;
			lblExpectBone.Text = "Expect Bone Info:";
			lblExpectBone.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// grpOffsets
			// 
			grpOffsets.Controls.Add(txtAltitude);
			grpOffsets.Controls.Add(txtYOffset);
			grpOffsets.Controls.Add(txtXOffset);
			grpOffsets.Controls.Add(lblXOffset);
			grpOffsets.Controls.Add(lblYOffset);
			grpOffsets.Controls.Add(lblAltitude);
			grpOffsets.FlatStyle = System.Windows.Forms.FlatStyle.System;
			grpOffsets.Location = new System.Drawing.Point(400, 16);
			grpOffsets.Name = "grpOffsets";
			grpOffsets.Size = new System.Drawing.Size(248, 48);
			grpOffsets.TabIndex = 19;
			grpOffsets.TabStop = false;
			grpOffsets.Text = "Offsets (X and Y in Tiles, Z in Units)";
			// 
			// txtAltitude
			// 
			txtAltitude.Location = new System.Drawing.Point(184, 16);
			txtAltitude.Name = "txtAltitude";
			txtAltitude.Size = new System.Drawing.Size(56, 20);
			txtAltitude.TabIndex = 25;
			txtAltitude.Text = "";
			txtAltitude.LostFocus += new System.EventHandler(txtAltitude_LostFocus);
			// 
			// txtYOffset
			// 
			txtYOffset.Location = new System.Drawing.Point(104, 16);
			txtYOffset.Name = "txtYOffset";
			txtYOffset.Size = new System.Drawing.Size(56, 20);
			txtYOffset.TabIndex = 23;
			txtYOffset.Text = "";
			txtYOffset.LostFocus += new System.EventHandler(txtYOffset_LostFocus);
			// 
			// txtXOffset
			// 
			txtXOffset.Location = new System.Drawing.Point(24, 16);
			txtXOffset.Name = "txtXOffset";
			txtXOffset.Size = new System.Drawing.Size(56, 20);
			txtXOffset.TabIndex = 21;
			txtXOffset.Text = "";
			txtXOffset.LostFocus += new System.EventHandler(txtXOffset_LostFocus);
			// 
			// lblXOffset
			// 
			lblXOffset.Location = new System.Drawing.Point(8, 16);
			lblXOffset.Name = "lblXOffset";
			lblXOffset.Size = new System.Drawing.Size(16, 24);
			lblXOffset.TabIndex = 20;
			lblXOffset.Text = "X:";
			lblXOffset.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblYOffset
			// 
			lblYOffset.Location = new System.Drawing.Point(88, 16);
			lblYOffset.Name = "lblYOffset";
			lblYOffset.Size = new System.Drawing.Size(16, 24);
			lblYOffset.TabIndex = 22;
			lblYOffset.Text = "Y:";
			lblYOffset.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblAltitude
			// 
			lblAltitude.Location = new System.Drawing.Point(168, 16);
			lblAltitude.Name = "lblAltitude";
			lblAltitude.Size = new System.Drawing.Size(16, 24);
			lblAltitude.TabIndex = 24;
			lblAltitude.Text = "Z:";
			lblAltitude.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// cboEntryName
			// 
			cboEntryName.Location = new System.Drawing.Point(72, 16);
			cboEntryName.Name = "cboEntryName";
			cboEntryName.Size = new System.Drawing.Size(152, 21);
			cboEntryName.TabIndex = 16;
			cboEntryName.SelectedIndexChanged += new System.EventHandler(cboEntryName_SelectedIndexChanged);
			// 
			// cboType
			// 
			cboType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			cboType.Items.AddRange(new object[] {
				"Container",
				"sprite (unused)",
				"snap (unused)",
				"Routing",
				"Target"});
			cboType.Location = new System.Drawing.Point(296, 16);
			cboType.Name = "cboType";
			cboType.Size = new System.Drawing.Size(88, 21);
			cboType.TabIndex = 18;
			cboType.SelectedIndexChanged += new System.EventHandler(cboType_SelectedIndexChanged);
			// 
			// lblType
			// 
			lblType.Location = new System.Drawing.Point(240, 16);
			lblType.Name = "lblType";
			lblType.Size = new System.Drawing.Size(56, 24);
			lblType.TabIndex = 17;
			lblType.Text = "Slot Type";
			lblType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblEntryName
			// 
			lblEntryName.Location = new System.Drawing.Point(8, 16);
			lblEntryName.Name = "lblEntryName";
			lblEntryName.Size = new System.Drawing.Size(64, 24);
			lblEntryName.TabIndex = 15;
			lblEntryName.Text = "Entry Name";
			lblEntryName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// grpSlots
			// 
			grpSlots.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			grpSlots.Controls.Add(lstSlots);
			grpSlots.Controls.Add(btnRemove);
			grpSlots.Controls.Add(btnAdd);
			grpSlots.FlatStyle = System.Windows.Forms.FlatStyle.System;
			grpSlots.Location = new System.Drawing.Point(8, 64);
			grpSlots.Name = "grpSlots";
			grpSlots.Size = new System.Drawing.Size(152, 264);
			grpSlots.TabIndex = 10;
			grpSlots.TabStop = false;
			grpSlots.Text = "Slots";
			// 
			// lstSlots
			// 
			lstSlots.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			lstSlots.IntegralHeight = false;
			lstSlots.Location = new System.Drawing.Point(8, 16);
			lstSlots.Name = "lstSlots";
			lstSlots.Size = new System.Drawing.Size(136, 208);
			lstSlots.TabIndex = 11;
			lstSlots.SelectedIndexChanged += new System.EventHandler(lstSlots_SelectedIndexChanged);
			// 
			// btnRemove
			// 
			btnRemove.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			btnRemove.FlatStyle = System.Windows.Forms.FlatStyle.System;
			btnRemove.Location = new System.Drawing.Point(76, 232);
			btnRemove.Name = "btnRemove";
			btnRemove.Size = new System.Drawing.Size(48, 23);
			btnRemove.TabIndex = 13;
			btnRemove.Text = "Delete";
			btnRemove.Click += new System.EventHandler(btnRemove_Click);
			// 
			// btnAdd
			// 
			btnAdd.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			btnAdd.FlatStyle = System.Windows.Forms.FlatStyle.System;
			btnAdd.Location = new System.Drawing.Point(24, 232);
			btnAdd.Name = "btnAdd";
			btnAdd.Size = new System.Drawing.Size(48, 23);
			btnAdd.TabIndex = 12;
			btnAdd.Text = "Add";
			btnAdd.Click += new System.EventHandler(btnAdd_Click);
			// 
			// grpRoute
			// 
			grpRoute.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			grpRoute.Controls.Add(grpRouteSlotFlags);
			grpRoute.Controls.Add(grpRouteSearchDir);
			grpRoute.Controls.Add(txtSlotTarget);
			grpRoute.Controls.Add(lblSlotTarget);
			grpRoute.Controls.Add(grpRouteSlotTarget);
			grpRoute.Controls.Add(grpRouteSnap);
			grpRoute.Controls.Add(cboFacing);
			grpRoute.Controls.Add(grpRouteSearch);
			grpRoute.Controls.Add(grpRoutePreference);
			grpRoute.Controls.Add(lblFacing);
			grpRoute.FlatStyle = System.Windows.Forms.FlatStyle.System;
			grpRoute.Location = new System.Drawing.Point(168, 144);
			grpRoute.Name = "grpRoute";
			grpRoute.Size = new System.Drawing.Size(656, 184);
			grpRoute.TabIndex = 30;
			grpRoute.TabStop = false;
			grpRoute.Text = "Route";
			grpRoute.Visible = false;
			// 
			// grpRouteSlotFlags
			// 
			grpRouteSlotFlags.Controls.Add(chkTS1);
			grpRouteSlotFlags.Controls.Add(chkNoAlt);
			grpRouteSlotFlags.Controls.Add(chkAbsDirs);
			grpRouteSlotFlags.Controls.Add(chkAvgObjLoc);
			grpRouteSlotFlags.FlatStyle = System.Windows.Forms.FlatStyle.System;
			grpRouteSlotFlags.Location = new System.Drawing.Point(416, 16);
			grpRouteSlotFlags.Name = "grpRouteSlotFlags";
			grpRouteSlotFlags.Size = new System.Drawing.Size(97, 148);
			grpRouteSlotFlags.TabIndex = 63;
			grpRouteSlotFlags.TabStop = false;
			grpRouteSlotFlags.Text = "Slot Flags";
			// 
			// chkTS1
			// 
			chkTS1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			chkTS1.Location = new System.Drawing.Point(8, 112);
			chkTS1.Name = "chkTS1";
			chkTS1.Size = new System.Drawing.Size(87, 32);
			chkTS1.TabIndex = 67;
			chkTS1.Text = "TS1 Flag (deprecated)";
			chkTS1.CheckedChanged += new System.EventHandler(chkTS1_CheckedChanged);
			// 
			// chkNoAlt
			// 
			chkNoAlt.FlatStyle = System.Windows.Forms.FlatStyle.System;
			chkNoAlt.Location = new System.Drawing.Point(8, 80);
			chkNoAlt.Name = "chkNoAlt";
			chkNoAlt.Size = new System.Drawing.Size(87, 32);
			chkNoAlt.TabIndex = 66;
			chkNoAlt.Text = "Altitude Not Required";
			chkNoAlt.CheckedChanged += new System.EventHandler(chkNoAlt_CheckedChanged);
			// 
			// chkAbsDirs
			// 
			chkAbsDirs.FlatStyle = System.Windows.Forms.FlatStyle.System;
			chkAbsDirs.Location = new System.Drawing.Point(8, 48);
			chkAbsDirs.Name = "chkAbsDirs";
			chkAbsDirs.Size = new System.Drawing.Size(87, 32);
			chkAbsDirs.TabIndex = 65;
			chkAbsDirs.Text = "Absolute Directions";
			chkAbsDirs.CheckedChanged += new System.EventHandler(chkAbsDirs_CheckedChanged);
			// 
			// chkAvgObjLoc
			// 
			chkAvgObjLoc.FlatStyle = System.Windows.Forms.FlatStyle.System;
			chkAvgObjLoc.Location = new System.Drawing.Point(8, 16);
			chkAvgObjLoc.Name = "chkAvgObjLoc";
			chkAvgObjLoc.Size = new System.Drawing.Size(87, 32);
			chkAvgObjLoc.TabIndex = 64;
			chkAvgObjLoc.Text = "Avg. Object Location";
			chkAvgObjLoc.CheckedChanged += new System.EventHandler(chkAvgObjLoc_CheckedChanged);
			// 
			// grpRouteSearchDir
			// 
			grpRouteSearchDir.Controls.Add(chkDirSW);
			grpRouteSearchDir.Controls.Add(chkDirSE);
			grpRouteSearchDir.Controls.Add(chkDirNW);
			grpRouteSearchDir.Controls.Add(chkDirNE);
			grpRouteSearchDir.Controls.Add(chkDirW);
			grpRouteSearchDir.Controls.Add(chkDirE);
			grpRouteSearchDir.Controls.Add(chkDirS);
			grpRouteSearchDir.Controls.Add(chkDirN);
			grpRouteSearchDir.FlatStyle = System.Windows.Forms.FlatStyle.System;
			grpRouteSearchDir.Location = new System.Drawing.Point(168, 16);
			grpRouteSearchDir.Name = "grpRouteSearchDir";
			grpRouteSearchDir.Size = new System.Drawing.Size(112, 148);
			grpRouteSearchDir.TabIndex = 42;
			grpRouteSearchDir.TabStop = false;
			grpRouteSearchDir.Text = "Search Directions";
			// 
			// chkDirSW
			// 
			chkDirSW.FlatStyle = System.Windows.Forms.FlatStyle.System;
			chkDirSW.Location = new System.Drawing.Point(16, 96);
			chkDirSW.Name = "chkDirSW";
			chkDirSW.Size = new System.Drawing.Size(88, 16);
			chkDirSW.TabIndex = 48;
			chkDirSW.Text = "South West";
			chkDirSW.CheckedChanged += new System.EventHandler(chkDirSW_CheckedChanged);
			// 
			// chkDirSE
			// 
			chkDirSE.FlatStyle = System.Windows.Forms.FlatStyle.System;
			chkDirSE.Location = new System.Drawing.Point(16, 64);
			chkDirSE.Name = "chkDirSE";
			chkDirSE.Size = new System.Drawing.Size(88, 16);
			chkDirSE.TabIndex = 46;
			chkDirSE.Text = "South East";
			chkDirSE.CheckedChanged += new System.EventHandler(chkDirSE_CheckedChanged);
			// 
			// chkDirNW
			// 
			chkDirNW.FlatStyle = System.Windows.Forms.FlatStyle.System;
			chkDirNW.Location = new System.Drawing.Point(16, 128);
			chkDirNW.Name = "chkDirNW";
			chkDirNW.Size = new System.Drawing.Size(88, 16);
			chkDirNW.TabIndex = 50;
			chkDirNW.Text = "North West";
			chkDirNW.CheckedChanged += new System.EventHandler(chkDirNW_CheckedChanged);
			// 
			// chkDirNE
			// 
			chkDirNE.FlatStyle = System.Windows.Forms.FlatStyle.System;
			chkDirNE.Location = new System.Drawing.Point(16, 32);
			chkDirNE.Name = "chkDirNE";
			chkDirNE.Size = new System.Drawing.Size(88, 16);
			chkDirNE.TabIndex = 44;
			chkDirNE.Text = "North East";
			chkDirNE.CheckedChanged += new System.EventHandler(chkDirNE_CheckedChanged);
			// 
			// chkDirW
			// 
			chkDirW.FlatStyle = System.Windows.Forms.FlatStyle.System;
			chkDirW.Location = new System.Drawing.Point(16, 112);
			chkDirW.Name = "chkDirW";
			chkDirW.Size = new System.Drawing.Size(88, 16);
			chkDirW.TabIndex = 49;
			chkDirW.Text = "West";
			chkDirW.CheckedChanged += new System.EventHandler(chkDirW_CheckedChanged);
			// 
			// chkDirE
			// 
			chkDirE.FlatStyle = System.Windows.Forms.FlatStyle.System;
			chkDirE.Location = new System.Drawing.Point(16, 48);
			chkDirE.Name = "chkDirE";
			chkDirE.Size = new System.Drawing.Size(88, 16);
			chkDirE.TabIndex = 45;
			chkDirE.Text = "East";
			chkDirE.CheckedChanged += new System.EventHandler(chkDirE_CheckedChanged);
			// 
			// chkDirS
			// 
			chkDirS.FlatStyle = System.Windows.Forms.FlatStyle.System;
			chkDirS.Location = new System.Drawing.Point(16, 80);
			chkDirS.Name = "chkDirS";
			chkDirS.Size = new System.Drawing.Size(88, 16);
			chkDirS.TabIndex = 47;
			chkDirS.Text = "South";
			chkDirS.CheckedChanged += new System.EventHandler(chkDirS_CheckedChanged);
			// 
			// chkDirN
			// 
			chkDirN.FlatStyle = System.Windows.Forms.FlatStyle.System;
			chkDirN.Location = new System.Drawing.Point(16, 16);
			chkDirN.Name = "chkDirN";
			chkDirN.Size = new System.Drawing.Size(88, 16);
			chkDirN.TabIndex = 43;
			chkDirN.Text = "North";
			chkDirN.CheckedChanged += new System.EventHandler(chkDirN_CheckedChanged);
			// 
			// txtSlotTarget
			// 
			txtSlotTarget.Location = new System.Drawing.Point(96, 152);
			txtSlotTarget.MaxLength = 32;
			txtSlotTarget.Name = "txtSlotTarget";
			txtSlotTarget.Size = new System.Drawing.Size(40, 20);
			txtSlotTarget.TabIndex = 41;
			txtSlotTarget.Text = "";
			txtSlotTarget.LostFocus += new System.EventHandler(txtSlotTarget_LostFocus);
			// 
			// lblSlotTarget
			// 
			lblSlotTarget.Location = new System.Drawing.Point(8, 152);
			lblSlotTarget.Name = "lblSlotTarget";
			lblSlotTarget.Size = new System.Drawing.Size(96, 23);
			lblSlotTarget.TabIndex = 40;
			lblSlotTarget.Text = "Target Container:";
			lblSlotTarget.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// grpRouteSlotTarget
			// 
			grpRouteSlotTarget.Controls.Add(chkStationaryScore);
			grpRouteSlotTarget.Controls.Add(chkRandomScoring);
			grpRouteSlotTarget.Controls.Add(chkIgnoreWalls);
			grpRouteSlotTarget.Controls.Add(chkIgnoreRooms);
			grpRouteSlotTarget.FlatStyle = System.Windows.Forms.FlatStyle.System;
			grpRouteSlotTarget.Location = new System.Drawing.Point(520, 16);
			grpRouteSlotTarget.Name = "grpRouteSlotTarget";
			grpRouteSlotTarget.Size = new System.Drawing.Size(128, 88);
			grpRouteSlotTarget.TabIndex = 68;
			grpRouteSlotTarget.TabStop = false;
			grpRouteSlotTarget.Text = "General Flags";
			// 
			// chkStationaryScore
			// 
			chkStationaryScore.FlatStyle = System.Windows.Forms.FlatStyle.System;
			chkStationaryScore.Location = new System.Drawing.Point(8, 64);
			chkStationaryScore.Name = "chkStationaryScore";
			chkStationaryScore.Size = new System.Drawing.Size(112, 16);
			chkStationaryScore.TabIndex = 72;
			chkStationaryScore.Text = "Stationary Bonus Score";
			chkStationaryScore.CheckedChanged += new System.EventHandler(chkStationaryScore_CheckedChanged);
			// 
			// chkRandomScoring
			// 
			chkRandomScoring.FlatStyle = System.Windows.Forms.FlatStyle.System;
			chkRandomScoring.Location = new System.Drawing.Point(8, 48);
			chkRandomScoring.Name = "chkRandomScoring";
			chkRandomScoring.Size = new System.Drawing.Size(112, 16);
			chkRandomScoring.TabIndex = 71;
			chkRandomScoring.Text = "Random Scoring";
			chkRandomScoring.CheckedChanged += new System.EventHandler(chkRandomScoring_CheckedChanged);
			// 
			// chkIgnoreWalls
			// 
			chkIgnoreWalls.FlatStyle = System.Windows.Forms.FlatStyle.System;
			chkIgnoreWalls.Location = new System.Drawing.Point(8, 32);
			chkIgnoreWalls.Name = "chkIgnoreWalls";
			chkIgnoreWalls.Size = new System.Drawing.Size(112, 16);
			chkIgnoreWalls.TabIndex = 70;
			chkIgnoreWalls.Text = "Ignore Walls";
			chkIgnoreWalls.CheckedChanged += new System.EventHandler(chkIgnoreWalls_CheckedChanged);
			// 
			// chkIgnoreRooms
			// 
			chkIgnoreRooms.FlatStyle = System.Windows.Forms.FlatStyle.System;
			chkIgnoreRooms.Location = new System.Drawing.Point(8, 16);
			chkIgnoreRooms.Name = "chkIgnoreRooms";
			chkIgnoreRooms.Size = new System.Drawing.Size(112, 16);
			chkIgnoreRooms.TabIndex = 69;
			chkIgnoreRooms.Text = "Ignore Rooms";
			chkIgnoreRooms.CheckedChanged += new System.EventHandler(chkIgnoreRooms_CheckedChanged);
			// 
			// grpRouteSnap
			// 
			grpRouteSnap.Controls.Add(chkSnapDir);
			grpRouteSnap.FlatStyle = System.Windows.Forms.FlatStyle.System;
			grpRouteSnap.Location = new System.Drawing.Point(520, 112);
			grpRouteSnap.Name = "grpRouteSnap";
			grpRouteSnap.Size = new System.Drawing.Size(128, 52);
			grpRouteSnap.TabIndex = 73;
			grpRouteSnap.TabStop = false;
			grpRouteSnap.Text = "Snap Flags";
			// 
			// chkSnapDir
			// 
			chkSnapDir.FlatStyle = System.Windows.Forms.FlatStyle.System;
			chkSnapDir.Location = new System.Drawing.Point(8, 16);
			chkSnapDir.Name = "chkSnapDir";
			chkSnapDir.Size = new System.Drawing.Size(112, 16);
			chkSnapDir.TabIndex = 74;
			chkSnapDir.Text = "Snap to Direction";
			chkSnapDir.CheckedChanged += new System.EventHandler(chkSnapDir_CheckedChanged);
			// 
			// cboFacing
			// 
			cboFacing.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			cboFacing.Items.AddRange(new object[] {
				"Anywhere",
				"Towards Object",
				"Away From Object",
				"North",
				"North East",
				"East",
				"South East",
				"South",
				"South West",
				"West",
				"North West"});
			cboFacing.Location = new System.Drawing.Point(48, 120);
			cboFacing.Name = "cboFacing";
			cboFacing.Size = new System.Drawing.Size(112, 21);
			cboFacing.TabIndex = 39;
			cboFacing.SelectedIndexChanged += new System.EventHandler(cboFacing_SelectedIndexChanged);
			// 
			// grpRouteSearch
			// 
			grpRouteSearch.Controls.Add(txtSpacing);
			grpRouteSearch.Controls.Add(txtSearchGradient);
			grpRouteSearch.Controls.Add(lblSearchGradient);
			grpRouteSearch.Controls.Add(lblSearchSpacing);
			grpRouteSearch.Controls.Add(txtSearchSpacing);
			grpRouteSearch.Controls.Add(lblSearchMin);
			grpRouteSearch.Controls.Add(txtSearchMax);
			grpRouteSearch.Controls.Add(lblSearchMax);
			grpRouteSearch.Controls.Add(txtSearchMin);
			grpRouteSearch.Controls.Add(lblSearchOptimal);
			grpRouteSearch.Controls.Add(txtSearchOptimal);
			grpRouteSearch.Enabled = false;
			grpRouteSearch.FlatStyle = System.Windows.Forms.FlatStyle.System;
			grpRouteSearch.Location = new System.Drawing.Point(288, 16);
			grpRouteSearch.Name = "grpRouteSearch";
			grpRouteSearch.Size = new System.Drawing.Size(120, 160);
			grpRouteSearch.TabIndex = 51;
			grpRouteSearch.TabStop = false;
			grpRouteSearch.Text = "Search Parameters";
			// 
			// txtSpacing
			// 
			txtSpacing.Location = new System.Drawing.Point(16, 136);
			txtSpacing.Name = "txtSpacing";
			txtSpacing.Size = new System.Drawing.Size(96, 20);
			txtSpacing.TabIndex = 62;
			txtSpacing.Text = "";
			txtSpacing.TextChanged += new System.EventHandler(txtSpacing_TextChanged);
			// 
			// txtSearchGradient
			// 
			txtSearchGradient.Location = new System.Drawing.Point(56, 88);
			txtSearchGradient.Name = "txtSearchGradient";
			txtSearchGradient.Size = new System.Drawing.Size(56, 20);
			txtSearchGradient.TabIndex = 59;
			txtSearchGradient.Text = "";
			txtSearchGradient.LostFocus += new System.EventHandler(txtSearchGradient_LostFocus);
			// 
			// lblSearchGradient
			// 
			lblSearchGradient.Location = new System.Drawing.Point(8, 88);
			lblSearchGradient.Name = "lblSearchGradient";
			lblSearchGradient.Size = new System.Drawing.Size(48, 23);
			lblSearchGradient.TabIndex = 58;
			lblSearchGradient.Text = "Gradient";
			lblSearchGradient.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblSearchSpacing
			// 
			lblSearchSpacing.Location = new System.Drawing.Point(8, 112);
			lblSearchSpacing.Name = "lblSearchSpacing";
			lblSearchSpacing.Size = new System.Drawing.Size(48, 23);
			lblSearchSpacing.TabIndex = 60;
			lblSearchSpacing.Text = "Spacing";
			lblSearchSpacing.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtSearchSpacing
			// 
			txtSearchSpacing.Location = new System.Drawing.Point(56, 112);
			txtSearchSpacing.Name = "txtSearchSpacing";
			txtSearchSpacing.Size = new System.Drawing.Size(56, 20);
			txtSearchSpacing.TabIndex = 61;
			txtSearchSpacing.Text = "";
			txtSearchSpacing.LostFocus += new System.EventHandler(txtSearchSpacing_LostFocus);
			// 
			// lblSearchMin
			// 
			lblSearchMin.Location = new System.Drawing.Point(8, 16);
			lblSearchMin.Name = "lblSearchMin";
			lblSearchMin.Size = new System.Drawing.Size(48, 23);
			lblSearchMin.TabIndex = 52;
			lblSearchMin.Text = "Min";
			lblSearchMin.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtSearchMax
			// 
			txtSearchMax.Location = new System.Drawing.Point(56, 40);
			txtSearchMax.Name = "txtSearchMax";
			txtSearchMax.Size = new System.Drawing.Size(56, 20);
			txtSearchMax.TabIndex = 55;
			txtSearchMax.Text = "";
			txtSearchMax.LostFocus += new System.EventHandler(txtSearchMax_LostFocus);
			// 
			// lblSearchMax
			// 
			lblSearchMax.Location = new System.Drawing.Point(8, 40);
			lblSearchMax.Name = "lblSearchMax";
			lblSearchMax.Size = new System.Drawing.Size(48, 23);
			lblSearchMax.TabIndex = 54;
			lblSearchMax.Text = "Max";
			lblSearchMax.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtSearchMin
			// 
			txtSearchMin.Location = new System.Drawing.Point(56, 16);
			txtSearchMin.Name = "txtSearchMin";
			txtSearchMin.Size = new System.Drawing.Size(56, 20);
			txtSearchMin.TabIndex = 53;
			txtSearchMin.Text = "";
			txtSearchMin.LostFocus += new System.EventHandler(txtSearchMin_LostFocus);
			// 
			// lblSearchOptimal
			// 
			lblSearchOptimal.Location = new System.Drawing.Point(8, 64);
			lblSearchOptimal.Name = "lblSearchOptimal";
			lblSearchOptimal.Size = new System.Drawing.Size(48, 23);
			lblSearchOptimal.TabIndex = 56;
			lblSearchOptimal.Text = "Optimal";
			lblSearchOptimal.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtSearchOptimal
			// 
			txtSearchOptimal.Location = new System.Drawing.Point(56, 64);
			txtSearchOptimal.Name = "txtSearchOptimal";
			txtSearchOptimal.Size = new System.Drawing.Size(56, 20);
			txtSearchOptimal.TabIndex = 57;
			txtSearchOptimal.Text = "";
			txtSearchOptimal.LostFocus += new System.EventHandler(txtSearchOptimal_LostFocus);
			// 
			// grpRoutePreference
			// 
			grpRoutePreference.Controls.Add(txtSitMult);
			grpRoutePreference.Controls.Add(lblSitMult);
			grpRoutePreference.Controls.Add(txtStandMult);
			grpRoutePreference.Controls.Add(lblStandMult);
			grpRoutePreference.Controls.Add(txtGroundMult);
			grpRoutePreference.Controls.Add(lblGroundMult);
			grpRoutePreference.FlatStyle = System.Windows.Forms.FlatStyle.System;
			grpRoutePreference.Location = new System.Drawing.Point(8, 16);
			grpRoutePreference.Name = "grpRoutePreference";
			grpRoutePreference.Size = new System.Drawing.Size(152, 96);
			grpRoutePreference.TabIndex = 31;
			grpRoutePreference.TabStop = false;
			grpRoutePreference.Text = "Preference:";
			// 
			// txtSitMult
			// 
			txtSitMult.Location = new System.Drawing.Point(104, 40);
			txtSitMult.Name = "txtSitMult";
			txtSitMult.Size = new System.Drawing.Size(40, 20);
			txtSitMult.TabIndex = 35;
			txtSitMult.Text = "";
			txtSitMult.LostFocus += new System.EventHandler(txtSitMult_LostFocus);
			// 
			// lblSitMult
			// 
			lblSitMult.Location = new System.Drawing.Point(8, 40);
			lblSitMult.Name = "lblSitMult";
			lblSitMult.Size = new System.Drawing.Size(88, 23);
			lblSitMult.TabIndex = 34;
			lblSitMult.Text = "Sitting Multiplier";
			lblSitMult.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtStandMult
			// 
			txtStandMult.Location = new System.Drawing.Point(104, 16);
			txtStandMult.Name = "txtStandMult";
			txtStandMult.Size = new System.Drawing.Size(40, 20);
			txtStandMult.TabIndex = 33;
			txtStandMult.Text = "";
			txtStandMult.LostFocus += new System.EventHandler(txtStandMult_LostFocus);
			// 
			// lblStandMult
			// 
			lblStandMult.Location = new System.Drawing.Point(8, 16);
			lblStandMult.Name = "lblStandMult";
			lblStandMult.Size = new System.Drawing.Size(104, 23);
			lblStandMult.TabIndex = 32;
			lblStandMult.Text = "Standing Multiplier";
			lblStandMult.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtGroundMult
			// 
			txtGroundMult.Enabled = false;
			txtGroundMult.Location = new System.Drawing.Point(104, 64);
			txtGroundMult.MaxLength = 32;
			txtGroundMult.Name = "txtGroundMult";
			txtGroundMult.Size = new System.Drawing.Size(40, 20);
			txtGroundMult.TabIndex = 37;
			txtGroundMult.Text = "";
			txtGroundMult.LostFocus += new System.EventHandler(txtGroundMult_LostFocus);
			// 
			// lblGroundMult
			// 
			lblGroundMult.Location = new System.Drawing.Point(8, 64);
			lblGroundMult.Name = "lblGroundMult";
			lblGroundMult.Size = new System.Drawing.Size(96, 23);
			lblGroundMult.TabIndex = 36;
			lblGroundMult.Text = "Ground Multiplier (unused)";
			lblGroundMult.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblFacing
			// 
			lblFacing.Location = new System.Drawing.Point(8, 120);
			lblFacing.Name = "lblFacing";
			lblFacing.Size = new System.Drawing.Size(40, 23);
			lblFacing.TabIndex = 38;
			lblFacing.Text = "Facing";
			lblFacing.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// grpTarget
			// 
			grpTarget.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			grpTarget.Controls.Add(lblNote);
			grpTarget.FlatStyle = System.Windows.Forms.FlatStyle.System;
			grpTarget.Location = new System.Drawing.Point(168, 144);
			grpTarget.Name = "grpTarget";
			grpTarget.Size = new System.Drawing.Size(656, 184);
			grpTarget.TabIndex = 30;
			grpTarget.TabStop = false;
			grpTarget.Text = "Target";
			grpTarget.Visible = false;
			// 
			// lblNote
			// 
			lblNote.Location = new System.Drawing.Point(8, 16);
			lblNote.Name = "lblNote";
			lblNote.Size = new System.Drawing.Size(264, 23);
			lblNote.TabIndex = 31;
			lblNote.Text = "No additional parameters required for this Slot Type";
			lblNote.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// grpContainer
			// 
			grpContainer.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			grpContainer.Controls.Add(cboHeightType);
			grpContainer.Controls.Add(txtMaxSize);
			grpContainer.Controls.Add(lblMaxSize);
			grpContainer.Controls.Add(lblHeightType);
			grpContainer.FlatStyle = System.Windows.Forms.FlatStyle.System;
			grpContainer.Location = new System.Drawing.Point(168, 144);
			grpContainer.Name = "grpContainer";
			grpContainer.Size = new System.Drawing.Size(656, 184);
			grpContainer.TabIndex = 30;
			grpContainer.TabStop = false;
			grpContainer.Text = "Container";
			grpContainer.Visible = false;
			// 
			// cboHeightType
			// 
			cboHeightType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			cboHeightType.Items.AddRange(new object[] {
				"Undefined",
				"Ground",
				"Low Table",
				"Table",
				"Counter",
				"Non Standard",
				"Hand",
				"Sitting",
				"End Table",
				"Prepare",
				"Under Counter",
				"Decorative"});
			cboHeightType.Location = new System.Drawing.Point(72, 40);
			cboHeightType.Name = "cboHeightType";
			cboHeightType.Size = new System.Drawing.Size(96, 21);
			cboHeightType.TabIndex = 34;
			cboHeightType.SelectedIndexChanged += new System.EventHandler(cboHeightType_SelectedIndexChanged);
			// 
			// txtMaxSize
			// 
			txtMaxSize.Enabled = false;
			txtMaxSize.Location = new System.Drawing.Point(72, 16);
			txtMaxSize.Name = "txtMaxSize";
			txtMaxSize.Size = new System.Drawing.Size(64, 20);
			txtMaxSize.TabIndex = 32;
			txtMaxSize.Text = "";
			txtMaxSize.LostFocus += new System.EventHandler(txtMaxSize_LostFocus);
			// 
			// lblMaxSize
			// 
			lblMaxSize.Location = new System.Drawing.Point(8, 16);
			lblMaxSize.Name = "lblMaxSize";
			lblMaxSize.Size = new System.Drawing.Size(56, 23);
			lblMaxSize.TabIndex = 31;
			lblMaxSize.Text = "Max Size";
			lblMaxSize.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblHeightType
			// 
			lblHeightType.Location = new System.Drawing.Point(8, 40);
			lblHeightType.Name = "lblHeightType";
			lblHeightType.Size = new System.Drawing.Size(72, 23);
			lblHeightType.TabIndex = 33;
			lblHeightType.Text = "Height Type";
			lblHeightType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// SLOTViewer
			// 
			Controls.Add(txtFilename);
			Controls.Add(lblName);
			Controls.Add(btnRevert);
			Controls.Add(lblTypeHandler);
			Controls.Add(txtTypeHandler);
			Controls.Add(txtClassHandler);
			Controls.Add(lblClassHandler);
			Controls.Add(lblSubclass);
			Controls.Add(txtSubclass);
			Controls.Add(grpSlots);
			Controls.Add(grpData);
			Controls.Add(grpRoute);
			Controls.Add(grpTarget);
			Controls.Add(grpContainer);
			Name = "SLOTViewer";
			Size = new System.Drawing.Size(832, 336);
			grpData.ResumeLayout(false);
			grpOffsets.ResumeLayout(false);
			grpSlots.ResumeLayout(false);
			grpRoute.ResumeLayout(false);
			grpRouteSlotFlags.ResumeLayout(false);
			grpRouteSearchDir.ResumeLayout(false);
			grpRouteSlotTarget.ResumeLayout(false);
			grpRouteSnap.ResumeLayout(false);
			grpRouteSearch.ResumeLayout(false);
			grpRoutePreference.ResumeLayout(false);
			grpTarget.ResumeLayout(false);
			grpContainer.ResumeLayout(false);
			ResumeLayout(false);
		}
		#endregion within Visual Studio.NET Windows Form Designer

		#region Methods
		/// <summary>
		/// Rebuilds the whole view from m_file: header boxes, the entry labels, the two name
		/// combos, a reset of every per-entry control, and field enablement by ClassHandler level.
		/// It ends with no entry selected. It runs on selecting a file and again after a revert.
		/// </summary>
		private void PopulateViewer()
		{
			// While this flag is set, the write-back handlers skip their work. Filling the
			// controls below would otherwise copy blank or partial values into the slot.
			flagInitialize = true;
			// The cast holds because SelectedFile has already rejected anything that is not a
			// SLOT.
			slot = (SLOT)m_file.FileObject;

			txtFilename.Text = slot.Filename;
			txtTypeHandler.Text = slot.Header.TypeHandler.ToString();
			// ClassHandler and Subclass are shown as eight hex digits, so 0x4A shows as
			// "0000004A", matching the hex parse in their LostFocus handlers.
			txtClassHandler.Text = slot.Header.ClassHandler.ToString("X8");
			txtSubclass.Text = slot.Header.Subclass.ToString("X8");
			lstSlots.Items.Clear();
			cboEntryName.Items.Clear();
			cboSlotNamed.Items.Clear();

			// The name table is looked up by an exact match on type, on this SLOT's own group and
			// on instance 0x101.
			DatIndexEntry ent = m_curDBPF.Index[m_file.IndexID];
			DatFindFileCriteria crit = DatFindFileCriteria.Empty;
			crit.TGIMethod = TGIMethodFlags.TypeID | TGIMethodFlags.GroupID | TGIMethodFlags.InstanceID;
			crit.TypeID = 0x53545223;
			crit.GroupID = ent.TGI.GroupID;
			crit.InstanceID = 0x101;
			// The result is compared with DatIndexEntry.Empty below to tell whether any file
			// matched.
			DatIndexEntry tgt = m_curDBPF.FindFirst(crit);
			
			// Names are shown only when a string file with the same group and instance 0x101
			// exists and ClassHandler is at least 0x40. Otherwise the list shows bare indices and
			// the name box stays disabled.
			if (tgt != DatIndexEntry.Empty && slot.Header.ClassHandler >= 0x40)
			{
				// The string file is loaded on demand and its object is used as an STRT.
				strtFile = m_curDBPF.Files[tgt.SubFileID];
				if (!strtFile.IsLoaded) { strtFile.Load(); }
				strE = (STRT)strtFile.FileObject;
				// Each label has the form "index: prefix name". For example, entry 2 of type 3
				// with EntryName 5 becomes "2: (R) " followed by ELang.Items[4].Text.
				for (int i = 0; i < slot.Entries.Count; i++)
				{
					string temp = i.ToString() + ": ";
					SLOTEntry entry = slot.Entries[i];
					switch (entry.Type)
					{
						// The prefixes mark Container, Routing and Target. The unused types 1 and
						// 2 get no prefix.
						case 0: temp += "(C) "; break;
						case 3: temp += "(R) "; break;
						case 4: temp += "(T) "; break;
					}
					STRTHeader h = strE.Header;
					UInt16 format = h.Format;
					// A format below 0xF000, or exactly 0xFFFF or 0xFFFE, reads names from
					// language slot 0; any other format reads from slot 1. The same rule is
					// repeated for the linked-name table further down, so change both together.
					if (format < 0xF000 || format == 0xFFFF || format == 0xFFFE) { curELang = 0; }
					else { curELang = 1; }
					ELang = strE.Languages[curELang];
					// EntryName is a 1-based index into the name strings, so 3 selects Items[2].
					// Zero means no explicit name, and the entry's own position i is used instead.
					if (entry.EntryName > 0) {
						temp += ELang.Items[entry.EntryName - 1].Text;
					} 
					else {
						temp += ELang.Items[i].Text;
					}
					lstSlots.Items.Add(temp);
				}
				// The combo gets every string of the chosen block, so combo index k is
				// ELang.Items[k] and corresponds to EntryName k+1.
				foreach (STRTItem stb in ELang.Items)
				{
					cboEntryName.Items.Add(stb.Text);
				}
				cboEntryName.Enabled = true;
				flagSTRE = true;
			}
			else
			{
				// With no name table, each label is just "i: ", and the names cannot be edited
				// because the combo is disabled.
				for (int i = 0; i < slot.Entries.Count; i++)
				{
					string temp = i.ToString() + ": ";
					temp += "";
					lstSlots.Items.Add(temp);
				}
				cboEntryName.Enabled = false;
				flagSTRE = false;
			}

			// The lookup repeats for the linked-slot names with instance 0x90 in the same group.
			ent = m_curDBPF.Index[m_file.IndexID];
			crit = DatFindFileCriteria.Empty;;
			crit.TGIMethod = TGIMethodFlags.TypeID | TGIMethodFlags.GroupID | TGIMethodFlags.InstanceID;
			crit.TypeID = 0x53545223;
			crit.GroupID = ent.TGI.GroupID;
			crit.InstanceID = 0x90;
			tgt = m_curDBPF.FindFirst(crit);

			// Linked-slot names come from the string file with instance 0x90 in the same group,
			// under the same ClassHandler limit.
			if (tgt != DatIndexEntry.Empty && slot.Header.ClassHandler >= 0x40)
			{
				strtFile = m_curDBPF.Files[tgt.SubFileID];
				if (!strtFile.IsLoaded) { strtFile.Load(); }
				strL = (STRT)strtFile.FileObject;
				STRTHeader h = strL.Header;
				UInt16 format = h.Format;
				if (format < 0xF000 || format == 0xFFFF || format == 0xFFFE)
				{
					curLLang = 0; 
				}
				else 
				{ curLLang = 1; }
				// Combo index k here is linked-slot name k, and lstSlots_SelectedIndexChanged sets
				// it from entry.SlotName.
				LLang = strL.Languages[curLLang];
				foreach (STRTItem stb in LLang.Items)
				{
					cboSlotNamed.Items.Add(stb.Text);
				}
				flagSTRL = true;
			}
			else
			{
				flagSTRL = false;
			}

			// Reset controls
			grpData.Enabled = false;
			// All three type groups stay hidden until an entry is chosen, because they share one
			// position.
			grpContainer.Visible = false;
			grpRoute.Visible = false;
			grpTarget.Visible = false;

			// Setting the combos to -1 leaves the name and type handlers idle, since they act only
			// on an index above -1. The other handlers skip because flagInitialize is still set.
			cboEntryName.SelectedIndex = -1;
			cboType.SelectedIndex = -1;
			txtXOffset.Text = "";
			txtYOffset.Text = "";
			txtAltitude.Text = "";
			chkExpectBone.Checked = false;
			cboSlotNamed.SelectedIndex = -1;
			cboSlotNamed.Enabled = false;
			txtMaxSize.Text = "";
			cboHeightType.SelectedIndex = -1;
			txtStandMult.Text = "";
			txtSitMult.Text = "";
			txtGroundMult.Text = "";
			cboFacing.SelectedIndex = -1;
			txtSlotTarget.Text = "";
			txtSearchGradient.Text = "";
			txtSearchMin.Text = "";
			txtSearchMax.Text = "";
			txtSearchOptimal.Text = "";
			txtSearchSpacing.Text = "";

			// Direction boxes are cleared here; ShowTypeGroup sets them again from ControlFlags
			// only for Routing entries.
			chkDirN.Checked = false;
			chkDirS.Checked = false;
			chkDirE.Checked = false;
			chkDirW.Checked = false;
			chkDirNE.Checked = false;
			chkDirNW.Checked = false;
			chkDirSE.Checked = false;
			chkDirSW.Checked = false;
			
			// Each ClassHandler level enables the fields it adds. 4 enables the target, 5 the
			// search min/max/optimal and max size, 6 the bone flag, 7 the gradient, 8 the height
			// type, 9 the facing and 0x0A the spacing. A lower value leaves those fields
			// read-only.
			if (slot.Header.ClassHandler >= 0x00000004)
			{ txtSlotTarget.Enabled = true; }
			else
			{ txtSlotTarget.Enabled = false; }
			// Level 5 also enables txtMaxSize, which the designer creates disabled.
			if (slot.Header.ClassHandler >= 0x00000005)
			{
				txtSearchMin.Enabled = true;
				txtSearchMax.Enabled = true;
				txtSearchOptimal.Enabled = true;
				txtMaxSize.Enabled = true;
			}
			else
			{
				txtSearchMin.Enabled = false;
				txtSearchMax.Enabled = false;
				txtSearchOptimal.Enabled = false;
				txtMaxSize.Enabled = false;
			}
			if (slot.Header.ClassHandler >= 0x00000006)
			{ chkExpectBone.Enabled = true; }
			else
			{ chkExpectBone.Enabled = false; }
			if (slot.Header.ClassHandler >= 0x00000007)
			{ txtSearchGradient.Enabled = true; }
			else
			{ txtSearchGradient.Enabled = false; }
			if (slot.Header.ClassHandler >= 0x00000008)
			{ cboHeightType.Enabled = true; }
			else
			{ cboHeightType.Enabled = false; }
			if (slot.Header.ClassHandler >= 0x00000009)
			{ cboFacing.Enabled = true; }
			else
			{ cboFacing.Enabled = false; }
			if (slot.Header.ClassHandler >= 0x0000000A)
			{ txtSearchSpacing.Enabled = true; }
			else
			{ txtSearchSpacing.Enabled = false; }

			// With no selection, grpData stays disabled until the user picks an entry.
			lstSlots.SelectedIndex = -1;

			// Cleared only after every reset above, so none of those control changes reached the
			// slot.
			flagInitialize = false;
		}

		/// <summary>
		/// Shows the group that belongs to the current entry's type (0 Container, 3 Routing, the
		/// others the Target note) and fills it from the entry. The write-back handlers are held
		/// off while the controls are filled.
		/// </summary>
		private void ShowTypeGroup()
		{
			// The old flag value is saved and restored because this method runs both from
			// lstSlots_SelectedIndexChanged, where the flag is already true, and from
			// cboType_SelectedIndexChanged, where it is false.
			bool flagOld = flagChangeList;
			flagChangeList = true;
			grpContainer.Visible = (entry.Type == 0);
			grpRoute.Visible = (entry.Type == 3);
			// Types 1, 2 and 4 all show the Target group, which holds only a note and no fields.
			grpTarget.Visible = (entry.Type != 0 && entry.Type != 3);
			if (entry.Type == 0)
			{
				txtMaxSize.Text = entry.MaxSize.ToString();
				// HeightType is used directly as the list index, so 0 shows "Undefined" and 3
				// shows "Table".
				cboHeightType.SelectedIndex = entry.HeightType;
			}
			else if (entry.Type == 3)
			{
				txtStandMult.Text = entry.StandMult.ToString();
				txtSitMult.Text = entry.SitMult.ToString();
				txtGroundMult.Text = entry.GroundMult.ToString();
				// The reverse of cboFacing_SelectedIndexChanged: stored -3 is list entry 0.
				cboFacing.SelectedIndex = entry.Facing + 3;
				txtSlotTarget.Text = entry.SlotTarget.ToString();
				// Search values are shown with two decimals in the current culture, the same
				// culture the float.TryParse calls in the handlers read with.
				txtSearchMin.Text = entry.SearchMin.ToString("F");
				txtSearchMax.Text = entry.SearchMax.ToString("F");
				txtSearchOptimal.Text = entry.SearchOptimal.ToString("F");
				txtSearchGradient.Text = entry.SearchGradient.ToString("F");
				txtSearchSpacing.Text = entry.SearchSpacing.ToString("F");
				// Setting this text raises txtSpacing_TextChanged, which does nothing here because
				// flagChangeList is true.
				txtSpacing.Text = "0x" + ((uint)entry.SearchSpacing).ToString();
				// The same bits UpdateSlotFlags writes back.
				FlagBits = new BitVector32(entry.ControlFlags);
				chkDirN.Checked = FlagBits[bit0];
				chkDirNE.Checked = FlagBits[bit1];
				chkDirE.Checked = FlagBits[bit2];
				chkDirSE.Checked = FlagBits[bit3];
				chkDirS.Checked = FlagBits[bit4];
				chkDirSW.Checked = FlagBits[bit5];
				chkDirW.Checked = FlagBits[bit6];
				chkDirNW.Checked = FlagBits[bit7];
				chkAbsDirs.Checked = FlagBits[bit8];
				chkTS1.Checked = FlagBits[bit9];
				// Shown inverted: a clear bit11 displays as checked.
				chkStationaryScore.Checked = !FlagBits[bit11];
				chkSnapDir.Checked = FlagBits[bit12];
				chkNoAlt.Checked = FlagBits[bit13];
				chkAvgObjLoc.Checked = FlagBits[bit15];
				chkRandomScoring.Checked = FlagBits[bit16];
				chkIgnoreRooms.Checked = FlagBits[bit18];
				chkIgnoreWalls.Checked = FlagBits[bit19];
			}
			// Restoring instead of clearing keeps the caller's guard active until the caller
			// itself finishes.
			flagChangeList = flagOld;
		}
		#endregion methods

		#region Event Handlers
		private void txtFilename_LostFocus(object sender, System.EventArgs e)
		{
			// The filename is stored as typed, including an empty string.
			if (flagInitialize == false) { slot.Filename = txtFilename.Text; }
		}

		private void txtTypeHandler_LostFocus(object sender, System.EventArgs e)
		{
			// The text is parsed as hexadecimal; empty or non-hex input is ignored.
			uint parsed;
			if (flagInitialize == false && uint.TryParse(txtTypeHandler.Text, System.Globalization.NumberStyles.HexNumber, null, out parsed)) { slot.Header.TypeHandler = parsed; slot.IsDirty = true; }
		}

		private void txtClassHandler_LostFocus(object sender, System.EventArgs e)
		{
			uint parsed;
			// Field enablement and the name lookups depend on ClassHandler but are set only in
			// PopulateViewer, so a new value here changes them only when the view is next rebuilt.
			if (flagInitialize == false && uint.TryParse(txtClassHandler.Text, System.Globalization.NumberStyles.HexNumber, null, out parsed)) { slot.Header.ClassHandler = parsed; slot.IsDirty = true; }
		}

		private void txtSubclass_LostFocus(object sender, System.EventArgs e)
		{
			uint parsed;
			if (flagInitialize == false && uint.TryParse(txtSubclass.Text, System.Globalization.NumberStyles.HexNumber, null, out parsed)) { slot.Header.Subclass = parsed; slot.IsDirty = true; }
		}

		private void btnAdd_Click(object sender, System.EventArgs e)
		{
			// The new entry's index equals the current count. A blank name string is inserted at
			// that same position so that names stay aligned with entries by index.
			int max = lstSlots.Items.Count;
			// Without a name table, only the entry and an "index: " label are added.
			if (flagSTRE)
			{
				STRTItem stb = new STRTItem();
				stb.Language = (byte)curELang;
				stb.Text = "";
				// The blank name goes at index max, so it lines up with the entry appended below,
				// which also ends up at index max.
				ELang.Items.Insert(max, stb);
				strE.Languages[curELang] = ELang;
				cboEntryName.Items.Insert(max, stb.Text);
			}
			SLOTEntry eSlot = new SLOTEntry();
			// The new entry starts with SLOTEntry's default field values, so its Type is whatever
			// the default gives.
			slot.Entries.Add(eSlot);
			string temp = max.ToString() + ": ";
			if (flagSTRE)
				temp += ELang.Items[max].Text;
			lstSlots.Items.Add(temp);
			// Selecting the new row raises lstSlots_SelectedIndexChanged, which loads the new
			// entry into the controls and sets curEntry to max.
			lstSlots.SelectedIndex = lstSlots.Items.Count - 1;
		}

		private void btnRemove_Click(object sender, System.EventArgs e)
		{
			// curEntry was set by the last selection, so it is the row being deleted.
			if (lstSlots.SelectedIndex >= 0)
			{
				if (flagSTRE)
				{
					// The name string is removed at the same index as the entry so both lists stay
					// aligned. Every later label is then rebuilt, because indices shift down:
					// removing 2 of 5 relabels the old entry 3 as "2: ".
					ELang.Items.RemoveAt(curEntry);
					strE.Languages[curELang] = ELang;
				}
				// The entry, its label and, above, its name are each removed at the same index so
				// the three lists stay in step.
				slot.Entries.Remove(slot.Entries[curEntry]);
				lstSlots.Items.RemoveAt(curEntry);
				for (int i = 0; i < lstSlots.Items.Count; i++)
				{
					SLOTEntry slotEntry = slot.Entries[i];
					string temp = i.ToString() + ": ";
					if (flagSTRE)
						temp += ELang.Items[i].Text;
					lstSlots.Items[i] = temp;
				}
			}
		}

		private void lstSlots_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// This flag keeps the combo and checkbox handlers from writing back while the selected
			// entry's values are loaded into the controls.
			flagChangeList = true;
			// flagNameUpdate is set when the name handler rewrites a list item. Writing the item
			// can raise this event, and the entry must not be reloaded over the edit in progress.
			if (lstSlots.SelectedIndex > -1 && flagNameUpdate == false)
			{
				// From here on, every handler edits this entry until another row is chosen.
				curEntry = lstSlots.SelectedIndex;
				entry = slot.Entries[curEntry];
				grpData.Enabled = true;
				if (flagSTRE) 
				{ 
					// EntryName k above 0 selects combo index k-1. Zero falls back to the row's
					// own index, so entry 4 with EntryName 0 shows name 4.
					if (entry.EntryName > 0) 
						cboEntryName.SelectedIndex = entry.EntryName - 1; 
					else
						cboEntryName.SelectedIndex = lstSlots.SelectedIndex; 
				} 
				// Type is used as the cboType index, 0 to 4; the type handler does not react
				// because flagChangeList is set.
				cboType.SelectedIndex = entry.Type;
				txtXOffset.Text = entry.XOffset.ToString("F");
				txtYOffset.Text = entry.YOffset.ToString("F");
				// Altitude is editable only for Container (type 0) and Target (type 4). For other
				// types it is cleared and disabled.
				if (entry.Type == 0 || entry.Type == 4)
				{
					txtAltitude.Enabled = true;
					txtAltitude.Text = entry.ZOffset.ToString("F");
				}
				else
				{
					txtAltitude.Enabled = false;
					txtAltitude.Text = "";
				}
				// chkExpectBone is enabled only when ClassHandler is at least 6. Below that level
				// the bone link is not shown and the offsets stay editable.
				if (chkExpectBone.Enabled == true)
				{
					// Any nonzero ExpectBone is shown as checked; only 0 clears the box.
					if (entry.ExpectBone == 0)
					{
						chkExpectBone.Checked = false;
						cboSlotNamed.Enabled = false;
						grpOffsets.Enabled = true;
					}
					else
					{
						chkExpectBone.Checked = true;
						cboSlotNamed.Enabled = true;
						grpOffsets.Enabled = false;
					}
				}
				else
					grpOffsets.Enabled = true;
				// SlotName is used directly as the combo index; without the 0x90 table the combo
				// is cleared.
				if (flagSTRL) 
					cboSlotNamed.SelectedIndex = entry.SlotName; 
				else
					cboSlotNamed.SelectedIndex = -1;
				// Called last so the type group is filled while flagChangeList is still true.
				ShowTypeGroup();
			}
			// Cleared even when no row is selected, so user edits are accepted again.
			flagChangeList = false;
		}

		private void cboEntryName_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Acts only when the user picks a name; loading an entry sets flagChangeList, which
			// blocks this.
			if (cboEntryName.SelectedIndex > -1 && flagChangeList == false)
			{
				// If no name table exists yet, a new one is made with format 0xFFFD and added to
				// the package under this file's group with instance 0x101, so later loads find it.
				if (!flagSTRE) 
				{
					strE = new STRT();
					strE.Header.Format = 0xFFFD;
					for (int i = 0; i < slot.Entries.Count; i++)
					{
						STRTItem stb = new STRTItem();
						stb.Language = (byte)curELang;
						ELang.Items.Insert(curEntry, stb);
						strE.Languages[curELang] = ELang;
					}
					TGIEntry tgi = TGIEntry.Empty;
					tgi.TypeID = 0x53545223;
					DatIndexEntry ent = m_curDBPF.Index[m_file.IndexID];
					TGIEntry mtgi = ent.TGI;
					tgi.GroupID = mtgi.GroupID;
					tgi.InstanceID = 0x101;
					tgi.ResourceID = 0;
					m_curDBPF.Add(strE, tgi);
					flagSTRE = true;
				}				

				// The chosen text replaces the name string at the entry's own index curEntry, and
				// the label is then updated to match.
				STRTItem stb2 = ELang.Items[curEntry];
				stb2.Text = cboEntryName.Text;
				ELang.Items[curEntry] = stb2;
				strE.Languages[curELang] = ELang;
				flagNameUpdate = true;
				// The label is rebuilt as "index: name", the same shape PopulateViewer uses, so
				// the list keeps its numbering after a rename.
				lstSlots.Items[curEntry] = curEntry.ToString() + ": " + stb2.Text;
				// Cleared right after the label write, so later row selections load entries
				// normally.
				flagNameUpdate = false;
			}
		}

		private void cboType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (cboType.SelectedIndex > -1 && flagChangeList == false)
			{
				// After each edit the entry is written back into slot.Entries at curEntry, so the
				// slot holds the change. Every handler below follows this pattern.
				entry.Type = (short)cboType.SelectedIndex;
				slot.Entries[curEntry] = entry;
				// Switching the type shows the matching group and fills it from the same entry.
				ShowTypeGroup();
			}
		}

		private void txtXOffset_LostFocus(object sender, System.EventArgs e)
		{
			if (flagInitialize == false && flagChangeList == false)
			{
				// The text is read in the current culture; empty or invalid text is ignored. The
				// value is then shown back with two decimals, so 1.5 displays as "1.50".
				float parsed;
				if (!float.TryParse(txtXOffset.Text, out parsed)) return;
				entry.XOffset = parsed;
				slot.Entries[curEntry] = entry;
				txtXOffset.Text = entry.XOffset.ToString("F");
			}
		}

		private void txtYOffset_LostFocus(object sender, System.EventArgs e)
		{
			if (flagInitialize == false && flagChangeList == false)
			{
				float parsed;
				if (!float.TryParse(txtYOffset.Text, out parsed)) return;
				// Same handling as the X offset; the Offsets caption gives X and Y in tiles.
				entry.YOffset = parsed;
				slot.Entries[curEntry] = entry;
				txtYOffset.Text = entry.YOffset.ToString("F");
			}
		}

		private void txtAltitude_LostFocus(object sender, System.EventArgs e)
		{
			if (flagInitialize == false && flagChangeList == false)
			{
				float parsed;
				if (!float.TryParse(txtAltitude.Text, out parsed)) return;
				// The Z offset, in units per the Offsets caption; this box is enabled only for
				// Container and Target entries.
				entry.ZOffset = parsed;
				slot.Entries[curEntry] = entry;
				txtAltitude.Text = entry.ZOffset.ToString("F");
			}
		}

		private void chkExpectBone_CheckedChanged(object sender, System.EventArgs e)
		{
			if (flagInitialize == false && flagChangeList == false)
			{
				if (chkExpectBone.Checked == true)
				{
					// A checked bone box is stored as 0x00020000. When reading, any nonzero value
					// counts as checked, and the offsets are then disabled in favour of the linked
					// slot.
					entry.ExpectBone = 0x00020000;
					cboSlotNamed.Enabled = true;
					grpOffsets.Enabled = false;
				}
				else
				{
					// Unchecking stores 0, which re-enables the offsets and disables the
					// linked-slot combo.
					entry.ExpectBone = 0;
					cboSlotNamed.Enabled = false;
					grpOffsets.Enabled = true;
				}
				// Both branches write the entry back, so the checkbox state and the stored value
				// always match after a user toggle.
				slot.Entries[curEntry] = entry;
			}
		}

		private void cboSlotNamed_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (flagInitialize == false && flagChangeList == false)
			{
				// SlotName stores the combo index directly; -1 means nothing is selected.
				entry.SlotName = cboSlotNamed.SelectedIndex;
				slot.Entries[curEntry] = entry;
			}
		}

		private void txtMaxSize_LostFocus(object sender, System.EventArgs e)
		{
			if (flagInitialize == false && flagChangeList == false)
			{
				// Empty or non-numeric text is ignored, so clearing this box and leaving it keeps
				// the old value.
				int parsed;
				if (!int.TryParse(txtMaxSize.Text, out parsed)) return;
				entry.MaxSize = parsed;
				slot.Entries[curEntry] = entry;
			}
		}

		private void cboHeightType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (flagInitialize == false && flagChangeList == false)
			{
				// The list index is stored as-is, from 0 for "Undefined" to 11 for "Decorative".
				entry.HeightType = cboHeightType.SelectedIndex;
				slot.Entries[curEntry] = entry;
			}
		}

		private void txtStandMult_LostFocus(object sender, System.EventArgs e)
		{
			if (flagInitialize == false && flagChangeList == false)
			{
				int parsed;
				// Multipliers are whole numbers, so text like "1.5" fails int.TryParse and the old
				// value is kept.
				if (!int.TryParse(txtStandMult.Text, out parsed)) return;
				entry.StandMult = parsed;
				slot.Entries[curEntry] = entry;
			}
		}

		private void txtSitMult_LostFocus(object sender, System.EventArgs e)
		{
			if (flagInitialize == false && flagChangeList == false)
			{
				int parsed;
				if (!int.TryParse(txtSitMult.Text, out parsed)) return;
				entry.SitMult = parsed;
				slot.Entries[curEntry] = entry;
			}
		}

		private void txtGroundMult_LostFocus(object sender, System.EventArgs e)
		{
			if (flagInitialize == false && flagChangeList == false)
			{
				int parsed;
				if (!int.TryParse(txtGroundMult.Text, out parsed)) return;
				entry.GroundMult = parsed;
				slot.Entries[curEntry] = entry;
			}
		}

		private void cboFacing_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (flagInitialize == false && flagChangeList == false)
			{
				// The facing list starts with three special choices, so the stored value is the
				// index minus 3. "Anywhere" at index 0 stores -3, and "North" at index 3 stores 0.
				entry.Facing = cboFacing.SelectedIndex - 3;
				slot.Entries[curEntry] = entry;
			}
		}

		/// <summary>
		/// Each flag checkbox handler only triggers a rebuild of the whole flag word in
		/// UpdateSlotFlags.
		/// </summary>
		private void chkDirN_CheckedChanged(object sender, System.EventArgs e)
		{
			if (flagInitialize == false && flagChangeList == false) UpdateSlotFlags();
		}

		private void chkDirNE_CheckedChanged(object sender, System.EventArgs e)
		{
			if (flagInitialize == false && flagChangeList == false) UpdateSlotFlags();
		}

		private void chkDirE_CheckedChanged(object sender, System.EventArgs e)
		{
			if (flagInitialize == false && flagChangeList == false) UpdateSlotFlags();
		}

		private void chkDirSE_CheckedChanged(object sender, System.EventArgs e)
		{
			if (flagInitialize == false && flagChangeList == false) UpdateSlotFlags();
		}

		private void chkDirS_CheckedChanged(object sender, System.EventArgs e)
		{
			if (flagInitialize == false && flagChangeList == false) UpdateSlotFlags();
		}

		private void chkDirSW_CheckedChanged(object sender, System.EventArgs e)
		{
			if (flagInitialize == false && flagChangeList == false) UpdateSlotFlags();
		}

		private void chkDirW_CheckedChanged(object sender, System.EventArgs e)
		{
			if (flagInitialize == false && flagChangeList == false) UpdateSlotFlags();
		}

		private void chkDirNW_CheckedChanged(object sender, System.EventArgs e)
		{
			if (flagInitialize == false && flagChangeList == false) UpdateSlotFlags();
		}

		private void chkAvgObjLoc_CheckedChanged(object sender, System.EventArgs e)
		{
			if (flagInitialize == false && flagChangeList == false) UpdateSlotFlags();
		}

		private void chkAbsDirs_CheckedChanged(object sender, System.EventArgs e)
		{
			if (flagInitialize == false && flagChangeList == false) UpdateSlotFlags();
		}

		private void chkNoAlt_CheckedChanged(object sender, System.EventArgs e)
		{
			if (flagInitialize == false && flagChangeList == false) UpdateSlotFlags();
		}

		private void chkTS1_CheckedChanged(object sender, System.EventArgs e)
		{
			if (flagInitialize == false && flagChangeList == false) UpdateSlotFlags();
		}

		private void chkIgnoreRooms_CheckedChanged(object sender, System.EventArgs e)
		{
			if (flagInitialize == false && flagChangeList == false) UpdateSlotFlags();
		}

		private void chkIgnoreWalls_CheckedChanged(object sender, System.EventArgs e)
		{
			if (flagInitialize == false && flagChangeList == false) UpdateSlotFlags();
		}

		private void chkRandomScoring_CheckedChanged(object sender, System.EventArgs e)
		{
			if (flagInitialize == false && flagChangeList == false) UpdateSlotFlags();
		}

		private void chkStationaryScore_CheckedChanged(object sender, System.EventArgs e)
		{
			if (flagInitialize == false && flagChangeList == false) UpdateSlotFlags();
		}

		private void chkSnapDir_CheckedChanged(object sender, System.EventArgs e)
		{
			if (flagInitialize == false && flagChangeList == false) UpdateSlotFlags();
		}

		private void txtSlotTarget_LostFocus(object sender, System.EventArgs e)
		{
			if (flagInitialize == false && flagChangeList == false)
			{
				int parsed;
				// The target container is stored as a whole number; non-integer text is ignored.
				if (!int.TryParse(txtSlotTarget.Text, out parsed)) return;
				entry.SlotTarget = parsed;
				slot.Entries[curEntry] = entry;
			}
		}

		private void txtSearchMin_LostFocus(object sender, System.EventArgs e)
		{
			if (flagInitialize == false && flagChangeList == false)
			{
				float parsed;
				// Min, Max, Optimal and Gradient each take a float in the current culture and keep
				// the old value when parsing fails; they are not checked against each other.
				if (!float.TryParse(txtSearchMin.Text, out parsed)) return;
				entry.SearchMin = parsed;
				slot.Entries[curEntry] = entry;
			}		
		}

		private void txtSearchMax_LostFocus(object sender, System.EventArgs e)
		{
			if (flagInitialize == false && flagChangeList == false)
			{
				float parsed;
				if (!float.TryParse(txtSearchMax.Text, out parsed)) return;
				entry.SearchMax = parsed;
				slot.Entries[curEntry] = entry;
			}		
		}

		private void txtSearchOptimal_LostFocus(object sender, System.EventArgs e)
		{
			if (flagInitialize == false && flagChangeList == false)
			{
				float parsed;
				if (!float.TryParse(txtSearchOptimal.Text, out parsed)) return;
				entry.SearchOptimal = parsed;
				slot.Entries[curEntry] = entry;
			}		
		}

		private void txtSearchGradient_LostFocus(object sender, System.EventArgs e)
		{
			if (flagInitialize == false && flagChangeList == false)
			{
				float parsed;
				if (!float.TryParse(txtSearchGradient.Text, out parsed)) return;
				entry.SearchGradient = parsed;
				slot.Entries[curEntry] = entry;
			}
		}

		private void txtSearchSpacing_LostFocus(object sender, System.EventArgs e)
		{
			// flagSpacing stops this box and the raw spacing box from updating each other in a
			// loop. The text "0.00" is skipped and not written back.
			if (flagInitialize == false && flagChangeList == false && flagSpacing == false && txtSearchSpacing.Text != "0.00")
			{
				float parsed;
				if (!float.TryParse(txtSearchSpacing.Text, out parsed)) return;
				// Raised before the raw box is written, so the TextChanged that follows skips its
				// own update.
				flagSpacing = true;
				entry.SearchSpacing = parsed;
				slot.Entries[curEntry] = entry;	
				// The float is truncated toward zero before display, so 2.75 becomes 2 and is
				// shown as "0x2".
				uint temp = (uint)entry.SearchSpacing;
				txtSpacing.Text = "0x" + temp.ToString();
				// Cleared only after the raw box has been rewritten.
				flagSpacing = false;
			}
		}

		private void txtSpacing_TextChanged(object sender, System.EventArgs e)
		{
			if (flagInitialize == false && flagChangeList == false && flagSpacing == false)
			{
				flagSpacing = true;
				// This expects "0x" followed by up to eight hex digits holding the raw float bits.
				// Text that cannot be read is left unapplied.
				string temp = txtSpacing.Text.Length > 2 ? txtSpacing.Text.Substring(2, Math.Min(8, txtSpacing.Text.Length - 2)) : "";
				uint raw;
				// The hex text is read with the invariant culture, so "0x1A" yields 0x1A whatever
				// the user's locale; the first two characters are dropped without checking that
				// they are "0x".
				if (uint.TryParse(temp, System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture, out raw))
				{
					// The bits are reinterpreted as a float, not converted: "0x3F800000" stores
					// 1.0 and shows "1.00".
					entry.SearchSpacing = BitConverter.ToSingle(BitConverter.GetBytes(raw), 0);
					slot.Entries[curEntry] = entry;	
					txtSearchSpacing.Text = entry.SearchSpacing.ToString("F");
				}
				// Cleared even when parsing fails, so the next edit in either box is handled.
				flagSpacing = false;
			}
		}

		#endregion handlers

		#region Flag Mgmt
		/// <summary>
		/// Copies every flag checkbox into FlagBits and writes the word back to the entry. Bits 10,
		/// 14, 17 and 20 to 31 have no checkbox and keep the values that ShowTypeGroup loaded. For
		/// example, with only North and East checked and Stationary unchecked, the shown bits give
		/// bit0 | bit2 | bit11 = 0x805, plus any carried bits.
		/// </summary>
		private void UpdateSlotFlags()
		{
			FlagBits[bit0]  = chkDirN.Checked;
			FlagBits[bit1]  = chkDirNE.Checked;
			FlagBits[bit2]  = chkDirE.Checked;
			FlagBits[bit3]  = chkDirSE.Checked;
			FlagBits[bit4]  = chkDirS.Checked;
			FlagBits[bit5]  = chkDirSW.Checked;
			FlagBits[bit6]  = chkDirW.Checked;
			FlagBits[bit7]  = chkDirNW.Checked;
			FlagBits[bit8]  = chkAbsDirs.Checked;
			FlagBits[bit9]  = chkTS1.Checked;
			// The stationary checkbox is stored inverted: checking it clears this bit.
			FlagBits[bit11] = !chkStationaryScore.Checked;
			FlagBits[bit12] = chkSnapDir.Checked;
			FlagBits[bit13] = chkNoAlt.Checked;
			FlagBits[bit15] = chkAvgObjLoc.Checked;
			FlagBits[bit16] = chkRandomScoring.Checked;
			FlagBits[bit18] = chkIgnoreRooms.Checked;
			FlagBits[bit19] = chkIgnoreWalls.Checked;
			// The whole 32-bit word is rebuilt from every checkbox each time, so one toggle
			// rewrites all the flags shown here.
			entry.ControlFlags = FlagBits.Data;
			// Stored at curEntry like every other edit, so the slot sees the new flags right away.
			slot.Entries[curEntry] = entry;
		}
		#endregion flmgmt

		private void btnRevert_Click(object sender, System.EventArgs e)
		{
			DialogResult res;
			MessageBoxButtons bts = MessageBoxButtons.OKCancel;
			MessageBoxIcon icn = MessageBoxIcon.Exclamation;
			// The default button is Cancel, so pressing Enter at the prompt does not revert.
			MessageBoxDefaultButton defBtn = MessageBoxDefaultButton.Button2;
			
			res = MessageBox.Show(this, "File will revert to the last saved instance and all changes will be lost. Continue?", "Revert to last save", bts, icn, defBtn);

			if (res == DialogResult.OK)
			{				
				// Reverting re-parses the raw bytes into a fresh SLOT and replaces the file
				// object. Edits held only in the old object are lost, and then the view is
				// rebuilt.
				SLOT i = new SLOT();
				// Parsing from slot.RawData rebuilds the entries from the raw bytes, not from the
				// edited objects.
				i.Load(slot.RawData);
				m_file.FileObject = i;
				// Rebuilding the view drops the current selection and clears the entry controls.
				PopulateViewer();
			}
		}

	}
}
