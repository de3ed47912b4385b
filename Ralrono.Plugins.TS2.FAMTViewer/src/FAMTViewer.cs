/*
 * Shows one family-tie subfile in a read-only viewer panel. The host assigns SelectedFile, which
 * loads the subfile, checks that it parsed to FAMT, and then calls PopulateViewer to list one line
 * per character entry. Picking an entry fills the hidden "Sim Relations" group box and lists that
 * entry's ties. Picking a tie shows its SimID and selects its relation in the combo box. Both
 * selection handlers index into m_fileObject.Entries through list positions, so the lists must
 * stay in the same order as the parsed data.
 */
namespace Ralrono.Plugins.TS2
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using RalroNo.DBPF.IO;
	using RalroNo.Plugins;
	using RalroNo.Types.TS2;

	// =================================================================================
	// ================== Family Tie Viewer Interface Class (for FAMine) ===============
	// =================================================================================
	public class FAMTViewer : RalroNoControl, IRalroNoPlugin, IRalroNoViewer 
	{
		#region Fields

		/// <summary>
		/// Holds the subfile handed in through SelectedFile; it is loaded there, and its FileObject
		/// becomes m_fileObject.
		/// </summary>
		private DatSubFile m_selFile;
		/// <summary>
		/// The parsed family-tie object that every handler indexes into; it stays null until
		/// SelectedFile has been assigned successfully.
		/// </summary>
		private FAMT m_fileObject;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.Label label10;
		/// <summary>
		/// Holds one item per entry, in Entries order; its SelectedIndex is the key both selection
		/// handlers use to find the entry.
		/// </summary>
		private System.Windows.Forms.ListBox lstentries;
		private System.Windows.Forms.TextBox txtversion;
		private System.Windows.Forms.GroupBox grpsim;
		private System.Windows.Forms.TextBox txttieversion;
		private System.Windows.Forms.TextBox txtinstance;
		private System.Windows.Forms.TextBox txtname;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.PictureBox imgsim;
		/// <summary>
		/// Holds one item per tie of the currently selected entry, in that entry's Ties order.
		/// </summary>
		private System.Windows.Forms.ListBox lstties;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox txttiename;
		/// <summary>
		/// A drop-down list whose five items follow the tie type code order, so
		/// lstties_SelectedIndexChanged can set SelectedIndex straight from a code.
		/// </summary>
		private System.Windows.Forms.ComboBox cborelation;
		private System.Windows.Forms.PictureBox imgtie;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.TextBox txttieinstance;
		private System.Windows.Forms.Label label9;

		#endregion

		// =================================================================================
		// ================== Constructors =================================================
		// =================================================================================

		#region Constructors

		public FAMTViewer() {
			// Builds the controls and wires both list SelectedIndexChanged handlers; grpsim starts
			// hidden and is only shown once an entry is picked.
			InitializeComponent();
		}

		#endregion

		// =================================================================================
		// ================== Additional Plugin Methods ====================================
		// =================================================================================
		#region Additional Plugin Methods

		private void InitializeComponent()
		{
			this.label9 = new System.Windows.Forms.Label();
			this.lstentries = new System.Windows.Forms.ListBox();
			this.label19 = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.txtversion = new System.Windows.Forms.TextBox();
			this.grpsim = new System.Windows.Forms.GroupBox();
			this.txttieinstance = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.imgtie = new System.Windows.Forms.PictureBox();
			this.cborelation = new System.Windows.Forms.ComboBox();
			this.txttiename = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.lstties = new System.Windows.Forms.ListBox();
			this.imgsim = new System.Windows.Forms.PictureBox();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.txtname = new System.Windows.Forms.TextBox();
			this.txtinstance = new System.Windows.Forms.TextBox();
			this.txttieversion = new System.Windows.Forms.TextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.grpsim.SuspendLayout();
			this.SuspendLayout();
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(8, 336);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(200, 16);
			this.label9.TabIndex = 17;
			this.label9.Text = "Sample Author - July/2005";
			// 
			// lstentries
			// 
			this.lstentries.Location = new System.Drawing.Point(8, 80);
			this.lstentries.Name = "lstentries";
			this.lstentries.Size = new System.Drawing.Size(144, 251);
			this.lstentries.TabIndex = 45;
			this.lstentries.SelectedIndexChanged += new System.EventHandler(this.lstentries_SelectedIndexChanged);
			// 
			// label19
			// 
			this.label19.Location = new System.Drawing.Point(8, 56);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(56, 24);
			this.label19.TabIndex = 54;
			this.label19.Text = "Sims:";
			this.label19.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(8, 8);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(48, 24);
			this.label10.TabIndex = 57;
			this.label10.Text = "Version:";
			this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtversion
			// 
			this.txtversion.Location = new System.Drawing.Point(8, 32);
			this.txtversion.Name = "txtversion";
			this.txtversion.ReadOnly = true;
			this.txtversion.Size = new System.Drawing.Size(144, 20);
			this.txtversion.TabIndex = 56;
			this.txtversion.Text = "";
			// 
			// grpsim
			// 
			this.grpsim.Controls.Add(this.txttieinstance);
			this.grpsim.Controls.Add(this.label6);
			this.grpsim.Controls.Add(this.label5);
			this.grpsim.Controls.Add(this.imgtie);
			this.grpsim.Controls.Add(this.cborelation);
			this.grpsim.Controls.Add(this.txttiename);
			this.grpsim.Controls.Add(this.label4);
			this.grpsim.Controls.Add(this.lstties);
			this.grpsim.Controls.Add(this.imgsim);
			this.grpsim.Controls.Add(this.label3);
			this.grpsim.Controls.Add(this.label2);
			this.grpsim.Controls.Add(this.label1);
			this.grpsim.Controls.Add(this.txtname);
			this.grpsim.Controls.Add(this.txtinstance);
			this.grpsim.Controls.Add(this.txttieversion);
			this.grpsim.Controls.Add(this.label7);
			this.grpsim.Location = new System.Drawing.Point(160, 16);
			this.grpsim.Name = "grpsim";
			this.grpsim.Size = new System.Drawing.Size(640, 312);
			this.grpsim.TabIndex = 91;
			this.grpsim.TabStop = false;
			this.grpsim.Text = "Sim Relations";
			this.grpsim.Visible = false;
			// 
			// txttieinstance
			// 
			this.txttieinstance.Location = new System.Drawing.Point(312, 176);
			this.txttieinstance.Name = "txttieinstance";
			this.txttieinstance.Size = new System.Drawing.Size(128, 20);
			this.txttieinstance.TabIndex = 14;
			this.txttieinstance.Text = "";
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(224, 248);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(88, 24);
			this.label6.TabIndex = 13;
			this.label6.Text = "Relation To Sim:";
			this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(224, 200);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(80, 24);
			this.label5.TabIndex = 12;
			this.label5.Text = "Tie Sim Name:";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// imgtie
			// 
			this.imgtie.Location = new System.Drawing.Point(456, 160);
			this.imgtie.Name = "imgtie";
			this.imgtie.Size = new System.Drawing.Size(152, 144);
			this.imgtie.TabIndex = 11;
			this.imgtie.TabStop = false;
			// 
			// cborelation
			// 
			this.cborelation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cborelation.Items.AddRange(new object[] {
															 "Parent A",
															 "Parent B",
															 "Spouse",
															 "Sibling",
															 "Child"});
			this.cborelation.Location = new System.Drawing.Point(312, 248);
			this.cborelation.Name = "cborelation";
			this.cborelation.Size = new System.Drawing.Size(128, 21);
			this.cborelation.TabIndex = 10;
			// 
			// txttiename
			// 
			this.txttiename.Location = new System.Drawing.Point(312, 200);
			this.txttiename.Name = "txttiename";
			this.txttiename.ReadOnly = true;
			this.txttiename.Size = new System.Drawing.Size(128, 20);
			this.txttiename.TabIndex = 9;
			this.txttiename.Text = "N/A";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(16, 136);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(96, 24);
			this.label4.TabIndex = 8;
			this.label4.Text = "Ties List:";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lstties
			// 
			this.lstties.Location = new System.Drawing.Point(120, 136);
			this.lstties.Name = "lstties";
			this.lstties.Size = new System.Drawing.Size(96, 160);
			this.lstties.TabIndex = 7;
			this.lstties.SelectedIndexChanged += new System.EventHandler(this.lstties_SelectedIndexChanged);
			// 
			// imgsim
			// 
			this.imgsim.Location = new System.Drawing.Point(232, 16);
			this.imgsim.Name = "imgsim";
			this.imgsim.Size = new System.Drawing.Size(152, 144);
			this.imgsim.TabIndex = 6;
			this.imgsim.TabStop = false;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(16, 112);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(96, 24);
			this.label3.TabIndex = 5;
			this.label3.Text = "Ties Version:";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(16, 16);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(96, 24);
			this.label2.TabIndex = 4;
			this.label2.Text = "Sim Instance:";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 40);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(96, 24);
			this.label1.TabIndex = 3;
			this.label1.Text = "Sim Name:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtname
			// 
			this.txtname.Location = new System.Drawing.Point(120, 40);
			this.txtname.Name = "txtname";
			this.txtname.ReadOnly = true;
			this.txtname.Size = new System.Drawing.Size(96, 20);
			this.txtname.TabIndex = 2;
			this.txtname.Text = "N/A";
			// 
			// txtinstance
			// 
			this.txtinstance.Location = new System.Drawing.Point(120, 16);
			this.txtinstance.Name = "txtinstance";
			this.txtinstance.Size = new System.Drawing.Size(96, 20);
			this.txtinstance.TabIndex = 1;
			this.txtinstance.Text = "";
			// 
			// txttieversion
			// 
			this.txttieversion.Location = new System.Drawing.Point(120, 112);
			this.txttieversion.Name = "txttieversion";
			this.txttieversion.Size = new System.Drawing.Size(96, 20);
			this.txttieversion.TabIndex = 0;
			this.txttieversion.Text = "";
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(224, 176);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(96, 24);
			this.label7.TabIndex = 15;
			this.label7.Text = "Tie Sim Instance:";
			this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// FAMTViewer
			// 
			this.Controls.Add(this.grpsim);
			this.Controls.Add(this.label10);
			this.Controls.Add(this.txtversion);
			this.Controls.Add(this.label19);
			this.Controls.Add(this.lstentries);
			this.Controls.Add(this.label9);
			this.Name = "FAMTViewer";
			this.Size = new System.Drawing.Size(840, 352);
			this.grpsim.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		// =================================================================================
		// ================== Properties implementation  ===================================
		// =================================================================================
		#region Properties
		/// <value>The plugin name displayed to the user.</value>
		public string PluginName { 
			get { return "FAMT Viewer"; }
		}

		/// <value>The plugin description displayed to the user.</value>
		public string PluginDescription {
			get { return "Provides a basic viewer for the Family Ties file to be implemented in FAMine."; }
		}

		/// <value>The icon to be displayed in the menu.</value>
		public System.Drawing.Icon PluginIcon {
			get { return null; }
		}

		/// <value>The namespace window locale.</value>
		public DatNamespace LocaleDBPF {
			set { 	}
		}

		/// <value>The current DBPF window.</value>
		public DatFile CurrentDBPF {
			set { 	}
		}

		/// <value>The current namespace.</value>
		public DatNamespace CurrentNamespace {
			set { 
			}
		}

		/// <value>The local namespace window.</value>
		public DatNamespaceCollection AllNamespaces {
			set { 
			}
		}

		public RalroNoPluginType PluginType {
			// Marks this plug-in as a viewer, so the host can offer it for subfiles that match
			// TGIMap.
			get { return RalroNoPluginType.Viewer; }
		}

		public string GameName 
		{
			get { return "TS2"; }
		}

		public TGIMappingSet TGIMap 
		{
			get 
			{
				// Builds a new set each time the property is read, holding one mapping.
				TGIMapping tgi = new TGIMapping();
				// Start and end are equal, so this plug-in is offered for that single type id
				// only.
				tgi.tidRange.start = 0x8C870743;
				tgi.tidRange.end = 0x8C870743;

				TGIMappingSet map = new TGIMappingSet();
				map.Add(tgi);
				return map;
			}
		}

		/// <summary>
		/// No data mapping is supplied; the viewer matches on the type id alone.
		/// </summary>
		public DataMapping DataMap 
		{
			get { return null; }
		}

		public string BasePath {
			get { return null; }
			set { 
						
			}
		}

		/// <summary>
		/// This property is write-only and is the entry point for showing a file. If the check
		/// fails, PluginException is thrown after m_selFile already holds the new file, while
		/// m_fileObject and the lists still show the previous one.
		/// </summary>
		public DatSubFile SelectedFile {
			set {
				this.m_selFile = value;
				// Load must run before FileObject is read, since the type check and cast depend on
				// the parsed object.
				this.m_selFile.Load();
				
				// The check compares the runtime type's simple name, so any loaded object whose
				// class is named FAMT passes regardless of namespace; anything else aborts before
				// the cast below can throw.
				if(this.m_selFile.FileObject.GetType().Name != "FAMT")
					throw new PluginException("Invalid file type.");
				
				this.m_fileObject = (FAMT)this.m_selFile.FileObject;
				// Population clears lstentries first, so each assignment of a file lists only
				// that file's entries.
				this.PopulateViewer();
			}
		}

		public UserControl ViewerInterface 
		{
			// Returns the control itself, so the host places this instance directly in its window.
			get { return this; }
		}
	
		#endregion
		// =================================================================================
		// ================== Main Event Handlers only  ====================================
		// =================================================================================
		#region Main Event Handlers

		private void PopulateViewer()
		{
			// Shows the header format as the version, then adds one line per entry labelled by
			// SimID; for example, an entry with SimID 12 appears as "Names N/A : 12".
			FAMT family = this.m_fileObject;
			FAMTHeader head = family.Header;
			this.txtversion.Text = head.Format.ToString();
			this.lstentries.Items.Clear();
			for(int i=0; i<family.Entries.Count; i++)
			{
				FAMTEntry part = family.Entries[i];
			
				this.lstentries.Items.Add("Names N/A : " + part.SimID.ToString());
			}
		}

		/// <summary>
		/// A cleared selection reports index -1, which is ignored so the group box keeps its last
		/// contents.
		/// </summary>
		private void lstentries_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(this.lstentries.SelectedIndex >= 0)
			{
				// Ties are cleared first so switching characters never leaves the previous
				// character's ties listed.
				this.lstties.Items.Clear();
				string rel = "";
				// List positions map one-to-one onto Entries because PopulateViewer adds exactly
				// one item per entry in order.
				FAMTEntry part = this.m_fileObject.Entries[this.lstentries.SelectedIndex];
				this.grpsim.Visible = true;
				// Only the tie version and instance are filled for the chosen entry; txtname keeps
				// its designer text "N/A".
				this.txttieversion.Text = part.Version.ToString();
				this.txtinstance.Text = part.SimID.ToString();
			
				for(int j=0; j<part.Ties.Count; j++)
				{
					FAMTTie tie = part.Ties[j];
					// The tie type is cast to int so ReturnRelation can switch on it; a tie of
					// type 2 with SimID 40 is listed as "Spouse: 40".
					rel = this.ReturnRelation((int)tie.Type);
					this.lstties.Items.Add(rel + ": " + tie.SimID.ToString());
				}
			}
		}

		/// <summary>
		/// Maps a tie type code to its label; codes 0 to 4 must stay in step with the cborelation
		/// item order, and any other value reads "Unknown".
		/// </summary>
		private string ReturnRelation(int val) 
		{
			switch(val)
			{
				case 0:
					return "Parent A";
				case 1:
					return "Parent B";
				case 2:
					return "Spouse";
				case 3:
					return "Sibling";
				case 4:
					return "Child";
				default:
					return "Unknown";
			}
		}

		private void lstties_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(this.lstties.SelectedIndex >= 0)
			{
				// Relies on lstentries still having a selection; lstties is only filled while an
				// entry is selected, so its index lines up with that entry's Ties.
				FAMTEntry part = this.m_fileObject.Entries[this.lstentries.SelectedIndex];
				FAMTTie tie = part.Ties[this.lstties.SelectedIndex];
				// Only the tie's instance is written; txttiename and imgtie are not changed here.
				this.txttieinstance.Text = tie.SimID.ToString();
				int relation = (int)tie.Type;
				// The combo items are in the same order as the codes in ReturnRelation, so a
				// relation code doubles as the item index. Codes outside 0..4 clear the selection
				// instead of throwing, e.g. code 7 gives -1.
				this.cborelation.SelectedIndex = (relation >= 0 && relation < this.cborelation.Items.Count) ? relation : -1;
			}
		}

		#endregion
	}
}
