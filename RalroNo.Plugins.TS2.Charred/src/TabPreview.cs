using System.Windows.Forms;
using System.Drawing;
using Skybound.VisualStyles;

namespace RalroNo.Plugins.TS2.Charred
{
    /// <summary>
    /// Preview tab of the Charred editor
    /// </summary>
    public class TabPreview : UserControl
    {
        /// <summary>
        /// Kept only for reference; nothing in this tab calls into the owner yet.
        /// </summary>
        private Charred m_owner;
        private bool m_isLoaded;

        private Skybound.VisualStyles.VisualStyleProvider visualStyleProvider1;

        /// <summary>
        /// True while the tab holds changes that have not been saved
        /// </summary>
        private bool m_isDirty;
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// A new tab starts unloaded and clean, so the editor must call LoadTab before treating it
        /// as loaded.
        /// </summary>
        public TabPreview(Charred owner)
        {
            InitializeComponent();
            this.m_owner = owner;
            m_isLoaded = false;
            m_isDirty = false;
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
            this.visualStyleProvider1 = new Skybound.VisualStyles.VisualStyleProvider();
            // 
            // TabPreview
            // 
            this.Name = "TabPreview";
            this.Size = new System.Drawing.Size(628, 420);
            this.visualStyleProvider1.SetVisualStyleSupport(this, 
                true);
        }
        #endregion
        /// <summary>
        /// Setters are public, so code outside the tab can change either state without going
        /// through LoadTab or ResetTab.
        /// </summary>
        public bool IsLoaded
        {
            get { return (m_isLoaded); }
            set { m_isLoaded = value; }
        }
        public bool IsDirty
        {
            get { return (m_isDirty); }
            set { m_isDirty = value; }
        }

        /// <summary>
        /// Marks this tab as loaded
        /// </summary>
        internal void LoadTab()
        {
            m_isLoaded = true;
        }
        /// <summary>
        /// Saves this tab if it holds changes
        /// </summary>
        internal void SaveTab()
        {
            // The dirty flag is checked but never cleared here, so the tab stays dirty after a
            // save until ResetTab runs or a caller sets IsDirty to false.
            if (m_isDirty)
            {
            }
        }
        /// <summary>
        /// Resets the loaded and dirty state
        /// </summary>
        internal void ResetTab()
        {
            // Clearing both flags returns the tab to its constructed state, so the next LoadTab
            // starts fresh.
            m_isLoaded = false;
            m_isDirty = false;
        }
    }
}
