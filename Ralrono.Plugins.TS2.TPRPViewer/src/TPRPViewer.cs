/*
 * A Windows Forms control that acts as a viewer plugin for TPRP resources and shows their header
 * counts and labels. The host sets SelectedFile, which loads the subfile, checks the object's type
 * name and calls PopulateViewer. PopulateViewer fills the header fields and builds a list with all
 * param labels first, then all local labels. Picking a list entry runs
 * lstlabels_SelectedIndexChanged, which uses the header's param count to map the list index back
 * to one label and shows its type, enabled flag, display kind and text. Both steps share the tprp,
 * header and label fields, so selections depend on SelectedFile having been set first.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Ralrono.Plugins;

using RalroNo.Plugins;
using RalroNo.DBPF;
using RalroNo.DBPF.IO;
using RalroNo.Types.TS2;

namespace Ralrono.Plugins.TS2
{
	public class TPRPViewer : RalroNo.Plugins.RalroNoControl, IRalroNoPlugin, IRalroNoViewer
	{
		// properties
		private DatSubFile m_selFile;

		// Widget Stuff
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label16;
		private RalroNo.Types.TS2.TPRP m_fileObject;
		/// <summary>
		/// Refers to the same object as m_fileObject and is assigned in PopulateViewer, which the
		/// selection handler reads through.
		/// </summary>
		private RalroNo.Types.TS2.TPRP tprp;
		private RalroNo.Types.TS2.TPRPHeader header;
		/// <summary>
		/// Label currently shown. When a selection lands on an empty list, this keeps its previous
		/// value, so the previous label's text is written into the text box again.
		/// </summary>
		private RalroNo.Types.TS2.TPRPLabel label;
		/// <summary>
		/// Index into lstlabels. It is -1 when nothing is selected.
		/// </summary>
		private int curEntry;
		private System.Windows.Forms.TextBox txtnodetext;
		private System.Windows.Forms.Label lblnodetext;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.TextBox txtfilename;
		private System.Windows.Forms.TextBox txtvers;
		private System.Windows.Forms.ListBox lstlabels;
		private System.Windows.Forms.RadioButton rdoenabledyes;
		private System.Windows.Forms.RadioButton rdoenabledno;
		private System.Windows.Forms.ComboBox cbolabeltype;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.ComboBox cbodisplaytype;
		private System.Windows.Forms.TextBox txtparamcount;
		private System.Windows.Forms.TextBox txtlocalcount;
		private System.Windows.Forms.Panel pnlenabled;
		private System.Windows.Forms.Label lblenabled;

		public TPRPViewer()
		{
			InitializeComponent();
		}
		#region Windows Form Designer generated code
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
			this.txtfilename = new System.Windows.Forms.TextBox();
			this.txtvers = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.txtparamcount = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.txtlocalcount = new System.Windows.Forms.TextBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.label4 = new System.Windows.Forms.Label();
			this.cbolabeltype = new System.Windows.Forms.ComboBox();
			this.pnlenabled = new System.Windows.Forms.Panel();
			this.rdoenabledno = new System.Windows.Forms.RadioButton();
			this.rdoenabledyes = new System.Windows.Forms.RadioButton();
			this.txtnodetext = new System.Windows.Forms.TextBox();
			this.cbodisplaytype = new System.Windows.Forms.ComboBox();
			this.label16 = new System.Windows.Forms.Label();
			this.lblnodetext = new System.Windows.Forms.Label();
			this.lblenabled = new System.Windows.Forms.Label();
			this.lstlabels = new System.Windows.Forms.ListBox();
			this.label9 = new System.Windows.Forms.Label();
			this.groupBox1.SuspendLayout();
			this.pnlenabled.SuspendLayout();
			this.SuspendLayout();
			// 
			// txtfilename
			// 
			this.txtfilename.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.txtfilename.Location = new System.Drawing.Point(80, 8);
			this.txtfilename.Name = "txtfilename";
			this.txtfilename.Size = new System.Drawing.Size(216, 20);
			this.txtfilename.TabIndex = 1;
			this.txtfilename.Text = "textBox1";
			// 
			// txtvers
			// 
			this.txtvers.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.txtvers.Location = new System.Drawing.Point(360, 8);
			this.txtvers.Name = "txtvers";
			this.txtvers.ReadOnly = true;
			this.txtvers.Size = new System.Drawing.Size(88, 20);
			this.txtvers.TabIndex = 2;
			this.txtvers.Text = "textBox2";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(64, 24);
			this.label1.TabIndex = 3;
			this.label1.Text = "Filename:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label2
			// 
			this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.label2.Location = new System.Drawing.Point(296, 8);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(64, 24);
			this.label2.TabIndex = 4;
			this.label2.Text = "Version: ";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtparamcount
			// 
			this.txtparamcount.Location = new System.Drawing.Point(136, 40);
			this.txtparamcount.Name = "txtparamcount";
			this.txtparamcount.Size = new System.Drawing.Size(88, 20);
			this.txtparamcount.TabIndex = 5;
			this.txtparamcount.Text = "textBox1";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(16, 40);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(120, 24);
			this.label3.TabIndex = 7;
			this.label3.Text = "Param Label Count:";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label6
			// 
			this.label6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.label6.Location = new System.Drawing.Point(248, 40);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(112, 24);
			this.label6.TabIndex = 11;
			this.label6.Text = "Local Label Count:";
			this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtlocalcount
			// 
			this.txtlocalcount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.txtlocalcount.Location = new System.Drawing.Point(360, 40);
			this.txtlocalcount.Name = "txtlocalcount";
			this.txtlocalcount.Size = new System.Drawing.Size(88, 20);
			this.txtlocalcount.TabIndex = 9;
			this.txtlocalcount.Text = "textBox4";
			// 
			// groupBox1
			// 
			this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox1.Controls.Add(this.label4);
			this.groupBox1.Controls.Add(this.cbolabeltype);
			this.groupBox1.Controls.Add(this.pnlenabled);
			this.groupBox1.Controls.Add(this.txtnodetext);
			this.groupBox1.Controls.Add(this.cbodisplaytype);
			this.groupBox1.Controls.Add(this.label16);
			this.groupBox1.Controls.Add(this.lblnodetext);
			this.groupBox1.Controls.Add(this.lblenabled);
			this.groupBox1.Location = new System.Drawing.Point(144, 72);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(352, 248);
			this.groupBox1.TabIndex = 15;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Label Data";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(8, 16);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(64, 24);
			this.label4.TabIndex = 21;
			this.label4.Text = "Label Type:";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// cbolabeltype
			// 
			this.cbolabeltype.Items.AddRange(new object[] {
															  "Param",
															  "Local"});
			this.cbolabeltype.Location = new System.Drawing.Point(72, 16);
			this.cbolabeltype.Name = "cbolabeltype";
			this.cbolabeltype.Size = new System.Drawing.Size(96, 21);
			this.cbolabeltype.TabIndex = 20;
			// 
			// pnlenabled
			// 
			this.pnlenabled.Controls.Add(this.rdoenabledno);
			this.pnlenabled.Controls.Add(this.rdoenabledyes);
			this.pnlenabled.Location = new System.Drawing.Point(152, 56);
			this.pnlenabled.Name = "pnlenabled";
			this.pnlenabled.Size = new System.Drawing.Size(104, 24);
			this.pnlenabled.TabIndex = 19;
			// 
			// rdoenabledno
			// 
			this.rdoenabledno.Location = new System.Drawing.Point(48, 0);
			this.rdoenabledno.Name = "rdoenabledno";
			this.rdoenabledno.Size = new System.Drawing.Size(48, 24);
			this.rdoenabledno.TabIndex = 1;
			this.rdoenabledno.Text = "No";
			// 
			// rdoenabledyes
			// 
			this.rdoenabledyes.Location = new System.Drawing.Point(8, 0);
			this.rdoenabledyes.Name = "rdoenabledyes";
			this.rdoenabledyes.Size = new System.Drawing.Size(48, 24);
			this.rdoenabledyes.TabIndex = 0;
			this.rdoenabledyes.Text = "Yes";
			// 
			// txtnodetext
			// 
			this.txtnodetext.AcceptsReturn = true;
			this.txtnodetext.Location = new System.Drawing.Point(16, 120);
			this.txtnodetext.Multiline = true;
			this.txtnodetext.Name = "txtnodetext";
			this.txtnodetext.Size = new System.Drawing.Size(320, 64);
			this.txtnodetext.TabIndex = 18;
			this.txtnodetext.Text = "";
			// 
			// cbodisplaytype
			// 
			this.cbodisplaytype.Items.AddRange(new object[] {
																"Normal",
																"Unknown"});
			this.cbodisplaytype.Location = new System.Drawing.Point(248, 16);
			this.cbodisplaytype.Name = "cbodisplaytype";
			this.cbodisplaytype.Size = new System.Drawing.Size(96, 21);
			this.cbodisplaytype.TabIndex = 17;
			// 
			// label16
			// 
			this.label16.Location = new System.Drawing.Point(192, 16);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(64, 24);
			this.label16.TabIndex = 16;
			this.label16.Text = "Display:";
			this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblnodetext
			// 
			this.lblnodetext.Location = new System.Drawing.Point(16, 96);
			this.lblnodetext.Name = "lblnodetext";
			this.lblnodetext.Size = new System.Drawing.Size(120, 24);
			this.lblnodetext.TabIndex = 9;
			this.lblnodetext.Text = "Label:";
			this.lblnodetext.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			// 
			// lblenabled
			// 
			this.lblenabled.Location = new System.Drawing.Point(88, 56);
			this.lblenabled.Name = "lblenabled";
			this.lblenabled.Size = new System.Drawing.Size(64, 24);
			this.lblenabled.TabIndex = 0;
			this.lblenabled.Text = "Enabled?:";
			this.lblenabled.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lstlabels
			// 
			this.lstlabels.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.lstlabels.Location = new System.Drawing.Point(8, 72);
			this.lstlabels.Name = "lstlabels";
			this.lstlabels.Size = new System.Drawing.Size(128, 251);
			this.lstlabels.TabIndex = 16;
			this.lstlabels.SelectedIndexChanged += new System.EventHandler(this.lstlabels_SelectedIndexChanged);
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(16, 328);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(200, 16);
			this.label9.TabIndex = 17;
			this.label9.Text = "Rowan Pike - May/2005";
			// 
			// TPRPViewer
			// 
			this.Controls.Add(this.label9);
			this.Controls.Add(this.lstlabels);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.txtlocalcount);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.txtparamcount);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.txtvers);
			this.Controls.Add(this.txtfilename);
			this.Name = "TPRPViewer";
			this.Size = new System.Drawing.Size(504, 352);
			this.groupBox1.ResumeLayout(false);
			this.pnlenabled.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion  Windows Form Designer generated code
		#region IRalroNoPlugin Members
		public string PluginName { get { return "TPRP Viewer"; } }
		public string PluginDescription { get { return "Views the Parameter and Local Labels for Edith style Visual Flowcharts"; } }
		public System.Drawing.Icon PluginIcon { get { return null; } }

		public DatNamespace LocaleDBPF { set { } }
		public DatFile CurrentDBPF { set { } }
		public DatNamespace CurrentNamespace { set { } }
		public DatNamespaceCollection AllNamespaces { set { } }

		public RalroNoPluginType PluginType { get { return RalroNoPluginType.Viewer; } }
		#endregion IRalroNoPlugin Members
		#region IRalroNoViewer Members
		public string GameName			// the name of the game the resource is for
		{ get { return "TS2"; } }
		public TGIMappingSet TGIMap			// the valid TGI set for the resource (for exporting)
		{
			get
			{
				TGIMapping map = new TGIMapping();
				// Start and end of the type id range are equal, so exactly one type id matches.
				// The group and instance ranges keep the defaults of TGIMapping.
				map.tidRange.start = 0x54505250;
				map.tidRange.end = 0x54505250;

				TGIMappingSet tmap = new TGIMappingSet();
				tmap.Add(map);
				return tmap;
			}
		}
		public DataMapping DataMap { get { return null; } }

		public string BasePath
		{
			get { return null; } // viewers don't need this
			set { /* viewers don't need this */ }
		}

		public DatSubFile SelectedFile
		{
			set
			{
				m_selFile = value;
				m_selFile.Load();
				// Only the runtime type's simple name is compared. If the check fails, m_selFile
				// has already been replaced and loaded, while the controls still show the previous
				// file.
				if (m_selFile.FileObject.GetType().Name != "TPRP") // quick check we are correct
					throw new PluginException("Invalid file type.");
				m_fileObject = (TPRP)m_selFile.FileObject;

				PopulateViewer();
			}
		}

		public UserControl ViewerInterface { get { return this; } }
		#endregion IRalroNoViewer Members


		// Private Methods

		private void PopulateViewer()
		{
			tprp = m_fileObject;
			header = tprp.Header;

			txtfilename.Text = tprp.Filename;
			txtvers.Text = header.ClassHandler.ToString();

			txtparamcount.Text = header.NumParamLabels.ToString();
			txtlocalcount.Text = header.NumLocalLabels.ToString();
			
			
			/* Populate the Labels List */
			lstlabels.Items.Clear();
			int i;
			// The list order is all param labels, then all local labels, each numbered from 0. For
			// example, 2 params and 3 locals give "0: Param", "1: Param", "0: Local", "1: Local",
			// "2: Local". The selection handler relies on this order.
			for(i = 0; i < tprp.ParamLabels.Count; i++)
				lstlabels.Items.Add(i.ToString() + ": " + "Param");
			
			int n;
			for(n = 0; n < tprp.LocalLabels.Count; n++)
				lstlabels.Items.Add(n.ToString() + ": " + "Local");
			/* End Populate the Labels List */
		}
		
		//End PopulateViewer

		//Then, define what we're going to do when the user clicks one of the Labels:
		
		private void lstlabels_SelectedIndexChanged(System.Object sender, System.EventArgs e)
		{
			//Hmm, there are two kinds of entries here, Param(1) labels and Local(6)/(7) labels
			//So, we need some way to distinguish what sort of item we've selected
			
			curEntry = lstlabels.SelectedIndex;
			
			// SelectedIndex is -1 when the selection is cleared, for example by Items.Clear in
			// PopulateViewer.
			if(curEntry >= 0)//make sure we don't switch-away from a none-existing item
			{
				int curitem = 0;
				// The boundary comes from the header count, not from ParamLabels.Count. With 2
				// params, list index 3 becomes local index 3 - 2 = 1.
				if (curEntry > header.NumParamLabels-1) // we are at a local item
				{
					if (tprp.LocalLabels.Count > 0)
					{
						curitem = curEntry - header.NumParamLabels;
						label = tprp.LocalLabels[curitem];
				
						cbolabeltype.SelectedIndex = 1;
						lblenabled.Visible = false;
						pnlenabled.Visible = false;
					}
				}
				else if (curEntry <= header.NumParamLabels - 1) // we are at a param item
				{
					if (tprp.ParamLabels.Count > 0)
					{
						curitem = curEntry;
						label = tprp.ParamLabels[curitem];
						cbolabeltype.SelectedIndex = 0;
						lblenabled.Visible = true;
						pnlenabled.Visible = true;
						// ParamFlags is indexed in parallel with ParamLabels. A value of 1 shows
						// Yes, and any other value shows No.
						if(tprp.ParamFlags[curitem] == 1)
						{
							rdoenabledyes.Checked = true;
							rdoenabledno.Checked = false;
						}
						else
						{
							rdoenabledyes.Checked = false;
							rdoenabledno.Checked = true;
						}
					}
				}

				// The display code belongs to the whole file, not to a label, so every entry shows
				// the same display kind. 5 maps to Normal and any other value maps to Unknown.
				if (tprp.DisplayCode == 5) // normal display
					cbodisplaytype.SelectedIndex = 0;
				else // unkown display
					cbodisplaytype.SelectedIndex = 1;

				if (label != null)
					txtnodetext.Text	= label.Label;
				else
					txtnodetext.Text	= "";
			}

		} // lstlabels_SelectedIndexChanged
	}
}
