/*
 * Read-only viewer for one subfile type, the one whose type ID TGIMap declares. The host sets
 * CurrentDBPF and then SelectedFile. SelectedFile loads the subfile if needed, rejects any object
 * that is not exactly a WNT, and calls PopulateViewer. PopulateViewer copies every WNT field into
 * read-only text boxes and disabled check boxes. Revert re-parses the current WNT's raw bytes into
 * a fresh object, swaps it into the subfile and redraws the panel.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using RalroNo.DBPF.IO;
using RalroNo.Types.TS2;

namespace RalroNo.Plugins.TS2
{
	public class WNTViewer : RalroNoControl, IRalroNoPlugin, IRalroNoViewer
	{
		private System.Windows.Forms.Button btnRevert;
		private System.Windows.Forms.GroupBox grpEditorParams;
		private System.Windows.Forms.Label lblVersion;
		private System.Windows.Forms.TextBox txtVersion;
		private System.Windows.Forms.TextBox txtGUID;
		private System.Windows.Forms.Label lblGUID;
		private System.Windows.Forms.TextBox txtFolder;
		private System.Windows.Forms.Label lblFolder;
		private System.Windows.Forms.TextBox txtText;
		private System.Windows.Forms.Label lblText;
		private System.Windows.Forms.TextBox txtGUIDPrefix;
		private System.Windows.Forms.GroupBox grpIcons;
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox textBox3;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txtGameVer;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.GroupBox grpStringSet;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox textBox7;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox txtIcon1;
		private System.Windows.Forms.TextBox txtIcon2;
		private System.Windows.Forms.TextBox txtFeedbackTree;
		private System.Windows.Forms.TextBox txtCheckTree;
		private System.Windows.Forms.TextBox txtStringSet;
		private System.Windows.Forms.GroupBox grpGameVer;

		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.TextBox txtSimArrayTree;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.TextBox txtLevel;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.TextBox txtScore;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.TextBox txtInfluence;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.GroupBox grpNodeProps;
		private System.Windows.Forms.TextBox txtObjType;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.TextBox txtIntType;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.TextBox txtIntMult;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.TextBox txtIntOper;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.GroupBox grpEventProps;
		private System.Windows.Forms.CheckBox chkEventSim;
		private System.Windows.Forms.CheckBox chkEventObj;
		private System.Windows.Forms.CheckBox chkEventDeprecated;

		private string m_basePath;
		private DatFile m_curDBPF;
		private DatNamespace m_curNSpace;
		private DatNamespaceCollection m_allNSpaces;
		private DatSubFile m_file;
		/// <summary>
		/// The parsed object now on screen. PopulateViewer sets it from m_file, and btnRevert_Click
		/// reads its RawData.
		/// </summary>
		private WNT wnt;

		private System.ComponentModel.Container components = null;

		public WNTViewer()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#region [Designer] Code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.btnRevert = new System.Windows.Forms.Button();
			this.grpEditorParams = new System.Windows.Forms.GroupBox();
			this.txtGUIDPrefix = new System.Windows.Forms.TextBox();
			this.txtText = new System.Windows.Forms.TextBox();
			this.lblText = new System.Windows.Forms.Label();
			this.txtFolder = new System.Windows.Forms.TextBox();
			this.lblFolder = new System.Windows.Forms.Label();
			this.txtGUID = new System.Windows.Forms.TextBox();
			this.lblGUID = new System.Windows.Forms.Label();
			this.lblVersion = new System.Windows.Forms.Label();
			this.txtVersion = new System.Windows.Forms.TextBox();
			this.grpIcons = new System.Windows.Forms.GroupBox();
			this.textBox3 = new System.Windows.Forms.TextBox();
			this.txtIcon2 = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.txtIcon1 = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.txtGameVer = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.grpStringSet = new System.Windows.Forms.GroupBox();
			this.txtInfluence = new System.Windows.Forms.TextBox();
			this.label10 = new System.Windows.Forms.Label();
			this.txtScore = new System.Windows.Forms.TextBox();
			this.label9 = new System.Windows.Forms.Label();
			this.txtLevel = new System.Windows.Forms.TextBox();
			this.label8 = new System.Windows.Forms.Label();
			this.txtSimArrayTree = new System.Windows.Forms.TextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.txtFeedbackTree = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.txtCheckTree = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.textBox7 = new System.Windows.Forms.TextBox();
			this.txtStringSet = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.grpGameVer = new System.Windows.Forms.GroupBox();
			this.grpNodeProps = new System.Windows.Forms.GroupBox();
			this.txtIntOper = new System.Windows.Forms.TextBox();
			this.label14 = new System.Windows.Forms.Label();
			this.txtIntMult = new System.Windows.Forms.TextBox();
			this.label13 = new System.Windows.Forms.Label();
			this.txtIntType = new System.Windows.Forms.TextBox();
			this.label12 = new System.Windows.Forms.Label();
			this.txtObjType = new System.Windows.Forms.TextBox();
			this.label11 = new System.Windows.Forms.Label();
			this.grpEventProps = new System.Windows.Forms.GroupBox();
			this.chkEventDeprecated = new System.Windows.Forms.CheckBox();
			this.chkEventObj = new System.Windows.Forms.CheckBox();
			this.chkEventSim = new System.Windows.Forms.CheckBox();
			this.grpEditorParams.SuspendLayout();
			this.grpIcons.SuspendLayout();
			this.grpStringSet.SuspendLayout();
			this.grpGameVer.SuspendLayout();
			this.grpNodeProps.SuspendLayout();
			this.grpEventProps.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnRevert
			// 
			this.btnRevert.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
			this.btnRevert.FlatStyle = FlatStyle.System;
			this.btnRevert.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.btnRevert.Location = new System.Drawing.Point(696, 8);
			this.btnRevert.Name = "btnRevert";
			this.btnRevert.TabIndex = 8;
			this.btnRevert.Text = "Revert";
			this.btnRevert.Click += new System.EventHandler(this.btnRevert_Click);
			// 
			// grpEditorParams
			// 
			this.grpEditorParams.Controls.Add(this.txtGUIDPrefix);
			this.grpEditorParams.Controls.Add(this.txtText);
			this.grpEditorParams.Controls.Add(this.lblText);
			this.grpEditorParams.Controls.Add(this.txtFolder);
			this.grpEditorParams.Controls.Add(this.lblFolder);
			this.grpEditorParams.Controls.Add(this.txtGUID);
			this.grpEditorParams.Controls.Add(this.lblGUID);
			this.grpEditorParams.Location = new System.Drawing.Point(16, 48);
			this.grpEditorParams.Name = "grpEditorParams";
			this.grpEditorParams.Size = new System.Drawing.Size(240, 120);
			this.grpEditorParams.TabIndex = 2;
			this.grpEditorParams.TabStop = false;
			this.grpEditorParams.Text = "Editor Parameters:";
			// 
			// txtGUIDPrefix
			// 
			this.txtGUIDPrefix.Location = new System.Drawing.Point(48, 24);
			this.txtGUIDPrefix.Name = "txtGUIDPrefix";
			this.txtGUIDPrefix.ReadOnly = true;
			this.txtGUIDPrefix.Size = new System.Drawing.Size(24, 20);
			this.txtGUIDPrefix.TabIndex = 3;
			this.txtGUIDPrefix.Text = "0x";
			this.txtGUIDPrefix.TextAlign = HorizontalAlignment.Right;
			// 
			// txtText
			// 
			this.txtText.Location = new System.Drawing.Point(48, 88);
			this.txtText.Name = "txtText";
			this.txtText.ReadOnly = true;
			this.txtText.Size = new System.Drawing.Size(184, 20);
			this.txtText.TabIndex = 6;
			this.txtText.Text = "";
			// 
			// lblText
			// 
			this.lblText.Location = new System.Drawing.Point(8, 88);
			this.lblText.Name = "lblText";
			this.lblText.Size = new System.Drawing.Size(48, 23);
			this.lblText.TabIndex = 2;
			this.lblText.Text = "Text:";
			this.lblText.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// txtFolder
			// 
			this.txtFolder.Location = new System.Drawing.Point(48, 56);
			this.txtFolder.Name = "txtFolder";
			this.txtFolder.ReadOnly = true;
			this.txtFolder.Size = new System.Drawing.Size(184, 20);
			this.txtFolder.TabIndex = 5;
			this.txtFolder.Text = "";
			// 
			// lblFolder
			// 
			this.lblFolder.Location = new System.Drawing.Point(8, 56);
			this.lblFolder.Name = "lblFolder";
			this.lblFolder.Size = new System.Drawing.Size(48, 23);
			this.lblFolder.TabIndex = 1;
			this.lblFolder.Text = "Folder:";
			this.lblFolder.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// txtGUID
			// 
			this.txtGUID.Location = new System.Drawing.Point(72, 24);
			this.txtGUID.Name = "txtGUID";
			this.txtGUID.ReadOnly = true;
			this.txtGUID.Size = new System.Drawing.Size(80, 20);
			this.txtGUID.TabIndex = 4;
			this.txtGUID.Text = "";
			// 
			// lblGUID
			// 
			this.lblGUID.Location = new System.Drawing.Point(8, 24);
			this.lblGUID.Name = "lblGUID";
			this.lblGUID.Size = new System.Drawing.Size(48, 23);
			this.lblGUID.TabIndex = 0;
			this.lblGUID.Text = "GUID:";
			this.lblGUID.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// lblVersion
			// 
			this.lblVersion.Location = new System.Drawing.Point(16, 8);
			this.lblVersion.Name = "lblVersion";
			this.lblVersion.Size = new System.Drawing.Size(72, 23);
			this.lblVersion.TabIndex = 0;
			this.lblVersion.Text = "File Version:";
			this.lblVersion.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// txtVersion
			// 
			this.txtVersion.Location = new System.Drawing.Point(88, 8);
			this.txtVersion.Name = "txtVersion";
			this.txtVersion.ReadOnly = true;
			this.txtVersion.Size = new System.Drawing.Size(40, 20);
			this.txtVersion.TabIndex = 1;
			this.txtVersion.Text = "";
			this.txtVersion.TextAlign = HorizontalAlignment.Center;
			// 
			// grpIcons
			// 
			this.grpIcons.Controls.Add(this.textBox3);
			this.grpIcons.Controls.Add(this.txtIcon2);
			this.grpIcons.Controls.Add(this.label2);
			this.grpIcons.Controls.Add(this.textBox1);
			this.grpIcons.Controls.Add(this.txtIcon1);
			this.grpIcons.Controls.Add(this.label1);
			this.grpIcons.Location = new System.Drawing.Point(16, 176);
			this.grpIcons.Name = "grpIcons";
			this.grpIcons.Size = new System.Drawing.Size(240, 80);
			this.grpIcons.TabIndex = 3;
			this.grpIcons.TabStop = false;
			this.grpIcons.Text = "Icons";
			// 
			// textBox3
			// 
			this.textBox3.Location = new System.Drawing.Point(128, 48);
			this.textBox3.Name = "textBox3";
			this.textBox3.ReadOnly = true;
			this.textBox3.Size = new System.Drawing.Size(24, 20);
			this.textBox3.TabIndex = 4;
			this.textBox3.Text = "0x";
			this.textBox3.TextAlign = HorizontalAlignment.Right;
			// 
			// txtIcon2
			// 
			this.txtIcon2.Location = new System.Drawing.Point(152, 48);
			this.txtIcon2.Name = "txtIcon2";
			this.txtIcon2.ReadOnly = true;
			this.txtIcon2.Size = new System.Drawing.Size(80, 20);
			this.txtIcon2.TabIndex = 5;
			this.txtIcon2.Text = "";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 48);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(120, 24);
			this.label2.TabIndex = 1;
			this.label2.Text = "Secondary Icon GUID:";
			this.label2.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// textBox1
			// 
			this.textBox1.Location = new System.Drawing.Point(128, 16);
			this.textBox1.Name = "textBox1";
			this.textBox1.ReadOnly = true;
			this.textBox1.Size = new System.Drawing.Size(24, 20);
			this.textBox1.TabIndex = 2;
			this.textBox1.Text = "0x";
			this.textBox1.TextAlign = HorizontalAlignment.Right;
			// 
			// txtIcon1
			// 
			this.txtIcon1.Location = new System.Drawing.Point(152, 16);
			this.txtIcon1.Name = "txtIcon1";
			this.txtIcon1.ReadOnly = true;
			this.txtIcon1.Size = new System.Drawing.Size(80, 20);
			this.txtIcon1.TabIndex = 3;
			this.txtIcon1.Text = "";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(104, 24);
			this.label1.TabIndex = 0;
			this.label1.Text = "Primary Icon GUID:";
			this.label1.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// txtGameVer
			// 
			this.txtGameVer.Location = new System.Drawing.Point(128, 16);
			this.txtGameVer.Name = "txtGameVer";
			this.txtGameVer.ReadOnly = true;
			this.txtGameVer.Size = new System.Drawing.Size(40, 20);
			this.txtGameVer.TabIndex = 1;
			this.txtGameVer.Text = "";
			this.txtGameVer.TextAlign = HorizontalAlignment.Center;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(8, 16);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(112, 23);
			this.label3.TabIndex = 0;
			this.label3.Text = "Game Version Flag:";
			this.label3.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// grpStringSet
			// 
			this.grpStringSet.Controls.Add(this.txtInfluence);
			this.grpStringSet.Controls.Add(this.label10);
			this.grpStringSet.Controls.Add(this.txtScore);
			this.grpStringSet.Controls.Add(this.label9);
			this.grpStringSet.Controls.Add(this.txtLevel);
			this.grpStringSet.Controls.Add(this.label8);
			this.grpStringSet.Controls.Add(this.txtSimArrayTree);
			this.grpStringSet.Controls.Add(this.label7);
			this.grpStringSet.Controls.Add(this.txtFeedbackTree);
			this.grpStringSet.Controls.Add(this.label6);
			this.grpStringSet.Controls.Add(this.txtCheckTree);
			this.grpStringSet.Controls.Add(this.label4);
			this.grpStringSet.Controls.Add(this.textBox7);
			this.grpStringSet.Controls.Add(this.txtStringSet);
			this.grpStringSet.Controls.Add(this.label5);
			this.grpStringSet.Location = new System.Drawing.Point(272, 48);
			this.grpStringSet.Name = "grpStringSet";
			this.grpStringSet.Size = new System.Drawing.Size(240, 264);
			this.grpStringSet.TabIndex = 5;
			this.grpStringSet.TabStop = false;
			this.grpStringSet.Text = "String Set";
			// 
			// txtInfluence
			// 
			this.txtInfluence.Location = new System.Drawing.Point(104, 224);
			this.txtInfluence.Name = "txtInfluence";
			this.txtInfluence.ReadOnly = true;
			this.txtInfluence.Size = new System.Drawing.Size(128, 20);
			this.txtInfluence.TabIndex = 14;
			this.txtInfluence.Text = "";
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(8, 224);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(96, 23);
			this.label10.TabIndex = 6;
			this.label10.Text = "Influence Score:";
			this.label10.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// txtScore
			// 
			this.txtScore.Location = new System.Drawing.Point(104, 192);
			this.txtScore.Name = "txtScore";
			this.txtScore.ReadOnly = true;
			this.txtScore.Size = new System.Drawing.Size(128, 20);
			this.txtScore.TabIndex = 13;
			this.txtScore.Text = "";
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(8, 192);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(96, 23);
			this.label9.TabIndex = 5;
			this.label9.Text = "Aspiration Score:";
			this.label9.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// txtLevel
			// 
			this.txtLevel.Location = new System.Drawing.Point(104, 160);
			this.txtLevel.Name = "txtLevel";
			this.txtLevel.ReadOnly = true;
			this.txtLevel.Size = new System.Drawing.Size(128, 20);
			this.txtLevel.TabIndex = 12;
			this.txtLevel.Text = "";
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(8, 160);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(80, 23);
			this.label8.TabIndex = 4;
			this.label8.Text = "Level:";
			this.label8.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// txtSimArrayTree
			// 
			this.txtSimArrayTree.Location = new System.Drawing.Point(88, 120);
			this.txtSimArrayTree.Name = "txtSimArrayTree";
			this.txtSimArrayTree.ReadOnly = true;
			this.txtSimArrayTree.Size = new System.Drawing.Size(144, 20);
			this.txtSimArrayTree.TabIndex = 11;
			this.txtSimArrayTree.Text = "";
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(8, 120);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(88, 24);
			this.label7.TabIndex = 3;
			this.label7.Text = "SimArray Tree:";
			this.label7.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// txtFeedbackTree
			// 
			this.txtFeedbackTree.Location = new System.Drawing.Point(88, 88);
			this.txtFeedbackTree.Name = "txtFeedbackTree";
			this.txtFeedbackTree.ReadOnly = true;
			this.txtFeedbackTree.Size = new System.Drawing.Size(144, 20);
			this.txtFeedbackTree.TabIndex = 10;
			this.txtFeedbackTree.Text = "";
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(8, 88);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(88, 24);
			this.label6.TabIndex = 2;
			this.label6.Text = "Feedback Tree:";
			this.label6.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// txtCheckTree
			// 
			this.txtCheckTree.Location = new System.Drawing.Point(88, 56);
			this.txtCheckTree.Name = "txtCheckTree";
			this.txtCheckTree.ReadOnly = true;
			this.txtCheckTree.Size = new System.Drawing.Size(144, 20);
			this.txtCheckTree.TabIndex = 9;
			this.txtCheckTree.Text = "";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(8, 56);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(72, 24);
			this.label4.TabIndex = 1;
			this.label4.Text = "Check Tree:";
			this.label4.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// textBox7
			// 
			this.textBox7.Location = new System.Drawing.Point(88, 16);
			this.textBox7.Name = "textBox7";
			this.textBox7.ReadOnly = true;
			this.textBox7.Size = new System.Drawing.Size(24, 20);
			this.textBox7.TabIndex = 7;
			this.textBox7.Text = "0x";
			this.textBox7.TextAlign = HorizontalAlignment.Right;
			// 
			// txtStringSet
			// 
			this.txtStringSet.Location = new System.Drawing.Point(112, 16);
			this.txtStringSet.Name = "txtStringSet";
			this.txtStringSet.ReadOnly = true;
			this.txtStringSet.Size = new System.Drawing.Size(80, 20);
			this.txtStringSet.TabIndex = 8;
			this.txtStringSet.Text = "";
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(8, 16);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(64, 24);
			this.label5.TabIndex = 0;
			this.label5.Text = "String Set:";
			this.label5.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// grpGameVer
			// 
			this.grpGameVer.Controls.Add(this.txtGameVer);
			this.grpGameVer.Controls.Add(this.label3);
			this.grpGameVer.Location = new System.Drawing.Point(16, 264);
			this.grpGameVer.Name = "grpGameVer";
			this.grpGameVer.Size = new System.Drawing.Size(240, 48);
			this.grpGameVer.TabIndex = 4;
			this.grpGameVer.TabStop = false;
			this.grpGameVer.Text = "Game Version";
			// 
			// grpNodeProps
			// 
			this.grpNodeProps.Controls.Add(this.txtIntOper);
			this.grpNodeProps.Controls.Add(this.label14);
			this.grpNodeProps.Controls.Add(this.txtIntMult);
			this.grpNodeProps.Controls.Add(this.label13);
			this.grpNodeProps.Controls.Add(this.txtIntType);
			this.grpNodeProps.Controls.Add(this.label12);
			this.grpNodeProps.Controls.Add(this.txtObjType);
			this.grpNodeProps.Controls.Add(this.label11);
			this.grpNodeProps.Location = new System.Drawing.Point(528, 48);
			this.grpNodeProps.Name = "grpNodeProps";
			this.grpNodeProps.Size = new System.Drawing.Size(240, 144);
			this.grpNodeProps.TabIndex = 6;
			this.grpNodeProps.TabStop = false;
			this.grpNodeProps.Text = "Node Properties";
			// 
			// txtIntOper
			// 
			this.txtIntOper.Location = new System.Drawing.Point(88, 112);
			this.txtIntOper.Name = "txtIntOper";
			this.txtIntOper.ReadOnly = true;
			this.txtIntOper.Size = new System.Drawing.Size(144, 20);
			this.txtIntOper.TabIndex = 7;
			this.txtIntOper.Text = "";
			// 
			// label14
			// 
			this.label14.Location = new System.Drawing.Point(8, 112);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(72, 23);
			this.label14.TabIndex = 3;
			this.label14.Text = "Operator:";
			this.label14.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// txtIntMult
			// 
			this.txtIntMult.Location = new System.Drawing.Point(88, 80);
			this.txtIntMult.Name = "txtIntMult";
			this.txtIntMult.ReadOnly = true;
			this.txtIntMult.Size = new System.Drawing.Size(144, 20);
			this.txtIntMult.TabIndex = 6;
			this.txtIntMult.Text = "";
			// 
			// label13
			// 
			this.label13.Location = new System.Drawing.Point(8, 80);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(72, 23);
			this.label13.TabIndex = 2;
			this.label13.Text = "Multiplier:";
			this.label13.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// txtIntType
			// 
			this.txtIntType.Location = new System.Drawing.Point(88, 48);
			this.txtIntType.Name = "txtIntType";
			this.txtIntType.ReadOnly = true;
			this.txtIntType.Size = new System.Drawing.Size(144, 20);
			this.txtIntType.TabIndex = 5;
			this.txtIntType.Text = "";
			// 
			// label12
			// 
			this.label12.Location = new System.Drawing.Point(8, 48);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(72, 23);
			this.label12.TabIndex = 1;
			this.label12.Text = "Integer Type:";
			this.label12.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// txtObjType
			// 
			this.txtObjType.Location = new System.Drawing.Point(88, 16);
			this.txtObjType.Name = "txtObjType";
			this.txtObjType.ReadOnly = true;
			this.txtObjType.Size = new System.Drawing.Size(144, 20);
			this.txtObjType.TabIndex = 4;
			this.txtObjType.Text = "";
			// 
			// label11
			// 
			this.label11.Location = new System.Drawing.Point(8, 16);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(72, 23);
			this.label11.TabIndex = 0;
			this.label11.Text = "Object Type:";
			this.label11.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// grpEventProps
			// 
			this.grpEventProps.Controls.Add(this.chkEventDeprecated);
			this.grpEventProps.Controls.Add(this.chkEventObj);
			this.grpEventProps.Controls.Add(this.chkEventSim);
			this.grpEventProps.Location = new System.Drawing.Point(528, 200);
			this.grpEventProps.Name = "grpEventProps";
			this.grpEventProps.Size = new System.Drawing.Size(240, 112);
			this.grpEventProps.TabIndex = 7;
			this.grpEventProps.TabStop = false;
			this.grpEventProps.Text = "Event Properties";
			// 
			// chkEventDeprecated
			// 
			this.chkEventDeprecated.Enabled = false;
			this.chkEventDeprecated.Location = new System.Drawing.Point(8, 80);
			this.chkEventDeprecated.Name = "chkEventDeprecated";
			this.chkEventDeprecated.Size = new System.Drawing.Size(216, 24);
			this.chkEventDeprecated.TabIndex = 2;
			this.chkEventDeprecated.Text = "Deprecated";
			// 
			// chkEventObj
			// 
			this.chkEventObj.Enabled = false;
			this.chkEventObj.Location = new System.Drawing.Point(8, 48);
			this.chkEventObj.Name = "chkEventObj";
			this.chkEventObj.Size = new System.Drawing.Size(216, 24);
			this.chkEventObj.TabIndex = 1;
			this.chkEventObj.Text = "Event Requires Object";
			// 
			// chkEventSim
			// 
			this.chkEventSim.Enabled = false;
			this.chkEventSim.Location = new System.Drawing.Point(8, 16);
			this.chkEventSim.Name = "chkEventSim";
			this.chkEventSim.Size = new System.Drawing.Size(216, 24);
			this.chkEventSim.TabIndex = 0;
			this.chkEventSim.Text = "Event Requires Sim";
			// 
			// WNTViewer
			// 
			this.Controls.Add(this.grpEventProps);
			this.Controls.Add(this.grpNodeProps);
			this.Controls.Add(this.grpGameVer);
			this.Controls.Add(this.grpStringSet);
			this.Controls.Add(this.grpIcons);
			this.Controls.Add(this.txtVersion);
			this.Controls.Add(this.lblVersion);
			this.Controls.Add(this.grpEditorParams);
			this.Controls.Add(this.btnRevert);
			this.Name = "WNTViewer";
			this.Size = new System.Drawing.Size(784, 336);
			this.grpEditorParams.ResumeLayout(false);
			this.grpIcons.ResumeLayout(false);
			this.grpStringSet.ResumeLayout(false);
			this.grpGameVer.ResumeLayout(false);
			this.grpNodeProps.ResumeLayout(false);
			this.grpEventProps.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
		#region Private Methods
		/// <summary>
		/// Casts FileObject to WNT without checking it. This is fine because its callers either
		/// check the type first or assign a new WNT just before.
		/// </summary>
		private void PopulateViewer()
		{
			wnt = (WNT)m_file.FileObject;
			this.txtVersion.Text = wnt.Version;
			// ID values are shown as eight uppercase hex digits after the fixed "0x" box, so a
			// value of 26 displays as 0000001A.
			this.txtGUID.Text = ((uint)wnt.GUID.Data).ToString("X8");
			this.txtFolder.Text = (string)wnt.Folder.Data;
			this.txtText.Text = (string)wnt.Text.Data;
			this.txtIcon1.Text = ((uint)wnt.IconPrimary.Data).ToString("X8");
			this.txtIcon2.Text = ((uint)wnt.IconSecondary.Data).ToString("X8");
			// A field with a null or empty Name counts as absent and is shown blank. If its Data
			// were null, the unboxing cast to uint would throw.
			if (wnt.GameVer.Name != null && wnt.GameVer.Name != "") this.txtGameVer.Text = ((uint)wnt.GameVer.Data).ToString();
			else this.txtGameVer.Text = "";
			this.txtStringSet.Text = ((uint)wnt.StringSet.Data).ToString("X8");
			// String fields are tested on Data instead of Name. The else branches still write ""
			// so that text from a previously shown file is overwritten.
			if (wnt.CheckTree.Data != null) this.txtCheckTree.Text = (string)wnt.CheckTree.Data;
			else this.txtCheckTree.Text = "";
			if (wnt.FeedbackTree.Data != null) this.txtFeedbackTree.Text = (string)wnt.FeedbackTree.Data;
			else this.txtFeedbackTree.Text = "";
			if (wnt.SimArrayTree.Data != null) this.txtSimArrayTree.Text = (string)wnt.SimArrayTree.Data;
			else this.txtSimArrayTree.Text = "";
			if (wnt.Level.Data != null) this.txtLevel.Text = (string)wnt.Level.Data;
			else this.txtLevel.Text = "";
			// Score, unlike Influence just below, is unboxed as an int with no presence check.
			this.txtScore.Text = ((int)wnt.Score.Data).ToString();
			if (wnt.Influence.Name != null && wnt.Influence.Name != "") this.txtInfluence.Text = ((int)wnt.Influence.Data).ToString();
			else this.txtInfluence.Text = "";
			this.txtObjType.Text = (string)wnt.ObjType.Data;
			this.txtIntType.Text = (string)wnt.IntType.Data;
			if (wnt.IntMult.Name != null && wnt.IntMult.Name != "") this.txtIntMult.Text = ((int)wnt.IntMult.Data).ToString();
			else this.txtIntMult.Text = "";
			this.txtIntOper.Text = (string)wnt.IntOper.Data;
			// These check boxes are disabled in the designer, so they only display the flags.
			this.chkEventSim.Checked = (bool)wnt.EventReqSim.Data;
			if (wnt.EventReqObj.Name != null && wnt.EventReqObj.Name != "") this.chkEventObj.Checked = (bool)wnt.EventReqObj.Data;
			else this.chkEventObj.Checked = false;
			this.chkEventDeprecated.Checked = (bool)wnt.EventDeprecated.Data;
		}
		#endregion
		#region IRalroNoPlugin Members
		public DatNamespace LocaleDBPF
		{
			set
			{
				/* IGNORE */
			}
		}
		/// <summary>
		/// This must be set before SelectedFile, because SelectedFile indexes m_curDBPF.Index.
		/// </summary>
		public DatFile CurrentDBPF
		{
			set
			{
				m_curDBPF = value;
			}
		}

		public string PluginDescription
		{
			get
			{
				return "Provides a simple viewer and editor for the TS2 WNT filetype.";
			}
		}

		public DatNamespaceCollection AllNamespaces
		{
			set
			{
				m_allNSpaces = value;
			}
		}

		public DatNamespace CurrentNamespace
		{
			set
			{
				m_curNSpace = value;
			}
		}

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
				return "Wants Viewer";
			}
		}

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

		/// <summary>
		/// Start and end are equal, so the range matches that single type ID and nothing else.
		/// </summary>
		public TGIMappingSet TGIMap
		{
			get
			{
				/* wants are signified by having a TID of
				 * 0xED7D7B4D*/
				TGIMapping tm = new TGIMapping();
				tm.tidRange.start = 0xED7D7B4D;
				tm.tidRange.end = 0xED7D7B4D;
				TGIMappingSet tmp = new TGIMappingSet();
				tmp.Add(tm);
				return tmp;
			}
		}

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

		/// <summary>
		/// The subfile is loaded before FileObject is read, so the type check sees the parsed
		/// object.
		/// </summary>
		public DatSubFile SelectedFile
		{
			set
			{
				DatSubFile sf = value;
				DatIndexEntry ie = m_curDBPF.Index[sf.IndexID];
				if (!sf.IsLoaded) sf.Load();
				m_file = sf;
				// Comparing with GetType means the type must match exactly. An object of a class
				// derived from WNT would also throw PluginException.
				if (m_file.FileObject.GetType() != typeof(WNT))
					throw new PluginException("Invalid file type.");
				PopulateViewer();
			}
		}
		#endregion
		#region IRalroNoViewer Members
		/// <summary>
		/// The plugin object is itself the control that the host embeds.
		/// </summary>
		public UserControl ViewerInterface
		{
			get
			{
				return this;
			}
		}
		#endregion
		#region UI Event Handlers
		private void btnRevert_Click(object sender, EventArgs e)
		{
			// Button2 (Cancel) is the default button, so pressing Enter does not discard changes.
			DialogResult dr = MessageBox.Show(this, "File will revert to the last saved instance and all changes will be lost. Continue?", "Revert to last save", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning,MessageBoxDefaultButton.Button2);
			if (dr == DialogResult.OK)
			{
				// A new WNT is built from the current object's raw bytes and replaces the
				// subfile's FileObject. PopulateViewer then picks up this new object as wnt.
				WNT newfile = new WNT();
				newfile.Load(wnt.RawData);
				m_file.FileObject = newfile;
				PopulateViewer();
			}
		}
		#endregion
	}
}
