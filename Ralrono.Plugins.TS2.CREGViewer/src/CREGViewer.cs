/*
 * A WinForms control plugin that displays a Content Registry subfile from a DBPF package. The host
 * sets SelectedFile, which loads the subfile, checks that its parsed object is a CREG, stores it
 * in m_fileObject and calls PopulateViewer. PopulateViewer shows the version, then either the
 * group id and two unknown values or one list item per route. Choosing a list item makes the
 * selection handler read the matching route from the same m_fileObject and show its name and four
 * CRC values. SelectedFile must therefore be set before the list holds anything to select.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using RalroNo.Plugins;
using RalroNo.DBPF.IO;
using RalroNo.DBPF;
using RalroNo.Types;
using RalroNo.Types.TS2;

namespace Ralrono.Plugins.TS2
{
	/// <summary>
	/// View CREG files
	/// </summary>
	public class CREGViewer : RalroNoControl, IRalroNoPlugin, IRalroNoViewer
	{
		/// <summary>
		/// Holds the last subfile passed to SelectedFile. It is assigned before the type check, so
		/// it points at the new file even when that check throws.
		/// </summary>
		private DatSubFile m_selFile = null;
		/// <summary>
		/// Shared by PopulateViewer and the selection handler, and null until a CREG has been
		/// accepted.
		/// </summary>
		private CREG m_fileObject = null;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.ListBox lstentries;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.Label label20;
		private System.Windows.Forms.Label label21;
		private System.Windows.Forms.GroupBox grpreg;
		private System.Windows.Forms.TextBox txtcrc4;
		private System.Windows.Forms.TextBox txtcrc3;
		private System.Windows.Forms.TextBox txtcrc2;
		private System.Windows.Forms.TextBox txtcrc1;
		private System.Windows.Forms.TextBox txtitemtext;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox txtunk1;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox txtunk2;
		private System.Windows.Forms.GroupBox grpunk;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtgid;
		private System.Windows.Forms.TextBox txtversion;

		#region Constructors/Destructors
		/// <summary>
		/// Only builds the controls. Both group boxes start hidden, and the view stays blank until
		/// SelectedFile is set.
		/// </summary>
		public CREGViewer() { InitializeComponent();}
		#endregion

		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.lstentries = new System.Windows.Forms.ListBox();
			this.label19 = new System.Windows.Forms.Label();
			this.grpreg = new System.Windows.Forms.GroupBox();
			this.label20 = new System.Windows.Forms.Label();
			this.txtcrc4 = new System.Windows.Forms.TextBox();
			this.label21 = new System.Windows.Forms.Label();
			this.txtcrc3 = new System.Windows.Forms.TextBox();
			this.label17 = new System.Windows.Forms.Label();
			this.txtcrc2 = new System.Windows.Forms.TextBox();
			this.label18 = new System.Windows.Forms.Label();
			this.txtcrc1 = new System.Windows.Forms.TextBox();
			this.label12 = new System.Windows.Forms.Label();
			this.txtitemtext = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.txtversion = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.txtunk1 = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.txtunk2 = new System.Windows.Forms.TextBox();
			this.grpunk = new System.Windows.Forms.GroupBox();
			this.label1 = new System.Windows.Forms.Label();
			this.txtgid = new System.Windows.Forms.TextBox();
			this.grpreg.SuspendLayout();
			this.grpunk.SuspendLayout();
			this.SuspendLayout();
			// 
			// lstentries
			// 
			this.lstentries.Location = new System.Drawing.Point(8, 88);
			this.lstentries.Name = "lstentries";
			this.lstentries.Size = new System.Drawing.Size(264, 251);
			this.lstentries.TabIndex = 45;
			this.lstentries.SelectedIndexChanged += new System.EventHandler(this.lstentries_SelectedIndexChanged);
			// 
			// label19
			// 
			this.label19.Location = new System.Drawing.Point(8, 64);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(56, 24);
			this.label19.TabIndex = 54;
			this.label19.Text = "Registry:";
			this.label19.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// grpreg
			// 
			this.grpreg.Controls.Add(this.label20);
			this.grpreg.Controls.Add(this.txtcrc4);
			this.grpreg.Controls.Add(this.label21);
			this.grpreg.Controls.Add(this.txtcrc3);
			this.grpreg.Controls.Add(this.label17);
			this.grpreg.Controls.Add(this.txtcrc2);
			this.grpreg.Controls.Add(this.label18);
			this.grpreg.Controls.Add(this.txtcrc1);
			this.grpreg.Controls.Add(this.label12);
			this.grpreg.Controls.Add(this.txtitemtext);
			this.grpreg.Location = new System.Drawing.Point(288, 72);
			this.grpreg.Name = "grpreg";
			this.grpreg.Size = new System.Drawing.Size(496, 264);
			this.grpreg.TabIndex = 91;
			this.grpreg.TabStop = false;
			this.grpreg.Text = "Type 0x00000002";
			this.grpreg.Visible = false;
			// 
			// label20
			// 
			this.label20.Location = new System.Drawing.Point(272, 120);
			this.label20.Name = "label20";
			this.label20.Size = new System.Drawing.Size(72, 24);
			this.label20.TabIndex = 23;
			this.label20.Text = "CRC 4:";
			this.label20.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtcrc4
			// 
			this.txtcrc4.Location = new System.Drawing.Point(352, 120);
			this.txtcrc4.Name = "txtcrc4";
			this.txtcrc4.Size = new System.Drawing.Size(128, 20);
			this.txtcrc4.TabIndex = 22;
			this.txtcrc4.Text = "";
			// 
			// label21
			// 
			this.label21.Location = new System.Drawing.Point(272, 96);
			this.label21.Name = "label21";
			this.label21.Size = new System.Drawing.Size(72, 24);
			this.label21.TabIndex = 21;
			this.label21.Text = "CRC 3:";
			this.label21.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtcrc3
			// 
			this.txtcrc3.Location = new System.Drawing.Point(352, 96);
			this.txtcrc3.Name = "txtcrc3";
			this.txtcrc3.Size = new System.Drawing.Size(128, 20);
			this.txtcrc3.TabIndex = 20;
			this.txtcrc3.Text = "";
			// 
			// label17
			// 
			this.label17.Location = new System.Drawing.Point(16, 120);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(72, 24);
			this.label17.TabIndex = 19;
			this.label17.Text = "CRC 2:";
			this.label17.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtcrc2
			// 
			this.txtcrc2.Location = new System.Drawing.Point(96, 120);
			this.txtcrc2.Name = "txtcrc2";
			this.txtcrc2.Size = new System.Drawing.Size(128, 20);
			this.txtcrc2.TabIndex = 18;
			this.txtcrc2.Text = "";
			// 
			// label18
			// 
			this.label18.Location = new System.Drawing.Point(16, 96);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(72, 24);
			this.label18.TabIndex = 17;
			this.label18.Text = "CRC 1:";
			this.label18.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtcrc1
			// 
			this.txtcrc1.Location = new System.Drawing.Point(96, 96);
			this.txtcrc1.Name = "txtcrc1";
			this.txtcrc1.Size = new System.Drawing.Size(128, 20);
			this.txtcrc1.TabIndex = 16;
			this.txtcrc1.Text = "";
			// 
			// label12
			// 
			this.label12.Location = new System.Drawing.Point(16, 24);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(80, 24);
			this.label12.TabIndex = 7;
			this.label12.Text = "Item Text:";
			this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtitemtext
			// 
			this.txtitemtext.Location = new System.Drawing.Point(96, 24);
			this.txtitemtext.Name = "txtitemtext";
			this.txtitemtext.Size = new System.Drawing.Size(384, 20);
			this.txtitemtext.TabIndex = 6;
			this.txtitemtext.Text = "";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(8, 8);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(80, 24);
			this.label4.TabIndex = 95;
			this.label4.Text = "Version:";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtversion
			// 
			this.txtversion.Location = new System.Drawing.Point(8, 32);
			this.txtversion.Name = "txtversion";
			this.txtversion.ReadOnly = true;
			this.txtversion.Size = new System.Drawing.Size(264, 20);
			this.txtversion.TabIndex = 94;
			this.txtversion.Text = "";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(184, 16);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(40, 24);
			this.label3.TabIndex = 97;
			this.label3.Text = "Unk1:";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtunk1
			// 
			this.txtunk1.Location = new System.Drawing.Point(224, 16);
			this.txtunk1.Name = "txtunk1";
			this.txtunk1.Size = new System.Drawing.Size(96, 20);
			this.txtunk1.TabIndex = 96;
			this.txtunk1.Text = "";
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(352, 16);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(40, 24);
			this.label5.TabIndex = 99;
			this.label5.Text = "Unk2:";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtunk2
			// 
			this.txtunk2.Location = new System.Drawing.Point(392, 16);
			this.txtunk2.Name = "txtunk2";
			this.txtunk2.Size = new System.Drawing.Size(96, 20);
			this.txtunk2.TabIndex = 98;
			this.txtunk2.Text = "";
			// 
			// grpunk
			// 
			this.grpunk.Controls.Add(this.label1);
			this.grpunk.Controls.Add(this.txtgid);
			this.grpunk.Controls.Add(this.label5);
			this.grpunk.Controls.Add(this.txtunk2);
			this.grpunk.Controls.Add(this.label3);
			this.grpunk.Controls.Add(this.txtunk1);
			this.grpunk.Location = new System.Drawing.Point(288, 16);
			this.grpunk.Name = "grpunk";
			this.grpunk.Size = new System.Drawing.Size(496, 48);
			this.grpunk.TabIndex = 100;
			this.grpunk.TabStop = false;
			this.grpunk.Text = "Type 0x00000001";
			this.grpunk.Visible = false;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(40, 24);
			this.label1.TabIndex = 101;
			this.label1.Text = "GID:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtgid
			// 
			this.txtgid.Location = new System.Drawing.Point(56, 16);
			this.txtgid.Name = "txtgid";
			this.txtgid.Size = new System.Drawing.Size(96, 20);
			this.txtgid.TabIndex = 100;
			this.txtgid.Text = "";
			// 
			// CREGViewer
			// 
			this.Controls.Add(this.grpunk);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.txtversion);
			this.Controls.Add(this.grpreg);
			this.Controls.Add(this.label19);
			this.Controls.Add(this.lstentries);
			this.Name = "CREGViewer";
			this.Size = new System.Drawing.Size(840, 352);
			this.grpreg.ResumeLayout(false);
			this.grpunk.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		#region Plugin Interfaces
		public string PluginName
		{
			get {return "CREG Viewer";}
		}

		public string PluginDescription
		{
			get
			{
				return "Views the game's Content Registry files";
			}
		}

		public Icon PluginIcon
		{
			get {return null;}
		}

		/// <summary>
		/// This setter and the ones below discard whatever the host passes. The viewer works only
		/// from the file given to SelectedFile.
		/// </summary>
		public DatNamespace LocaleDBPF
		{
			set{}
		}

		public DatFile CurrentDBPF
		{
			set{ /* No use*/}
		}

		public DatNamespace CurrentNamespace
		{
			set{}
		}

		public DatNamespaceCollection AllNamespaces
		{
			set{ /* No use */}
		}

		public RalroNoPluginType PluginType
		{
			get{ return RalroNoPluginType.Viewer;}
		}

		public string GameName
		{
			get {return "TS2";}
		}
		/// <summary>
		/// A new mapping set is built on each read, so every caller gets its own instance.
		/// </summary>
		public TGIMappingSet TGIMap
		{
			get
			{
				TGIMapping groupMap = new TGIMapping();
				// Start and end are equal, so this viewer is mapped to exactly one type id.
				groupMap.tidRange.start = 0xCDB467B8;
				groupMap.tidRange.end = 0xCDB467B8;
				TGIMappingSet retVal = new TGIMappingSet();
				retVal.Add(groupMap);
				return retVal;
			}
		}

		public DataMapping DataMap
		{
			get{return null;}
		}

		public string BasePath
		{
			get{ return null; }
			set{}
		}

		public DatSubFile SelectedFile
		{
			set
			{
				// Set the local file object value
				m_selFile = value;
				// Load must run before FileObject is read, since the type check and cast below
				// depend on it.
				m_selFile.Load();
				Type myObjType = m_selFile.FileObject.GetType();
				// Check to see if it is the right type
				if (myObjType.Name != "CREG") throw new PluginException("Invalid file type.");

				m_fileObject = (CREG)m_selFile.FileObject;

				PopulateViewer();
			}
		}

		public UserControl ViewerInterface
		{
			get{return this;}
		}
		#endregion

		#region View Populate
		private void PopulateViewer()
		{
			CREG croref = m_fileObject;

			// The version is shown as read and never checked, so every version is displayed.
			txtversion.Text = croref.Version.ToString();
			lstentries.Items.Clear();

			// With no routes the entry list stays empty and only the group id and two unknown
			// values are shown; grpreg can then never be made visible.
			if( croref.Routes.Count == 0 )
			{
				// Nothing in this class ever hides either group box. Once shown, a panel stays
				// visible after a different file is loaded.
				grpunk.Visible = true;
				// These values use the default ToString, so they appear in decimal.
				txtgid.Text = croref.GroupID.ToString();
				txtunk1.Text = croref.Unk1.ToString();
				txtunk2.Text = croref.Unk2.ToString();
			}
			else
			{
				// The list is cleared above, so it holds only the entries of the current file.
				for( int i = 0; i < croref.Routes.Count; i++ )
				{
					CREGEntry r = croref.Routes[i];
					// A route at index 0 named "abc" is listed as "0: abc".
					lstentries.Items.Add( i.ToString() + ": " + r.Name );
				}
			}
		}
		#endregion

		private void lstentries_SelectedIndexChanged(object sender, EventArgs e)
		{
			// SelectedIndex is -1 when nothing is selected, so this check keeps Routes from being
			// indexed with -1.
			if( lstentries.SelectedIndex >= 0 )
			{
				grpreg.Visible = true;
				// The list index is used directly as the index into Routes, which holds because
				// PopulateViewer adds one item per route in the same order.
				CREGEntry r = m_fileObject.Routes[lstentries.SelectedIndex];

				txtitemtext.Text = r.Name;
				// Each CRC is shown in decimal through its default ToString.
				txtcrc1.Text = r.CRC1.ToString();
				txtcrc2.Text = r.CRC2.ToString();
				txtcrc3.Text = r.CRC3.ToString();
				txtcrc4.Text = r.CRC4.ToString();
			}
		}
	}
}
