using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DraleRen.IO.Graphics;
namespace RalroNo.Plugins.TS2
{
	public class ModelRenderer : System.Windows.Forms.UserControl
	{
		#region Designer Interface Elements
		private System.Windows.Forms.Panel pnlViewport;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		#endregion
		#region Member Fields
		/// <summary>
		/// Model collection for renderable objects
		/// </summary>
		private DraleRen.IO.Graphics.ModelCollection m_models;
		/// <summary>
		/// Rendering control switch
		/// </summary>
		private bool m_render = false;
		#endregion
		public ModelRenderer()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			// Initialize other variables
			m_models = new ModelCollection();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Designer Generated Code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.pnlViewport = new System.Windows.Forms.Panel();
			this.SuspendLayout();
			// 
			// pnlViewport
			// 
			this.pnlViewport.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.pnlViewport.BackColor = System.Drawing.SystemColors.ControlDark;
			this.pnlViewport.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.pnlViewport.Location = new System.Drawing.Point(8, 8);
			this.pnlViewport.Name = "pnlViewport";
			this.pnlViewport.Size = new System.Drawing.Size(472, 416);
			this.pnlViewport.TabIndex = 0;
			// 
			// ModelRenderer
			// 
			this.Controls.Add(this.pnlViewport);
			this.Name = "ModelRenderer";
			this.Size = new System.Drawing.Size(488, 432);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Exposes the live collection, so callers add or remove models directly; no copy is made.
		/// </summary>
		public ModelCollection Models
		{
			get { return m_models; }
		}

		#region Rendering Controls

		/// <summary>
		/// Toggle the visibility of a model.
		/// </summary>
		/// <param name="modelID">Index of the model within the model collection</param>
		/// <param name="visible">Direction to toggle visibility</param>
		public void SetModelVisibility(int modelID, bool visible)
		{
			// Out-of-range indexes are ignored silently, leaving rendering state untouched.
			if (modelID >= 0 && modelID < m_models.Count)
			{
				// Rendering is switched off before touching the model so a frame never draws a
				// half-applied change.
				m_render = false;
				try
				{
					Model current = m_models[modelID];
					current.Visible = visible;
				}
				finally 
				{ 
					// Restored in finally so an exception from the collection or model still
					// re-enables drawing.
					m_render = true; 
				}
			}
		}

		/// <summary>
		/// Toggle the visibility of a group within a model.
		/// </summary>
		/// <param name="modelID">Index of the model within the model collection</param>
		/// <param name="groupName">Name of the Group</param>
		/// <param name="visible">Direction to toggle visibility</param>
		public void SetGroupVisibility(int modelID, string groupName, bool visible)
		{
			if (modelID >= 0 && modelID < m_models.Count)
			{
				m_render = false;
				try
				{
					Model current = m_models[modelID];
					// A groupName with no match changes nothing.
					foreach (Group grp in current.Groups)
						if (grp.Name == groupName)
						{
							grp.Visible = visible;
							// Only the first group whose name matches is changed; later duplicates
							// keep their old state.
							break;
						}
				}
				finally 
				{ 
					m_render = true; 
				}
			}
		}

		/// <summary>
		/// Switches the recolor for a particular model
		/// </summary>
		/// <param name="modelID">Index of the model within the model collection</param>
		/// <param name="groupName">Name of the Group</param>
		/// <param name="recolorName">Name of the recolor to switch to</param>
		public void SetGroupRecolor(int modelID, string groupName, string recolorName)
		{
			if (modelID >= 0 && modelID < m_models.Count)
			{
				m_render = false;
				try
				{
					Model current = m_models[modelID];
					foreach (Group grp in current.Groups)
						if (grp.Name == groupName)
						{
							// Every material in the group is reset, so exactly the matching one is
							// current; an unknown recolorName leaves none current.
							foreach (Material mat in grp.Materials)
							{
								if (mat.Name == recolorName)
									mat.Current = true;
								else
									mat.Current = false;
							}
							break;
						}
				}
				finally 
				{ 
					m_render = true; 
				}
			}
		}

		#endregion
		
		/// <summary>
		/// Renders the scene
		/// </summary>
		private void Render()
		{
			// Drawing is skipped while any setter is mid-change; m_render starts false and only
			// becomes true after the first successful setter call finishes.
			if (m_render)
			{
				
			}
		}
	}
}
