/*
 * Builds the pick list for a new relationship. The constructor filters the thumbnail table into
 * two parallel lists, m_keys and the ListBox items, added together in the same order so that a
 * selected index maps straight to its key. Clicking OK and double-clicking the list both run the
 * same handler.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using DraleRen.Forms;

namespace RalroNo.Plugins.TS2.Charred
{
	/// <summary>
	/// Picks a Sim of the neighbourhood to start a relationship with: every Sim of the thumbnail
	/// table except the Sim itself and those it already has a relationship with. On OK, Tag holds
	/// the chosen Sim's instance ID (the table key).
	/// </summary>
	public class frmRelAdd : Form
	{
		private ListBox lstSims;
		private Button btnOK;
		private Button btnCancel;
		private ArrayList m_keys;

		public frmRelAdd(SimObject sim, Hashtable thumbHash)
		{
			InitializeComponent();
			m_keys = new ArrayList();
			foreach (DictionaryEntry d in thumbHash)
			{
				uint key = (uint)d.Key;
				if (key == sim.IID)
					continue;
				bool related = false;
				for (int x = 0; x < sim.RelationsInfo.Count; x++)
					if (sim.RelationsInfo[x].TargetIID == key)
						related = true;
				if (related)
					continue;
				m_keys.Add(key);
				lstSims.Items.Add(((ThumbItem)d.Value).Text + " (0x" + key.ToString("X8") + ")");
			}
		}

		private void InitializeComponent()
		{
			this.lstSims = new ListBox();
			this.btnOK = new Button();
			this.btnCancel = new Button();
			this.SuspendLayout();
			this.lstSims.Location = new System.Drawing.Point(8, 8);
			this.lstSims.Size = new System.Drawing.Size(276, 212);
			this.lstSims.DoubleClick += new EventHandler(this.btnOK_Click);
			this.btnOK.Location = new System.Drawing.Point(128, 228);
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.Text = "OK";
			this.btnOK.Click += new EventHandler(this.btnOK_Click);
			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(209, 228);
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.Text = "Cancel";
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(292, 259);
			this.Controls.Add(this.lstSims);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Add Relationship";
			this.ResumeLayout(false);
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			if (lstSims.SelectedIndex < 0)
				return;
			// This works because m_keys and lstSims.Items are filled side by side in the
			// constructor, so index n in both refers to the same Sim.
			this.Tag = m_keys[lstSims.SelectedIndex];
			this.DialogResult = DialogResult.OK;
		}
	}
}
