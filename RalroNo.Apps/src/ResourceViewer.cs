/*
 * Lists the names of the resources embedded in the running assembly when the form loads, and opens
 * the stream of whichever name the user selects. The assembly is stored in a field by the load
 * handler and reused by the selection handler, so loading must happen before any selection. The
 * Close button serves as both the accept and cancel button, so Enter and Escape both dismiss the
 * form.
 */
namespace RalroNo.Apps
{
    using System;
    using System.Drawing;
    using System.ComponentModel;
    using System.Windows.Forms;
    using System.Resources;
    using System.Reflection;
    using System.IO;

    public class ResourceViewer : System.Windows.Forms.Form
    {
        private System.Windows.Forms.ListBox listResources;
        private System.Windows.Forms.Button btnClose;
        private Assembly asm;
        private System.ComponentModel.Container components = null;

        public ResourceViewer()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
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

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.listResources = new System.Windows.Forms.ListBox();
            this.btnClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // listResources
            // 
            this.listResources.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right));
            this.listResources.Location = new System.Drawing.Point(8, 8);
            this.listResources.Name = "listResources";
            this.listResources.Size = new System.Drawing.Size(448, 277);
            this.listResources.TabIndex = 0;
            this.listResources.SelectedIndexChanged += new System.EventHandler(this.listResources_SelectedIndexChanged);
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnClose.Location = new System.Drawing.Point(8, 296);
            this.btnClose.Name = "btnClose";
            this.btnClose.TabIndex = 1;
            this.btnClose.Text = "Close";
            // 
            // ResourceViewer
            // 
            this.AcceptButton = this.btnClose;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(464, 328);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.listResources);
            this.Name = "ResourceViewer";
            this.Text = "ResourceViewer";
            this.Load += new System.EventHandler(this.ResourceViewer_Load);
            this.ResumeLayout(false);

        }
        #endregion

        private void ResourceViewer_Load(object sender, System.EventArgs e)
        {
            // GetExecutingAssembly returns the assembly containing this code, so only resources
            // compiled into it are listed.
            asm = Assembly.GetExecutingAssembly();
            string[] names = asm.GetManifestResourceNames();
            foreach (string s in names)
                listResources.Items.Add(s);
        }

        private void listResources_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            string res = (string) listResources.Items[listResources.SelectedIndex];
            // The name came from GetManifestResourceNames on this same assembly, so it matches an
            // existing resource.
            Stream s = asm.GetManifestResourceStream(res);
            s.Close();
        }
    }
}
