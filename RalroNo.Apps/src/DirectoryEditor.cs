/*
 * Builds a user control whose filling panel holds a left-docked tree view beside a collapsible
 * splitter that can hide it. The constructor lays everything out through InitializeComponent;
 * nothing fills the tree here.
 */
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

using DraleRen.Forms;
using RalroNo.DBPF;
using RalroNo.Services;

namespace RalroNo.Apps
{
	public class DirectoryEditor : System.Windows.Forms.UserControl
	{
        private System.Windows.Forms.Panel pnlEditorDirectory;
        /// <summary>
        /// Bound to treeEditorDirectoryFiles through ControlToHide, so collapsing this splitter
        /// hides the file tree.
        /// </summary>
        private CollapsibleSplitter csplEditorDirectory;
        private System.Windows.Forms.TreeView treeEditorDirectoryFiles;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public DirectoryEditor()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Child components are released only on explicit disposal, not when called from a
			// finalizer.
			if( disposing )
			{
				if (components != null) 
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
            this.pnlEditorDirectory = new System.Windows.Forms.Panel();
            this.csplEditorDirectory = new DraleRen.Forms.CollapsibleSplitter();
            this.treeEditorDirectoryFiles = new System.Windows.Forms.TreeView();
            this.pnlEditorDirectory.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlEditorDirectory
            // 
            this.pnlEditorDirectory.Controls.Add(this.csplEditorDirectory);
            this.pnlEditorDirectory.Controls.Add(this.treeEditorDirectoryFiles);
            this.pnlEditorDirectory.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlEditorDirectory.DockPadding.All = 3;
            this.pnlEditorDirectory.Location = new System.Drawing.Point(0, 0);
            this.pnlEditorDirectory.Name = "pnlEditorDirectory";
            this.pnlEditorDirectory.Size = new System.Drawing.Size(576, 376);
            this.pnlEditorDirectory.TabIndex = 2;
            // 
            // csplEditorDirectory
            // 
            this.csplEditorDirectory.AnimationDelay = 20;
            this.csplEditorDirectory.AnimationStep = 20;
            this.csplEditorDirectory.BorderStyle3D = System.Windows.Forms.Border3DStyle.Flat;
            this.csplEditorDirectory.ControlToHide = this.treeEditorDirectoryFiles;
            this.csplEditorDirectory.ExpandParentForm = false;
            this.csplEditorDirectory.Location = new System.Drawing.Point(187, 3);
            this.csplEditorDirectory.Name = "csplEditorDirectory";
            this.csplEditorDirectory.TabIndex = 3;
            this.csplEditorDirectory.TabStop = false;
            this.csplEditorDirectory.UseAnimations = true;
            this.csplEditorDirectory.VisualStyle = DraleRen.Forms.VisualStyles.XP;
            // 
            // treeEditorDirectoryFiles
            // 
            this.treeEditorDirectoryFiles.Dock = System.Windows.Forms.DockStyle.Left;
            this.treeEditorDirectoryFiles.ImageIndex = -1;
            this.treeEditorDirectoryFiles.Location = new System.Drawing.Point(3, 3);
            this.treeEditorDirectoryFiles.Name = "treeEditorDirectoryFiles";
            this.treeEditorDirectoryFiles.SelectedImageIndex = -1;
            this.treeEditorDirectoryFiles.Size = new System.Drawing.Size(184, 370);
            this.treeEditorDirectoryFiles.TabIndex = 0;
            // 
            // DirectoryEditor
            // 
            this.Controls.Add(this.pnlEditorDirectory);
            this.Name = "DirectoryEditor";
            this.Size = new System.Drawing.Size(576, 376);
            this.pnlEditorDirectory.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion
	}
}
