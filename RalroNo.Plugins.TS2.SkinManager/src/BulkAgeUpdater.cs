/*
 * Lists skin property sets from the given packages and lets the user give the checked ones a
 * single combined age mask. Display builds the dialog and calls Fill before showing it. Fill loads
 * each matching subfile and stores its index entry in the row's Tag. Apply reads the already
 * loaded FileObject through that entry, so it relies on Fill having loaded it. Each changed
 * package is saved once.
 */
using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using RalroNo.DBPF.IO;
using RalroNo.Types.TS2;

namespace RalroNo.Plugins.TS2
{
	/// <summary>
	/// Sets the ages ("age" flags) of many skin property sets (0xEBCF3E27) of the open packages
	/// at once, and saves their packages.
	/// </summary>
	public class BulkAgeUpdater : RalroNoForm
	{
		private System.Windows.Forms.ListView lvSkins;
		private System.Windows.Forms.ColumnHeader colPackage;
		private System.Windows.Forms.ColumnHeader colName;
		private System.Windows.Forms.ColumnHeader colAge;
		private System.Windows.Forms.Panel pnlAges;
		private System.Windows.Forms.Button btnApply;
		private System.Windows.Forms.Button btnClose;

		// Age flags of the "age" property
		private static readonly string[] m_ageNames = { "Baby", "Toddler", "Child", "Teen", "Young Adult", "Adult", "Elder" };
		/// <summary>
		/// Matches m_ageNames by index, and each checkbox's Tag holds its flag, so "Teen" carries
		/// 4.
		/// </summary>
		private static readonly uint[] m_ageFlags = { 32, 1, 2, 4, 64, 8, 16 };

		public BulkAgeUpdater()
		{
			InitializeComponent();
		}

		public static void Display(DatNamespaceCollection spaces)
		{
			BulkAgeUpdater updater = new BulkAgeUpdater();
			updater.Fill(spaces);
			updater.ShowDialog();
		}

		private void InitializeComponent()
		{
			this.lvSkins = new System.Windows.Forms.ListView();
			this.colPackage = new System.Windows.Forms.ColumnHeader();
			this.colName = new System.Windows.Forms.ColumnHeader();
			this.colAge = new System.Windows.Forms.ColumnHeader();
			this.pnlAges = new System.Windows.Forms.Panel();
			this.btnApply = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			this.SuspendLayout();
			this.colPackage.Text = "Package";
			this.colPackage.Width = 160;
			this.colName.Text = "Name";
			this.colName.Width = 200;
			this.colAge.Text = "Age";
			this.colAge.Width = 60;
			this.lvSkins.CheckBoxes = true;
			this.lvSkins.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.colPackage, this.colName, this.colAge });
			this.lvSkins.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lvSkins.FullRowSelect = true;
			this.lvSkins.Name = "lvSkins";
			this.lvSkins.View = System.Windows.Forms.View.Details;
			this.pnlAges.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlAges.Name = "pnlAges";
			this.pnlAges.Size = new System.Drawing.Size(440, 64);
			for (int i = 0; i < m_ageNames.Length; i++)
			{
				CheckBox chk = new CheckBox();
				chk.Location = new System.Drawing.Point(8 + (i % 4) * 104, 4 + (i / 4) * 20);
				chk.Size = new System.Drawing.Size(100, 20);
				chk.Text = m_ageNames[i];
				chk.Tag = m_ageFlags[i];
				this.pnlAges.Controls.Add(chk);
			}
			this.btnApply.Location = new System.Drawing.Point(272, 40);
			this.btnApply.Name = "btnApply";
			this.btnApply.Text = "Apply";
			this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
			this.btnClose.Location = new System.Drawing.Point(356, 40);
			this.btnClose.Name = "btnClose";
			this.btnClose.Text = "Close";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			this.pnlAges.Controls.Add(this.btnApply);
			this.pnlAges.Controls.Add(this.btnClose);
			this.ClientSize = new System.Drawing.Size(440, 400);
			this.Controls.Add(this.lvSkins);
			this.Controls.Add(this.pnlAges);
			this.Name = "BulkAgeUpdater";
			this.Text = "Bulk Age Updater";
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Lists every skin property set of the packages, with its name and age flags.
		/// </summary>
		private void Fill(DatNamespaceCollection spaces)
		{
			if (spaces == null)
				return;
			foreach (DatNamespace ds in spaces)
				foreach (DatFile df in ds.DatFiles)
				{
					df.Connect();
					foreach (DatIndexEntry ie in df.Find(DatFindFileCriteria.ByTGIRCombo(0xEBCF3E27, 0, 0, 0, TGIMethodFlags.TypeID)))
					{
						// Loading here matters because btnApply_Click reads FileObject from the
						// same subfile without loading it again.
						DatSubFile sub = ie.ParentDatFile.Files[ie.SubFileID];
						sub.Load();
						BasePSET pset = (BasePSET)sub.FileObject;
						Property name = pset.Properties.Find("name");
						Property age = pset.Properties.Find("age");
						// A set with no name or age property shows an empty cell.
						ListViewItem lvi = new ListViewItem(new string[] { new FileInfo(df.Path).Name, name != null ? name.Data.ToString() : "", age != null ? age.Data.ToString() : "" });
						lvi.Tag = ie;
						lvSkins.Items.Add(lvi);
					}
				}
		}

		/// <summary>
		/// Gives the checked property sets the ticked ages and saves each package changed.
		/// </summary>
		private void btnApply_Click(object sender, System.EventArgs e)
		{
			// Ticking Child and Teen gives 2 | 4 = 6; with nothing ticked, 0 is written.
			uint ages = 0;
			// The Apply and Close buttons share this panel, so the CheckBox test keeps them out of
			// the mask.
			foreach (Control c in pnlAges.Controls)
				if (c is CheckBox && ((CheckBox)c).Checked)
					ages |= (uint)c.Tag;

			ArrayList changed = new ArrayList();
			foreach (ListViewItem lvi in lvSkins.CheckedItems)
			{
				DatIndexEntry ie = (DatIndexEntry)lvi.Tag;
				BasePSET pset = (BasePSET)ie.ParentDatFile.Files[ie.SubFileID].FileObject;
				Property age = pset.Properties.Find("age");
				// A set with no age property gets a new one.
				if (age != null)
					age.Data = ages;
				else
					pset.Properties.Add(new Property("age", ages));
				lvi.SubItems[2].Text = ages.ToString();
				// A package holding several checked sets is listed, and saved, only once.
				if (!changed.Contains(ie.ParentDatFile))
					changed.Add(ie.ParentDatFile);
			}
			foreach (DatFile df in changed)
				df.Save();
		}

		private void btnClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
	}
}
