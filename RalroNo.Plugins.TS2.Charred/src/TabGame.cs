/*
 * Shows read-only advanced information about the owner's sim in a tab page and keeps the tab's
 * load, change and safeguard state. LoadTab reads the sim's GameInfo, group ID and life info from
 * the owner and fills the text boxes, labels and two combo boxes. ResetTab blanks them again. The
 * combo handlers keep m_safeGuards in step with the safeguards combo, and mark the tab dirty when
 * the handling class changes after a load. The designer builds the controls, so call LoadTab only
 * after the constructor has run.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DraleRen.Forms;
using Skybound.VisualStyles;


namespace RalroNo.Plugins.TS2.Charred
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	/// <summary>
	/// Summary description for TabGame.
	/// </summary>
	public class TabGame : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.GroupBox grpGameCharID;
		/// <summary>
		/// textBox1 and textBox2 hold a fixed "0x" prefix that sits to the left of the GUID and
		/// instance boxes, which show bare hex digits.
		/// </summary>
		private System.Windows.Forms.TextBox textBox2;
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.TextBox txtGameCharacterInstance;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.TextBox txtGameCharacterGUID;
		private System.Windows.Forms.Label lblGameSimHandlingClass;
		private System.Windows.Forms.ComboBox cboGameSimHandlingClass;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.ComboBox cboGameSafeGuards;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.Label lblGameCharacterFile;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.TextBox txtGameDataClass;
		private System.Windows.Forms.TextBox txtGameDataVersion;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label lblGameFiles;
		private System.Windows.Forms.Label lblGameSimEditability;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.TextBox txtGameCreatedIn;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label4;

		/// <summary>
		/// The owner's m_simObj is the only data source for LoadTab; the tab never replaces it.
		/// </summary>
		private Charred m_owner;
		/// <summary>
		/// Cleared by ResetTab and set only at the end of LoadTab; while it is false,
		/// handling-class changes do not mark the tab dirty.
		/// </summary>
		private bool m_isLoaded;
		private bool m_isDirty;

		private Skybound.VisualStyles.VisualStyleProvider visualStyleProvider1;
		/// <summary>
		/// Tracks the safeguards combo through its handler: index 0 gives true and index 1 gives
		/// false.
		/// </summary>
		private bool		m_safeGuards;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// The owner must already hold the sim object that LoadTab reads, because LoadTab
		/// dereferences m_owner.m_simObj without a null check.
		/// </summary>
		public TabGame(Charred owner)
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();

			m_owner = owner;
			m_isLoaded = false;
			m_isDirty = false;
			m_safeGuards = false;
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only managed teardown disposes the designer container; the base class always
			// disposes the control.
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
			this.grpGameCharID = new System.Windows.Forms.GroupBox();
			this.textBox2 = new System.Windows.Forms.TextBox();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.txtGameCharacterInstance = new System.Windows.Forms.TextBox();
			this.label19 = new System.Windows.Forms.Label();
			this.label18 = new System.Windows.Forms.Label();
			this.txtGameCharacterGUID = new System.Windows.Forms.TextBox();
			this.lblGameSimHandlingClass = new System.Windows.Forms.Label();
			this.cboGameSimHandlingClass = new System.Windows.Forms.ComboBox();
			this.label16 = new System.Windows.Forms.Label();
			this.cboGameSafeGuards = new System.Windows.Forms.ComboBox();
			this.label15 = new System.Windows.Forms.Label();
			this.lblGameCharacterFile = new System.Windows.Forms.Label();
			this.label13 = new System.Windows.Forms.Label();
			this.txtGameDataClass = new System.Windows.Forms.TextBox();
			this.txtGameDataVersion = new System.Windows.Forms.TextBox();
			this.label11 = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.lblGameFiles = new System.Windows.Forms.Label();
			this.lblGameSimEditability = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.txtGameCreatedIn = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.visualStyleProvider1 = new Skybound.VisualStyles.VisualStyleProvider();
			this.grpGameCharID.SuspendLayout();
			this.SuspendLayout();
			// 
			// grpGameCharID
			// 
			this.grpGameCharID.Controls.Add(this.textBox2);
			this.grpGameCharID.Controls.Add(this.textBox1);
			this.grpGameCharID.Controls.Add(this.txtGameCharacterInstance);
			this.grpGameCharID.Controls.Add(this.label19);
			this.grpGameCharID.Controls.Add(this.label18);
			this.grpGameCharID.Controls.Add(this.txtGameCharacterGUID);
			this.grpGameCharID.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.grpGameCharID.Location = new System.Drawing.Point(304, 144);
			this.grpGameCharID.Name = "grpGameCharID";
			this.grpGameCharID.Size = new System.Drawing.Size(312, 128);
			this.grpGameCharID.TabIndex = 37;
			this.grpGameCharID.TabStop = false;
			this.grpGameCharID.Text = "Character IDs";
			this.visualStyleProvider1.SetVisualStyleSupport(this.grpGameCharID, true);
			// 
			// textBox2
			// 
			this.textBox2.Location = new System.Drawing.Point(112, 96);
			this.textBox2.Name = "textBox2";
			this.textBox2.ReadOnly = true;
			this.textBox2.Size = new System.Drawing.Size(24, 20);
			this.textBox2.TabIndex = 24;
			this.textBox2.Text = "0x";
			this.textBox2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.visualStyleProvider1.SetVisualStyleSupport(this.textBox2, true);
			// 
			// textBox1
			// 
			this.textBox1.Location = new System.Drawing.Point(112, 48);
			this.textBox1.Name = "textBox1";
			this.textBox1.ReadOnly = true;
			this.textBox1.Size = new System.Drawing.Size(24, 20);
			this.textBox1.TabIndex = 23;
			this.textBox1.Text = "0x";
			this.textBox1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.visualStyleProvider1.SetVisualStyleSupport(this.textBox1, true);
			// 
			// txtGameCharacterInstance
			// 
			this.txtGameCharacterInstance.Location = new System.Drawing.Point(136, 96);
			this.txtGameCharacterInstance.Name = "txtGameCharacterInstance";
			this.txtGameCharacterInstance.ReadOnly = true;
			this.txtGameCharacterInstance.Size = new System.Drawing.Size(72, 20);
			this.txtGameCharacterInstance.TabIndex = 22;
			this.txtGameCharacterInstance.Text = "";
			this.visualStyleProvider1.SetVisualStyleSupport(this.txtGameCharacterInstance, true);
			// 
			// label19
			// 
			this.label19.Location = new System.Drawing.Point(8, 72);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(296, 16);
			this.label19.TabIndex = 21;
			this.label19.Text = "INSTANCE";
			this.label19.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label19, true);
			// 
			// label18
			// 
			this.label18.Location = new System.Drawing.Point(16, 24);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(288, 16);
			this.label18.TabIndex = 19;
			this.label18.Text = "GUID";
			this.label18.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label18, true);
			// 
			// txtGameCharacterGUID
			// 
			this.txtGameCharacterGUID.Location = new System.Drawing.Point(136, 48);
			this.txtGameCharacterGUID.Name = "txtGameCharacterGUID";
			this.txtGameCharacterGUID.ReadOnly = true;
			this.txtGameCharacterGUID.Size = new System.Drawing.Size(72, 20);
			this.txtGameCharacterGUID.TabIndex = 20;
			this.txtGameCharacterGUID.Text = "";
			this.visualStyleProvider1.SetVisualStyleSupport(this.txtGameCharacterGUID, true);
			// 
			// lblGameSimHandlingClass
			// 
			this.lblGameSimHandlingClass.Location = new System.Drawing.Point(304, 88);
			this.lblGameSimHandlingClass.Name = "lblGameSimHandlingClass";
			this.lblGameSimHandlingClass.Size = new System.Drawing.Size(312, 48);
			this.lblGameSimHandlingClass.TabIndex = 36;
			this.lblGameSimHandlingClass.Text = "Standard Sims include all living, usable, and NPC Sims.";
			this.visualStyleProvider1.SetVisualStyleSupport(this.lblGameSimHandlingClass, true);
			// 
			// cboGameSimHandlingClass
			// 
			this.cboGameSimHandlingClass.Enabled = false;
			this.cboGameSimHandlingClass.Items.AddRange(new object[] {
																		 "Normal Sim",
																		 "Created Dead",
																		 "Strangetown Thearapist",
																		 "Pleasantville Hula Dancer",
																		 "Strangetown Hula Dancer",
																		 "Toy (RC Car)"});
			this.cboGameSimHandlingClass.Location = new System.Drawing.Point(304, 48);
			this.cboGameSimHandlingClass.Name = "cboGameSimHandlingClass";
			this.cboGameSimHandlingClass.Size = new System.Drawing.Size(312, 21);
			this.cboGameSimHandlingClass.TabIndex = 35;
			this.cboGameSimHandlingClass.SelectedIndexChanged += new System.EventHandler(this.cboGameSimHandlingClass_SelectedIndexChanged);
			// 
			// label16
			// 
			this.label16.Location = new System.Drawing.Point(304, 32);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(312, 16);
			this.label16.TabIndex = 34;
			this.label16.Text = "Sim Handling Class:";
			this.visualStyleProvider1.SetVisualStyleSupport(this.label16, true);
			// 
			// cboGameSafeGuards
			// 
			this.cboGameSafeGuards.Enabled = false;
			this.cboGameSafeGuards.Items.AddRange(new object[] {
																   "Enabled",
																   "Disabled"});
			this.cboGameSafeGuards.Location = new System.Drawing.Point(112, 328);
			this.cboGameSafeGuards.Name = "cboGameSafeGuards";
			this.cboGameSafeGuards.Size = new System.Drawing.Size(176, 21);
			this.cboGameSafeGuards.TabIndex = 33;
			this.cboGameSafeGuards.SelectedIndexChanged += new System.EventHandler(this.cboGameSafeGuards_SelectedIndexChanged);
			// 
			// label15
			// 
			this.label15.Location = new System.Drawing.Point(8, 328);
			this.label15.Name = "label15";
			this.label15.TabIndex = 32;
			this.label15.Text = "Safeguards are ";
			this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label15, true);
			// 
			// lblGameCharacterFile
			// 
			this.lblGameCharacterFile.Location = new System.Drawing.Point(8, 280);
			this.lblGameCharacterFile.Name = "lblGameCharacterFile";
			this.lblGameCharacterFile.Size = new System.Drawing.Size(280, 40);
			this.lblGameCharacterFile.TabIndex = 31;
			this.visualStyleProvider1.SetVisualStyleSupport(this.lblGameCharacterFile, true);
			// 
			// label13
			// 
			this.label13.Location = new System.Drawing.Point(8, 256);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(280, 16);
			this.label13.TabIndex = 30;
			this.label13.Text = "Character File";
			this.label13.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label13, true);
			// 
			// txtGameDataClass
			// 
			this.txtGameDataClass.Location = new System.Drawing.Point(88, 184);
			this.txtGameDataClass.Name = "txtGameDataClass";
			this.txtGameDataClass.ReadOnly = true;
			this.txtGameDataClass.Size = new System.Drawing.Size(136, 20);
			this.txtGameDataClass.TabIndex = 29;
			this.txtGameDataClass.Text = "";
			this.visualStyleProvider1.SetVisualStyleSupport(this.txtGameDataClass, true);
			// 
			// txtGameDataVersion
			// 
			this.txtGameDataVersion.Location = new System.Drawing.Point(88, 152);
			this.txtGameDataVersion.Name = "txtGameDataVersion";
			this.txtGameDataVersion.ReadOnly = true;
			this.txtGameDataVersion.Size = new System.Drawing.Size(136, 20);
			this.txtGameDataVersion.TabIndex = 27;
			this.txtGameDataVersion.Text = "";
			this.visualStyleProvider1.SetVisualStyleSupport(this.txtGameDataVersion, true);
			// 
			// label11
			// 
			this.label11.Location = new System.Drawing.Point(8, 184);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(80, 23);
			this.label11.TabIndex = 28;
			this.label11.Text = "Made In:";
			this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label11, true);
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(8, 152);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(80, 23);
			this.label10.TabIndex = 26;
			this.label10.Text = "Data Version:";
			this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label10, true);
			// 
			// lblGameFiles
			// 
			this.lblGameFiles.Location = new System.Drawing.Point(88, 112);
			this.lblGameFiles.Name = "lblGameFiles";
			this.lblGameFiles.Size = new System.Drawing.Size(200, 23);
			this.lblGameFiles.TabIndex = 25;
			this.lblGameFiles.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.lblGameFiles, true);
			// 
			// lblGameSimEditability
			// 
			this.lblGameSimEditability.Location = new System.Drawing.Point(88, 80);
			this.lblGameSimEditability.Name = "lblGameSimEditability";
			this.lblGameSimEditability.Size = new System.Drawing.Size(200, 23);
			this.lblGameSimEditability.TabIndex = 23;
			this.lblGameSimEditability.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.lblGameSimEditability, true);
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(8, 112);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(80, 23);
			this.label7.TabIndex = 24;
			this.label7.Text = "Files:";
			this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label7, true);
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(8, 80);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(80, 23);
			this.label6.TabIndex = 22;
			this.label6.Text = "Sim Editability:";
			this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label6, true);
			// 
			// txtGameCreatedIn
			// 
			this.txtGameCreatedIn.Location = new System.Drawing.Point(8, 48);
			this.txtGameCreatedIn.Name = "txtGameCreatedIn";
			this.txtGameCreatedIn.ReadOnly = true;
			this.txtGameCreatedIn.Size = new System.Drawing.Size(280, 20);
			this.txtGameCreatedIn.TabIndex = 21;
			this.txtGameCreatedIn.Text = "";
			this.txtGameCreatedIn.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.visualStyleProvider1.SetVisualStyleSupport(this.txtGameCreatedIn, true);
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(8, 32);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(280, 16);
			this.label5.TabIndex = 20;
			this.label5.Text = "CREATED BY";
			this.label5.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label5, true);
			// 
			// label4
			// 
			this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.label4.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label4.ForeColor = System.Drawing.Color.Red;
			this.label4.Location = new System.Drawing.Point(8, 8);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(608, 16);
			this.label4.TabIndex = 19;
			this.label4.Text = "Advanced Info";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label4, true);
			// 
			// TabGame
			// 
			this.Controls.Add(this.grpGameCharID);
			this.Controls.Add(this.lblGameSimHandlingClass);
			this.Controls.Add(this.cboGameSimHandlingClass);
			this.Controls.Add(this.label16);
			this.Controls.Add(this.cboGameSafeGuards);
			this.Controls.Add(this.label15);
			this.Controls.Add(this.lblGameCharacterFile);
			this.Controls.Add(this.label13);
			this.Controls.Add(this.txtGameDataClass);
			this.Controls.Add(this.txtGameDataVersion);
			this.Controls.Add(this.label11);
			this.Controls.Add(this.label10);
			this.Controls.Add(this.lblGameFiles);
			this.Controls.Add(this.lblGameSimEditability);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.txtGameCreatedIn);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.label4);
			this.Name = "TabGame";
			this.Size = new System.Drawing.Size(628, 420);
			this.visualStyleProvider1.SetVisualStyleSupport(this, true);
			this.grpGameCharID.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Both setters let the owner change the flags directly, outside LoadTab and ResetTab.
		/// </summary>
		public bool IsLoaded { get { return m_isLoaded; } set { m_isLoaded = value; } }
		public bool IsDirty { get { return m_isDirty; } set { m_isDirty = value; } }

		/// <summary>
		/// The setter changes only the field and leaves the safeguards combo's selection as it is.
		/// </summary>
		public bool SafeGuards
		{
			get { return m_safeGuards; }
			set { m_safeGuards = value; }
		}

		internal void LoadTab()
		{
			// Most displayed values come from this one GameInfo; the group ID and the alive and
			// ghost checks are read from the sim object itself.
			GameInfo gameInfo = m_owner.m_simObj.GameInfo;

			txtGameCreatedIn.Text = gameInfo.CreatedIn;

			// Only uint.MaxValue counts as "no group". Any other group ID is reported as internal
			// files with descriptive-only editing, whatever HasMesh says.
			if(m_owner.m_simObj.GroupID != uint.MaxValue)
			{
				lblGameFiles.Text = "Internal";
				lblGameSimEditability.Text = "Descriptive Only";
			}
			else if(gameInfo.HasMesh)
			{
				lblGameFiles.Text = "Normal";
				// A dead character or a ghost with a mesh is shown as "Questionable" instead of
				// fully editable.
				if(!m_owner.m_simObj.LifeInfo.IsAlive || m_owner.m_simObj.LifeInfo.IsGhost)
					lblGameSimEditability.Text = "Questionable";
				else
					lblGameSimEditability.Text = "Fully Editable";
			}
			else
			{
				lblGameFiles.Text = "Placeholder";
				lblGameSimEditability.Text = "Descriptive Only";
			}

			// Shown in plain decimal, unlike the hex ID fields below.
			txtGameDataVersion.Text = gameInfo.DataVersion.ToString();

			// Only 0x20 is labelled as the base game. Every other DataClass value, including
			// unknown ones, shows the University label.
			if(gameInfo.DataClass == 0x00000020)
				txtGameDataClass.Text = "The Sims 2";
			else
				txtGameDataClass.Text = "TS2: University";

			// The character file text is shown as given, with no formatting, in a two-line label.
			lblGameCharacterFile.Text = gameInfo.CharacterFile;
			// Index 1 is "Disabled", so a load always leaves safeguards shown as disabled, and the
			// SelectedIndexChanged handler sets m_safeGuards to false.
			cboGameSafeGuards.SelectedIndex = 1;

			// Each case maps a MajorSimClass to a position in the combo's item list, so reordering
			// those items breaks the mapping. 0x20 and 0x22 both count as "Normal Sim". Any other
			// value clears the selection, and the raw value still appears in the label below.
			switch(gameInfo.MajorSimClass)
			{
				case 0x20:
				case 0x22:
					cboGameSimHandlingClass.SelectedIndex = 0;
					break;
				case 0x1f:
					cboGameSimHandlingClass.SelectedIndex = 1;
					break;
				case 0x1e:
					cboGameSimHandlingClass.SelectedIndex = 2;
					break;
				case 0x1c:
					cboGameSimHandlingClass.SelectedIndex = 3;
					break;
				case 0x19:
					cboGameSimHandlingClass.SelectedIndex = 4;
					break;
				case 0x18:
					cboGameSimHandlingClass.SelectedIndex = 5;
					break;
				default:
					cboGameSimHandlingClass.SelectedIndex = -1;
					break;
			}
			// Formatted as four hex digits after "0x", for example 0x1F shows as "0x001F".
			lblGameSimHandlingClass.Text = "0x" + gameInfo.MajorSimClass.ToString("X4");

			// Eight hex digits with no prefix, because textBox1 and textBox2 already show "0x" to
			// the left. A value of 255 shows as "000000FF".
			txtGameCharacterGUID.Text = gameInfo.GUID.ToString("X8");
			txtGameCharacterInstance.Text = gameInfo.InstanceID.ToString("X8");

			m_isLoaded = true;
		}	//	end of LoadTab

		internal void SaveTab()
		{
		}	//	end of SaveTab

		internal void ResetTab()
		{
			// The fields are cleared in the same order that LoadTab fills them.
			txtGameCreatedIn.Text = "";
			lblGameFiles.Text = "";
			lblGameSimEditability.Text = "";
			txtGameDataVersion.Text = "";
			txtGameDataClass.Text = "";
			lblGameCharacterFile.Text = "";
			// A reset selects "Disabled" just as a load does, so safeguards return to false
			// through the handler.
			cboGameSafeGuards.SelectedIndex = 1;
			// Setting -1 raises the handling-class handler while m_isLoaded may still be true,
			// which can set m_isDirty; clearing m_isDirty after that step undoes it.
			cboGameSimHandlingClass.SelectedIndex = -1;
			lblGameSimHandlingClass.Text = "";

			txtGameCharacterGUID.Text = "";
			txtGameCharacterInstance.Text = "";

			// Both flags are cleared, so the next LoadTab starts clean and is not reported as
			// changed.
			m_isLoaded = false;
			m_isDirty = false;
		}	//	end of ResetTab

		#region Things I truly despise
		/// <summary>
		/// Any index other than 0 or 1, such as -1 after a cleared selection, leaves m_safeGuards
		/// unchanged.
		/// </summary>
		private void cboGameSafeGuards_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(cboGameSafeGuards.SelectedIndex == 0)
				m_safeGuards = true;
			else if(cboGameSafeGuards.SelectedIndex == 1)
				m_safeGuards = false;
		}

		private void cboGameSimHandlingClass_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Setting SelectedIndex in LoadTab raises this handler while m_isLoaded is still
			// false, so loading never marks the tab dirty. That is why m_isLoaded is set last in
			// LoadTab.
			if(m_isLoaded)
				m_isDirty = true;
		}
		#endregion
	}
}
