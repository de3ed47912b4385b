/*
 * A Windows Forms user control for one tab of a Charred owner, tracking two flags: whether the tab
 * has been loaded and whether it holds unsaved changes. LoadTab sets the loaded flag, ResetTab
 * clears both, and callers set IsDirty through its property.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Skybound.VisualStyles;

using RalroNo.Support;



namespace RalroNo.Plugins.TS2.Charred
{
	public class TabTemplate : System.Windows.Forms.UserControl
	{

		private Charred m_owner = null;
		private bool m_isLoaded = false;

		private Skybound.VisualStyles.VisualStyleProvider visualStyleProvider1;
		private bool m_isDirty = false;

		public TabTemplate(Charred owner)
		{
			InitializeComponent();
			// Store our owner
			m_owner = owner;
			// Set our defaults
			m_isLoaded = false;
			m_isDirty = false;
		}

		#region Components

		/// <summary>
		/// Releases the designer container only when called with disposing true, then always defers
		/// to the base control.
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

		private System.ComponentModel.Container components = null;
		private void InitializeComponent()
		{
			this.visualStyleProvider1 = new Skybound.VisualStyles.VisualStyleProvider();
			// 
			// TabTemplate
			// 
			this.Name = "TabTemplate";
			this.Size = new System.Drawing.Size(628, 420);
			this.visualStyleProvider1.SetVisualStyleSupport(this, true);
		}
		#endregion

		#region State Functions

		public bool IsLoaded
		{
			get { return m_isLoaded; }
			set { m_isLoaded = value; }
		}
		public bool IsDirty
		{
			get { return m_isDirty; }
			set { m_isDirty = value; }
		}

		internal void LoadTab()
		{
			// Mark as loaded
			m_isLoaded = true;
		}
		internal void SaveTab()
		{
			// If we are not dirty, return
			if (m_isDirty == false)
				return;
		}
		/// <summary>
		/// Clearing both flags returns the tab to its just-constructed state.
		/// </summary>
		internal void ResetTab()
		{
			m_isLoaded = false;
			m_isDirty = false;
		}

		#endregion
	}
}
