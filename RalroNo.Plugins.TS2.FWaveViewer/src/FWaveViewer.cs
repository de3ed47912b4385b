/*
 * Shows and edits the file name and sound name of an FWAV subfile inside the host's plugin
 * framework. The host supplies the open package through CurrentDBPF, then passes a subfile to
 * SelectedFile, which loads it if needed and calls PopulateViewer to copy the FWave's fields into
 * the two text boxes. Edits in the boxes are written straight into that same FWave object, except
 * while PopulateViewer is filling them. Revert builds a fresh FWave from the current object's
 * RawData and swaps it in as the subfile's object.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using RalroNo.DBPF.IO;
using RalroNo.DBPF;
using RalroNo.Types.TS2;


namespace RalroNo.Plugins.TS2
{
    public partial class FWaveViewer : RalroNoControl, IRalroNoPlugin, IRalroNoViewer
    {
        
        #region Constructors
        
        public FWaveViewer()
        {

            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

        }

        #endregion
        
        
        #region Fields
        
        private string m_basePath;
        private DatFile m_curDBPF;
        private DatNamespace m_curNSpace;
        private DatNamespaceCollection m_allNSpaces;
        private DatSubFile m_file;
        /// <summary>
        /// The FWave being shown. The text box handlers write into it, so PopulateViewer must set
        /// it before any user edit.
        /// </summary>
        private FWave fwav;
        /// <summary>
        /// True only while PopulateViewer assigns the text boxes, so the TextChanged handlers don't
        /// write the displayed values back into the FWave.
        /// </summary>
        private bool flagInitialize = false;
        
        #endregion
        
        #region Properties
        
        public DatNamespace LocaleDBPF
        {
            set
            {                
            }
        }
        
        
        /// <summary>
        /// Must be set before SelectedFile, because the SelectedFile setter indexes
        /// m_curDBPF.Index.
        /// </summary>
        public DatFile CurrentDBPF
        {
            set
            {
                m_curDBPF = value;
            }
            
        }
        
        
        public string PluginDescription
        {
            get
            {
                return "Provides a simple viewer and editor for the TS2 FWAV filetype.";
            }
        }
        
        
        public DatNamespaceCollection AllNamespaces
        {
            set
            {
                m_allNSpaces = value;
            }
        }
        
        
        public DatNamespace CurrentNamespace
        {
            set
            {
                m_curNSpace = value;
            }
        }
        
        
        public Icon PluginIcon
        {
            get
            {
  				return null;
            }
        }

        
        public RalroNoPluginType PluginType
        {
            get
            {
                return RalroNoPluginType.Viewer;
            }
        }

        
        public string PluginName
        {
            get
            {
                return "FWAV Viewer";
            }
        }

       
        public string BasePath
        {
			get
			{
				return m_basePath;
			}
			
			set
			{
				m_basePath = value;
			}
        }
        
        public TGIMappingSet TGIMap
        {
            // Builds a new set on each get, holding one mapping whose type ID range starts and
            // ends on the same value, so only that single type ID matches.
            get
            {
                TGIMapping local_tgi = new TGIMapping();
                local_tgi.tidRange.start = 0x46574156; //FWAV
                local_tgi.tidRange.end = 0x46574156;
                TGIMappingSet local_TGIMappingSet = new TGIMappingSet();
                local_TGIMappingSet.Add(local_tgi);
                return local_TGIMappingSet;
            }
        }
        
        
        public DataMapping DataMap
        {
            get
            {
                return null;
            }
        }

        
        public string GameName
        {
            get
            {
                return "TS2";
            }
        }

        
        public DatSubFile SelectedFile
        {
            set
            {
                DatSubFile file = value;
                DatIndexEntry idx = m_curDBPF.Index[file.IndexID];
                
                // load it if it isnt loaded
                if (!file.IsLoaded)
                {
                    // Load runs only for an unloaded subfile, so a subfile that is already loaded
                    // keeps its current FileObject, including any edits made earlier.
                    file.Load();
                }
                
                m_file = file;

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
        
        #region Methods
        
        private void PopulateViewer()
        {
            flagInitialize = true;

            // The cast assumes the subfile's object is an FWave. Any other type throws
            // InvalidCastException before either text box changes.
            fwav = (FWave)m_file.FileObject;
            this.txtFileName.Text = fwav.Filename;
            this.txtName.Text = fwav.SoundName;

            flagInitialize = false;
        }
        
        #endregion
        
                
        private void txtFileName_TextChanged(object sender, EventArgs e)
        {
            if (!flagInitialize)
            {
                // There is no separate edit buffer, so every keystroke changes the subfile's
                // FileObject directly.
                fwav.Filename = txtFileName.Text;
            }
        }

        private void txtName_TextChanged(object sender, EventArgs e)
        {
            if (!flagInitialize)
            {
                fwav.SoundName = txtName.Text;
            }
        }

        private void cmdRevert_Click(object sender, EventArgs e)
        {
            MessageBoxButtons msgBtn = MessageBoxButtons.OKCancel;
            MessageBoxIcon msgIcon = MessageBoxIcon.Exclamation;
            MessageBoxDefaultButton defaultBtn = MessageBoxDefaultButton.Button2;
            DialogResult dlog = MessageBox.Show(this, "File will revert to the last saved instance and all changes will be lost. Continue?", "Revert to last save", msgBtn, msgIcon, defaultBtn);

            // Only OK reverts. Button2 (Cancel) is the default, so pressing Enter leaves the edits
            // in place.
            if (dlog == DialogResult.OK)
            {
                FWave revert = new FWave();
                revert.Load(fwav.RawData);
            
                // The edited object is dropped. PopulateViewer then repoints fwav at the new
                // object and refreshes both boxes without triggering write-back.
                m_file.FileObject = revert;
                PopulateViewer();
            }

        }
    }
	
}
