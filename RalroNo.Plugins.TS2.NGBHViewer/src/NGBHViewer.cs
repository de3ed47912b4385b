/*
 * Shows the contents of an NGBH resource from a DBPF package in read-only controls, and lets the
 * user revert it to its stored bytes. The host must set CurrentDBPF before SelectedFile, because
 * SelectedFile looks the subfile up in that package. SelectedFile loads the subfile, checks that
 * its object is an NGBH and calls PopulateViewer, which fills the header boxes, the university
 * group and the Lots, Families and Sims lists. Choosing an entry in one of those lists fills the
 * two item lists from that group, and choosing an item fills its token, flags and property boxes.
 * The name button reads character packages, person-data and string-table resources into three
 * dictionaries, then rebuilds the lists with names. The fields flagInitialize and flagChangeList
 * make the selection handlers ignore events raised while lists are being refilled.
 */
using System;
using System.ComponentModel;
using System.Collections.Specialized;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using RalroNo.DBPF.IO;
using RalroNo.Types.TS2;
using RalroNo.Support.XML;

namespace RalroNo.Plugins.TS2
{
	/// <summary>
	/// Serves as both the plugin descriptor and the viewer control; ViewerInterface hands the host
	/// this same instance.
	/// </summary>
	public class NGBHViewer : RalroNo.Plugins.RalroNoControl, IRalroNoPlugin, IRalroNoViewer
	{
		private System.Windows.Forms.Label lblVersion;
		private System.Windows.Forms.Button btnRevert;
		private System.Windows.Forms.TextBox txtImgHeight;
		private System.Windows.Forms.Label lblImgHeight;
		private System.Windows.Forms.TextBox txtImgWidth;
		private System.Windows.Forms.Label lblImgWidth;
		private System.Windows.Forms.TextBox txtTerrain;
		private System.Windows.Forms.Label lblTerrain;
		private System.Windows.Forms.GroupBox grpItemA;
		private System.Windows.Forms.TextBox txtTokenA;
		private System.Windows.Forms.Label lblTokenA;
		private System.Windows.Forms.TextBox txtFlagsA;
		private System.Windows.Forms.Label lblFlagsA;
		private System.Windows.Forms.ListBox lstPropsA;
		private System.Windows.Forms.Label lblPropsA;
		private System.Windows.Forms.GroupBox grpItemB;
		private System.Windows.Forms.Label lblPropsB;
		private System.Windows.Forms.ListBox lstPropsB;
		private System.Windows.Forms.TextBox txtFlagsB;
		private System.Windows.Forms.Label lblFlagsB;
		private System.Windows.Forms.TextBox txtTokenB;
		private System.Windows.Forms.Label lblTokenB;
		private System.Windows.Forms.GroupBox grpAItems;
		private System.Windows.Forms.ListBox lstAItems;
		private System.Windows.Forms.GroupBox grpBItems;
		private System.Windows.Forms.ListBox lstBItems;
		private System.Windows.Forms.GroupBox grpData;
		private System.Windows.Forms.GroupBox grpUni;
		private System.Windows.Forms.TextBox txtVersion;
		private System.Windows.Forms.ListBox lstLot;
		private System.Windows.Forms.ListBox lstFam;
		private System.Windows.Forms.ListBox lstSim;
		private System.Windows.Forms.Label lblUniProps;
		private System.Windows.Forms.ListBox lstUniProps;
		private System.Windows.Forms.TextBox txtUniFlags;
		private System.Windows.Forms.Label lblUniFlags;
		private System.Windows.Forms.TextBox txtUniToken;
		private System.Windows.Forms.Label lblUniToken;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tpFam;
		private System.Windows.Forms.Button btnNames;
		private System.Windows.Forms.CheckBox chkVisibleB;
		private System.Windows.Forms.CheckBox chkMemoryB;
		private System.Windows.Forms.CheckBox chkMemoryA;
		private System.Windows.Forms.CheckBox chkVisibleA;
		private System.Windows.Forms.TabPage tpLot;
		private System.Windows.Forms.TabPage tpSim;
		private System.Windows.Forms.TextBox txtSubject;
		private System.Windows.Forms.Label lblSubject;

