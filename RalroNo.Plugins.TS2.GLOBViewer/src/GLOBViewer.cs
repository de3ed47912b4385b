/*
 * Shows and edits one GLOB subfile as a plugin control: a filename choice and a semi-global name,
 * with a hash of that name shown beside it. The host sets CurrentDBPF, then SelectedFile, which
 * loads the subfile and calls PopulateViewer to copy the GLOB into the controls. The event
 * handlers write each user change straight into the shared glob object, and they use
 * flagInitialize to tell user edits apart from the control changes PopulateViewer makes. Revert
 * rebuilds the GLOB from its RawData and repopulates the controls.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Text;

using RalroNo;
using RalroNo.DBPF.IO;
using RalroNo.Types.TS2;


namespace RalroNo.Plugins.TS2
{
	/// <summary>
	/// Viewer and editor for the GLOB file type.
	/// </summary>
	public class GLOBViewer : RalroNoControl, IRalroNoPlugin, IRalroNoViewer
	{
		#region Constructor and Dispose

		/// <summary>
		/// Only builds the controls; the GLOB to edit arrives later through SelectedFile.
		/// </summary>
		public GLOBViewer()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}
		#endregion

		#region IRalroNoPlugin Methods

		/// <summary>
		/// Set the LocID table for external lookups.
		/// </summary>
		/// <remarks>Unused. This handles <see cref="IRalroNoPlugin.LocaleDBPF"/>.</remarks>
		public DatNamespace LocaleDBPF
		{
			// The value is dropped; nothing in this viewer reads the locale table.
			set {}
		}

		/// <summary>
		/// Stores the currently active DBPF file.
		/// </summary>
		/// <remarks>This handles <see cref="IRalroNoPlugin.CurrentDBPF"/>.</remarks>
		public DatFile CurrentDBPF
		{
			// Must be set before SelectedFile, whose setter indexes m_curDBPF.Index with the
			// subfile's IndexID.
			set {m_curDBPF = value;}
		}

		/// <summary>
		/// Describes the plugin.
		/// </summary>
		/// <remarks>
		/// This handles <see cref="IRalroNoPlugin.PluginDescription"/>.
		/// </remarks>
		public string PluginDescription
		{
			get
			{
				return "Provides a simple viewer and editor for the TS2 GLOB filetype.";
			}
		}

		/// <summary>
		/// Handles <see cref="IRalroNoPlugin.AllNamespaces"/>.
		/// </summary>
		/// <remarks>
		/// Unused.
		/// </remarks>
		public DatNamespaceCollection AllNamespaces
		{
			set {m_allNSpaces = value;}
		}
		
		/// <summary>
		/// Stores the currently active namespace.
		/// </summary>
		/// <remarks>This handles <see cref="IRalroNoPlugin.CurrentNamespace"/>.</remarks>
		public DatNamespace CurrentNamespace
		{
			set {m_curNSpace = value;}
		}

		/// <summary>
		/// The plugin's icon.
		/// </summary>
		/// <remarks>
		/// This handles <see cref="IRalroNoPlugin.PluginIcon"/>.
		/// </remarks>
		public System.Drawing.Icon PluginIcon
		{
			get
			{
				return null;
			}
		}

		/// <summary>
		/// Type of this plugin (import/export/viewer).
		/// </summary>
		/// <remarks>
		/// This handles <see cref="IRalroNoPlugin.PluginType"/>.
		/// </remarks>
		public RalroNoPluginType PluginType
		{
			get
			{
				return RalroNoPluginType.Viewer;
			}
		}

		/// <summary>
		/// Plugin name.
		/// </summary>
		/// <remarks>
		/// This handles <see cref="IRalroNoPlugin.PluginName"/>
		/// </remarks>
		public string PluginName
		{
			get
			{
				return "GLOB Viewer";
			}
		}

		/// <summary>
		/// Set the executable base path.
		/// </summary>
		/// <remarks>
		/// This handles <see cref="IRalroNoPlugin.BasePath"/>.
		/// </remarks>
		public string BasePath
		{
			get {return m_basePath;}
			set {m_basePath = value;}
		}

		/// <summary>
		/// A list of TGI types that this plugin supports.
		/// </summary>
		/// <remarks>
		/// This handles <see cref="IRalroNoPlugin.TGIMap"/>.
		/// </remarks>
		public TGIMappingSet TGIMap
		{
			get 
			{
				// A new set is built on every read, holding one mapping whose type ID range starts
				// and ends on the same value, so only that single type ID is claimed.
				TGIMapping map = new TGIMapping();
				map.tidRange.start = 0x474C4F42;
				map.tidRange.end = 0x474C4F42;

				TGIMappingSet set = new TGIMappingSet();
				set.Add(map);

				return set;
			} // get
		}

		/// <remarks>
		/// This handles <see cref="IRalroNoPlugin.DataMap"/>.
		/// </remarks>
		public DataMapping DataMap
		{
			get
			{
				return null;
			}
		}
		
		public string GameName
		{
			get {return "TS2";}
		}

		#endregion

		#region IRalroNoViewer Methods

		/// <summary>
		/// Handles <see cref="IRalroNoViewer.SelectedFile"/>.
		/// </summary>
		public DatSubFile SelectedFile
		{
			set
			{
				// Loads the subfile if needed so FileObject exists, rejects any object whose
				// runtime type is not exactly GLOB (a subclass also fails the check), then fills
				// the controls.
				DatSubFile source = value;
				DatIndexEntry sourceInfo = m_curDBPF.Index[source.IndexID];

				if(!source.IsLoaded)
					source.Load();

				m_file = source;

				if(m_file.FileObject.GetType() != typeof(GLOB))
					throw new PluginException("Invalid file type.");

				PopulateViewer();
			} // set
		}

		/// <summary>
		/// Retrieve the viewing interface.
		/// </summary>
		/// <remarks>
		/// This handles <see cref="IRalroNoViewer.ViewerInterface"/>.
		/// </remarks>
		public System.Windows.Forms.UserControl ViewerInterface
		{
			get {return this;}
		}

		#endregion

		#region Methods

		/// <summary>
		/// Copies glob into the controls under flagInitialize, so the Checked, SelectedIndex and
		/// Text changes made here raise events that the handlers ignore instead of writing back
		/// into glob.
		/// </summary>
		private void PopulateViewer()
		{
			flagInitialize = true;
			glob = (GLOB)m_file.FileObject;

			// Only the empty string and the exact hyphenated spelling are matched; any other
			// filename, including other casings, shows entry 0 without changing glob.Filename
			// until the user picks an entry.
			if (glob.Filename == "")
				cboFilename.SelectedIndex = 2;
			else if (glob.Filename == "Semi-global file")
				cboFilename.SelectedIndex = 1;
			else
				cboFilename.SelectedIndex = 0;

			// startVal keeps the loaded name so the radio handlers can restore it when the user
			// switches modes.
			startVal = glob.GlobalName;
			// Contains compares against the fixed list in cboNormal, so case matters:
			// "Windowglobals" matches but "WindowGlobals" goes to the custom branch.
			if (cboNormal.Items.Contains(glob.GlobalName))
			{
				this.rdoNormal.Checked = true;
				this.cboNormal.Enabled = true;
				this.cboNormal.SelectedItem = glob.GlobalName;
				// Hash reads glob.GlobalName, which is unchanged here, so the shown value matches
				// the stored name.
				this.lblNormal.Text = Hash().ToString("X8");
				this.rdoCustom.Enabled = false;
				this.rdoCustom.Checked = false;
				this.txtCustom.Enabled = false;
				this.txtCustom.Text = "";
				this.lblCustom.Text = "";
			}
			else
			{
				this.rdoCustom.Enabled = true;
				this.rdoCustom.Checked = true;
				this.txtCustom.Enabled = true;
				this.txtCustom.Text = glob.GlobalName;
				this.lblCustom.Text = Hash().ToString("X8");
				this.rdoNormal.Checked = false;
				this.cboNormal.Enabled = false;
				this.cboNormal.SelectedIndex = -1;
				this.lblNormal.Text = "";
			}

			flagInitialize = false;
		}
		#region Events

		private void cboFilename_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Indexes line up with the cboFilename items, except that entry 2 shows "(blank)" but
			// stores an empty string.
			if (!flagInitialize)
			{
				//set the GLOB filename
				switch (cboFilename.SelectedIndex)
				{
					case 0:
						glob.Filename = "semi global file";
						break;
					case 1:
						glob.Filename = "Semi-global file";
						break;
					case 2:
						glob.Filename = "";
						break;
				}
				
			} //!flagInitialize
		}

		private void rdoNormal_CheckedChanged(object sender, System.EventArgs e)
		{
			// Switching to standard mode restores startVal only when it is a list entry; otherwise
			// the combo is cleared and glob.GlobalName keeps the custom text until an entry is
			// picked.
			if (!flagInitialize)
				if (rdoNormal.Checked)
				{
					this.cboNormal.Enabled = true;
					// When the loaded name is a standard one, it is reselected and written
					// back into glob.
					if (cboNormal.Items.Contains(startVal))
					{
						cboNormal.SelectedItem = startVal;
						glob.GlobalName = startVal;
						this.lblNormal.Text = Hash().ToString("X8");
					}
					else
					{
						this.cboNormal.SelectedIndex = -1;
						this.lblNormal.Text = "";
					}
					this.rdoCustom.Checked = false;
					this.txtCustom.Enabled = false;
					this.lblCustom.Text = "";
				}
		}


		/// <summary>
		/// Unchecking rdoNormal here raises its CheckedChanged, which does nothing because that
		/// handler only acts when its button is checked.
		/// </summary>
		private void rdoCustom_CheckedChanged(object sender, System.EventArgs e)
		{
			if (!flagInitialize)
				if (rdoCustom.Checked)
				{
					this.txtCustom.Enabled = true;
					// A standard name at load gives an empty box, which leaves glob.GlobalName
					// unchanged until the user types. Otherwise the loaded custom name is put
					// back and stored in glob again.
					if (cboNormal.Items.Contains(startVal))
					{
						this.txtCustom.Text = "";
						this.lblCustom.Text = "";
					}
					else
					{
						this.txtCustom.Text = startVal;
						glob.GlobalName = startVal;
						this.lblCustom.Text = Hash().ToString("X8");
					}
					this.rdoNormal.Checked = false;
					this.cboNormal.Enabled = false;
					this.lblNormal.Text = "";
				}
		}


		/// <summary>
		/// SelectedIndex is -1 when the radio handlers clear the combo, and that case leaves
		/// glob.GlobalName untouched.
		/// </summary>
		private void cboNormal_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(!flagInitialize)
				if (cboNormal.SelectedIndex > -1)
				{
					//set the globalname
					glob.GlobalName = (string)cboNormal.SelectedItem;

					//display the hash
					this.lblNormal.Text = Hash().ToString("X8");
				}
		}

		/// <summary>
		/// Clearing the box blanks the hash but keeps the last nonempty name in glob, so this
		/// handler never stores an empty global name.
		/// </summary>
		private void txtCustom_TextChanged(object sender, System.EventArgs e)
		{
			if (!flagInitialize)
				if (txtCustom.Text == "")
					this.lblCustom.Text = "";
				else
				{
					//save the globalname
					glob.GlobalName = txtCustom.Text;

					//display hash
					this.lblCustom.Text = Hash().ToString("X8");
				}
		}

		/// <summary>
		/// Builds a fresh GLOB from the current object's RawData, swaps it into the subfile and
		/// repopulates; PopulateViewer then points glob at the new object.
		/// </summary>
		private void btnRevert_Click(object sender, System.EventArgs e)
		{
			DialogResult result = MessageBox.Show(this, 
				"File will revert to the last saved instance and all changes will be lost. Continue?", 
				"Revert to last save", 
				MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);
			if (result == DialogResult.Yes) 
			{
				GLOB revert = new GLOB();
				revert.Load(glob.RawData);
				m_file.FileObject = revert;
				PopulateViewer();
			}
		}

		/// <summary>
		/// rdoCustom starts disabled, and PopulateViewer disables it when a standard name loads, so
		/// in that case this click toggle is what enables it; disabling it leaves its Checked state
		/// as it is.
		/// </summary>
		private void lblEnableCustom_Click(object sender, System.EventArgs e)
		{
			if (!rdoCustom.Enabled)
				rdoCustom.Enabled = true;
			else
				rdoCustom.Enabled = false;
		}


		#endregion

		#region Data Manipulation

		/*****************************************************
		 * Hash
		 * 
		 * Calculates the CRC of the content of the SemiGlobal filename.
		 * This is the globalid field in the GLOB file.
		 * Returns the CRC24 with the semi-global flag set.
		 *****************************************************/ 
		uint Hash()
		{		
			// Lowercases before encoding, so "BedGlobals" and "bedglobals" give the same hash;
			// ASCII encoding turns characters outside its range into '?' bytes.
			byte[] bytesToHash = new byte[glob.GlobalName.Length];
			Encoding.ASCII.GetBytes(
				glob.GlobalName.ToLower(), 0, glob.GlobalName.Length, bytesToHash, 0);
			uint result = CRCHash.GenerateCRC24_TS2(bytesToHash);

			// ORing sets bits 24 to 30 and leaves bit 31 and the lower 24 bits as the CRC returned
			// them.
			result = result | 0x7F000000; // Semi-global flag.

			return result;
		}

		#endregion

		#region Member Variables

		string m_basePath;
		DatFile m_curDBPF;
		DatNamespace m_curNSpace;
		DatNamespaceCollection m_allNSpaces;
		DatSubFile m_file;

		/// <summary>
		/// The loaded GLOB, which PopulateViewer keeps in step with m_file.FileObject; the handlers
		/// write edits straight into it.
		/// </summary>
		GLOB glob;
		string startVal;
		/// <summary>
		/// True only while PopulateViewer runs; every handler except Revert and the enable label
		/// checks it.
		/// </summary>
		bool flagInitialize;

		#endregion

		#endregion

		#region Designer-Generated Code
        private System.Windows.Forms.Button btnRevert;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.ComboBox cboFilename;
        private System.Windows.Forms.GroupBox grpSemi;
        private System.Windows.Forms.RadioButton rdoNormal;
        private System.Windows.Forms.RadioButton rdoCustom;
        private System.Windows.Forms.ComboBox cboNormal;
        private System.Windows.Forms.Label lblNormal;
        private System.Windows.Forms.TextBox txtCustom;
        private System.Windows.Forms.Label lblCustom;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblEnableCustom;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Designer components are released only on an explicit dispose; the base dispose
			// always runs.
			if(disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.btnRevert = new System.Windows.Forms.Button();
            this.lblName = new System.Windows.Forms.Label();
            this.cboFilename = new System.Windows.Forms.ComboBox();
            this.grpSemi = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txtCustom = new System.Windows.Forms.TextBox();
            this.cboNormal = new System.Windows.Forms.ComboBox();
            this.rdoCustom = new System.Windows.Forms.RadioButton();
            this.rdoNormal = new System.Windows.Forms.RadioButton();
            this.lblCustom = new System.Windows.Forms.Label();
            this.lblNormal = new System.Windows.Forms.Label();
            this.lblEnableCustom = new System.Windows.Forms.Label();
            this.grpSemi.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnRevert
            // 
            this.btnRevert.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRevert.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRevert.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.btnRevert.Location = new System.Drawing.Point(488, 8);
            this.btnRevert.Name = "btnRevert";
            this.btnRevert.TabIndex = 2;
            this.btnRevert.Text = "Revert";
            this.btnRevert.Click += new System.EventHandler(this.btnRevert_Click);
            // 
            // lblName
            // 
            this.lblName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblName.Location = new System.Drawing.Point(8, 8);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(56, 24);
            this.lblName.TabIndex = 0;
            this.lblName.Text = "Filename";
            this.lblName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cboFilename
            // 
            this.cboFilename.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboFilename.Items.AddRange(new object[] {
            "semi global file",
            "Semi-global file",
            "(blank)"});
            this.cboFilename.Location = new System.Drawing.Point(64, 8);
            this.cboFilename.Name = "cboFilename";
            this.cboFilename.Size = new System.Drawing.Size(104, 21);
            this.cboFilename.TabIndex = 1;
            this.cboFilename.SelectedIndexChanged += new System.EventHandler(this.cboFilename_SelectedIndexChanged);
            // 
            // grpSemi
            // 
            this.grpSemi.Controls.Add(this.label2);
            this.grpSemi.Controls.Add(this.label1);
            this.grpSemi.Controls.Add(this.txtCustom);
            this.grpSemi.Controls.Add(this.cboNormal);
            this.grpSemi.Controls.Add(this.rdoCustom);
            this.grpSemi.Controls.Add(this.rdoNormal);
            this.grpSemi.Controls.Add(this.lblCustom);
            this.grpSemi.Controls.Add(this.lblNormal);
            this.grpSemi.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.grpSemi.Location = new System.Drawing.Point(8, 40);
            this.grpSemi.Name = "grpSemi";
            this.grpSemi.Size = new System.Drawing.Size(496, 152);
            this.grpSemi.TabIndex = 3;
            this.grpSemi.TabStop = false;
            this.grpSemi.Text = "Semi Global Name";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(384, 16);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(100, 16);
            this.label2.TabIndex = 5;
            this.label2.Text = "Group ID";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(184, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 16);
            this.label1.TabIndex = 4;
            this.label1.Text = "Group Name";
            // 
            // txtCustom
            // 
            this.txtCustom.Enabled = false;
            this.txtCustom.Location = new System.Drawing.Point(184, 88);
            this.txtCustom.Name = "txtCustom";
            this.txtCustom.Size = new System.Drawing.Size(184, 20);
            this.txtCustom.TabIndex = 10;
            this.txtCustom.Text = "";
            this.txtCustom.TextChanged += new System.EventHandler(this.txtCustom_TextChanged);
            // 
            // cboNormal
            // 
            this.cboNormal.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboNormal.Items.AddRange(new object[] {
            "Accessory_Globals",
            "AquariumGlobals",
            "Aspiration_CoolShadesGlobals",
            "AspirationsHatGlobals",
            "BarGlobals",
            "BedGlobals",
            "BookCaseGlobals",
            "BookGlobals",
            "BuffetGlobals",
            "CakeGlobals",
            "Career_FingerprintGlobals",
            "CareerCandyFactoryGlobals",
            "CarGlobals",
            "CarGlobalsNew",
            "CashRegisterGlobals",
            "ChairGlobals",
            "ChessGlobal",
            "Clock_Alarm_Globals",
            "ClothingBoothGlobals",
            "CoffeeMachineGlobals",
            "ComputerGlobals",
            "ConversationPersonalityGlobals",
            "CounterGlobals",
            "CribGlobals",
            "CurtainGlobals",
            "CurtainGlobals",
            "DanceGlobals",
            "DartboardGlobal",
            "DeskGlobals",
            "DishwasherGlobals",
            "DollHouseGlobals",
            "DoorGlobalsNew",
            "EaselGlobals",
            "EmitterGlobals",
            "ExercisemachineGlobals",
            "FireplaceGlobals",
            "FlamingoGlobals",
            "FlowerGlobals",
            "Food_Globals",
            "FoodContainer_Globals",
            "FoodDish_Globals",
            "FoodDisplayGlobals",
            "FoodProcessor_Globals",
            "FridgeGlobals",
            "GrandfatherClockGlobals",
            "HighChairGlobals",
            "HottubGlobals",
            "IdleGlobals",
            "JobDataGlobals",
            "JobDataSchoolGlobals",
            "LampGlobals",
            "LightGlobals",
            "LotTransitionGlobals",
            "MagazineGlobals",
            "MailBoxGlobals",
            "MemoryGlobals",
            "MicrowaveGlobals",
            "MirrorGlobals",
            "PaintingGlobals",
            "PersonalityGlobals",
            "PersonGlobals",
            "PersonGlobals",
            "PhoneCallGlobals",
            "PhoneGlobals",
            "PianoGlobals",
            "PinballMachineGlobals",
            "PlantGlobals",
            "Pool_Globals",
            "PuddleGlobal",
            "ReactionGlobals",
            "RemoteControlCarGlobals",
            "RoachGlobals",
            "RouteBehaviorGlobals",
            "ShoppingRackGlobals",
            "ShrubGlobals",
            "SignGlobals",
            "SinkGlobals",
            "SocialGlobals",
            "SocialMarkerGlobals",
            "SofaGlobals",
            "SofaSocialGlobals",
            "StairModularGlobals",
            "StairsStraightGlobals",
            "StereoGlobals",
            "Stove_Globals",
            "StoveGrill_Globals",
            "StuffedAnimal_Globals",
            "TableCoffee_Globals",
            "TableDining_Globals",
            "TableEnd_Globals",
            "TelescopeGlobals",
            "TelevisionChannelGlobals",
            "TelevisionGlobals",
            "ThoughtGlobals",
            "ToasterOvenGlobals",
            "ToastingSetGlobals",
            "ToiletGlobals",
            "ToyBoxGlobals",
            "ToyboxToysGlobals",
            "ToyLanguageGlobals",
            "ToyXylophoneGlobals",
            "TrashGlobals",
            "TreeGlobals",
            "TriggerHandler_Global",
            "TubAndShowerGlobals",
            "TutorialScriptingGlobals",
            "UrnStoneGlobals",
            "VideoGame_CD_Globals",
            "VideoGame_Controller_Globals",
            "VideoGame_Globals",
            "WeatherGlobals",
            "Windowglobals"});
            this.cboNormal.Location = new System.Drawing.Point(184, 48);
            this.cboNormal.Name = "cboNormal";
            this.cboNormal.Size = new System.Drawing.Size(184, 21);
            this.cboNormal.TabIndex = 7;
            this.cboNormal.SelectedIndexChanged += new System.EventHandler(this.cboNormal_SelectedIndexChanged);
            // 
            // rdoCustom
            // 
            this.rdoCustom.Enabled = false;
            this.rdoCustom.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.rdoCustom.Location = new System.Drawing.Point(16, 88);
            this.rdoCustom.Name = "rdoCustom";
            this.rdoCustom.Size = new System.Drawing.Size(168, 24);
            this.rdoCustom.TabIndex = 9;
            this.rdoCustom.Text = "Custom Semi-Global Group";
            this.rdoCustom.CheckedChanged += new System.EventHandler(this.rdoCustom_CheckedChanged);
            // 
            // rdoNormal
            // 
            this.rdoNormal.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.rdoNormal.Location = new System.Drawing.Point(16, 48);
            this.rdoNormal.Name = "rdoNormal";
            this.rdoNormal.Size = new System.Drawing.Size(176, 24);
            this.rdoNormal.TabIndex = 6;
            this.rdoNormal.Text = "Standard Semi-Global Group";
            this.rdoNormal.CheckedChanged += new System.EventHandler(this.rdoNormal_CheckedChanged);
            // 
            // lblCustom
            // 
            this.lblCustom.Location = new System.Drawing.Point(384, 88);
            this.lblCustom.Name = "lblCustom";
            this.lblCustom.TabIndex = 11;
            this.lblCustom.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblNormal
            // 
            this.lblNormal.Location = new System.Drawing.Point(384, 48);
            this.lblNormal.Name = "lblNormal";
            this.lblNormal.TabIndex = 8;
            this.lblNormal.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblEnableCustom
            // 
            this.lblEnableCustom.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblEnableCustom.Location = new System.Drawing.Point(536, 208);
            this.lblEnableCustom.Name = "lblEnableCustom";
            this.lblEnableCustom.Size = new System.Drawing.Size(32, 23);
            this.lblEnableCustom.TabIndex = 12;
            this.lblEnableCustom.Click += new System.EventHandler(this.lblEnableCustom_Click);
            // 
            // GLOBViewer
            // 
            this.Controls.Add(this.lblEnableCustom);
            this.Controls.Add(this.grpSemi);
            this.Controls.Add(this.cboFilename);
            this.Controls.Add(this.btnRevert);
            this.Controls.Add(this.lblName);
            this.Name = "GLOBViewer";
            this.Size = new System.Drawing.Size(568, 232);
            this.grpSemi.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion
		#endregion
	}
}
