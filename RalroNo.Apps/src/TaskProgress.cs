/*
 * Shows one tab per tracked task, each with a label and a progress bar, beside a fixed
 * overall-progress tab. Tasks are stored in a ListDictionary under a key chosen by the caller. Add
 * builds the tab the first time a key appears and otherwise forwards to UpdateProgress. Because
 * TaskProgItem is a struct, every change is made on a copy and written back into the dictionary.
 */
using System;
using System.Drawing;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows.Forms;
using DraleRen.Forms;

namespace RalroNo.Apps
{
	public struct TaskProgItem
	{
		public string Title;
		public int MaxProgress;
		public int CurProgress;
		/// <summary>
		/// Add sets this, and UpdateProgress reads it to find the task's progress bar.
		/// </summary>
		internal TabPage Page;
		
		/// <summary>
		/// Page is left null here and is filled in only by Add.
		/// </summary>
		public static TaskProgItem Create(string title, int max, int cur)
		{
			TaskProgItem item = new TaskProgItem();
			item.Title = title;
			item.MaxProgress = max;
			item.CurProgress = cur;
			return item;
		}
	}

	public class TaskProgress : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TabControl tabControl;
		private System.Windows.Forms.TabPage tabOverall;
		private DraleRen.Forms.SimpleProgressBar prgOverall;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button button1;
		private System.Collections.Specialized.ListDictionary m_progItems = new System.Collections.Specialized.ListDictionary();
		private System.ComponentModel.Container components = null;

		public TaskProgress()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.tabControl = new System.Windows.Forms.TabControl();
			this.tabOverall = new System.Windows.Forms.TabPage();
			this.prgOverall = new DraleRen.Forms.SimpleProgressBar();
			this.label1 = new System.Windows.Forms.Label();
			this.button1 = new System.Windows.Forms.Button();
			this.tabControl.SuspendLayout();
			this.tabOverall.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabControl
			// 
			this.tabControl.Controls.Add(this.tabOverall);
			this.tabControl.Location = new System.Drawing.Point(8, 8);
			this.tabControl.Name = "tabControl";
			this.tabControl.SelectedIndex = 0;
			this.tabControl.Size = new System.Drawing.Size(368, 152);
			this.tabControl.TabIndex = 0;
			// 
			// tabOverall
			// 
			this.tabOverall.Controls.Add(this.prgOverall);
			this.tabOverall.Controls.Add(this.label1);
			this.tabOverall.Location = new System.Drawing.Point(4, 22);
			this.tabOverall.Name = "tabOverall";
			this.tabOverall.Size = new System.Drawing.Size(360, 126);
			this.tabOverall.TabIndex = 0;
			this.tabOverall.Text = "Overall Progress";
			// 
			// prgOverall
			// 
			this.prgOverall.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.prgOverall.BackColor = System.Drawing.SystemColors.Control;
			this.prgOverall.BackGradEnd = System.Drawing.SystemColors.ControlLightLight;
			this.prgOverall.BackGradStart = System.Drawing.SystemColors.ControlDark;
			this.prgOverall.BarColor = System.Drawing.SystemColors.Highlight;
			this.prgOverall.BarGradEnd = System.Drawing.SystemColors.Control;
			this.prgOverall.BarGradient = true;
			this.prgOverall.BarGradStart = System.Drawing.SystemColors.ControlDark;
			this.prgOverall.BorderColor = System.Drawing.SystemColors.ControlDark;
			this.prgOverall.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
			this.prgOverall.HatchColor1 = System.Drawing.SystemColors.ControlDark;
			this.prgOverall.HatchColor2 = System.Drawing.SystemColors.ControlLight;
			this.prgOverall.Location = new System.Drawing.Point(8, 40);
			this.prgOverall.Maximum = 100;
			this.prgOverall.Minimum = 0;
			this.prgOverall.Name = "prgOverall";
			this.prgOverall.PercentType = true;
			this.prgOverall.ShowPercent = false;
			this.prgOverall.Size = new System.Drawing.Size(344, 32);
			this.prgOverall.Step = 5;
			this.prgOverall.TabIndex = 7;
			this.prgOverall.Value = 0;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 16);
			this.label1.Name = "label1";
			this.label1.TabIndex = 1;
			this.label1.Text = "Overall Progress:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// button1
			// 
			this.button1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.button1.Location = new System.Drawing.Point(304, 168);
			this.button1.Name = "button1";
			this.button1.TabIndex = 1;
			this.button1.Text = "Close";
			// 
			// TaskProgress
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(386, 194);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.tabControl);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.Name = "TaskProgress";
			this.Text = "Task Progress...";
			this.tabControl.ResumeLayout(false);
			this.tabOverall.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		public void Add(object key, TaskProgItem item)
		{
			// The indexer gives null for an unknown key. For a repeated key only CurProgress is
			// used, so the new Title and MaxProgress are ignored.
			if (m_progItems[key] != null)
			{
				UpdateProgress(key, item.CurProgress);
				return;
			}

			TabPage tabPage = new TabPage(item.Title);
			tabControl.TabPages.Add(tabPage);

			SimpleProgressBar progbar = new SimpleProgressBar();

			progbar.BackGradEnd = System.Drawing.SystemColors.ControlLightLight;
			progbar.BackGradStart = System.Drawing.SystemColors.ControlDark;
			progbar.BarColor = System.Drawing.SystemColors.Highlight;
			progbar.BarGradEnd = System.Drawing.SystemColors.Control;
			progbar.BarGradStart = System.Drawing.SystemColors.ControlDark;
			progbar.BorderColor = System.Drawing.SystemColors.ControlDark;
			progbar.HatchColor1 = System.Drawing.SystemColors.ControlDark;
			progbar.HatchColor2 = System.Drawing.SystemColors.ControlLight;
			progbar.Location = new System.Drawing.Point(8, 40);
			progbar.Size = new System.Drawing.Size(344, 32);
			progbar.Maximum = item.MaxProgress;
			// The bar is the first control added to the page, so it sits at index 0, which
			// UpdateProgress relies on. Adding any control before it would break that lookup.
			tabPage.Controls.Add(progbar);

			Label lbl = new Label();
			lbl.Location = new System.Drawing.Point(8, 16);
			lbl.Text = item.Title + " Progress:";
			lbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			tabPage.Controls.Add(lbl);

			// item is a copy of the caller's struct, so the page is kept only because the item is
			// stored in the dictionary.
			item.Page = tabPage;
			m_progItems[key] = item;
		}

		public void UpdateProgress(object key, int cur)
		{
			// Unboxing a key that was never added gives null, and the cast throws
			// NullReferenceException.
			TaskProgItem item = (TaskProgItem) m_progItems[key];
			item.CurProgress = cur;
			TabPage tabPage = item.Page;
			SimpleProgressBar progbar = (SimpleProgressBar) tabPage.Controls[0];
			progbar.Value = cur;
			// Writes the modified copy back; without this the stored CurProgress would stay at its
			// old value.
			m_progItems[key] = item;
		}
	}
}
