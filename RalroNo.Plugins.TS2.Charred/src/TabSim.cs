/*
 * A Windows Forms tab that lists the sims of the owner's current neighborhood as thumbnails, shows
 * the selected sim's family, first and last names, biography and picture, and lets the names and
 * biography be edited for a loaded sim taken from a character package. Populating first caches
 * each character package in the neighborhood's sibling Characters folder by the GUID of its first
 * OBJD, then builds one SimObject per matching neighborhood entry, drawing names and a thumbnail
 * from the cached package or the owner's objects package. Each list item carries its SimObject in
 * Tag, which the selection, load and text-change handlers read back through m_curSimIndex. Text
 * edits are copied into the loaded SimObject and set the dirty flag, and SaveTab then writes them
 * into its string table. ResetTab closes the cached packages and returns the tab to its unloaded
 * state.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Specialized;
using System.IO;
using System.Threading;
using RalroNo.DBPF.IO;
using RalroNo.Types.TS2;

namespace RalroNo.Plugins.TS2.Charred
{
	/// <summary>
	/// Summary description for TabSim.
	/// </summary>
	public class TabSim : System.Windows.Forms.UserControl
	{
        private TextBox txtSimDesc;
        private PictureBox picSim;
        private DraleRen.Forms.ThumbList thumbSims;
        private GroupBox grpSimNameInfo;
        private TextBox txtSimLastName;
        private TextBox txtSimFirstName;
        private TextBox txtSimFamName;
        private Label label3;
        private Label label2;
        private Label label1;
        private DraleRen.Forms.SimpleProgressBar prgSimLoad;
        private Button btnSimLoad;
        private DraleRen.Forms.SimpleProgressBar prgSimPopulate;
        private Button btnSimPopulate;
        /// <summary>
        /// Owning form; its neighborhood, objects package, loaded sim and flags are read and
        /// written here directly.
        /// </summary>
        private Charred m_owner;
        private bool m_isLoaded;
        /// <summary>
        /// Set by txtSimTabText_TextChanged when the loaded sim is edited; SaveTab only writes back
        /// when it is true, and ResetTab clears it.
        /// </summary>
        private bool m_isDirty;
        /// <summary>
        /// Index into thumbSims.Items of the selected sim, or -1 when nothing is selected; the load
        /// and text-change handlers rely on it instead of re-reading the list.
        /// </summary>
        private int m_curSimIndex;

        private Skybound.VisualStyles.VisualStyleProvider visualStyleProvider1;
        /// <summary>
        /// True only while the selection handler fills the text boxes, so the TextChanged handler
        /// does not treat those programmatic writes as user edits.
        /// </summary>
        private bool m_flagChangeList;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public TabSim(Charred owner)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
            m_owner = owner;
            m_isLoaded = false;
            m_isDirty = false;
            m_curSimIndex = -1;
            m_flagChangeList = false;
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.txtSimDesc = new System.Windows.Forms.TextBox();
            this.picSim = new System.Windows.Forms.PictureBox();
            this.thumbSims = new DraleRen.Forms.ThumbList();
            this.grpSimNameInfo = new System.Windows.Forms.GroupBox();
            this.txtSimLastName = new System.Windows.Forms.TextBox();
            this.txtSimFirstName = new System.Windows.Forms.TextBox();
            this.txtSimFamName = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.prgSimLoad = new DraleRen.Forms.SimpleProgressBar();
            this.btnSimLoad = new System.Windows.Forms.Button();
            this.prgSimPopulate = new DraleRen.Forms.SimpleProgressBar();
            this.btnSimPopulate = new System.Windows.Forms.Button();
            this.visualStyleProvider1 = new Skybound.VisualStyles.VisualStyleProvider();
            this.grpSimNameInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtSimDesc
            // 
            this.txtSimDesc.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSimDesc.Location = new System.Drawing.Point(280, 272);
            this.txtSimDesc.Multiline = true;
            this.txtSimDesc.Name = "txtSimDesc";
            this.txtSimDesc.ReadOnly = true;
            this.txtSimDesc.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtSimDesc.Size = new System.Drawing.Size(336, 128);
            this.txtSimDesc.TabIndex = 16;
            this.txtSimDesc.Text = "";
            this.visualStyleProvider1.SetVisualStyleSupport(this.txtSimDesc, true);
            this.txtSimDesc.TextChanged += new System.EventHandler(this.txtSimTabText_TextChanged);
            // 
            // picSim
            // 
            this.picSim.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.picSim.BackColor = System.Drawing.Color.Black;
            this.picSim.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.picSim.Location = new System.Drawing.Point(320, 8);
            this.picSim.Name = "picSim";
            this.picSim.Size = new System.Drawing.Size(256, 256);
            this.picSim.TabIndex = 15;
            this.picSim.TabStop = false;
            this.visualStyleProvider1.SetVisualStyleSupport(this.picSim, true);
            // 
            // thumbSims
            // 
            this.thumbSims.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.thumbSims.BackColor = System.Drawing.SystemColors.Window;
            this.thumbSims.Location = new System.Drawing.Point(10, 64);
            this.thumbSims.Name = "thumbSims";
            this.thumbSims.SelectedIndex = -1;
            this.thumbSims.Size = new System.Drawing.Size(240, 136);
            this.thumbSims.TabIndex = 14;
            this.thumbSims.SelectedIndexChanged += new System.EventHandler(this.thumbSims_SelectedIndexChanged);
            // 
            // grpSimNameInfo
            // 
            this.grpSimNameInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.grpSimNameInfo.Controls.Add(this.txtSimLastName);
            this.grpSimNameInfo.Controls.Add(this.txtSimFirstName);
            this.grpSimNameInfo.Controls.Add(this.txtSimFamName);
            this.grpSimNameInfo.Controls.Add(this.label3);
            this.grpSimNameInfo.Controls.Add(this.label2);
            this.grpSimNameInfo.Controls.Add(this.label1);
            this.grpSimNameInfo.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpSimNameInfo.Location = new System.Drawing.Point(8, 288);
            this.grpSimNameInfo.Name = "grpSimNameInfo";
            this.grpSimNameInfo.Size = new System.Drawing.Size(240, 120);
            this.grpSimNameInfo.TabIndex = 13;
            this.grpSimNameInfo.TabStop = false;
            this.visualStyleProvider1.SetVisualStyleSupport(this.grpSimNameInfo, true);
            // 
            // txtSimLastName
            // 
            this.txtSimLastName.Location = new System.Drawing.Point(80, 88);
            this.txtSimLastName.Name = "txtSimLastName";
            this.txtSimLastName.ReadOnly = true;
            this.txtSimLastName.Size = new System.Drawing.Size(152, 20);
            this.txtSimLastName.TabIndex = 5;
            this.txtSimLastName.Text = "";
            this.visualStyleProvider1.SetVisualStyleSupport(this.txtSimLastName, true);
            this.txtSimLastName.TextChanged += new System.EventHandler(this.txtSimTabText_TextChanged);
            // 
            // txtSimFirstName
            // 
            this.txtSimFirstName.Location = new System.Drawing.Point(80, 56);
            this.txtSimFirstName.Name = "txtSimFirstName";
            this.txtSimFirstName.ReadOnly = true;
            this.txtSimFirstName.Size = new System.Drawing.Size(152, 20);
            this.txtSimFirstName.TabIndex = 4;
            this.txtSimFirstName.Text = "";
            this.visualStyleProvider1.SetVisualStyleSupport(this.txtSimFirstName, true);
            this.txtSimFirstName.TextChanged += new System.EventHandler(this.txtSimTabText_TextChanged);
            // 
            // txtSimFamName
            // 
            this.txtSimFamName.Location = new System.Drawing.Point(80, 24);
            this.txtSimFamName.Name = "txtSimFamName";
            this.txtSimFamName.ReadOnly = true;
            this.txtSimFamName.Size = new System.Drawing.Size(152, 20);
            this.txtSimFamName.TabIndex = 3;
            this.txtSimFamName.Text = "";
            this.visualStyleProvider1.SetVisualStyleSupport(this.txtSimFamName, true);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(8, 88);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(72, 23);
            this.label3.TabIndex = 2;
            this.label3.Text = "Last Name:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.visualStyleProvider1.SetVisualStyleSupport(this.label3, true);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(8, 56);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(72, 23);
            this.label2.TabIndex = 1;
            this.label2.Text = "First Name:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.visualStyleProvider1.SetVisualStyleSupport(this.label2, true);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(8, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(72, 23);
            this.label1.TabIndex = 0;
            this.label1.Text = "Family:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.visualStyleProvider1.SetVisualStyleSupport(this.label1, true);
            // 
            // prgSimLoad
            // 
            this.prgSimLoad.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.prgSimLoad.BackColor = System.Drawing.Color.White;
            this.prgSimLoad.BackGradEnd = System.Drawing.Color.LightGray;
            this.prgSimLoad.BackGradStart = System.Drawing.Color.Gray;
            this.prgSimLoad.BarColor = System.Drawing.Color.DarkGray;
            this.prgSimLoad.BarGradEnd = System.Drawing.Color.Gray;
            this.prgSimLoad.BarGradient = true;
            this.prgSimLoad.BarGradStart = System.Drawing.Color.LightGray;
            this.prgSimLoad.BorderColor = System.Drawing.Color.DarkGray;
            this.prgSimLoad.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F);
            this.prgSimLoad.HatchColor1 = System.Drawing.SystemColors.Control;
            this.prgSimLoad.HatchColor2 = System.Drawing.SystemColors.ControlDark;
            this.prgSimLoad.Location = new System.Drawing.Point(8, 256);
            this.prgSimLoad.Maximum = 15;
            this.prgSimLoad.Minimum = 0;
            this.prgSimLoad.Name = "prgSimLoad";
            this.prgSimLoad.PercentType = false;
            this.prgSimLoad.ShowPercent = false;
            this.prgSimLoad.Size = new System.Drawing.Size(240, 16);
            this.prgSimLoad.Step = 5;
            this.prgSimLoad.TabIndex = 12;
            this.prgSimLoad.Value = 0;
            // 
            // btnSimLoad
            // 
            this.btnSimLoad.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSimLoad.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnSimLoad.Location = new System.Drawing.Point(72, 208);
            this.btnSimLoad.Name = "btnSimLoad";
            this.btnSimLoad.Size = new System.Drawing.Size(112, 40);
            this.btnSimLoad.TabIndex = 11;
            this.btnSimLoad.Text = "Load Character";
            this.visualStyleProvider1.SetVisualStyleSupport(this.btnSimLoad, true);
            this.btnSimLoad.Click += new System.EventHandler(this.btnSimLoad_Click);
            // 
            // prgSimPopulate
            // 
            this.prgSimPopulate.BackColor = System.Drawing.Color.White;
            this.prgSimPopulate.BackGradEnd = System.Drawing.Color.LightGray;
            this.prgSimPopulate.BackGradStart = System.Drawing.Color.Gray;
            this.prgSimPopulate.BarColor = System.Drawing.Color.DarkGray;
            this.prgSimPopulate.BarGradEnd = System.Drawing.Color.Gray;
            this.prgSimPopulate.BarGradient = true;
            this.prgSimPopulate.BarGradStart = System.Drawing.Color.LightGray;
            this.prgSimPopulate.BorderColor = System.Drawing.Color.DarkGray;
            this.prgSimPopulate.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F);
            this.prgSimPopulate.HatchColor1 = System.Drawing.SystemColors.Control;
            this.prgSimPopulate.HatchColor2 = System.Drawing.SystemColors.ControlDark;
            this.prgSimPopulate.Location = new System.Drawing.Point(10, 40);
            this.prgSimPopulate.Maximum = 100;
            this.prgSimPopulate.Minimum = 0;
            this.prgSimPopulate.Name = "prgSimPopulate";
            this.prgSimPopulate.PercentType = false;
            this.prgSimPopulate.ShowPercent = false;
            this.prgSimPopulate.Size = new System.Drawing.Size(240, 16);
            this.prgSimPopulate.Step = 5;
            this.prgSimPopulate.TabIndex = 10;
            this.prgSimPopulate.Value = 0;
            // 
            // btnSimPopulate
            // 
            this.btnSimPopulate.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnSimPopulate.Location = new System.Drawing.Point(10, 8);
            this.btnSimPopulate.Name = "btnSimPopulate";
            this.btnSimPopulate.Size = new System.Drawing.Size(240, 23);
            this.btnSimPopulate.TabIndex = 9;
            this.btnSimPopulate.Text = "Populate Character List";
            this.visualStyleProvider1.SetVisualStyleSupport(this.btnSimPopulate, true);
            this.btnSimPopulate.Click += new System.EventHandler(this.btnSimPopulate_Click);
            // 
            // TabSim
            // 
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                          this.txtSimDesc,
                                                                          this.picSim,
                                                                          this.thumbSims,
                                                                          this.grpSimNameInfo,
                                                                          this.prgSimLoad,
                                                                          this.btnSimLoad,
                                                                          this.prgSimPopulate,
                                                                          this.btnSimPopulate});
            this.Name = "TabSim";
            this.Size = new System.Drawing.Size(628, 420);
            this.visualStyleProvider1.SetVisualStyleSupport(this, true);
            this.grpSimNameInfo.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

        /// <summary>
        /// Exposes m_isLoaded; LoadTab sets it and ResetTab clears it.
        /// </summary>
        public bool IsLoaded
        {
            get
            {
                return m_isLoaded;
            }
            set
            {
                m_isLoaded = value;
            }
        }

        /// <summary>
        /// Exposes m_isDirty so the owner can check or clear pending edits.
        /// </summary>
        public bool IsDirty
        {
            get
            {
                return m_isDirty;
            }
            set
            {
                m_isDirty = value;
            }
        }
            
        internal void LoadTab()
        {
            // nothing to do on first selection
            m_isLoaded = true;
        }

        /// <summary>
        /// Copies the loaded sim's FirstName, Bio and LastName into items 0, 1 and 2 of the second
        /// language of its string table, the same slots the populate step read them from.
        /// </summary>
        internal void SaveTab()
        {
            // Nothing is written unless an edit was recorded, and each slot is only assigned when
            // its text actually differs.
            if (m_isDirty)
            {
                // save all data
                if (m_owner.m_simObj.FirstName != m_owner.m_simObj.m_ctss.Languages[1].Items[0].Text)
                    m_owner.m_simObj.m_ctss.Languages[1].Items[0].Text = m_owner.m_simObj.FirstName;
                if (m_owner.m_simObj.LastName != m_owner.m_simObj.m_ctss.Languages[1].Items[2].Text)
                    m_owner.m_simObj.m_ctss.Languages[1].Items[2].Text = m_owner.m_simObj.LastName;
                if (m_owner.m_simObj.Bio != m_owner.m_simObj.m_ctss.Languages[1].Items[1].Text)
                    m_owner.m_simObj.m_ctss.Languages[1].Items[1].Text = m_owner.m_simObj.Bio;
            }
        }

        /// <summary>
        /// Returns the tab to its state before populating: closes every cached character package,
        /// empties the list and clears selection, progress, text, picture and both flags.
        /// </summary>
        internal void ResetTab()
        {
            for (int i=0; i<thumbSims.Items.Count; i++)
            {
                SimObject curSim = (SimObject)thumbSims.Items[i].Tag;
                // Sims found only in the objects package have no character package of their own,
                // so there is nothing to close for them.
                if (curSim.m_simDat != null)
                    curSim.m_simDat.Close();
            }
            thumbSims.Items.Clear();
            m_curSimIndex = -1;
            thumbSims.Refresh();
            prgSimPopulate.Value = prgSimPopulate.Minimum;
            prgSimLoad.Value = prgSimLoad.Minimum;
            txtSimFirstName.ReadOnly = true;
            txtSimLastName.ReadOnly = true;
            txtSimDesc.ReadOnly = true;
            this.txtSimFirstName.Text = "";
            this.txtSimLastName.Text = "";
            this.txtSimDesc.Text = "";
            this.picSim.Image = null;
            m_isLoaded = false;
            m_isDirty = false;
        }

        /// <summary>
        /// Builds the sim list from the current neighborhood; the list is cleared and rebuilt on
        /// each click, and the thumbnail lookup table on the owner is replaced.
        /// </summary>
        private void btnSimPopulate_Click(object sender, System.EventArgs e)
        {
            // A missing neighborhood or one whose State is zero is refused with a message instead
            // of being scanned.
            if ((m_owner.m_curHood != null) && (m_owner.m_curHood.State != 0x00))
            {
                Cursor.Current = Cursors.WaitCursor;
                m_owner.m_curHood.Connect();
                // Maps each neighborhood entry's instance ID to its list item; a new table per
                // click avoids duplicate-key errors from an earlier scan.
                m_owner.m_thumbHash = new Hashtable();

                DatFindFileCriteria criteria;
                criteria = DatFindFileCriteria.Empty;
                criteria.TGIMethod = TGIMethodFlags.TypeID;
                criteria.TypeID = 0xAACE2EFB;
                DatIndex finds;
                finds = m_owner.m_curHood.Find(criteria);

                // The bar runs from 0 to the number of entries found; with 10 entries it is set to
                // 0 through 9 as the loop advances.
                prgSimPopulate.Minimum = 0;
                prgSimPopulate.Maximum = finds.Count;
                prgSimPopulate.Value = 0;
                thumbSims.BeginUpdate();
                thumbSims.Items.Clear();
                m_curSimIndex = -1;

                // load all Sim Character Packages first into memory and cache for lookup by GUID
                FileInfo fileinfo = new FileInfo(m_owner.m_curHood.Path);
                // Character packages are looked for in a Characters folder next to the
                // neighborhood file.
                m_owner.m_curCharPath = fileinfo.Directory.FullName + @"\Characters\";
                string[] fileNames = Directory.GetFiles(m_owner.m_curCharPath, @"*.package");
                HybridDictionary charDict = new HybridDictionary();
                foreach (string fileName in fileNames)
                {
                    DatFile datFile = new DatFile();
                    datFile.GameName = "TS2";
                    datFile.Load(fileName);
                    // Polls every millisecond until the load reports completion, so the package
                    // can be searched synchronously.
                    while(!datFile.IsLoaded)
                        Thread.Sleep(1);

                    criteria = DatFindFileCriteria.Empty;
                    criteria.TGIMethod = TGIMethodFlags.TypeID;
                    criteria.TypeID = OBJD.TypeID;
                    DatIndexEntry entry;
                    entry = datFile.FindFirst(criteria);
                    if (entry != DatIndexEntry.Empty)
                    {
                        DatSubFile objS = datFile.Files[entry.SubFileID];
                        objS.Load();
                        OBJD objdObj= (OBJD)objS.FileObject;
                        // Only the first OBJD in each package is used as that package's key;
                        // packages without an OBJD are not cached.
                        charDict.Add(objdObj.Data.GUID, datFile);
                        objS.Unload();
                    }
                }
                // now, populate thumbnail list
                for (int i=0; i<finds.Count; i++)
                {
                    // Any exception while building one sim drops that sim from the list and the
                    // loop continues with the next entry; for example, a sim with no thumbnail
                    // entry fails when its 32x32 image is made and is not added.
                    try
                    {
                        DatIndexEntry entry = finds[i];
                        DatSubFile pdatS = m_owner.m_curHood.Files[entry.SubFileID];
                        pdatS.Load();
                        PDAT pdatObj = (PDAT)pdatS.FileObject;

                        // The SimObject keeps the neighborhood, its record, GUID and instance ID
                        // so the owner can later load it.
                        SimObject attSim = new SimObject();
                        attSim.m_hoodDat = m_owner.m_curHood;
                        attSim.m_pdat = pdatObj;
                        attSim.GUID = pdatObj.Entry.SimGUID;
                        attSim.IID = entry.TGI.InstanceID;
                        DatFile parentFile = new DatFile();
                        // A GUID matching a cached character package uses that package with
                        // GroupID 0xFFFFFFFF; that value later decides whether the name and
                        // biography boxes become editable.
                        if (charDict.Contains(pdatObj.Entry.SimGUID))
                        {
                            attSim.m_simDat = (DatFile)charDict[pdatObj.Entry.SimGUID];
                            attSim.GroupID = 0xFFFFFFFF;
                            parentFile = attSim.m_simDat;
                        }
                        else
                        {
                            // Otherwise the GroupID comes from the first OBJD in the owner's
                            // objects package with the same GUID, scanned in index order.
                            attSim.m_simDat = null;
                            parentFile = m_owner.m_objectsPkg;
                            criteria = DatFindFileCriteria.Empty;
                            criteria.TGIMethod = TGIMethodFlags.TypeID;
                            criteria.TypeID = OBJD.TypeID;
                            DatIndex objFinds = parentFile.Find(criteria);
                            foreach (DatIndexEntry objEntry in objFinds)
                            {
                                DatSubFile objS = parentFile.Files[objEntry.SubFileID];
                                objS.Load();
                                OBJD objdObj = (OBJD)objS.FileObject;
                                if (objdObj.Data.GUID == pdatObj.Entry.SimGUID)
                                {
                                    attSim.GroupID = objEntry.TGI.GroupID;
                                    break;
                                }
                                objS.Unload();
                            }
                        }
                        // grab names
                        criteria = DatFindFileCriteria.Empty;
                        // The name strings are matched on type, group and instance 2000, so the
                        // GroupID chosen above selects which table is read.
                        criteria.TGIMethod = TGIMethodFlags.TypeID |
                                                TGIMethodFlags.InstanceID |
                                                TGIMethodFlags.GroupID;
                        criteria.TypeID = 0x43545353;
                        criteria.GroupID = attSim.GroupID;
                        criteria.InstanceID = 2000;
                        entry = parentFile.FindFirst(criteria);
                        if (entry != DatIndexEntry.Empty)
                        {
                            DatSubFile subFile = parentFile.Files[entry.SubFileID];
                            subFile.Load();
                            STRT strtObj = (STRT)subFile.FileObject;
                            attSim.FirstName = strtObj.Languages[1].Items[0].Text;
                            attSim.LastName = strtObj.Languages[1].Items[2].Text;
                            attSim.Bio = strtObj.Languages[1].Items[1].Text;
                            attSim.m_ctss = strtObj;
                        }

                        // find thumbnail
                        criteria = DatFindFileCriteria.Empty;
                        criteria.TGIMethod = TGIMethodFlags.TypeID |
                                                TGIMethodFlags.GroupID;                                               
                        criteria.TypeID = 0x856DDBAC;
                        criteria.GroupID = attSim.GroupID;
                        DatIndex finds5;
                        finds5 = parentFile.Find(criteria);
                        // With several matching images the one with the smallest instance ID is
                        // chosen; instance IDs 5, 2 and 9 give lowIndex 1.
                        if (finds5.Count > 0)
                        {
                            // find lowest instance ID for thumbnail
                            uint lowIID = uint.MaxValue;
                            int lowIndex = 0;
                            for (int i5=0; i5<finds5.Count; i5++)
                            {
                                if (finds5[i5].TGI.InstanceID < lowIID)
                                {
                                    lowIndex = i5;
                                    lowIID = finds5[i5].TGI.InstanceID;
                                }
                            }
                                
                            // we know this is DAT_TYPE_UNKNOWN
                            entry = finds5[lowIndex];
                            DatSubFile subFile = parentFile.Files[entry.SubFileID];
                            subFile.Load();
                            Unknown unkObj = (Unknown)subFile.FileObject;
                            // The raw bytes are decoded as an image, then scaled to 256x256 to
                            // match the picture box.
                            System.Drawing.Bitmap imageSim = new System.Drawing.Bitmap(new MemoryStream(unkObj.RawData, false));
                            // scale it down to thumbnail size
                            attSim.Thumb = (System.Drawing.Bitmap)imageSim.GetThumbnailImage(256,256, null, IntPtr.Zero);
                            subFile.Unload();
                        }
                        
                        // grab family name while we're at it
                        criteria = DatFindFileCriteria.Empty;
                        // The family name is looked up in the neighborhood itself by the record's
                        // FamilyID, not in the sim's package; with no match it stays empty.
                        criteria.TGIMethod = TGIMethodFlags.TypeID
                                                | TGIMethodFlags.InstanceID;
                        criteria.TypeID = 0x53545223;
                        criteria.InstanceID = pdatObj.Entry.FamilyID;
                        entry = m_owner.m_curHood.FindFirst(criteria);
                        if (entry != DatIndexEntry.Empty)
                        {
                            DatSubFile subFile = m_owner.m_curHood.Files[entry.SubFileID];
                            subFile.Load();
                            STRT strtObj = (STRT)subFile.FileObject;
                            attSim.FamilyName = strtObj.Languages[1].Items[0].Text;
                            subFile.Unload();
                        }
                        else
                            attSim.FamilyName = "";

                        // unload char file
                        parentFile.Disconnect();

                        // populate ThumbList element                        
                        DraleRen.Forms.ThumbItem newItem = new DraleRen.Forms.ThumbItem();
                        // A last name of "Smith" and first name "Ann" give "Smith, Ann"; an empty
                        // last name leaves just "Ann".
                        if (attSim.LastName != "")
                            newItem.Text = attSim.LastName + ", " + attSim.FirstName;
                        else
                            newItem.Text = attSim.FirstName;
                        // The instance ID is shown as eight hex digits, so 0x1A becomes
                        // "0x0000001A".
                        newItem.Info1 = "0x" + attSim.IID.ToString("X8");
                        newItem.Image = (System.Drawing.Bitmap) attSim.Thumb.GetThumbnailImage(32,32, null, IntPtr.Zero);
                        DatIndexEntry indEntry = finds[i];
                        // Adding to the table comes before the item is added to the list, so a
                        // duplicate instance ID throws here and the item is not listed.
                        m_owner.m_thumbHash.Add(indEntry.TGI.InstanceID, newItem);
                        newItem.Tag = attSim;
                        thumbSims.Items.Add(newItem);
                    }
                    catch (Exception ex)
                    {
                        // Errors are written only to debug output; the user sees no message.
                        Cursor.Current = Cursors.Default;
                        System.Diagnostics.Debug.WriteLine(ex.Message);
                        System.Diagnostics.Debug.WriteLine(ex.StackTrace);
                    }
                    prgSimPopulate.Value = i;
                    // Lets the form repaint the progress bar and stay responsive during the long
                    // loop.
                    Application.DoEvents();
                }
                thumbSims.EndUpdate();
                Cursor.Current = Cursors.Default;
            }
            else
                MessageBox.Show(this, "You have not loaded a neighborhood, or the previous one is closed. Load a neighborhood before listing sims.", 
                    "Listing Sims...",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
        }

        /// <summary>
        /// Fills the detail fields from the selected item's SimObject, or clears them when the
        /// selection becomes -1.
        /// </summary>
        private void thumbSims_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (thumbSims.SelectedIndex > -1)
            {
                m_curSimIndex = thumbSims.SelectedIndex;
                SimObject curSim = (SimObject)thumbSims.Items[m_curSimIndex].Tag;

                // Editing is allowed only when the selected sim is the one the owner has loaded
                // and it came from a character package.
                if ((m_owner.m_simObj == curSim) &&
                    (curSim.GroupID == 0xFFFFFFFF))
                {
                    // if sim is loaded and client only, remove read only flag
                    txtSimFirstName.ReadOnly = false;
                    txtSimLastName.ReadOnly = false;
                    txtSimDesc.ReadOnly = false;
                }
                else
                {
                    txtSimFirstName.ReadOnly = true;
                    txtSimLastName.ReadOnly = true;
                    txtSimDesc.ReadOnly = true;
                }

                // set list
                m_flagChangeList = true;
                // Without m_flagChangeList set, assigning the first name would fire TextChanged
                // and copy the still-old last name and biography boxes into the loaded sim.
                this.txtSimFamName.Text = curSim.FamilyName;
                this.txtSimFirstName.Text = curSim.FirstName;
                this.txtSimLastName.Text = curSim.LastName;
                this.txtSimDesc.Text = curSim.Bio;
                this.picSim.Image = curSim.Thumb; 
                m_flagChangeList = false;
            }
            else
            {
                // The flag also guards the clearing writes, so deselecting never blanks the loaded
                // sim's fields.
                m_flagChangeList = true;
                txtSimFirstName.ReadOnly = true;
                txtSimLastName.ReadOnly = true;
                txtSimDesc.ReadOnly = true;
                this.txtSimFamName.Text = "";
                this.txtSimFirstName.Text = "";
                this.txtSimLastName.Text = "";
                this.txtSimDesc.Text = "";
                this.picSim.Image = null;
                m_flagChangeList = false;
            }
        }

        /// <summary>
        /// Loads the selected sim into the owner, first offering to save or keep unsaved changes to
        /// the sim already loaded.
        /// </summary>
        private void btnSimLoad_Click(object sender, System.EventArgs e)
        {
            if (m_owner.m_flagSimLoaded)
            {
                if (m_owner.SimHasChanged())
                {
                    DialogResult res;
                    // Cancel is the default button, so pressing Enter keeps the current sim; No
                    // proceeds and discards nothing itself.
                    res = MessageBox.Show(this, "Changes to the current Sim have not been saved! "
                        + "Do you wish to Save changes to this Sim before continuing? Choose Yes to Save the current Sim before proceeding, No to proceed without saving, or Cancel to return to the current Sim.", 
                        "Current Sim has not been saved",
                        MessageBoxButtons.YesNoCancel,
                        MessageBoxIcon.Warning,
                        MessageBoxDefaultButton.Button3);
                    if (res == DialogResult.Yes)
                        // save whatever sim is actively loaded
                        m_owner.SaveChangedSim();
                    else if (res == DialogResult.Cancel)
                        return;
                }
            }
            // The selection index, not the list's current state, decides which sim is loaded.
            if (m_curSimIndex > -1)
            {
                prgSimLoad.Value = 0;
                // The owner fills its tabs from the SimObject, after which m_simObj is compared
                // against the list item in the selection and text handlers.
                m_owner.PopulateTabs((SimObject)thumbSims.Items[m_curSimIndex].Tag);
                // Same editable rule as the selection handler, applied here because the sim has
                // only now become the loaded one.
                if (m_owner.m_simObj.GroupID == 0xFFFFFFFF)
                {
                    // if sim is loaded and client only, remove read only flag
                    txtSimFirstName.ReadOnly = false;
                    txtSimLastName.ReadOnly = false;
                    txtSimDesc.ReadOnly = false;
                }
                else
                {
                    txtSimFirstName.ReadOnly = true;
                    txtSimLastName.ReadOnly = true;
                    txtSimDesc.ReadOnly = true;
                }
                m_owner.m_flagSimLoaded = true;
                prgSimLoad.Value = 20;
            }
            else
                MessageBox.Show(this, "Please select a Sim from the above list.", "No Sim selected");
        }

        /// <summary>
        /// Shared handler for the first name, last name and biography boxes; the family box is not
        /// wired to it.
        /// </summary>
        private void txtSimTabText_TextChanged(object sender, System.EventArgs e)
        {
            if (m_owner.m_flagSimLoaded)
            {
                if (m_curSimIndex > -1)
                {
                    SimObject curSim = (SimObject)thumbSims.Items[m_curSimIndex].Tag;
                    // Only the loaded sim is changed, and all three fields are copied back on any
                    // one edit, so they stay in step with the boxes.
                    if ((m_owner.m_simObj == curSim) && 
                        !m_flagChangeList)
                    {
                        // flag as changed if sim is loaded
                        m_isDirty = true;
                        curSim.FirstName = this.txtSimFirstName.Text;
                        curSim.LastName = this.txtSimLastName.Text;
                        curSim.Bio = this.txtSimDesc.Text;
                    }
                }
            }
        }
    }
}
