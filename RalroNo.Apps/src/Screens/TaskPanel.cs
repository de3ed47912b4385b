/*
 * Builds a two-page task screen: a menu page (pnlMain) and a troubleshooting page (pnlTrouble),
 * both docked Fill in the same space. Pages switch by raising one with BringToFront, and neither
 * is ever hidden. The link handlers either switch pages or open a fixed web address through
 * Help.ShowHelp. Four paint handlers fill the pages and their banners with horizontal gradients
 * built from system colors, all sized from pnlMain's client rectangle. ApplyLocalization can
 * replace every caption later, optionally switching the thread's UI culture first.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Resources;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Text;

using RalroNo.Plugins;
using DraleRen.Forms;
using DraleRen.Forms.Helpers;
using RalroNo.Apps;
using RalroNo.Scripting;


namespace RalroNo.Apps.Screens
{
	/// <summary>
	/// Summary description for TaskPanel.
	/// </summary>
	public class TaskPanel : System.Windows.Forms.UserControl, IRalroNoLocalizable
	{
		#region Form Variables


		/// <summary>
		/// The menu page: game choices, task links with icons, troubleshooting links and tutorial
		/// links, separated by group boxes.
		/// </summary>
		private System.Windows.Forms.Panel pnlMain;
		private System.Windows.Forms.Label lblTitle;
		/// <summary>
		/// The four group boxes are 8 pixels high with no text, so each one draws only a horizontal
		/// rule between sections.
		/// </summary>
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.PictureBox picBrowsers;
		private System.Windows.Forms.PictureBox picEditors;
		private System.Windows.Forms.PictureBox picTools;
		private System.Windows.Forms.PictureBox pictureBox1;
		/// <summary>
		/// Anchored bottom-right, so the picture stays in the lower right corner as the control
		/// grows.
		/// </summary>
		private System.Windows.Forms.PictureBox picBG;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.LinkLabel lnkTS2;
		private System.Windows.Forms.LinkLabel lnkSC4;
		private System.Windows.Forms.LinkLabel lnkTSO;
		private System.Windows.Forms.LinkLabel lnkDX9Update;
		/// <summary>
		/// The troubleshooting page. It holds a banner plus a transparent, scrolling content panel,
		/// so this panel's gradient shows through behind the questions and answers.
		/// </summary>
		private System.Windows.Forms.Panel pnlTrouble;
		private System.Windows.Forms.Panel pnlMainBanner;
		private System.Windows.Forms.Panel pnlTroubleBanner;
		private System.Windows.Forms.Panel pnlTroubleContent;
		private System.Windows.Forms.LinkLabel lnkBack1;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.Label lblTroubMissPlugs;
		private System.Windows.Forms.Label lblTroubComnErrs;
		private System.Windows.Forms.Label lblTroubUpdLibs;
		private System.Windows.Forms.Label lblTroubTitle;
		private System.Windows.Forms.Label lblTskLearn;
		private System.Windows.Forms.Label lblTskTrouble;
		private System.Windows.Forms.LinkLabel lnkTskBrowse;
		private System.Windows.Forms.Label lblTskGameFor;
		private System.Windows.Forms.Label lblTskActions;
		private System.Windows.Forms.LinkLabel lnkTskTutC;
		private System.Windows.Forms.LinkLabel lnkTskTutB;
		private System.Windows.Forms.LinkLabel lnkTskTutA;
		private System.Windows.Forms.LinkLabel lnkTskUpdLibs;
		private System.Windows.Forms.LinkLabel lnkTskComnErrs;
		private System.Windows.Forms.LinkLabel lnkTskMissPlugs;
		private System.Windows.Forms.LinkLabel lnkTskOther;
		private System.Windows.Forms.LinkLabel lnkTskTools;
		private System.Windows.Forms.LinkLabel lnkTskEdit;
		private System.Windows.Forms.LinkLabel lnkTskT3A2;
		private System.Windows.Forms.LinkLabel lnkTskT3A1;
		private System.Windows.Forms.Label lblTskT3A1;
		private System.Windows.Forms.Label lblTskT3Q1;
		private System.Windows.Forms.Label lblTskT2A2;
		private System.Windows.Forms.Label lblTskT2Q2;
		private System.Windows.Forms.Label lblTskT2A1;
		private System.Windows.Forms.Label lblTskT2Q1;
		private System.Windows.Forms.Label lblTskT1A1;
		private System.Windows.Forms.Label lblTskT1Q1;
		/// <summary>
		/// InitializeComponent never assigns this, so it stays null and Dispose skips it; only the
		/// child controls get disposed.
		/// </summary>
		private System.ComponentModel.Container components = null;
		#endregion

		#region Constructor and Destructor

		/// <summary>
		/// Creating the control builds both pages, but the menu page is only raised when Load
		/// fires.
		/// </summary>
		public TaskPanel()
		{
			// Every control field is null until this runs, so nothing may touch them before it.
			InitializeComponent();
		}
		/// <summary>
		/// Disposes the designer container; the child controls are disposed through the base
		/// class's control collection.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Dispose(false) comes from finalization, when other managed objects must not be
			// touched; only Dispose(true) releases the container.
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Component Designer generated code
		/// <summary>
		/// Controls docked later in a Controls collection are laid out first, so each banner takes
		/// the top 56 pixels before its content panel fills the rest.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager res = new System.Resources.ResourceManager(typeof(TaskPanel));
			this.pnlMain = new System.Windows.Forms.Panel();
			this.lnkTskTutC = new System.Windows.Forms.LinkLabel();
			this.lnkTskTutB = new System.Windows.Forms.LinkLabel();
			this.lnkTskTutA = new System.Windows.Forms.LinkLabel();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.lblTskLearn = new System.Windows.Forms.Label();
			this.lnkTskUpdLibs = new System.Windows.Forms.LinkLabel();
			this.lnkTskComnErrs = new System.Windows.Forms.LinkLabel();
			this.lnkTskMissPlugs = new System.Windows.Forms.LinkLabel();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.lblTskTrouble = new System.Windows.Forms.Label();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.lnkTskOther = new System.Windows.Forms.LinkLabel();
			this.picTools = new System.Windows.Forms.PictureBox();
			this.picEditors = new System.Windows.Forms.PictureBox();
			this.picBrowsers = new System.Windows.Forms.PictureBox();
			this.lnkTskTools = new System.Windows.Forms.LinkLabel();
			this.lnkTskEdit = new System.Windows.Forms.LinkLabel();
			this.lnkTskBrowse = new System.Windows.Forms.LinkLabel();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.lblTskGameFor = new System.Windows.Forms.Label();
			this.lnkTSO = new System.Windows.Forms.LinkLabel();
			this.lnkSC4 = new System.Windows.Forms.LinkLabel();
			this.lnkTS2 = new System.Windows.Forms.LinkLabel();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.lblTskActions = new System.Windows.Forms.Label();
			this.pnlMainBanner = new System.Windows.Forms.Panel();
			this.lblTitle = new System.Windows.Forms.Label();
			this.picBG = new System.Windows.Forms.PictureBox();
			this.pnlTrouble = new System.Windows.Forms.Panel();
			this.pnlTroubleContent = new System.Windows.Forms.Panel();
			this.lnkTskT3A2 = new System.Windows.Forms.LinkLabel();
			this.lnkTskT3A1 = new System.Windows.Forms.LinkLabel();
			this.lblTskT3A1 = new System.Windows.Forms.Label();
			this.lblTskT3Q1 = new System.Windows.Forms.Label();
			this.lblTroubUpdLibs = new System.Windows.Forms.Label();
			this.lnkBack1 = new System.Windows.Forms.LinkLabel();
			this.lblTskT2A2 = new System.Windows.Forms.Label();
			this.lblTskT2Q2 = new System.Windows.Forms.Label();
			this.lblTroubComnErrs = new System.Windows.Forms.Label();
			this.lblTroubMissPlugs = new System.Windows.Forms.Label();
			this.lblTskT2A1 = new System.Windows.Forms.Label();
			this.lblTskT2Q1 = new System.Windows.Forms.Label();
			this.lnkDX9Update = new System.Windows.Forms.LinkLabel();
			this.lblTskT1A1 = new System.Windows.Forms.Label();
			this.lblTskT1Q1 = new System.Windows.Forms.Label();
			this.pnlTroubleBanner = new System.Windows.Forms.Panel();
			this.lblTroubTitle = new System.Windows.Forms.Label();
			this.pnlMain.SuspendLayout();
			this.pnlMainBanner.SuspendLayout();
			this.pnlTrouble.SuspendLayout();
			this.pnlTroubleContent.SuspendLayout();
			this.pnlTroubleBanner.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlMain
			// 
			this.pnlMain.AutoScroll = true;
			this.pnlMain.BackColor = System.Drawing.SystemColors.Control;
			this.pnlMain.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.pnlMain.Controls.Add(this.lnkTskTutC);
			this.pnlMain.Controls.Add(this.lnkTskTutB);
			this.pnlMain.Controls.Add(this.lnkTskTutA);
			this.pnlMain.Controls.Add(this.groupBox4);
			this.pnlMain.Controls.Add(this.lblTskLearn);
			this.pnlMain.Controls.Add(this.lnkTskUpdLibs);
			this.pnlMain.Controls.Add(this.lnkTskComnErrs);
			this.pnlMain.Controls.Add(this.lnkTskMissPlugs);
			this.pnlMain.Controls.Add(this.groupBox3);
			this.pnlMain.Controls.Add(this.lblTskTrouble);
			this.pnlMain.Controls.Add(this.pictureBox1);
			this.pnlMain.Controls.Add(this.lnkTskOther);
			this.pnlMain.Controls.Add(this.picTools);
			this.pnlMain.Controls.Add(this.picEditors);
			this.pnlMain.Controls.Add(this.picBrowsers);
			this.pnlMain.Controls.Add(this.lnkTskTools);
			this.pnlMain.Controls.Add(this.lnkTskEdit);
			this.pnlMain.Controls.Add(this.lnkTskBrowse);
			this.pnlMain.Controls.Add(this.groupBox1);
			this.pnlMain.Controls.Add(this.lblTskGameFor);
			this.pnlMain.Controls.Add(this.lnkTSO);
			this.pnlMain.Controls.Add(this.lnkSC4);
			this.pnlMain.Controls.Add(this.lnkTS2);
			this.pnlMain.Controls.Add(this.groupBox2);
			this.pnlMain.Controls.Add(this.lblTskActions);
			this.pnlMain.Controls.Add(this.pnlMainBanner);
			this.pnlMain.Controls.Add(this.picBG);
			this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlMain.ForeColor = System.Drawing.SystemColors.ActiveCaption;
			this.pnlMain.Location = new System.Drawing.Point(0, 0);
			this.pnlMain.Name = "pnlMain";
			this.pnlMain.Size = new System.Drawing.Size(800, 600);
			this.pnlMain.TabIndex = 0;
			this.pnlMain.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlMain_Paint);
			// 
			// lnkTskTutC
			// 
			this.lnkTskTutC.ActiveLinkColor = System.Drawing.SystemColors.Info;
			this.lnkTskTutC.BackColor = System.Drawing.Color.Transparent;
			this.lnkTskTutC.DisabledLinkColor = System.Drawing.SystemColors.ControlDark;
			this.lnkTskTutC.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lnkTskTutC.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lnkTskTutC.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lnkTskTutC.LinkColor = System.Drawing.SystemColors.ControlText;
			this.lnkTskTutC.Location = new System.Drawing.Point(280, 560);
			this.lnkTskTutC.Name = "lnkTskTutC";
			this.lnkTskTutC.Size = new System.Drawing.Size(248, 24);
			this.lnkTskTutC.TabIndex = 26;
			this.lnkTskTutC.TabStop = true;
			this.lnkTskTutC.Text = "Advanced Users and Developers";
			this.lnkTskTutC.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lnkTskTutC.VisitedLinkColor = System.Drawing.SystemColors.ControlText;
			this.lnkTskTutC.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkTutAdv_LinkClicked);
			// 
			// lnkTskTutB
			// 
			this.lnkTskTutB.ActiveLinkColor = System.Drawing.SystemColors.Info;
			this.lnkTskTutB.BackColor = System.Drawing.Color.Transparent;
			this.lnkTskTutB.DisabledLinkColor = System.Drawing.SystemColors.ControlDark;
			this.lnkTskTutB.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lnkTskTutB.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lnkTskTutB.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lnkTskTutB.LinkColor = System.Drawing.SystemColors.ControlText;
			this.lnkTskTutB.Location = new System.Drawing.Point(120, 560);
			this.lnkTskTutB.Name = "lnkTskTutB";
			this.lnkTskTutB.Size = new System.Drawing.Size(152, 24);
			this.lnkTskTutB.TabIndex = 25;
			this.lnkTskTutB.TabStop = true;
			this.lnkTskTutB.Text = "Intermediate Users";
			this.lnkTskTutB.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lnkTskTutB.VisitedLinkColor = System.Drawing.SystemColors.ControlText;
			this.lnkTskTutB.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkTutIntermed_LinkClicked);
			// 
			// lnkTskTutA
			// 
			this.lnkTskTutA.ActiveLinkColor = System.Drawing.SystemColors.Info;
			this.lnkTskTutA.BackColor = System.Drawing.Color.Transparent;
			this.lnkTskTutA.DisabledLinkColor = System.Drawing.SystemColors.ControlDark;
			this.lnkTskTutA.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lnkTskTutA.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lnkTskTutA.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lnkTskTutA.LinkColor = System.Drawing.SystemColors.ControlText;
			this.lnkTskTutA.Location = new System.Drawing.Point(8, 560);
			this.lnkTskTutA.Name = "lnkTskTutA";
			this.lnkTskTutA.Size = new System.Drawing.Size(104, 24);
			this.lnkTskTutA.TabIndex = 24;
			this.lnkTskTutA.TabStop = true;
			this.lnkTskTutA.Text = "Beginners";
			this.lnkTskTutA.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lnkTskTutA.VisitedLinkColor = System.Drawing.SystemColors.ControlText;
			this.lnkTskTutA.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkTutBeginner_LinkClicked);
			// 
			// groupBox4
			// 
			this.groupBox4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox4.BackColor = System.Drawing.Color.Transparent;
			this.groupBox4.ForeColor = System.Drawing.SystemColors.ControlText;
			this.groupBox4.Location = new System.Drawing.Point(0, 544);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(520, 8);
			this.groupBox4.TabIndex = 23;
			this.groupBox4.TabStop = false;
			// 
			// lblTskLearn
			// 
			this.lblTskLearn.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.lblTskLearn.BackColor = System.Drawing.Color.Transparent;
			this.lblTskLearn.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblTskLearn.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblTskLearn.Location = new System.Drawing.Point(8, 520);
			this.lblTskLearn.Name = "lblTskLearn";
			this.lblTskLearn.Size = new System.Drawing.Size(512, 23);
			this.lblTskLearn.TabIndex = 22;
			this.lblTskLearn.Text = "Learn RalroNo:";
			// 
			// lnkTskUpdLibs
			// 
			this.lnkTskUpdLibs.ActiveLinkColor = System.Drawing.SystemColors.Info;
			this.lnkTskUpdLibs.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.lnkTskUpdLibs.BackColor = System.Drawing.Color.Transparent;
			this.lnkTskUpdLibs.DisabledLinkColor = System.Drawing.SystemColors.ControlDark;
			this.lnkTskUpdLibs.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lnkTskUpdLibs.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lnkTskUpdLibs.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lnkTskUpdLibs.LinkColor = System.Drawing.SystemColors.ControlText;
			this.lnkTskUpdLibs.Location = new System.Drawing.Point(8, 488);
			this.lnkTskUpdLibs.Name = "lnkTskUpdLibs";
			this.lnkTskUpdLibs.Size = new System.Drawing.Size(512, 24);
			this.lnkTskUpdLibs.TabIndex = 21;
			this.lnkTskUpdLibs.TabStop = true;
			this.lnkTskUpdLibs.Text = "Update third-party resources to ensure proper execution of RalroNo";
			this.lnkTskUpdLibs.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lnkTskUpdLibs.VisitedLinkColor = System.Drawing.SystemColors.ControlText;
			this.lnkTskUpdLibs.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkUpdateLibs_LinkClicked);
			// 
			// lnkTskComnErrs
			// 
			this.lnkTskComnErrs.ActiveLinkColor = System.Drawing.SystemColors.Info;
			this.lnkTskComnErrs.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.lnkTskComnErrs.BackColor = System.Drawing.Color.Transparent;
			this.lnkTskComnErrs.DisabledLinkColor = System.Drawing.SystemColors.ControlDark;
			this.lnkTskComnErrs.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lnkTskComnErrs.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lnkTskComnErrs.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lnkTskComnErrs.LinkColor = System.Drawing.SystemColors.ControlText;
			this.lnkTskComnErrs.Location = new System.Drawing.Point(232, 464);
			this.lnkTskComnErrs.Name = "lnkTskComnErrs";
			this.lnkTskComnErrs.Size = new System.Drawing.Size(288, 24);
			this.lnkTskComnErrs.TabIndex = 20;
			this.lnkTskComnErrs.TabStop = true;
			this.lnkTskComnErrs.Text = "Work around common errors...";
			this.lnkTskComnErrs.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lnkTskComnErrs.VisitedLinkColor = System.Drawing.SystemColors.ControlText;
			this.lnkTskComnErrs.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkWorkArounds_LinkClicked);
			// 
			// lnkTskMissPlugs
			// 
			this.lnkTskMissPlugs.ActiveLinkColor = System.Drawing.SystemColors.Info;
			this.lnkTskMissPlugs.BackColor = System.Drawing.Color.Transparent;
			this.lnkTskMissPlugs.DisabledLinkColor = System.Drawing.SystemColors.ControlDark;
			this.lnkTskMissPlugs.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lnkTskMissPlugs.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lnkTskMissPlugs.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lnkTskMissPlugs.LinkColor = System.Drawing.SystemColors.ControlText;
			this.lnkTskMissPlugs.Location = new System.Drawing.Point(8, 464);
			this.lnkTskMissPlugs.Name = "lnkTskMissPlugs";
			this.lnkTskMissPlugs.Size = new System.Drawing.Size(216, 24);
			this.lnkTskMissPlugs.TabIndex = 19;
			this.lnkTskMissPlugs.TabStop = true;
			this.lnkTskMissPlugs.Text = "Find missing plugins...";
			this.lnkTskMissPlugs.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lnkTskMissPlugs.VisitedLinkColor = System.Drawing.SystemColors.ControlText;
			this.lnkTskMissPlugs.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkFindMissingPlugins_LinkClicked);
			// 
			// groupBox3
			// 
			this.groupBox3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox3.BackColor = System.Drawing.Color.Transparent;
			this.groupBox3.ForeColor = System.Drawing.SystemColors.ControlText;
			this.groupBox3.Location = new System.Drawing.Point(0, 448);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(520, 8);
			this.groupBox3.TabIndex = 18;
			this.groupBox3.TabStop = false;
			// 
			// lblTskTrouble
			// 
			this.lblTskTrouble.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.lblTskTrouble.BackColor = System.Drawing.Color.Transparent;
			this.lblTskTrouble.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblTskTrouble.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblTskTrouble.Location = new System.Drawing.Point(8, 424);
			this.lblTskTrouble.Name = "lblTskTrouble";
			this.lblTskTrouble.Size = new System.Drawing.Size(512, 23);
			this.lblTskTrouble.TabIndex = 17;
			this.lblTskTrouble.Text = "Troubleshoot and solve problems:";
			// 
			// pictureBox1
			// 
			this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
			this.pictureBox1.Image = ((System.Drawing.Image)(res.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(8, 368);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(48, 48);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.pictureBox1.TabIndex = 15;
			this.pictureBox1.TabStop = false;
			// 
			// lnkTskOther
			// 
			this.lnkTskOther.ActiveLinkColor = System.Drawing.SystemColors.Info;
			this.lnkTskOther.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.lnkTskOther.BackColor = System.Drawing.Color.Transparent;
			this.lnkTskOther.DisabledLinkColor = System.Drawing.SystemColors.ControlDark;
			this.lnkTskOther.Enabled = false;
			this.lnkTskOther.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lnkTskOther.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lnkTskOther.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lnkTskOther.LinkColor = System.Drawing.SystemColors.ControlText;
			this.lnkTskOther.Location = new System.Drawing.Point(64, 368);
			this.lnkTskOther.Name = "lnkTskOther";
			this.lnkTskOther.Size = new System.Drawing.Size(480, 48);
			this.lnkTskOther.TabIndex = 14;
			this.lnkTskOther.TabStop = true;
			this.lnkTskOther.Text = "Perform other tasks";
			this.lnkTskOther.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lnkTskOther.VisitedLinkColor = System.Drawing.SystemColors.ControlText;
			this.lnkTskOther.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkOtherTasks_LinkClicked);
			// 
			// picTools
			// 
			this.picTools.BackColor = System.Drawing.Color.Transparent;
			this.picTools.Image = ((System.Drawing.Image)(res.GetObject("picTools.Image")));
			this.picTools.Location = new System.Drawing.Point(8, 312);
			this.picTools.Name = "picTools";
			this.picTools.Size = new System.Drawing.Size(48, 48);
			this.picTools.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.picTools.TabIndex = 13;
			this.picTools.TabStop = false;
			// 
			// picEditors
			// 
			this.picEditors.BackColor = System.Drawing.Color.Transparent;
			this.picEditors.Image = ((System.Drawing.Image)(res.GetObject("picEditors.Image")));
			this.picEditors.Location = new System.Drawing.Point(8, 256);
			this.picEditors.Name = "picEditors";
			this.picEditors.Size = new System.Drawing.Size(48, 48);
			this.picEditors.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.picEditors.TabIndex = 12;
			this.picEditors.TabStop = false;
			// 
			// picBrowsers
			// 
			this.picBrowsers.BackColor = System.Drawing.Color.Transparent;
			this.picBrowsers.Image = ((System.Drawing.Image)(res.GetObject("picBrowsers.Image")));
			this.picBrowsers.Location = new System.Drawing.Point(8, 200);
			this.picBrowsers.Name = "picBrowsers";
			this.picBrowsers.Size = new System.Drawing.Size(48, 48);
			this.picBrowsers.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.picBrowsers.TabIndex = 11;
			this.picBrowsers.TabStop = false;
			// 
			// lnkTskTools
			// 
			this.lnkTskTools.ActiveLinkColor = System.Drawing.SystemColors.Info;
			this.lnkTskTools.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.lnkTskTools.BackColor = System.Drawing.Color.Transparent;
			this.lnkTskTools.DisabledLinkColor = System.Drawing.SystemColors.ControlDark;
			this.lnkTskTools.Enabled = false;
			this.lnkTskTools.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lnkTskTools.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lnkTskTools.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lnkTskTools.LinkColor = System.Drawing.SystemColors.ControlText;
			this.lnkTskTools.Location = new System.Drawing.Point(64, 312);
			this.lnkTskTools.Name = "lnkTskTools";
			this.lnkTskTools.Size = new System.Drawing.Size(560, 48);
			this.lnkTskTools.TabIndex = 10;
			this.lnkTskTools.TabStop = true;
			this.lnkTskTools.Text = "Use tools to perform basic tasks";
			this.lnkTskTools.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lnkTskTools.VisitedLinkColor = System.Drawing.SystemColors.ControlText;
			this.lnkTskTools.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkTools_LinkClicked);
			// 
			// lnkTskEdit
			// 
			this.lnkTskEdit.ActiveLinkColor = System.Drawing.SystemColors.Info;
			this.lnkTskEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.lnkTskEdit.BackColor = System.Drawing.Color.Transparent;
			this.lnkTskEdit.DisabledLinkColor = System.Drawing.SystemColors.ControlDark;
			this.lnkTskEdit.Enabled = false;
			this.lnkTskEdit.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lnkTskEdit.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lnkTskEdit.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lnkTskEdit.LinkColor = System.Drawing.SystemColors.ControlText;
			this.lnkTskEdit.Location = new System.Drawing.Point(64, 256);
			this.lnkTskEdit.Name = "lnkTskEdit";
			this.lnkTskEdit.Size = new System.Drawing.Size(560, 48);
			this.lnkTskEdit.TabIndex = 9;
			this.lnkTskEdit.TabStop = true;
			this.lnkTskEdit.Text = "Edit data in archive files";
			this.lnkTskEdit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lnkTskEdit.VisitedLinkColor = System.Drawing.SystemColors.ControlText;
			this.lnkTskEdit.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkEditors_LinkClicked);
			// 
			// lnkTskBrowse
			// 
			this.lnkTskBrowse.ActiveLinkColor = System.Drawing.SystemColors.Info;
			this.lnkTskBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.lnkTskBrowse.BackColor = System.Drawing.Color.Transparent;
			this.lnkTskBrowse.DisabledLinkColor = System.Drawing.SystemColors.ControlDark;
			this.lnkTskBrowse.Enabled = false;
			this.lnkTskBrowse.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lnkTskBrowse.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lnkTskBrowse.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lnkTskBrowse.LinkColor = System.Drawing.SystemColors.ControlText;
			this.lnkTskBrowse.Location = new System.Drawing.Point(64, 200);
			this.lnkTskBrowse.Name = "lnkTskBrowse";
			this.lnkTskBrowse.Size = new System.Drawing.Size(560, 48);
			this.lnkTskBrowse.TabIndex = 8;
			this.lnkTskBrowse.TabStop = true;
			this.lnkTskBrowse.Text = "Browse archive files";
			this.lnkTskBrowse.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lnkTskBrowse.VisitedLinkColor = System.Drawing.SystemColors.ControlText;
			this.lnkTskBrowse.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkBrowsers_LinkClicked);
			// 
			// groupBox1
			// 
			this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox1.BackColor = System.Drawing.Color.Transparent;
			this.groupBox1.ForeColor = System.Drawing.SystemColors.ControlText;
			this.groupBox1.Location = new System.Drawing.Point(0, 88);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(512, 8);
			this.groupBox1.TabIndex = 2;
			this.groupBox1.TabStop = false;
			// 
			// lblTskGameFor
			// 
			this.lblTskGameFor.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.lblTskGameFor.BackColor = System.Drawing.Color.Transparent;
			this.lblTskGameFor.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblTskGameFor.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblTskGameFor.Location = new System.Drawing.Point(8, 64);
			this.lblTskGameFor.Name = "lblTskGameFor";
			this.lblTskGameFor.Size = new System.Drawing.Size(784, 24);
			this.lblTskGameFor.TabIndex = 1;
			this.lblTskGameFor.Text = "Choose the game you wish to view or edit data for:";
			// 
			// lnkTSO
			// 
			this.lnkTSO.ActiveLinkColor = System.Drawing.SystemColors.Info;
			this.lnkTSO.BackColor = System.Drawing.Color.Transparent;
			this.lnkTSO.DisabledLinkColor = System.Drawing.SystemColors.ControlDark;
			this.lnkTSO.Enabled = false;
			this.lnkTSO.Font = new System.Drawing.Font("Microsoft Sans Serif", 25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lnkTSO.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lnkTSO.Image = ((System.Drawing.Image)(res.GetObject("lnkTSO.Image")));
			this.lnkTSO.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lnkTSO.LinkColor = System.Drawing.SystemColors.ControlText;
			this.lnkTSO.Location = new System.Drawing.Point(424, 104);
			this.lnkTSO.Name = "lnkTSO";
			this.lnkTSO.Size = new System.Drawing.Size(248, 48);
			this.lnkTSO.TabIndex = 7;
			this.lnkTSO.TabStop = true;
			this.lnkTSO.Text = "Sims Online";
			this.lnkTSO.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lnkTSO.VisitedLinkColor = System.Drawing.SystemColors.ControlText;
			// 
			// lnkSC4
			// 
			this.lnkSC4.ActiveLinkColor = System.Drawing.SystemColors.Info;
			this.lnkSC4.BackColor = System.Drawing.Color.Transparent;
			this.lnkSC4.DisabledLinkColor = System.Drawing.SystemColors.ControlDark;
			this.lnkSC4.Font = new System.Drawing.Font("Microsoft Sans Serif", 25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lnkSC4.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lnkSC4.Image = ((System.Drawing.Image)(res.GetObject("lnkSC4.Image")));
			this.lnkSC4.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lnkSC4.LinkColor = System.Drawing.SystemColors.ControlText;
			this.lnkSC4.Location = new System.Drawing.Point(200, 104);
			this.lnkSC4.Name = "lnkSC4";
			this.lnkSC4.Size = new System.Drawing.Size(216, 48);
			this.lnkSC4.TabIndex = 6;
			this.lnkSC4.TabStop = true;
			this.lnkSC4.Text = "SimCity 4";
			this.lnkSC4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lnkSC4.VisitedLinkColor = System.Drawing.SystemColors.ControlText;
			// 
			// lnkTS2
			// 
			this.lnkTS2.ActiveLinkColor = System.Drawing.SystemColors.Info;
			this.lnkTS2.BackColor = System.Drawing.Color.Transparent;
			this.lnkTS2.DisabledLinkColor = System.Drawing.SystemColors.ControlDark;
			this.lnkTS2.Font = new System.Drawing.Font("Microsoft Sans Serif", 25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lnkTS2.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lnkTS2.Image = ((System.Drawing.Image)(res.GetObject("lnkTS2.Image")));
			this.lnkTS2.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lnkTS2.LinkColor = System.Drawing.SystemColors.ControlText;
			this.lnkTS2.Location = new System.Drawing.Point(8, 104);
			this.lnkTS2.Name = "lnkTS2";
			this.lnkTS2.Size = new System.Drawing.Size(184, 48);
			this.lnkTS2.TabIndex = 5;
			this.lnkTS2.TabStop = true;
			this.lnkTS2.Text = "Sims 2";
			this.lnkTS2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lnkTS2.VisitedLinkColor = System.Drawing.SystemColors.ControlText;
			// 
			// groupBox2
			// 
			this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox2.BackColor = System.Drawing.Color.Transparent;
			this.groupBox2.ForeColor = System.Drawing.SystemColors.ControlText;
			this.groupBox2.Location = new System.Drawing.Point(0, 184);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(520, 8);
			this.groupBox2.TabIndex = 4;
			this.groupBox2.TabStop = false;
			// 
			// lblTskActions
			// 
			this.lblTskActions.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.lblTskActions.BackColor = System.Drawing.Color.Transparent;
			this.lblTskActions.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblTskActions.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblTskActions.Location = new System.Drawing.Point(8, 160);
			this.lblTskActions.Name = "lblTskActions";
			this.lblTskActions.Size = new System.Drawing.Size(512, 24);
			this.lblTskActions.TabIndex = 3;
			this.lblTskActions.Text = "Choose the kind of action you wish to do:";
			// 
			// pnlMainBanner
			// 
			this.pnlMainBanner.BackColor = System.Drawing.SystemColors.ControlDark;
			this.pnlMainBanner.Controls.Add(this.lblTitle);
			this.pnlMainBanner.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlMainBanner.Location = new System.Drawing.Point(0, 0);
			this.pnlMainBanner.Name = "pnlMainBanner";
			this.pnlMainBanner.Size = new System.Drawing.Size(796, 56);
			this.pnlMainBanner.TabIndex = 0;
			this.pnlMainBanner.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlMainBanner_Paint);
			// 
			// lblTitle
			// 
			this.lblTitle.BackColor = System.Drawing.Color.Transparent;
			this.lblTitle.Dock = System.Windows.Forms.DockStyle.Right;
			this.lblTitle.Font = new System.Drawing.Font("Arial", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblTitle.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.lblTitle.Location = new System.Drawing.Point(68, 0);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(728, 56);
			this.lblTitle.TabIndex = 0;
			this.lblTitle.Text = "RalroNo Tasks";
			this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// picBG
			// 
			this.picBG.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right) 
				| System.Windows.Forms.AnchorStyles.Bottom)));
			this.picBG.BackColor = System.Drawing.Color.Transparent;
			this.picBG.Image = ((System.Drawing.Image)(res.GetObject("picBG.Image")));
			this.picBG.Location = new System.Drawing.Point(524, 340);
			this.picBG.Name = "picBG";
			this.picBG.Size = new System.Drawing.Size(272, 256);
			this.picBG.TabIndex = 16;
			this.picBG.TabStop = false;
			// 
			// pnlTrouble
			// 
			this.pnlTrouble.BackColor = System.Drawing.SystemColors.Control;
			this.pnlTrouble.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.pnlTrouble.Controls.Add(this.pnlTroubleContent);
			this.pnlTrouble.Controls.Add(this.pnlTroubleBanner);
			this.pnlTrouble.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlTrouble.Location = new System.Drawing.Point(0, 0);
			this.pnlTrouble.Name = "pnlTrouble";
			this.pnlTrouble.Size = new System.Drawing.Size(800, 600);
			this.pnlTrouble.TabIndex = 1;
			this.pnlTrouble.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlTrouble_Paint);
			// 
			// pnlTroubleContent
			// 
			this.pnlTroubleContent.AutoScroll = true;
			this.pnlTroubleContent.BackColor = System.Drawing.Color.Transparent;
			this.pnlTroubleContent.Controls.Add(this.lnkTskT3A2);
			this.pnlTroubleContent.Controls.Add(this.lnkTskT3A1);
			this.pnlTroubleContent.Controls.Add(this.lblTskT3A1);
			this.pnlTroubleContent.Controls.Add(this.lblTskT3Q1);
			this.pnlTroubleContent.Controls.Add(this.lblTroubUpdLibs);
			this.pnlTroubleContent.Controls.Add(this.lnkBack1);
			this.pnlTroubleContent.Controls.Add(this.lblTskT2A2);
			this.pnlTroubleContent.Controls.Add(this.lblTskT2Q2);
			this.pnlTroubleContent.Controls.Add(this.lblTroubComnErrs);
			this.pnlTroubleContent.Controls.Add(this.lblTroubMissPlugs);
			this.pnlTroubleContent.Controls.Add(this.lblTskT2A1);
			this.pnlTroubleContent.Controls.Add(this.lblTskT2Q1);
			this.pnlTroubleContent.Controls.Add(this.lnkDX9Update);
			this.pnlTroubleContent.Controls.Add(this.lblTskT1A1);
			this.pnlTroubleContent.Controls.Add(this.lblTskT1Q1);
			this.pnlTroubleContent.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlTroubleContent.Location = new System.Drawing.Point(0, 56);
			this.pnlTroubleContent.Name = "pnlTroubleContent";
			this.pnlTroubleContent.Size = new System.Drawing.Size(796, 540);
			this.pnlTroubleContent.TabIndex = 2;
			// 
			// lnkTskT3A2
			// 
			this.lnkTskT3A2.ActiveLinkColor = System.Drawing.SystemColors.Info;
			this.lnkTskT3A2.DisabledLinkColor = System.Drawing.SystemColors.ControlDarkDark;
			this.lnkTskT3A2.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lnkTskT3A2.LinkColor = System.Drawing.SystemColors.ControlText;
			this.lnkTskT3A2.Location = new System.Drawing.Point(216, 424);
			this.lnkTskT3A2.Name = "lnkTskT3A2";
			this.lnkTskT3A2.Size = new System.Drawing.Size(232, 16);
			this.lnkTskT3A2.TabIndex = 15;
			this.lnkTskT3A2.TabStop = true;
			this.lnkTskT3A2.Text = "Get Service Pack 1 for .NET v1.1";
			this.lnkTskT3A2.VisitedLinkColor = System.Drawing.SystemColors.ControlText;
			this.lnkTskT3A2.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkDOTNETSP1_LinkClicked);
			// 
			// lnkTskT3A1
			// 
			this.lnkTskT3A1.ActiveLinkColor = System.Drawing.SystemColors.Info;
			this.lnkTskT3A1.DisabledLinkColor = System.Drawing.SystemColors.ControlDarkDark;
			this.lnkTskT3A1.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lnkTskT3A1.LinkColor = System.Drawing.SystemColors.ControlText;
			this.lnkTskT3A1.Location = new System.Drawing.Point(8, 424);
			this.lnkTskT3A1.Name = "lnkTskT3A1";
			this.lnkTskT3A1.Size = new System.Drawing.Size(200, 16);
			this.lnkTskT3A1.TabIndex = 14;
			this.lnkTskT3A1.TabStop = true;
			this.lnkTskT3A1.Text = "Get .NET Framework v1.1";
			this.lnkTskT3A1.VisitedLinkColor = System.Drawing.SystemColors.ControlText;
			this.lnkTskT3A1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkDOTNETFull_LinkClicked);
			// 
			// lblTskT3A1
			// 
			this.lblTskT3A1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.lblTskT3A1.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblTskT3A1.Location = new System.Drawing.Point(8, 384);
			this.lblTskT3A1.Name = "lblTskT3A1";
			this.lblTskT3A1.Size = new System.Drawing.Size(780, 40);
			this.lblTskT3A1.TabIndex = 13;
			this.lblTskT3A1.Text = "This is usually encountered when you do not have the Microsoft .NET Framework ver" +
				"sion 1.1 installed. To run RalroNo, you need the latest edition of the .NET v1.1 " +
				"Runtime. You can find links below to the latest version of the runtime, and serv" +
				"ice packs.";
			// 
			// lblTskT3Q1
			// 
			this.lblTskT3Q1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.lblTskT3Q1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblTskT3Q1.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblTskT3Q1.Location = new System.Drawing.Point(8, 360);
			this.lblTskT3Q1.Name = "lblTskT3Q1";
			this.lblTskT3Q1.Size = new System.Drawing.Size(780, 24);
			this.lblTskT3Q1.TabIndex = 12;
			this.lblTskT3Q1.Text = "1: I get \"Application Error\" when I run RalroNo, and it doesn\'t start.";
			this.lblTskT3Q1.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// lblTroubUpdLibs
			// 
			this.lblTroubUpdLibs.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.lblTroubUpdLibs.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblTroubUpdLibs.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblTroubUpdLibs.Location = new System.Drawing.Point(8, 344);
			this.lblTroubUpdLibs.Name = "lblTroubUpdLibs";
			this.lblTroubUpdLibs.Size = new System.Drawing.Size(784, 16);
			this.lblTroubUpdLibs.TabIndex = 11;
			this.lblTroubUpdLibs.Text = "Update third-party libraries to ensure RalroNo executes";
			this.lblTroubUpdLibs.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// lnkBack1
			// 
			this.lnkBack1.ActiveLinkColor = System.Drawing.SystemColors.Info;
			this.lnkBack1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.lnkBack1.DisabledLinkColor = System.Drawing.SystemColors.ControlDarkDark;
			this.lnkBack1.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lnkBack1.LinkColor = System.Drawing.SystemColors.ControlText;
			this.lnkBack1.Location = new System.Drawing.Point(728, 516);
			this.lnkBack1.Name = "lnkBack1";
			this.lnkBack1.Size = new System.Drawing.Size(56, 16);
			this.lnkBack1.TabIndex = 10;
			this.lnkBack1.TabStop = true;
			this.lnkBack1.Text = "Back";
			this.lnkBack1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.lnkBack1.VisitedLinkColor = System.Drawing.SystemColors.ControlText;
			this.lnkBack1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkBack1_LinkClicked);
			// 
			// lblTskT2A2
			// 
			this.lblTskT2A2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.lblTskT2A2.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblTskT2A2.Location = new System.Drawing.Point(8, 296);
			this.lblTskT2A2.Name = "lblTskT2A2";
			this.lblTskT2A2.Size = new System.Drawing.Size(780, 40);
			this.lblTskT2A2.TabIndex = 9;
			this.lblTskT2A2.Text = "RalroNo sometimes has a hard time working with read-only files. If the file that a" +
				" plugin hung up on is read-only, make it read/write, and try again. This could a" +
				"lso be caused if RalroNo encounters a corrupted file, or a file in a format that " +
				"RalroNo does not recognize. The latter reasons are more rare.";
			// 
			// lblTskT2Q2
			// 
			this.lblTskT2Q2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.lblTskT2Q2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblTskT2Q2.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblTskT2Q2.Location = new System.Drawing.Point(8, 264);
			this.lblTskT2Q2.Name = "lblTskT2Q2";
			this.lblTskT2Q2.Size = new System.Drawing.Size(780, 24);
			this.lblTskT2Q2.TabIndex = 8;
			this.lblTskT2Q2.Text = "2: I get an error every time I run a plugin that updates many files. The files c" +
				"hanged before the error updated correctly. What happened?";
			this.lblTskT2Q2.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// lblTroubComnErrs
			// 
			this.lblTroubComnErrs.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.lblTroubComnErrs.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblTroubComnErrs.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblTroubComnErrs.Location = new System.Drawing.Point(8, 160);
			this.lblTroubComnErrs.Name = "lblTroubComnErrs";
			this.lblTroubComnErrs.Size = new System.Drawing.Size(784, 16);
			this.lblTroubComnErrs.TabIndex = 7;
			this.lblTroubComnErrs.Text = "Work around common problems";
			this.lblTroubComnErrs.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// lblTroubMissPlugs
			// 
			this.lblTroubMissPlugs.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.lblTroubMissPlugs.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblTroubMissPlugs.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblTroubMissPlugs.Location = new System.Drawing.Point(8, 8);
			this.lblTroubMissPlugs.Name = "lblTroubMissPlugs";
			this.lblTroubMissPlugs.Size = new System.Drawing.Size(784, 16);
			this.lblTroubMissPlugs.TabIndex = 6;
			this.lblTroubMissPlugs.Text = "Find missing plugins";
			this.lblTroubMissPlugs.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// lblTskT2A1
			// 
			this.lblTskT2A1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.lblTskT2A1.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblTskT2A1.Location = new System.Drawing.Point(8, 208);
			this.lblTskT2A1.Name = "lblTskT2A1";
			this.lblTskT2A1.Size = new System.Drawing.Size(780, 48);
			this.lblTskT2A1.TabIndex = 4;
			this.lblTskT2A1.Text = "This error is non-fatal, and non-destructive. Its caused by a bug in the .NET Fram" +
				"eworks integration with Windows Visual Styles. You can safely continue past this" +
				" error and try whatever you were doing again. ";
			// 
			// lblTskT2Q1
			// 
			this.lblTskT2Q1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.lblTskT2Q1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblTskT2Q1.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblTskT2Q1.Location = new System.Drawing.Point(8, 176);
			this.lblTskT2Q1.Name = "lblTskT2Q1";
			this.lblTskT2Q1.Size = new System.Drawing.Size(780, 24);
			this.lblTskT2Q1.TabIndex = 3;
			this.lblTskT2Q1.Text = "1: I always get an error with \"SEHException\" in it. Whats wrong, and why am I get" +
				"ting this error?";
			this.lblTskT2Q1.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// lnkDX9Update
			// 
			this.lnkDX9Update.ActiveLinkColor = System.Drawing.SystemColors.Info;
			this.lnkDX9Update.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.lnkDX9Update.DisabledLinkColor = System.Drawing.SystemColors.ControlDarkDark;
			this.lnkDX9Update.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lnkDX9Update.LinkColor = System.Drawing.SystemColors.ControlText;
			this.lnkDX9Update.Location = new System.Drawing.Point(8, 128);
			this.lnkDX9Update.Name = "lnkDX9Update";
			this.lnkDX9Update.Size = new System.Drawing.Size(784, 23);
			this.lnkDX9Update.TabIndex = 2;
			this.lnkDX9Update.TabStop = true;
			this.lnkDX9Update.Text = "Get the Microsoft DirectX 9 April 2005 Update";
			this.lnkDX9Update.VisitedLinkColor = System.Drawing.SystemColors.ControlText;
			this.lnkDX9Update.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkDX9Update_LinkClicked);
			// 
			// lblTskT1A1
			// 
			this.lblTskT1A1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.lblTskT1A1.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblTskT1A1.Location = new System.Drawing.Point(8, 56);
			this.lblTskT1A1.Name = "lblTskT1A1";
			this.lblTskT1A1.Size = new System.Drawing.Size(780, 72);
			this.lblTskT1A1.TabIndex = 1;
			this.lblTskT1A1.Text = "This can be caused by several things. Some plugins that you\'ll hear about may not" +
				" be included in the initial RalroNo download. If your not absolutly certain that" +
				" you have the plugin installed, go to www.tool-home.example to find and download the " +
				"plugin. If your certain the plugin is installed, you may need a third-party libr" +
				"ary. Many of the plugins that come with RalroNo require the DirectX 9 April 2005 u" +
				"pdate. Without this update, many plugins that rely on it will fail to load. Down" +
				"load the update, and try again.";
			// 
			// lblTskT1Q1
			// 
			this.lblTskT1Q1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.lblTskT1Q1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblTskT1Q1.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblTskT1Q1.Location = new System.Drawing.Point(8, 24);
			this.lblTskT1Q1.Name = "lblTskT1Q1";
			this.lblTskT1Q1.Size = new System.Drawing.Size(780, 24);
			this.lblTskT1Q1.TabIndex = 0;
			this.lblTskT1Q1.Text = "1: A lot of plugins that are supposed to be included with RalroNo are missing. How" +
				" to I get them to show up?";
			this.lblTskT1Q1.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// pnlTroubleBanner
			// 
			this.pnlTroubleBanner.BackColor = System.Drawing.SystemColors.ControlDark;
			this.pnlTroubleBanner.Controls.Add(this.lblTroubTitle);
			this.pnlTroubleBanner.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlTroubleBanner.Location = new System.Drawing.Point(0, 0);
			this.pnlTroubleBanner.Name = "pnlTroubleBanner";
			this.pnlTroubleBanner.Size = new System.Drawing.Size(796, 56);
			this.pnlTroubleBanner.TabIndex = 1;
			this.pnlTroubleBanner.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlTroubleBanner_Paint);
			// 
			// lblTroubTitle
			// 
			this.lblTroubTitle.BackColor = System.Drawing.Color.Transparent;
			this.lblTroubTitle.Dock = System.Windows.Forms.DockStyle.Right;
			this.lblTroubTitle.Font = new System.Drawing.Font("Arial", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblTroubTitle.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.lblTroubTitle.Location = new System.Drawing.Point(60, 0);
			this.lblTroubTitle.Name = "lblTroubTitle";
			this.lblTroubTitle.Size = new System.Drawing.Size(736, 56);
			this.lblTroubTitle.TabIndex = 0;
			this.lblTroubTitle.Text = "Troubleshooting RalroNo";
			this.lblTroubTitle.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// TaskPanel
			// 
			this.Controls.Add(this.pnlTrouble);
			this.Controls.Add(this.pnlMain);
			this.Name = "TaskPanel";
			this.Size = new System.Drawing.Size(800, 600);
			this.Load += new System.EventHandler(this.TaskPanel_Load);
			this.pnlMain.ResumeLayout(false);
			this.pnlMainBanner.ResumeLayout(false);
			this.pnlTrouble.ResumeLayout(false);
			this.pnlTroubleContent.ResumeLayout(false);
			this.pnlTroubleBanner.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region Links

		/// <summary>
		/// Raising pnlTrouble covers pnlMain because both fill the same client area; lnkBack1
		/// reverses this.
		/// </summary>
		private void lnkFindMissingPlugins_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// The three troubleshooting links all bring up the same page; the page itself holds
			// the sections for plugins, errors and libraries.
			this.pnlTrouble.BringToFront();
		}

		private void lnkWorkArounds_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			this.pnlTrouble.BringToFront();
		}

		private void lnkUpdateLibs_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			this.pnlTrouble.BringToFront();
		}

		private void lnkBrowsers_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
		}

		private void lnkEditors_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
		}

		private void lnkTools_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
		}

		private void lnkOtherTasks_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
		}
		#endregion

		private void lnkDX9Update_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// Help.ShowHelp with a URL opens it in the system's default browser.
			Help.ShowHelp(this, "http://www.microsoft.com/downloads/details.aspx?FamilyID=402111c4-6478-46c1-bbd9-1bf9fcce52f4&displaylang=en");
		}

		/// <summary>
		/// Paints the main page background as a horizontal gradient from the blended color to
		/// ControlDark.
		/// </summary>
		private void pnlMain_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			// This is to allow SEHExceptions to be captured with a try-catch block.
			try{
			// The empty catch swallows anything thrown while painting, so a failed paint leaves
			// the panel as it was instead of ending the event.
			Graphics g = e.Graphics;
			// The end color is a blend of ControlDark and Control with 128 as the weight, so the
			// gradient follows the user's system color scheme.
			Color midcolor=ColorTools.CalculateColor(SystemColors.ControlDark,SystemColors.Control,128);
			// The brush and fill rectangle come from pnlMain for every panel, so all four
			// backgrounds share one gradient span, and the banners match the page under them.
			LinearGradientBrush br=new LinearGradientBrush(pnlMain.ClientRectangle,
														midcolor,
														SystemColors.ControlDark,
														LinearGradientMode.Horizontal);
			// The whole client rectangle is filled, not just e.ClipRectangle; Graphics still clips
			// to the invalidated region. For example, an 800x600 control with a Fixed3D border
			// gives a 796x596 client area, so the gradient spans x from 0 to 796.
			g.FillRectangle(br, pnlMain.ClientRectangle);
			}catch{}
		}

		/// <summary>
		/// The banner runs the gradient the other way, from ControlDark to the blended color, so it
		/// stands out against the page below.
		/// </summary>
		private void pnlMainBanner_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			// This is to allow SEHExceptions to be captured with a try-catch block.
			try{
				Graphics g = e.Graphics;
				// This is the same blend the page uses, but here it is the end color; at the
				// banner's right edge it meets the page's left-edge color.
				Color edgeColor=ColorTools.CalculateColor(SystemColors.ControlDark,SystemColors.Control,128);

				// The banner is only 56 pixels high, but a horizontal gradient's color at a given
				// x does not depend on height. Using pnlMain's wider rectangle lines the banner's
				// stops up with the page beneath it, since the banner sits at (0,0) inside that
				// page.
				LinearGradientBrush br=new LinearGradientBrush(pnlMain.ClientRectangle,
					SystemColors.ControlDark,
					edgeColor,
					LinearGradientMode.Horizontal);

				g.FillRectangle(br, pnlMain.ClientRectangle);

			}catch{}
		}

		/// <summary>
		/// The troubleshooting page is painted with the same colors and direction as the main page
		/// so the two look alike when switched.
		/// </summary>
		private void pnlTrouble_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			// This is to allow SEHExceptions to be captured with a try-catch block.
			try{
				// pnlTrouble is sized by the same Fill docking and border as pnlMain, so borrowing
				// pnlMain's client rectangle gives matching gradient stops on both pages.
				Graphics g = e.Graphics;
			Color midcolor=ColorTools.CalculateColor(SystemColors.ControlDark,SystemColors.Control,128);
			LinearGradientBrush br=new LinearGradientBrush(pnlMain.ClientRectangle,
				midcolor,
				SystemColors.ControlDark,
				LinearGradientMode.Horizontal);
			g.FillRectangle(br, pnlMain.ClientRectangle);

			}catch{}
		}

		/// <summary>
		/// The troubleshooting banner uses the same reversed gradient as the main banner.
		/// </summary>
		private void pnlTroubleBanner_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			// This is to allow SEHExceptions to be captured with a try-catch block.
			try{
				Graphics g = e.Graphics;
				Color edgeColor=ColorTools.CalculateColor(SystemColors.ControlDark,SystemColors.Control,128);

				// pnlTroubleBanner sits at (0,0) inside pnlTrouble, so this rectangle lines up
				// with the page gradient there just as the main banner does on pnlMain.
				LinearGradientBrush br=new LinearGradientBrush(pnlMain.ClientRectangle,
					SystemColors.ControlDark,
					edgeColor,
					LinearGradientMode.Horizontal);

				g.FillRectangle(br, pnlMain.ClientRectangle);

			}catch{}
		}

		private void lnkBack1_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// Returns to the main page by raising it over pnlTrouble; neither panel is ever
			// hidden, only reordered.
			pnlMain.BringToFront();
		}

		private void TaskPanel_Load(object sender, System.EventArgs e)
		{
			// Both pages dock Fill in the same space and pnlTrouble is added first, so without
			// this call the troubleshooting page could be the one on top when the control first
			// loads.
			pnlMain.BringToFront();
		}

		/// <summary>
		/// The tutorial links sit at the bottom of the menu page under the "Learn" heading.
		/// </summary>
		private void lnkTutBeginner_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// The three tutorial links open one page and differ only in the anchor that selects
			// the section.
			Help.ShowHelp(this, "http://www.tool-home.example/tutorials/default.aspx#beginner");
		}

		private void lnkTutIntermed_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			Help.ShowHelp(this, "http://www.tool-home.example/tutorials/default.aspx#intermediate");

		}

		private void lnkTutAdv_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			Help.ShowHelp(this, "http://www.tool-home.example/tutorials/default.aspx#advanced");
		}

		/// <summary>
		/// This handler belongs to the first download link under the third troubleshooting
		/// question. It opens a fixed address through the same Help.ShowHelp call as the other web
		/// links.
		/// </summary>
		private void lnkDOTNETFull_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			Help.ShowHelp(this, "http://www.microsoft.com/downloads/details.aspx?FamilyId=262D25E3-F589-4842-8157-034D1E7CF3A3&displaylang=en");
		}

		/// <summary>
		/// This is the second download link under the same question, beside the runtime link.
		/// </summary>
		private void lnkDOTNETSP1_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			Help.ShowHelp(this, "http://www.microsoft.com/downloads/details.aspx?familyid=a8f5654f-088e-40b2-bbdb-a83353618b38&displaylang=en");
		}

		#region IRalroNoLocalizable Members

		/// <summary>
		/// Sets every caption on both pages from localRM. GetString returns null for a key the
		/// resources lack, which leaves that control with no text.
		/// </summary>
		public void ApplyLocalization(ResourceManager localRM, string lang)
		{
			// An empty lang leaves the thread's UI culture as it is, so the lookups below use
			// whatever culture is already current; any other value must be a culture name
			// CultureInfo accepts, or the constructor throws before any caption is changed.
			if (lang != string.Empty)
				System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(lang);
			// The title label reads the key "lblDGTasks", which differs from its control name;
			// rename keys and controls together or captions go blank.
			lblTitle.Text = localRM.GetString("lblDGTasks");
			// Each menu-page caption reads the key that equals its control's Name, so adding a
			// control here means adding a resource with that exact name.
			lblTskGameFor.Text = localRM.GetString("lblTskGameFor");
			lblTskActions.Text = localRM.GetString("lblTskActions");
			lblTskTrouble.Text = localRM.GetString("lblTskTrouble");
			lblTskLearn.Text = localRM.GetString("lblTskLearn");
			lnkTskBrowse.Text = localRM.GetString("lnkTskBrowse");
			lnkTskEdit.Text = localRM.GetString("lnkTskEdit");
			lnkTskTools.Text = localRM.GetString("lnkTskTools");
			lnkTskOther.Text = localRM.GetString("lnkTskOther");
			lnkTskMissPlugs.Text = localRM.GetString("lnkTskMissPlugs");
			lnkTskComnErrs.Text = localRM.GetString("lnkTskComnErrs");
			lnkTskUpdLibs.Text = localRM.GetString("lnkTskUpdLibs");
			lnkTskTutA.Text = localRM.GetString("lnkTskTutA");
			lnkTskTutB.Text = localRM.GetString("lnkTskTutB");
			lnkTskTutC.Text = localRM.GetString("lnkTskTutC");

			// From here on the troubleshooting page is filled. It is set even while hidden behind
			// the menu page, so it is already localized when brought to the front.
			lblTroubTitle.Text = localRM.GetString("lblTroubTitle");
			// The troubleshooting section headings reuse the keys of the matching links on the
			// main page, so a link and its heading always show the same localized text.
			lblTroubMissPlugs.Text = localRM.GetString("lnkTskMissPlugs");
			// Each question label's key ends in Q and a number, and each answer's in A and a
			// number. The digit after T matches the section: T1 is missing plugins, T2 is common
			// errors, T3 is library updates.
			lblTskT1Q1.Text = localRM.GetString("lblTskT1Q1");
			lblTskT1A1.Text = localRM.GetString("lblTskT1A1");
			// The DirectX download link takes its caption from the key named after lnkTskT1A1, not
			// from a key of its own.
			lnkDX9Update.Text = localRM.GetString("lnkTskT1A1");
			// This heading shares its key with the menu page's common-errors link, as the
			// missing-plugins heading does.
			lblTroubComnErrs.Text = localRM.GetString("lnkTskComnErrs");
			lblTskT2Q1.Text = localRM.GetString("lblTskT2Q1");
			lblTskT2A1.Text = localRM.GetString("lblTskT2A1");
			lblTskT2Q2.Text = localRM.GetString("lblTskT2Q2");
			lblTskT2A2.Text = localRM.GetString("lblTskT2A2");
			// This heading shares its key with the menu page's update-libraries link.
			lblTroubUpdLibs.Text = localRM.GetString("lnkTskUpdLibs");
			lblTskT3Q1.Text = localRM.GetString("lblTskT3Q1");
			lblTskT3A1.Text = localRM.GetString("lblTskT3A1");
			// Unlike lnkDX9Update, these two download links read keys named after themselves.
			lnkTskT3A1.Text = localRM.GetString("lnkTskT3A1");
			lnkTskT3A2.Text = localRM.GetString("lnkTskT3A2");
			// The Back caption uses the shared "stdBack" key rather than one specific to this
			// panel.
			lnkBack1.Text = localRM.GetString("stdBack");

		}

		/// <summary>
		/// Overload used when only a resource manager is supplied.
		/// </summary>
		public void ApplyLocalization(ResourceManager localRM)
		{
			// Localizes without switching the UI culture, since the empty string skips the culture
			// change above.
			this.ApplyLocalization(localRM, string.Empty);
		}

		public void ApplyLocalization(string lang)
		{
		}

		public void ApplyLocalization()
		{
		}
		#endregion
	}
}
