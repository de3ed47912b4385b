/*
 * A Windows Forms plug-in control that shows a loaded SPR2 sprite object as a drill-down of text
 * lists. Setting SelectedFile loads the sub-file, checks its type and calls PopulateViewer, which
 * fills the header boxes and the frame list. Choosing a frame fills the stream list from its rows,
 * choosing a stream fills the line list from its segments, and choosing a line fills the pixel
 * list. Choosing a pixel shows its alpha, colour and Z values. The handlers share m_fileObject and
 * re-read each parent list's SelectedIndex, so they depend on the lists being filled in that
 * order.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using RalroNo.DBPF.IO;

namespace Ralrono.Plugins.TS2
{
	/// <summary>
	/// One instance is both the plug-in description and the viewer surface, because ViewerInterface
	/// returns this same control.
	/// </summary>
	public class SPR2Viewer : RalroNo.Plugins.RalroNoControl, RalroNo.Plugins.IRalroNoPlugin, RalroNo.Plugins.IRalroNoViewer
	{
		/// <summary>
		/// The sub-file last passed to SelectedFile; it is only read inside that setter.
		/// </summary>
		private RalroNo.DBPF.IO.DatSubFile m_selFile;
		/// <summary>
		/// The loaded sprite object that every selection handler indexes into; it stays null until
		/// SelectedFile has cast it successfully.
		/// </summary>
		private RalroNo.Types.TS2.SPR2 m_fileObject;		
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.ListBox lstentries;
		private Label label2;
		private Label label11;
		private Label label18;
		private TextBox txtfilename;
		private Label label8;
		private Label label9;
		private Label label16;
		private Label label22;
		private Label label1;
		private Label label4;
		private Label label6;
		private TextBox txtversion;
		private Label label7;
		private TextBox txtpalid;
		private Label label10;
		private TextBox txtspritecount;
		private TextBox txtsxpos;
		private Label label12;
		private Label label13;
		private TextBox txtsypos;
		private Label label14;
		private TextBox txtspalid;
		private Label label15;
		private TextBox txttransparent;
		private Label label23;
		private TextBox txtsflags;
		private Label label24;
		private TextBox txtheight;
		private TextBox txtwidth;
		/// <summary>
		/// Both group boxes start hidden. grpsprite appears once a frame is chosen, and grpstream
		/// appears once a stream is chosen.
		/// </summary>
		private GroupBox grpstream;
		private TextBox txtcolour;
		private TextBox txtalpha;
		private TextBox txtltoken;
		private TextBox txthtoken;
		private TextBox txtzbuffer;
		private GroupBox grpsprite;
		private ListBox lststreams;
		private ListBox lstlines;
		private ListBox lstpixels;
		private Label label3;
		private Label label25;
		private Label label17;
		private Label label20;
		private Label label21;
		private Label label5;

		public SPR2Viewer()
		{
			InitializeComponent();
		}
		/// <summary>
		/// Builds the controls at fixed pixel positions on an 840 by 352 surface and attaches the
		/// four selection handlers. Layout is suspended while the controls are added and resumed at
		/// the end.
		/// </summary>
		private void InitializeComponent()
		{
			this.lstentries = new System.Windows.Forms.ListBox();
			this.label19 = new System.Windows.Forms.Label();
			this.grpstream = new System.Windows.Forms.GroupBox();
			this.label21 = new System.Windows.Forms.Label();
			this.label20 = new System.Windows.Forms.Label();
			this.label17 = new System.Windows.Forms.Label();
			this.label25 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.lstpixels = new System.Windows.Forms.ListBox();
			this.lstlines = new System.Windows.Forms.ListBox();
			this.label4 = new System.Windows.Forms.Label();
			this.label22 = new System.Windows.Forms.Label();
			this.txtcolour = new System.Windows.Forms.TextBox();
			this.label16 = new System.Windows.Forms.Label();
			this.txtalpha = new System.Windows.Forms.TextBox();
			this.label18 = new System.Windows.Forms.Label();
			this.txtltoken = new System.Windows.Forms.TextBox();
			this.label11 = new System.Windows.Forms.Label();
			this.txthtoken = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.txtzbuffer = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.txtfilename = new System.Windows.Forms.TextBox();
			this.grpsprite = new System.Windows.Forms.GroupBox();
			this.txtheight = new System.Windows.Forms.TextBox();
			this.txtwidth = new System.Windows.Forms.TextBox();
			this.label24 = new System.Windows.Forms.Label();
			this.label23 = new System.Windows.Forms.Label();
			this.txtsflags = new System.Windows.Forms.TextBox();
			this.label15 = new System.Windows.Forms.Label();
			this.txttransparent = new System.Windows.Forms.TextBox();
			this.label14 = new System.Windows.Forms.Label();
			this.txtspalid = new System.Windows.Forms.TextBox();
			this.label13 = new System.Windows.Forms.Label();
			this.txtsypos = new System.Windows.Forms.TextBox();
			this.label12 = new System.Windows.Forms.Label();
			this.txtsxpos = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.lststreams = new System.Windows.Forms.ListBox();
			this.label8 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.txtversion = new System.Windows.Forms.TextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.txtpalid = new System.Windows.Forms.TextBox();
			this.label10 = new System.Windows.Forms.Label();
			this.txtspritecount = new System.Windows.Forms.TextBox();
			this.grpstream.SuspendLayout();
			this.grpsprite.SuspendLayout();
			this.SuspendLayout();
			// 
			// lstentries
			// 
			this.lstentries.IntegralHeight = false;
			this.lstentries.Location = new System.Drawing.Point(8, 152);
			this.lstentries.Name = "lstentries";
			this.lstentries.Size = new System.Drawing.Size(144, 192);
			this.lstentries.TabIndex = 45;
			this.lstentries.SelectedIndexChanged += new System.EventHandler(this.lstentries_SelectedIndexChanged);
			// 
			// label19
			// 
			this.label19.Location = new System.Drawing.Point(8, 128);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(56, 24);
			this.label19.TabIndex = 54;
			this.label19.Text = "Sprites:";
			this.label19.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// grpstream
			// 
			this.grpstream.Controls.Add(this.label21);
			this.grpstream.Controls.Add(this.label20);
			this.grpstream.Controls.Add(this.label17);
			this.grpstream.Controls.Add(this.label25);
			this.grpstream.Controls.Add(this.label3);
			this.grpstream.Controls.Add(this.lstpixels);
			this.grpstream.Controls.Add(this.lstlines);
			this.grpstream.Controls.Add(this.label4);
			this.grpstream.Controls.Add(this.label22);
			this.grpstream.Controls.Add(this.txtcolour);
			this.grpstream.Controls.Add(this.label16);
			this.grpstream.Controls.Add(this.txtalpha);
			this.grpstream.Controls.Add(this.label18);
			this.grpstream.Controls.Add(this.txtltoken);
			this.grpstream.Controls.Add(this.label11);
			this.grpstream.Controls.Add(this.txthtoken);
			this.grpstream.Controls.Add(this.label2);
			this.grpstream.Controls.Add(this.txtzbuffer);
			this.grpstream.Location = new System.Drawing.Point(384, 16);
			this.grpstream.Name = "grpstream";
			this.grpstream.Size = new System.Drawing.Size(448, 328);
			this.grpstream.TabIndex = 91;
			this.grpstream.TabStop = false;
			this.grpstream.Text = "Stream Data";
			this.grpstream.Visible = false;
			// 
			// label21
			// 
			this.label21.Location = new System.Drawing.Point(96, 224);
			this.label21.Name = "label21";
			this.label21.Size = new System.Drawing.Size(128, 56);
			this.label21.TabIndex = 36;
			this.label21.Text = "0x01 = No Alpha Blend 0x02 = Yes Alpha Blend 0x03 = Transparent 0x06 = No Sprite " +
    "Depth";
			// 
			// label20
			// 
			this.label20.Location = new System.Drawing.Point(16, 152);
			this.label20.Name = "label20";
			this.label20.Size = new System.Drawing.Size(96, 16);
			this.label20.TabIndex = 35;
			this.label20.Text = "Standard Tokens";
			// 
			// label17
			// 
			this.label17.Location = new System.Drawing.Point(280, 152);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(120, 24);
			this.label17.TabIndex = 34;
			this.label17.Text = "Pixel Data:";
			this.label17.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label25
			// 
			this.label25.Location = new System.Drawing.Point(16, 40);
			this.label25.Name = "label25";
			this.label25.Size = new System.Drawing.Size(80, 24);
			this.label25.TabIndex = 33;
			this.label25.Text = "Lines:";
			this.label25.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(232, 40);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(80, 24);
			this.label3.TabIndex = 32;
			this.label3.Text = "Pixels:";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lstpixels
			// 
			this.lstpixels.Location = new System.Drawing.Point(312, 40);
			this.lstpixels.Name = "lstpixels";
			this.lstpixels.Size = new System.Drawing.Size(128, 95);
			this.lstpixels.TabIndex = 31;
			this.lstpixels.SelectedIndexChanged += new System.EventHandler(this.lstpixels_SelectedIndexChanged);
			// 
			// lstlines
			// 
			this.lstlines.Location = new System.Drawing.Point(96, 40);
			this.lstlines.Name = "lstlines";
			this.lstlines.Size = new System.Drawing.Size(128, 95);
			this.lstlines.TabIndex = 30;
			this.lstlines.SelectedIndexChanged += new System.EventHandler(this.lstlines_SelectedIndexChanged);
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(96, 176);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(128, 40);
			this.label4.TabIndex = 29;
			this.label4.Text = "0x00 = Begin New Line 0x04 = Skip Line          0x05 = End of Sprite";
			// 
			// label22
			// 
			this.label22.Location = new System.Drawing.Point(232, 208);
			this.label22.Name = "label22";
			this.label22.Size = new System.Drawing.Size(80, 24);
			this.label22.TabIndex = 27;
			this.label22.Text = "PALT Colour:";
			this.label22.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtcolour
			// 
			this.txtcolour.Location = new System.Drawing.Point(312, 208);
			this.txtcolour.Name = "txtcolour";
			this.txtcolour.Size = new System.Drawing.Size(128, 20);
			this.txtcolour.TabIndex = 26;
			this.txtcolour.Text = "";
			// 
			// label16
			// 
			this.label16.Location = new System.Drawing.Point(232, 184);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(80, 24);
			this.label16.TabIndex = 25;
			this.label16.Text = "Alpha:";
			this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtalpha
			// 
			this.txtalpha.Location = new System.Drawing.Point(312, 184);
			this.txtalpha.Name = "txtalpha";
			this.txtalpha.Size = new System.Drawing.Size(128, 20);
			this.txtalpha.TabIndex = 24;
			this.txtalpha.Text = "";
			// 
			// label18
			// 
			this.label18.Location = new System.Drawing.Point(232, 16);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(80, 24);
			this.label18.TabIndex = 17;
			this.label18.Text = "Line Token:";
			this.label18.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtltoken
			// 
			this.txtltoken.Location = new System.Drawing.Point(312, 16);
			this.txtltoken.Name = "txtltoken";
			this.txtltoken.Size = new System.Drawing.Size(128, 20);
			this.txtltoken.TabIndex = 16;
			this.txtltoken.Text = "";
			// 
			// label11
			// 
			this.label11.Location = new System.Drawing.Point(16, 16);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(80, 24);
			this.label11.TabIndex = 5;
			this.label11.Text = "Header Token:";
			this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txthtoken
			// 
			this.txthtoken.Location = new System.Drawing.Point(96, 16);
			this.txthtoken.Name = "txthtoken";
			this.txthtoken.Size = new System.Drawing.Size(128, 20);
			this.txthtoken.TabIndex = 4;
			this.txthtoken.Text = "";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(232, 232);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(72, 24);
			this.label2.TabIndex = 3;
			this.label2.Text = "Z Buffer:";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtzbuffer
			// 
			this.txtzbuffer.Location = new System.Drawing.Point(312, 232);
			this.txtzbuffer.Name = "txtzbuffer";
			this.txtzbuffer.Size = new System.Drawing.Size(128, 20);
			this.txtzbuffer.TabIndex = 2;
			this.txtzbuffer.Text = "";
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(8, 8);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(64, 24);
			this.label5.TabIndex = 98;
			this.label5.Text = "Filename:";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtfilename
			// 
			this.txtfilename.Location = new System.Drawing.Point(8, 32);
			this.txtfilename.Name = "txtfilename";
			this.txtfilename.Size = new System.Drawing.Size(144, 20);
			this.txtfilename.TabIndex = 96;
			this.txtfilename.Text = "";
			// 
			// grpsprite
			// 
			this.grpsprite.Controls.Add(this.txtheight);
			this.grpsprite.Controls.Add(this.txtwidth);
			this.grpsprite.Controls.Add(this.label24);
			this.grpsprite.Controls.Add(this.label23);
			this.grpsprite.Controls.Add(this.txtsflags);
			this.grpsprite.Controls.Add(this.label15);
			this.grpsprite.Controls.Add(this.txttransparent);
			this.grpsprite.Controls.Add(this.label14);
			this.grpsprite.Controls.Add(this.txtspalid);
			this.grpsprite.Controls.Add(this.label13);
			this.grpsprite.Controls.Add(this.txtsypos);
			this.grpsprite.Controls.Add(this.label12);
			this.grpsprite.Controls.Add(this.txtsxpos);
			this.grpsprite.Controls.Add(this.label1);
			this.grpsprite.Controls.Add(this.lststreams);
			this.grpsprite.Controls.Add(this.label8);
			this.grpsprite.Controls.Add(this.label9);
			this.grpsprite.Location = new System.Drawing.Point(160, 16);
			this.grpsprite.Name = "grpsprite";
			this.grpsprite.Size = new System.Drawing.Size(216, 328);
			this.grpsprite.TabIndex = 103;
			this.grpsprite.TabStop = false;
			this.grpsprite.Text = "Sprite";
			this.grpsprite.Visible = false;
			// 
			// txtheight
			// 
			this.txtheight.Location = new System.Drawing.Point(80, 40);
			this.txtheight.Name = "txtheight";
			this.txtheight.Size = new System.Drawing.Size(128, 20);
			this.txtheight.TabIndex = 44;
			this.txtheight.Text = "";
			// 
			// txtwidth
			// 
			this.txtwidth.Location = new System.Drawing.Point(80, 16);
			this.txtwidth.Name = "txtwidth";
			this.txtwidth.Size = new System.Drawing.Size(128, 20);
			this.txtwidth.TabIndex = 43;
			this.txtwidth.Text = "";
			// 
			// label24
			// 
			this.label24.Location = new System.Drawing.Point(80, 184);
			this.label24.Name = "label24";
			this.label24.Size = new System.Drawing.Size(120, 40);
			this.label24.TabIndex = 42;
			this.label24.Text = "0x01 = Colour Data 0x02 = Depth Data 0x04 = Alpha Data";
			// 
			// label23
			// 
			this.label23.Location = new System.Drawing.Point(8, 160);
			this.label23.Name = "label23";
			this.label23.Size = new System.Drawing.Size(72, 24);
			this.label23.TabIndex = 41;
			this.label23.Text = "Flags:";
			this.label23.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtsflags
			// 
			this.txtsflags.Location = new System.Drawing.Point(80, 160);
			this.txtsflags.Name = "txtsflags";
			this.txtsflags.Size = new System.Drawing.Size(128, 20);
			this.txtsflags.TabIndex = 40;
			this.txtsflags.Text = "";
			// 
			// label15
			// 
			this.label15.Location = new System.Drawing.Point(8, 136);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(72, 24);
			this.label15.TabIndex = 39;
			this.label15.Text = "Clear Colour:";
			this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txttransparent
			// 
			this.txttransparent.Location = new System.Drawing.Point(80, 136);
			this.txttransparent.Name = "txttransparent";
			this.txttransparent.Size = new System.Drawing.Size(128, 20);
			this.txttransparent.TabIndex = 38;
			this.txttransparent.Text = "";
			// 
			// label14
			// 
			this.label14.Location = new System.Drawing.Point(8, 112);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(72, 24);
			this.label14.TabIndex = 37;
			this.label14.Text = "Palette ID:";
			this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtspalid
			// 
			this.txtspalid.Location = new System.Drawing.Point(80, 112);
			this.txtspalid.Name = "txtspalid";
			this.txtspalid.Size = new System.Drawing.Size(128, 20);
			this.txtspalid.TabIndex = 36;
			this.txtspalid.Text = "";
			// 
			// label13
			// 
			this.label13.Location = new System.Drawing.Point(8, 88);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(72, 24);
			this.label13.TabIndex = 35;
			this.label13.Text = "Y Pos:";
			this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtsypos
			// 
			this.txtsypos.Location = new System.Drawing.Point(80, 88);
			this.txtsypos.Name = "txtsypos";
			this.txtsypos.Size = new System.Drawing.Size(128, 20);
			this.txtsypos.TabIndex = 34;
			this.txtsypos.Text = "";
			// 
			// label12
			// 
			this.label12.Location = new System.Drawing.Point(8, 64);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(72, 24);
			this.label12.TabIndex = 33;
			this.label12.Text = "X Pos:";
			this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtsxpos
			// 
			this.txtsxpos.Location = new System.Drawing.Point(80, 64);
			this.txtsxpos.Name = "txtsxpos";
			this.txtsxpos.Size = new System.Drawing.Size(128, 20);
			this.txtsxpos.TabIndex = 32;
			this.txtsxpos.Text = "";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 232);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(64, 24);
			this.label1.TabIndex = 29;
			this.label1.Text = "Streams:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lststreams
			// 
			this.lststreams.IntegralHeight = false;
			this.lststreams.Location = new System.Drawing.Point(80, 232);
			this.lststreams.Name = "lststreams";
			this.lststreams.Size = new System.Drawing.Size(128, 88);
			this.lststreams.TabIndex = 28;
			this.lststreams.SelectedIndexChanged += new System.EventHandler(this.lststreams_SelectedIndexChanged);
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(8, 40);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(72, 24);
			this.label8.TabIndex = 27;
			this.label8.Text = "Height:";
			this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(8, 16);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(72, 24);
			this.label9.TabIndex = 25;
			this.label9.Text = "Width:";
			this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(8, 56);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(64, 24);
			this.label6.TabIndex = 105;
			this.label6.Text = "Version:";
			this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtversion
			// 
			this.txtversion.Location = new System.Drawing.Point(80, 56);
			this.txtversion.Name = "txtversion";
			this.txtversion.ReadOnly = true;
			this.txtversion.Size = new System.Drawing.Size(72, 20);
			this.txtversion.TabIndex = 104;
			this.txtversion.Text = "";
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(8, 80);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(64, 24);
			this.label7.TabIndex = 107;
			this.label7.Text = "PALT ID:";
			this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtpalid
			// 
			this.txtpalid.Location = new System.Drawing.Point(80, 80);
			this.txtpalid.Name = "txtpalid";
			this.txtpalid.Size = new System.Drawing.Size(72, 20);
			this.txtpalid.TabIndex = 106;
			this.txtpalid.Text = "";
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(8, 104);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(72, 24);
			this.label10.TabIndex = 109;
			this.label10.Text = "Sprite Count:";
			this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtspritecount
			// 
			this.txtspritecount.Location = new System.Drawing.Point(80, 104);
			this.txtspritecount.Name = "txtspritecount";
			this.txtspritecount.Size = new System.Drawing.Size(72, 20);
			this.txtspritecount.TabIndex = 108;
			this.txtspritecount.Text = "";
			// 
			// SPR2Viewer
			// 
			this.Controls.Add(this.label10);
			this.Controls.Add(this.txtspritecount);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.txtpalid);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.txtversion);
			this.Controls.Add(this.grpsprite);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.txtfilename);
			this.Controls.Add(this.grpstream);
			this.Controls.Add(this.label19);
			this.Controls.Add(this.lstentries);
			this.Name = "SPR2Viewer";
			this.Size = new System.Drawing.Size(840, 352);
			this.grpstream.ResumeLayout(false);
			this.grpsprite.ResumeLayout(false);
			this.ResumeLayout(false);

		}


		#region Sprite Viewer
		/// <summary>
		/// These fixed values identify the plug-in; none of them depends on the loaded file.
		/// </summary>
		public string PluginName
		{
			get { return "Sprite Viewer"; }
		}

		public string PluginDescription
		{
			get { return "Provides a basic text based viewer for the Sprite2 Filetype"; }
		}

		public System.Drawing.Icon PluginIcon
		{
			get { return null; }
		}

		/// <summary>
		/// These setters are part of the plug-in interface and ignore the value passed in, since
		/// the viewer needs only the selected file.
		/// </summary>
		public RalroNo.DBPF.IO.DatNamespace LocaleDBPF
		{
			set { }
		}

		public RalroNo.DBPF.IO.DatFile CurrentDBPF
		{
			set { }
		}

		public RalroNo.DBPF.IO.DatNamespace CurrentNamespace
		{
			set { }
		}

		public RalroNo.DBPF.IO.DatNamespaceCollection AllNamespaces
		{
			set { }
		}

		public RalroNo.Plugins.RalroNoPluginType PluginType
		{
			get { return RalroNo.Plugins.RalroNoPluginType.Viewer; }
		}

		public string GameName
		{
			get { return "TS2"; }
		}

		public RalroNo.DBPF.IO.TGIMappingSet TGIMap
		{
			get
			{
				// Each get builds a new mapping and set, so callers never receive a shared
				// instance.
				RalroNo.DBPF.IO.TGIMapping Map = new RalroNo.DBPF.IO.TGIMapping();
				// The start and end are equal, so the mapping covers exactly one type ID and the
				// plug-in is offered only for that resource type.
				Map.tidRange.start = 0x53505232;
				Map.tidRange.end = 0x53505232;
				RalroNo.DBPF.IO.TGIMappingSet set = new RalroNo.DBPF.IO.TGIMappingSet();
				set.Add(Map);
				return set;
			}
		}

		public RalroNo.DBPF.IO.DataMapping DataMap
		{
			// No data mapping is supplied, so TGIMap's type ID range is the only mapping given.
			get { return null; }
		}

		public string BasePath
		{
			// The getter always returns null, and the setter discards its value.
			get { return null; }
			set { }
		}


		/// <summary>
		/// Display the Text
		/// </summary>
		public RalroNo.DBPF.IO.DatSubFile SelectedFile
		{
			set
			{
				// The reference is stored before loading, so it stays set even if Load or the type
				// check below throws.
				this.m_selFile = value;
				// Load runs before the type check because FileObject is only examined after
				// loading. A non-SPR2 object throws PluginException before any field or control is
				// touched.
				this.m_selFile.Load();
				// The comparison uses only the runtime type's simple name, not its namespace.
				if (this.m_selFile.FileObject.GetType().Name != "SPR2")
					throw new RalroNo.Plugins.PluginException("Invalid file type.");
				m_fileObject = (RalroNo.Types.TS2.SPR2)this.m_selFile.FileObject;
				this.PopulateViewer();
			}
		}

		public UserControl ViewerInterface
		{
			// The control itself is the surface handed back as the viewer.
			get { return this; }
		}

		/// <summary>
		/// This fills the header fields and adds one list entry per frame. The sprite count box
		/// shows the header's FrameCount, while the list follows the actual Frames collection, so
		/// the two can differ.
		/// </summary>
		private void PopulateViewer()
		{
			RalroNo.Types.TS2.SPR2 theobj = m_fileObject;
			txtfilename.Text = theobj.Filename;
			RalroNo.Types.TS2.SPR2Header head = theobj.Header;
			// The Version box shows the header's ClassHandler value, the same value the frame
			// handler tests against 0x3e8.
			txtversion.Text = head.ClassHandler.ToString();
			txtspritecount.Text = head.FrameCount.ToString();
			// The palette ID is printed as eight upper-case hex digits, so a value of 26 shows as
			// 0000001A.
			txtpalid.Text = head.PaletteID.ToString("X8");
			int i;
			// All four lists are emptied and both groups are hidden, so nothing from a previously
			// loaded file stays selectable.
			lstentries.Items.Clear();
			lststreams.Items.Clear();
			lstlines.Items.Clear();
			lstpixels.Items.Clear();
			grpsprite.Visible = false;
			grpstream.Visible = false;
			// List indices line up one-to-one with Frames, which the selection handlers rely on
			// when they index by SelectedIndex.
			for (i = 0; i < theobj.Frames.Count; i++)
			{
				RalroNo.Types.TS2.SPR2Frame frame = theobj.Frames[i];
				// Flags are printed in decimal here, but in four hex digits in the Flags box, so a
				// value of 18 reads 18 here and 0012 there.
				lstentries.Items.Add("Sprite #" + i.ToString() + ", Flags: " + frame.Flags.ToString());
			}
		}
		#endregion

		private void lstentries_SelectedIndexChanged(object sender, EventArgs e)
		{
			// A cleared list or a lost selection gives -1, and this guard ignores it.
			if (lstentries.SelectedIndex >= 0)
			{
				// Clearing the three lower lists fires their SelectedIndexChanged handlers with
				// index -1. Those handlers return at once, so the cascade is harmless. Clearing
				// them also stops stale lines or pixels from the previous sprite being indexed
				// against this frame.
				lststreams.Items.Clear();
				lstlines.Items.Clear();
				lstpixels.Items.Clear();
				grpstream.Visible = false;
				grpsprite.Visible = true;
				RalroNo.Types.TS2.SPR2Frame frame = m_fileObject.Frames[lstentries.SelectedIndex];
				txtwidth.Text = frame.Width.ToString();
				txtheight.Text = frame.Height.ToString();
				txtsxpos.Text = frame.Left.ToString();
				txtsypos.Text = frame.Top.ToString();
				// When the header's ClassHandler is 0x3e8, the per-frame palette ID is not shown
				// and reads "Unused". Any other value prints the frame's own PaletteID as eight
				// hex digits.
				if (m_fileObject.Header.ClassHandler == 0x3e8)
					txtspalid.Text = "Unused";
				else
					txtspalid.Text = frame.PaletteID.ToString("X8");
				txttransparent.Text = frame.Transparent.ToString();
				txtsflags.Text = frame.Flags.ToString("X4");
				int j;
				byte header;
				for (j = 0; j < frame.Rows.Count; j++)
				{
					RalroNo.Types.TS2.SPR2Row row = frame.Rows[j];
					// The token is the top three bits of the 16-bit row header, so it is always 0
					// to 7. For example, 0xA00F masks to 0xA000 and shifts down to 0x05.
					header = (byte)((row.Header & 0xe000) >> 13);
					// Each entry shows the row index and its token, so row 2 with token 5 reads
					// "Stream #2, 05".
					lststreams.Items.Add("Stream #" + j.ToString() + ", " + header.ToString("X2"));
				}
			}
		}

		private void lststreams_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (lststreams.SelectedIndex >= 0)
			{
				// Only the lists below this one are cleared, so the frame and stream lists keep
				// their selections.
				lstlines.Items.Clear();
				lstpixels.Items.Clear();
				grpstream.Visible = true;
				// The line token and pixel fields are blanked so that values from a previously
				// chosen stream do not remain beside the new one.
				txtltoken.Text = "";
				txtalpha.Text = "";
				txtzbuffer.Text = "";
				txtcolour.Text = "";
				// Every lookup is re-read from the parent lists' current SelectedIndex values.
				// This relies on each parent still having a selection, which holds because a child
				// list only fills after its parent is selected.
				RalroNo.Types.TS2.SPR2Frame frame = m_fileObject.Frames[lstentries.SelectedIndex];
				RalroNo.Types.TS2.SPR2Row row = frame.Rows[lststreams.SelectedIndex];
				byte header;
				// This uses the same three-bit extraction as the stream list, so the header token
				// box matches the entry chosen in the list.
				byte hflag = (byte)((row.Header & 0xe000) >> 13);
				txthtoken.Text = hflag.ToString("X2");
				int i;
				for (i = 0; i < row.Segments.Count; i++)
				{
					RalroNo.Types.TS2.SPR2Segment segment = row.Segments[i];
					// Segments are listed in their stored order, so list position i is segment i,
					// which lstlines_SelectedIndexChanged relies on.
					header = (byte)((segment.Header & 0xe000) >> 13);
					lstlines.Items.Add("Line #" + i.ToString() + ", " + header.ToString("X2"));
				}
			}
		}

		private void lstlines_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (lstlines.SelectedIndex >= 0)
			{
				// Clearing the pixel list drops its selection, and its handler does nothing at -1.
				// The pixel boxes are therefore blanked here instead.
				lstpixels.Items.Clear();
				txtalpha.Text = "";
				txtzbuffer.Text = "";
				txtcolour.Text = "";
				RalroNo.Types.TS2.SPR2Frame frame = m_fileObject.Frames[lstentries.SelectedIndex];
				RalroNo.Types.TS2.SPR2Row row = frame.Rows[lststreams.SelectedIndex];
				RalroNo.Types.TS2.SPR2Segment segment = row.Segments[lstlines.SelectedIndex];
				// The line token is the top three bits of the segment header, shown in hex in the
				// same way as the stream token.
				byte lflag = (byte)((segment.Header & 0xe000) >> 13);
				txtltoken.Text = lflag.ToString("X2");
				int i;
				for (i = 0; i < segment.Pixels.Count; i++)
				{
					RalroNo.Types.TS2.SPR2Pixel pixel = segment.Pixels[i];
					// Each entry uses default number formatting, so a pixel with alpha 31, colour
					// 12 and Z 0 reads "A: 31, C: 12, Z: 0".
					lstpixels.Items.Add("A: " + pixel.Alpha.ToString() + ", C: " + pixel.Color.ToString() + ", Z: " + pixel.ZBuffer.ToString());
				}
			}
		}

		private void lstpixels_SelectedIndexChanged(object sender, EventArgs e)
		{
			// The pixel is fetched through the full frame, stream, line and pixel chain, and its
			// three values are split into separate boxes that match the list text.
			if (lstpixels.SelectedIndex >= 0)
			{
				RalroNo.Types.TS2.SPR2Frame frame = m_fileObject.Frames[lstentries.SelectedIndex];
				RalroNo.Types.TS2.SPR2Row row = frame.Rows[lststreams.SelectedIndex];
				RalroNo.Types.TS2.SPR2Segment segment = row.Segments[lstlines.SelectedIndex];
				RalroNo.Types.TS2.SPR2Pixel pixel = segment.Pixels[lstpixels.SelectedIndex];
				txtalpha.Text = pixel.Alpha.ToString();
				txtcolour.Text = pixel.Color.ToString();
				txtzbuffer.Text = pixel.ZBuffer.ToString();
			}
		}
	}
}
