/*
 * Shows the contents of a TS2 ETREE flowchart sub-file in a WinForms user control that the host
 * loads as a viewer plugin. The host hands over a DatSubFile through SelectedFile, which loads it,
 * checks that the loaded object is an ETREE and calls PopulateViewer to fill the header boxes and
 * list one entry per node. Picking a list entry runs the selection handler, which reads the node
 * at the same index from the shared etree field and shows or hides the node-data controls by block
 * type. TGIMap tells the host which sub-files to send here, and the other plugin setters discard
 * what they are given.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using RalroNo.DBPF;
using RalroNo.DBPF.IO;
using RalroNo.Plugins;
using RalroNo.Types.TS2;

namespace Ralrono.Plugins.TS2
{
	/// <summary>
	/// Viewer Plugin for ETREE flowchart files
	/// </summary>
	public class ETREEViewer : RalroNoControl, IRalroNoPlugin, IRalroNoViewer
	{

		/// <summary>
		/// Holds the sub-file last passed to SelectedFile, kept even when the type check afterwards
		/// rejects it.
		/// </summary>
		private DatSubFile m_selFile = null;
		private TextBox txtETREEfilename;
		private TextBox txtETREEvers;
		private Label label1;
		private Label label2;
		private Label label3;
		private Label label4;
		private TextBox txthoroffset;
		private TextBox txthorwork;
		private Label label5;
		private Label label6;
		private TextBox txtverwork;
		private TextBox txtveroffset;
		private TextBox txtobjectguid;
		private Label label7;
        private GroupBox groupBox1;
        private Label label8;
        private ComboBox cboETREEnodetype;
        private TextBox txtETREEnodewidth;
        private TextBox txtETREEnodeheight;
        private TextBox txtETREEycoord;
        private TextBox txtETREExcoord;
        private TextBox txtnodeneg;
        private TextBox txtnodepos;
        private Label label11;
        private Label label12;
        private Label label14;
        private Label label15;
        private Label label16;
        private ComboBox cboETREEdisplaytype;
        /// <summary>
        /// Holds the parsed ETREE of the current sub-file; PopulateViewer copies it into etree,
        /// which the selection handler reads.
        /// </summary>
        private ETREE m_fileObject;
		
		/// <summary>
		/// The Constructor (called by Activator)
		/// </summary>
		public ETREEViewer()
		{
			// Do not remove as it is necessary for the
			// correct processing of the user controls
			InitializeComponent();
		}

		/// <summary>
		/// Builds the fixed layout; the only event wired is the node list's SelectedIndexChanged,
		/// and no handler in this class writes the text boxes or combo boxes back into the ETREE.
		/// </summary>
		private void InitializeComponent()
		{
			this.txtETREEfilename = new TextBox();
			this.txtETREEvers = new TextBox();
			this.label1 = new Label();
			this.label2 = new Label();
			this.txthoroffset = new TextBox();
			this.txthorwork = new TextBox();
			this.label3 = new Label();
			this.label4 = new Label();
			this.label5 = new Label();
			this.label6 = new Label();
			this.txtverwork = new TextBox();
			this.txtveroffset = new TextBox();
			this.txtobjectguid = new TextBox();
			this.label7 = new Label();
			this.groupBox1 = new GroupBox();
			this.txtnodetext = new TextBox();
			this.cboETREEdisplaytype = new ComboBox();
			this.label16 = new Label();
			this.label15 = new Label();
			this.label14 = new Label();
			this.lblnodeneg = new Label();
			this.label12 = new Label();
			this.label11 = new Label();
			this.lblnodepos = new Label();
			this.lblnodetext = new Label();
			this.txtnodeneg = new TextBox();
			this.txtnodepos = new TextBox();
			this.txtETREEycoord = new TextBox();
			this.txtETREExcoord = new TextBox();
			this.txtETREEnodeheight = new TextBox();
			this.txtETREEnodewidth = new TextBox();
			this.cboETREEnodetype = new ComboBox();
			this.label8 = new Label();
			this.lstETREEnodes = new ListBox();
			this.label9 = new Label();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// txtETREEfilename
			// 
			this.txtETREEfilename.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.txtETREEfilename.Location = new Point(80, 8);
			this.txtETREEfilename.Name = "txtETREEfilename";
			this.txtETREEfilename.Size = new Size(216, 20);
			this.txtETREEfilename.TabIndex = 1;
			this.txtETREEfilename.Text = "textBox1";
			// 
			// txtETREEvers
			// 
			this.txtETREEvers.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.txtETREEvers.Location = new Point(360, 8);
			this.txtETREEvers.Name = "txtETREEvers";
			this.txtETREEvers.ReadOnly = true;
			this.txtETREEvers.Size = new Size(88, 20);
			this.txtETREEvers.TabIndex = 2;
			this.txtETREEvers.Text = "textBox2";
			// 
			// label1
			// 
			this.label1.Location = new Point(16, 8);
			this.label1.Name = "label1";
			this.label1.Size = new Size(64, 24);
			this.label1.TabIndex = 3;
			this.label1.Text = "Filename:";
			this.label1.TextAlign = ContentAlignment.MiddleCenter;
			// 
			// label2
			// 
			this.label2.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.label2.Location = new Point(296, 8);
			this.label2.Name = "label2";
			this.label2.Size = new Size(64, 24);
			this.label2.TabIndex = 4;
			this.label2.Text = "Version: ";
			this.label2.TextAlign = ContentAlignment.MiddleCenter;
			// 
			// txthoroffset
			// 
			this.txthoroffset.Location = new Point(136, 40);
			this.txthoroffset.Name = "txthoroffset";
			this.txthoroffset.Size = new Size(88, 20);
			this.txthoroffset.TabIndex = 5;
			this.txthoroffset.Text = "textBox1";
			// 
			// txthorwork
			// 
			this.txthorwork.Location = new Point(136, 64);
			this.txthorwork.Name = "txthorwork";
			this.txthorwork.Size = new Size(88, 20);
			this.txthorwork.TabIndex = 6;
			this.txthorwork.Text = "textBox2";
			// 
			// label3
			// 
			this.label3.Location = new Point(16, 40);
			this.label3.Name = "label3";
			this.label3.Size = new Size(120, 24);
			this.label3.TabIndex = 7;
			this.label3.Text = "Horizontal Display Offset:";
			this.label3.TextAlign = ContentAlignment.MiddleCenter;
			// 
			// label4
			// 
			this.label4.Location = new Point(16, 64);
			this.label4.Name = "label4";
			this.label4.Size = new Size(120, 24);
			this.label4.TabIndex = 8;
			this.label4.Text = "Horizontal Workspace:";
			this.label4.TextAlign = ContentAlignment.MiddleCenter;
			// 
			// label5
			// 
			this.label5.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.label5.Location = new Point(248, 64);
			this.label5.Name = "label5";
			this.label5.Size = new Size(112, 24);
			this.label5.TabIndex = 12;
			this.label5.Text = "Vertical Workspace:";
			this.label5.TextAlign = ContentAlignment.MiddleCenter;
			// 
			// label6
			// 
			this.label6.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.label6.Location = new Point(248, 40);
			this.label6.Name = "label6";
			this.label6.Size = new Size(112, 24);
			this.label6.TabIndex = 11;
			this.label6.Text = "Vertical Display Offset:";
			this.label6.TextAlign = ContentAlignment.MiddleCenter;
			// 
			// txtverwork
			// 
			this.txtverwork.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.txtverwork.Location = new Point(360, 64);
			this.txtverwork.Name = "txtverwork";
			this.txtverwork.Size = new Size(88, 20);
			this.txtverwork.TabIndex = 10;
			this.txtverwork.Text = "textBox3";
			// 
			// txtveroffset
			// 
			this.txtveroffset.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.txtveroffset.Location = new Point(360, 40);
			this.txtveroffset.Name = "txtveroffset";
			this.txtveroffset.Size = new Size(88, 20);
			this.txtveroffset.TabIndex = 9;
			this.txtveroffset.Text = "textBox4";
			// 
			// txtobjectguid
			// 
			this.txtobjectguid.Anchor = AnchorStyles.Top;
			this.txtobjectguid.Location = new Point(240, 88);
			this.txtobjectguid.Name = "txtobjectguid";
			this.txtobjectguid.Size = new Size(104, 20);
			this.txtobjectguid.TabIndex = 13;
			this.txtobjectguid.Text = "textBox5";
			// 
			// label7
			// 
			this.label7.Anchor = AnchorStyles.Top;
			this.label7.Location = new Point(168, 88);
			this.label7.Name = "label7";
			this.label7.Size = new Size(72, 24);
			this.label7.TabIndex = 14;
			this.label7.Text = "Object GUID:";
			this.label7.TextAlign = ContentAlignment.MiddleCenter;
			// 
			// groupBox1
			// 
			this.groupBox1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.groupBox1.Controls.Add(this.txtnodetext);
			this.groupBox1.Controls.Add(this.cboETREEdisplaytype);
			this.groupBox1.Controls.Add(this.label16);
			this.groupBox1.Controls.Add(this.label15);
			this.groupBox1.Controls.Add(this.label14);
			this.groupBox1.Controls.Add(this.lblnodeneg);
			this.groupBox1.Controls.Add(this.label12);
			this.groupBox1.Controls.Add(this.label11);
			this.groupBox1.Controls.Add(this.lblnodepos);
			this.groupBox1.Controls.Add(this.lblnodetext);
			this.groupBox1.Controls.Add(this.txtnodeneg);
			this.groupBox1.Controls.Add(this.txtnodepos);
			this.groupBox1.Controls.Add(this.txtETREEycoord);
			this.groupBox1.Controls.Add(this.txtETREExcoord);
			this.groupBox1.Controls.Add(this.txtETREEnodeheight);
			this.groupBox1.Controls.Add(this.txtETREEnodewidth);
			this.groupBox1.Controls.Add(this.cboETREEnodetype);
			this.groupBox1.Controls.Add(this.label8);
			this.groupBox1.Location = new Point(144, 112);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new Size(352, 208);
			this.groupBox1.TabIndex = 15;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Node Data";
			// 
			// txtnodetext
			// 
			this.txtnodetext.AcceptsReturn = true;
			this.txtnodetext.Location = new Point(16, 144);
			this.txtnodetext.Multiline = true;
			this.txtnodetext.Name = "txtnodetext";
			this.txtnodetext.Size = new Size(320, 56);
			this.txtnodetext.TabIndex = 18;
			this.txtnodetext.Text = "";
			// 
			// cboETREEdisplaytype
			// 
			this.cboETREEdisplaytype.Items.AddRange(new object[] {
				"Normal",
				"Unknown"});
			this.cboETREEdisplaytype.Location = new Point(248, 16);
			this.cboETREEdisplaytype.Name = "cboETREEdisplaytype";
			this.cboETREEdisplaytype.Size = new Size(96, 21);
			this.cboETREEdisplaytype.TabIndex = 17;
			// 
			// label16
			// 
			this.label16.Location = new Point(192, 16);
			this.label16.Name = "label16";
			this.label16.Size = new Size(64, 24);
			this.label16.TabIndex = 16;
			this.label16.Text = "Display:";
			this.label16.TextAlign = ContentAlignment.MiddleCenter;
			// 
			// label15
			// 
			this.label15.Location = new Point(200, 40);
			this.label15.Name = "label15";
			this.label15.Size = new Size(48, 24);
			this.label15.TabIndex = 15;
			this.label15.Text = "Height:";
			this.label15.TextAlign = ContentAlignment.MiddleCenter;
			// 
			// label14
			// 
			this.label14.Location = new Point(192, 64);
			this.label14.Name = "label14";
			this.label14.Size = new Size(56, 24);
			this.label14.TabIndex = 14;
			this.label14.Text = "Y Co-ord:";
			this.label14.TextAlign = ContentAlignment.MiddleCenter;
			// 
			// lblnodeneg
			// 
			this.lblnodeneg.Location = new Point(192, 88);
			this.lblnodeneg.Name = "lblnodeneg";
			this.lblnodeneg.Size = new Size(56, 24);
			this.lblnodeneg.TabIndex = 13;
			this.lblnodeneg.Text = "NodeNeg:";
			this.lblnodeneg.TextAlign = ContentAlignment.MiddleCenter;
			// 
			// label12
			// 
			this.label12.Location = new Point(32, 40);
			this.label12.Name = "label12";
			this.label12.Size = new Size(40, 24);
			this.label12.TabIndex = 12;
			this.label12.Text = "Width:";
			this.label12.TextAlign = ContentAlignment.MiddleCenter;
			// 
			// label11
			// 
			this.label11.Location = new Point(16, 64);
			this.label11.Name = "label11";
			this.label11.Size = new Size(56, 24);
			this.label11.TabIndex = 11;
			this.label11.Text = "X Co-ord:";
			this.label11.TextAlign = ContentAlignment.MiddleCenter;
			// 
			// lblnodepos
			// 
			this.lblnodepos.Location = new Point(16, 88);
			this.lblnodepos.Name = "lblnodepos";
			this.lblnodepos.Size = new Size(56, 24);
			this.lblnodepos.TabIndex = 10;
			this.lblnodepos.Text = "NodePos:";
			this.lblnodepos.TextAlign = ContentAlignment.MiddleCenter;
			// 
			// lblnodetext
			// 
			this.lblnodetext.Location = new Point(16, 120);
			this.lblnodetext.Name = "lblnodetext";
			this.lblnodetext.Size = new Size(120, 24);
			this.lblnodetext.TabIndex = 9;
			this.lblnodetext.Text = "Node Text:";
			this.lblnodetext.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// txtnodeneg
			// 
			this.txtnodeneg.Location = new Point(248, 88);
			this.txtnodeneg.Name = "txtnodeneg";
			this.txtnodeneg.Size = new Size(64, 20);
			this.txtnodeneg.TabIndex = 7;
			this.txtnodeneg.Text = "";
			// 
			// txtnodepos
			// 
			this.txtnodepos.Location = new Point(72, 88);
			this.txtnodepos.Name = "txtnodepos";
			this.txtnodepos.Size = new Size(64, 20);
			this.txtnodepos.TabIndex = 6;
			this.txtnodepos.Text = "";
			// 
			// txtETREEycoord
			// 
			this.txtETREEycoord.Location = new Point(248, 64);
			this.txtETREEycoord.Name = "txtETREEycoord";
			this.txtETREEycoord.Size = new Size(64, 20);
			this.txtETREEycoord.TabIndex = 5;
			this.txtETREEycoord.Text = "";
			// 
			// txtETREExcoord
			// 
			this.txtETREExcoord.Location = new Point(72, 64);
			this.txtETREExcoord.Name = "txtETREExcoord";
			this.txtETREExcoord.Size = new Size(64, 20);
			this.txtETREExcoord.TabIndex = 4;
			this.txtETREExcoord.Text = "";
			// 
			// txtETREEnodeheight
			// 
			this.txtETREEnodeheight.Location = new Point(248, 40);
			this.txtETREEnodeheight.Name = "txtETREEnodeheight";
			this.txtETREEnodeheight.Size = new Size(64, 20);
			this.txtETREEnodeheight.TabIndex = 3;
			this.txtETREEnodeheight.Text = "";
			// 
			// txtETREEnodewidth
			// 
			this.txtETREEnodewidth.Location = new Point(72, 40);
			this.txtETREEnodewidth.Name = "txtETREEnodewidth";
			this.txtETREEnodewidth.Size = new Size(64, 20);
			this.txtETREEnodewidth.TabIndex = 2;
			this.txtETREEnodewidth.Text = "";
			// 
			// cboETREEnodetype
			// 
			this.cboETREEnodetype.Items.AddRange(new object[] {
				"Normal",
				"True Block",
				"False Block",
				"Comment",
				"GoTo",
				"ComeFrom"});
			this.cboETREEnodetype.Location = new Point(72, 16);
			this.cboETREEnodetype.Name = "cboETREEnodetype";
			this.cboETREEnodetype.Size = new Size(112, 21);
			this.cboETREEnodetype.TabIndex = 1;
			// 
			// label8
			// 
			this.label8.Location = new Point(8, 16);
			this.label8.Name = "label8";
			this.label8.Size = new Size(64, 24);
			this.label8.TabIndex = 0;
			this.label8.Text = "Node Type:";
			this.label8.TextAlign = ContentAlignment.MiddleCenter;
			// 
			// lstETREEnodes
			// 
			this.lstETREEnodes.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.lstETREEnodes.Location = new Point(8, 120);
			this.lstETREEnodes.Name = "lstETREEnodes";
			this.lstETREEnodes.Size = new Size(128, 199);
			this.lstETREEnodes.TabIndex = 16;
			this.lstETREEnodes.SelectedIndexChanged += new EventHandler(this.lstETREEnodes_SelectedIndexChanged_1);
			// 
			// label9
			// 
			this.label9.Location = new Point(16, 328);
			this.label9.Name = "label9";
			this.label9.Size = new Size(200, 16);
			this.label9.TabIndex = 17;
			this.label9.Text = "Alex Example - May/2005";
			// 
			// ETREEViewer
			// 
			this.Controls.Add(this.label9);
			this.Controls.Add(this.lstETREEnodes);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.txtobjectguid);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.txtverwork);
			this.Controls.Add(this.txtveroffset);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.txthorwork);
			this.Controls.Add(this.txthoroffset);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.txtETREEvers);
			this.Controls.Add(this.txtETREEfilename);
			this.Name = "ETREEViewer";
			this.Size = new Size(504, 352);
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// The Plugin Name
		/// </summary>
		public string PluginName
		{
			get 
			{
				return "ETREE Viewer";
			}
		}

		/// <summary>
		/// The Plugin Description
		/// </summary>
		public string PluginDescription
		{
			get 
			{
				return "Views the Logic files for Edith style Visual Flowcharts";
			}
		}

		/// <summary>
		/// The Plugin Icon
		/// </summary>
		public Icon PluginIcon
		{
			get 
			{
				return null;
			}
		}

		/// <summary>
		/// The user's locale DatNamespace (not used for this Plugin)
		/// </summary>
		public DatNamespace LocaleDBPF
		{
			set 
			{
				// not used for this plugin
			}
		}

		/// <summary>
		/// The current DatFile (not used for this Plugin)
		/// </summary>
		public DatFile CurrentDBPF
		{
			set 
			{
			}
		}

		/// <summary>
		/// The current DatNamespace (not used for this Plugin)
		/// </summary>
		public DatNamespace CurrentNamespace
		{
			set 
			{
				
			}
		}

		/// <summary>
		/// The total DatNamespaceCollection (not used for this Plugin)
		/// </summary>
		public DatNamespaceCollection AllNamespaces
		{
			set 
			{
				
			}
		}

		/// <summary>
		/// The Plugin Type
		/// </summary>
		public RalroNoPluginType PluginType
		{
			get 
			{
				return RalroNoPluginType.Viewer;
			}
		}
	
		/// <summary>
		/// The name of the DBPF/sim Game this Plugin works with
		/// </summary>
		public string GameName
		{
			get
			{
				return "TS2";
			}
		}
    
		/// <summary>
		/// Since this plugin is a Viewer it must provide a TGIMapping
		/// to specify the types of files it can view.
		/// </summary>
		public TGIMappingSet TGIMap
		{
			get
			{
				// A new set is built on every read; with start and end equal, the range matches
				// exactly one type id and no group or instance filter is set.
				TGIMapping tgi = new TGIMapping();
				tgi.tidRange.start = 0x54524545u;
                tgi.tidRange.end = 0x54524545u;
				TGIMappingSet tgis = new TGIMappingSet();
				tgis.Add(tgi);
				return tgis;
			}
		}

		/// <summary>
		/// The DataMapping. This is not used for Viewers
		/// </summary>
		public DataMapping DataMap
		{
			get
			{
				return null;
			}
		}

		/// <summary>
		/// The Base Path of the sim files. Not used by this Plugin
		/// </summary>
		public string BasePath
		{
			get
			{
				return null;
			}
			set
			{
				// not used for this plugin
			}
		}

		/// <summary>
		/// The Selected File to load into this Viewer
		/// </summary>
		public DatSubFile SelectedFile
		{
			set 
			{
				// The sub-file is loaded before its FileObject is inspected, so FileObject must be
				// populated by Load for the type check to work.
				m_selFile = value;
				m_selFile.Load();
				Type fileType = m_selFile.FileObject.GetType();
				// The check compares only the runtime type's simple name; when it fails, m_selFile
				// already points at the rejected file, but m_fileObject and the controls still
				// show the previous one.
				if(fileType.Name != "ETREE" )
					throw new PluginException("Invalid file type.");
				m_fileObject = (ETREE)m_selFile.FileObject;
				// Runs only after m_fileObject is set, because PopulateViewer reads from it.
				PopulateViewer();
			}
		}

		/// <summary>
		/// The UserControl for this plugin, so return 'this'
		/// </summary>
		public System.Windows.Forms.UserControl ViewerInterface
		{
			get
			{
				return this;
			}
		}

        private void PopulateViewer()
        {
            // The selection handler indexes etree.Nodes with list positions, so etree must match
            // the list contents built below.
            etree = m_fileObject;
            header = etree.Header;
            txtETREEfilename.Text = etree.Filename;
            // Left and Top are cast to int before being shown, so the boxes display whole-number
            // text.
            int hoffset = (int)header.Left;
            int voffset = (int)header.Top;
            txtETREEvers.Text = header.ClassHandler.ToString();

            txthoroffset.Text = hoffset.ToString();
            txtveroffset.Text = voffset.ToString();
            txthorwork.Text = header.ChartWidth.ToString();
            txtverwork.Text = header.ChartHeight.ToString();
            // Format X8 gives eight uppercase hex digits with leading zeros, so a GUID of 0x1A
            // shows as 0000001A.
            txtobjectguid.Text = header.GUID.ToString("X8");
            // Clearing while an item is selected can fire SelectedIndexChanged with index -1,
            // which the handler's curEntry >= 0 test ignores.
            lstETREEnodes.Items.Clear();
            int count = 0;
            string blocklist = "";
            // Entries are added in node order, so list index n names etree.Nodes[n]; for example,
            // the third node appears as "2: Comment".
            foreach (ETREENode e in etree.Nodes)
            {
                switch (e.BlockType)
                {
                    case BlockType.Normal: blocklist = "Normal"; break;
                    case BlockType.TrueNode: blocklist = "True Node"; break;
                    case BlockType.FalseNode: blocklist = "False Node"; break;
                    case BlockType.Comment: blocklist = "Comment"; break;
                    case BlockType.GoTo: blocklist = "GoTo"; break;
                    case BlockType.ComeFrom: blocklist = "ComeFrom"; break;
                }
                lstETREEnodes.Items.Add(count.ToString() + ": " + blocklist);
                count += 1;
            }

        }

        private ETREE etree;
        private ETREEHeader header;
        int curEntry;
        ETREENode entry;
        private ListBox lstETREEnodes;
        private TextBox txtnodetext;
        private Label lblnodeneg;
        private Label lblnodepos;
        private Label lblnodetext;
        private Label label9;

        private void lstETREEnodes_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when nothing is selected, and the whole body is skipped in that
            // case.
            curEntry = lstETREEnodes.SelectedIndex;
            if (curEntry >= 0)
            {
                entry = etree.Nodes[curEntry];
                int type = (int)entry.BlockType;
                // Treats the numeric BlockType value as the combo position, so the enum values
                // must line up with the six items Normal, True Block, False Block, Comment, GoTo,
                // ComeFrom; a value outside 0 to 5 makes the ComboBox setter throw
                // ArgumentOutOfRangeException.
                cboETREEnodetype.SelectedIndex = type;
                switch (entry.BlockType)
                {
                    case BlockType.Normal:
                        // Display code 0x05 selects the first display item, "Normal", and any
                        // other code selects "Unknown"; the same mapping is repeated for the true
                        // and false block types.
                        switch (entry.DisplayCode)
                        {
                            case 0x05: cboETREEdisplaytype.SelectedIndex = 0; break;
                            default: cboETREEdisplaytype.SelectedIndex = 1; break;
                        }
                        // Each case sets the visibility of every toggled control, so nothing shown
                        // for the previously selected node stays visible by accident.
                        cboETREEdisplaytype.Visible = true;
                        label16.Visible = true;
                        lblnodepos.Visible = true;
                        lblnodeneg.Visible = true;
                        txtnodepos.Visible = true;
                        txtnodeneg.Visible = true;
                        lblnodetext.Visible = false;
                        txtnodetext.Visible = false;
                        lblnodepos.Text = "True Node:";
                        lblnodeneg.Text = "False Node:";
                        break;
                    case BlockType.TrueNode:
                        switch (entry.DisplayCode)
                        {
                            case 0x05: cboETREEdisplaytype.SelectedIndex = 0; break;
                            default: cboETREEdisplaytype.SelectedIndex = 1; break;
                        }
                        cboETREEdisplaytype.Visible = true;
                        label16.Visible = true;
                        // True and false blocks show only size, position and display code; both
                        // reference boxes and the text box are hidden.
                        lblnodepos.Visible = false;
                        lblnodeneg.Visible = false;
                        txtnodepos.Visible = false;
                        txtnodeneg.Visible = false;
                        lblnodetext.Visible = false;
                        txtnodetext.Visible = false;
                        break;
                    case BlockType.FalseNode:
                        switch (entry.DisplayCode)
                        {
                            case 0x05: cboETREEdisplaytype.SelectedIndex = 0; break;
                            default: cboETREEdisplaytype.SelectedIndex = 1; break;
                        }
                        cboETREEdisplaytype.Visible = true;
                        label16.Visible = true;
                        lblnodepos.Visible = false;
                        lblnodeneg.Visible = false;
                        txtnodepos.Visible = false;
                        txtnodeneg.Visible = false;
                        lblnodetext.Visible = false;
                        txtnodetext.Visible = false;
                        break;
                    case BlockType.Comment:
                        // Comment nodes have no display code, so the display combo and its label
                        // are hidden.
                        cboETREEdisplaytype.Visible = false;
                        label16.Visible = false;
                        lblnodepos.Visible = false;
                        lblnodeneg.Visible = false;
                        txtnodepos.Visible = false;
                        txtnodeneg.Visible = false;
                        lblnodetext.Visible = true;
                        txtnodetext.Visible = true;
                        lblnodepos.Text = "Parent Node:";
                        lblnodetext.Text = "Node Comment:";
                        break;
                    case BlockType.GoTo:
                        cboETREEdisplaytype.Visible = false;
                        label16.Visible = false;
                        // GoTo nodes use the positive reference box for the parent and the text
                        // box for the label name, so only those two of the four reference and text
                        // controls are shown.
                        lblnodepos.Visible = true;
                        lblnodeneg.Visible = false;
                        txtnodepos.Visible = true;
                        txtnodeneg.Visible = false;
                        lblnodetext.Visible = true;
                        txtnodetext.Visible = true;
                        lblnodepos.Text = "Parent Node:";
                        lblnodetext.Text = "GoTo Label:";
                        break;
                    case BlockType.ComeFrom:
                        cboETREEdisplaytype.Visible = false;
                        label16.Visible = false;
                        lblnodepos.Visible = true;
                        lblnodeneg.Visible = true;
                        txtnodepos.Visible = true;
                        txtnodeneg.Visible = true;
                        lblnodetext.Visible = false;
                        txtnodetext.Visible = false;
                        // For ComeFrom nodes the two reference boxes are relabelled, so TrueRef
                        // appears as the parent GoTo and FalseRef as the next node.
                        lblnodepos.Text = "Parent GoTo:";
                        lblnodeneg.Text = "Next Node:";
                        break;
                }
                string negref = "";
                // A FalseRef of all ones (uint max) is shown as the word Error instead of
                // 4294967295; TrueRef gets no such check.
                if (entry.FalseRef == 0xFFFFFFFF)
                    negref = "Error";
                else
                    negref = entry.FalseRef.ToString();
                // The reference, size, position and text boxes are filled for every node type,
                // including the ones hidden above, so their values are always those of the current
                // node.
                txtnodepos.Text = entry.TrueRef.ToString();
                txtnodeneg.Text = negref;
                txtETREEnodewidth.Text = entry.Width.ToString();
                txtETREEnodeheight.Text = entry.Height.ToString();
                // The cast to short keeps the low 16 bits as a signed value, so a stored
                // coordinate of 65520 displays as -16.
                short xpos = (short)entry.XPos;
                short ypos = (short)entry.YPos;
                txtETREExcoord.Text = xpos.ToString();
                txtETREEycoord.Text = ypos.ToString();

                // Name fills the multi-line text box, which is shown as the comment body for
                // Comment nodes and as the label for GoTo nodes.
                txtnodetext.Text = entry.Name;
            }


        }

	}
}
