/*
 * A Windows Forms control that acts as a RalroNo viewer plugin for one resource type and shows a
 * loaded PMAP object's header values and entry sets. The host assigns SelectedFile, which loads
 * the sub-file, checks the loaded object and calls PopulateViewer. PopulateViewer fills the
 * version and Unk1 boxes and adds one line per entry. Picking an entry lists its nine references,
 * formatted according to the header's ClassHandler, and picking a reference shows its ids in the
 * instance boxes. Both selection handlers read the pmap field set by PopulateViewer, so
 * SelectedFile must have been assigned before any list is used.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using RalroNo.DBPF;
using RalroNo.DBPF.IO;
using RalroNo.Plugins;
using RalroNo.Types.TS2;
#pragma warning disable CS0108 // member hides inherited member; missing new keyword

namespace Ralrono.Plugins.TS2
{
    /// <summary>
    /// The metadata getters and TGIMap describe the plugin, and SelectedFile is the only setter
    /// here that does any work.
    /// </summary>
    public class PMAPViewer : RalroNo.Plugins.RalroNoControl, RalroNo.Plugins.IRalroNoPlugin, RalroNo.Plugins.IRalroNoViewer
    {

        /// <summary>
        /// Holds the sub-file from the last SelectedFile assignment; m_fileObject holds its loaded
        /// content cast to PMAP.
        /// </summary>
        private DatSubFile           m_selFile = null;
        private PMAP                 m_fileObject = null;
        /// <summary>
        /// PopulateViewer copies these references from m_fileObject, and the selection handlers
        /// then read them.
        /// </summary>
        private PMAP            pmap;
        private PMAPHeader      header;
        private int             curEntry;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.ListBox lstentries;
        private System.Windows.Forms.TextBox txtversion;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtrid;
        private System.Windows.Forms.TextBox txtiid;
        private System.Windows.Forms.ListBox lstanimations;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtunk1;
        private System.Windows.Forms.Label label9;

        public PMAPViewer()
        {
            InitializeComponent();
        }

        #region Component Designer Generated Code
        
        /// <summary>
        /// Designer layout that sets positions and anchors and wires the two SelectedIndexChanged
        /// handlers. Only txtversion is read-only, but no code here reads text back from any box.
        /// </summary>
        private void InitializeComponent()
        {
            this.label9 = new System.Windows.Forms.Label();
            this.lstentries = new System.Windows.Forms.ListBox();
            this.txtrid = new System.Windows.Forms.TextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.txtversion = new System.Windows.Forms.TextBox();
            this.txtiid = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.lstanimations = new System.Windows.Forms.ListBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtunk1 = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(16, 328);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(200, 16);
            this.label9.TabIndex = 17;
            this.label9.Text = "Sam Sample - June/2005";
            // 
            // lstentries
            // 
            this.lstentries.Location = new System.Drawing.Point(56, 64);
            this.lstentries.Name = "lstentries";
            this.lstentries.Size = new System.Drawing.Size(120, 173);
            this.lstentries.TabIndex = 45;
            this.lstentries.SelectedIndexChanged += new System.EventHandler(this.lstentries_SelectedIndexChanged);
            // 
            // txtrid
            // 
            this.txtrid.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Top) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtrid.Location = new System.Drawing.Point(256, 216);
            this.txtrid.Name = "txtrid";
            this.txtrid.Size = new System.Drawing.Size(208, 20);
            this.txtrid.TabIndex = 46;
            this.txtrid.Text = "";
            // 
            // label19
            // 
            this.label19.Location = new System.Drawing.Point(8, 64);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(48, 24);
            this.label19.TabIndex = 54;
            this.label19.Text = "Sets:";
            this.label19.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label20
            // 
            this.label20.Location = new System.Drawing.Point(184, 216);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(72, 24);
            this.label20.TabIndex = 55;
            this.label20.Text = "Instance 2 (Resource):";
            this.label20.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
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
            this.txtversion.Location = new System.Drawing.Point(56, 8);
            this.txtversion.Name = "txtversion";
            this.txtversion.ReadOnly = true;
            this.txtversion.Size = new System.Drawing.Size(120, 20);
            this.txtversion.TabIndex = 56;
            this.txtversion.Text = "";
            // 
            // txtiid
            // 
            this.txtiid.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Top) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtiid.Location = new System.Drawing.Point(256, 192);
            this.txtiid.Name = "txtiid";
            this.txtiid.Size = new System.Drawing.Size(208, 20);
            this.txtiid.TabIndex = 58;
            this.txtiid.Text = "";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(184, 192);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(72, 24);
            this.label1.TabIndex = 59;
            this.label1.Text = "Instance: ";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lstanimations
            // 
            this.lstanimations.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lstanimations.Location = new System.Drawing.Point(184, 64);
            this.lstanimations.Name = "lstanimations";
            this.lstanimations.Size = new System.Drawing.Size(280, 121);
            this.lstanimations.TabIndex = 60;
            this.lstanimations.SelectedIndexChanged += new System.EventHandler(this.lstanimations_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(8, 32);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(48, 24);
            this.label2.TabIndex = 62;
            this.label2.Text = "Unk1: ";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtunk1
            // 
            this.txtunk1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtunk1.Location = new System.Drawing.Point(56, 32);
            this.txtunk1.Name = "txtunk1";
            this.txtunk1.Size = new System.Drawing.Size(120, 20);
            this.txtunk1.TabIndex = 61;
            this.txtunk1.Text = "";
            // 
            // PMAPViewer
            // 
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtunk1);
            this.Controls.Add(this.lstanimations);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtiid);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.txtversion);
            this.Controls.Add(this.label20);
            this.Controls.Add(this.label19);
            this.Controls.Add(this.txtrid);
            this.Controls.Add(this.lstentries);
            this.Controls.Add(this.label9);
            this.Name = "PMAPViewer";
            this.Size = new System.Drawing.Size(520, 352);
            this.ResumeLayout(false);

        }
        
        #endregion

        #region IRalroNoPlugin Members

        public string PluginName
        {
            get { return "PMAP Viewer"; }
        }

        public string PluginDescription
        {
            get { return "Views the Predictive Mapping neighbourhood file."; }
        }

        public System.Drawing.Icon PluginIcon
        {
            get { return null; }
        }

        public DatSubFile SelectedFile
        {
            set
            {
                m_selFile = value;
                // Load must run before FileObject is read, since the type check and cast both use
                // it.
                m_selFile.Load();

                Type ft = m_selFile.FileObject.GetType();

                // The check is by type name only, so any loaded object whose class is named PMAP
                // passes before the cast.
                if(ft.Name != "PMAP")
                    throw new PluginException("Invalid file type.");

                m_fileObject = (PMAP)m_selFile.FileObject;

                PopulateViewer();
            }
        }



        /// <summary>
        /// Each of these setters takes the host's context and discards it, since this viewer uses
        /// nothing beyond the selected file.
        /// </summary>
        public DatNamespace LocaleDBPF
        {
            set 
            { 
            }
        }

        public DatFile CurrentDBPF
        {
            set { }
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
                TGIMapping map = new TGIMapping();

                // Start and end are equal, so this viewer maps to exactly one type id.
                map.tidRange.start = 0x8CC0A14B;
                map.tidRange.end = 0x8CC0A14B;

                TGIMappingSet set = new TGIMappingSet();
                set.Add(map);

                return set;
            }
        }

        /// <summary>
        /// Null is returned for both the data map and the icon.
        /// </summary>
        public DataMapping DataMap
        {
            get { return null; }
        }

        /// <summary>
        /// Nothing assigned to BasePath is stored, and the getter always returns null.
        /// </summary>
        public string BasePath
        {
            get { return null; }
            set { }
        }

        #endregion


        #region IRalroNoViewer Members



		/// <summary>
		/// The control itself serves as the viewer interface, so the host shows this same instance.
		/// </summary>
		public System.Windows.Forms.UserControl ViewerInterface
        {
            get { return this; }
        }

        #endregion

        /// <summary>
        /// The version box shows ClassHandler, the same value that later decides how references are
        /// formatted. For example, ClassHandler 2 displays "2", and that file's references are
        /// listed with both ids.
        /// </summary>
        private void PopulateViewer()
        {
            pmap = m_fileObject;
            header = pmap.Header;

            // version                        
            txtversion.Text = header.ClassHandler.ToString();
            txtunk1.Text = header.Unk.ToString();

            lstentries.Items.Clear();
            lstanimations.Items.Clear();

            // One list line per entry; an empty Entries collection leaves the sets list blank.
            for(int i = 0; i < pmap.Entries.Count; i++)
            {
                PMAPEntry entry = pmap.Entries[i];

                // Both lists are cleared first, so populating again shows only the new file's set
                // lines.
                lstentries.Items.Add("Entry Set #" + i.ToString());
            }
        }

		private void lstentries_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			curEntry = lstentries.SelectedIndex;
            // SelectedIndex is -1 when nothing is selected, including while the list is being
            // cleared.
            if (curEntry >= 0)
            {
                // Clearing first keeps the animation list showing only the nine slots of the newly
                // picked set.
                lstanimations.Items.Clear();
                PMAPEntry entry = pmap.Entries[curEntry];

                // Exactly nine references are read per set, so Refs must hold at least nine items
                // or indexing throws.
                for (int i = 0; i < 9; i++)
                {
                    // For example, with ClassHandler 2, slot 3 holding AnimIID 0x1A and AnimRID
                    // 0x2 becomes "3 : 0000001A, 00000002". With ClassHandler 1 the same slot
                    // reads "3 : 0000001A".
                    PMAPRef refs = entry.Refs[i];
                    // ClassHandler picks the reference layout: 2 lists instance and resource ids,
                    // 1 lists the instance id only; any other value adds no line for that slot.
                    if (pmap.Header.ClassHandler == 2)
                        lstanimations.Items.Add(i + " : " + refs.AnimIID.ToString("X8") + ", " + refs.AnimRID.ToString("X8"));
                    if (pmap.Header.ClassHandler == 1)
                        lstanimations.Items.Add(i + " : " + refs.AnimIID.ToString("X8"));
                }
            }
		}

        private void lstanimations_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // curEntry is reused here for the animation index, so after this runs it no longer
            // holds the selected set index.
            curEntry = lstanimations.SelectedIndex;
            if (curEntry >= 0)
            {
                // The set comes from the entries list's current selection, which must still be
                // valid while an animation is selected.
                int selEntry = lstentries.SelectedIndex;
                PMAPEntry entry = pmap.Entries[selEntry];
                // The list position equals the Refs index because each slot adds exactly one line
                // when ClassHandler is 1 or 2. Any other value adds no lines, so nothing can be
                // selected.
                PMAPRef refs = entry.Refs[curEntry];

                // The X8 format gives eight upper-case hex digits padded with leading zeros, so
                // 255 becomes 000000FF.
                txtiid.Text = refs.AnimIID.ToString("X8");
                // The resource box is only refreshed for version 2 files, so for version 1 it
                // keeps whatever text it had before.
                if (pmap.Header.ClassHandler == 2)
                    txtrid.Text = refs.AnimRID.ToString("X8");
            }
        }
    }
}
