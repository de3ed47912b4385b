/*
 * A Windows Forms control, registered with the plugin host as a viewer for the TS2 game, that
 * shows one POSI resource: its header values, a list of its entries and its comment block. The
 * host sets SelectedFile, which loads the subfile, checks that its object is a POSI, stores it in
 * m_fileObject and calls PopulateViewer to fill the header fields, the entry list and the comment
 * fields. Picking a row in the list then runs lstentries_SelectedIndexChanged, which reads the
 * same m_fileObject to fill the Node group. A file must therefore be selected before any list
 * selection can succeed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using RalroNo.Plugins;
using RalroNo.DBPF;
using RalroNo.DBPF.IO;
using RalroNo.Types;
using RalroNo.Types.TS2;

namespace Ralrono.Plugins.TS2
{
	/// <summary>
	/// Summary description for POSIViewer.
	/// </summary>
	public class POSIViewer : RalroNoControl, IRalroNoPlugin, IRalroNoViewer
	{
		// Private Variables
		private DatSubFile m_selFile = null;										// Currently selected file
		/// <summary>
		/// Holds the selected file's object cast to POSI. SelectedFile sets it, and both
		/// PopulateViewer and the list handler read it, so it is null until the first successful
		/// selection.
		/// </summary>
		private RalroNo.Types.TS2.POSI m_fileObject = null;				// Currently selected POSI file
		private System.Windows.Forms.Label label19;
		/// <summary>
		/// Has one row per Nodes entry followed by one row per Gotos entry. The row index is the
		/// only link from a selected row back to its entry.
		/// </summary>
		private System.Windows.Forms.ListBox lstentries;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.Label label20;
		private System.Windows.Forms.Label label21;
		private System.Windows.Forms.TextBox txtproxy;
		private System.Windows.Forms.TextBox txtdisplay;
		private System.Windows.Forms.TextBox txtonfalse;
		private System.Windows.Forms.TextBox txtheight;
		private System.Windows.Forms.TextBox txtypos;
		private System.Windows.Forms.TextBox txtnodename;
		private System.Windows.Forms.TextBox txtxpos;
		private System.Windows.Forms.TextBox txtfilename;
		private System.Windows.Forms.TextBox txtinstructions;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.TextBox txtendnodes;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.TextBox txtunknown;
		private System.Windows.Forms.Label lblunknown;
		private System.Windows.Forms.TextBox textBox2;
		private System.Windows.Forms.TextBox textBox3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.TextBox txtcomwidth;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.TextBox txtcomxpos;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.TextBox txtcomheight;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.TextBox txtcomypos;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.TextBox txtcomattach;
		private System.Windows.Forms.TextBox txtcomment;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.TextBox txtwidth;
		private System.Windows.Forms.Label label22;
		private System.Windows.Forms.TextBox txtontrue;
		/// <summary>
		/// The order of its items is the mapping from BlockType values to labels, so reordering the
		/// items changes the label shown for every node.
		/// </summary>
		private System.Windows.Forms.ComboBox cbonodetype;
		/// <summary>
		/// Starts hidden in InitializeComponent and is made visible by the first valid list
		/// selection. Nothing in this class hides it again.
		/// </summary>
		private System.Windows.Forms.GroupBox grpnode;
		private System.Windows.Forms.Label label5;

		// Component designer
		public POSIViewer()
		{
			// This call is required by the Windows. Forms Designer.
			InitializeComponent();

		}

		// Creates Plugin Interface
		private void InitializeComponent()
		{
			this.lstentries = new System.Windows.Forms.ListBox();
			this.label19 = new System.Windows.Forms.Label();
			this.grpnode = new System.Windows.Forms.GroupBox();
			this.label20 = new System.Windows.Forms.Label();
			this.txtdisplay = new System.Windows.Forms.TextBox();
			this.label21 = new System.Windows.Forms.Label();
			this.txtonfalse = new System.Windows.Forms.TextBox();
			this.label17 = new System.Windows.Forms.Label();
			this.txtheight = new System.Windows.Forms.TextBox();
			this.label18 = new System.Windows.Forms.Label();
			this.txtypos = new System.Windows.Forms.TextBox();
			this.label12 = new System.Windows.Forms.Label();
			this.txtnodename = new System.Windows.Forms.TextBox();
			this.label11 = new System.Windows.Forms.Label();
			this.txtxpos = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.txtproxy = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.txtfilename = new System.Windows.Forms.TextBox();
			this.txtinstructions = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.txtendnodes = new System.Windows.Forms.TextBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.txtunknown = new System.Windows.Forms.TextBox();
			this.lblunknown = new System.Windows.Forms.Label();
			this.textBox2 = new System.Windows.Forms.TextBox();
			this.textBox3 = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.txtcomwidth = new System.Windows.Forms.TextBox();
			this.label9 = new System.Windows.Forms.Label();
			this.txtcomxpos = new System.Windows.Forms.TextBox();
			this.label10 = new System.Windows.Forms.Label();
			this.txtcomheight = new System.Windows.Forms.TextBox();
			this.label13 = new System.Windows.Forms.Label();
			this.txtcomypos = new System.Windows.Forms.TextBox();
			this.label14 = new System.Windows.Forms.Label();
			this.txtcomattach = new System.Windows.Forms.TextBox();
			this.txtcomment = new System.Windows.Forms.TextBox();
			this.label15 = new System.Windows.Forms.Label();
			this.label16 = new System.Windows.Forms.Label();
			this.txtwidth = new System.Windows.Forms.TextBox();
			this.label22 = new System.Windows.Forms.Label();
			this.txtontrue = new System.Windows.Forms.TextBox();
			this.cbonodetype = new System.Windows.Forms.ComboBox();
			this.grpnode.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// lstentries
			// 
			this.lstentries.Location = new System.Drawing.Point(72, 72);
			this.lstentries.Name = "lstentries";
			this.lstentries.Size = new System.Drawing.Size(200, 212);
			this.lstentries.TabIndex = 45;
			this.lstentries.SelectedIndexChanged += new System.EventHandler(this.lstentries_SelectedIndexChanged);
			// 
			// label19
			// 
			this.label19.Location = new System.Drawing.Point(8, 72);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(56, 24);
			this.label19.TabIndex = 54;
			this.label19.Text = "Objects:";
			this.label19.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// grpnode
			// 
			this.grpnode.Controls.Add(this.cbonodetype);
			this.grpnode.Controls.Add(this.label22);
			this.grpnode.Controls.Add(this.txtontrue);
			this.grpnode.Controls.Add(this.label16);
			this.grpnode.Controls.Add(this.txtwidth);
			this.grpnode.Controls.Add(this.label20);
			this.grpnode.Controls.Add(this.txtdisplay);
			this.grpnode.Controls.Add(this.label21);
			this.grpnode.Controls.Add(this.txtonfalse);
			this.grpnode.Controls.Add(this.label17);
			this.grpnode.Controls.Add(this.txtheight);
			this.grpnode.Controls.Add(this.label18);
			this.grpnode.Controls.Add(this.txtypos);
			this.grpnode.Controls.Add(this.label12);
			this.grpnode.Controls.Add(this.txtnodename);
			this.grpnode.Controls.Add(this.label11);
			this.grpnode.Controls.Add(this.txtxpos);
			this.grpnode.Controls.Add(this.label2);
			this.grpnode.Controls.Add(this.txtproxy);
			this.grpnode.Controls.Add(this.label1);
			this.grpnode.Location = new System.Drawing.Point(288, 192);
			this.grpnode.Name = "grpnode";
			this.grpnode.Size = new System.Drawing.Size(496, 144);
			this.grpnode.TabIndex = 91;
			this.grpnode.TabStop = false;
			this.grpnode.Text = "Node";
			this.grpnode.Visible = false;
			// 
			// label20
			// 
			this.label20.Location = new System.Drawing.Point(280, 112);
			this.label20.Name = "label20";
			this.label20.Size = new System.Drawing.Size(80, 24);
			this.label20.TabIndex = 23;
			this.label20.Text = "Display Code:";
			this.label20.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtdisplay
			// 
			this.txtdisplay.Location = new System.Drawing.Point(360, 112);
			this.txtdisplay.Name = "txtdisplay";
			this.txtdisplay.Size = new System.Drawing.Size(128, 20);
			this.txtdisplay.TabIndex = 22;
			this.txtdisplay.Text = "";
			// 
			// label21
			// 
			this.label21.Location = new System.Drawing.Point(280, 88);
			this.label21.Name = "label21";
			this.label21.Size = new System.Drawing.Size(72, 24);
			this.label21.TabIndex = 21;
			this.label21.Text = "On False:";
			this.label21.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtonfalse
			// 
			this.txtonfalse.Location = new System.Drawing.Point(360, 88);
			this.txtonfalse.Name = "txtonfalse";
			this.txtonfalse.Size = new System.Drawing.Size(128, 20);
			this.txtonfalse.TabIndex = 20;
			this.txtonfalse.Text = "";
			// 
			// label17
			// 
			this.label17.Location = new System.Drawing.Point(280, 64);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(72, 24);
			this.label17.TabIndex = 19;
			this.label17.Text = "Height:";
			this.label17.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtheight
			// 
			this.txtheight.Location = new System.Drawing.Point(360, 64);
			this.txtheight.Name = "txtheight";
			this.txtheight.Size = new System.Drawing.Size(128, 20);
			this.txtheight.TabIndex = 18;
			this.txtheight.Text = "";
			// 
			// label18
			// 
			this.label18.Location = new System.Drawing.Point(280, 40);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(72, 24);
			this.label18.TabIndex = 17;
			this.label18.Text = "Y Pos:";
			this.label18.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtypos
			// 
			this.txtypos.Location = new System.Drawing.Point(360, 40);
			this.txtypos.Name = "txtypos";
			this.txtypos.Size = new System.Drawing.Size(128, 20);
			this.txtypos.TabIndex = 16;
			this.txtypos.Text = "";
			// 
			// label12
			// 
			this.label12.Location = new System.Drawing.Point(16, 16);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(80, 24);
			this.label12.TabIndex = 7;
			this.label12.Text = "Node Name:";
			this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtnodename
			// 
			this.txtnodename.Location = new System.Drawing.Point(96, 16);
			this.txtnodename.Name = "txtnodename";
			this.txtnodename.Size = new System.Drawing.Size(392, 20);
			this.txtnodename.TabIndex = 6;
			this.txtnodename.Text = "";
			// 
			// label11
			// 
			this.label11.Location = new System.Drawing.Point(16, 40);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(80, 24);
			this.label11.TabIndex = 5;
			this.label11.Text = "X Pos:";
			this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtxpos
			// 
			this.txtxpos.Location = new System.Drawing.Point(96, 40);
			this.txtxpos.Name = "txtxpos";
			this.txtxpos.Size = new System.Drawing.Size(128, 20);
			this.txtxpos.TabIndex = 4;
			this.txtxpos.Text = "";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(16, 144);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(72, 24);
			this.label2.TabIndex = 3;
			this.label2.Text = "Proxy GUID:";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtproxy
			// 
			this.txtproxy.Location = new System.Drawing.Point(96, 144);
			this.txtproxy.Name = "txtproxy";
			this.txtproxy.Size = new System.Drawing.Size(128, 20);
			this.txtproxy.TabIndex = 2;
			this.txtproxy.Text = "";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 112);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(80, 24);
			this.label1.TabIndex = 1;
			this.label1.Text = "Node Type:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(8, 8);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(64, 24);
			this.label5.TabIndex = 98;
			this.label5.Text = "Filename:";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtfilename
			// 
			this.txtfilename.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.txtfilename.Location = new System.Drawing.Point(72, 8);
			this.txtfilename.Name = "txtfilename";
			this.txtfilename.Size = new System.Drawing.Size(200, 20);
			this.txtfilename.TabIndex = 96;
			this.txtfilename.Text = "textBox1";
			// 
			// txtinstructions
			// 
			this.txtinstructions.Location = new System.Drawing.Point(384, 8);
			this.txtinstructions.Name = "txtinstructions";
			this.txtinstructions.Size = new System.Drawing.Size(128, 20);
			this.txtinstructions.TabIndex = 99;
			this.txtinstructions.Text = "";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(288, 8);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(96, 24);
			this.label3.TabIndex = 100;
			this.label3.Text = "Num. Instructions:";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(552, 8);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(96, 24);
			this.label6.TabIndex = 102;
			this.label6.Text = "Num. End Nodes:";
			this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtendnodes
			// 
			this.txtendnodes.Location = new System.Drawing.Point(648, 8);
			this.txtendnodes.Name = "txtendnodes";
			this.txtendnodes.Size = new System.Drawing.Size(128, 20);
			this.txtendnodes.TabIndex = 101;
			this.txtendnodes.Text = "";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.label15);
			this.groupBox1.Controls.Add(this.txtcomment);
			this.groupBox1.Controls.Add(this.label14);
			this.groupBox1.Controls.Add(this.txtcomattach);
			this.groupBox1.Controls.Add(this.label10);
			this.groupBox1.Controls.Add(this.txtcomheight);
			this.groupBox1.Controls.Add(this.label13);
			this.groupBox1.Controls.Add(this.txtcomypos);
			this.groupBox1.Controls.Add(this.txtcomxpos);
			this.groupBox1.Controls.Add(this.label8);
			this.groupBox1.Controls.Add(this.txtcomwidth);
			this.groupBox1.Controls.Add(this.label9);
			this.groupBox1.Location = new System.Drawing.Point(288, 40);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(496, 144);
			this.groupBox1.TabIndex = 103;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Comment";
			// 
			// txtunknown
			// 
			this.txtunknown.Location = new System.Drawing.Point(72, 48);
			this.txtunknown.Name = "txtunknown";
			this.txtunknown.Size = new System.Drawing.Size(200, 20);
			this.txtunknown.TabIndex = 104;
			this.txtunknown.Text = "textBox1";
			// 
			// lblunknown
			// 
			this.lblunknown.Location = new System.Drawing.Point(8, 48);
			this.lblunknown.Name = "lblunknown";
			this.lblunknown.Size = new System.Drawing.Size(64, 24);
			this.lblunknown.TabIndex = 105;
			this.lblunknown.Text = "Unknown:";
			this.lblunknown.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// textBox2
			// 
			this.textBox2.Location = new System.Drawing.Point(72, 312);
			this.textBox2.Name = "textBox2";
			this.textBox2.ReadOnly = true;
			this.textBox2.Size = new System.Drawing.Size(200, 20);
			this.textBox2.TabIndex = 106;
			this.textBox2.Text = "A3";
			// 
			// textBox3
			// 
			this.textBox3.Location = new System.Drawing.Point(72, 288);
			this.textBox3.Name = "textBox3";
			this.textBox3.ReadOnly = true;
			this.textBox3.Size = new System.Drawing.Size(200, 20);
			this.textBox3.TabIndex = 107;
			this.textBox3.Text = "A4";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(8, 288);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(56, 24);
			this.label4.TabIndex = 108;
			this.label4.Text = "C Unk1:";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(8, 312);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(56, 24);
			this.label7.TabIndex = 109;
			this.label7.Text = "C Unk2:";
			this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(8, 40);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(72, 24);
			this.label8.TabIndex = 27;
			this.label8.Text = "Width:";
			this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtcomwidth
			// 
			this.txtcomwidth.Location = new System.Drawing.Point(96, 40);
			this.txtcomwidth.Name = "txtcomwidth";
			this.txtcomwidth.Size = new System.Drawing.Size(128, 20);
			this.txtcomwidth.TabIndex = 26;
			this.txtcomwidth.Text = "";
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(8, 16);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(72, 24);
			this.label9.TabIndex = 25;
			this.label9.Text = "X Pos:";
			this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtcomxpos
			// 
			this.txtcomxpos.Location = new System.Drawing.Point(96, 16);
			this.txtcomxpos.Name = "txtcomxpos";
			this.txtcomxpos.Size = new System.Drawing.Size(128, 20);
			this.txtcomxpos.TabIndex = 24;
			this.txtcomxpos.Text = "";
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(280, 40);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(72, 24);
			this.label10.TabIndex = 31;
			this.label10.Text = "Height:";
			this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtcomheight
			// 
			this.txtcomheight.Location = new System.Drawing.Point(360, 40);
			this.txtcomheight.Name = "txtcomheight";
			this.txtcomheight.Size = new System.Drawing.Size(128, 20);
			this.txtcomheight.TabIndex = 30;
			this.txtcomheight.Text = "";
			// 
			// label13
			// 
			this.label13.Location = new System.Drawing.Point(280, 16);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(72, 24);
			this.label13.TabIndex = 29;
			this.label13.Text = "Y Pos:";
			this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtcomypos
			// 
			this.txtcomypos.Location = new System.Drawing.Point(360, 16);
			this.txtcomypos.Name = "txtcomypos";
			this.txtcomypos.Size = new System.Drawing.Size(128, 20);
			this.txtcomypos.TabIndex = 28;
			this.txtcomypos.Text = "";
			// 
			// label14
			// 
			this.label14.Location = new System.Drawing.Point(280, 64);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(72, 24);
			this.label14.TabIndex = 33;
			this.label14.Text = "Attach To:";
			this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtcomattach
			// 
			this.txtcomattach.Location = new System.Drawing.Point(360, 64);
			this.txtcomattach.Name = "txtcomattach";
			this.txtcomattach.Size = new System.Drawing.Size(128, 20);
			this.txtcomattach.TabIndex = 32;
			this.txtcomattach.Text = "";
			// 
			// txtcomment
			// 
			this.txtcomment.Location = new System.Drawing.Point(8, 88);
			this.txtcomment.Multiline = true;
			this.txtcomment.Name = "txtcomment";
			this.txtcomment.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtcomment.Size = new System.Drawing.Size(480, 48);
			this.txtcomment.TabIndex = 34;
			this.txtcomment.Text = "";
			// 
			// label15
			// 
			this.label15.Location = new System.Drawing.Point(8, 64);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(144, 24);
			this.label15.TabIndex = 35;
			this.label15.Text = "BHAV Comment:";
			this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label16
			// 
			this.label16.Location = new System.Drawing.Point(16, 64);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(80, 24);
			this.label16.TabIndex = 25;
			this.label16.Text = "Width:";
			this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtwidth
			// 
			this.txtwidth.Location = new System.Drawing.Point(96, 64);
			this.txtwidth.Name = "txtwidth";
			this.txtwidth.Size = new System.Drawing.Size(128, 20);
			this.txtwidth.TabIndex = 24;
			this.txtwidth.Text = "";
			// 
			// label22
			// 
			this.label22.Location = new System.Drawing.Point(16, 88);
			this.label22.Name = "label22";
			this.label22.Size = new System.Drawing.Size(80, 24);
			this.label22.TabIndex = 27;
			this.label22.Text = "On True:";
			this.label22.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtontrue
			// 
			this.txtontrue.Location = new System.Drawing.Point(96, 88);
			this.txtontrue.Name = "txtontrue";
			this.txtontrue.Size = new System.Drawing.Size(128, 20);
			this.txtontrue.TabIndex = 26;
			this.txtontrue.Text = "";
			// 
			// cbonodetype
			// 
			this.cbonodetype.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbonodetype.Items.AddRange(new object[] {
															 "Instruction",
															 "True",
															 "False"});
			this.cbonodetype.Location = new System.Drawing.Point(96, 112);
			this.cbonodetype.Name = "cbonodetype";
			this.cbonodetype.Size = new System.Drawing.Size(128, 21);
			this.cbonodetype.TabIndex = 28;
			// 
			// POSIViewer
			// 
			this.Controls.Add(this.label7);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.textBox3);
			this.Controls.Add(this.textBox2);
			this.Controls.Add(this.lblunknown);
			this.Controls.Add(this.txtunknown);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.txtendnodes);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.txtinstructions);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.txtfilename);
			this.Controls.Add(this.grpnode);
			this.Controls.Add(this.label19);
			this.Controls.Add(this.lstentries);
			this.Name = "POSIViewer";
			this.Size = new System.Drawing.Size(840, 352);
			this.grpnode.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#region IRalroNoPlugin Members

		public string PluginName
		{
			get 
			{
				return "POSI Viewer";
			}
		}

		public string PluginDescription
		{
			get 
			{
				return "Provides a basic viewer for legacy FlowChart Logic";
			}
		}
     
		public Icon PluginIcon
		{
			get
			{
				return null;
			}
		}

		public DatNamespace LocaleDBPF 
		{
			set 
			{
			}
		}
    
		public DatFile CurrentDBPF
		{
			set 
			{
			}
		}

		public DatNamespace CurrentNamespace 
		{
			set 
			{
			}
		}

		public DatNamespaceCollection AllNamespaces 
		{
			set 
			{
			}
		}

		public RalroNoPluginType PluginType
		{
			get
			{
				return RalroNoPluginType.Viewer;
			}
		}

		public string GameName
		{
			get
			{
				return "TS2";
			}
		}

		// Mapping Information
		public TGIMappingSet TGIMap
		{
			// A new TGIMappingSet holding a single mapping is built on every read, so each caller
			// gets its own collection.
			get 
			{
				// POSI
				TGIMapping mapPOSI;
				mapPOSI = new TGIMapping();
				// The start and end are the same value, so this viewer maps exactly one type id.
				mapPOSI.tidRange.start = 0x504F5349;
				mapPOSI.tidRange.end = 0x504F5349;

				
				TGIMappingSet colMap = new TGIMappingSet();
				colMap.Add(mapPOSI);

				return colMap;
			}
		}

		public DataMapping DataMap
		{
			get 
			{
				return null;
			}
		}

		public string BasePath
		{
			get 
			{
				return null;
			}
			set 
			{
			}
		}
				
		/// <summary>
		/// A write-only property that shows a file by loading it, checking its type, storing it and
		/// filling the controls, in that order.
		/// </summary>
		public DatSubFile SelectedFile 
		{
			set 
			{
				// The field is replaced before the type check. If the check throws, m_selFile
				// already points at the rejected file, while m_fileObject and the controls still
				// hold the previous file's data.
				m_selFile = value;
				// FileObject is read right after this, so the file must be loaded first.
				m_selFile.Load();
			
				// Check file type
				Type type = m_selFile.FileObject.GetType();
				// The type is matched by its short name string, not by type identity. Any class
				// named POSI passes, and anything else throws before the cast below.
				if(type.Name != "POSI")
					throw new PluginException("Invalid file type.");
				// This must be set before PopulateViewer runs, because PopulateViewer and the
				// selection handler read only this field.
				m_fileObject = (POSI)m_selFile.FileObject;

				// Populate GUI
				PopulateViewer();
			}
		}

		public System.Windows.Forms.UserControl ViewerInterface
		{
			// Returns the control itself.
			get 
			{
				// The plugin host embeds this control itself as the viewer surface.
				return this;
			}
		}
		#endregion

		// Private Functions
		private void PopulateViewer()
		{
			
			// Populate
			RalroNo.Types.TS2.POSI posi = m_fileObject;
			// The header supplies the values shown at the top of the viewer. Its counts are
			// displayed as stored and are not recounted from the lists.
			RalroNo.Types.TS2.POSIHeader header = posi.Header;

			// Header
			this.txtfilename.Text = posi.Filename;
			// X8 gives eight upper-case hex digits with zero padding, so 255 shows as 000000FF.
			this.txtunknown.Text = header.Unk.ToString("X8");
			// NumNodes is shown here as a number. The list handler also uses it to turn a list row
			// into a Gotos index, so it matters beyond display.
			this.txtinstructions.Text = header.NumNodes.ToString();
			this.txtendnodes.Text = header.NumGotos.ToString();

			// Entries
			this.lstentries.Items.Clear();
			// Nodes
			for(int i=0; i<posi.Nodes.Count; i++)
			{
				POSIEntry entry = posi.Nodes[i];
				// Each row is the "I Node: " prefix followed by the entry name. Two entries with
				// the same name give identical rows, which still works because selection goes by
				// index, not by text.
				this.lstentries.Items.Add("I Node: " + entry.Name);
			}

			// Goto
			for(int i=0; i<posi.Gotos.Count; i++)
			{
				POSIEntry entry = posi.Gotos[i];
				// Goto entries are labelled by their position rather than by name, because that
				// position is what the selection handler maps back to.
				this.lstentries.Items.Add("T/F Node #" + i.ToString());
			}

			// Comment
			POSIComment comment = posi.Comment;
			// The comment fields are overwritten on every populate. The node group is not touched
			// here, so it keeps the last values it showed until a new row is picked.
			this.txtcomxpos.Text = comment.Left.ToString();
			this.txtcomypos.Text = comment.Top.ToString();
			this.txtcomwidth.Text = comment.Width.ToString();
			this.txtcomheight.Text = comment.Height.ToString();
			this.txtcomattach.Text = comment.Attach.ToString();
			this.txtcomment.Text = comment.Text;		 
		}

		/// <summary>
		/// Fills the node group from the list that the selected row came from. Both branches write
		/// the same fields in the same order and differ only in how the entry is looked up.
		/// </summary>
		private void lstentries_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// SelectedIndex is -1 when nothing is selected. In that case the node group keeps
			// whatever visibility and values it already had.
			if(this.lstentries.SelectedIndex >= 0)
			{
				this.grpnode.Visible = true;

				// The list order is set by PopulateViewer: all Nodes first, then all Gotos.
				// Indexes below Nodes.Count are nodes.
				if(this.lstentries.SelectedIndex < m_fileObject.Nodes.Count)
				{
					// Nodes were added to the list first, starting at row 0, so the list index can
					// be used as the Nodes index without any adjustment.
					POSIEntry current = m_fileObject.Nodes[this.lstentries.SelectedIndex];
					this.txtnodename.Text = current.Name;
					this.txtxpos.Text = current.Left.ToString();
					this.txtypos.Text = current.Top.ToString();
					this.txtwidth.Text = current.Width.ToString();
					this.txtheight.Text = current.Height.ToString();
					// OnTrue, OnFalse and DisplayCode are displayed as plain numbers through
					// ToString, with no lookup of what they refer to.
					this.txtontrue.Text = current.OnTrue.ToString();
					this.txtonfalse.Text = current.OnFalse.ToString();
					this.txtdisplay.Text = current.DisplayCode.ToString();
					// BlockType is used as the combo index, so 0, 1 and 2 map to Instruction, True
					// and False in the order they are added in InitializeComponent. Any other
					// value makes SelectedIndex throw ArgumentOutOfRangeException.
					this.cbonodetype.SelectedIndex = (int)current.BlockType;
				}
				else
				{
					// Gotos come after the Nodes in the list, so the list index is reduced by the
					// header's NumNodes. With 3 nodes, list index 4 gives Gotos[1]. This relies on
					// NumNodes matching Nodes.Count, which the branch test above uses.
					POSIEntry current = m_fileObject.Gotos[this.lstentries.SelectedIndex - m_fileObject.Header.NumNodes];
					// Goto entries fill the same controls as nodes, including Name, even though
					// their list row shows only their position.
					this.txtnodename.Text = current.Name;
					this.txtxpos.Text = current.Left.ToString();
					this.txtypos.Text = current.Top.ToString();
					this.txtwidth.Text = current.Width.ToString();
					this.txtheight.Text = current.Height.ToString();
					this.txtontrue.Text = current.OnTrue.ToString();
					this.txtonfalse.Text = current.OnFalse.ToString();
					this.txtdisplay.Text = current.DisplayCode.ToString();
					// The node branch's rule also applies here: BlockType must be 0, 1 or 2 to
					// match a combo item.
					this.cbonodetype.SelectedIndex = (int)current.BlockType;
				}
			}
		}
	}
}
