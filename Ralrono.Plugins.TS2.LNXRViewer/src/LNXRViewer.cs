/*
 * A Windows Forms viewer control for a plugin host that displays one LNXR resource made of keys,
 * per-key vertex-index pairs and a master list of X,Y,Z vertices. The host passes a subfile to
 * SelectedFile, which loads it, checks its type and calls PopulateViewer to fill the version box,
 * the key list and the vertex list. Selecting a key shows its two values and lists the index pairs
 * from Data at the same position. Selecting a pair or a vertex copies its numbers into the text
 * boxes below. The three selection handlers share curEntry and read from lnxr.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using RalroNo.Plugins;
using RalroNo.DBPF;
using RalroNo.DBPF.IO;
using RalroNo.Types.TS2;

namespace Ralrono.Plugins.TS2
{
	/// <summary>
	/// The control returns itself from ViewerInterface, so the host places this same instance on
	/// screen.
	/// </summary>
	public class LNXRViewer : RalroNoControl, IRalroNoPlugin, IRalroNoViewer
	{
		/// <summary>
		/// Holds the subfile most recently handed over by the host. Its FileObject is the only
		/// source of displayed data.
		/// </summary>
		private DatSubFile m_selFile = null;

		private System.Windows.Forms.Label label2;
		/// <summary>
		/// After PopulateViewer runs, m_fileObject and lnxr refer to the same object.
		/// </summary>
		private LNXR m_fileObject = null;
		private LNXR lnxr;
		/// <summary>
		/// Each of the three handlers overwrites this field. It holds a Keys/Data index after a key
		/// or pair selection, and an Mstrs index after a vertex selection.
		/// </summary>
		private int curEntry;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.ListBox lstvertex;
		private System.Windows.Forms.ListBox lstkey;
		private System.Windows.Forms.ListBox lstdata;

		private System.Windows.Forms.TextBox txtkey1;
		private System.Windows.Forms.TextBox txtkey2;
		private System.Windows.Forms.TextBox txtdata1;

		private System.Windows.Forms.TextBox txtvertx;
		private System.Windows.Forms.TextBox txtverty;
		private System.Windows.Forms.TextBox txtvertz;
		private System.Windows.Forms.Button btnkeyadd;
		private System.Windows.Forms.Button btnkeyremove;
		private System.Windows.Forms.Button btndataremove;
		private System.Windows.Forms.Button btndataadd;
		private System.Windows.Forms.Button btnvertremove;
		private System.Windows.Forms.Button btnvertadd;
		private System.Windows.Forms.TextBox txtdata2;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.TextBox txtvers;

		public LNXRViewer()
		{
			InitializeComponent();
		}

		#region " Generated Crap "
		private void InitializeComponent()
		{
			this.txtvers = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.label10 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.lstdata = new System.Windows.Forms.ListBox();
			this.lstkey = new System.Windows.Forms.ListBox();
			this.lstvertex = new System.Windows.Forms.ListBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.txtkey1 = new System.Windows.Forms.TextBox();
			this.txtkey2 = new System.Windows.Forms.TextBox();
			this.txtdata1 = new System.Windows.Forms.TextBox();
			this.txtvertx = new System.Windows.Forms.TextBox();
			this.txtverty = new System.Windows.Forms.TextBox();
			this.txtvertz = new System.Windows.Forms.TextBox();
			this.btnkeyadd = new System.Windows.Forms.Button();
			this.btnkeyremove = new System.Windows.Forms.Button();
			this.btndataremove = new System.Windows.Forms.Button();
			this.btndataadd = new System.Windows.Forms.Button();
			this.btnvertremove = new System.Windows.Forms.Button();
			this.btnvertadd = new System.Windows.Forms.Button();
			this.txtdata2 = new System.Windows.Forms.TextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// txtvers
			// 
			this.txtvers.Location = new System.Drawing.Point(72, 8);
			this.txtvers.Name = "txtvers";
			this.txtvers.ReadOnly = true;
			this.txtvers.Size = new System.Drawing.Size(88, 20);
			this.txtvers.TabIndex = 2;
			this.txtvers.Text = "textBox2";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 8);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(64, 24);
			this.label2.TabIndex = 4;
			this.label2.Text = "Version: ";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label9
			// 
			this.label9.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.label9.Location = new System.Drawing.Point(472, 312);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(200, 16);
			this.label9.TabIndex = 17;
			this.label9.Text = "Fenlato - May/2005";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.label10);
			this.groupBox1.Controls.Add(this.label8);
			this.groupBox1.Controls.Add(this.lstdata);
			this.groupBox1.Controls.Add(this.lstkey);
			this.groupBox1.Location = new System.Drawing.Point(8, 32);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(352, 232);
			this.groupBox1.TabIndex = 18;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Keyed Data";
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(184, 16);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(120, 16);
			this.label10.TabIndex = 3;
			this.label10.Text = "Vertex Indices:";
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(8, 16);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(64, 16);
			this.label8.TabIndex = 2;
			this.label8.Text = "Parts:";
			// 
			// lstdata
			// 
			this.lstdata.IntegralHeight = false;
			this.lstdata.Location = new System.Drawing.Point(184, 32);
			this.lstdata.Name = "lstdata";
			this.lstdata.Size = new System.Drawing.Size(160, 192);
			this.lstdata.TabIndex = 1;
			this.lstdata.SelectedIndexChanged += new System.EventHandler(this.lstdata_SelectedIndexChanged);
			// 
			// lstkey
			// 
			this.lstkey.IntegralHeight = false;
			this.lstkey.Location = new System.Drawing.Point(8, 32);
			this.lstkey.Name = "lstkey";
			this.lstkey.Size = new System.Drawing.Size(168, 192);
			this.lstkey.TabIndex = 0;
			this.lstkey.SelectedIndexChanged += new System.EventHandler(this.lstkey_SelectedIndexChanged);
			// 
			// lstvertex
			// 
			this.lstvertex.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.lstvertex.IntegralHeight = false;
			this.lstvertex.Location = new System.Drawing.Point(368, 48);
			this.lstvertex.Name = "lstvertex";
			this.lstvertex.Size = new System.Drawing.Size(208, 216);
			this.lstvertex.TabIndex = 19;
			this.lstvertex.SelectedIndexChanged += new System.EventHandler(this.lstvertex_SelectedIndexChanged);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(368, 32);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(144, 16);
			this.label1.TabIndex = 20;
			this.label1.Text = "Master Vertex List (X,Y,Z):";
			// 
			// label3
			// 
			this.label3.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.label3.Location = new System.Drawing.Point(248, 8);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(328, 24);
			this.label3.TabIndex = 21;
			this.label3.Text = "Facial Data Instance: 0x01 - Current, 0x02 - Genetic";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(16, 272);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(64, 24);
			this.label4.TabIndex = 22;
			this.label4.Text = "Face Part:";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(16, 304);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(64, 24);
			this.label5.TabIndex = 23;
			this.label5.Text = "Indexes:";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(16, 336);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(64, 24);
			this.label6.TabIndex = 24;
			this.label6.Text = "Vertex List:";
			this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtkey1
			// 
			this.txtkey1.Location = new System.Drawing.Point(80, 272);
			this.txtkey1.Name = "txtkey1";
			this.txtkey1.Size = new System.Drawing.Size(88, 20);
			this.txtkey1.TabIndex = 25;
			this.txtkey1.Text = "";
			// 
			// txtkey2
			// 
			this.txtkey2.Location = new System.Drawing.Point(240, 272);
			this.txtkey2.Name = "txtkey2";
			this.txtkey2.Size = new System.Drawing.Size(88, 20);
			this.txtkey2.TabIndex = 26;
			this.txtkey2.Text = "";
			// 
			// txtdata1
			// 
			this.txtdata1.Location = new System.Drawing.Point(80, 304);
			this.txtdata1.Name = "txtdata1";
			this.txtdata1.Size = new System.Drawing.Size(88, 20);
			this.txtdata1.TabIndex = 27;
			this.txtdata1.Text = "V Index 1";
			// 
			// txtvertx
			// 
			this.txtvertx.Location = new System.Drawing.Point(80, 336);
			this.txtvertx.Name = "txtvertx";
			this.txtvertx.Size = new System.Drawing.Size(88, 20);
			this.txtvertx.TabIndex = 28;
			this.txtvertx.Text = "X Vertex";
			// 
			// txtverty
			// 
			this.txtverty.Location = new System.Drawing.Point(168, 336);
			this.txtverty.Name = "txtverty";
			this.txtverty.Size = new System.Drawing.Size(88, 20);
			this.txtverty.TabIndex = 29;
			this.txtverty.Text = "Y Vertex";
			// 
			// txtvertz
			// 
			this.txtvertz.Location = new System.Drawing.Point(256, 336);
			this.txtvertz.Name = "txtvertz";
			this.txtvertz.Size = new System.Drawing.Size(88, 20);
			this.txtvertz.TabIndex = 30;
			this.txtvertz.Text = "Z Vertex";
			// 
			// btnkeyadd
			// 
			this.btnkeyadd.Location = new System.Drawing.Point(336, 272);
			this.btnkeyadd.Name = "btnkeyadd";
			this.btnkeyadd.Size = new System.Drawing.Size(40, 24);
			this.btnkeyadd.TabIndex = 35;
			this.btnkeyadd.Text = "Add";
			// 
			// btnkeyremove
			// 
			this.btnkeyremove.Location = new System.Drawing.Point(384, 272);
			this.btnkeyremove.Name = "btnkeyremove";
			this.btnkeyremove.Size = new System.Drawing.Size(56, 24);
			this.btnkeyremove.TabIndex = 36;
			this.btnkeyremove.Text = "Remove";
			// 
			// btndataremove
			// 
			this.btndataremove.Location = new System.Drawing.Point(312, 304);
			this.btndataremove.Name = "btndataremove";
			this.btndataremove.Size = new System.Drawing.Size(56, 24);
			this.btndataremove.TabIndex = 38;
			this.btndataremove.Text = "Remove";
			// 
			// btndataadd
			// 
			this.btndataadd.Location = new System.Drawing.Point(264, 304);
			this.btndataadd.Name = "btndataadd";
			this.btndataadd.Size = new System.Drawing.Size(40, 24);
			this.btndataadd.TabIndex = 37;
			this.btndataadd.Text = "Add";
			// 
			// btnvertremove
			// 
			this.btnvertremove.Location = new System.Drawing.Point(400, 336);
			this.btnvertremove.Name = "btnvertremove";
			this.btnvertremove.Size = new System.Drawing.Size(56, 24);
			this.btnvertremove.TabIndex = 40;
			this.btnvertremove.Text = "Remove";
			// 
			// btnvertadd
			// 
			this.btnvertadd.Location = new System.Drawing.Point(352, 336);
			this.btnvertadd.Name = "btnvertadd";
			this.btnvertadd.Size = new System.Drawing.Size(40, 24);
			this.btnvertadd.TabIndex = 39;
			this.btnvertadd.Text = "Add";
			// 
			// txtdata2
			// 
			this.txtdata2.Location = new System.Drawing.Point(168, 304);
			this.txtdata2.Name = "txtdata2";
			this.txtdata2.Size = new System.Drawing.Size(88, 20);
			this.txtdata2.TabIndex = 41;
			this.txtdata2.Text = "V Index 2";
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(176, 272);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(64, 24);
			this.label7.TabIndex = 42;
			this.label7.Text = "LOD Type:";
			this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// LNXRViewer
			// 
			this.Controls.Add(this.label7);
			this.Controls.Add(this.txtdata2);
			this.Controls.Add(this.btnvertremove);
			this.Controls.Add(this.btnvertadd);
			this.Controls.Add(this.btndataremove);
			this.Controls.Add(this.btndataadd);
			this.Controls.Add(this.btnkeyremove);
			this.Controls.Add(this.btnkeyadd);
			this.Controls.Add(this.txtvertz);
			this.Controls.Add(this.txtverty);
			this.Controls.Add(this.txtvertx);
			this.Controls.Add(this.txtdata1);
			this.Controls.Add(this.txtkey2);
			this.Controls.Add(this.txtkey1);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.lstvertex);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.label9);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.txtvers);
			this.Name = "LNXRViewer";
			this.Size = new System.Drawing.Size(584, 384);
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region Plugin Interface Implementation

		public string PluginName
		{
			get
			{
				return "LNxR Viewer";
			}
		}
		public string PluginDescription
		{
			get
			{
				return "Views the genetic and current Face Data files.";
			}
		}
		public Icon PluginIcon
		{
			get
			{
				return null;
			}
		}
		/// <summary>
		/// The host may set these, but this viewer ignores the values and works only from
		/// SelectedFile.
		/// </summary>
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
		public TGIMappingSet TGIMap
		{
			get
			{
				// A new mapping set is built on every read, so callers cannot change one another's
				// copy.
				TGIMapping tgimap = new TGIMapping();
				// The range has start equal to end, so this viewer maps exactly one type ID.
				tgimap.tidRange.start = 0xCCCEF852;
				tgimap.tidRange.end = tgimap.tidRange.start;				
				TGIMappingSet map = new TGIMappingSet();
				map.Add(tgimap);
				return map;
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
		/// The property is write-only. Each assignment reloads the file and rebuilds every list,
		/// and any key or vertex selection is lost.
		/// </summary>
		public DatSubFile SelectedFile
		{
			set
			{
				this.m_selFile = value;
				this.m_selFile.Load();
				// Load runs before the type check, and the check compares only the class name. On
				// a mismatch the throw comes before m_fileObject is reassigned, so the previous
				// object stays in place.
				if ((this.m_selFile.FileObject.GetType()).Name != "LNXR")
					throw new PluginException("Invalid file type.");
				this.m_fileObject = (LNXR)this.m_selFile.FileObject;
				PopulateViewer();
			}
		}
		public UserControl ViewerInterface
		{
			get
			{
				return this;
			}
		}
		#endregion
		#region "Populate the viewer with data"
		private void PopulateViewer()
		{
			// The selection handlers read lnxr rather than m_fileObject, so it must be set here
			// before any list holds items.
			lnxr=m_fileObject;
			lstdata.Items.Clear();
			lstkey.Items.Clear();
			lstvertex.Items.Clear();
			txtvers.Text=lnxr.Version.ToString();
			int i,j;
			// Rows are added in order and prefixed with their position. Row n therefore maps to
			// Keys[n], and the key handler also reads Data[n].
			for (i=0;i<lnxr.Keys.Count;i++)
			{
				LNXRKey key=lnxr.Keys[i];
				lstkey.Items.Add(i.ToString()+": "+key.WUnk1.ToString()+"," +key.WUnk2.ToString());
			}
			// The master vertex list depends only on the file, so it is filled once here and not
			// on each key selection.
			for (j=0;j<lnxr.Mstrs.Count;j++)
			{
				LNXRMstr mstr=lnxr.Mstrs[j];
				lstvertex.Items.Add(j.ToString()+": "+mstr.XPos.ToString()+","+mstr.YPos.ToString()+","+mstr.ZPos.ToString());
			}
		}

		#endregion

		private void lstkey_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			this.curEntry=lstkey.SelectedIndex;
			// SelectedIndex is -1 when nothing is selected, so the fields keep their old text
			// then.
			if (curEntry>=0)
			{
				LNXRKey key=lnxr.Keys[curEntry];
				// Keys and Data are read at the same position, so each key's vertex-index pairs
				// are expected at the matching index in Data.
				LNXRData data=lnxr.Data[curEntry];
				// Pair boxes are cleared because the new key's pair list starts with nothing
				// selected.
				txtdata1.Text="";
				txtdata2.Text="";
				txtkey1.Text=key.WUnk1.ToString();
				txtkey2.Text=key.WUnk2.ToString();
				// Clearing the list resets its selection. The lstdata handler then gets
				// SelectedIndex -1 and leaves the boxes alone.
				lstdata.Items.Clear();
				// Items holds flat pairs of vertex indices, and each list row shows one pair
				// starting at i.
				for (int i=0;i<data.Cnt/2;i+=2)
				{
					lstdata.Items.Add(i.ToString()+": "+data.Items[i]+","+data.Items[i+1]);
				}
			}
		}

		private void lstdata_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// curEntry is shared with the vertex list handler, so the key selection is read again
			// here rather than trusted.
			this.curEntry=lstkey.SelectedIndex;
			int i=lstdata.SelectedIndex;
			// A value of -1 means no pair is selected, for example right after a key change has
			// cleared the list.
			if (i>=0)
			{
				LNXRKey key=lnxr.Keys[curEntry];
				LNXRData data=lnxr.Data[curEntry];
				// The selected row is turned into an offset into the flat pair array, for example
				// row 3 reads Items[6] and Items[7].
				txtdata1.Text=data.Items[i*2].ToString();
				txtdata2.Text=data.Items[i*2+1].ToString();
			}
		}

		private void lstvertex_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			this.curEntry=lstvertex.SelectedIndex;
			if (curEntry>=0)
			{
				// Vertex rows are added in Mstrs order, so the selected row index is the index
				// into Mstrs. For example, row 4 shows Mstrs[4].
				LNXRMstr mstr=lnxr.Mstrs[curEntry];
				txtvertx.Text=mstr.XPos.ToString();
				txtverty.Text=mstr.YPos.ToString();
				txtvertz.Text=mstr.ZPos.ToString();
			}

		}
	}
}
