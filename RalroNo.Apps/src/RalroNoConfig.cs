/*
 * Collects first-run settings from the user and, when Continue is pressed, registers shell file
 * associations through FileAssociator for each checked file type. On load, the form fills in
 * default folder paths from My Documents and from the Sims 2 registry install keys, and it
 * pre-checks every association entry. After the form closes with DialogResult.OK, the caller reads
 * the username, folder paths and chosen game through read-only properties. The association switch
 * depends on the item order in chklstAssociations matching its case numbers.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.Win32;
using RalroNo.Support;

namespace RalroNo.Apps
{
	/// <summary>
	/// This class is a user config screen, basic at best.
	/// </summary>
	public class RalroNoConfig : System.Windows.Forms.Form
	{
		private System.Windows.Forms.PictureBox picInstall;
		private System.Windows.Forms.Label lblWelcome;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox txtUsername;
		/// <summary>
		/// Hidden along with its label and browse button, yet it is still filled on load and
		/// returned by UserDLDir.
		/// </summary>
		private System.Windows.Forms.TextBox txtUserDLDir;
		private System.Windows.Forms.Button btnBrowseDLDir;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox txtGameDir;
		private System.Windows.Forms.Button btnBrowseGameDir;
		private System.Windows.Forms.Button btnDone;
		/// <summary>
		/// One folder dialog is shared by both browse buttons, so each handler copies SelectedPath
		/// out as soon as its dialog returns OK.
		/// </summary>
		private System.Windows.Forms.FolderBrowserDialog fbd;
		private System.Windows.Forms.Label label5;
		/// <summary>
		/// The item order set in InitializeComponent is the index that btnDone_Click switches on,
		/// so inserting or reordering items changes which association each case registers.
		/// </summary>
		private System.Windows.Forms.CheckedListBox chklstAssociations;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label lblChooseGame;
		private System.Windows.Forms.ComboBox cboChooseGame;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public RalroNoConfig()
		{
			//
			// Required for Windows Form Designer support
			//
			this.InitializeComponent();
			
		}


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(RalroNoConfig));
			this.picInstall = new System.Windows.Forms.PictureBox();
			this.lblWelcome = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.txtUsername = new System.Windows.Forms.TextBox();
			this.txtUserDLDir = new System.Windows.Forms.TextBox();
			this.btnBrowseDLDir = new System.Windows.Forms.Button();
			this.label4 = new System.Windows.Forms.Label();
			this.txtGameDir = new System.Windows.Forms.TextBox();
			this.btnBrowseGameDir = new System.Windows.Forms.Button();
			this.btnDone = new System.Windows.Forms.Button();
			this.fbd = new System.Windows.Forms.FolderBrowserDialog();
			this.label5 = new System.Windows.Forms.Label();
			this.chklstAssociations = new System.Windows.Forms.CheckedListBox();
			this.label2 = new System.Windows.Forms.Label();
			this.lblChooseGame = new System.Windows.Forms.Label();
			this.cboChooseGame = new System.Windows.Forms.ComboBox();
			this.SuspendLayout();
			// 
			// picInstall
			// 
			this.picInstall.Image = ((System.Drawing.Image)(resources.GetObject("picInstall.Image")));
			this.picInstall.Location = new System.Drawing.Point(8, 8);
			this.picInstall.Name = "picInstall";
			this.picInstall.Size = new System.Drawing.Size(128, 128);
			this.picInstall.TabIndex = 0;
			this.picInstall.TabStop = false;
			// 
			// lblWelcome
			// 
			this.lblWelcome.Anchor = (AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.lblWelcome.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblWelcome.Location = new System.Drawing.Point(144, 8);
			this.lblWelcome.Name = "lblWelcome";
			this.lblWelcome.Size = new System.Drawing.Size(280, 24);
			this.lblWelcome.TabIndex = 1;
			this.lblWelcome.Text = "Welcome to RalroNo";
			this.lblWelcome.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label1
			// 
			this.label1.Anchor = (AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label1.Location = new System.Drawing.Point(144, 40);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(280, 56);
			this.label1.TabIndex = 2;
			this.label1.Text = "RalroNo has detected that this is the first time you have run this program. Please" +
				" answer the few following questions to ensure that RalroNo will work with your pa" +
				"rticular configuration and language settings.";
			// 
			// label3
			// 
			this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label3.Location = new System.Drawing.Point(144, 96);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(288, 16);
			this.label3.TabIndex = 4;
			this.label3.Text = "Please enter a username (error reporting purposes):";
			// 
			// txtUsername
			// 
			this.txtUsername.Location = new System.Drawing.Point(144, 112);
			this.txtUsername.Name = "txtUsername";
			this.txtUsername.Size = new System.Drawing.Size(136, 20);
			this.txtUsername.TabIndex = 5;
			this.txtUsername.Text = "";
			// 
			// txtUserDLDir
			// 
			this.txtUserDLDir.Anchor = (AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.txtUserDLDir.Location = new System.Drawing.Point(440, 160);
			this.txtUserDLDir.Name = "txtUserDLDir";
			this.txtUserDLDir.Size = new System.Drawing.Size(384, 20);
			this.txtUserDLDir.TabIndex = 6;
			this.txtUserDLDir.Text = "";
			this.txtUserDLDir.Visible = false;
			// 
			// btnBrowseDLDir
			// 
			this.btnBrowseDLDir.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.btnBrowseDLDir.Location = new System.Drawing.Point(832, 160);
			this.btnBrowseDLDir.Name = "btnBrowseDLDir";
			this.btnBrowseDLDir.Size = new System.Drawing.Size(24, 23);
			this.btnBrowseDLDir.TabIndex = 8;
			this.btnBrowseDLDir.Text = "...";
			this.btnBrowseDLDir.Visible = false;
			this.btnBrowseDLDir.Click += new System.EventHandler(this.btnBrowseDLDir_Click);
			// 
			// label4
			// 
			this.label4.Anchor = (AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label4.Location = new System.Drawing.Point(440, 184);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(416, 24);
			this.label4.TabIndex = 9;
			this.label4.Text = "Where is your Sims 2 game data folder (latest Expansion Pack)?";
			this.label4.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.label4.Visible = false;
			// 
			// txtGameDir
			// 
			this.txtGameDir.Anchor = (AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.txtGameDir.Location = new System.Drawing.Point(440, 208);
			this.txtGameDir.Name = "txtGameDir";
			this.txtGameDir.Size = new System.Drawing.Size(384, 20);
			this.txtGameDir.TabIndex = 10;
			this.txtGameDir.Text = "";
			this.txtGameDir.Visible = false;
			// 
			// btnBrowseGameDir
			// 
			this.btnBrowseGameDir.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.btnBrowseGameDir.Location = new System.Drawing.Point(832, 208);
			this.btnBrowseGameDir.Name = "btnBrowseGameDir";
			this.btnBrowseGameDir.Size = new System.Drawing.Size(24, 23);
			this.btnBrowseGameDir.TabIndex = 11;
			this.btnBrowseGameDir.Text = "...";
			this.btnBrowseGameDir.Visible = false;
			this.btnBrowseGameDir.Click += new System.EventHandler(this.btnBrowseGameDir_Click);
			// 
			// btnDone
			// 
			this.btnDone.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.btnDone.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnDone.Location = new System.Drawing.Point(176, 312);
			this.btnDone.Name = "btnDone";
			this.btnDone.TabIndex = 12;
			this.btnDone.Text = "Continue";
			this.btnDone.Click += new System.EventHandler(this.btnDone_Click);
			// 
			// label5
			// 
			this.label5.Anchor = (AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label5.Location = new System.Drawing.Point(8, 184);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(416, 24);
			this.label5.TabIndex = 13;
			this.label5.Text = "Do you wish to associate any files with RalroNo?";
			this.label5.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// chklstAssociations
			// 
			this.chklstAssociations.Anchor = (AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.chklstAssociations.CheckOnClick = true;
			this.chklstAssociations.IntegralHeight = false;
			this.chklstAssociations.Items.AddRange(new object[] {
			"RalroNo Backup Archive (.dgback)",
			"RalroNo Command Script (.dgscript)",
			"RalroNo Plugin (.dgplugin)",
			"RalroNo Filter (.dgfilter)",
			"RalroNo File Type Handler (.dgtype)",
			"Sims 2 Package (.package)",
			"SimCity 4 Data File (.dat)",
			"SimCity 4 Save Game (.sc4)",
			"SimCity 4 Lot (.sc4lot)",
			"SimCity 4 Description (.sc4desc)",
			"SimCity 4 Model (.sc4model)"});
			this.chklstAssociations.Location = new System.Drawing.Point(8, 208);
			this.chklstAssociations.Name = "chklstAssociations";
			this.chklstAssociations.Size = new System.Drawing.Size(416, 96);
			this.chklstAssociations.TabIndex = 14;
			// 
			// label2
			// 
			this.label2.Anchor = (AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label2.Location = new System.Drawing.Point(440, 136);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(416, 24);
			this.label2.TabIndex = 3;
			this.label2.Text = "Where is your personal Sims 2 Folder (usually MyDocs\\EA Games\\Sims 2)?";
			this.label2.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.label2.Visible = false;
			// 
			// lblChooseGame
			// 
			this.lblChooseGame.Anchor = (AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.lblChooseGame.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblChooseGame.Location = new System.Drawing.Point(8, 144);
			this.lblChooseGame.Name = "lblChooseGame";
			this.lblChooseGame.Size = new System.Drawing.Size(416, 16);
			this.lblChooseGame.TabIndex = 15;
			this.lblChooseGame.Text = "Choose the game you will be editing most often:";
			// 
			// cboChooseGame
			// 
			this.cboChooseGame.Anchor = (AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.cboChooseGame.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboChooseGame.Items.AddRange(new object[] {
															"The Sims 2 - .package files",
															"Sim City 4 - .dat, .sc4lot, etc. files"});
			this.cboChooseGame.Location = new System.Drawing.Point(8, 160);
			this.cboChooseGame.Name = "cboChooseGame";
			this.cboChooseGame.Size = new System.Drawing.Size(416, 21);
			this.cboChooseGame.TabIndex = 16;
			// 
			// RalroNoConfig
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(432, 344);
			this.Controls.Add(this.cboChooseGame);
			this.Controls.Add(this.lblChooseGame);
			this.Controls.Add(this.chklstAssociations);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.btnDone);
			this.Controls.Add(this.btnBrowseGameDir);
			this.Controls.Add(this.txtGameDir);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.btnBrowseDLDir);
			this.Controls.Add(this.txtUserDLDir);
			this.Controls.Add(this.txtUsername);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.lblWelcome);
			this.Controls.Add(this.picInstall);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "RalroNoConfig";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Configuring RalroNo...";
			this.Load += new System.EventHandler(this.RalroNoConfig_Load);
			this.ResumeLayout(false);

		}
		#endregion

		public string Username
		{
			get
			{
				return this.txtUsername.Text;
			}
		}

		public string UserDLDir
		{
			get
			{
				return this.txtUserDLDir.Text;
			}
		}

		public string GameDir
		{
			get
			{
				return this.txtGameDir.Text;
			}
		}

		/// <summary>
		/// Returns -1 when nothing has been chosen, 0 for The Sims 2 and 1 for SimCity 4, following
		/// the order of cboChooseGame's items.
		/// </summary>
		public int DefaultGame
		{
			get
			{
				return(this.cboChooseGame.SelectedIndex);
			}
		}

		private void btnDone_Click(object sender, System.EventArgs e)
		{
			// Only the username is tested here; when it is empty, the form stays open, nothing is
			// registered and the message is shown.
			if (this.txtUsername.Text == string.Empty)
				MessageBox.Show(this, "You must fill in all fields to continue on.", "Missing Data");
			else
			{
				FileAssociator fa = new FileAssociator();
				// The program folder is joined directly to "RalroNo.exe" and "config\\icons", with
				// no separator added, so this value is expected to end in one.
				string RalroNoDir = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;

				for (int i=0; i<this.chklstAssociations.Items.Count; i++)
				{
					// Unchecked entries are skipped, so no association is added for them.
					if (this.chklstAssociations.GetItemChecked(i))
					{
						// The case number is the list position, for example index 5 is the Sims 2
						// .package entry.
						switch (i)
						{
								// Backup
							case 0:
								// The verb, menu text and command arrays are parallel, so element
								// 1 of each describes the same context-menu entry, here Restore.
								string[] bakVerbs = new string[]{"Open", "Restore"};
								string[] bakText = new string[]{"&Open in RalroNo", "&Restore Backup"};
								// Quoting both the executable and %1 keeps paths with spaces
								// intact; the shell replaces %1 with the clicked file's path.
								string[] bakCmd = new string[]{"\"" + RalroNoDir + "RalroNo.exe\" -f \"%1\"", "\"" + RalroNoDir + "RalroNo.exe\" --restBack \"%1\""};
								// The ",0" suffix on the icon path selects the first icon resource
								// in that .ico file, in the usual Windows DefaultIcon form.
								fa.Add("dgback", "RalroNo Backup Archive", RalroNoDir + "config\\icons\\dgback.ico,0", bakVerbs, bakText, bakCmd, 0);
								break;

								// Script
							case 1:
								string[] scrVerbs = new string[]{"Execute"};
								string[] scrText = new string[]{"&Execute Script"};
								string[] scrCmd = new string[]{"\"" + RalroNoDir + "RalroNo.exe\" --script \"%1\""};
								fa.Add("dgscript", "RalroNo Command Script", RalroNoDir + "config\\icons\\dgscript.ico,0", scrVerbs, scrText, scrCmd, 0);
								break;

								// Plugin
							case 2:
								string[] plugVerbs = new string[]{"Register","View"};
								string[] plugText = new string[]{"&Register All", "&View Plugin Information"};
								string[] plugCmd = new string[]{"\"" + RalroNoDir + "RalroNo.exe\" --install \"%1\"","\"" + RalroNoDir + "RalroNo.exe\" --viewPlugs \"%1\""};
								fa.Add("dgplugin", "RalroNo Plugin", RalroNoDir + "config\\icons\\dgplugin.ico,0", plugVerbs, plugText, plugCmd, 0);
								break;

								// Filter
							case 3:
								string[] filtVerbs = new string[]{"Register","View"};
								string[] filtText = new string[]{"&Register All", "&View Filter Information"};
								// Filters use the same --install and --viewPlugs switches as
								// plugins; only the extension, description and icon differ.
								string[] filtCmd = new string[]{"\"" + RalroNoDir + "RalroNo.exe\" --install \"%1\"","\"" + RalroNoDir + "RalroNo.exe\" --viewPlugs \"%1\""};
								fa.Add("dgfilter", "RalroNo Filter", RalroNoDir + "config\\icons\\dgfilter.ico,0", filtVerbs, filtText, filtCmd, 0);
								break;

								// File Type Handler
							case 4:
								string[] typeVerbs = new string[]{"View"};
								string[] typeText = new string[]{"&View Type Information"};
								string[] typeCmd = new string[]{"\"" + RalroNoDir + "RalroNo.exe\" --viewTypes \"%1\""};
								fa.Add("dgtype", "RalroNo File Type Handler", RalroNoDir + "config\\icons\\dgtype.ico,0", typeVerbs, typeText, typeCmd, 0);
								break;

								// The Sims 2 Package
							case 5:
								string[] packVerbs = new string[]{"Open"};
								string[] packText = new string[]{"&Open in RalroNo"};
								string[] packCmd = new string[]{"\"" + RalroNoDir + "RalroNo.exe\" -f \"%1\""};
								fa.Add("package", "Sims 2 Package", RalroNoDir + "config\\icons\\package.ico,0", packVerbs, packText, packCmd, 0);
								break;

								// SimCity 4 .DAT
							case 6:
								string[] datVerbs = new string[]{"Open"};
								string[] datText = new string[]{"&Open in RalroNo"};
								string[] datCmd = new string[]{"\"" + RalroNoDir + "RalroNo.exe\" -f \"%1\""};
								fa.Add("dat", "SimCity 4 Data File", RalroNoDir + "config\\icons\\sc4dat.ico,0", datVerbs, datText, datCmd, 0);
								break;

								// SimCity 4 .SC4
							case 7:
								string[] sc4Verbs = new string[]{"Open"};
								string[] sc4Text = new string[]{"&Open in RalroNo"};
								string[] sc4Cmd = new string[]{"\"" + RalroNoDir + "RalroNo.exe\" -f \"%1\""};
								fa.Add("sc4", "SimCity 4 Save Game", RalroNoDir + "config\\icons\\sc4save.ico,0", sc4Verbs, sc4Text, sc4Cmd, 0);
								break;

								// SimCity 4 .SC4LOT
							case 8:
								string[] lotVerbs = new string[]{"Open"};
								string[] lotText = new string[]{"&Open in RalroNo"};
								string[] lotCmd = new string[]{"\"" + RalroNoDir + "RalroNo.exe\" -f \"%1\""};
								fa.Add("sc4lot", "SimCity 4 Lot", RalroNoDir + "config\\icons\\sc4lot.ico,0", lotVerbs, lotText, lotCmd, 0);
								break;

								// SimCity 4 .SC4DESC
							case 9:
								string[] descVerbs = new string[]{"Open"};
								string[] descText = new string[]{"&Open in RalroNo"};
								string[] descCmd = new string[]{"\"" + RalroNoDir + "RalroNo.exe\" -f \"%1\""};
								fa.Add("sc4desc", "SimCity 4 Description", RalroNoDir + "config\\icons\\sc4desc.ico,0", descVerbs, descText, descCmd, 0);
								break;

								// SimCity 4 .SC4MODEL
							case 10:
								string[] modelVerbs = new string[]{"Open"};
								string[] modelText = new string[]{"&Open in RalroNo"};
								string[] modelCmd = new string[]{"\"" + RalroNoDir + "RalroNo.exe\" -f \"%1\""};
								fa.Add("sc4model", "SimCity 4 Model", RalroNoDir + "config\\icons\\sc4model.ico,0", modelVerbs, modelText, modelCmd, 0);
								break;
						}
					}
				}

				// DialogResult is set before Close so that the caller of ShowDialog receives OK.
				this.DialogResult = DialogResult.OK;
				this.Close();
			}
		}

		private void btnBrowseDLDir_Click(object sender, System.EventArgs e)
		{
			if (this.fbd.ShowDialog(this) == DialogResult.OK)
				this.txtUserDLDir.Text = this.fbd.SelectedPath;
		}

		private void btnBrowseGameDir_Click(object sender, System.EventArgs e)
		{
			if (this.fbd.ShowDialog(this) == DialogResult.OK)
				this.txtGameDir.Text = this.fbd.SelectedPath;
		}

		private void RalroNoConfig_Load(object sender, System.EventArgs e)
		{
			// The personal folder path is built first, then the Sims 2 subfolder is appended with
			// its own leading and trailing backslashes.
			this.txtUserDLDir.Text = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
			this.txtUserDLDir.Text += "\\EA Games\\The Sims 2\\";

			try
			{	
				// OpenSubKey returns null for a missing key, so a missing Sims 2 key makes
				// GetValue throw; the empty catch then leaves txtGameDir blank.
				RegistryKey fkTS2 = Registry.LocalMachine.OpenSubKey("SOFTWARE").OpenSubKey("EA GAMES").OpenSubKey("The Sims 2");
				RegistryKey fkTS2U = Registry.LocalMachine.OpenSubKey("SOFTWARE").OpenSubKey("EA GAMES").OpenSubKey("The Sims 2 University");
				string TS2Path = (string)fkTS2.GetValue("Install Dir");
				this.txtGameDir.Text = TS2Path + "TSData\\Res\\";

				// When the University key exists, its install path replaces the base game path set
				// just above, so the later install wins.
				if (fkTS2U != null)
				{
					string TS2UPath = (string)fkTS2U.GetValue("Install Dir");
					this.txtGameDir.Text = TS2UPath + "TSData\\Res\\";
				}
			}
			catch (Exception)
			{
				
			}

			// Every association starts checked, so pressing Continue without changes registers all
			// eleven types.
			for (int i=0; i<this.chklstAssociations.Items.Count; i++)
				this.chklstAssociations.SetItemChecked(i, true);
		}
	}
}
