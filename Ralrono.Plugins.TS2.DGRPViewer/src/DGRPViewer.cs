/*
 * Shows the contents of a DGRP resource as read-only text inside a plugin control. The host
 * assigns SelectedFile, which loads the subfile, checks its type, stores the DGRP in m_fileObject
 * and fills the draw-list box. Picking a draw list fills the direction, zoom and item list.
 * Picking an item then fills the sprite text boxes. Both handlers index m_fileObject.Images
 * through the list selections, so SelectedFile has to be set before any selection can happen.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using RalroNo.Plugins;

using RalroNo.Types.TS2;

namespace Ralrono.Plugins.TS2
{
	/// <summary>
	/// A Viewer Element to display Data
	/// </summary>
	public class DGRPViewer : RalroNoControl, IRalroNoPlugin, RalroNo.Plugins.IRalroNoViewer 
	{
		/// <summary>
		/// Designer controls built in InitializeComponent. The label fields are fixed captions; the
		/// lst, txt, cbo and grp fields are the ones the viewer code changes.
		/// </summary>
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.ListBox lstentries;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.Label label20;
		private System.Windows.Forms.Label label21;
		private System.Windows.Forms.TextBox txtfilename;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.Label label22;
		private System.Windows.Forms.GroupBox grpsprite;
		private System.Windows.Forms.GroupBox grpimage;
		private System.Windows.Forms.ListBox lstsprites;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtxpos;
		private System.Windows.Forms.TextBox txtframe;
		private System.Windows.Forms.TextBox txtflags;
		private System.Windows.Forms.TextBox txtgridz;
		private System.Windows.Forms.TextBox txtgridy;
		private System.Windows.Forms.TextBox txtgridx;
		private System.Windows.Forms.TextBox txtspriteid;
		private System.Windows.Forms.TextBox txtypos;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ComboBox cbodirection;
		private System.Windows.Forms.ComboBox cbozoom;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label5;

		/// <summary>
		/// Loads the Interface
		/// </summary>
		public DGRPViewer()
		{
			// Also wires both SelectedIndexChanged handlers and starts both group boxes hidden.
			InitializeComponent();
		}

		/// <summary>
		/// Rteurns the Name of the Plugin
		/// </summary>
		public string PluginName
		{
			get { return "DGRP Viewer"; }
		}

		/// <summary>
		/// Returns a Short Description of the Plugin
		/// </summary>
		public string PluginDescription
		{
			get { return "Provides a basic text based viewer for the Sprite Drawgroups"; }
		}

		/// <summary>
		/// Returns an optional Icon for the Plugin
		/// </summary>
		public System.Drawing.Icon PluginIcon
		{
			get {
				return null;
			}
		}

		/// <summary>
		/// These host context setters discard their value, because the viewer needs nothing but the
		/// file passed through SelectedFile.
		/// </summary>
		public RalroNo.DBPF.IO.DatNamespace LocaleDBPF 
		{
			set { ; }
		}

		public RalroNo.DBPF.IO.DatFile CurrentDBPF
		{
			set { ; }
		}

		public RalroNo.DBPF.IO.DatNamespace CurrentNamespace
		{
			set { ; }
		}

		public RalroNo.DBPF.IO.DatNamespaceCollection AllNamespaces 
		{
			set { ; }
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
			get { 
                // Each read builds a new mapping set, so changing one returned set has no effect
                // on later reads.
                RalroNo.DBPF.IO.TGIMapping m = new RalroNo.DBPF.IO.TGIMapping();
				// Start and end are the same, so this viewer is offered for that one type id only.
				m.tidRange.start = 0x44475250;
				m.tidRange.end = 0x44475250;
                RalroNo.DBPF.IO.TGIMappingSet ts = new RalroNo.DBPF.IO.TGIMappingSet();
				ts.Add(m);
				return ts;
			}
		}

		public RalroNo.DBPF.IO.DataMapping DataMap
		{
			get { return null; }
		}

		public string BasePath
		{
			// The getter always yields null and the setter ignores its value, so no base path is
			// kept.
			get { return null; }
			set { ; }
		}

		/// <summary>
		/// Holds the last subfile assigned, even when the type check that follows throws.
		/// </summary>
		private RalroNo.DBPF.IO.DatSubFile m_selFile;
        public RalroNo.DBPF.IO.DatSubFile SelectedFile
		{
			set 
            {
                m_selFile = value;

                // The file must be loaded before FileObject is read. A type other than DGRP throws
                // PluginException, but m_selFile has already been replaced by then.
                m_selFile.Load();
				Type t = m_selFile.FileObject.GetType();
				// The check compares only the simple type name, so any class named DGRP in any
				// namespace passes it and then has to survive the cast on the next statement.
				if (t.Name != "DGRP") throw new RalroNo.Plugins.PluginException("Invalid file type.");
				
				// m_fileObject is replaced only after the check passes, so after a PluginException
				// the lists still show the previous DGRP.
				m_fileObject = (DGRP)m_selFile.FileObject;
				// Must come after the assignment, since PopulateViewer reads m_fileObject.
				PopulateViewer();
			}
		}

		/// <summary>
		/// The host shows this control itself as the viewer surface.
		/// </summary>
		public UserControl ViewerInterface
		{
			get { return this; }
		}

		#region Viewer Code
		
		/// <summary>
		/// Null until SelectedFile succeeds; both selection handlers index its Images list.
		/// </summary>
		DGRP m_fileObject;

		/// <summary>
		/// Clears lstentries first, so selecting a second file replaces the draw lists of the
		/// first one. List positions map one to one to dgrp.Images
		/// indices.
		/// </summary>
		private void PopulateViewer()
		{
			DGRP dgrp = m_fileObject;
			lstentries.Items.Clear();
			// Hides details from an earlier selection until a new draw list is picked.
			grpimage.Visible = false;
			grpsprite.Visible = false;
			txtfilename.Text = dgrp.Filename;
			for (int i = 0; i < dgrp.Images.Count; i++)
			{
				DGRPImage cImage = dgrp.Images[i];
				// Direction is printed as stored here, without going through ReturnDirIndex.
				lstentries.Items.Add("D: " + cImage.Direction + ", Z: " + cImage.Zoom + ", S: " + cImage.NumSprites);
			}
		}


		private void lstentries_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Skips the -1 index the list reports when nothing is selected, for example after
			// PopulateViewer clears it.
			if (lstentries.SelectedIndex >= 0)
			{
				grpimage.Visible = true;
				grpsprite.Visible = false;
				// Hides the item group and clears the old items so that no sprite from the
				// previous draw list stays visible.
				lstsprites.Items.Clear();
				
				DGRPImage cImage = m_fileObject.Images[lstentries.SelectedIndex];
				
				// The int cast feeds the raw direction value to ReturnDirIndex, which turns it
				// into a combo position.
				cbodirection.SelectedIndex = ReturnDirIndex((int)cImage.Direction);
				// Zoom is used directly as the combo index, so it has to lie within 0 to 3. Any
				// other value makes SelectedIndex throw.
				cbozoom.SelectedIndex = cImage.Zoom;

				// Loops up to NumSprites rather than Sprites.Count, so the two values have to
				// agree or indexing Sprites fails.
				for (int i = 0; i < cImage.NumSprites; i++)
				{
					DGRPSprite cSprite = cImage.Sprites[i];
					// For i = 2 and SpriteID 17, the line reads "Sprite #2, 17"; position i
					// matches Sprites[i].
					lstsprites.Items.Add("Sprite #" + i + ", " + cSprite.SpriteID);
				}
			}
		}

		private void lstsprites_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (lstsprites.SelectedIndex >= 0)
			{
				// The item group stays hidden until an item is actually chosen.
				grpsprite.Visible = true;
				// Relies on lstentries still holding a selection. Sprites are only listed after a
				// draw list has been picked.
				DGRPImage cImage = m_fileObject.Images[lstentries.SelectedIndex];
				DGRPSprite cSprite = cImage.Sprites[lstsprites.SelectedIndex];

				// Nothing in this class reads these boxes back, so typed changes never reach the
				// DGRP.
				txtspriteid.Text = cSprite.SpriteID.ToString();
				txtframe.Text = cSprite.Frame.ToString();
				txtxpos.Text = cSprite.Left.ToString();
				txtypos.Text = cSprite.Top.ToString();
				txtgridx.Text = cSprite.GridOffsetX.ToString();
				txtgridy.Text = cSprite.GridOffsetY.ToString();
				txtgridz.Text = cSprite.GridOffsetZ.ToString();
				// Flags are shown as eight hex digits, so 5 appears as 00000005 and matches the
				// bit legend in label4.
				txtflags.Text = cSprite.Flags.ToString("X8");
			}
		}
		#endregion

		/// <summary>
		/// Both group boxes start hidden and txtfilename starts as "textBox1" until PopulateViewer
		/// overwrites it. The order of the combo items must match ReturnDirIndex and the zoom
		/// values.
		/// </summary>
		private void InitializeComponent()
		{
			lstentries = new System.Windows.Forms.ListBox();
			label19 = new System.Windows.Forms.Label();
			grpsprite = new System.Windows.Forms.GroupBox();
			label4 = new System.Windows.Forms.Label();
			label3 = new System.Windows.Forms.Label();
			label22 = new System.Windows.Forms.Label();
			txtxpos = new System.Windows.Forms.TextBox();
			label16 = new System.Windows.Forms.Label();
			txtframe = new System.Windows.Forms.TextBox();
			label20 = new System.Windows.Forms.Label();
			txtflags = new System.Windows.Forms.TextBox();
			label21 = new System.Windows.Forms.Label();
			txtgridz = new System.Windows.Forms.TextBox();
			label17 = new System.Windows.Forms.Label();
			txtgridy = new System.Windows.Forms.TextBox();
			label18 = new System.Windows.Forms.Label();
			txtgridx = new System.Windows.Forms.TextBox();
			label11 = new System.Windows.Forms.Label();
			txtspriteid = new System.Windows.Forms.TextBox();
			label2 = new System.Windows.Forms.Label();
			txtypos = new System.Windows.Forms.TextBox();
			label5 = new System.Windows.Forms.Label();
			txtfilename = new System.Windows.Forms.TextBox();
			grpimage = new System.Windows.Forms.GroupBox();
			cbozoom = new System.Windows.Forms.ComboBox();
			cbodirection = new System.Windows.Forms.ComboBox();
			label1 = new System.Windows.Forms.Label();
			lstsprites = new System.Windows.Forms.ListBox();
			label8 = new System.Windows.Forms.Label();
			label9 = new System.Windows.Forms.Label();
			label6 = new System.Windows.Forms.Label();
			grpsprite.SuspendLayout();
			grpimage.SuspendLayout();
			this.SuspendLayout();
			// 
			// lstentries
			// 
			this.lstentries.IntegralHeight = false;
			this.lstentries.Location = new System.Drawing.Point(8, 80);
			this.lstentries.Name = "lstentries";
			this.lstentries.Size = new System.Drawing.Size(144, 216);
			this.lstentries.TabIndex = 45;
			this.lstentries.SelectedIndexChanged += new System.EventHandler(this.lstentries_SelectedIndexChanged);
			// 
			// label19
			// 
			this.label19.Location = new System.Drawing.Point(8, 56);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(64, 24);
			this.label19.TabIndex = 54;
			this.label19.Text = "Draw Lists:";
			this.label19.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// grpsprite
			// 
			this.grpsprite.Controls.Add(this.label4);
			this.grpsprite.Controls.Add(this.label3);
			this.grpsprite.Controls.Add(this.label22);
			this.grpsprite.Controls.Add(this.txtxpos);
			this.grpsprite.Controls.Add(this.label16);
			this.grpsprite.Controls.Add(this.txtframe);
			this.grpsprite.Controls.Add(this.label20);
			this.grpsprite.Controls.Add(this.txtflags);
			this.grpsprite.Controls.Add(this.label21);
			this.grpsprite.Controls.Add(this.txtgridz);
			this.grpsprite.Controls.Add(this.label17);
			this.grpsprite.Controls.Add(this.txtgridy);
			this.grpsprite.Controls.Add(this.label18);
			this.grpsprite.Controls.Add(this.txtgridx);
			this.grpsprite.Controls.Add(this.label11);
			this.grpsprite.Controls.Add(this.txtspriteid);
			this.grpsprite.Controls.Add(this.label2);
			this.grpsprite.Controls.Add(this.txtypos);
			this.grpsprite.Location = new System.Drawing.Point(384, 16);
			this.grpsprite.Name = "grpsprite";
			this.grpsprite.Size = new System.Drawing.Size(448, 280);
			this.grpsprite.TabIndex = 91;
			this.grpsprite.TabStop = false;
			this.grpsprite.Text = "Draw Item";
			this.grpsprite.Visible = false;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(312, 112);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(128, 24);
			this.label4.TabIndex = 29;
			this.label4.Text = "0x01 = Mirror Symmetry 0x04 = Flicker";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(48, 160);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(360, 72);
			this.label3.TabIndex = 28;
			this.label3.Text = "Data on how to position and Display a single SPR2 Image inside a standard tile pi" +
				"ece as loaded by the Drawgroup. The Sprite then loads its own Palette as defined" +
				" inside the SPR2 file.";
			this.label3.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// label22
			// 
			this.label22.Location = new System.Drawing.Point(16, 64);
			this.label22.Name = "label22";
			this.label22.Size = new System.Drawing.Size(80, 24);
			this.label22.TabIndex = 27;
			this.label22.Text = "X Adjust:";
			this.label22.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtxpos
			// 
			this.txtxpos.Location = new System.Drawing.Point(96, 64);
			this.txtxpos.Name = "txtxpos";
			this.txtxpos.Size = new System.Drawing.Size(128, 20);
			this.txtxpos.TabIndex = 26;
			this.txtxpos.Text = "";
			// 
			// label16
			// 
			this.label16.Location = new System.Drawing.Point(16, 40);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(80, 24);
			this.label16.TabIndex = 25;
			this.label16.Text = "Frame:";
			this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtframe
			// 
			this.txtframe.Location = new System.Drawing.Point(96, 40);
			this.txtframe.Name = "txtframe";
			this.txtframe.Size = new System.Drawing.Size(128, 20);
			this.txtframe.TabIndex = 24;
			this.txtframe.Text = "";
			// 
			// label20
			// 
			this.label20.Location = new System.Drawing.Point(232, 88);
			this.label20.Name = "label20";
			this.label20.Size = new System.Drawing.Size(80, 24);
			this.label20.TabIndex = 23;
			this.label20.Text = "Flags:";
			this.label20.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtflags
			// 
			this.txtflags.Location = new System.Drawing.Point(312, 88);
			this.txtflags.Name = "txtflags";
			this.txtflags.Size = new System.Drawing.Size(128, 20);
			this.txtflags.TabIndex = 22;
			this.txtflags.Text = "";
			// 
			// label21
			// 
			this.label21.Location = new System.Drawing.Point(232, 64);
			this.label21.Name = "label21";
			this.label21.Size = new System.Drawing.Size(80, 24);
			this.label21.TabIndex = 21;
			this.label21.Text = "Grid Offset Z:";
			this.label21.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtgridz
			// 
			this.txtgridz.Location = new System.Drawing.Point(312, 64);
			this.txtgridz.Name = "txtgridz";
			this.txtgridz.Size = new System.Drawing.Size(128, 20);
			this.txtgridz.TabIndex = 20;
			this.txtgridz.Text = "";
			// 
			// label17
			// 
			this.label17.Location = new System.Drawing.Point(232, 40);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(80, 24);
			this.label17.TabIndex = 19;
			this.label17.Text = "Grid Offset Y:";
			this.label17.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtgridy
			// 
			this.txtgridy.Location = new System.Drawing.Point(312, 40);
			this.txtgridy.Name = "txtgridy";
			this.txtgridy.Size = new System.Drawing.Size(128, 20);
			this.txtgridy.TabIndex = 18;
			this.txtgridy.Text = "";
			// 
			// label18
			// 
			this.label18.Location = new System.Drawing.Point(232, 16);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(80, 24);
			this.label18.TabIndex = 17;
			this.label18.Text = "Grid Offset X:";
			this.label18.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtgridx
			// 
			this.txtgridx.Location = new System.Drawing.Point(312, 16);
			this.txtgridx.Name = "txtgridx";
			this.txtgridx.Size = new System.Drawing.Size(128, 20);
			this.txtgridx.TabIndex = 16;
			this.txtgridx.Text = "";
			// 
			// label11
			// 
			this.label11.Location = new System.Drawing.Point(16, 16);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(80, 24);
			this.label11.TabIndex = 5;
			this.label11.Text = "Sprite ID:";
			this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtspriteid
			// 
			this.txtspriteid.Location = new System.Drawing.Point(96, 16);
			this.txtspriteid.Name = "txtspriteid";
			this.txtspriteid.Size = new System.Drawing.Size(128, 20);
			this.txtspriteid.TabIndex = 4;
			this.txtspriteid.Text = "";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(16, 88);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(72, 24);
			this.label2.TabIndex = 3;
			this.label2.Text = "Y Adjust:";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtypos
			// 
			this.txtypos.Location = new System.Drawing.Point(96, 88);
			this.txtypos.Name = "txtypos";
			this.txtypos.Size = new System.Drawing.Size(128, 20);
			this.txtypos.TabIndex = 2;
			this.txtypos.Text = "";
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
			this.txtfilename.Text = "textBox1";
			// 
			// grpimage
			// 
			this.grpimage.Controls.Add(this.label6);
			this.grpimage.Controls.Add(this.cbozoom);
			this.grpimage.Controls.Add(this.cbodirection);
			this.grpimage.Controls.Add(this.label1);
			this.grpimage.Controls.Add(this.lstsprites);
			this.grpimage.Controls.Add(this.label8);
			this.grpimage.Controls.Add(this.label9);
			this.grpimage.Location = new System.Drawing.Point(160, 16);
			this.grpimage.Name = "grpimage";
			this.grpimage.Size = new System.Drawing.Size(216, 280);
			this.grpimage.TabIndex = 103;
			this.grpimage.TabStop = false;
			this.grpimage.Text = "Draw List";
			this.grpimage.Visible = false;
			// 
			// cbozoom
			// 
			this.cbozoom.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbozoom.Items.AddRange(new object[] {
														 "N/A",
														 "Small",
														 "Intermediate",
														 "Large"});
			this.cbozoom.Location = new System.Drawing.Point(80, 40);
			this.cbozoom.Name = "cbozoom";
			this.cbozoom.Size = new System.Drawing.Size(128, 21);
			this.cbozoom.TabIndex = 31;
			// 
			// cbodirection
			// 
			this.cbodirection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbodirection.Items.AddRange(new object[] {
															  "Right Rear",
															  "Right Front",
															  "Left Front",
															  "Left Rear"});
			this.cbodirection.Location = new System.Drawing.Point(80, 16);
			this.cbodirection.Name = "cbodirection";
			this.cbodirection.Size = new System.Drawing.Size(128, 21);
			this.cbodirection.TabIndex = 30;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 64);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(64, 24);
			this.label1.TabIndex = 29;
			this.label1.Text = "Items:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lstsprites
			// 
			this.lstsprites.Location = new System.Drawing.Point(80, 64);
			this.lstsprites.Name = "lstsprites";
			this.lstsprites.Size = new System.Drawing.Size(128, 82);
			this.lstsprites.TabIndex = 28;
			this.lstsprites.SelectedIndexChanged += new System.EventHandler(this.lstsprites_SelectedIndexChanged);
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(8, 40);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(72, 24);
			this.label8.TabIndex = 27;
			this.label8.Text = "Zoom:";
			this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(8, 16);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(72, 24);
			this.label9.TabIndex = 25;
			this.label9.Text = "Direction:";
			this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(16, 160);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(192, 112);
			this.label6.TabIndex = 32;
			this.label6.Text = "Originally, Items also contained: Top Object, Body Token, SLOT Object Token";
			this.label6.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// DGRPViewer
			// 
			this.Controls.Add(this.grpimage);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.txtfilename);
			this.Controls.Add(this.grpsprite);
			this.Controls.Add(this.label19);
			this.Controls.Add(this.lstentries);
			this.Name = "DGRPViewer";
			this.Size = new System.Drawing.Size(840, 352);
			grpsprite.ResumeLayout(false);
			grpimage.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		/// <summary>
		/// Maps the direction bit flag to a cbodirection index: 0x01, 0x04, 0x10 and 0x40 become 0
		/// to 3. For example, 0x10 gives 2, "Left Front".
		/// </summary>
		private int ReturnDirIndex(int val)
		{
			switch (val)
			{
				case 0x01: return 0;
				case 0x04: return 1;
				case 0x10: return 2;
				case 0x40: return 3;
			}
			// Any other value, including zero or several bits combined, falls back to index 0
			// ("Right Rear") instead of throwing.
			return 0;
		}
	}
}
