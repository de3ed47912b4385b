/*
 * Lays out a read-only technical details panel as a Windows Forms user control: a red bordered
 * header, a bold subtitle, three text boxes and one numeric box with their labels, each registered
 * with a visual style provider. The owner drives it through LoadTab, SaveTab and ResetTab, which
 * only change the loaded and dirty flags exposed by IsLoaded and IsDirty and never read or write
 * any control value.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Skybound.VisualStyles;

using RalroNo.Support;



namespace RalroNo.Plugins.TS2.Charred
{
	/// <summary>
	/// Tab page that shows advanced character fields; every input is read-only, so nothing on this
	/// page can make it dirty by itself.
	/// </summary>
	public class TabTechnical : System.Windows.Forms.UserControl
	{

		#region Windows Forms
		/// <summary>
		/// None of the state methods touch these controls, so the text boxes keep the empty text
		/// set in InitializeComponent.
		/// </summary>
		private System.Windows.Forms.TextBox textBox15;
		private System.Windows.Forms.Label label83;
		private System.Windows.Forms.TextBox textBox14;
		private System.Windows.Forms.Label label82;
		private System.Windows.Forms.TextBox textBox13;
		private System.Windows.Forms.Label label81;
		private System.Windows.Forms.NumericUpDown numericUpDown5;
		private System.Windows.Forms.Label label80;
		private System.Windows.Forms.Label label78;
		private System.Windows.Forms.Label label77;
		#endregion

		/// <summary>
		/// Kept from construction; this tab never reads it.
		/// </summary>
		private Charred m_owner = null;
		private bool m_isLoaded = false;

		/// <summary>
		/// Every control, and the tab itself, is registered with this provider, but it is never
		/// placed in the components container.
		/// </summary>
		private Skybound.VisualStyles.VisualStyleProvider visualStyleProvider1;
		private bool m_isDirty = false;

		/// <summary>
		/// InitializeComponent runs before the flags are set; the owner is stored without a null
		/// check.
		/// </summary>
		public TabTechnical(Charred owner)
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
		/// Only disposes the components container; it stays null here, so only the base class frees
		/// the child controls.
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
		/// <summary>
		/// BeginInit and SuspendLayout defer numeric validation and layout until all properties are
		/// set; ResumeLayout(false) then ends the suspension without forcing an immediate layout
		/// pass.
		/// </summary>
		private void InitializeComponent()
		{
			this.textBox15 = new System.Windows.Forms.TextBox();
			this.label83 = new System.Windows.Forms.Label();
			this.textBox14 = new System.Windows.Forms.TextBox();
			this.label82 = new System.Windows.Forms.Label();
			this.textBox13 = new System.Windows.Forms.TextBox();
			this.label81 = new System.Windows.Forms.Label();
			this.numericUpDown5 = new System.Windows.Forms.NumericUpDown();
			this.label80 = new System.Windows.Forms.Label();
			this.label78 = new System.Windows.Forms.Label();
			this.label77 = new System.Windows.Forms.Label();
			this.visualStyleProvider1 = new Skybound.VisualStyles.VisualStyleProvider();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown5)).BeginInit();
			this.SuspendLayout();
			// 
			// textBox15
			// 
			this.textBox15.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.textBox15.Location = new System.Drawing.Point(312, 128);
			this.textBox15.Name = "textBox15";
			this.textBox15.ReadOnly = true;
			this.textBox15.Size = new System.Drawing.Size(64, 20);
			this.textBox15.TabIndex = 22;
			this.textBox15.Text = "";
			this.visualStyleProvider1.SetVisualStyleSupport(this.textBox15, true);
			// 
			// label83
			// 
			this.label83.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.label83.Location = new System.Drawing.Point(208, 128);
			this.label83.Name = "label83";
			this.label83.TabIndex = 21;
			this.label83.Text = "Selection Flags:";
			this.label83.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label83, true);
			// 
			// textBox14
			// 
			this.textBox14.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.textBox14.Location = new System.Drawing.Point(272, 280);
			this.textBox14.Name = "textBox14";
			this.textBox14.ReadOnly = true;
			this.textBox14.TabIndex = 20;
			this.textBox14.Text = "";
			this.visualStyleProvider1.SetVisualStyleSupport(this.textBox14, true);
			// 
			// label82
			// 
			this.label82.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.label82.Location = new System.Drawing.Point(208, 248);
			this.label82.Name = "label82";
			this.label82.Size = new System.Drawing.Size(224, 23);
			this.label82.TabIndex = 19;
			this.label82.Text = "Current Interaction GUID";
			this.label82.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label82, true);
			// 
			// textBox13
			// 
			this.textBox13.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.textBox13.Location = new System.Drawing.Point(272, 208);
			this.textBox13.Name = "textBox13";
			this.textBox13.ReadOnly = true;
			this.textBox13.TabIndex = 18;
			this.textBox13.Text = "";
			this.visualStyleProvider1.SetVisualStyleSupport(this.textBox13, true);
			// 
			// label81
			// 
			this.label81.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.label81.Location = new System.Drawing.Point(208, 176);
			this.label81.Name = "label81";
			this.label81.Size = new System.Drawing.Size(224, 23);
			this.label81.TabIndex = 17;
			this.label81.Text = "Interactions Link Deleted";
			this.label81.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label81, true);
			// 
			// numericUpDown5
			// 
			this.numericUpDown5.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.numericUpDown5.Location = new System.Drawing.Point(312, 96);
			this.numericUpDown5.Name = "numericUpDown5";
			this.numericUpDown5.ReadOnly = true;
			this.numericUpDown5.TabIndex = 16;
			this.visualStyleProvider1.SetVisualStyleSupport(this.numericUpDown5, true);
			// 
			// label80
			// 
			this.label80.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.label80.Location = new System.Drawing.Point(208, 96);
			this.label80.Name = "label80";
			this.label80.TabIndex = 15;
			this.label80.Text = "Route Start SLOT";
			this.label80.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label80, true);
			// 
			// label78
			// 
			this.label78.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.label78.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label78.Location = new System.Drawing.Point(8, 32);
			this.label78.Name = "label78";
			this.label78.Size = new System.Drawing.Size(608, 16);
			this.label78.TabIndex = 14;
			this.label78.Text = "Technical Details";
			this.label78.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label78, true);
			// 
			// label77
			// 
			this.label77.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.label77.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label77.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label77.ForeColor = System.Drawing.Color.Red;
			this.label77.Location = new System.Drawing.Point(8, 8);
			this.label77.Name = "label77";
			this.label77.Size = new System.Drawing.Size(608, 16);
			this.label77.TabIndex = 13;
			this.label77.Text = "Advanced Info";
			this.label77.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label77, true);
			// 
			// TabTechnical
			// 
			this.Controls.Add(this.textBox15);
			this.Controls.Add(this.label83);
			this.Controls.Add(this.textBox14);
			this.Controls.Add(this.label82);
			this.Controls.Add(this.textBox13);
			this.Controls.Add(this.label81);
			this.Controls.Add(this.numericUpDown5);
			this.Controls.Add(this.label80);
			this.Controls.Add(this.label78);
			this.Controls.Add(this.label77);
			this.Name = "TabTechnical";
			this.Size = new System.Drawing.Size(628, 420);
			this.visualStyleProvider1.SetVisualStyleSupport(this, true);
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown5)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		#region State Functions

		/// <summary>
		/// Starts false and is set by LoadTab, so the owner can tell which tabs were filled.
		/// </summary>
		public bool IsLoaded
		{
			get { return m_isLoaded; }
			set { m_isLoaded = value; }
		}
		/// <summary>
		/// Nothing in this class sets the flag true, so only a caller using this setter can make
		/// SaveTab go past its early return.
		/// </summary>
		public bool IsDirty
		{
			get { return m_isDirty; }
			set { m_isDirty = value; }
		}

		/// <summary>
		/// Fills no controls yet; it only records that the tab was visited.
		/// </summary>
		internal void LoadTab()
		{
			// Mark as loaded
			m_isLoaded = true;
		}
		/// <summary>
		/// Returns early when clean; when dirty it still writes nothing.
		/// </summary>
		internal void SaveTab()
		{
			// If we are not dirty, return
			if (m_isDirty == false)
				return;
		}
		/// <summary>
		/// Clears both flags so the next LoadTab runs as for a fresh character.
		/// </summary>
		internal void ResetTab()
		{
			m_isLoaded = false;
			m_isDirty = false;
		}


		#endregion
	}
}
