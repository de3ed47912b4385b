/*
 * Shows a loaded OBMI resource in a Windows Forms control. The host sets SelectedFile, which loads
 * the subfile, checks that its object is an OBMI and calls PopulateViewer to fill the version box
 * and the entry list. Selecting an entry fills the item list from that entry, and selecting an
 * item shows its value. The handlers read the obmi field, which PopulateViewer sets, so they
 * depend on a file having been selected first. The plugin properties report the name, game and TGI
 * mapping, and the DBPF and namespace setters ignore their values.
 */
namespace Ralrono.Plugins.TS2 
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using System.ComponentModel;

    using RalroNo;
    using RalroNo.DBPF;
    using RalroNo.DBPF.IO;
    using RalroNo.Plugins;
    using RalroNo.Types;
    using RalroNo.Types.TS2;

    public class OBMIViewer : RalroNoControl, IRalroNoPlugin, IRalroNoViewer
    {
		private RalroNo.DBPF.IO.DatSubFile m_selFile;
		private OBMI m_fileObject;
		#region TS2 OBMI

		OBMI obmi;
		/// <summary>
		/// Holds the last selected index from whichever list changed most recently, so it is
		/// sometimes an entry index and sometimes an item index.
		/// </summary>
		int curEntry = 0;
		#endregion

		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.Label label20;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.ListBox lstentries;
		private System.Windows.Forms.TextBox txtentryval;
		private System.Windows.Forms.TextBox txtversion;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtitemval;
		private System.Windows.Forms.ListBox lstitems;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label9;
		// This is the default constructor
		public OBMIViewer()
		{
			// This call is required by the Win Form Designer.
			InitializeComponent();
		}
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.label9 = new System.Windows.Forms.Label();
			this.lstentries = new System.Windows.Forms.ListBox();
			this.txtentryval = new System.Windows.Forms.TextBox();
			this.label19 = new System.Windows.Forms.Label();
			this.label20 = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.txtversion = new System.Windows.Forms.TextBox();
			this.txtitemval = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.lstitems = new System.Windows.Forms.ListBox();
			this.label2 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(16, 328);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(200, 16);
			this.label9.TabIndex = 17;
			this.label9.Text = "Fenlato - June/2005";
			// 
			// lstentries
			// 
			this.lstentries.Location = new System.Drawing.Point(56, 40);
			this.lstentries.Name = "lstentries";
			this.lstentries.Size = new System.Drawing.Size(120, 173);
			this.lstentries.TabIndex = 45;
			this.lstentries.SelectedIndexChanged += new System.EventHandler(this.lstentries_SelectedIndexChanged);
			// 
			// txtentryval
			// 
			this.txtentryval.Location = new System.Drawing.Point(56, 232);
			this.txtentryval.Name = "txtentryval";
			this.txtentryval.Size = new System.Drawing.Size(120, 20);
			this.txtentryval.TabIndex = 46;
			this.txtentryval.Text = "";
			// 
			// label19
			// 
			this.label19.Location = new System.Drawing.Point(8, 40);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(48, 24);
			this.label19.TabIndex = 54;
			this.label19.Text = "Entries:";
			this.label19.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label20
			// 
			this.label20.Location = new System.Drawing.Point(8, 232);
			this.label20.Name = "label20";
			this.label20.Size = new System.Drawing.Size(40, 24);
			this.label20.TabIndex = 55;
			this.label20.Text = "Unk1:";
			this.label20.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(8, 8);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(48, 24);
			this.label10.TabIndex = 57;
			this.label10.Text = "Version:";
			this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtversion
			// 
			this.txtversion.Location = new System.Drawing.Point(56, 8);
			this.txtversion.Name = "txtversion";
			this.txtversion.ReadOnly = true;
			this.txtversion.Size = new System.Drawing.Size(120, 20);
			this.txtversion.TabIndex = 56;
			this.txtversion.Text = "";
			// 
			// txtitemval
			// 
			this.txtitemval.Location = new System.Drawing.Point(264, 232);
			this.txtitemval.Name = "txtitemval";
			this.txtitemval.Size = new System.Drawing.Size(120, 20);
			this.txtitemval.TabIndex = 58;
			this.txtitemval.Text = "";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(200, 232);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(64, 24);
			this.label1.TabIndex = 59;
			this.label1.Text = "Item Value: ";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lstitems
			// 
			this.lstitems.Location = new System.Drawing.Point(264, 40);
			this.lstitems.Name = "lstitems";
			this.lstitems.Size = new System.Drawing.Size(120, 173);
			this.lstitems.TabIndex = 60;
			this.lstitems.SelectedIndexChanged += new System.EventHandler(this.lstitems_SelectedIndexChanged);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(208, 40);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(40, 24);
			this.label2.TabIndex = 61;
			this.label2.Text = "Items:";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// OBMIViewer
			// 
			this.Controls.Add(this.label2);
			this.Controls.Add(this.lstitems);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.txtitemval);
			this.Controls.Add(this.label10);
			this.Controls.Add(this.txtversion);
			this.Controls.Add(this.label20);
			this.Controls.Add(this.label19);
			this.Controls.Add(this.txtentryval);
			this.Controls.Add(this.lstentries);
			this.Controls.Add(this.label9);
			this.Name = "OBMIViewer";
			this.Size = new System.Drawing.Size(520, 352);
			this.ResumeLayout(false);

		}

		#region RalroNoPlugin Members

		public string PluginName
		{
			get{ return "OBMI Viewer"; }
		}

		public string PluginDescription
		{
			get{ return "Views the so called Object Metadata Imposter file of lots.";}
		}
		public Icon PluginIcon
		{
			get { return null; }
		}
		public DatNamespace LocaleDBPF			
		{
			set{}
		}
		public DatFile CurrentDBPF
		{
			set{}
		}

		public DatNamespace CurrentNamespace
		{
			set{}
		}

		public DatNamespaceCollection AllNamespaces
		{
			set{}
		}

		public RalroNoPluginType PluginType
		{
			get{ return RalroNoPluginType.Viewer; }
		}

		public string GameName{
			get{ return "TS2"; }
		}

		/// <summary>
		/// A new set is built on every get, holding one mapping whose type and instance ranges each
		/// have start equal to end, so it matches only type 0x4F626A4D with instance 2.
		/// </summary>
		public TGIMappingSet TGIMap
		{
			get
			{
				TGIMapping tgi = new TGIMapping();
				tgi.tidRange.start = 0x4F626A4Du;
				tgi.tidRange.end = tgi.tidRange.start;
				tgi.iidRange.start = 0x2;
				tgi.iidRange.end = 0x2;
				TGIMappingSet tgis = new TGIMappingSet();
				tgis.Add(tgi);
				return tgis;
			}
		}

		public DataMapping DataMap
		{
			get{ return null; }
		}

		public string BasePath
		{
			get{ return null; }
			set{}
		}
		#endregion

		#region RalroNoViewer Members
		public DatSubFile SelectedFile
		{
			set 
			{
				m_selFile = value;
				// The subfile must be loaded before FileObject is read. The check compares
				// Type.Name, and any other type throws PluginException after m_selFile has already
				// been replaced.
				m_selFile.Load();

				Type t = m_selFile.FileObject.GetType();

				if( t.Name != "OBMI" )
					throw new PluginException("Invalid file type.");

				this.m_fileObject = ((OBMI)m_selFile.FileObject);
				this.PopulateViewer();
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
		private void PopulateViewer()
		{
			obmi = m_fileObject;
			this.txtversion.Text = this.obmi.Version.ToString();
			// lstentries and lstitems are cleared first, so populating again replaces the existing lists.
			this.lstentries.Items.Clear();
			this.lstitems.Items.Clear();
			for (int i=0 ;i < this.obmi.Entries.Count ; i++)
			{
				OBMIEntry entry = this.obmi.Entries[i];
				// For example, entry 0 with IUnk1 5 and NumItems 3 shows as "0 : 5, 3 Items".
				this.lstentries.Items.Add(i.ToString() + " : " + entry.IUnk1.ToString() + ", " + entry.NumItems.ToString() + " Items");
			}
		}

		private void lstentries_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			this.curEntry = this.lstentries.SelectedIndex;
			// SelectedIndex is -1 when nothing is selected, for example after PopulateViewer
			// clears the list, so indexing is skipped.
			if (this.curEntry >= 0)
			{
				OBMIEntry entry = this.obmi.Entries[curEntry];
				this.txtentryval.Text = entry.IUnk1.ToString();
				this.lstitems.Items.Clear();
				// The loop is bounded by NumItems rather than Items.Count, so the two values must
				// agree.
				for (int i=0 ;i < entry.NumItems ; i++)
				{
					OBMIItem item = entry.Items[i];
					this.lstitems.Items.Add(i.ToString() + " : " + item.WUnk.ToString());
				}
			}
		}

		private void lstitems_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			int iEntry = this.lstentries.SelectedIndex;
			// The item's entry is taken from the current selection in lstentries.
			OBMIEntry entry = this.obmi.Entries[iEntry];
			this.curEntry = this.lstitems.SelectedIndex;	
			if (this.curEntry >= 0)
			{
				OBMIItem item = entry.Items[this.curEntry];
				this.txtitemval.Text = item.WUnk.ToString();
			}
		}
    } //class
} //namespace
