using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace RalroNo.Apps
{
    /// <summary>
    /// Provides a user control for the index editor app.
    /// </summary>
    public class IndexEditor : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Provides a panel to contain index editor tree and
        /// splitter controls.
        /// </summary>
        private System.Windows.Forms.Panel pnlEditorIndex;

        /// <summary>
        /// Provides a collapsible splitter to divide the tree
        /// view and the file and folder palette.
        /// </summary>
        private DraleRen.Forms.CollapsibleSplitter csplEditorIndex;
        /// <summary>
        /// Offers a tree view to display the files and folders
        /// within an index.
        /// </summary>
        private System.Windows.Forms.TreeView treeEditorIndex;

        /// <summary>
        /// Stays null because nothing in this control adds a component to it, so Dispose skips it;
        /// it only matters if a non-control component is later created with this container.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Assists in constructing the index editor user control.
        /// </summary>
        public IndexEditor()
        {
            // Perform intialization sequence.
            InitializeComponent();
        }

        /// <summary>
        /// Frees resources that are no longer needed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed children are released only when called from Dispose, not from the finalizer.
            // The child controls are disposed by the base call through the Controls collection.
            if(disposing && (components != null))
            { components.Dispose(); }
            // Must always run, even when components is null, so the panel, splitter and tree get
            // disposed.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Initialize the layout of the user control.
        /// </summary>
        private void InitializeComponent()
        {
            // Set up the component instances.
            pnlEditorIndex    = new System.Windows.Forms.Panel();
            csplEditorIndex   = new DraleRen.Forms.CollapsibleSplitter();
            treeEditorIndex   = new System.Windows.Forms.TreeView();

            // Suspend UI layout.
            this.pnlEditorIndex.SuspendLayout();
            this.SuspendLayout();

            // Add controls to editor index panel.
            this.pnlEditorIndex.Controls.Add(csplEditorIndex);
            this.pnlEditorIndex.Controls.Add(treeEditorIndex);

            // Set up the component properties: pnlEditorIndex.
            this.pnlEditorIndex.Dock         = System.Windows.Forms.DockStyle.Fill;
            this.pnlEditorIndex.DockPadding.All = 3;
            this.pnlEditorIndex.Location     = new System.Drawing.Point(0, 0);
            this.pnlEditorIndex.Name         = "pnlEditorIndex";
            this.pnlEditorIndex.Size         = new System.Drawing.Size(536, 360);
            this.pnlEditorIndex.TabIndex     = 3;

            // Set up the component properties: csplEditorIndex.
            this.csplEditorIndex.AnimationDelay = 20;
            this.csplEditorIndex.AnimationStep = 20;
            this.csplEditorIndex.BorderStyle3D = System.Windows.Forms.Border3DStyle.Flat;
            this.csplEditorIndex.ControlToHide = this.treeEditorIndex;
            this.csplEditorIndex.ExpandParentForm = false;
            this.csplEditorIndex.Location    = new System.Drawing.Point(187, 3);
            this.csplEditorIndex.Name        = "csplEditorIndex";
            this.csplEditorIndex.TabIndex    = 3;
            this.csplEditorIndex.TabStop     = false;
            this.csplEditorIndex.UseAnimations = true;
            this.csplEditorIndex.VisualStyle = DraleRen.Forms.VisualStyles.Office2003;

            // Set up the component properties: treeEditorIndex.
            this.treeEditorIndex.Dock        = System.Windows.Forms.DockStyle.Left;
            this.treeEditorIndex.ImageIndex  = -1;
            this.treeEditorIndex.Location    = new System.Drawing.Point(3, 3);
            this.treeEditorIndex.Name        = "treeEditorIndex";
            this.treeEditorIndex.SelectedImageIndex = -1;
            this.treeEditorIndex.Size        = new System.Drawing.Size(184, 354);
            this.treeEditorIndex.TabIndex    = 0;

            // Add controls to self.
            this.Controls.Add(pnlEditorIndex);
            this.Name = "IndexEditor";
            this.Size = new System.Drawing.Size(536, 360);

            // Resume UI layout.
            this.pnlEditorIndex.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