		/// <summary>
		/// Held so the BasePath getter can return whatever the host last set.
		/// </summary>
		private string m_basePath;
		/// <summary>
		/// Package set by the host. SelectedFile, ReadPDATs and ReadStrings search it, and ReadCPFs
		/// builds the Characters folder path from its Path.
		/// </summary>
		private RalroNo.DBPF.IO.DatFile m_curDBPF;
		private RalroNo.DBPF.IO.DatNamespace m_curNSpace;
		private RalroNo.DBPF.IO.DatNamespaceCollection m_allNSpaces;
		/// <summary>
		/// Subfile being viewed. btnRevert_Click replaces its FileObject, and ReadPDATs and
		/// ReadStrings read its IndexID.
		/// </summary>
		private RalroNo.DBPF.IO.DatSubFile m_file;
		/// <summary>
		/// GUID name table, reloaded from the config folder on every PopulateViewer. Callers treat
		/// a null lookup result as having no name and show the ID in hex instead.
		/// </summary>
		private RalroNo.Support.XML.GUID xmlGUID;
		private string curxml;
		/// <summary>
		/// Parsed NGBH being viewed. It is re-read from m_file on every PopulateViewer, which is
		/// how a revert takes effect.
		/// </summary>
		private NGBH ngbh;
		/// <summary>
		/// Block and group behind the current selection in the Lots, Families or Sims list. The
		/// item handlers index group, and they can only act after one of the three list handlers
		/// has set it, because grpData stays disabled until then.
		/// </summary>
		private NGBHBlock block;
		private NGBHGroup group;
		/// <summary>
		/// Index of the selected group within block.Groups.
		/// </summary>
		private int curGroup;
		private NGBHItem itemA;
		private int curItemA;
		private NGBHItem itemB;
		private int curItemB;
		/// <summary>
		/// Filled by btnNames_Click. cpfDict maps a character GUID to a "first last" name, idDict
		/// maps a person-data instance ID to a character GUID, and strDict maps a string-table
		/// instance ID to its first string.
		/// </summary>
		private ListDictionary cpfDict;
		private ListDictionary idDict;
		private ListDictionary strDict;
		/// <summary>
		/// Scratch string shared by the handlers and PopulateLists; ShowData hides it with a local
		/// of the same name.
		/// </summary>
		private string temp;
		/// <summary>
		/// flagInitialize covers a whole PopulateViewer run, flagChangeList covers item-list
		/// rebuilds, and flagNames records that the dictionaries are filled and names should be
		/// shown.
		/// </summary>
		private bool flagInitialize;
		private bool flagChangeList;
		private bool flagNames;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Default constructor.  Instantiates and initialized all variables and components.
		/// </summary>
		public NGBHViewer()
		{
			// Only builds the controls; nothing is shown until the host sets SelectedFile.
			InitializeComponent();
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

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblVersion = new System.Windows.Forms.Label();
			this.txtVersion = new System.Windows.Forms.TextBox();
			this.btnRevert = new System.Windows.Forms.Button();
			this.txtImgHeight = new System.Windows.Forms.TextBox();
			this.lblImgHeight = new System.Windows.Forms.Label();
			this.txtImgWidth = new System.Windows.Forms.TextBox();
			this.lblImgWidth = new System.Windows.Forms.Label();
			this.txtTerrain = new System.Windows.Forms.TextBox();
			this.lblTerrain = new System.Windows.Forms.Label();
			this.lstLot = new System.Windows.Forms.ListBox();
			this.grpItemA = new System.Windows.Forms.GroupBox();
			this.chkMemoryA = new System.Windows.Forms.CheckBox();
			this.chkVisibleA = new System.Windows.Forms.CheckBox();
			this.lblPropsA = new System.Windows.Forms.Label();
			this.lstPropsA = new System.Windows.Forms.ListBox();
			this.txtFlagsA = new System.Windows.Forms.TextBox();
			this.lblFlagsA = new System.Windows.Forms.Label();
			this.txtTokenA = new System.Windows.Forms.TextBox();
			this.lblTokenA = new System.Windows.Forms.Label();
			this.lstFam = new System.Windows.Forms.ListBox();
			this.lstSim = new System.Windows.Forms.ListBox();
			this.grpItemB = new System.Windows.Forms.GroupBox();
			this.txtSubject = new System.Windows.Forms.TextBox();
			this.lblSubject = new System.Windows.Forms.Label();
			this.chkMemoryB = new System.Windows.Forms.CheckBox();
			this.chkVisibleB = new System.Windows.Forms.CheckBox();
			this.lblPropsB = new System.Windows.Forms.Label();
			this.lstPropsB = new System.Windows.Forms.ListBox();
			this.txtFlagsB = new System.Windows.Forms.TextBox();
			this.lblFlagsB = new System.Windows.Forms.Label();
			this.txtTokenB = new System.Windows.Forms.TextBox();
			this.lblTokenB = new System.Windows.Forms.Label();
			this.grpAItems = new System.Windows.Forms.GroupBox();
			this.lstAItems = new System.Windows.Forms.ListBox();
			this.grpBItems = new System.Windows.Forms.GroupBox();
			this.lstBItems = new System.Windows.Forms.ListBox();
			this.grpData = new System.Windows.Forms.GroupBox();
			this.grpUni = new System.Windows.Forms.GroupBox();
			this.lblUniProps = new System.Windows.Forms.Label();
			this.lstUniProps = new System.Windows.Forms.ListBox();
			this.txtUniFlags = new System.Windows.Forms.TextBox();
			this.lblUniFlags = new System.Windows.Forms.Label();
			this.txtUniToken = new System.Windows.Forms.TextBox();
			this.lblUniToken = new System.Windows.Forms.Label();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tpLot = new System.Windows.Forms.TabPage();
			this.tpFam = new System.Windows.Forms.TabPage();
			this.tpSim = new System.Windows.Forms.TabPage();
			this.btnNames = new System.Windows.Forms.Button();
			this.grpItemA.SuspendLayout();
			this.grpItemB.SuspendLayout();
			this.grpAItems.SuspendLayout();
			this.grpBItems.SuspendLayout();
			this.grpData.SuspendLayout();
			this.grpUni.SuspendLayout();
			this.tabControl1.SuspendLayout();
			this.tpLot.SuspendLayout();
			this.tpFam.SuspendLayout();
			this.tpSim.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblVersion
			// 
			this.lblVersion.Location = new System.Drawing.Point(8, 8);
			this.lblVersion.Name = "lblVersion";
			this.lblVersion.Size = new System.Drawing.Size(48, 23);
			this.lblVersion.TabIndex = 0;
			this.lblVersion.Text = "Version";
			this.lblVersion.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtVersion
			// 
			this.txtVersion.Location = new System.Drawing.Point(56, 8);
			this.txtVersion.Name = "txtVersion";
			this.txtVersion.ReadOnly = true;
			this.txtVersion.Size = new System.Drawing.Size(80, 20);
			this.txtVersion.TabIndex = 1;
			this.txtVersion.Text = "";
			// 
			// btnRevert
			// 
			this.btnRevert.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.btnRevert.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnRevert.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnRevert.Location = new System.Drawing.Point(752, 8);
			this.btnRevert.Name = "btnRevert";
			this.btnRevert.TabIndex = 8;
			this.btnRevert.Text = "Revert";
			this.btnRevert.Click += new System.EventHandler(this.btnRevert_Click);
			// 
			// txtImgHeight
			// 
			this.txtImgHeight.Location = new System.Drawing.Point(248, 8);
			this.txtImgHeight.Name = "txtImgHeight";
			this.txtImgHeight.ReadOnly = true;
			this.txtImgHeight.Size = new System.Drawing.Size(48, 20);
			this.txtImgHeight.TabIndex = 3;
			this.txtImgHeight.Text = "";
			// 
			// lblImgHeight
			// 
			this.lblImgHeight.Location = new System.Drawing.Point(176, 8);
			this.lblImgHeight.Name = "lblImgHeight";
			this.lblImgHeight.Size = new System.Drawing.Size(72, 23);
			this.lblImgHeight.TabIndex = 2;
			this.lblImgHeight.Text = "Image Height";
			this.lblImgHeight.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtImgWidth
			// 
			this.txtImgWidth.Location = new System.Drawing.Point(384, 8);
			this.txtImgWidth.Name = "txtImgWidth";
			this.txtImgWidth.ReadOnly = true;
			this.txtImgWidth.Size = new System.Drawing.Size(48, 20);
			this.txtImgWidth.TabIndex = 5;
			this.txtImgWidth.Text = "";
			// 
			// lblImgWidth
			// 
			this.lblImgWidth.Location = new System.Drawing.Point(312, 8);
			this.lblImgWidth.Name = "lblImgWidth";
			this.lblImgWidth.Size = new System.Drawing.Size(72, 23);
			this.lblImgWidth.TabIndex = 4;
			this.lblImgWidth.Text = "Image Width";
			this.lblImgWidth.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtTerrain
			// 
			this.txtTerrain.Location = new System.Drawing.Point(496, 8);
			this.txtTerrain.Name = "txtTerrain";
			this.txtTerrain.ReadOnly = true;
			this.txtTerrain.Size = new System.Drawing.Size(120, 20);
			this.txtTerrain.TabIndex = 7;
			this.txtTerrain.Text = "";
			// 
			// lblTerrain
			// 
			this.lblTerrain.Location = new System.Drawing.Point(448, 8);
			this.lblTerrain.Name = "lblTerrain";
			this.lblTerrain.Size = new System.Drawing.Size(48, 23);
			this.lblTerrain.TabIndex = 6;
			this.lblTerrain.Text = "Terrain";
			this.lblTerrain.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lstLot
			// 
			this.lstLot.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.lstLot.IntegralHeight = false;
			this.lstLot.Location = new System.Drawing.Point(0, 0);
			this.lstLot.Name = "lstLot";
			this.lstLot.Size = new System.Drawing.Size(184, 208);
			this.lstLot.TabIndex = 18;
			this.lstLot.SelectedIndexChanged += new System.EventHandler(this.lstLot_SelectedIndexChanged);
			// 
			// grpItemA
			// 
			this.grpItemA.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.grpItemA.Controls.Add(this.chkMemoryA);
			this.grpItemA.Controls.Add(this.chkVisibleA);
			this.grpItemA.Controls.Add(this.lblPropsA);
			this.grpItemA.Controls.Add(this.lstPropsA);
			this.grpItemA.Controls.Add(this.txtFlagsA);
			this.grpItemA.Controls.Add(this.lblFlagsA);
			this.grpItemA.Controls.Add(this.txtTokenA);
			this.grpItemA.Controls.Add(this.lblTokenA);
			this.grpItemA.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.grpItemA.Location = new System.Drawing.Point(8, 56);
			this.grpItemA.Name = "grpItemA";
			this.grpItemA.Size = new System.Drawing.Size(280, 144);
			this.grpItemA.TabIndex = 24;
			this.grpItemA.TabStop = false;
			this.grpItemA.Text = "Item";
			// 
			// chkMemoryA
			// 
			this.chkMemoryA.Enabled = false;
			this.chkMemoryA.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkMemoryA.Location = new System.Drawing.Point(8, 88);
			this.chkMemoryA.Name = "chkMemoryA";
			this.chkMemoryA.Size = new System.Drawing.Size(96, 16);
			this.chkMemoryA.TabIndex = 30;
			this.chkMemoryA.Text = "Is Memory";
			// 
			// chkVisibleA
			// 
			this.chkVisibleA.Enabled = false;
			this.chkVisibleA.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkVisibleA.Location = new System.Drawing.Point(8, 72);
			this.chkVisibleA.Name = "chkVisibleA";
			this.chkVisibleA.Size = new System.Drawing.Size(96, 16);
			this.chkVisibleA.TabIndex = 29;
			this.chkVisibleA.Text = "Is Visible";
			// 
			// lblPropsA
			// 
			this.lblPropsA.Location = new System.Drawing.Point(128, 48);
			this.lblPropsA.Name = "lblPropsA";
			this.lblPropsA.Size = new System.Drawing.Size(56, 16);
			this.lblPropsA.TabIndex = 31;
			this.lblPropsA.Text = "Properties";
			this.lblPropsA.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lstPropsA
			// 
			this.lstPropsA.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left)));
			this.lstPropsA.IntegralHeight = false;
			this.lstPropsA.Location = new System.Drawing.Point(184, 48);
			this.lstPropsA.Name = "lstPropsA";
			this.lstPropsA.Size = new System.Drawing.Size(88, 88);
			this.lstPropsA.TabIndex = 32;
			// 
			// txtFlagsA
			// 
			this.txtFlagsA.Location = new System.Drawing.Point(48, 48);
			this.txtFlagsA.Name = "txtFlagsA";
			this.txtFlagsA.ReadOnly = true;
			this.txtFlagsA.Size = new System.Drawing.Size(56, 20);
			this.txtFlagsA.TabIndex = 28;
			this.txtFlagsA.Text = "";
			// 
			// lblFlagsA
			// 
			this.lblFlagsA.Location = new System.Drawing.Point(8, 48);
			this.lblFlagsA.Name = "lblFlagsA";
			this.lblFlagsA.Size = new System.Drawing.Size(40, 24);
			this.lblFlagsA.TabIndex = 27;
			this.lblFlagsA.Text = "Flags";
			this.lblFlagsA.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtTokenA
			// 
			this.txtTokenA.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.txtTokenA.Location = new System.Drawing.Point(48, 16);
			this.txtTokenA.Name = "txtTokenA";
			this.txtTokenA.ReadOnly = true;
			this.txtTokenA.Size = new System.Drawing.Size(224, 20);
			this.txtTokenA.TabIndex = 26;
			this.txtTokenA.Text = "";
			// 
			// lblTokenA
			// 
			this.lblTokenA.Location = new System.Drawing.Point(8, 16);
			this.lblTokenA.Name = "lblTokenA";
			this.lblTokenA.Size = new System.Drawing.Size(40, 24);
			this.lblTokenA.TabIndex = 25;
			this.lblTokenA.Text = "Token";
			this.lblTokenA.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lstFam
			// 
			this.lstFam.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.lstFam.IntegralHeight = false;
			this.lstFam.Location = new System.Drawing.Point(0, 0);
			this.lstFam.Name = "lstFam";
			this.lstFam.Size = new System.Drawing.Size(184, 208);
			this.lstFam.TabIndex = 19;
			this.lstFam.SelectedIndexChanged += new System.EventHandler(this.lstFam_SelectedIndexChanged);
			// 
			// lstSim
			// 
			this.lstSim.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.lstSim.IntegralHeight = false;
			this.lstSim.Location = new System.Drawing.Point(0, 0);
			this.lstSim.Name = "lstSim";
			this.lstSim.Size = new System.Drawing.Size(184, 208);
			this.lstSim.TabIndex = 20;
			this.lstSim.SelectedIndexChanged += new System.EventHandler(this.lstSim_SelectedIndexChanged);
			// 
			// grpItemB
			// 
			this.grpItemB.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.grpItemB.Controls.Add(this.txtSubject);
			this.grpItemB.Controls.Add(this.lblSubject);
			this.grpItemB.Controls.Add(this.chkMemoryB);
			this.grpItemB.Controls.Add(this.chkVisibleB);
			this.grpItemB.Controls.Add(this.lblPropsB);
			this.grpItemB.Controls.Add(this.lstPropsB);
			this.grpItemB.Controls.Add(this.txtFlagsB);
			this.grpItemB.Controls.Add(this.lblFlagsB);
			this.grpItemB.Controls.Add(this.txtTokenB);
			this.grpItemB.Controls.Add(this.lblTokenB);
			this.grpItemB.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.grpItemB.Location = new System.Drawing.Point(8, 56);
			this.grpItemB.Name = "grpItemB";
			this.grpItemB.Size = new System.Drawing.Size(280, 144);
			this.grpItemB.TabIndex = 35;
			this.grpItemB.TabStop = false;
			this.grpItemB.Text = "Item";
			// 
			// txtSubject
			// 
			this.txtSubject.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.txtSubject.Location = new System.Drawing.Point(56, 40);
			this.txtSubject.Name = "txtSubject";
			this.txtSubject.ReadOnly = true;
			this.txtSubject.Size = new System.Drawing.Size(216, 20);
			this.txtSubject.TabIndex = 45;
			this.txtSubject.Text = "";
			// 
			// lblSubject
			// 
			this.lblSubject.Location = new System.Drawing.Point(8, 40);
			this.lblSubject.Name = "lblSubject";
			this.lblSubject.Size = new System.Drawing.Size(48, 24);
			this.lblSubject.TabIndex = 44;
			this.lblSubject.Text = "Subject";
			this.lblSubject.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// chkMemoryB
			// 
			this.chkMemoryB.Enabled = false;
			this.chkMemoryB.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkMemoryB.Location = new System.Drawing.Point(8, 120);
			this.chkMemoryB.Name = "chkMemoryB";
			this.chkMemoryB.Size = new System.Drawing.Size(96, 16);
			this.chkMemoryB.TabIndex = 41;
			this.chkMemoryB.Text = "Is Memory";
			// 
			// chkVisibleB
			// 
			this.chkVisibleB.Enabled = false;
			this.chkVisibleB.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkVisibleB.Location = new System.Drawing.Point(8, 104);
			this.chkVisibleB.Name = "chkVisibleB";
			this.chkVisibleB.Size = new System.Drawing.Size(96, 16);
			this.chkVisibleB.TabIndex = 40;
			this.chkVisibleB.Text = "Is Visible";
			// 
			// lblPropsB
			// 
			this.lblPropsB.Location = new System.Drawing.Point(128, 80);
			this.lblPropsB.Name = "lblPropsB";
			this.lblPropsB.Size = new System.Drawing.Size(56, 15);
			this.lblPropsB.TabIndex = 42;
			this.lblPropsB.Text = "Properties";
			this.lblPropsB.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lstPropsB
			// 
			this.lstPropsB.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left)));
			this.lstPropsB.IntegralHeight = false;
			this.lstPropsB.Location = new System.Drawing.Point(184, 80);
			this.lstPropsB.Name = "lstPropsB";
			this.lstPropsB.Size = new System.Drawing.Size(88, 56);
			this.lstPropsB.TabIndex = 43;
			// 
			// txtFlagsB
			// 
			this.txtFlagsB.Location = new System.Drawing.Point(48, 80);
			this.txtFlagsB.Name = "txtFlagsB";
			this.txtFlagsB.ReadOnly = true;
			this.txtFlagsB.Size = new System.Drawing.Size(56, 20);
			this.txtFlagsB.TabIndex = 39;
			this.txtFlagsB.Text = "";
			// 
			// lblFlagsB
			// 
			this.lblFlagsB.Location = new System.Drawing.Point(8, 80);
			this.lblFlagsB.Name = "lblFlagsB";
			this.lblFlagsB.Size = new System.Drawing.Size(40, 24);
			this.lblFlagsB.TabIndex = 38;
			this.lblFlagsB.Text = "Flags";
			this.lblFlagsB.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtTokenB
			// 
			this.txtTokenB.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.txtTokenB.Location = new System.Drawing.Point(56, 16);
			this.txtTokenB.Name = "txtTokenB";
			this.txtTokenB.ReadOnly = true;
			this.txtTokenB.Size = new System.Drawing.Size(216, 20);
			this.txtTokenB.TabIndex = 37;
			this.txtTokenB.Text = "";
			// 
			// lblTokenB
			// 
			this.lblTokenB.Location = new System.Drawing.Point(8, 16);
			this.lblTokenB.Name = "lblTokenB";
			this.lblTokenB.Size = new System.Drawing.Size(40, 24);
			this.lblTokenB.TabIndex = 36;
			this.lblTokenB.Text = "Token";
			this.lblTokenB.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// grpAItems
			// 
			this.grpAItems.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left)));
			this.grpAItems.Controls.Add(this.lstAItems);
			this.grpAItems.Controls.Add(this.grpItemA);
			this.grpAItems.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.grpAItems.Location = new System.Drawing.Point(8, 16);
			this.grpAItems.Name = "grpAItems";
			this.grpAItems.Size = new System.Drawing.Size(296, 208);
			this.grpAItems.TabIndex = 22;
			this.grpAItems.TabStop = false;
			this.grpAItems.Text = "Tokens / Objects";
			// 
			// lstAItems
			// 
			this.lstAItems.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.lstAItems.IntegralHeight = false;
			this.lstAItems.Location = new System.Drawing.Point(8, 16);
			this.lstAItems.Name = "lstAItems";
			this.lstAItems.Size = new System.Drawing.Size(280, 32);
			this.lstAItems.TabIndex = 23;
			this.lstAItems.SelectedIndexChanged += new System.EventHandler(this.lstAItems_SelectedIndexChanged);
			// 
			// grpBItems
			// 
			this.grpBItems.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left)));
			this.grpBItems.Controls.Add(this.lstBItems);
			this.grpBItems.Controls.Add(this.grpItemB);
			this.grpBItems.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.grpBItems.Location = new System.Drawing.Point(312, 16);
			this.grpBItems.Name = "grpBItems";
			this.grpBItems.Size = new System.Drawing.Size(296, 208);
			this.grpBItems.TabIndex = 33;
			this.grpBItems.TabStop = false;
			this.grpBItems.Text = "Tokens / Memories";
			// 
			// lstBItems
			// 
			this.lstBItems.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.lstBItems.IntegralHeight = false;
			this.lstBItems.Location = new System.Drawing.Point(8, 16);
			this.lstBItems.Name = "lstBItems";
			this.lstBItems.Size = new System.Drawing.Size(280, 32);
			this.lstBItems.TabIndex = 34;
			this.lstBItems.SelectedIndexChanged += new System.EventHandler(this.lstBItems_SelectedIndexChanged);
			// 
			// grpData
			// 
			this.grpData.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.grpData.Controls.Add(this.grpAItems);
			this.grpData.Controls.Add(this.grpBItems);
			this.grpData.Enabled = false;
			this.grpData.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.grpData.Location = new System.Drawing.Point(208, 96);
			this.grpData.Name = "grpData";
			this.grpData.Size = new System.Drawing.Size(616, 232);
			this.grpData.TabIndex = 21;
			this.grpData.TabStop = false;
			this.grpData.Text = "Data";
			// 
			// grpUni
			// 
			this.grpUni.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.grpUni.Controls.Add(this.lblUniProps);
			this.grpUni.Controls.Add(this.lstUniProps);
			this.grpUni.Controls.Add(this.txtUniFlags);
			this.grpUni.Controls.Add(this.lblUniFlags);
			this.grpUni.Controls.Add(this.txtUniToken);
			this.grpUni.Controls.Add(this.lblUniToken);
			this.grpUni.Enabled = false;
			this.grpUni.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.grpUni.Location = new System.Drawing.Point(176, 40);
			this.grpUni.Name = "grpUni";
			this.grpUni.Size = new System.Drawing.Size(648, 48);
			this.grpUni.TabIndex = 10;
			this.grpUni.TabStop = false;
			this.grpUni.Text = "University";
			// 
			// lblUniProps
			// 
			this.lblUniProps.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.lblUniProps.Location = new System.Drawing.Point(488, 16);
			this.lblUniProps.Name = "lblUniProps";
			this.lblUniProps.Size = new System.Drawing.Size(56, 24);
			this.lblUniProps.TabIndex = 15;
			this.lblUniProps.Text = "Properties";
			this.lblUniProps.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lstUniProps
			// 
			this.lstUniProps.AllowDrop = true;
			this.lstUniProps.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.lstUniProps.IntegralHeight = false;
			this.lstUniProps.Location = new System.Drawing.Point(544, 16);
			this.lstUniProps.Name = "lstUniProps";
			this.lstUniProps.ScrollAlwaysVisible = true;
			this.lstUniProps.Size = new System.Drawing.Size(96, 24);
			this.lstUniProps.TabIndex = 16;
			// 
			// txtUniFlags
			// 
			this.txtUniFlags.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.txtUniFlags.Location = new System.Drawing.Point(416, 16);
			this.txtUniFlags.Name = "txtUniFlags";
			this.txtUniFlags.ReadOnly = true;
			this.txtUniFlags.Size = new System.Drawing.Size(56, 20);
			this.txtUniFlags.TabIndex = 14;
			this.txtUniFlags.Text = "";
			// 
			// lblUniFlags
			// 
			this.lblUniFlags.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.lblUniFlags.Location = new System.Drawing.Point(376, 16);
			this.lblUniFlags.Name = "lblUniFlags";
			this.lblUniFlags.Size = new System.Drawing.Size(32, 24);
			this.lblUniFlags.TabIndex = 13;
			this.lblUniFlags.Text = "Flags";
			this.lblUniFlags.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtUniToken
			// 
			this.txtUniToken.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.txtUniToken.Location = new System.Drawing.Point(48, 16);
			this.txtUniToken.Name = "txtUniToken";
			this.txtUniToken.ReadOnly = true;
			this.txtUniToken.Size = new System.Drawing.Size(312, 20);
			this.txtUniToken.TabIndex = 12;
			this.txtUniToken.Text = "";
			// 
			// lblUniToken
			// 
			this.lblUniToken.Location = new System.Drawing.Point(8, 16);
			this.lblUniToken.Name = "lblUniToken";
			this.lblUniToken.Size = new System.Drawing.Size(40, 24);
			this.lblUniToken.TabIndex = 11;
			this.lblUniToken.Text = "Token";
			this.lblUniToken.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// tabControl1
			// 
			this.tabControl1.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.tabControl1.Controls.Add(this.tpLot);
			this.tabControl1.Controls.Add(this.tpFam);
			this.tabControl1.Controls.Add(this.tpSim);
			this.tabControl1.Location = new System.Drawing.Point(8, 96);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(192, 232);
			this.tabControl1.TabIndex = 17;
			// 
			// tpLot
			// 
			this.tpLot.Controls.Add(this.lstLot);
			this.tpLot.Location = new System.Drawing.Point(4, 22);
			this.tpLot.Name = "tpLot";
			this.tpLot.Size = new System.Drawing.Size(184, 206);
			this.tpLot.TabIndex = 0;
			this.tpLot.Text = "Lots";
			// 
			// tpFam
			// 
			this.tpFam.Controls.Add(this.lstFam);
			this.tpFam.Location = new System.Drawing.Point(4, 22);
			this.tpFam.Name = "tpFam";
			this.tpFam.Size = new System.Drawing.Size(184, 206);
			this.tpFam.TabIndex = 1;
			this.tpFam.Text = "Families";
			// 
			// tpSim
			// 
			this.tpSim.Controls.Add(this.lstSim);
			this.tpSim.Location = new System.Drawing.Point(4, 22);
			this.tpSim.Name = "tpSim";
			this.tpSim.Size = new System.Drawing.Size(184, 206);
			this.tpSim.TabIndex = 2;
			this.tpSim.Text = "Sims";
			// 
			// btnNames
			// 
			this.btnNames.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnNames.Location = new System.Drawing.Point(8, 40);
			this.btnNames.Name = "btnNames";
			this.btnNames.Size = new System.Drawing.Size(152, 40);
			this.btnNames.TabIndex = 9;
			this.btnNames.Text = "Translate to Names";
			this.btnNames.Click += new System.EventHandler(this.btnNames_Click);
			// 
			// NGBHViewer
			// 
			this.Controls.Add(this.btnNames);
			this.Controls.Add(this.tabControl1);
			this.Controls.Add(this.grpData);
			this.Controls.Add(this.grpUni);
			this.Controls.Add(this.txtTerrain);
			this.Controls.Add(this.lblTerrain);
			this.Controls.Add(this.txtImgWidth);
			this.Controls.Add(this.lblImgWidth);
			this.Controls.Add(this.txtImgHeight);
			this.Controls.Add(this.lblImgHeight);
			this.Controls.Add(this.btnRevert);
			this.Controls.Add(this.txtVersion);
			this.Controls.Add(this.lblVersion);
			this.Name = "NGBHViewer";
			this.Size = new System.Drawing.Size(832, 336);
			this.grpItemA.ResumeLayout(false);
			this.grpItemB.ResumeLayout(false);
			this.grpAItems.ResumeLayout(false);
			this.grpBItems.ResumeLayout(false);
			this.grpData.ResumeLayout(false);
			this.grpUni.ResumeLayout(false);
			this.tabControl1.ResumeLayout(false);
			this.tpLot.ResumeLayout(false);
			this.tpFam.ResumeLayout(false);
			this.tpSim.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region IRalroNoPlugin Members
		///<summary>
		///Not used in NGBH Viewer.
		///</summary>
		public DatNamespace LocaleDBPF
		{
			// The value passed in is discarded.
			set
			{
				// not necessary.
			}
		}

		public DatFile CurrentDBPF
		{
			set
			{
				// Must be set before SelectedFile, which indexes this package's Index with the
				// subfile's IndexID.
				m_curDBPF = value;
			}
		}

		public string PluginDescription
		{
			get
			{
				return "Provides a simple viewer and editor for the TS2 NGBH filetype.";
			}
		}

		///<summary>
		///Not used in NGBH Viewer.
		///</summary>
		public DatNamespaceCollection AllNamespaces
		{
			set
			{
				m_allNSpaces = value;
			}
		}

		///<summary>
		///Not used in NGBH Viewer.
		///</summary>
		public DatNamespace CurrentNamespace
		{
			set
			{
				m_curNSpace = value;
			}
		}

		///<summary>
		///Not used in NGBH Viewer.
		///</summary>
		public Icon PluginIcon
		{
			get
			{
				return null;
			}
		}

		public RalroNoPluginType PluginType
		{
			get
			{
				return RalroNoPluginType.Viewer;
			}
		}

		public string PluginName
		{
			get
			{
				return "NGBH Viewer";
			}
		}

		///<summary>
		///Not used in NGBH Viewer.
		///</summary>
		public string BasePath
		{
			get
			{
				return m_basePath;
			}
			set
			{
				m_basePath = value;
			}
		}

		public TGIMappingSet TGIMap
		{
			get
			{
				TGIMapping mapping = new TGIMapping();
				// Claims only the single NGBH type ID as both start and end of the range.
				mapping.tidRange.start = 0x4E474248;
				mapping.tidRange.end = 0x4E474248;
				// A new set holding just this one mapping is built on every get.
				TGIMappingSet map = new TGIMappingSet();
				map.Add(mapping);
				return map;
			}
		}

		///<summary>
		///Not used in NGBH Viewer, since there's no data to be refreshed.
		///</summary>
		public DataMapping DataMap
		{
			get
			{
				return null;
			}
		}

		public string GameName
		{
			get
			{
				return "TS2";
			}
		}

		///<summary>
		///The SelectedFile method is used to pass the selected DatSubFile and its 
		/// related information to the viewer.
		///</summary>
		public DatSubFile SelectedFile
		{
			set
			{
				// The file is loaded and stored in m_file before the type check, so a file that is
				// not an NGBH is still kept in m_file when PluginException is thrown.
				DatSubFile file = value;
				// Grab index entry for this file
				DatIndexEntry index = m_curDBPF.Index[file.IndexID];

				//Check for loaded flag
				if (!file.IsLoaded)
					file.Load();

				// assign the file to an NGBH
				m_file = file;

				// Check the file type
				if (m_file.FileObject.GetType() != typeof(NGBH))
				{
					//Load correct type of plugin
					throw new PluginException("Invalid file type.");
				}

				//PopulateViewer
				PopulateViewer();
			}
		}

		///<summary>
		///Implementation of plugin ViewerInterface.
		///</summary>
		public UserControl ViewerInterface
		{
			get
			{
				// The host displays this control directly.
				return this;
			}
		}
		#endregion

		#region Support Methods
		private void PopulateViewer()
		{
			// Raised for the whole rebuild so that the list-selection handlers ignore the events
			// fired while the lists are refilled.
			flagInitialize = true;
			// Names are reset on every load, so a reload or revert shows hex IDs again until names
			// are translated again.
			flagNames = false;

			// SelectedFile has already checked this type; after a revert the object is the NGBH
			// rebuilt from its raw data.
			ngbh = (NGBH)m_file.FileObject;

			//Get object resources
			string xmlPath = Application.StartupPath+@"\config\plugins\GUID.xml";
			xmlGUID = new RalroNo.Support.XML.GUID(xmlPath);

			// Populate version data
			txtVersion.Text = "0x"+ngbh.Header.ClassHandler.ToString("X8");
			txtImgHeight.Text = ngbh.Header.ImageHeight.ToString();
			txtImgWidth.Text = ngbh.Header.ImageWidth.ToString();
			txtTerrain.Text = ngbh.Header.TerrainInfo;

			// A university entry exists only when HasUni is exactly 1; otherwise its group is
			// disabled and cleared.
			if (ngbh.HasUni == 1)
			{
				this.grpUni.Enabled = true;
				// The token shows the name from the GUID table when there is one, otherwise the
				// token ID as eight hex digits.
				curxml = xmlGUID.LookupTableValue(ngbh.UniItem.TokenID);
				if (curxml != null)
				{
					txtUniToken.Text = curxml;
				}
				else
				{
					txtUniToken.Text = "0x"+ngbh.UniItem.TokenID.ToString("X8");
				}
				txtUniFlags.Text = "0x"+ngbh.UniItem.Flags.ToString("X4");

				// Properties are listed as four-digit hex, one line per entry, in stored order.
				lstUniProps.Items.Clear();
				lstUniProps.BeginUpdate();
				foreach(NGBHPropEntry prop in ngbh.UniItem.PropEntries)
				{
					temp = "0x"+prop.Property.ToString("X4");
					lstUniProps.Items.Add(temp);
				}
				lstUniProps.EndUpdate();
			}
			else
			{
				this.grpUni.Enabled = false;
				txtUniToken.Text = "";
				txtUniFlags.Text = "";
				lstUniProps.Items.Clear();
			}

			// Lists are rebuilt first, then ResetData leaves the item area empty and disabled,
			// because no group is selected yet. Since flagNames was just cleared, the lists show
			// hex IDs.
			PopulateLists();
			ResetData();

			flagInitialize = false;
		}

		private void lstLot_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Skipped while PopulateViewer runs, because clearing and refilling the lists raises
			// selection events before the data is ready.
			if (!flagInitialize)
			{
				if (lstLot.SelectedIndex > -1)
				{
					// Clears the item lists first, because ShowData appends and does not clear.
					ResetData();
					// block and group now point into the Lots block; group is what ShowData and
					// the item handlers read.
					block = ngbh.Lots;
					curGroup = lstLot.SelectedIndex;
					group = block.Groups[curGroup];
					// Only one of the three lists keeps a selection, so block and group always
					// match the visible selection. Setting the others to -1 re-enters their
					// handlers, which return at once on the -1 check.
					lstFam.SelectedIndex = -1;
					lstSim.SelectedIndex = -1;
					ShowData();
				}
			}
		}

		private void lstFam_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (!flagInitialize)
			{
				if (lstFam.SelectedIndex > -1)
				{
					ResetData();
					block = ngbh.Families;
					curGroup = lstFam.SelectedIndex;
					group = block.Groups[curGroup];
					lstLot.SelectedIndex = -1;
					lstSim.SelectedIndex = -1;
					ShowData();
				}
			}
		}

		private void lstSim_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (!flagInitialize)
			{
				if (lstSim.SelectedIndex > -1)
				{
					ResetData();
					block = ngbh.Sims;
					curGroup = lstSim.SelectedIndex;
					group = block.Groups[curGroup];
					lstLot.SelectedIndex = -1;
					lstFam.SelectedIndex = -1;
					ShowData();
				}
			}
		}

		private void lstAItems_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// flagChangeList is raised while ShowData and ResetData rebuild the item lists, so
			// selection events fired by those rebuilds are ignored.
			if (!flagInitialize && !flagChangeList)
			{
				if (lstAItems.SelectedIndex > -1)
				{
					curItemA = lstAItems.SelectedIndex;
					// The list index matches ItemsA because ShowData adds the items in the same
					// order.
					itemA = group.ItemsA[curItemA];

					temp = "";
					curxml = xmlGUID.LookupTableValue(itemA.TokenID);
					if (curxml != null)
					{
						temp = curxml;
					}
					else
					{
						temp = "0x"+itemA.TokenID.ToString("X8");
					}
					// The token box always shows the raw hex ID; the looked-up name in temp is not
					// used here.
					txtTokenA.Text = "0x"+itemA.TokenID.ToString("X8");

					txtFlagsA.Text = "0x"+itemA.Flags.ToString("X4");
					// Flags 0x01 and 0x03 both mark the item visible, and any value above 0x01
					// marks it a memory, so 0x03 sets both boxes.
					if (itemA.Flags == 0x01 || itemA.Flags == 0x03)
						chkVisibleA.Checked = true;
					else
						chkVisibleA.Checked = false;
					if (itemA.Flags > 0x01)
						chkMemoryA.Checked = true;
					else
						chkMemoryA.Checked = false;

					// The previous item's properties are replaced by this item's, shown as
					// four-digit hex in stored order.
					lstPropsA.Items.Clear();
					lstPropsA.BeginUpdate();
					foreach(NGBHPropEntry prop in itemA.PropEntries)
					{
						temp = "0x"+prop.Property.ToString("X4");
						lstPropsA.Items.Add(temp);
					}
					lstPropsA.EndUpdate();
				}
			}
		}

		private void lstBItems_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (!flagInitialize && !flagChangeList)
			{
				if (lstBItems.SelectedIndex > -1)
				{
					curItemB = lstBItems.SelectedIndex;
					// Same pairing as list A: ShowData filled lstBItems in ItemsB order.
					itemB = group.ItemsB[curItemB];

					temp = "";
					curxml = xmlGUID.LookupTableValue(itemB.TokenID);
					if (curxml != null)
					{
						temp = curxml;
					}
					else
					{
						temp = "0x"+itemB.TokenID.ToString("X8");
					}
					txtTokenB.Text = "0x"+itemB.TokenID.ToString("X8");

					// The subject is resolved only after names are translated, because cpfDict is
					// still unset before the first click on btnNames.
					if (flagNames)
					{
						if (itemB.PropCnt >= 7)
						{
							NGBHPropEntry propB = itemB.PropEntries[6];
							NGBHPropEntry propA = itemB.PropEntries[5];
							// Subject GUID is rebuilt from two 16-bit properties: entry 6 is the
							// high half, entry 5 the low half. For example 0x1234 and 0xABCD give
							// 0x1234ABCD. Items with fewer than seven properties get an empty
							// subject.
							UInt32 id = (UInt32)(propB.Property << 16);
							id += propA.Property;
							// A GUID found in the character files wins; otherwise the GUID table
							// is tried, which may leave the subject blank.
							if (cpfDict[id] != null)
							{
								txtSubject.Text = (string)cpfDict[id];
							}
							else
							{
								txtSubject.Text = xmlGUID.LookupTableValue(id);
							}
						}
						else
						{
							txtSubject.Text = "";
						}
					}
					else
					{
						txtSubject.Text = "";
					}

					txtFlagsB.Text = "0x"+itemB.Flags.ToString("X4");
					// Visibility and memory follow the same flag rules as list A.
					if (itemB.Flags == 0x01 || itemB.Flags == 0x03)
						chkVisibleB.Checked = true;
					else
						chkVisibleB.Checked = false;
					if (itemB.Flags > 0x01)
						chkMemoryB.Checked = true;
					else
						chkMemoryB.Checked = false;

					lstPropsB.Items.Clear();
					lstPropsB.BeginUpdate();
					foreach(NGBHPropEntry prop in itemB.PropEntries)
					{
						temp = "0x"+prop.Property.ToString("X4");
						lstPropsB.Items.Add(temp);
					}
					lstPropsB.EndUpdate();
				}
			}
		}

		private void PopulateLists()
		{
			// Each list is cleared and refilled in group order, so a list index equals the index
			// into that block's Groups, which the selection handlers rely on.
			lstLot.Items.Clear();
			lstLot.BeginUpdate();
			UInt32 iTemp;
			foreach (NGBHGroup grp in ngbh.Lots.Groups)
			{
				if (flagNames)
				{
					temp = "0x"+grp.InstanceID.ToString("X4")+": ";
					// Lot names are keyed in the string dictionary at the lot instance plus
					// 0x8000, so lot 0x0001 is looked up as 0x8001. Families use their instance ID
					// unchanged.
					iTemp = grp.InstanceID+0x00008000;
					// ListDictionary returns null for a missing key and null concatenates as
					// empty, so a lot without a name shows only its hex prefix.
					temp += (string)strDict[iTemp];
				}
				else
					temp = "0x"+grp.InstanceID.ToString("X8");

				lstLot.Items.Add(temp);
			}
			lstLot.EndUpdate();

			lstFam.Items.Clear();
			lstFam.BeginUpdate();
			foreach (NGBHGroup grp in ngbh.Families.Groups)
			{
				if (flagNames)
				{
					// Named entries show four hex digits and unnamed ones show eight.
					temp = "0x"+grp.InstanceID.ToString("X4")+": ";
					temp += (string)strDict[grp.InstanceID];
				}
				else
					temp = "0x"+grp.InstanceID.ToString("X8");

				lstFam.Items.Add(temp);
			}
			lstFam.EndUpdate();

			lstSim.Items.Clear();
			lstSim.BeginUpdate();
			foreach (NGBHGroup grp in ngbh.Sims.Groups)
			{
				if (flagNames)
				{
					// A sim with no mapping in either dictionary keeps just its four-digit ID and
					// colon.
					temp = grp.InstanceID.ToString("X4")+": ";
					// Two-step lookup: the person-data dictionary maps the group instance to a
					// character GUID, and the character-file dictionary maps that GUID to a name.
					// Only runs after btnNames has filled both dictionaries.
					if (idDict[grp.InstanceID] != null && (string)cpfDict[(UInt32)idDict[grp.InstanceID]] != null)
						temp += (string)cpfDict[(UInt32)idDict[grp.InstanceID]];
				}
				else
					temp = "0x"+grp.InstanceID.ToString("X8");

				lstSim.Items.Add(temp);
			}
			lstSim.EndUpdate();
		}

		private void ShowData()
		{
			// Raised so both item-list handlers ignore selection events while items are added.
			flagChangeList = true;
			// Enabling the area is what lets the user pick items; ResetData disables it again.
			grpData.Enabled = true;
			// This local hides the temp field for the rest of the method.
			string temp = "";

			// Entries go in ItemsA order, keeping each list index equal to the index the item
			// handler reads.
			lstAItems.BeginUpdate();
			foreach (NGBHItem item in group.ItemsA)
			{
				curxml = xmlGUID.LookupTableValue(item.TokenID);
				if (curxml != null)
				{
					temp = curxml;
				}
				else
				{
					temp = "0x"+item.TokenID.ToString("X8");
				}

				lstAItems.Items.Add(temp);
			}
			lstAItems.EndUpdate();

			// Same naming rule and ordering for the B items.
			lstBItems.BeginUpdate();
			foreach (NGBHItem item in group.ItemsB)
			{
				curxml = xmlGUID.LookupTableValue(item.TokenID);
				if (curxml != null)
				{
					temp = curxml;
				}
				else
				{
					temp = "0x"+item.TokenID.ToString("X8");
				}

				lstBItems.Items.Add(temp);
			}
			lstBItems.EndUpdate();
			flagChangeList = false;
		}

		private void ResetData()
		{
			// Clearing the lists can raise selection events, which this flag makes the item
			// handlers skip.
			flagChangeList = true;
			// Kept disabled until a group is chosen and ShowData runs.
			grpData.Enabled = false;
			lstAItems.Items.Clear();
			txtTokenA.Text = "";
			txtFlagsA.Text = "";
			chkVisibleA.Checked = false;
			chkMemoryA.Checked = false;
			lstPropsA.Items.Clear();
		
			lstBItems.Items.Clear();
			txtTokenB.Text = "";
			txtFlagsB.Text = "";
			chkVisibleB.Checked = false;
			chkMemoryB.Checked = false;
			lstPropsB.Items.Clear();
			flagChangeList = false;
		}

		private void btnRevert_Click(object sender, System.EventArgs e)
		{
			// Cancel is the default button, so pressing Enter keeps the current data.
			DialogResult result = MessageBox.Show(this, "File will revert to the last saved instance and all changes will be lost. Continue?", "Revert to last save", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);
			if (result == DialogResult.OK)
			{
				// Reparses the kept raw bytes into a fresh object, discarding in-memory edits,
				// then rebuilds every view.
				NGBH newNGBH = new NGBH();
				// RawData of the object being replaced is the source, so changes made to that
				// object in memory are dropped.
				newNGBH.Load(ngbh.RawData);
				m_file.FileObject = newNGBH;
				this.PopulateViewer();
			}
		}
		#endregion

		#region Name Translation Methods
		private void btnNames_Click(object sender, System.EventArgs e)
		{
			// Once names are loaded the button does nothing until a reload or revert clears
			// flagNames.
			if (!flagNames)
			{
				// Dictionaries are rebuilt from scratch, and flagNames is set only after all three
				// reads succeed. If a read throws, a later click retries.
				cpfDict = new ListDictionary();
				idDict = new ListDictionary();
				strDict = new ListDictionary();
				// All three reads finish before PopulateLists, which needs cpfDict and idDict for
				// Sims and strDict for lots and families.
				ReadCPFs();
				ReadPDATs();
				ReadStrings();
				// Closes the progress popup that the three readers leave open.
				PopupStatus.Remove();
				flagNames = true;
				this.PopulateLists();
				// The rebuilt group lists have no selection, so the item area is emptied to match.
				this.ResetData();
			}
		}

		private void ReadCPFs()
		{
			int counter = 0;
			// Each reader first shows the popup at 0; later values are a rough percentage of files
			// read.
			PopupStatus.Display("Reading CPFs", counter);
			// The Characters folder is taken to sit next to the open package. Its path is built
			// from the text up to and including the last path separator.
			string path = m_curDBPF.Path.Substring(0, m_curDBPF.Path.LastIndexOfAny(new char[] {'\\', '/'})+1);
			path += @"Characters";
			DirectoryInfo di = new DirectoryInfo(path);
			// Only *.package files directly inside that folder are read; GetFiles throws if the
			// folder does not exist.
			FileInfo[] fileList = di.GetFiles("*.package");
			// For more than 100 files the counter advances once every modInterval files. For 250
			// files that is every 3rd file, so it ends near 83.
			int modInterval = (int)Math.Ceiling((decimal)fileList.Length / 100);
			// For 100 files or fewer the counter is scaled directly. For 40 files each file is 0.4
			// of the interval, so file 20 gives 50.
			decimal increInterval = (decimal)fileList.Length / 100;
			int fileCount = 0;

			UInt32 gINST;
			string simname;

			foreach(FileInfo fi in fileList)
			{
				// Reset for each file, so a missing resource gives a GUID of 0 or an empty name
				// rather than the previous file's values.
				gINST = 0;
				simname = "";
				//loop through each character file in the Characters folder
				DatFile charFile = new DatFile();
				charFile.GameName = "TS2";
				charFile.Load(fi.FullName);
				// Loading may finish in the background, so this polls until the package is loaded
				// or reports an error. Files that error are skipped entirely and add no entry.
				while (!charFile.IsLoaded && charFile.State != DatFileStates.Errored)
					Thread.Sleep(10);
				if (charFile.State != DatFileStates.Errored)
				{
					//Read OBJDdata GUID
					DatFindFileCriteria criteria = DatFindFileCriteria.Empty;
					criteria.TGIMethod = TGIMethodFlags.TypeID;
					criteria.TypeID = OBJD.TypeID;
					// The first OBJD resource in the character package gives the GUID that keys
					// the name.
					DatIndexEntry tyn = charFile.FindFirst(criteria);
					if (tyn != DatIndexEntry.Empty)
					{
						DatSubFile subfile = charFile.Files[tyn.SubFileID];
						//Check for loaded flag
						if (!subfile.IsLoaded)
							subfile.Load();
						OBJD objd = (OBJD)subfile.FileObject;
						OBJDdata data = objd.Data;
						gINST = data.GUID;
						// Unloaded once read; only the GUID value is kept.
						subfile.Unload();
					}

					//Read STRT Item02
					DatFindFileCriteria criteria2 = DatFindFileCriteria.Empty;
					criteria2.TGIMethod = TGIMethodFlags.TypeID;
					// The first resource with this type ID is cast to STRT and read as the name
					// table.
					criteria2.TypeID = 0x43545353;
					DatIndexEntry tynstrt = charFile.FindFirst(criteria2);
					if (tynstrt != DatIndexEntry.Empty)
					{
						DatSubFile subfile = charFile.Files[tynstrt.SubFileID];
						//Check for loaded flag
						if (!subfile.IsLoaded)
							subfile.Load();
						STRT strt = (STRT)subfile.FileObject;
						// Names come from the second language block: item 0 is the first name and
						// item 2 the last name.
						STRTLang strlang = strt.Languages[1];
						STRTItem fname = strlang.Items[0];
						STRTItem lname = strlang.Items[2];
						simname = fname.Text + " " + lname.Text;
						subfile.Unload();
					}

					// A GUID or name stays 0 or "" when its resource is missing. A second such
					// file, or any repeated GUID, replaces the earlier entry.
					cpfDict[gINST] = simname;

					// Only files that loaded without error reach this point, so errored files add
					// no entry and do not advance the counter.
					charFile.Close();

					//UI INTERACTION
					fileCount += 1;
					if (fileList.Length > 100)
					{
						if (fileCount % modInterval == 0)
							counter += 1;
					}
					else
						counter = (int)(fileCount / increInterval);
					// The status popup is refreshed only when the counter is a multiple of ten.
					if (counter % 10 == 0)
						PopupStatus.Display("Reading CPFs", counter);	// done in cycles of ten to be easier on the UI
				}
			}
		}

		private void ReadPDATs()
		{
			int counter = 0;
			PopupStatus.Display("Reading Person Data files", counter);
			DatIndexEntry fileIndex = m_curDBPF.Index[m_file.IndexID];

			DatFindFileCriteria lut_crit = DatFindFileCriteria.Empty;
			lut_crit.TGIMethod = TGIMethodFlags.TypeID;
			lut_crit.TypeID = 0xAACE2EFB;
			// Every resource with this type ID in the open package is read as a PDAT.
			DatIndex lut_index = m_curDBPF.Find(lut_crit);
			int index_count = lut_index.Count;
			// For 100 or fewer entries the counter is scaled as in ReadCPFs; with 50 entries the
			// interval is 0.5, so entry 25 gives 50.
			decimal increInterval = (decimal)lut_index.Count / 100;

			int count = 0;
			foreach(DatIndexEntry lut_subfile in lut_index)
			{
				DatSubFile f = m_curDBPF.Files[lut_subfile.SubFileID];
				//Check for loaded flag
				if (!f.IsLoaded)
					f.Load();
				PDAT pdat = (PDAT)f.FileObject;
				// SimGUID is later used as the key into cpfDict when sims are named.
				PDATEntry person = pdat.Entry;
				// Keyed by the person-data instance ID, which PopulateLists matches against the
				// Sims group instance.
				idDict.Add(lut_subfile.TGI.InstanceID, person.SimGUID);
				f.Unload();

				count += 1;
				if (lut_index.Count > 100)
				{
					// This divides by the full count, so on large sets the counter moves only
					// once, at the end.
					if (count % index_count == 0)
						counter += 1;
				}
				else
					counter = (int)(count / increInterval);
				if (counter % 10 == 0)
					PopupStatus.Display("Reading Person Data files", counter);	// done in cycles of ten to be easier on the UI
			}
		}

		private void ReadStrings()
		{
			int counter = 0;
			PopupStatus.Display("Reading String Table files", counter);
			DatIndexEntry fileIndex = m_curDBPF.Index[m_file.IndexID];

			DatFindFileCriteria strt_crit = DatFindFileCriteria.Empty;
			strt_crit.TGIMethod = TGIMethodFlags.TypeID;
			strt_crit.TypeID = 0x53545223;
			// Every resource with this type ID in the open package is read as a string table.
			DatIndex strt_index = m_curDBPF.Find(strt_crit);
			int index_count = strt_index.Count;
			decimal increInterval = (decimal)strt_index.Count / 100;

			int count = 0;
			foreach(DatIndexEntry target_subfile in strt_index)
			{
				DatSubFile f = m_curDBPF.Files[target_subfile.SubFileID];
				//Check for loaded flag
				if (!f.IsLoaded)
					f.Load();
				STRT strt = (STRT)f.FileObject;
				// Uses the second language block, as in ReadCPFs.
				STRTLang slang = strt.Languages[1];
				STRTItem item = slang.Items[0];
				// The first string of the second language block becomes the name for that instance
				// ID. A repeated instance ID makes Add throw.
				strDict.Add(target_subfile.TGI.InstanceID, item.Text);
				f.Unload();

				count += 1;
				if (strt_index.Count > 100)
				{
					if (count % index_count == 0)
						counter += 1;
				}
				else
					counter = (int)(count / increInterval);
				// The popup is refreshed by the same ten-step rule as in the other readers.
				if (counter % 10 == 0)
					PopupStatus.Display("Reading String Table files", counter);	// done in cycles of ten to be easier on the UI
			}
		}
		#endregion
	}
}
